namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// Display item for an order type of an execution provider: Text shown, Value the int of the
    /// OrderType.
    /// </summary>
    public class OrderTypeDisplay
    {
        private string text;
        private int value;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
