/*
 * Pairs a display name with a single-character value; ToString is not overridden here.
 */
namespace Alvero.Trader.UserControls.QuotesTrading
{
    public class PrincipalAgency
    {
        public string Name { get; set; }
        public char Value { get; set; }
    }
}
