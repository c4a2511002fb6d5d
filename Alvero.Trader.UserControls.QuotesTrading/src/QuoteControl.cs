/*
 * Shows live quotes for the symbols of one watchlist in a DevExpress grid, and lets the user
 * trade, chart and edit that list from the grid. The symbols in symbolList act as the filter: the
 * quote and uncrossing buses pass only matching topics, and each handler writes into quotesTable
 * under a lock on symbolList, while the grid reads the table through a RealTimeSource.
 * IniUserControl must run before anything else, because it creates the grid, the symbol set, the
 * deblinking thread and the bus subscriptions; the Closing handler undoes them. Cell painting
 * colours prices by the sign of Change and highlights changed values, and a background thread
 * scans those highlights for expiry. Drag-drop, quick search, watchlist loading and the Delete key
 * add or remove symbols, and most of them also save the change through WatchListsManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Alvero.Providers;
using Alvero.Trader.Data;
using Alvero.Trader.Data.WatchList;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.Base;
using Retlang;
using Side = Alvero.Trader.Data.Side;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    public partial class QuoteControl : UserControlBase
    {
        #region Variables

        /// <summary>
        /// One highlighted grid cell. It is identified by its data-source row index and column
        /// field name, so it stays with the same record when the grid is re-sorted or filtered. It
        /// holds the last value seen and the time of the last change.
        /// </summary>
        private class BlinkingThing
        {
            /// <summary>
            /// Time of creation or of the last value change, in DateTime ticks (100 ns units).
            /// </summary>
            public Int64 TimeStamp;
            /// <summary>
            /// Index in the data source, not a row handle. RowCellStyle converts it with
            /// GetRowHandle on every lookup.
            /// </summary>
            public int DataRowIndex;
            public string Column;
            /// <summary>
            /// True once more than blinkTime milliseconds have passed since TimeStamp. Reading it
            /// also clears Check, so the deblinking thread collects an entry only once until
            /// RowCellStyle sets Check again. Example: TimeStamp 6,000,000 ticks ago gives 600 ms,
            /// which is above 500, so the result is true.
            /// </summary>
            public bool Expired
            {
                get
                {
                    // Integer division truncates the result, so 5,009,999 ticks gives 500 ms. That
                    // is not above 500, so an entry expires only from 501 ms on.
                    var expired = ((DateTime.Now.Ticks - TimeStamp)
                        / TimeSpan.TicksPerMillisecond) > blinkTime;
                    if(expired)
                    {
                        Check = false;
                    }
                    return expired;
                }
            }
            /// <summary>
            /// Cell value when the entry was created or last changed. RowCellStyle compares each
            /// newly painted value against it.
            /// </summary>
            public double Value;
            /// <summary>
            /// Appearance the cell had before the first highlight, copied at creation.
            /// </summary>
            public Color ForeColor;
            public Color BackColor;

            /// <summary>
            /// True while the entry waits to be timed out by the deblinking thread. RowCellStyle
            /// sets it on creation and on each value change, and the Expired getter clears it.
            /// </summary>
            public bool Check = false;
        }

        /// <summary>
        /// The deblinking thread waits on this event with a 2000 ms timeout and resets it after
        /// each wake-up.
        /// </summary>
        ManualResetEvent blinksignal;
        /// <summary>
        /// Highlight lifetime in milliseconds, used by BlinkingThing.Expired.
        /// </summary>
        const long blinkTime = 500;

        /// <summary>
        /// Shared by the UI thread, which adds entries in RowCellStyle, and the deblinking thread,
        /// which scans them. Both lock on the list object itself.
        /// </summary>
        List<BlinkingThing> blinkingThings;
        private Thread tDeblinking;
        /// <summary>
        /// Signature used to marshal the expired-entry list onto the UI thread through Invoke.
        /// </summary>
        private delegate void BlinkOffDelegate(List<BlinkingThing> blinkOffList);

        /// <summary>
        /// Assigned in IniUserControl. Static, so every instance shares it.
        /// </summary>
        private static NLog.Logger log;
        /// <summary>
        /// Watchlist currently shown, or null until LoadWatchlist or LoadInstrument sets one. It is
        /// used to save symbol changes and is written out by name in SavePropertiesToFile.
        /// </summary>
        private Watchlist wl = null;
        /// <summary>
        /// Hit info from the latest mouse-down on the main grid. Both gridviewQuotes_MouseDown and
        /// gridQuotes_MouseDown overwrite it, and DoubleClick and MouseMove read it.
        /// </summary>
        private GridHitInfo chi = null;
        /// <summary>
        /// Hit info from the latest left mouse-down in an expanded detail view.
        /// childview_DoubleClick reads it.
        /// </summary>
        private GridHitInfo chichild = null;
        /// <summary>
        /// Last symbol reported through SymbolChanged. It starts empty, so the first click on any
        /// row raises the event.
        /// </summary>
        private string currentSymbol = "";
        /// <summary>
        /// Pooled bus created in IniUserControl, then stopped and set to null in
        /// QuoteControl_Closing.
        /// </summary>
        private IProcessBus quoteBus = null;
        private IProcessBus uncrossingBus = null;
        /// <summary>
        /// Raised with the symbol and its Last price when a left click lands on a row whose symbol
        /// differs from currentSymbol.
        /// </summary>
        public event EventHandler<SymbolChangedEventArgs> SymbolChanged;
        /// <summary>
        /// Rows shown in the grid. The bus handlers, SetFilter, RemoveFilter and ResetFilter change
        /// it, always while holding the lock on symbolList.
        /// </summary>
        private QuotesTable quotesTable = new QuotesTable();
        /// <summary>
        /// Set of displayed symbols; each key equals its value. It also serves as the lock object
        /// for quotesTable updates. It stays null until IniUserControl runs, and MatchQuote returns
        /// false while it is null.
        /// </summary>
        private Dictionary<string,string> symbolList = null;
        /// <summary>
        /// Object accepted by DragEnter, acted on by DragDrop, and cleared by DragLeave or by a
        /// drag that carries no tree-list node.
        /// </summary>
        private DragObjectClass dragObject = null;     

        #endregion Variables

        #region Properties

        /// <summary>
        /// Identifies this control type to the control framework.
        /// </summary>
        public override ControlTypes ControlType
        {
            get { return ControlTypes.QuoteControl; }
        }

        public override string Description
        {
            get { return "Watchlist"; }
        }

        public override string FriendlyName
        {
            get { return "Watchlist"; }
        }

        /// <summary>
        /// Both names come from the runtime type, so a derived class reports its own names.
        /// </summary>
        public override string Namespace { get { return GetType().Namespace; } }
        public override string FullName { get { return GetType().FullName; } }
        public override string MenuGroup
        {
        get { return "Prices & Trading"; }
        }
        /// <summary>
        /// Image key returned to the framework for this control.
        /// </summary>
        public override string ImageKey { get { return "qoute"; } }

        /// <summary>
        /// Backing field for Title. IniUserControl sets it to FriendlyName, and loading a watchlist
        /// changes it to "Watchlist: &lt;name&gt;".
        /// </summary>
        private string title;
        public override string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        #endregion Properties

        #region Constructors
        /// <summary>
        /// Only the name is set here. InitializeComponent runs later in IniUserControl, so the grid
        /// fields stay null until that call.
        /// </summary>
        public QuoteControl()
        {
            Name = ID;         
        }

        ~QuoteControl()
        {
          
        }

        /// <summary>
        /// CheckForOrder branches on this instance flavour. OpenChartOnName and IniUserControl read
        /// the flavour from ApplicationSettings and LicenseManagerV2 instead.
        /// </summary>
        public QuoteControl(AppFlavour appflavour)
            : this()
        {
            ApplicationFlavour = appflavour;
        }
        #endregion

        #region UserControlOverrides
        /// <summary>
        /// Order matters here. The logger is created first so later errors can be logged. The grid
        /// must exist before the data binding and column setup. symbolList must exist before
        /// ResetFilter locks on it. The buses are subscribed last, once the table and filter are
        /// ready to receive updates.
        /// </summary>
        public override void IniUserControl()
        {
            log = NLog.LogManager.GetCurrentClassLogger();
            base.IniUserControl();
            // Creates the grid, its view and the two one-click button editors, and wires the
            // handlers.
            InitializeComponent();
            #region derive from base
            title = FriendlyName;
            #endregion derive from base
            
            #region blinking
            // Created unsignalled, so the deblinking thread first wakes on its 2000 ms timeout.
            blinksignal = new ManualResetEvent(false);
            blinkingThings = new List<BlinkingThing>();
           
            tDeblinking = new Thread(DeblinkingThread);
            // A background thread does not keep the process alive when the application exits.
            // Below-normal priority keeps the scan behind UI work.
            tDeblinking.IsBackground = true;
            tDeblinking.Priority = ThreadPriority.BelowNormal;
            tDeblinking.Start();

            #endregion blinking

            //watchlist
            WatchListsManager.UpdatedWatchList += WatchListsManager_UpdatedWatchList;

            // The grid binds through a DevExpress RealTimeSource, so its rows are
            // RealTimeProxyForObject instances. This is why the handlers below read values through
            // row.Content instead of typed fields.
            gridQuotes.DataSource = new RealTimeSource() { DataSource = quotesTable };
            symbolList = new Dictionary<string, string>();

            // Starts from an empty symbol set and an empty table.
            ResetFilter();

            

            // Columns are looked up by field name, so every name used below ("Time", "Expiry
            // Date", "Name", "B", "S" and so on) must exist in the bound table, or the indexer
            // lookup fails.
            if (gridviewQuotes.Columns.Count > 0)
            {
                foreach (GridColumn col in gridviewQuotes.Columns)
                {
                    // Every column is made read-only and loses its auto-filter cell. Name gets its
                    // filter back below, so the filter row filters by name only.
                    col.OptionsColumn.AllowEdit = false;
                    col.OptionsFilter.AllowAutoFilter = false;
                }               


                ////alignment
                gridviewQuotes.Columns["Time"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                gridviewQuotes.Columns["Time"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                gridviewQuotes.Columns["Expiry Date"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                gridviewQuotes.Columns["Expiry Date"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                gridviewQuotes.Columns["Time"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                // Shows the time in 24-hour format, for example 14:05:09.
                gridviewQuotes.Columns["Time"].DisplayFormat.FormatString = "HH:mm:ss";
                //changes in % + red
                gridviewQuotes.Columns["%Change"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                // The "p" format multiplies by 100 and adds a percent sign, so 0.0125 shows as
                // about 1.25 % (the exact text depends on culture).
                gridviewQuotes.Columns["%Change"].DisplayFormat.FormatString = "p";
                //changes in $ + red
                gridviewQuotes.Columns["Change"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                gridviewQuotes.Columns["Change"].DisplayFormat.FormatString = "D";
                //volume
                gridviewQuotes.Columns["Volume"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                // The "n0" format adds group separators and no decimals, so 1234567 shows as
                // 1,234,567 in an en-US culture.
                gridviewQuotes.Columns["Volume"].DisplayFormat.FormatString = "n0";

                //lock the symbol to the left
                gridviewQuotes.Columns["Name"].Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                gridviewQuotes.Columns["Name"].Width = 120;
                gridviewQuotes.Columns["Name"].OptionsFilter.AllowAutoFilter = true;

                gridviewQuotes.Columns["Name"].OptionsColumn.AllowMove = false;
                gridviewQuotes.Columns["Name"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;

                // Grouping is switched off for the price and size columns.
                gridviewQuotes.Columns["Bid Qty"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                gridviewQuotes.Columns["Bid"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                gridviewQuotes.Columns["Offer Qty"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                gridviewQuotes.Columns["Offer"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;

                // B and S are hidden and also left out of the customization form, so the user
                // cannot show them again from the grid.
                gridviewQuotes.Columns["B"].OptionsColumn.ShowInCustomizationForm = false;
                gridviewQuotes.Columns["B"].Visible = false;
                gridviewQuotes.Columns["S"].OptionsColumn.ShowInCustomizationForm = false;
                gridviewQuotes.Columns["S"].Visible = false;

                //dont auto fit columns
                gridviewQuotes.OptionsView.ColumnAutoWidth = false;
            }

            //don't keep the focused row on update
           gridviewQuotes.DisableCurrencyManager = true;
           // Focus does not follow a row when a live update moves it.
           gridviewQuotes.OptionsBehavior.KeepFocusedRowOnUpdate = false;
           // Subscriptions made in this method are removed in that handler.
           this.Closing += QuoteControl_Closing;
            

            // The style is applied now and again on each global style change.
            GridAppearances.StyleChanged += GridAppearances_StyleChanged;
          
            GridAppearances.SetViewStyle(gridviewQuotes);
            // End-of-day quote refreshes apply only in the two stockbroking flavours.
            if (LicenseManagerV2.ApplicationFlavour == AppFlavour.IxbezoStockbrokingAdmin || LicenseManagerV2.ApplicationFlavour == AppFlavour.IxbezoStockbrokingClient)
            {
                BarTickManager.UpdateFinished += BarTickManager_UpdateFinished;
            }

            // The TopicSelector runs MatchQuote on each message topic, so only symbols in
            // symbolList reach OnQuote and OnUncrossing.
            quoteBus = BarTickManager.QuoteBusFactory.CreatePooledAndStart();
            quoteBus.Subscribe<FullQuote>(new TopicSelector<string>(MatchQuote), OnQuote);
            uncrossingBus = BarTickManager.UncrossingBusFactory.CreatePooledAndStart();
            uncrossingBus.Subscribe<UncrossingPrice>(new TopicSelector<string>(MatchQuote), OnUncrossing);
           
           // Batch snapshots bypass the bus and are filtered inside the handler.
           BarTickManager.NewQuoteSnapshot += BarTickManager_NewQuoteSnapshot;
        }

        /// <summary>
        /// Reverses the subscriptions made in IniUserControl. Every step sits in one try block, so
        /// an exception skips all later steps, and only its message is logged.
        /// </summary>
        void QuoteControl_Closing(object sender, EventArgs e)
        {
            try
            {
                GridAppearances.StyleChanged -= GridAppearances_StyleChanged;

                WatchListsManager.UpdatedWatchList -= WatchListsManager_UpdatedWatchList;

                BarTickManager.NewQuoteSnapshot -= BarTickManager_NewQuoteSnapshot;

                if (wl != null && wl.InstrumentSymbols.Count > 0)
                {
                    // Symbol subscriptions are removed only when a watchlist with at least one
                    // symbol is loaded.
                    BarTickManager.RemoveSubscribedControl(ID);
                }

                // The quote and uncrossing buses are stopped before the table is disposed, so no
                // update reaches a disposed table.
                quoteBus.Stop();
                quoteBus = null;
                uncrossingBus.Stop();
                uncrossingBus = null;

                // The grid is unbound before the grid and the table are disposed.
                gridQuotes.DataSource = null;
                gridQuotes.Dispose();
                quotesTable.Dispose();         
            
                if (tDeblinking != null)
                    tDeblinking.Abort();
            }
            catch (Exception ex)
            {
                log.Error("QuoteControl:QuoteControl_Closing: " + ex.Message);
            }
        }

        #endregion UserControlOverrides

        #region QuoteEventHandling

        /// <summary>
        /// Topic filter passed to both buses. It returns false while symbolList is null or empty,
        /// and otherwise returns whether the topic is a key. Example: with {"ABC"}, "ABC" passes
        /// and "XYZ" is dropped. It locks on the set because the UI thread changes it.
        /// </summary>
        bool MatchQuote(string topic)
        {
            
            if (symbolList == null) return false;
            lock (symbolList)
            {
                if (symbolList.Count == 0) return false;

                return symbolList.ContainsKey(topic);
            }

        }

        /// <summary>
        /// Membership is checked again under the lock: a symbol can be removed between the topic
        /// filter and delivery. The lock also keeps the update from interleaving with ResetFilter
        /// or RemoveFilter. Quotes that arrive before the window handle exists are dropped.
        /// </summary>
        void OnQuote(IMessageHeader header, FullQuote quote)
        {
            if (IsHandleCreated)
            {
                if (symbolList == null || symbolList.Count == 0) return;
                lock (symbolList)
                {
                    if (symbolList.ContainsKey(quote.Instrument.Symbol))
                    {
                        quotesTable.Update(quote);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as OnQuote, but membership is checked against the message topic instead of
        /// a symbol in the payload.
        /// </summary>
        void OnUncrossing(IMessageHeader header, UncrossingPrice uncrossing)
        {
            if (IsHandleCreated)
            {

                if (symbolList == null || symbolList.Count == 0) return;
                lock (symbolList)
                {
                    if (symbolList.ContainsKey(header.Topic.ToString()))
                    {
                        quotesTable.Update(uncrossing);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a whole batch of quotes under one lock, skipping each quote whose symbol is not
        /// displayed.
        /// </summary>
        void BarTickManager_NewQuoteSnapshot(object sender, FullQuoteSnapshotEventArgs e)
        {
            if (IsHandleCreated)
            {
                if (symbolList == null || symbolList.Count == 0) return;
                lock (symbolList)
                {
                    foreach (FullQuote fq in e.FullQuoteList)
                    {
                        if (symbolList.ContainsKey(fq.Instrument.Symbol))
                        {
                            quotesTable.Update(fq);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only OPT and BOND end-of-day file updates trigger a refresh; other file types are
        /// ignored.
        /// </summary>
        void BarTickManager_UpdateFinished(object sender, UpdateEventArgs e)
        {
            if (e.FileUpdated == EODFileUpdated.OPT ||
                e.FileUpdated == EODFileUpdated.BOND)
            {
                UpdateEODQuotes();
            }
        }

        /// <summary>
        /// Passes the codes of the loaded watchlist, in list order and without removing duplicates,
        /// to BarTickManager. Nothing happens while no watchlist is loaded.
        /// </summary>
        void UpdateEODQuotes()
        {
            List<string> symbols = new List<string>();
            if (wl != null)
            {
                foreach (InstrumentSymbol ins in wl.InstrumentSymbols)
                {
                    symbols.Add(ins.Code);
                }
                BarTickManager.UpdateEODfakeQuotes(symbols);
            }
        }

        #endregion QuoteEventHandling

        #region EventHandling
        void GridAppearances_StyleChanged(object sender, EventArgs e)
        {
            GridAppearances.SetViewStyle(gridviewQuotes);
        }        

        /// <summary>
        /// Looks in the updated lists for one with the loaded watchlist's name and rebuilds the
        /// grid from it. ResetFilter clears the grid, then SetFilter re-adds each symbol with its
        /// latest quote. Only the first match is used, and the wl field keeps its old object.
        /// </summary>
        void WatchListsManager_UpdatedWatchList(object sender, Providers.FinancialEventArgs<Watchlist> e)
        {
            if (wl != null)
            {
                foreach (Watchlist wl1 in e.List)
                {
                    if (wl1.Name == wl.Name)
                    {
                        ResetFilter();
                        foreach (InstrumentSymbol instrus in wl1.InstrumentSymbols)
                        {                            
                            SetFilter(instrus.Code);
                        }
                        return;
                    }
                }

            }
        }

        /// <summary>
        /// Only left clicks on data rows count; negative handles such as group rows are skipped.
        /// Symbol and Last are read from the proxy content. Example: clicking ABC twice raises
        /// SymbolChanged only once.
        /// </summary>
        private void gridviewQuotes_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                chi = gridviewQuotes.CalcHitInfo(new Point(e.X, e.Y));

                if (chi.InRow)
                {
                    if (chi.RowHandle >= 0)
                    {
                        RealTimeProxyForObject row = (gridviewQuotes.GetRow(chi.RowHandle) as RealTimeProxyForObject);
                        string symbol = (string)row.Content.Where(x => x.Key.Name == "Symbol").FirstOrDefault().Value;
                        double lastPrice = (double)row.Content.Where(x => x.Key.Name == "Last").FirstOrDefault().Value;

                        if (symbol != currentSymbol)
                        {
                            currentSymbol = symbol;
                            OnSymbolChanged(currentSymbol, lastPrice);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Raises SymbolChanged when it has subscribers.
        /// </summary>
        void OnSymbolChanged(string symbol, double price)
        {
            if (SymbolChanged != null)
            {
                SymbolChanged(this, new SymbolChangedEventArgs(symbol, price));
            }              

        }
        #endregion EventHandling

        #region GridEventHandling
        /// <summary>
        /// Uses the hit info stored by the preceding mouse-down. Both calls run, and each one
        /// decides from the column whether to act.
        /// </summary>
        private void gridviewQuotes_DoubleClick(object sender, EventArgs e)
        {
            if (chi.InRowCell)
            {                
                CheckForOrder(chi.Column, chi.RowHandle, gridviewQuotes);
                OpenChartOnName(chi.Column, chi.RowHandle, gridviewQuotes);
            }
        }

        /// <summary>
        /// A chart is opened only for a double-click on the Name column, and never in the Syvirix
        /// flavour.
        /// </summary>
        private void OpenChartOnName(GridColumn col, int rowhandle, GridView view)
        {
            if (Shared.ApplicationSettings.ApplicationFlavour == AppFlavour.Syvirix)
            {
                return;
            }

            if (col.FieldName == "Name")
            {
                // The chart is requested as a drag-drop object aimed at ControlTypes.Chart and
                // passed on through FireBaseDragDropEvent.
                RealTimeProxyForObject row = (gridviewQuotes.GetRow(rowhandle) as RealTimeProxyForObject);
                string symbol = (string)row.Content.Where(x => x.Key.Name == "Symbol").FirstOrDefault().Value;

                FireBaseDragDropEvent(new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.Chart,
                    InstrumentManager.GetInstrument(symbol)));
            }
        }

        /// <summary>
        /// Opens an order form for the clicked cell. In the Syvirix flavour, the price and quantity
        /// come from the clicked row and column, and frmPlaceCalranorOrder is used. In other
        /// flavours, the Bid or Offer side opens frmNewSingleOrder using the latest stored quote.
        /// Any exception is shown in a message box with its full text.
        /// </summary>
        private void CheckForOrder(GridColumn col, int rowhandle, GridView view)
        {
            try
            {
                RealTimeProxyForObject row = (view.GetRow(rowhandle) as RealTimeProxyForObject);
                string symbol = (string)row.Content.Where(x => x.Key.Name == "Symbol").FirstOrDefault().Value;
                double price = 0;
                int quantity = 0;
                // Column count of the view that was clicked. The cumulative-quantity rule applies
                // only when it is exactly 8.
                int noOfKeys = view.Columns.Count;

                // Lookup by the displayed symbol; it may return null, which the Syvirix branch
                // rejects.
                var instr = InstrumentManager.GetInstrument(symbol);

                if (ApplicationFlavour == AppFlavour.Syvirix)
                {
                    //...sort out the correct price, quantity and asset class for the order request
                    if (instr != null)
                    {
                        // In the Syvirix flavour, only these asset classes can be ordered. Any other
                        // class, or an unknown symbol, stops with a message.
                        if (instr.AssetClass != AssetClass.EquityFuture
                            && instr.AssetClass != AssetClass.Forex
                            && instr.AssetClass != AssetClass.Index
                            && instr.AssetClass != AssetClass.Index
                            && instr.AssetClass != AssetClass.Index
                            && instr.AssetClass != AssetClass.Index)
                        {
                            XtraMessageBox.Show("Symbol : " + symbol + " can not be traded!",
                                "Invalid Symbol",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
                            return;
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show("Symbol : " + symbol + " can not be traded!",
                            "Invalid Symbol",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        return;
                    }

                    // Bid Qty click: the quantity is this row's Bid Qty and the price is its Bid,
                    // unless the cumulative rule below replaces the quantity.
                    if (col.FieldName == "Bid Qty")
                    {
                        quantity = (int)row.Content.Where(x => x.Key.Name == "Bid Qty").FirstOrDefault().Value;
                        price = (double)row.Content.Where(x => x.Key.Name == "Bid").FirstOrDefault().Value;


                        // When the clicked row is not the first row and the view has exactly 8
                        // columns, the quantity is the running total of Bid Qty from row 0 through
                        // the clicked row. For example, rows of 100, 200 and 50 with row 2 clicked
                        // give 350. The rows are read from the clicked view.
                        if (rowhandle > 0 && noOfKeys == 8)
                        {
                            quantity = 0;
                            for (int i = 0; i <= rowhandle; i++)
                            {
                                var rowi = (view.GetRow(i) as RealTimeProxyForObject);
                                quantity += (int)rowi.Content.Where(x => x.Key.Name == "Bid Qty").FirstOrDefault().Value;
                            }
                        }
                    }

                    // A click on Bid, Offer, Last, Open, High or Low uses that column's value as
                    // the price and ixbezoAppSettings.DefaultOrderQuantity as the quantity.
                    if (col.FieldName == "Bid")
                    {                        
                        price = (double)row.Content.Where(x => x.Key.Name == "Bid").FirstOrDefault().Value;
                        quantity = ixbezoAppSettings.DefaultOrderQuantity;
                    }

                    // Offer Qty click: the price is Offer and the quantity is Offer Qty, summed
                    // over rows 0 through the clicked row under the same 8-column rule as Bid Qty.
                    if (col.FieldName == "Offer Qty")
                    {                        
                        price = (double)row.Content.Where(x => x.Key.Name == "Offer").FirstOrDefault().Value;
                        quantity = (int)row.Content.Where(x => x.Key.Name == "Offer Qty").FirstOrDefault().Value;


                        if (rowhandle > 0 && noOfKeys == 8)
                        {
                            quantity = 0;
                            for (int i = 0; i <= rowhandle; i++)
                            {
                                var rowi = (view.GetRow(i) as RealTimeProxyForObject);
                                quantity += (int)rowi.Content.Where(x => x.Key.Name == "Offer Qty").FirstOrDefault().Value;
                            }
                        }
                    }

                    if (col.FieldName == "Offer")
                    {                        
                        price = (double)row.Content.Where(x => x.Key.Name == "Offer").FirstOrDefault().Value;
                        quantity = ixbezoAppSettings.DefaultOrderQuantity;
                    }

                    if (col.FieldName == "Last")
                    {
                        price = (double)row.Content.Where(x => x.Key.Name == "Last").FirstOrDefault().Value;
                        quantity = ixbezoAppSettings.DefaultOrderQuantity;
                    }

                    if (col.FieldName == "Open")
                    {
                        price = (double)row.Content.Where(x => x.Key.Name == "Open").FirstOrDefault().Value;
                        quantity = ixbezoAppSettings.DefaultOrderQuantity;
                    }

                    if (col.FieldName == "High")
                    {
                        price = (double)row.Content.Where(x => x.Key.Name == "High").FirstOrDefault().Value;
                        quantity = ixbezoAppSettings.DefaultOrderQuantity;
                    }

                    if (col.FieldName == "Low")
                    {
                        price = (double)row.Content.Where(x => x.Key.Name == "Low").FirstOrDefault().Value;
                        quantity = ixbezoAppSettings.DefaultOrderQuantity;
                    }

                    // Reached for any column in the Syvirix branch. For a column not matched
                    // above, such as Name, price and quantity are still 0 when the form opens.
                    frmPlaceCalranorOrder frm = new frmPlaceCalranorOrder(instr.AssetClass, instr.AssetSubClass);

                    // The instrument lookup above used the displayed symbol; the form receives the
                    // symbol mapped by GetRealSymbol.
                    symbol = BarTickManager.GetRealSymbol(symbol);

                    frm.Init(symbol, price, quantity);
                    // Shown modeless and without an owner.
                    frm.Show();                    
                }
                else
                {
                    // Outside Syvirix, clicking the bid side opens a Buy at the ask price and ask
                    // size. Clicking the offer side opens a Sell at the bid price and bid size.
                    // When the opposite side's price is zero, the last trade price is used
                    // instead.
                    if (col.FieldName == "Bid" || col.FieldName == "Bid Qty")
                    {
                        // The price comes from the latest full quote held by BarTickManager, not
                        // from the values in the grid row.
                        FullQuote fullquote = BarTickManager.GetLatestFullQuote(symbol);

                        price = fullquote.Quote.Ask;
                        if (price == 0)
                        {
                            price = fullquote.LastTrade.Price;
                        }
                        // The quantity is AskSize even when the price fell back to the last trade
                        // price.
                        quantity = fullquote.Quote.AskSize;

                        frmNewSingleOrder frm = new frmNewSingleOrder();

                        symbol = BarTickManager.GetRealSymbol(symbol);

                        frm.Init(symbol, price, Side.Buy, quantity);
                        // Modeless, with this control as owner.
                        frm.Show(this);
                    }
                    else if (col.FieldName == "Offer" || col.FieldName == "Offer Qty")
                    {
                        FullQuote fullquote = BarTickManager.GetLatestFullQuote(symbol);

                        // Mirror of the buy case. Example: Bid 0 with a last trade at 101.5 opens
                        // a Sell at 101.5 for BidSize.
                        price = fullquote.Quote.Bid;
                        if (price == 0)
                        {
                            price = fullquote.LastTrade.Price;
                        }
                        quantity = fullquote.Quote.BidSize;

                        frmNewSingleOrder frm = new frmNewSingleOrder();

                        symbol = BarTickManager.GetRealSymbol(symbol);

                        frm.Init(symbol, price, Side.Sell, quantity);
                        frm.Show(this);
                    }
                }
                            
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
           
        }
        
        /// <summary>
        /// One-click buy at the Offer of the focused row, not of the row under the pointer. The
        /// cell text is parsed with the current culture, and the order goes straight to
        /// OrderManager without a form.
        /// </summary>
        private void btnOneClickOrderBuy_Click(object sender, EventArgs e)
        {
            string symbol = gridviewQuotes.GetRowCellValue(gridviewQuotes.FocusedRowHandle, gridviewQuotes.Columns["Symbol"]).ToString();
            double price = double.Parse(gridviewQuotes.GetRowCellValue(gridviewQuotes.FocusedRowHandle, gridviewQuotes.Columns["Offer"]).ToString());
            Side side = Side.Buy;
            OrderManager.SendNewOrderSingle(symbol, side, price);
        }

        /// <summary>
        /// One-click sell at the Bid of the focused row, sent straight to OrderManager.
        /// </summary>
        private void btnOneClickOrderSell_Click(object sender, EventArgs e)
        {
            string symbol = gridviewQuotes.GetRowCellValue(gridviewQuotes.FocusedRowHandle, gridviewQuotes.Columns["Symbol"]).ToString();
            double price = double.Parse(gridviewQuotes.GetRowCellValue(gridviewQuotes.FocusedRowHandle, gridviewQuotes.Columns["Bid"]).ToString());
            Side side = Side.Sell;
            OrderManager.SendNewOrderSingle(symbol, side, price);
        }

        /// <summary>
        /// Formats an expanded detail view so its columns line up under the master columns. Bid
        /// Source and Offer Source take the Name width minus the offset. Example: two group levels
        /// give (2 + 1) * 19 = 57, so a 120-pixel Name column leaves 63 pixels.
        /// </summary>
        private void AdjustChildView(GridView childview)
        {
            childview.BeginUpdate();
            int groupCountOffset = (gridviewQuotes.GroupCount + 1) * 19;
            childview.OptionsView.ShowAutoFilterRow = false;
            childview.OptionsView.ShowColumnHeaders = false;
            childview.OptionsBehavior.Editable = false;
            childview.Columns["Symbol"].Visible = false;
            childview.Columns["Position"].Visible = false;
            childview.Columns["Change"].Visible = false;
            // Uses VisibleWidth, the rendered width of each master column.
            childview.Columns["Bid Source"].Width = gridviewQuotes.Columns["Name"].VisibleWidth - groupCountOffset;
            childview.Columns["Offer Source"].Width = childview.Columns["Bid Source"].Width;
            childview.Columns["Bid Qty"].Width = gridviewQuotes.Columns["Bid Qty"].VisibleWidth;
            childview.Columns["Bid"].Width = gridviewQuotes.Columns["Bid"].VisibleWidth;
            childview.Columns["Offer Qty"].Width = gridviewQuotes.Columns["Offer Qty"].VisibleWidth;
            childview.Columns["Offer"].Width = gridviewQuotes.Columns["Offer"].VisibleWidth;
            childview.Columns["Bid Source"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            childview.Columns["Bid Qty"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            childview.Columns["Bid"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            childview.Columns["Offer Source"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            childview.Columns["Offer Qty"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            childview.Columns["Offer"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // Hooks the detail view into the same double-click order flow as the main grid,
            // through chichild.
            childview.DoubleClick += new EventHandler(childview_DoubleClick);
            childview.MouseDown += new MouseEventHandler(childview_MouseDown);
            childview.EndUpdate();
        }

        /// <summary>
        /// Records the hit info for the detail view that raised the event.
        /// </summary>
        void childview_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GridView lookup = sender as GridView;
                chichild = lookup.CalcHitInfo(new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Orders from detail rows read their rows from the detail view itself, so the 8-column
        /// cumulative rule counts detail rows. No chart is opened from a detail view.
        /// </summary>
        void childview_DoubleClick(object sender, EventArgs e)
        {
            if (chichild.InRowCell)
            {
                CheckForOrder(chichild.Column, chichild.RowHandle, sender as GridView);
            }
        }

        /// <summary>
        /// Runs for each data cell as it is painted. It colours Last, Change and %Change by the
        /// sign of Change, and drives the highlight for price and size columns. Change is parsed
        /// from its display text, so the parse depends on that column's format. An exception is
        /// swallowed, and the cell keeps whatever appearance was set before it.
        /// </summary>
        private void gridviewQuotes_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            try
            {
                if (e.RowHandle >= 0)
                {
                    GridView view = sender as GridView;

                    if (e.Column.FieldName == "Last" || e.Column.FieldName == "Change" || e.Column.FieldName == "%Change")
                    {
                        // Sign of Change: below zero is red, zero is blue, above zero is lime
                        // green.
                        double change = double.Parse(view.GetRowCellDisplayText(e.RowHandle, view.Columns["Change"]));

                        if (change < 0)
                        {
                            e.Appearance.ForeColor = Color.Red;
                        }
                        else if (change == 0)
                        {
                            e.Appearance.ForeColor = Color.Blue;
                        }
                        else if (change > 0)
                        {
                            e.Appearance.ForeColor = Color.LimeGreen;
                        }
                    }
                    // Highlight handling for price and size cells. The background uses the same
                    // sign colour, with white text.
                    if (e.Column.FieldName == "Last" || e.Column.FieldName == "Bid" ||
                        e.Column.FieldName == "Offer" || e.Column.FieldName == "Bid Qty" ||
                        e.Column.FieldName == "Offer Qty" || e.Column.FieldName == "Last Qty")
                    {
                  
                        double newvalue = double.Parse(gridviewQuotes.GetRowCellValue(e.RowHandle, gridviewQuotes.Columns[e.Column.FieldName]).ToString());
                        double change = double.Parse(view.GetRowCellDisplayText(e.RowHandle, view.Columns["Change"]));
                        Color blinkColor = Color.Blue;
                        if (change > 0)
                        {
                            blinkColor = Color.LimeGreen;
                        }
                        else if (change < 0)
                        {
                            blinkColor = Color.Red;
                        }
                        BlinkingThing bt=null;
                        foreach (BlinkingThing blinky in blinkingThings)
                        {
                            // Each entry's data-source index is mapped to the current row handle,
                            // so a match follows the record after a re-sort.
                            if (gridviewQuotes.GetRowHandle(blinky.DataRowIndex) == e.RowHandle &&
                                e.Column.FieldName ==blinky.Column)
                            {
                                bt = blinky;
                                break;
                            }
                        }

                        // First paint of this cell: a new entry is created and the cell is
                        // highlighted even though no earlier value exists. The appearance before
                        // the highlight is saved in the entry.
                        if (bt == null)
                        {                            
                            bt = new BlinkingThing();
                            bt.TimeStamp = DateTime.Now.Ticks;
                            bt.DataRowIndex = gridviewQuotes.GetDataSourceRowIndex(e.RowHandle);
                            bt.Value = newvalue;
                            bt.Check = true;
                            bt.Column = e.Column.FieldName;
                            bt.ForeColor = e.Appearance.ForeColor;
                            bt.BackColor = e.Appearance.BackColor;
                            
                            // Locked because the deblinking thread enumerates the list at the same
                            // time.
                            lock (blinkingThings)
                            {
                                blinkingThings.Add(bt);
                            }

                            e.Appearance.BackColor = blinkColor;
                            e.Appearance.ForeColor = Color.White;
                        }
                        else
                        {

                            // Value changed, for example a Bid moving from 10.50 to 10.55. The
                            // timestamp restarts, Check is set again, and the cell is highlighted
                            // again.
                            if (bt.Value !=newvalue)
                            {
                                bt.Value = newvalue;
                                bt.TimeStamp = DateTime.Now.Ticks;
                                bt.Check = true;
                                e.Appearance.BackColor = blinkColor;
                                e.Appearance.ForeColor = Color.White;
                            }
                            else
                            {                            
                                // An unchanged value on any later paint drops the highlight
                                // straight away: normal row background, sign-coloured text. The
                                // time elapsed since the change plays no part here; only the
                                // deblinking thread measures it.
                                Color foreColor = Color.White;
                                if (change == 0)
                                {
                                    foreColor = Color.Blue;
                                }
                                if (change < 0)
                                {
                                    foreColor = Color.Red;
                                }
                                if (change > 0)
                                {
                                    foreColor = Color.LimeGreen;
                                }

                                e.Appearance.BackColor = gridviewQuotes.Appearance.Row.BackColor;
                                e.Appearance.ForeColor = foreColor;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each detail view is formatted when its master row is expanded.
        /// </summary>
        private void gridviewQuotes_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {           
            AdjustChildView((GridView)gridviewQuotes.GetDetailView(e.RowHandle, e.RelationIndex));
        }

        #endregion GridEventHandling

        #region Blinking

        /// <summary>
        /// Runs on the UI thread, called through Invoke from DeblinkingThread with the entries that
        /// have just expired.
        /// </summary>
        void BlinkOff(List<BlinkingThing> blinkOffList)
        {
            foreach (BlinkingThing blinky in blinkOffList)
            {
                int rowhandle = gridviewQuotes.GetRowHandle(blinky.DataRowIndex);
                if (rowhandle >= 0)
                {
                }
            }
        }

        /// <summary>
        /// Wakes on the signal or every 2 seconds and collects entries that are still checked and
        /// have expired. Expired clears Check, so each change is reported once. Invoke blocks until
        /// the UI thread finishes, which lets the one list be cleared and reused on each pass.
        /// Exceptions from Invoke are ignored, and the loop goes on.
        /// </summary>
        private void DeblinkingThread()
        {
            List<BlinkingThing> blinkOffList = new List<BlinkingThing>();

            while (true)
            {
                blinksignal.WaitOne(2000, false);
                blinksignal.Reset();

                blinkOffList.Clear();
                lock (blinkingThings)
                {
                    if (blinkingThings.Count != 0)
                    {
                        foreach (BlinkingThing blinky in blinkingThings)
                        {
                            if (blinky.Check)
                            {
                                if (blinky.Expired)
                                {
                                    blinkOffList.Add(blinky);
                                }
                            }
                        }
                    }
                }

                try
                {
                    if (blinkOffList.Count > 0)
                        Invoke(new BlinkOffDelegate(BlinkOff), blinkOffList);
                }
                catch { }
            }
        }
        #endregion Blinking

        #region ControlMethods
        /// <summary>
        /// The two tests are separate. An Instrument adds one symbol to the current list. A
        /// Watchlist or BarContent replaces the whole list; if the object is not a Watchlist, the
        /// cast gives null and the grid is only cleared.
        /// </summary>
        public override void LoadData(DragObjectClass dragObject)
        {
            if (dragObject.DragObjectType == DragObjectTypes.Instrument)
            {
                LoadInstrument(dragObject.DragObject as Instrument);
            }

            if (dragObject.DragObjectType == DragObjectTypes.Watchlist || dragObject.DragObjectType == DragObjectTypes.BarContent)
            {
                LoadWatchlist(dragObject.DragObject as Watchlist);
            }
        }

        /// <summary>
        /// Always clears the grid first, so a null watchlist leaves an empty grid with wl
        /// unchanged. Each code is shown once: SetFilter skips repeats, and the subscription list
        /// is de-duplicated. The title is then updated and announced with a Scroll action request.
        /// </summary>
        private void LoadWatchlist(Watchlist watchlist)
        {
            ResetFilter();
            if (watchlist == null)
            {
                return;
            }

            wl = watchlist;
            List<string> symbols = new List<string>();
            foreach (InstrumentSymbol instrus in wl.InstrumentSymbols)
            {                                
                SetFilter(instrus.Code);
                if (!symbols.Contains(instrus.Code)) symbols.Add(instrus.Code);
            }
            BarTickManager.SubscribeControlSymbols(ID, symbols);     

       

            title = FriendlyName + ": " + (wl as Watchlist).Name;
            FireActionRequestEvent(ControlActions.Scroll, title);

            if (LicenseManagerV2.ApplicationFlavour == AppFlavour.IxbezoStockbrokingAdmin || LicenseManagerV2.ApplicationFlavour == AppFlavour.IxbezoStockbrokingClient)
                UpdateEODQuotes();
        }

        /// <summary>
        /// Adds a single instrument to the loaded watchlist. If none is loaded, it uses the stored
        /// "Default" list, or a new list of that name, and tells the user. The symbol is appended
        /// and saved without a membership check; SetFilter skips it in the grid if it is already
        /// shown. Errors are logged by message only.
        /// </summary>
        private void LoadInstrument(Instrument ins)
        {
            try
            {
                if (wl == null)
                {
                    wl = WatchListsManager.GetWatchList("Default");
                    if (wl == null)
                    {
                        wl = new Watchlist("Default", "Default watchlist", DateTime.Now);
                    }

                    XtraMessageBox.Show("A default watchlist was loaded", "No Watchlist available");
                }
    
                wl.InstrumentSymbols.Add(new InstrumentSymbol(wl.Name, ins.Symbol, ins.Name));
                WatchListsManager.Save(wl);
                BarTickManager.SubscribeControlSymbols(ID, ins.Symbol);

                SetFilter(ins.Symbol);
           
                title = FriendlyName + ": " + (wl as Watchlist).Name;
                FireActionRequestEvent(ControlActions.Scroll, title);
            }
            catch (Exception ex)
            {
                log.Error("QuoteControl:LoadInstrument: " + ex.Message);
            }

        }

        /// <summary>
        /// Adds the symbol once and seeds the table with its latest full quote, so the row appears
        /// before the next tick. The symbol is added before the quote is fetched, so it stays in
        /// the set even if that update throws.
        /// </summary>
        public void SetFilter(string symbol)
        {
            try
            {
                lock (symbolList)
                {
                    if (!symbolList.ContainsKey(symbol))
                    {
                        symbolList.Add(symbol, symbol);                        
                        quotesTable.Update(BarTickManager.GetLatestFullQuote(symbol));
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("QuoteControl:SetFilter: " + ex.Message);
            }
        }

        /// <summary>
        /// Clears the symbol set and the table together under the lock. It has no exception
        /// handling, and it needs symbolList to exist.
        /// </summary>
        public void ResetFilter()
        {
            lock (symbolList)
            {
                symbolList.Clear();
                quotesTable.Clear();         
            }
        }


        /// <summary>
        /// Removes the symbol from both the set and the table. A symbol that is not shown is
        /// ignored.
        /// </summary>
        public void RemoveFilter(string symbol)
        {
            
            try
            {
                lock (symbolList)
                {
                    if (symbolList.ContainsKey(symbol))
                    {
                        symbolList.Remove(symbol);
                        quotesTable.Remove(symbol);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("QuoteControl:RemoveFilter: " + ex.Message);
            }
            
        }

        /// <summary>
        /// Triggered by Ctrl+E. Writes the grid as it is currently shown to an .xls file, and skips
        /// the export if the chosen name is empty.
        /// </summary>
        private void ExportToExcel()
        {
            SaveFileDialog excelSaveDialog = new SaveFileDialog();
            excelSaveDialog.Filter = "Excel Workbook (*.xls)|*.xls";
            if (excelSaveDialog.ShowDialog() == DialogResult.OK)
            {
                if (excelSaveDialog.FileName != "")
                    gridviewQuotes.ExportToXls(excelSaveDialog.FileName);
            }
        }

        /// <summary>
        /// The grid layout goes to a sibling file: "quotes.xbs" becomes "quotes_pgl.xbs". Every
        /// ".xbs" in the path is replaced. The watchlist is stored by name and recorded before the
        /// base save runs.
        /// </summary>
        public override void SavePropertiesToFile(string filename, bool binaryformatter)
        {
            gridviewQuotes.SaveLayoutToXml(filename.Replace(".xbs", "_pgl.xbs"), DevExpress.Utils.OptionsLayoutBase.FullLayout);

            if (wl != null)
            {
                SaveProperty("watchlist", wl.Name);
            }

            base.SavePropertiesToFile(filename, binaryformatter);
        }

        /// <summary>
        /// The layout is restored before the properties are loaded. A layout failure does not skip
        /// them; any other exception skips the steps after it, and only the message is logged.
        /// </summary>
        public override void LoadProperties(string filename, bool binaryformatter)
        {
            try
            {
                // Reads the layout from the same "_pgl" file name that SavePropertiesToFile
                // writes.
                gridviewQuotes.RestoreLayoutFromXml(filename.Replace(".xbs", "_pgl.xbs"));
            }
            catch (Exception)
            {
            }
            try
            {
                base.LoadProperties(filename, binaryformatter);
                Hashtable ht = Properties;
                // The watchlist is loaded by name and then removed from the table, so the
                // reflection loop below does not try to set it as a property. An unknown name
                // gives null, which leaves the grid empty.
                if (ht.ContainsKey("watchlist"))
                {
                    object obj = Properties["watchlist"];
                    LoadWatchlist(WatchListsManager.GetWatchList(obj as string));
                    ht.Remove("watchlist");
                }
                // Each remaining key that names a public property of this type is set to its
                // stored value; other keys are skipped. A value of the wrong type throws and stops
                // the remaining keys.
                foreach (DictionaryEntry item in ht)
                {
                    System.Reflection.PropertyInfo prop = this.GetType().GetProperty(item.Key.ToString());
                    if (prop != null)
                    {
                        prop.SetValue(this, item.Value, null);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }
        #endregion ControlMethods

        #region DragDrop
        /// <summary>
        /// Accepts only a tree-list node whose Tag is a DragObjectClass of type Symbol,
        /// BasicWatchListItem or Watchlist, which gives a Copy effect. The loop stops at the first
        /// tree-list format.
        /// </summary>
        private void QuoteControl_DragEnter(object sender, DragEventArgs e)
        {
            dragObject = null;
            string[] formats = e.Data.GetFormats();
            foreach (string format in formats)
            {
                if (format.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
                {
                    DragObjectClass item = (DragObjectClass)((TreeListNode)e.Data.GetData(format)).Tag;
                    switch (item.DragObjectType)
                    {
                        case DragObjectTypes.Symbol:
                        case DragObjectTypes.BasicWatchListItem:
                        case DragObjectTypes.Watchlist:
                            dragObject = item;
                            e.Effect = DragDropEffects.Copy;
                            break;
                        default:
                            dragObject = null;
                            e.Effect = DragDropEffects.None;                            
                            break;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Symbol adds one instrument and Watchlist replaces the list. BasicWatchListItem, which
        /// DragEnter also accepts, falls to the default case and is passed to the base drop event.
        /// </summary>
        private void QuoteControl_DragDrop(object sender, DragEventArgs e)
        {
            if (dragObject != null)
            {
                switch (dragObject.DragObjectType)
                {
                    case DragObjectTypes.Symbol:
                        if (dragObject.DragObject != null)
                            LoadInstrument((Instrument)dragObject.DragObject);
                        break;
                    case DragObjectTypes.Watchlist:
                        LoadWatchlist(dragObject.DragObject as Watchlist);
                        break;
                    default:
                        FireBaseDragDropEvent(dragObject);
                        break;
                }
            }
        }

        private void QuoteControl_DragLeave(object sender, EventArgs e)
        {
            dragObject = null;          
        }
        #endregion DragDrop       

        /// <summary>
        /// The three key checks are separate. Delete removes the focused symbol from the grid, from
        /// the BarTickManager subscription and from the loaded watchlist, then reloads wl from the
        /// manager. Ctrl+E exports the grid, and F8 requests a search.
        /// </summary>
        private void gridQuotes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                if (gridviewQuotes.FocusedRowHandle >= 0)
                {
                    var symbol = gridviewQuotes.GetRowCellValue(gridviewQuotes.FocusedRowHandle, gridviewQuotes.Columns["Symbol"]).ToString();
                    RemoveFilter(symbol);
                    BarTickManager.UnSubscribeSymbol(ID,symbol);
                    if (wl != null)
                    {

                        WatchListsManager.DeleteInstrumentSymbol(wl.Name, symbol); 
                        wl = WatchListsManager.GetWatchList(wl.Name); 
                    }   
                }
            }
            if (e.Control && e.KeyCode == Keys.E)
            {
                e.Handled = true;
                ExportToExcel();
            }

            if (e.KeyCode == Keys.F8)
            {
                e.Handled = true;
                FireActionRequestEvent(ControlActions.Search,"");
            }
        }

        /// <summary>
        /// Shows the symbol, then refreshes wl from the manager. With a watchlist, it subscribes
        /// the symbol and saves it into the list. Without one, the symbol is shown unsubscribed and
        /// unsaved, and the title is reset to FriendlyName.
        /// </summary>
        private void AddSymbolFromQuickSearch(DragObjectClass dragObject)
        {
            if (dragObject != null)
            {
                SetFilter((dragObject.DragObject as Instrument).Symbol);

                if (wl != null)
                    wl = WatchListsManager.GetWatchList(wl.Name);                

                if (wl != null)
                {                    
                    BarTickManager.SubscribeControlSymbols(ID, (dragObject.DragObject as Instrument).Symbol);
                    wl.InstrumentSymbols.Add(new InstrumentSymbol(wl.Name, (dragObject.DragObject as Instrument).Symbol, (dragObject.DragObject as Instrument).Name));
                    WatchListsManager.Save(wl);
                }
                else
                {
                    FireActionRequestEvent(ControlActions.Scroll, FriendlyName);
                }
            }
        }

        /// <summary>
        /// A quick-search instrument is wrapped as a QuickSearch drag object and added like a
        /// dropped symbol. A null instrument is ignored.
        /// </summary>
        public override void UpdateInstrument(Instrument ins)
        {
            if (ins != null)
            {
                DragObjectClass doc = new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.QuickSearch, ins);

                AddSymbolFromQuickSearch(doc);
            }
        }

        #region DragOutForLaterRelease
        /// <summary>
        /// Records hit info for any mouse button; the drag check in MouseMove tests for the left
        /// button itself.
        /// </summary>
        private void gridQuotes_MouseDown(object sender, MouseEventArgs e)
        {            
            chi = gridviewQuotes.CalcHitInfo(new Point(e.X, e.Y));            
        }

        /// <summary>
        /// Starts a drag once the left button is held and the pointer leaves the system drag
        /// rectangle centred on the press point. Example: with a 4×4 drag size and a press at
        /// (100,50), the rectangle covers x 98–101 and y 48–51, so a move to (103,50) starts the
        /// drag. Header and group areas are skipped.
        /// </summary>
        private void gridQuotes_MouseMove(object sender, MouseEventArgs e)
        {   
            if (chi != null && !(chi.InColumnPanel || chi.InGroupColumn || chi.InGroupPanel))
            {
                if (e.Button == MouseButtons.Left)
                {
                    Rectangle SourceRectangle = new Rectangle(new
                    Point(chi.HitPoint.X - SystemInformation.DragSize.Width / 2,
                        chi.HitPoint.Y - SystemInformation.DragSize.Height / 2),
                          SystemInformation.DragSize);

                    if (!SourceRectangle.Contains(new Point(e.X, e.Y)))
                    {
                        // The instrument is looked up from the Symbol display text of the row that
                        // was pressed.
                        Instrument ins = InstrumentManager.GetInstrument(gridviewQuotes.GetRowCellDisplayText(chi.RowHandle, "Symbol"));
                        DragObjectClass DOC = new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.Chart, ins);
                        // Wrapped in a temporary tree-list node, because drop targets such as
                        // QuoteControl_DragEnter read the TreeListNode format and take the
                        // DragObjectClass from its Tag.
                        TreeList TL = new TreeList();
                        TreeListNode node = TL.AppendNode("x", null);
                        node.Tag = DOC;
                        gridQuotes.DoDragDrop(node, DragDropEffects.Copy);
                    }
                }
            }
        }
        #endregion DragOutForLaterRelease

        #region MiscGridEvents
        /// <summary>
        /// Matching is by caption. Captions for text columns keep the default alignment, and every
        /// other header is right-aligned like the numbers below it.
        /// </summary>
        private void gridviewQuotes_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column != null)
            {
                switch (e.Column.Caption)
                {
                    case "Name":
                    case "Symbol":
                    case "Exchange":
                    case "Provider":
                    case "Class":
                    case "Sub Class":
                    case "Sector":
                    case "Option Type":
                    case "Option Strike":
                        // do nothing
                        break;
                    default:
                        e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;  
                        break;
                }
            }
        }
        #endregion MiscGridEvents

        /// <summary>
        /// Adds six items to the row context menu. Each item reads the focused row's symbol when it
        /// is clicked, not when the menu opens. Depth opens floating, through the "float" category.
        /// Spreads, Options and Splits send a FuturesQuoteType that carries the symbol and the
        /// target control type.
        /// </summary>
        private void gridviewQuotes_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Row)
            {               
                
                DXMenuItem menuitemDepth = new DXMenuItem("Show Depth");
                menuitemDepth.Click += (o, args) =>
                {
                    string symbol = gridviewQuotes.GetRowCellValue(gridviewQuotes.FocusedRowHandle, gridviewQuotes.Columns["Symbol"]).ToString();
                    DragObjectClass dragobject = new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.MarketDepth, InstrumentManager.GetInstrument(symbol)) { Category = "float" };
                    UserControlManager.AddControl(dragobject);
                };
                e.Menu.Items.Add(menuitemDepth);

                DXMenuItem menuitemTrades = new DXMenuItem("Show Trades");
                menuitemTrades.Click += (o, args) =>
                {
                    string symbol = gridviewQuotes.GetRowCellValue(gridviewQuotes.FocusedRowHandle, gridviewQuotes.Columns["Symbol"]).ToString();
                    UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.TimeSales, InstrumentManager.GetInstrument(symbol)));
                };
                e.Menu.Items.Add(menuitemTrades);

                DXMenuItem menuitemChart = new DXMenuItem("Show Chart");
                menuitemChart.Click += (o, args) =>
                {
                    string symbol = gridviewQuotes.GetRowCellValue(gridviewQuotes.FocusedRowHandle, gridviewQuotes.Columns["Symbol"]).ToString();
                    UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.Chart, InstrumentManager.GetInstrument(symbol)));
                };
                e.Menu.Items.Add(menuitemChart);

                DXMenuItem menuitemSpreads = new DXMenuItem("Show Spreads");
                menuitemSpreads.Click += (o, args) =>
                {
                    string symbol = gridviewQuotes.GetRowCellValue(gridviewQuotes.FocusedRowHandle, gridviewQuotes.Columns["Symbol"]).ToString();
                    UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.FuturesQuote, ControlTypes.SyvirixFuturesQuote, new FuturesQuoteType() { ControlType = ControlTypes.SyvirixFuturesSpread, Type = "FuturesSpread", Symbol = symbol }));
                };
                e.Menu.Items.Add(menuitemSpreads);

                DXMenuItem menuitemOptions = new DXMenuItem("Show Options");
                menuitemOptions.Click += (o, args) =>
                {
                    string symbol = gridviewQuotes.GetRowCellValue(gridviewQuotes.FocusedRowHandle, gridviewQuotes.Columns["Symbol"]).ToString();
                    UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.FuturesQuote, ControlTypes.SyvirixFuturesQuote, new FuturesQuoteType() { ControlType = ControlTypes.SyvirixFuturesOptions, Type = "FuturesOption", Symbol = symbol }));
                };
                e.Menu.Items.Add(menuitemOptions);

                DXMenuItem menuitemSplits = new DXMenuItem("Show Splits");
                menuitemSplits.Click += (o, args) =>
                {
                    string symbol = gridviewQuotes.GetRowCellValue(gridviewQuotes.FocusedRowHandle, gridviewQuotes.Columns["Symbol"]).ToString();
                    UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.FuturesQuote, ControlTypes.SyvirixFuturesQuote, new FuturesQuoteType() { ControlType = ControlTypes.SyvirixFuturesSplit, Type = "FuturesSplit", Symbol = symbol }));
                };
                e.Menu.Items.Add(menuitemSplits);

               

            }
        }

       
    }
}
