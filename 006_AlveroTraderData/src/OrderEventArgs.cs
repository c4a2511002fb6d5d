namespace Alvero.Trader.Data
{
    /// <summary>
    /// Holds the order fixed at construction; no member replaces it.
    /// </summary>
    public class OrderEventArgs
    {
        private SingleOrder order;

        public OrderEventArgs(SingleOrder order)
        {
            this.order = order;
        }

        public SingleOrder Order
        {
            get { return order; }
        }
    }
}
