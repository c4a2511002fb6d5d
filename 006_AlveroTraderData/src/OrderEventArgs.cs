namespace Alvero.Trader.Data
{
    /// <summary>
    /// Holds the order, and what was done to it, fixed at construction; no member replaces them.
    /// </summary>
    public class OrderEventArgs
    {
        private SingleOrder order;
        private ActionEnum action;

        public OrderEventArgs(SingleOrder order)
        {
            this.order = order;
        }

        public OrderEventArgs(SingleOrder order, ActionEnum action)
        {
            this.order = order;
            this.action = action;
        }

        public ActionEnum Action
        {
            get { return action; }
        }

        public SingleOrder Order
        {
            get { return order; }
        }
    }
}
