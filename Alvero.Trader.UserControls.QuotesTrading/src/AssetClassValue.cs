/*
 * Pairs a display name with an AssetClass; ToString returns Name, so converting an instance to
 * string shows only the name.
 */
using Alvero.Trader.Data;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    public class AssetClassValue
    {
        public string Name { get; set; }
        public AssetClass AssetClass { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
