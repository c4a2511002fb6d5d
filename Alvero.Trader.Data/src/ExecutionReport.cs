/*
 * Defines the data passed when an execution report is raised as an event. The report class carries
 * the order, fill and routing fields, an EventArgs subclass wraps one report, and the delegate
 * gives handlers the sender and those arguments.
 */
using System;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// Raised with the sender and the report arguments.
    /// </summary>
    public delegate void ExecutionReportEventHandler(object sender, ExecutionReportEventArgs args);
}

namespace Alvero.Trader.Data
{
    /// <summary>
    /// A provider's report of an order event or a fill (deal). ExecID identifies the report;
    /// ClientOrderID ties it to its order.
    /// </summary>
    public class ExecutionReport : Entity
    {
        /// <summary>
        /// Nothing here enforces uniqueness, and the string fields stay null until set.
        /// </summary>
        public string ExecID { get; set; }
        public string ClientOrderID { get; set; }
        public string OrigClientOrderId { get; set; }
        public string OrderID { get; set; }
        public string Account { get; set; }
        public string SubAccount { get; set; }
        public string Symbol { get; set; }
        public string SymbolName { get; set; }
        public Side Side { get; set; }
        public OrderType OrderType { get; set; }
        public OrderStatus Status { get; set; }
        public double OrderPrice { get; set; }
        public int OrderQty { get; set; }
        public int RemainingQty { get; set; }
        public double LastPrice { get; set; }
        public int LastQty { get; set; }
        public double AverageFillPrice { get; set; }
        public DateTime TransactTime { get; set; }
        public string Broker { get; set; }
        public string Trader { get; set; }
        public string CounterParty { get; set; }
        /// <summary>
        /// A single char code, which is '\0' when unset.
        /// </summary>
        public char Capacity { get; set; }
        public string ExchangeRef { get; set; }
        public OpenClose OpenClose { get; set; }
        public double StoplossSlipTicks { get; set; }
        public DateTime MaturityMonthYear { get; set; }
        public string SecurityType { get; set; }
        /// <summary>
        /// Typed as object, so any value can be attached and readers must cast it.
        /// </summary>
        public object ExtraProperties { get; set; }
    }

    public class ExecutionReportEventArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor and exposed with no setter, so handlers cannot replace the
        /// report, though its properties stay writable.
        /// </summary>
        private ExecutionReport executionReport;

        /// <summary>
        /// The report is stored as given, null included.
        /// </summary>
        public ExecutionReportEventArgs(ExecutionReport executionReport)
        {
            this.executionReport = executionReport;
        }

        public ExecutionReport ExecutionReport
        {
            get { return executionReport; }
        }
    }
}
