using System;
using Alvero.Trader.Shared;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// Which contracts of one underlying a futures quote panel lists (its Class name, e.g.
    /// "FuturesOption"). Saved with the panel's properties.
    /// </summary>
    [Serializable]
    public class FuturesQuoteType
    {
        private ControlTypes controlType;
        private string type;
        private string symbol;

        public ControlTypes ControlType
        {
            get { return controlType; }
            set { controlType = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }
    }
}
