/*
 * Keeps one process-wide book of orders and execution reports fed by registered execution
 * providers, mirrors it into an orders table, a reports table and an order list, and sends new,
 * cancel and replace requests back through those providers. Providers registered by AddProvider
 * push data into OnOrderReport, OnProviderExecutionReport and the PerFIX error and notification
 * handlers, while callers apply changes through OrderAction and ExecutionReportAction. The orders
 * dictionary (keyed by client order id), the reports dictionary (keyed by execution id), the two
 * tables and the list are shared state, and the methods that change them take the lock on dummy.
 * Behaviour branches on ApplicationSettings.ApplicationFlavour: in AppFlavour.Telnedor,
 * ClientOrderID and OrderID are swapped before storage and orders are rebuilt from executions.
 * Changes are announced through static delegate fields, and per-order notifications are kept in a
 * file for the current day.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data;
using Alvero.Providers;
using Alvero.Trader.Shared;
using System.IO;
using NLog;

namespace Alvero.Trader.Managers
{
    public class OrderManager
    {
        private static Logger log;

        /// <summary>
        /// Plain public delegate fields rather than events, so callers can assign or invoke them
        /// directly. Subscribers attach with +=, and a plain = replaces every earlier subscriber.
        /// This one carries provider cancel rejects, with the provider as sender.
        /// </summary>
        public static EventHandler<OrderCancelRejectEventArgs> OrderCancelReject;
        /// <summary>
        /// Raised by PerFIXOrderSubmitError with a null sender, after the order has been marked
        /// SubmitError and pushed to the table and list.
        /// </summary>
        public static EventHandler<OrderResubmitEventArgs> OrderResubmit;
        /// <summary>
        /// Raised only from OnProviderExecutionReport, and only the first time an ExecID is seen.
        /// Reports applied through ExecutionReportAction never raise it.
        /// </summary>
        public static EventHandler<ExecutionReportEventArgs> NewExecutionReportReceived;
        /// <summary>
        /// Raised through RaiseOrderUpdate with a null sender for single-order changes: AddOrder,
        /// pending cancel or replace states, and submit and cancel errors.
        /// </summary>
        public static EventHandler<OrderReportEventArgs> UpdateOrder;
        /// <summary>
        /// Raised only at the end of the two-argument ClearOrderBooks, while the lock is still
        /// held.
        /// </summary>
        public static EventHandler<EventArgs> ClearOrders;
        /// <summary>
        /// Raised after OrderAction, ExecutionReportAction, every provider order report, cancel
        /// reject and processed execution report. It carries no detail, so handlers must re-read
        /// the tables or list.
        /// </summary>
        public static EventHandler<EventArgs> OrdersChanged;

        /// <summary>
        /// Table of execution reports. ClearOrderBooks matches its rows by the "Order ID" column
        /// and deletes them by "Report ID".
        /// </summary>
        private static ExecutionReportsTable reportdata;
        /// <summary>
        /// Table of orders, built with the flavour name in Init. Its rows expose "ID" and "Order
        /// ID" columns, which the ClearOrderBooks overloads read.
        /// </summary>
        private static OrdersTable orderdata;
        /// <summary>
        /// List mirror of the orders, updated next to orderdata at nearly every change.
        /// </summary>
        private static OrderList ordersList;
        /// <summary>
        /// Built only in the Telnedor flavour, from orderdata and reportdata, so it stays null in
        /// any other flavour.
        /// </summary>
        private static OrdersDataset ordersdataset;
        /// <summary>
        /// Execution reports by ExecID. A repeated ExecID replaces the stored report instead of
        /// adding a second one.
        /// </summary>
        private static Dictionary<string, ExecutionReport> reports;
        /// <summary>
        /// Orders by ClientOrderID. In the Telnedor flavour the ids are swapped before storage, so
        /// the key holds what the provider sent as OrderID.
        /// </summary>
        private static Dictionary<string, SingleOrder> orders;
        /// <summary>
        /// Registered providers by their byte Id. Only the first provider added with a given Id is
        /// kept.
        /// </summary>
        private static Dictionary<Byte, IExecutionProvider> providers;
        /// <summary>
        /// Order data server opened in Init. Syvirix and Telnedor client order ids take their
        /// sequence numbers from GetNextOrderID on it.
        /// </summary>
        private static IOrderServer db;

        /// <summary>
        /// Runs Init once, before the first use of any static member, so the tables, dictionaries
        /// and notification list exist before any provider handler can fire.
        /// </summary>
        static OrderManager()
        {
            Init();
        }

        /// <summary>
        /// Runs only when an OrderManager instance is finalized, and rewrites the file for the
        /// current day from the in-memory notification list.
        /// </summary>
        ~OrderManager()
        {
            SaveNotificationList();
        }

        /// <summary>
        /// Resets the whole book. It reopens the data server, builds fresh tables and list, reloads
        /// notifications and replaces all three dictionaries. After a repeated call, providers must
        /// be added again through AddProvider before GetProvider or the send methods see them.
        /// Handlers attached to earlier providers stay subscribed.
        /// </summary>
        public static void Init()
        {
            log = NLog.LogManager.GetCurrentClassLogger();

            // db is null on the first call. Later calls close the previous server before replacing
            // it.
            if (db != null)
                db.Close();

            db = new OrderObjectDataServer();
            db.Open();

            reportdata = new ExecutionReportsTable();
            // Gets the flavour name as a string, unlike the parameterless fallback in the
            // OrdersTable property.
            orderdata = new OrdersTable(ApplicationSettings.ApplicationFlavour.ToString());
            ordersList = new OrderList();

            // notificationList is assigned inside ReadNotificationList, so this call must come
            // before any notification handler or lookup runs.
            ReadNotificationList();

            // Only the Telnedor flavour builds the joined dataset, since it cannot rely on executions
            // arriving from the broker alone.
            if (ApplicationSettings.ApplicationFlavour == AppFlavour.Telnedor) //we need this at the trader's end since we cannot rely on the executions
                ordersdataset = new OrdersDataset(orderdata, reportdata);
            reports = new Dictionary<string, ExecutionReport>();
            orders = new Dictionary<string, SingleOrder>();
            providers = new Dictionary<byte, IExecutionProvider>();

        }

        /// <summary>
        /// Returns the working orders for one symbol: status New, Partially_Filled or
        /// PendingUpdate. Filled, canceled, rejected and pending states are left out. The result is
        /// a new list built under the lock, and it is empty when nothing matches or the dictionary
        /// is empty.
        /// </summary>
        public static List<SingleOrder> GetOpenOrders(string symbol)
        {
            List<SingleOrder> ordersToSquareOff = new List<SingleOrder>();
            lock (dummy)
            {
                if (orders.Count > 0)
                {
                    // The values are copied into an array first, so the scan walks a fixed set of
                    // entries.
                    SingleOrder[] ordersArr = new SingleOrder[orders.Count];
                    orders.Values.CopyTo(ordersArr, 0);

                    foreach (SingleOrder order in ordersArr)
                    {
                        if (order.OrderStatus == OrderStatus.New ||
                            order.OrderStatus == OrderStatus.Partially_Filled ||
                            order.OrderStatus == OrderStatus.PendingUpdate)
                        {
                            // Plain string equality, which is case-sensitive. A null symbol
                            // matches only orders whose Symbol is null.
                            if (symbol == order.Symbol)
                            {
                                ordersToSquareOff.Add(order);
                            }
                        }
                    }
                }
            }

            return ordersToSquareOff;
        }

        /// <summary>
        /// Replaces the notification list with the records in the file named after the current
        /// local date with an .ont extension. A missing file leaves the list empty. No lock is
        /// taken, so a notification handler running on another thread can see the list being
        /// swapped.
        /// </summary>
        public static void ReadNotificationList()
        {
            notificationList = new NotificationList();
            // Built from the local date at the moment of the call, so reads and saves after
            // midnight go to a new file.
            string file = DateTime.Now.ToString("yyyy-MM-dd") + ".ont";

            if (File.Exists(PathSettings.NotesPath + file))
            {
                using (FileStream fs = new FileStream(PathSettings.NotesPath + file, FileMode.Open, FileAccess.Read))
                {
                    using (BufferedStream bs = new BufferedStream(fs))
                    {
                        using (BinaryReader sw = new BinaryReader(bs))
                        {

                            // Records follow one another with no count or header. The loop depends
                            // on each Read consuming exactly one record. A truncated last record
                            // makes BinaryReader throw EndOfStreamException out of this method.
                            while (bs.Position < bs.Length)
                            {
                                OrderNotification note = new OrderNotification();
                                note.Read(sw);
                                notificationList.Update(note);
                            }

                            sw.Close();
                        }
                        bs.Close();
                    }

                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Writes every notification in list order into the file for the current day.
        /// FileMode.Create truncates any existing file, so each save rewrites the whole list.
        /// FileStream throws if the NotesPath directory does not exist.
        /// </summary>
        public static void SaveNotificationList()
        {
            string file = DateTime.Now.ToString("yyyy-MM-dd") + ".ont";

            using (FileStream fs = new FileStream(PathSettings.NotesPath + file, FileMode.Create, FileAccess.Write))
            {
                using (BufferedStream bs = new BufferedStream(fs))
                {
                    using (BinaryWriter sw = new BinaryWriter(bs))
                    {
                        // Records are written back to back, matching the position-versus-length
                        // loop in ReadNotificationList.
                        foreach (OrderNotification note in notificationList)
                        {
                            note.Write(sw);
                        }
                    }

                    bs.Close();
                }

                fs.Close();
            }
        }

        /// <summary>
        /// Linear scan over all notifications that returns a new list, empty when the order id has
        /// none. Read flags are left as they are.
        /// </summary>
        public static List<OrderNotification> NotificationsForOrderId(int orderId)
        {
            List<OrderNotification> notes = new List<OrderNotification>();

            foreach (OrderNotification note in notificationList)
            {
                if (note.OrderId == orderId)
                {
                    notes.Add(note);
                }
            }

            return notes;
        }

        /// <summary>
        /// Marks every notification of the order as read, then saves the file. The save runs even
        /// when no notification matched.
        /// </summary>
        public static void NotificationsRead(int orderId)
        {
            List<OrderNotification> notes = new List<OrderNotification>();

            foreach (OrderNotification note in notificationList)
            {
                if (note.OrderId == orderId)
                {
                    note.MessageRead = true;
                }
            }

            SaveNotificationList();
        }

        /// <summary>
        /// Outside the Telnedor flavour the two-argument overload ignores both values and empties
        /// the tables and list.
        /// </summary>
        public static void ClearOrderBooks()
        {
            // Empty exchange and user reach the two-argument overload, which in the Telnedor flavour
            // selects by those empty values.
            ClearOrderBooks(String.Empty, String.Empty);
        }

        /// <summary>
        /// Removes one exchange's orders from the dictionary and list by the row "ID" value, then
        /// deletes their table rows. Reports are left in place, and neither ClearOrders nor
        /// OrdersChanged is raised.
        /// </summary>
        public static void ClearOrderBooks(string exchange)
        {
            lock (dummy)
            {
                // The rows are selected before DeleteExchangeOrders runs, so their ID values can
                // still be read.
                System.Data.DataRow[] rows = orderdata.SelectExchangeOrders(exchange);

                foreach (System.Data.DataRow row in rows)
                {
                    string orderID = row["ID"].ToString();
                    if (orders.ContainsKey(row["ID"].ToString())) orders.Remove(row["ID"].ToString());
                    ordersList.Remove(row["ID"].ToString());
                }

                orderdata.DeleteExchangeOrders(exchange);
            }
        }

        /// <summary>
        /// In the Telnedor flavour, removes everything linked to the user's orders on the exchange:
        /// report rows, orders, stored reports and list entries, then the order rows. Any other
        /// flavour clears both tables and the list but leaves the orders and reports dictionaries
        /// as they are. ClearOrders is raised in both cases.
        /// </summary>
        public static void ClearOrderBooks(string exchange, string username)
        {
            lock (dummy)
            {
                if (ApplicationSettings.ApplicationFlavour == AppFlavour.Telnedor)
                {
                    System.Data.DataRow[] rows = orderdata.SelectExchangeOrdersForUser(exchange, username);
                    foreach (System.Data.DataRow row in rows)
                    {
                        // Ids are gathered first and removed in a second loop. Removing entries
                        // while enumerating the dictionary would make the enumerator throw
                        // InvalidOperationException.
                        List<string> rids = new List<string>();
                        foreach (System.Data.DataRow rrow in reportdata.Rows)
                        {
                            if (rrow["Order ID"].ToString() == row["Order ID"].ToString())
                                rids.Add(rrow["Report ID"].ToString());
                        }
                        foreach (string rid in rids)
                        {
                            reportdata.DeleteByID(rid);
                        }
                        rids = new List<string>();
                        foreach (SingleOrder order in orders.Values)
                        {
                            if (order.OrderID == row["Order ID"].ToString())
                                rids.Add(order.ClientOrderID);
                        }
                        foreach (string rid in rids)
                        {
                            if (orders.ContainsKey(rid)) orders.Remove(rid);
                        }
                        rids = new List<string>();
                        foreach (ExecutionReport report in reports.Values)
                        {
                            // A report matches on the row's Order ID either as is or prefixed with
                            // "Internal". For example, Order ID AB007 matches ClientOrderID AB007
                            // and InternalAB007.
                            if(report.ClientOrderID == row["Order ID"].ToString() || report.ClientOrderID == "Internal" + row["Order ID"].ToString())
                                rids.Add(report.ExecID);
                        }
                        foreach (string rid in rids)
                        {
                            if (reports.ContainsKey(rid)) reports.Remove(rid);
                        }
                        rids = new List<string>();
                        foreach (SingleOrder order in ordersList)
                        {
                            if (order.OrderID == row["Order ID"].ToString())
                                rids.Add(order.ClientOrderID);
                        }
                        foreach (string rid in rids)
                        {
                            ordersList.Remove(rid);
                        }
                    }

                    orderdata.DeleteExchangeOrdersForUser(exchange, username);
                }
                else
                {
                    reportdata.Clear();
                    orderdata.Clear();
                    ordersList.Clear();
                }

                // Handlers run on the calling thread while the lock is held. C# lock is reentrant,
                // so a handler may call back into OrderManager on the same thread.
                if (ClearOrders != null)
                {
                    ClearOrders(null, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Registers a provider and subscribes the order, execution and cancel-reject handlers once
        /// per Id. A later provider with an Id already present is ignored, handlers included.
        /// PerFIX providers also get the submit-error, cancel-error and notification handlers. No
        /// lock is taken here.
        /// </summary>
        public static void AddProvider(IExecutionProvider provider)
        {
            if (!providers.ContainsKey(provider.Id))
            {
                provider.OrderCancelReject += OnProviderOrderCancelReject;
                provider.ExecutionReport += OnProviderExecutionReport;
                provider.OrderReport += OnOrderReport;

                providers.Add(provider.Id, provider);

                if (provider is IPerFIXProvider)
                {
                    IPerFIXProvider prov = provider as IPerFIXProvider;
                    prov.OrderCancelSubmitError += PerFIXOrderCancelSubmitError;
                    prov.OrderSubmitError += PerFIXOrderSubmitError;
                    prov.OrderNotificationReport += PerFIXOrderNotificationReport;
                }
            }
        }

        /// <summary>
        /// Merges the notification, asks the list for the icon of that order id and writes both
        /// into the orders table through the OrdersTable property. It then rewrites the file for
        /// the current day, so every notification costs a full save. It runs without the lock.
        /// </summary>
        private static void PerFIXOrderNotificationReport(object sender, OrderNotificationEventArgs e)
        {
            notificationList.Update(e.Notification);
            int newIcon = notificationList.NotificationIcon(e.Notification.OrderId);
            OrdersTable.Update(e, newIcon);
            SaveNotificationList();
        }

        /// <summary>
        /// Creates an empty table only when the field is null. Once Init has run, the field is
        /// already set.
        /// </summary>
        public static ExecutionReportsTable ExecutionReportsTable
        {
            get
            {
                if (reportdata == null)
                {
                    reportdata = new ExecutionReportsTable();
                }
                return reportdata;
            }
        }

        /// <summary>
        /// The fallback uses the parameterless constructor, without the flavour name that Init
        /// passes.
        /// </summary>
        public static OrdersTable OrdersTable
        {
            get
            {
                if (orderdata == null)
                {
                    orderdata = new OrdersTable();
                }
                return orderdata;
            }
        }

        /// <summary>
        /// Returns the live list that the locked methods update, not a snapshot.
        /// </summary>
        public static OrderList OrdersList
        {
            get
            {
                return ordersList;
            }
        }

        /// <summary>
        /// Created by ReadNotificationList, changed by the PerFIX notification handler and
        /// NotificationsRead, and written out by SaveNotificationList.
        /// </summary>
        private static NotificationList notificationList;

        /// <summary>
        /// A provider is included only when the instrument's exchange, asset class and asset
        /// sub-class are all in its supported lists. Connection state is not checked here, unlike
        /// in the Exchange overload.
        /// </summary>
        public static List<IExecutionProvider> GetSupportedProviders(Instrument instrument)
        {
            List<IExecutionProvider> suppprov = new List<IExecutionProvider>();
            foreach (IExecutionProvider prov in providers.Values)
            {
                if (prov.SupportedExchanges.Contains(instrument.Exchange))
                {
                    if (prov.SupportedAssetClasses.Contains(instrument.AssetClass))
                    {
                        if (prov.SupportedAssetSubClasses.Contains(instrument.AssetSubClass))
                        {
                            suppprov.Add(prov);
                        }
                    }
                }
            }
            return suppprov;
        }

        /// <summary>
        /// Requires the provider to be connected but not authenticated, which is looser than
        /// IsProviderOk, so a provider listed here can still be refused by the send methods.
        /// </summary>
        public static List<IExecutionProvider> GetSupportedProviders(Exchange exchange)
        {
            List<IExecutionProvider> suppprov = new List<IExecutionProvider>();

            foreach (IExecutionProvider prov in providers.Values)
            {
                if (prov.SupportedExchanges.Contains(exchange))
                {
                    if (prov.IsConnected)
                    {
                        suppprov.Add(prov);
                    }
                }
            }

            return suppprov;
        }

        /// <summary>
        /// Returns a new list in dictionary enumeration order. Changing the list does not affect
        /// the registry.
        /// </summary>
        public static List<IExecutionProvider> GetAllProviders()
        {
            List<IExecutionProvider> suppprov = new List<IExecutionProvider>();

            foreach (IExecutionProvider prov in providers.Values)
            {
                suppprov.Add(prov);
            }

            return suppprov;
        }

        /// <summary>
        /// Returns null for an unknown Id instead of throwing, so callers must check the result.
        /// </summary>
        public static IExecutionProvider GetProvider(byte providerId)
        {
            if (providers.ContainsKey(providerId))
            {
                return providers[providerId];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sets SymbolName from the instrument, or from the raw symbol when the instrument is
        /// unknown. It then stores the report by ExecID and pushes it into the table. It returns
        /// true only when the ExecID is new, so a resent report refreshes its row without counting
        /// as a new execution. Callers hold the lock.
        /// </summary>
        private static bool AddExecutionReport(object sender, ExecutionReport er)
        {
            bool bNewExec = false;

            Instrument instr = InstrumentManager.GetInstrument(er.Symbol);
            if (instr != null)
            {
                er.SymbolName = instr.Name;
            }
            else
            {
                er.SymbolName = er.Symbol;
            }

            if (reports.ContainsKey(er.ExecID))
            {
                reports[er.ExecID] = er;   
            }
            else
            {
                reports.Add(er.ExecID, er);
                bNewExec = true;
            }

            log.Info("Excecution updated list...");
            reportdata.Update(er);

            return bNewExec;
        }

        /// <summary>
        /// Copies the report's order-level fields into a new order: status from Status, quantity
        /// from OrderQty and price from OrderPrice. CreateOrderFromExecutionRpt instead takes price
        /// and quantity from the last fill.
        /// </summary>
        private SingleOrder CreateOrder(ExecutionReport er)
        {
            SingleOrder order = new SingleOrder();
            order.Account = er.Account;
            order.AverageFillPrice = er.AverageFillPrice;
            order.Broker = er.Broker;
            order.Capacity = er.Capacity;
            order.ClientOrderID = er.ClientOrderID;
            order.Exchange = er.Exchange;
            order.Symbol = er.Symbol;
            order.Editable = OrderEditable(er.Symbol);
            order.OpenClose = er.OpenClose;
            order.OrderID = er.OrderID;
            order.OrderPrice = er.OrderPrice;
            order.OrderQty = er.OrderQty;
            order.OrderStatus = er.Status;
            order.OrderType = er.OrderType;
            order.ProviderId = er.ProviderId;
            order.ProviderName = er.ProviderName;
            order.Side = er.Side;
            order.Trader = er.Trader;
            order.TransactTime = er.TransactTime;

            return order;
        }

        /// <summary>
        /// Applies an order change from a provider according to action, under the lock, and raises
        /// OrdersChanged once afterwards whatever the action. bInInit marks orders loaded at
        /// start-up. prov is read only in UpdateMessage, for ShowTradeAlerts, so it must be
        /// non-null when a rejected order arrives there outside start-up.
        /// </summary>
        public static void OrderAction(IExecutionProvider prov, SingleOrder order, Alvero.Trader.Data.ActionEnum action, bool bInInit)
        {
            lock (dummy)
            {
                switch (action)
                {
                    case Alvero.Trader.Data.ActionEnum.Delete:
                        if (ApplicationSettings.ApplicationFlavour == AppFlavour.Telnedor)
                        {
                            // A zero-quantity cancel is ignored in the Telnedor flavour, so the row
                            // keeps its previous state.
                            if (order.OrderQty > 0)
                            {
                                // Telnedor keeps the replaced order's quantity under the broker order
                                // id; read it before the swap below, while OrderID still names
                                // that key.
                                if (orders.ContainsKey(order.OrderID)) //when an order is replaced we need to get the qty from the orderid from the ordersdict
                                {
                                    order.OrderQty = orders[order.OrderID].OrderQty;
                                }
                                // The canceled status is stored before the ids are swapped, so the
                                // table row and list show the order as canceled.
                                order.OrderStatus = OrderStatus.Canceled;
                                // Telnedor stores orders keyed by the broker id, so ClientOrderID and
                                // OrderID trade places before the tables and the dictionary see
                                // the order.
                                string temp = order.ClientOrderID;
                                order.ClientOrderID = order.OrderID;
                                order.OrderID = temp;
                                // Telnedor deletes update the row instead of removing it, so
                                // canceled orders stay visible. The orders dictionary is not
                                // touched in this branch.
                                orderdata.Update(order);
                                ordersList.Update(order);
                            }
                        }
                        else
                        {
                            // Other flavours drop the order from the table, the list and the
                            // dictionary.
                            orderdata.Delete(order);
                            ordersList.Remove(order);
                            if (orders.ContainsKey(order.ClientOrderID))
                            {
                                orders.Remove(order.ClientOrderID);
                            }
                        }
                        break;
                    case Alvero.Trader.Data.ActionEnum.New:
                        if (ApplicationSettings.ApplicationFlavour == AppFlavour.Telnedor)
                        {
                            // Example: ClientOrderID AB007 and OrderID X1 are stored as
                            // ClientOrderID X1 and OrderID AB007, under dictionary key X1.
                            string temp = order.ClientOrderID;
                            order.ClientOrderID = order.OrderID;
                            order.OrderID = temp;
                            orderdata.Update(order);
                            ordersList.Update(order);
                            if (orders.ContainsKey(order.ClientOrderID))
                            {
                                orders[order.ClientOrderID] = order;
                            }
                            else
                            {
                                orders.Add(order.ClientOrderID, order);
                            }
                        }
                        else
                        {
                            // Upsert without swapping: the table, list and dictionary all take the
                            // order under its own ClientOrderID.
                            orderdata.Update(order);
                            ordersList.Update(order);
                            if (orders.ContainsKey(order.ClientOrderID))
                            {
                                orders[order.ClientOrderID] = order;
                            }
                            else
                            {
                                orders.Add(order.ClientOrderID, order);
                            }
                        }
                        break;
                    case Alvero.Trader.Data.ActionEnum.Update:
                        if (ApplicationSettings.ApplicationFlavour == AppFlavour.Telnedor)
                        {
                            // During start-up load every order is taken in; afterwards only
                            // cancels are applied here, since live changes in the Telnedor flavour
                            // arrive through execution reports instead.
                            if (bInInit || (!bInInit && order.OrderStatus == OrderStatus.Canceled))
                            {
                                string temp = order.ClientOrderID;
                                order.ClientOrderID = order.OrderID;
                                // In the Telnedor flavour a canceled order is rekeyed here:
                                // ClientOrderID now holds the broker's order id, so the lookup
                                // below finds the quantity stored under that id, which is where a
                                // replaced order's original quantity lives.
                                if (order.OrderStatus == OrderStatus.Canceled)
                                {
                                    if (orders.ContainsKey(order.ClientOrderID)) //when an order is replaced we need to get the qty from the orderid from the ordersdict
                                    {
                                        order.OrderQty = orders[order.ClientOrderID].OrderQty;
                                    }
                                }
                                order.OrderID = temp;
                                orderdata.Update(order);
                                ordersList.Update(order);
                                if (orders.ContainsKey(order.ClientOrderID))
                                {
                                    orders[order.ClientOrderID] = order;
                                }
                                else
                                {
                                    orders.Add(order.ClientOrderID, order);
                                }
                            }

                            // PerFIXStop orders are swapped and stored again. If the block above
                            // also ran, this second swap restores the original ids, so the order
                            // is stored a second time under its original client id.
                            if (order.OrderType == OrderType.PerFIXStop)
                            {
                                string temp = order.ClientOrderID;
                                order.ClientOrderID = order.OrderID;
                                order.OrderID = temp;
                                orderdata.Update(order);
                                ordersList.Update(order);
                                if (orders.ContainsKey(order.ClientOrderID))
                                {
                                    orders[order.ClientOrderID] = order;
                                }
                                else
                                {
                                    orders.Add(order.ClientOrderID, order);
                                }
                            }

                        }
                        else
                        {
                            // Other flavours upsert every update as received.
                            orderdata.Update(order);
                            ordersList.Update(order);
                            if (orders.ContainsKey(order.ClientOrderID))
                            {
                                orders[order.ClientOrderID] = order;
                            }
                            else
                            {
                                orders.Add(order.ClientOrderID, order);
                            }
                        }   
                        break;
                    // A known order takes only Trader, OrderStatus, OrderType and Comment from the
                    // message. An unknown order is added whole. An empty client id gets a fresh
                    // GUID first, so that message never matches a stored order and always takes
                    // the add branch.
                    case Alvero.Trader.Data.ActionEnum.UpdateMessage:
                        if (string.IsNullOrEmpty(order.ClientOrderID))
                            order.ClientOrderID = Guid.NewGuid().ToString();
                        if (orders.ContainsKey(order.ClientOrderID))
                        {
                            // The stored object is changed in place and pushed to the table and
                            // list. The incoming object is dropped.
                            SingleOrder org = orders[order.ClientOrderID];
                            org.Trader = order.Trader;
                            org.OrderStatus = order.OrderStatus;
                            org.OrderType = order.OrderType;
                            org.Comment = order.Comment;
                            orderdata.Update(org);
                            ordersList.Update(org);
                            if (!bInInit)
                            {
                                if (order.OrderStatus == OrderStatus.Rejected)
                                {
                                    if (prov.ShowTradeAlerts)
                                    {
                                        // Example: account AB selling 10 XYZ gives "The order from
                                        // AB to sell 10 XYZ has been failed!", with a reason line
                                        // added when Comment is not empty.
                                        string message = "The order from " + order.Account + " to " + order.Side.ToString().ToLower() + " " + order.OrderQty.ToString() + " " + order.Symbol + " has been failed!";
                                        if (!string.IsNullOrEmpty(order.Comment))
                                        {
                                            message += "\nThe reason is : " + order.Comment;
                                        }

                                        AlertMessageManager.AddMessageToShow("Order Rejected", message, AlertIcon.Error, null);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A Telnedor order seen for the first time at start-up or as a reject has
                            // nothing filled, so its remaining quantity starts at the full order
                            // quantity.
                            if (ApplicationSettings.ApplicationFlavour == AppFlavour.Telnedor)
                            {
                                if (bInInit || (!bInInit && order.OrderStatus == OrderStatus.Rejected))
                                {
                                    order.RemainingQty = order.OrderQty;
                                }
                            }
                            // Add cannot hit a duplicate key, because ContainsKey was false on
                            // this branch.
                            orders.Add(order.ClientOrderID, order);
                            orderdata.Update(order);
                            ordersList.Update(order);
                            // An order first seen through an update message raises a reject alert
                            // only when rejected and not during start-up load, like the
                            // known-order branch above.
                            if (!bInInit && order.OrderStatus == OrderStatus.Rejected && prov.ShowTradeAlerts)
                            {
                                string message = "The order from " + order.Account + " to " + order.Side.ToString().ToLower() + " " + order.OrderQty.ToString() + " " + order.Symbol + " has been failed!";
                                if (!string.IsNullOrEmpty(order.Comment))
                                {
                                    message += "\nThe reason is : " + order.Comment;
                                }

                                AlertMessageManager.AddMessageToShow("Order Rejected", message, AlertIcon.Error, null);
                            }
                        }
                        break;
                }
                RaiseOrdersChanged();
            }
        }

        /// <summary>
        /// Stores or removes one execution report under the lock. In the Telnedor flavour, New and
        /// Update also rebuild the matching order from the fill. Only the New action raises a trade
        /// alert, and it does so when the provider's ShowTradeAlerts is set. prov is read for every
        /// action, so it must be non-null. OrdersChanged is raised at the end.
        /// </summary>
        public static void ExecutionReportAction(IExecutionProvider prov, ExecutionReport er, Alvero.Trader.Data.ActionEnum action, bool inInit)
        {
            lock (dummy)
            {
                switch (action)
                {
                    case Alvero.Trader.Data.ActionEnum.New:
                    case Alvero.Trader.Data.ActionEnum.Update:
                        if (ApplicationSettings.ApplicationFlavour == AppFlavour.Telnedor)
                        {
                            // In the Telnedor flavour orders are rebuilt from executions, because the
                            // order reports cannot be relied on; a first report creates the order
                            // with its last fill as price and quantity.
                            SingleOrder order = CreateOrderFromExecutionRpt(er);
                            // The order's ClientOrderID is copied from the report, so this key and
                            // er.ClientOrderID below name the same entry.
                            if (!orders.ContainsKey(order.ClientOrderID))
                            {
                                orders.Add(order.ClientOrderID, order);
                                // The first report only adds the order to the dictionary and the
                                // table.
                                orderdata.Update(order);
                            }
                            else
                            {
                                SingleOrder tmporder = orders[er.ClientOrderID];
                                if (inInit)
                                {
                                    // At start-up, each later execution adds its fill to OrderQty,
                                    // so the loaded quantity is built up from the fills. Live
                                    // reports leave OrderQty unchanged.
                                    tmporder.OrderQty += er.LastQty;
                                }
                                // Example: RemainingQty 10 and LastQty 4 give 6, so
                                // Partially_Filled. A later LastQty 7 gives -1, clamped to 0, so
                                // Filled.
                                tmporder.RemainingQty -= er.LastQty;
                                if (tmporder.RemainingQty < 0)
                                {
                                    tmporder.RemainingQty = 0;
                                }

                                if (tmporder.RemainingQty > 0)
                                {
                                    tmporder.OrderStatus = OrderStatus.Partially_Filled;
                                }
                                else
                                {
                                    tmporder.OrderStatus = OrderStatus.Filled;
                                }
                                
                                // This check runs after the fill status is set and overrides it.
                                // For example, OrderQty 10, RemainingQty 10 and LastQty 0 first
                                // give Partially_Filled, then New. With OrderQty 0 and
                                // RemainingQty 0, Filled is also overridden to New.
                                if (tmporder.RemainingQty == tmporder.OrderQty)
                                {
                                    tmporder.OrderStatus = OrderStatus.New;
                                }
                                orderdata.Update(tmporder);
                                ordersList.Update(tmporder);
                                orders[tmporder.ClientOrderID] = tmporder;
                            }
                        }

                        if (reports.ContainsKey(er.ExecID))
                        {
                            reports[er.ExecID] = er;
                        }
                        else
                        {
                            reports.Add(er.ExecID, er);
                        }
                        // Table errors are swallowed, so the dictionary can hold a report that has
                        // no table row.
                        try
                        {
                            reportdata.Update(er);
                        }
                        catch (Exception)
                        {
                        }

                        break;
                    case Alvero.Trader.Data.ActionEnum.Delete:
                        // The table row is deleted first. Removing from the dictionary is guarded,
                        // so an unknown ExecID is not an error.
                        reportdata.Delete(er);
                        if (reports.ContainsKey(er.ExecID))
                        {
                            reports.Remove(er.ExecID);
                        }
                        break;
                }

                if (prov.ShowTradeAlerts)
                {
                    if (action == Alvero.Trader.Data.ActionEnum.New)
                    {
                        string buyOrSell = "bought";

                        if (er.Side == Side.Sell)
                        {
                            buyOrSell = "sold";
                        }

                        string unit = "contract(s)";

                        // Reads "CFDs" when the linked order is a CFD deal, otherwise
                        // "contract(s)". The unit is found by the report's ClientOrderID as the
                        // dictionary key.
                        if (orders.ContainsKey(er.ClientOrderID) && orders[er.ClientOrderID].DealType == DealType.CFD)
                        {
                            unit = "CFDs";
                        }

                        // The "#.#0" format keeps two decimals and drops a zero integer part. For
                        // example, 12.5 prints as 12.50, 1234.5 as 1234.50 and 0.5 as .50.
                        string message = er.Account + " " + buyOrSell + " " + er.LastQty.ToString() + " " + er.Symbol + " " + unit + " at a price of " + er.LastPrice.ToString("#.#0");

                        AlertMessageManager.AddMessageToShow("Trade Confirmation", message, AlertIcon.Complete, null);
                    }
                }

                RaiseOrdersChanged();
            }
        }

        /// <summary>
        /// Builds an order from one execution. Price and quantity come from the last fill, while
        /// remaining quantity, ids and descriptive fields are copied from the report. OrderStatus
        /// is not set here, so it keeps whatever value a new SingleOrder has.
        /// </summary>
        private static SingleOrder CreateOrderFromExecutionRpt(ExecutionReport exr)
        {
            SingleOrder order = new SingleOrder();
            order.Account = exr.Account;
            order.AverageFillPrice = exr.AverageFillPrice;
            order.Broker = exr.Broker;
            order.Capacity = exr.Capacity;
            order.ClientOrderID = exr.ClientOrderID;
            order.Exchange = exr.Exchange;
            order.ExtraProperties = exr.ExtraProperties;
            order.LastPrice = exr.LastPrice;
            order.LastQty = exr.LastQty;
            order.MaturityMonthYear = exr.MaturityMonthYear;
            order.OpenClose = exr.OpenClose;
            order.OrderID = exr.OrderID;
            order.OrderPrice = exr.LastPrice;
            order.OrderQty = exr.LastQty;
            order.OrderType = exr.OrderType;
            order.ProviderId = exr.ProviderId;
            order.ProviderName = exr.ProviderName;
            order.RemainingQty = exr.RemainingQty;
            order.SecurityType = exr.SecurityType;
            order.Side = exr.Side;
            order.StoplossSlipTicks = exr.StoplossSlipTicks;
            order.Symbol = exr.Symbol;
            order.Editable = OrderEditable(exr.Symbol);
            order.SymbolName = exr.SymbolName;
            order.Trader = exr.Trader;
            order.TransactTime = exr.TransactTime;

            return order;
        }

        /// <summary>
        /// Fills SymbolName and Editable from the instrument when it is known. It pushes the order
        /// to the table and list and raises UpdateOrder. Then, while the previous version is still
        /// in the dictionary, it compares the old and new status to decide on alerts. Only after
        /// that is the stored entry replaced, so the order of these steps matters.
        /// </summary>
        private static void AddOrder(IProvider prov, SingleOrder order)
        {
            lock (dummy)
            {
                Instrument instr = InstrumentManager.GetInstrument(order.Symbol);
                if (instr != null)
                {
                    order.SymbolName = instr.Name;
                    // Editable is recomputed only for known instruments. Otherwise the caller's
                    // value stays.
                    order.Editable = OrderEditable(instr.Symbol);
                }
                else
                {
                    order.SymbolName = order.Symbol;
                }
                log.Info("Order about to update data table...");
                orderdata.Update(order);
                ordersList.Update(order);
                RaiseOrderUpdate(order);
                log.Info("Order data table updated...");

                if (orders.ContainsKey(order.ClientOrderID))
                {
                    // prov must implement IExecutionProvider here, because the as-cast gives null
                    // otherwise and ShowTradeAlerts is read from it.
                    IExecutionProvider ep = prov as IExecutionProvider;
                    if (ep.ShowTradeAlerts)
                    {
                        if (order.OrderStatus == OrderStatus.Rejected)
                        {
                            SingleOrder tmporder = orders[order.ClientOrderID];
                            // The alert fires only on the change into Rejected, so a repeated
                            // rejected report does not alert again.
                            if (tmporder.OrderStatus != order.OrderStatus)
                            {
                                string message = "The order from " + order.Account + " to " + order.Side.ToString().ToLower() + " " + order.OrderQty.ToString() + " " + order.Symbol + " has been failed!";
                                if (!string.IsNullOrEmpty(order.Comment))
                                {
                                    message += "\nThe reason is : " + order.Comment;
                                }

                                AlertMessageManager.AddMessageToShow("Order Rejected", message, AlertIcon.Error, null);
                            }
                        }

                        if (order.OrderStatus == OrderStatus.Filled || order.OrderStatus == OrderStatus.Partially_Filled)
                        {
                            SingleOrder tmporder = orders[order.ClientOrderID];

                            if (prov is IPerFIXProvider)
                            {
                                //do nothing, dont do anything to prevent double filled order pup up
                            }
                            else
                            {
                                // A fill alert needs a status change. A second partial fill, still
                                // Partially_Filled, raises no alert.
                                if (tmporder.OrderStatus != order.OrderStatus)
                                {
                                    string buyOrSell = "bought";

                                    if (order.Side == Side.Sell)
                                    {
                                        buyOrSell = "sold";
                                    }

                                    string message = order.Account + " " + buyOrSell + " " + order.LastQty.ToString() + " " + order.Symbol + " contract(s) at a price of " + order.LastPrice.ToString("#.#0");

                                    AlertMessageManager.AddMessageToShow("Trade Confirmation", message, AlertIcon.Complete, null);
                                }
                            }
                        }
                    }

                    orders[order.ClientOrderID] = order;

                    log.Info("Orders list updated...");
                }
                else
                {
                    // The first sight of an order never raises an alert.
                    orders.Add(order.ClientOrderID, order);

                    log.Info("Orders list updated...");
                }
            }
        }

        public static void Cancel(SingleOrder order)
        {
            string str = "";
        }

        /// <summary>
        /// Finds the order, checks its provider, builds a cancel request with a provider-specific
        /// client id and sends it, all under the lock. In the other flavours an unknown id throws
        /// "Order does not exist!". Provider exceptions pass through to the caller.
        /// </summary>
        public static void Cancel(string ClientOrderID)
        {
            lock (dummy)
            {
                SingleOrder theorder = null;
                // In the Telnedor flavour an unmatched id leaves theorder null, so the provider check
                // below throws a NullReferenceException rather than the "does not exist" message.
                if (ApplicationSettings.ApplicationFlavour == AppFlavour.Telnedor)
                {
                    foreach (SingleOrder order in orders.Values)
                    {
                        if (order.ClientOrderID == ClientOrderID)
                        {
                            theorder = order;
                            break;
                        }
                    }
                }
                else
                {
                    if (!orders.ContainsKey(ClientOrderID))
                    {
                        throw new Exception("Order does not exist!");
                    }
                    theorder = orders[ClientOrderID];
                                        
                }

                // The provider must be registered, connected and authenticated.
                if (!IsProviderOk(theorder.ProviderId))
                {
                    throw new Exception("Provider : Not connected or authenticated!");
                }

                IExecutionProvider provider = providers[theorder.ProviderId];
                
                OrderCancelRequest request = new OrderCancelRequest();
                request.ClientID = theorder.Account;
                if (provider is ISyvirixProvider)
                {
                    // The account followed by a sequence number padded to four digits: AB and 12
                    // give AB0012. Numbers above 9999 print in full.
                    request.ClientOrderID = theorder.Account + db.GetNextOrderID().ToString("0000");
                }
                else if (provider is ITelnedorProvider)
                {
                    request.ClientOrderID = "GN";
                }
                else
                {
                    // The account followed by the local time to the millisecond, for example AB
                    // plus a dotted year-to-millisecond stamp.
                    request.ClientOrderID = theorder.Account + "." + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff");
                }

                // Telnedor orders are held with their ids swapped, so they are swapped back when
                // filling the request.
                if (ApplicationSettings.ApplicationFlavour == AppFlavour.Telnedor)
                {
                    request.OriginalClientOrderID = theorder.OrderID;
                    request.OrderId = theorder.ClientOrderID;
                }
                else
                {
                    request.OriginalClientOrderID = theorder.ClientOrderID;
                    request.OrderId = theorder.OrderID;
                }
                request.OrderQuantity = theorder.OrderQty;
                request.Side = theorder.Side;
                request.Symbol = theorder.Symbol;
                request.OrderType = theorder.OrderType;
                request.TransactTime = DateTime.Now;
                request.Account = theorder.Account;
                request.DealType = theorder.DealType;
                request.Broker = theorder.Broker;
                
                // PendingCancel is set only while the table, the list and the UpdateOrder handlers
                // are updated. The status is then set back on the order object, so AddOrder's
                // later status comparisons start from the real prior status.
                if (provider is IPerFIXProvider || (provider is ITelnedorProvider && request.DealType == DealType.CFD))
                {
                    OrderStatus tmpStatus = theorder.OrderStatus;
                    theorder.OrderStatus = OrderStatus.PendingCancel;
                    orderdata.Update(theorder);
                    ordersList.Update(theorder);
                    RaiseOrderUpdate(theorder);
                    theorder.OrderStatus = tmpStatus;
                }

                // Sent while the lock is still held, so provider callbacks on other threads wait
                // until the request has been handed over.
                provider.SendOrderCancelRequest(request);
            }
        }

        /// <summary>
        /// Prepares the order and sends it without taking the lock itself. AddOrder takes the lock
        /// for the local insert. An unready provider throws before the order is changed.
        /// </summary>
        public static void SendNewOrderSingle(SingleOrder order)
        {
            if (!IsProviderOk(order.ProviderId))
            {
                throw new Exception("Provider : Not connected or authenticated!");
            }

            IExecutionProvider provider = providers[order.ProviderId];

            // Client id rules by provider: Telnedor uses account plus a three-digit sequence number
            // (account AB and sequence 7 gives AB007), PerFIX keeps a given id or takes a GUID,
            // FIX and others use the account and a millisecond timestamp.
            if (provider is ITelnedorProvider)
            {
                order.ClientOrderID = order.Account + db.GetNextOrderID().ToString("000");
            }
            else if (provider is IPerFIXProvider)
            {
                if (string.IsNullOrEmpty(order.ClientOrderID))
                {
                    order.ClientOrderID = Guid.NewGuid().ToString();
                }
            }
            else if (provider is IFIXProvider)
            {
                order.ClientOrderID = "DRO:" + order.Account + "." + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff");
            }
            else
            {
                order.ClientOrderID = order.Account + "." + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff");
            }
            
            // Telnedor CFD orders override the sequence id with the FIX-style timestamp id, after the
            // sequence number has already been taken.
            if (provider is ITelnedorProvider && order.DealType == DealType.CFD)
            {
                order.ClientOrderID = "DRO:" + order.Account + "." + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff");
            }

            // The provider's default broker is used only when none was given.
            if (string.IsNullOrEmpty(order.Broker))
            {
                order.Broker = provider.DefaultBroker;
            }
            // New orders start as Pending, or as PendingPlaced on PerFIX providers.
            order.OrderStatus = OrderStatus.Pending;
            if (provider is IPerFIXProvider)
            {
                order.OrderStatus = OrderStatus.PendingPlaced;
            }
            order.TransactTime = DateTime.Now;
            order.ProviderName = provider.Name;

            // Nothing is filled yet, so RemainingQty starts at the full quantity.
            // ExecutionReportAction later counts down from this value.
            order.RemainingQty = order.OrderQty;

            if (InstrumentManager.GetInstrument(order.Symbol) != null)
            {
                order.SymbolName = InstrumentManager.GetInstrument(order.Symbol).Name;
            }
            else
            {
                order.SymbolName = order.Symbol;
            }
            order.Editable = OrderEditable(order.Symbol);

            // Telnedor orders are not added locally at send time; they appear through execution
            // reports, except CFD orders, which are added as pending placed below.
            if (!(provider is ITelnedorProvider))
            {
                AddOrder(provider, order);
            }

            if (provider is ITelnedorProvider && order.DealType == DealType.CFD)
            {
                order.OrderStatus = OrderStatus.PendingPlaced;
                AddOrder(provider, order);
            }

            // The order is added locally before it is sent, so a fast provider report finds it in
            // the dictionary.
            provider.SendNewOrderSingle(order);
            // Set only after the send returns, and never reset. If the send throws, the flag stays
            // as it was, although the order may already be in the book.
            placedAnOrder = true;
        }

        /// <summary>
        /// Looks up the original order by the edited order's ClientOrderID and sends a replace
        /// carrying the new quantity, price and extra properties. Only OrderId identifies the order
        /// to the provider. On PerFIX providers the original is shown as PendingPlaced until
        /// reports arrive.
        /// </summary>
        public static void SendReplaceOrder(SingleOrder editOrder)
        {
            lock (dummy)
            {
                if (!orders.ContainsKey(editOrder.ClientOrderID))
                {
                    throw new Exception("Order does not exist!");
                }

                SingleOrder origorder = orders[editOrder.ClientOrderID];
                if (!IsProviderOk(origorder.ProviderId))
                {
                    throw new Exception("Provider : Not connected or authenticated!");
                }
                IExecutionProvider provider = providers[origorder.ProviderId];
                OrderReplaceRequest request = new OrderReplaceRequest();
                request.OrderId = origorder.OrderID;
                request.NewVolume = editOrder.OrderQty;
                request.NewPrice = editOrder.OrderPrice;
                request.ExtraProperties = editOrder.ExtraProperties;

                if (provider is IPerFIXProvider)
                {
                    origorder.OrderStatus = OrderStatus.PendingPlaced;
                    orderdata.Update(origorder);
                    ordersList.Update(origorder);
                    RaiseOrderUpdate(origorder);
                }

                provider.SendOrderReplaceRequest(request);
            }
        }

        /// <summary>
        /// Replaces by dictionary key with a new quantity, price and trigger price. It copies deal
        /// type and broker from the stored order, and throws when the id is unknown or the provider
        /// is not ready.
        /// </summary>
        public static void SendReplaceOrder(string id, int newqty, double newprice, double triggerprice)
        {
            lock (dummy)
            {
                if (!orders.ContainsKey(id))
                {
                    throw new Exception("Order does not exist!");
                }

                SingleOrder origorder = orders[id];
                if (!IsProviderOk(origorder.ProviderId))
                {
                    throw new Exception("Provider : Not connected or authenticated!");
                }
                IExecutionProvider provider = providers[origorder.ProviderId];
                OrderReplaceRequest request = new OrderReplaceRequest();
                request.OrderId = origorder.OrderID;
                request.NewVolume = newqty;
                request.NewPrice = newprice;
                request.DealType = origorder.DealType;
                request.Broker = origorder.Broker;
                request.TriggerPrice = triggerprice;

                // The stored order itself is set to PendingPlaced, and unlike Cancel the status is
                // not restored before sending.
                if (provider is IPerFIXProvider || (provider is ITelnedorProvider && request.DealType == DealType.CFD))
                {
                    origorder.OrderStatus = OrderStatus.PendingPlaced;
                    orderdata.Update(origorder);
                    ordersList.Update(origorder);
                    RaiseOrderUpdate(origorder);
                }

                // FIX and Telnedor CFD amends need the full order identity and a fresh client id, with
                // the old client id as the original.
                if (provider is IFIXProvider ||
                    (provider is ITelnedorProvider && request.DealType == DealType.CFD))
                {
                    request.Account = origorder.Account;
                    request.ClientID = origorder.Account;
                    request.ClientOrderID = "DRO:" + origorder.Account + "." + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff");
                    request.CounterParty = origorder.CounterParty;
                    request.OrderId = origorder.OrderID;
                    request.OrderType = origorder.OrderType;
                    request.OriginalClientOrderID = origorder.ClientOrderID;
                    request.Side = origorder.Side;
                    request.Symbol = origorder.Symbol;
                    request.TransactTime = DateTime.Now;
                }

                provider.SendOrderReplaceRequest(request);
            }
        }

        /// <summary>
        /// Builds a limit order for the instrument's default execution provider, using that
        /// provider's default account, quantity and broker. It throws when the symbol is unknown or
        /// the provider is not ready.
        /// </summary>
        public static void SendNewOrderSingle(string symbol, Side side, double price)
        {
            // get the order parameters from config
            Instrument instr = InstrumentManager.GetInstrument(symbol);
            if (instr == null)
            {
                throw new Exception("Provider : Instrument not found!");
            }
            byte providerId = instr.DefaultExecutionProviderID;
            if (!IsProviderOk(providerId))
            {
                throw new Exception("Provider : Not connected or authenticated!");
            }

            IExecutionProvider provider = providers[providerId];

            // construct the order
            SingleOrder order = new SingleOrder();
            order.Symbol = symbol;
            order.Editable = OrderEditable(symbol);
            order.OrderPrice = price;
            order.ProviderId = providerId;
            order.OrderType = OrderType.Limit;
            order.Side = side;
            order.Account = provider.DefaultAccount;
            order.OrderQty = provider.DefaultOrderQuantity;
            order.Broker = provider.DefaultBroker;
            
            // Syvirix pads the sequence number to three digits here: AB and 7 give AB007. PerFIX
            // gets a fresh GUID, and Telnedor the fixed value "GN".
            if (provider is ISyvirixProvider)
            {
                order.ClientOrderID = order.Account + db.GetNextOrderID().ToString("000");
            }
            else if (provider is IPerFIXProvider)
            {
                order.ClientOrderID = Guid.NewGuid().ToString();
            }
            else if (provider is ITelnedorProvider)
            {
                order.ClientOrderID = "GN";
            }
            else
            {
                order.ClientOrderID = order.Account + "." + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff");
            }

            // Always Pending here, including for PerFIX providers, unlike the other overload.
            order.OrderStatus = OrderStatus.Pending;
            order.TransactTime = DateTime.Now;
            order.ProviderName = provider.Name;

            // As in the other overload, Telnedor orders are not added locally. This overload has
            // no CFD case.
            if (!(provider is ITelnedorProvider))
            {
                AddOrder(provider, order);
            }
            
            
            provider.SendNewOrderSingle(order);
            placedAnOrder = true;
        }

        /// <summary>
        /// True only when the Id is registered and the provider reports both connected and
        /// authenticated.
        /// </summary>
        private static bool IsProviderOk(byte providerid)
        {
            if (providers.ContainsKey(providerid))
            {
                IExecutionProvider provider = providers[providerid];
                if (provider.IsConnected && provider.IsAuthenticated)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Gates the PerFIX trade confirmation in OnProviderExecutionReport, so executions received
        /// before this process has sent an order do not alert.
        /// </summary>
        private static bool placedAnOrder = false;

        /// <summary>
        /// The one lock object shared by the order and report methods. Monitor is reentrant, so
        /// nested calls such as OrderAction into RaiseOrdersChanged handlers on the same thread do
        /// not block.
        /// </summary>
        private static object dummy = new object();

        /// <summary>
        /// Stores the provider's report and raises NewExecutionReportReceived for new ExecIDs. A
        /// PerFIX trade confirmation is added only after this process has placed an order. Any
        /// exception, including one from a subscriber, is swallowed, and the rest of the handling
        /// for that report, such as OrdersChanged, is skipped.
        /// </summary>
        private static void OnProviderExecutionReport(object sender, ExecutionReportEventArgs e)
        {
            lock (dummy)
            {
                try
                {
                    log.Info("Excecution received from provider...");
                        bool bNewExec = AddExecutionReport(sender, e.ExecutionReport);
                        if (bNewExec)
                        {
                            //only raise event for new exec
                            OnNewExectionReportReceived(sender, e);

                            if (placedAnOrder)
                            {
                                IProvider prov = sender as IProvider;
                                IExecutionProvider ep = prov as IExecutionProvider;
                                if (ep.ShowTradeAlerts)
                                {
                                    if (prov is IPerFIXProvider)
                                    {
                                        string buyOrSell = "bought";

                                        if (e.ExecutionReport.Side == Side.Sell)
                                        {
                                            buyOrSell = "sold";
                                        }

                                        string unit = "contract(s)";

                                        if (orders.ContainsKey(e.ExecutionReport.ClientOrderID) && orders[e.ExecutionReport.ClientOrderID].DealType == DealType.CFD)
                                        {
                                            unit = "CFDs";
                                        }

                                        string message = e.ExecutionReport.Account + " " + buyOrSell + " " + e.ExecutionReport.LastQty.ToString() + " " + e.ExecutionReport.Symbol + " " + unit + " at a price of " + e.ExecutionReport.LastPrice.ToString("#.#0");

                                        AlertMessageManager.AddMessageToShow("Trade Confirmation", message, AlertIcon.Complete, null);
                                    }
                                }
                            }
                        }

                        RaiseOrdersChanged();
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Runs without the lock. It forwards the reject, then raises OrdersChanged, and subscriber
        /// exceptions are swallowed.
        /// </summary>
        private static void OnProviderOrderCancelReject(object sender, OrderCancelRejectEventArgs e)
        {
            try
            {
                OnOrderCancelReject(sender, e);
                RaiseOrdersChanged();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Passes the provider's order to AddOrder, which locks. OrdersChanged is raised after the
        /// lock is released, and exceptions go back to the provider that raised the report.
        /// </summary>
        private static void OnOrderReport(object sender, OrderReportEventArgs e)
        {
            log.Info("Order received from provider...");
            AddOrder(sender as IProvider, e.Report);
            RaiseOrdersChanged();
        }

        private static void OnOrderCancelReject(object sender, OrderCancelRejectEventArgs e)
        {
            if (OrderCancelReject != null)
                OrderCancelReject(sender, e);
        }

        private static void OnNewExectionReportReceived(object sender, ExecutionReportEventArgs e)
        {
            if (NewExecutionReportReceived != null)
                NewExecutionReportReceived(sender, e);
        }

        /// <summary>
        /// Returns the clients of the first PerFIX provider in dictionary enumeration order, or
        /// null when none is registered.
        /// </summary>
        public static List<PerFixClient> GetPerFixClients()
        {

            foreach (IProvider prov in providers.Values)
            {
                if (prov is IPerFIXProvider)
                {
                    return (prov as IPerFIXProvider).GetClients();
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as GetPerFixClients, returning that provider's CounterParties, or null.
        /// </summary>
        public static List<CounterParty> GetCounterParties()
        {
            foreach (IProvider prov in providers.Values)
            {
                if (prov is IPerFIXProvider)
                {
                    return (prov as IExecutionProvider).CounterParties;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search, returning the PerFIX provider's algo permissions by integer key, or null.
        /// </summary>
        public static Dictionary<int, List<string>> GetAlgoPermissions()
        {

            foreach (IProvider prov in providers.Values)
            {
                if (prov is IPerFIXProvider)
                {
                    return (prov as IPerFIXProvider).AlgoPermissions;
                }
            }
            return null;
        }

        /// <summary>
        /// Falls back to the Limit tab when no PerFIX provider is registered.
        /// </summary>
        public static DefaultOrderTab GetDefaultOrderTab()
        {

            foreach (IProvider prov in providers.Values)
            {
                if (prov is IPerFIXProvider)
                {
                    return (prov as IPerFIXProvider).GetDefaultOrderTab();
                }
            }
            return DefaultOrderTab.Limit;
        }

        /// <summary>
        /// True only for known instruments whose asset class is Stock or Future. Unknown symbols
        /// give false.
        /// </summary>
        private static bool OrderEditable(string symbol)
        {
            Instrument instr = InstrumentManager.GetInstrument(symbol);
            if (instr != null)
            {
                if (instr.AssetClass == AssetClass.Stock || instr.AssetClass == AssetClass.Future)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// args.OrderID is used as the dictionary key, that is the client order id. Unknown ids are
        /// ignored, with no alert and no event.
        /// </summary>
        private static void PerFIXOrderSubmitError(object sender, OrderSubmitErrorEventArgs args)
        {
            lock (dummy)
            {
                if (orders.ContainsKey(args.OrderID))
                {
                    SingleOrder order = orders[args.OrderID];
                    order.OrderStatus = OrderStatus.SubmitError;
                    orderdata.Update(order);
                    ordersList.Update(order);
                    RaiseOrderUpdate(order);
                    AlertMessageManager.AddMessageToShow("Order Submit Error", args.Message, AlertIcon.Error, null);
                    if (OrderResubmit != null)
                    {
                        OrderResubmit(null, new OrderResubmitEventArgs(order));
                    }
                }
            }
        }

        /// <summary>
        /// The order travels in the event args, and the sender is always null.
        /// </summary>
        private static void RaiseOrderUpdate(SingleOrder order)
        {
            if (UpdateOrder != null)
            {
                UpdateOrder(null, new OrderReportEventArgs(order));
            }
        }

        /// <summary>
        /// Raised with a null sender and empty args, often while the lock is held.
        /// </summary>
        private static void RaiseOrdersChanged()
        {
            if (OrdersChanged != null)
            {
                OrdersChanged(null, new EventArgs());
            }
        }

        /// <summary>
        /// Pushes the order to the table and list again with its stored status. Cancel restored
        /// that status after showing PendingCancel, so this redisplays the order as it was before
        /// the cancel attempt, and then raises an error alert.
        /// </summary>
        private static void PerFIXOrderCancelSubmitError(object sender, OrderSubmitErrorEventArgs args)
        {
            lock (dummy)
            {
                if (orders.ContainsKey(args.OrderID))
                {
                    SingleOrder order = orders[args.OrderID];
                        orderdata.Update(order);
                        ordersList.Update(order);
                        RaiseOrderUpdate(order);
                        AlertMessageManager.AddMessageToShow("Order Cancel Error", args.Message, AlertIcon.Error, null);
                }
            }
        }
    }
}
