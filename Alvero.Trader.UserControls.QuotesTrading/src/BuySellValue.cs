/*
 * Pairs a display name with a single-character value, holding nothing else.
 */
namespace Alvero.Trader.UserControls.QuotesTrading
{
    public class BuySellValue
    {
        public string Name { get; set; }
        public char Value { get; set; }
    }
}
