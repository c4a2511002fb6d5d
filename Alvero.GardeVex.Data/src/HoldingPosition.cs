/*
 * Tracks a position from an opening Holding plus the trades reported afterwards. Setting
 * OpeningHolding copies the opening figures. AddExecutionReport stores filled and partially filled
 * reports by ReportID. Both then call Calculate, which rebuilds Bought and Sold from all stored
 * reports, and Close derives from those totals. Only the summary figures are serialized, not the
 * holding or the reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    /// <summary>
    /// Composite data stucture
    /// </summary>
    [ProtoContract]
    public class HoldingPosition : IMessage
    {
        private Holding holding;
        /// <summary>
        /// Reports are keyed by ReportID. The dictionary stays null until the first report arrives.
        /// </summary>
        private Dictionary<string, ExecutionReport> reports;
        string symbol;
        string account;
        int open;
        int buy;
        int sell;
        DateTime positionDate;
        double margin;

        [ProtoMember(1, IsRequired = true)]
        public string Symbol
        {
            get { return symbol; }
            private set { symbol = value; }
        }

        [ProtoMember(2, IsRequired = true)]
        public string Account
        {
            get { return account; }
            private set { account = value; }
        }

        [ProtoMember(3, IsRequired = true)]
        public int Open
        {
            get { return open; }
            private set { open = value; }
        }

        [ProtoMember(4, IsRequired = true)]
        public int Bought
        {
            get { return buy; }
            private set { buy = value; }
        }

        [ProtoMember(5, IsRequired = true)]
        public int Sold
        {
            get { return sell; }
            private set { sell = value; }
        }

        /// <summary>
        /// This is derived and its setter discards the value. For example, open 10 plus bought 5 minus sold 3 gives
        /// a close of 12.
        /// </summary>
        [ProtoMember(6, IsRequired = true)]
        public int Close
        {
            get
            {
                return Open + (Bought - Sold);
            }
            private set { }
        }

        [ProtoMember(7, IsRequired = true)]
        public DateTime PositionDate
        {
            get { return positionDate; }
            private set { positionDate = value; }
        }

        [ProtoMember(8, IsRequired = true)]
        public double Margin
        {
            get { return margin; }
            private set { margin = value; }
        }

        public string Key
        {
            get { return this.Account + ":" + this.Symbol; }
        }

        public HoldingPosition(Holding holding)
        {
            this.OpeningHolding = holding;
        }

        /// <summary>
        /// protobuf-net creates instances through this parameterless constructor when
        /// deserializing.
        /// </summary>
        public HoldingPosition()
        {
        }

        /// <summary>
        /// This property is write-only. A null holding throws here. If reports were already added,
        /// Calculate keeps their totals against the new opening quantity.
        /// </summary>
        public Holding OpeningHolding
        {
            set
            {
                holding = value;
                Account = holding.Account;
                Symbol = holding.Symbol;
                Margin = holding.InitialMargin;
                PositionDate = holding.HoldingDate;
                Open = holding.Quantity;
                Calculate();
            }
        }

        public void AddExecutionReport(ExecutionReport report)
        {
            if (reports == null)
                reports = new Dictionary<string, ExecutionReport>();
            // Reports with any other status are ignored and not stored. A resent ReportID replaces
            // the earlier report, so its TradeQuantity counts once, with its latest value. For
            // example, with Open 10, r1 Buy 5 and r2 Sell 3 give Close 12. Resending r1 as Buy 7
            // gives Bought 7 and Close 14.
            if ((report.Status == OrderStatus.Filled || report.Status == OrderStatus.PartiallyFilled))
            {
                if (!reports.ContainsKey(report.ReportID))
                    reports.Add(report.ReportID, report);
                else
                    reports[report.ReportID] = report;
                Calculate();
            }
        }

        private void Calculate()
        {
            if (reports == null)
                return;
            // The totals are reset before summing so that repeated calls do not count a report
            // twice.
            Bought = Sold = 0;
            foreach (ExecutionReport order in reports.Values)
            {
                // Any side other than Buy adds to Sold.
                if (order.Side == Side.Buy)
                {
                    Bought += order.TradeQuantity;
                    continue;
                }
                Sold += order.TradeQuantity;
            }
        }


        public byte[] Encode()
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            Serializer.Serialize<HoldingPosition>(ms, this);
            return ms.ToArray();
        }
        /// <summary>
        /// Close is not copied because it is derived. The reports are not carried, so a later
        /// AddExecutionReport recomputes Bought and Sold from newly added reports only.
        /// </summary>
        public void Decode(byte[] data)
        {
            HoldingPosition msg = Serializer.Deserialize<HoldingPosition>(new System.IO.MemoryStream(data));
            this.Account = msg.Account;
            this.Bought = msg.Bought;
            this.Margin = msg.Margin;
            this.Open = msg.Open;
            this.PositionDate = msg.PositionDate;
            this.Sold = msg.Sold;
            this.Symbol = msg.Symbol;
        }
    }
}
