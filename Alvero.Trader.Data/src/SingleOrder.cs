/*
 * Models one order as a bindable object. Most setters compare the new value with the stored one
 * and raise PropertyChanged only on a change, and DisplayName and Browsable attributes set the
 * column titles and hidden fields a grid shows. Derived display properties such as
 * OrderStatusText, CounterPartyName and FillPercentage get their own notices when their sources
 * change. OrderList finds and pairs orders through ClientOrderID and GroupID. Write and Read save
 * a fixed subset of the fields to a binary stream in one order, and Read sets fields directly
 * without raising events.
 */
using System;
using System.IO;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// An Order.
    /// </summary>
    public class SingleOrder : Entity, IOrder, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// ClientOrderID, OrderID and GroupID start as empty strings, so comparisons and lookups on
        /// them see "" rather than null before they are set.
        /// </summary>
        private string clientorderid = "";

        private string orderid = "";

        private string groupid = "";

        private DateTime transacttime;

        private string x;

        public string X
        {
            get { return x; }
            set { x = value; }
        }

        private string y;

        public string Y
        {
            get { return y; }
            set { y = value; }
        }

        private string symbol = "";

        public string Symbol
        {
            get { return symbol; }
            set 
            {
                // Raises PropertyChanged only when the value differs, using string equality; the
                // other notifying setters below follow the same pattern.
                if (value != symbol)
                {
                    symbol = value;
                    NotifyPropertyChanged("Symbol");
                }
            }
        }

        private string symbolName = "";

        [System.ComponentModel.DisplayName("Name")]
        public string SymbolName
        {
            get { return symbolName; }
            set
            {
                if (value != symbolName)
                {
                    symbolName = value;
                    NotifyPropertyChanged("SymbolName");
                }
            }
        }

        private Side side;

        public Side Side
        {
            get { return side; }
            set 
            {
                if (value != side)
                {
                    side = value;
                    NotifyPropertyChanged("Side");
                }
            }
        }

        private double orderprice;

        [System.ComponentModel.DisplayName("Price")]
        public double OrderPrice
        {
            get { return orderprice; }
            set 
            {
                if (value != orderprice)
                {
                    orderprice = value;
                    NotifyPropertyChanged("OrderPrice");
                }
            }
        }

        private int orderqty;

        [System.ComponentModel.DisplayName("Qty")]
        public int OrderQty
        {
            get { return orderqty; }
            set 
            {
                if (value != orderqty)
                {
                    orderqty = value;
                    NotifyPropertyChanged("OrderQty");
                    // FillPercentage depends on OrderQty, so its notice is raised here too.
                    NotifyPropertyChanged("FillPercentage");
                }
            }
        }

        private OrderType orderType;
        
        [System.ComponentModel.DisplayName("Type")]
        public OrderType OrderType
        {
            get { return orderType; }
            set 
            {
                if (value != orderType)
                {
                    orderType = value;
                    NotifyPropertyChanged("OrderType");
                }
            }
        }

        private OrderStatus orderStatus;

        [System.ComponentModel.Browsable(false)]
        public OrderStatus OrderStatus
        {
            get { return orderStatus; }
            set 
            {
                if (value != orderStatus)
                {
                    orderStatus = value;

                    // OrderStatus itself is hidden from the grid, so only the text column based on
                    // it is notified.
                    NotifyPropertyChanged("OrderStatusText");
                }
            }
        }

        private int remainingQty;

        [System.ComponentModel.DisplayName("Rem Qty")]
        public int RemainingQty
        {
            get { return remainingQty; }
            set 
            {
                if (value != remainingQty)
                {
                    remainingQty = value;
                    NotifyPropertyChanged("RemainingQty");
                    // RemainingQty also feeds FillPercentage, so both are notified.
                    NotifyPropertyChanged("FillPercentage");
                }
            }
        }

        private double averageFillPrice;
        
        [System.ComponentModel.DisplayName("Avg Price")]
        public double AverageFillPrice
        {
            get { return averageFillPrice; }
            set 
            {
                if (value != averageFillPrice)
                {
                    averageFillPrice = value;
                    NotifyPropertyChanged("AverageFillPrice");
                }
            }
        }

        [System.ComponentModel.DisplayName("ID")]
        public string ClientOrderID
        {
            get { return clientorderid; }
            set 
            {
                if (value != clientorderid)
                {
                    clientorderid = value;
                    NotifyPropertyChanged("ClientOrderID");
                }
            }
        }

        [System.ComponentModel.DisplayName("Order ID")]
        public string OrderID
        {
            get { return orderid; }
            set 
            {
                if (value != orderid)
                {
                    orderid = value;
                    NotifyPropertyChanged("OrderID");
                }
            }
        }

        [System.ComponentModel.DisplayName("Group ID")]
        public string GroupID
        {
            get { return groupid; }
            set 
            {
                if (value != groupid)
                {
                    groupid = value;
                    NotifyPropertyChanged("GroupID");
                }
            }
        }

        [System.ComponentModel.DisplayName("Time")]
        public DateTime TransactTime
        {
            get { return transacttime; }
            set
            {
                if (value != transacttime)
                {
                    transacttime = value;
                    NotifyPropertyChanged("TransactTime");
                }
            }
        }
        
        private string account;

        public string Account
        {
            get { return account; }
            set 
            {
                if (value != account)
                {
                    account = value;
                    NotifyPropertyChanged("Account");
                }
            }
        }

        /// <summary>
        /// Defaults to 'P'. Its setter raises no notice, unlike most others.
        /// </summary>
        private char capacity = 'P';

        [System.ComponentModel.Browsable(false)]
        public char Capacity
        {
            get { return capacity; }
            set 
            {
                capacity = value;
            }
        }

        /// <summary>
        /// Holds the OpenClose enum's numeric value as a char, and the getter casts it back through
        /// byte, so only values 0 to 255 round-trip. It starts as 'O' and is written and read as a
        /// raw char.
        /// </summary>
        private char openClose ='O';

        [System.ComponentModel.Browsable(false)]
        public OpenClose OpenClose
        {
            get { return (OpenClose)(byte)openClose; }
            set
            {
                openClose = (char)(byte)value;
            }
        }

        private string clientAccount;
        [System.ComponentModel.Browsable(false)]
        public string ClientAccount
        {
            get { return clientAccount; }
            set { clientAccount = value; }
        }

        /// <summary>
        /// Held as an untyped object; OrderList.Update copies the reference across, not the
        /// contents.
        /// </summary>
        private object extraProperties;

        [System.ComponentModel.Browsable(false)]
        public object ExtraProperties
        {
            get { return extraProperties; }
            set { extraProperties = value; }
        }

        [System.ComponentModel.DisplayName("Status")]
        public string OrderStatusText
        {
            get
            {
                // Maps each listed status to display text; any other value gives an empty string.
                switch (orderStatus)
                {
                    case Data.OrderStatus.Calculated:
                        return "Calculated";
                    case Data.OrderStatus.Cancelled:
                        return "Cancelled";
                    case Data.OrderStatus.DoneForDay:
                        return "Done for Day";
                    case Data.OrderStatus.Expired:
                        return "Expired";
                    case Data.OrderStatus.Filled:
                        return "Filled";
                    case Data.OrderStatus.New:
                        return "New";
                    case Data.OrderStatus.PartiallyFilled:
                        return "Partially Filled";
                    case Data.OrderStatus.PendingCancel:
                        return "Pending Cancel";
                    case Data.OrderStatus.PendingNew:
                        return "Pending New";
                    case Data.OrderStatus.PendingReplace:
                        return "Pending Replace";
                    case Data.OrderStatus.Rejected:
                        return "Rejected";
                    case Data.OrderStatus.Replaced:
                        return "Replaced";
                    case Data.OrderStatus.Stopped:
                        return "Stopped";
                    case Data.OrderStatus.Suspended:
                        return "Suspended";
                    case Data.OrderStatus.Trade:
                        return "Trade";
                    case Data.OrderStatus.Dealt:
                        return "Dealt";
                    case Data.OrderStatus.Reported:
                        return "Reported";
                    case Data.OrderStatus.Submitting:
                        return "Submitting";
                    case Data.OrderStatus.SubmittingCancel:
                        return "Submitting Cancel";
                    case Data.OrderStatus.Error:
                        return "Error";
                }

                return "";
            }
        }

        private string broker = "";

        public string Broker
        {
            get { return broker; }
            set 
            {
                if (value != broker)
                {
                    broker = value;
                    NotifyPropertyChanged("Broker");
                }
            }
        }



        private CounterParty counterParty;

        [System.ComponentModel.Browsable(false)]
        public CounterParty CounterParty
        {
            get
            {
                // Created on first read, so the getter never returns null, while the field stays
                // null until something reads or sets it.
                if (counterParty == null) counterParty = new CounterParty();
                return counterParty;
            }
            set
            {
                if (value != counterParty)
                {
                    // Notifies CounterPartyName, the column shown for it, since the property
                    // itself is hidden.
                    counterParty = value;
                    NotifyPropertyChanged("CounterPartyName");
                }
            }
        }

        [System.ComponentModel.DisplayName("Counter Party")]
        public string CounterPartyName
        {
            get
            {
                // Reads the field rather than CounterParty, so it returns "" without creating a
                // CounterParty.
                if (counterParty != null)
                {
                    return counterParty.Name;
                }
                else
                {
                    return "";
                }
            }
        }

        private DealType dealType;

        /// <summary>
        /// Shown under the title "Order Type", while OrderType is shown as "Type".
        /// </summary>
        [System.ComponentModel.DisplayName("Order Type")]
        public DealType DealType
        {
            get { return dealType; }
            set 
            {
                if (value != dealType)
                {
                    dealType = value;
                    NotifyPropertyChanged("DealType");
                }
            }
        }

        private string comment;

        public string Comment
        {
            get { return comment; }
            set 
            {
                if (value != comment)
                {
                    comment = value;
                    NotifyPropertyChanged("Comment");
                }
            }
        }


        /// <summary>
        /// Defaults to an empty string, so Write can save it before it is set; Broker does the
        /// same.
        /// </summary>
        private string trader = "";

        [System.ComponentModel.Browsable(false)]
        public string Trader
        {
            get { return trader; }
            set { trader = value; }
        }

        private double stoplossSlipTicks;

        [System.ComponentModel.Browsable(false)]
        public double StoplossSlipTicks
        {
            get { return stoplossSlipTicks; }
            set { stoplossSlipTicks = value; }
        }
       
        /// <summary>
        /// Saved by Write but raises no notice on set, like the other hidden fields here.
        /// </summary>
        private DateTime maturityMonthYear;

        [System.ComponentModel.Browsable(false)]
        public DateTime MaturityMonthYear
        {
            get { return maturityMonthYear; }
            set { maturityMonthYear = value; }
        }
        
        private string securityType;

        [System.ComponentModel.Browsable(false)]
        public string SecurityType
        {
            get { return securityType; }
            set { securityType = value; }
        }


        private DateTime expiryDate;

        [System.ComponentModel.DisplayName("Exp Date")]
        public DateTime ExpiryDate
        {
            get { return expiryDate; }
            set 
            {
                if (value != expiryDate)
                {
                    expiryDate = value;
                    NotifyPropertyChanged("ExpiryDate");
                }
            }
        }

        [System.ComponentModel.DisplayName("Fill")]
        public double FillPercentage
        {
            get 
            {
                // Filled share of OrderQty in percent: OrderQty 10 and RemainingQty 4 give (10 -
                // 4) / 10 * 100 = 60. With OrderQty 0 the double division gives NaN or an infinity
                // rather than throwing.
                double up = (double)(orderqty - remainingQty);
                double pct = (up / (double)orderqty) * 100.0;

                return pct;
            }
        }

        private int disclosedQty;

        [System.ComponentModel.Browsable(false)]
        public int DisclosedQty
        {
            get { return disclosedQty; }
            set { disclosedQty = value; }
        }
        
        /// <summary>
        /// LastQty and LastPrice are not saved by Write.
        /// </summary>
        private int lastQty;
        [System.ComponentModel.Browsable(false)]
        public int LastQty
        {
            get { return lastQty; }
            set { lastQty = value; }
        }

        private double lastPrice;
        [System.ComponentModel.Browsable(false)]
        public double LastPrice
        {
            get { return lastPrice; }
            set { lastPrice = value; }
        }

        private string userName;

        [System.ComponentModel.DisplayName("User")]
        public string UserName
        {
            get { return userName; }
            set 
            {
                if (value != userName)
                {
                    userName = value;
                    NotifyPropertyChanged("UserName");
                }
            }
        }

        private string algoType;

        [System.ComponentModel.Browsable(false)]
        public string AlgoType
        {
            get { return algoType; }
            set { algoType = value; }
        }

        private bool editable = false;
        [System.ComponentModel.Browsable(false)]
        public bool Editable
        {
            get { return editable; }
            set { editable = value;}
        }

        public void Write(BinaryWriter sw)
        {
            // Saves the fields in this exact order, which Read follows. Strings must be non-null
            // for BinaryWriter, and counterParty must already exist, through the CounterParty
            // getter, its setter or Read, or this throws NullReferenceException. GroupID,
            // SymbolName, Comment, DealType, UserName, AlgoType and other unlisted fields are not
            // saved.
            sw.Write(account);
            sw.Write(averageFillPrice);
            sw.Write(broker);
            sw.Write(capacity);
            sw.Write(clientorderid);
            // DateTimes are stored as their Ticks, so the DateTimeKind is not kept.
            sw.Write(expiryDate.Ticks);
            sw.Write(maturityMonthYear.Ticks);
            sw.Write(orderid);
            sw.Write(orderprice);
            sw.Write(orderqty);
            // Each enum is narrowed to one byte, matching ReadByte in Read.
            sw.Write((byte)orderStatus);
            sw.Write((byte)orderType);
            sw.Write(remainingQty);
            sw.Write((byte)side);            
            sw.Write(stoplossSlipTicks);
            sw.Write(symbol);
            sw.Write(trader);
            sw.Write(transacttime.Ticks);            
            sw.Write(disclosedQty);
            sw.Write(counterParty.DeliverToCompID);
            sw.Write(counterParty.DeliverToSubID);
            sw.Write(counterParty.Name);
            // openClose goes out as the raw char, not as the enum.
            sw.Write(openClose);
        }
        

        public void Read(BinaryReader sr)
        {
            // Assigns the backing fields directly, so no PropertyChanged events fire and bound
            // views are not told of the new values.
            account = sr.ReadString();
            averageFillPrice = sr.ReadDouble();
            broker = sr.ReadString();
            capacity = sr.ReadChar();
            clientorderid = sr.ReadString();
            expiryDate = new DateTime(sr.ReadInt64());
            maturityMonthYear = new DateTime(sr.ReadInt64());
            orderid = sr.ReadString();
            orderprice = sr.ReadDouble();
            orderqty = sr.ReadInt32();
            orderStatus = (OrderStatus)sr.ReadByte();
            orderType = (OrderType)sr.ReadByte();
            remainingQty = sr.ReadInt32();
            side = (Side)sr.ReadByte();            
            stoplossSlipTicks = sr.ReadDouble();
            symbol = sr.ReadString();
            trader = sr.ReadString();
            transacttime = new DateTime(sr.ReadInt64());            
            disclosedQty = sr.ReadInt32();
            // counterParty is replaced by a new instance on every read.
            counterParty = new CounterParty();
            counterParty.DeliverToCompID = sr.ReadString();
            counterParty.DeliverToSubID = sr.ReadString();
            counterParty.Name = sr.ReadString();
            openClose = sr.ReadChar();
        }



        #region NotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            // Raises the event only when a handler is attached, passing the name as given. The
            // names must match the property names exactly for bindings to update.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }
}
