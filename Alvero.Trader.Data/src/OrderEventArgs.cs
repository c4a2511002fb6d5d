/*
 * Pairs one SingleOrder with an ActionEnum value and exposes both through read-only properties.
 */
namespace Alvero.Trader.Data
{
    /// <summary>
    /// Holds the order fixed at construction; no member replaces it.
    /// </summary>
    public class OrderEventArgs
    {
        private SingleOrder order;
        private ActionEnum action;

        /// <summary>
        /// Action keeps ActionEnum's default value, the one whose underlying number is zero.
        /// </summary>
        public OrderEventArgs(SingleOrder order)
        {
            this.order = order;
        }

        public OrderEventArgs(SingleOrder order, ActionEnum action)
        {
            this.order = order;
            this.action = action;
        }

        public SingleOrder Order
        {
            get { return order; }
        }

        /// <summary>
        /// Returns the same reference as Order.
        /// </summary>
        public SingleOrder Data
        {
            get { return order; }
        }

        public ActionEnum Action
        {
            get { return action; }
        }
    }
}
