/*
 * Keeps one row per order in a DataTable keyed on the client order ID. Update(SingleOrder) adds or
 * overwrites a row, the two notification overloads find a row by order ID and set Info and, in one
 * case, Comment, and the select and delete methods filter by exchange and user through DataTable
 * expressions. Every public method does its table work under the same private lock, and text
 * placed in a filter goes through Escape first. The constructor flavour decides whether the Info
 * column exists, which the notification updates write to.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// OrdersTable is a kind of table that maintains order entries.
    /// </summary>
    public class OrdersTable : DataTable
    {
        /// <summary>
        /// Lock object taken by every public method around its table access.
        /// </summary>
        private object dummy = new object();
        /// <summary>
        /// Set only by the flavour constructor; true means AddColumns adds the integer Info column.
        /// </summary>
        private bool calranor = false;
        /// <summary>
        /// Builds the table without the Info column; all other columns and the primary key on ID
        /// are present.
        /// </summary>
        public OrdersTable()
        {
            TableName = "OrdersTable";
            AddColumns();
        }
        public OrdersTable(string appflavour)
        {
            // Any other flavour, including null, leaves calranor false, so the table gets no Info
            // column.
            if (appflavour == "Calranor" || appflavour == "IxbeZo")
                calranor = true; 
            TableName = "OrdersTable";
            // calranor must be set before this call, because AddColumns reads it to decide on the
            // Info column.
            AddColumns();
        }

        /// <summary>
        /// Upserts by client order ID: Rows.Find uses the primary key set in AddColumns, and a miss
        /// creates a detached row that joins the table only after all fields are filled.
        /// obj.CounterParty must not be null because its Name is read.
        /// </summary>
        public void Update(SingleOrder obj)
        {
            lock(dummy)
            {
                DataRow row = this.Rows.Find(obj.ClientOrderID);
                bool NewDataRow = false;

                if(row == null) // new data row
                {
                    row = NewRow();
                    NewDataRow = true;
                }

                // BeginEdit holds back per-field change events and checks until EndEdit, so the
                // row changes once as a whole.
                row.BeginEdit();
                row["Account"] = obj.Account;
                row["Broker"] = obj.Broker;
                row["Counter Party"] = obj.CounterParty.Name;
                row["Avg Price"] = obj.AverageFillPrice;
                row["ID"] = obj.ClientOrderID;
                row["Exchange"] = obj.Exchange;
                row["Symbol"] = obj.Symbol;
                row["Name"] = obj.SymbolName;
                row["Time"] = obj.TransactTime;
                row["Order ID"] = obj.OrderID;
                row["Status"] = obj.OrderStatusText;
                row["Exp Date"] = obj.ExpiryDate;
                row["Type"] = obj.OrderType.ToString();
                row["Algo Type"] = obj.AlgoType;
                row["Price"] = obj.OrderPrice;
                row["Qty"] = obj.OrderQty;
                row["Fill"] = obj.FillPercentage;
                row["Rem Qty"] = obj.RemainingQty;
                row["TriggerPrice"] = obj.StoplossSlipTicks;
                row["Side"] = obj.Side;
                row["Comment"] = obj.Comment;
                row["Order Type"] = obj.DealType;
                row["User"] = obj.UserName;
                row["Trader"] = obj.Trader;
                row["OrderEditable"] = obj.Editable;
                row.EndEdit();

                // A new row joins the table only here, after EndEdit; an existing row is already
                // in Rows and was changed in place.
                if(NewDataRow)
                    Rows.Add(row);
            }
        }

        /// <summary>
        /// Matches rows whose order ID text equals the integer's decimal form, for example 42
        /// matches '42'; an integer needs no quote escaping.
        /// </summary>
        public void Update(int orderId, int notifictionFlag)
        {
            lock (dummy)
            {
                DataRow[] row = Select(String.Format("[Order Id] = '{0}'", orderId));

                if (row.Length < 1)
                {
                    return;
                }

                // Info exists only when calranor was set; only the first matching row gets the
                // flag.
                row[0]["Info"] = notifictionFlag;
            }
        }

        public void Update(OrderNotificationEventArgs orderNote, int notifictionFlag)
        {
            lock (dummy)
            {
                // The notification's order ID is escaped before it is put in quotes, and
                // BeginEdit/EndEdit make the flag and message a single change to the row.
                DataRow[] row = Select(String.Format("[Order Id] = '{0}'", Escape(orderNote.Notification.OrderId)));
                // With no matching row the notification is dropped.
                if (row.Length < 1)
                {
                    return;
                }
                row[0].BeginEdit();
                row[0]["Info"] = notifictionFlag;
                row[0]["Comment"] = orderNote.Notification.Message;
                row[0].EndEdit();
            }
        }

        /// <summary>
        /// Looks the row up by its primary key and does nothing when none is found. DataRow.Delete
        /// removes a row that was never accepted and otherwise marks it Deleted until
        /// AcceptChanges.
        /// </summary>
        public void Delete(SingleOrder obj)
        {
            lock (dummy)
            {
                DataRow row = Rows.Find(obj.ClientOrderID);
                if (row != null)
                {
                    row.Delete();
                }
            }
        }

        /// <summary>
        /// Returns a new array of matching rows; the lock covers only the Select, so the rows
        /// themselves can change after it returns.
        /// </summary>
        public DataRow[] SelectExchangeOrders(string exchange)
        {
            DataRow[] rows;
            lock (dummy)
            {
              rows = this.Select(String.Format("[Exchange] = '{0}'", Escape(exchange)));
                
            }
            return rows;
        }

        public DataRow[] SelectExchangeOrdersForUser(string exchange, string username)
        {
            DataRow[] rows;

            lock (dummy)
            {
                rows = this.Select(String.Format("[Exchange] = '{0}' and [User] = '{1}'", Escape(exchange), Escape(username)));
            }
            return rows;
        }
        /// <summary>
        /// Deletes every row matching both exchange and user; the early return only skips an empty
        /// loop.
        /// </summary>
        public void DeleteExchangeOrdersForUser(string exchange, string username) 
        {
            lock(dummy)
            {
                DataRow[] rows = Select(String.Format("[Exchange] = '{0}' and [User] = '{1}'", Escape(exchange), Escape(username)));
                if (rows.Length < 1)
                {
                    return;
                }

                foreach (DataRow row in rows)
                {
                    row.Delete();
                }
            }
        }

        public void DeleteExchangeOrders(string exchange)
        {
            lock (dummy)
            {
                DataRow[] rows = Select(String.Format("[Exchange] = '{0}'", Escape(exchange)));
                if (rows.Length < 1)
                {
                    return;
                }

                foreach (DataRow row in rows)
                {
                    row.Delete();
                }
            }

        }
        public void DeleteOrdersForUser(string username)
        {
            lock (dummy)
            {
                DataRow[] rows = Select(String.Format("[User] = '{0}'", Escape(username)));
                if (rows.Length < 1)
                {
                    return;
                }

                foreach (DataRow row in rows)
                {
                    row.Delete();
                }
            }
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted DataTable filter literal by doubling each
        /// quote, for example ab'c becomes ab''c so the filter reads [User] = 'ab''c'.
        /// </summary>
        private static string Escape(object value)
        {
            string text = Convert.ToString(value);
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// BeginInit/EndInit bracket the schema changes. Columns X and Y are added but no Update
        /// here writes them, so they stay null, and Info, when present, is the third column.
        /// </summary>
        private void AddColumns()
        {
            this.BeginInit();            
            AddColumn("X", typeof(string));            
            AddColumn("Y", typeof(string));

            if (calranor)
                AddColumn("Info", typeof(int));
            AddColumn("Name", typeof(string));  
            AddColumn("Side", typeof(string));  
            AddColumn("Price", typeof(double)); 
            AddColumn("Qty", typeof(int));  
            AddColumn("Fill", typeof(double));  
            AddColumn("Type", typeof(string));  
            AddColumn("TriggerPrice", typeof(double));  
            AddColumn("Algo Type", typeof(string)); 
            AddColumn("Status", typeof(string));    
            AddColumn("Rem Qty", typeof(int));  
            AddColumn("Avg Price", typeof(double));
            AddColumn("Account", typeof(string));
            AddColumn("Broker", typeof(string));
            AddColumn("Counter Party", typeof(string));  
            AddColumn("Time", typeof(DateTime));    
            AddColumn("Order ID", typeof(string));  
            AddColumn("ID", typeof(string));    
            AddColumn("Comment", typeof(string));    
            AddColumn("Exchange", typeof(string));
            AddColumn("Symbol", typeof(string));
            AddColumn("Exp Date", typeof(DateTime));
            AddColumn("Order Type", typeof(string));
            AddColumn("User", typeof(string));
            AddColumn("Trader", typeof(string));
            AddColumn("OrderEditable", typeof(bool));
            // The key on ID is what Rows.Find searches, and Rows.Add rejects a second row with the
            // same ID, which is why Update looks the ID up first.
            DataColumn[] primary = { Columns["ID"] };
            base.PrimaryKey = primary;
            this.EndInit();
        }
        /// <summary>
        /// Every column is writable and nullable with its caption equal to its name, so fields
        /// never assigned read back as DBNull.
        /// </summary>
        private DataColumn AddColumn(string name, Type type)
        {
            DataColumn column = new DataColumn(name, type);
            column.Caption = name;
            column.ReadOnly = false;
            column.AllowDBNull = true;
            Columns.Add(column);
            return column;
        }
    }
}
