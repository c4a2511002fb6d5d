/*
 * Shows a live quote grid for one futures family (futures, spreads, splits, options or delta
 * options). The grid is bound through a RealTimeSource to BarTickManager.QuotesTable and narrowed
 * by filter criteria. IniUserControl builds the grid and starts a background thread. LoadData or
 * LoadProperties then fixes the type string, subscribes to the matching asset class group and sets
 * the title, and LoadData also sets the filter; Closing removes that subscription. Clicks raise
 * SymbolChanged, double-clicks open order forms, and the row menu opens depth, trades, chart or
 * per-symbol spread, option and split views. RowCellStyle and the background thread share
 * blinkingThings to highlight changed price and size cells until the thread finds them more than
 * 500 ms old.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Helpers;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Alvero.Trader.Data;
using Alvero.Trader.Data.WatchList;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using NLog;
using DevExpress.Data.Filtering;
using DevExpress.Data;
using Alvero.Trader.Shared.Chart;
using Alvero.Trader.UserControls.Base;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    public class QuoteControlOptionSpreadsSplits : UserControlBase
    {
        /// <summary>
        /// Watchlist loaded through LoadWatchlist; while it is null, watchlist update events are
        /// ignored.
        /// </summary>
        private Watchlist wl=null;
        /// <summary>
        /// Symbol last reported through SymbolChanged, so clicking the same row again does not
        /// raise the event a second time.
        /// </summary>
        private string currentSymbol = "";
        /// <summary>
        /// Set by DragEnter only when a Quote object is offered, and read by DragDrop; DragLeave
        /// and a rejected DragEnter clear it, so a drop after those does nothing.
        /// </summary>
        private DragObjectClass dragObject = null;
        private IContainer components = null;
		/// <summary>
		/// Identity values the host reads to list and label the control; FriendlyName is also the
		/// starting title and the prefix of watchlist titles.
		/// </summary>
		public override ControlTypes ControlType { get { return ControlTypes.FuturesSpreadOptionSplit; } }
		public override string Description { get { return "Global Futures"; } }
		public override string FriendlyName { get { return "Global Futures"; } }
		public override string Namespace { get { return this.GetType().Namespace; } }
		public override string FullName { get { return this.GetType().FullName; } }
		public override string MenuGroup { get { return "Prices & Trading"; } }

		public override string ImageKey { get { return "qoute"; } }

        private string title;
        public override string Title { get { return title; } set { title = value; } }

        public QuoteControlOptionSpreadsSplits()
			: base()
		{
            // The control's Name is taken from the base ID, so each instance is named after its
            // own identifier.
            this.Name = base.ID;
		}

        ~QuoteControlOptionSpreadsSplits()
        {
            
        }

        public QuoteControlOptionSpreadsSplits(AppFlavour appflavour)
            : this()
        {
            // ApplicationFlavour decides later which order form a double-click opens, and whether
            // double-clicking on the main grid does anything at all.
            this.ApplicationFlavour = appflavour;
        }

        /// <summary>
        /// Static, so it is shared by every instance and reassigned on each IniUserControl call.
        /// SetFilter, RemoveFilter and LoadProperties log through it, so an instance must have been
        /// initialised before they can log.
        /// </summary>
        static Logger log;
        /// <summary>
        /// Builds the control in a fixed order. InitializeComponent must run before the grid is
        /// configured. The blink signal and list must exist before the deblinking thread starts,
        /// because the thread uses both right away.
        /// </summary>
        public override void IniUserControl()
        {
            log = LogManager.GetCurrentClassLogger();            
            base.IniUserControl();
            this.Closing += QuoteControlOptionSpreadsSplits_Closing;
            InitializeComponent();
            title = this.FriendlyName;
            this.blinksignal = new ManualResetEvent(false);
            this.blinkingThings = new List<BlinkingThing>();
            // Background thread at below-normal priority, so it does not keep the process alive
            // and yields to the UI thread; Dispose stops it through deblinkStop and blinksignal.
            Thread t = new Thread(new ThreadStart(DeblinkingThread));
            t.IsBackground = true;
            t.Priority = ThreadPriority.BelowNormal;
            t.Start();
            this.gridviewQuotes.DisableCurrencyManager = true;
            this.gridviewQuotes.OptionsBehavior.KeepFocusedRowOnUpdate = false;


            // The RealTimeSource wraps the shared quotes table, so each grid row is a
            // RealTimeProxyForObject whose Content pairs hold the values by property name; the
            // click and order code reads cells that way.
            this.gridQuotes.DataSource = new DevExpress.Data.RealTimeSource() { DataSource = BarTickManager.QuotesTable };
            // This subscription to a static event is removed in Dispose; until then the static
            // manager keeps a reference to this instance.
            WatchListsManager.UpdatedWatchList += new EventHandler<Alvero.Providers.FinancialEventArgs<Watchlist>>(WatchListsManager_UpdatedWatchList);
            // Columns come from the data source, so this setup runs only if the binding produced
            // columns; otherwise formats, styles and the appearance hook are all skipped.
            if (this.gridviewQuotes.Columns.Count > 0)
            {

                foreach (GridColumn col in this.gridviewQuotes.Columns)
                {
                    col.OptionsColumn.AllowEdit = false;
                    col.OptionsFilter.AllowAutoFilter = false;
                }
                // Display formats only change how values are shown: Time as hours, minutes and
                // seconds, %Change as a percent, Volume with thousands separators and no decimals.
                this.gridviewQuotes.Columns["Time"].DisplayFormat.FormatType = FormatType.Custom;
                this.gridviewQuotes.Columns["Time"].DisplayFormat.FormatString = "HH:mm:ss";
                this.gridviewQuotes.Columns["%Change"].DisplayFormat.FormatType = FormatType.Custom;
                this.gridviewQuotes.Columns["%Change"].DisplayFormat.FormatString = "p";
                this.gridviewQuotes.Columns["Change"].DisplayFormat.FormatType = FormatType.Numeric;
                this.gridviewQuotes.Columns["Change"].DisplayFormat.FormatString = "D";
                this.gridviewQuotes.Columns["Volume"].DisplayFormat.FormatType = FormatType.Custom;
                this.gridviewQuotes.Columns["Volume"].DisplayFormat.FormatString = "n0";
                // Name is pinned to the left at 120 pixels and cannot be moved or grouped;
                // AdjustChildView sizes the child source columns from this width.
                this.gridviewQuotes.Columns["Name"].Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                this.gridviewQuotes.Columns["Name"].Width = 120;
                this.gridviewQuotes.Columns["Name"].OptionsFilter.AllowAutoFilter = true;
                this.gridviewQuotes.Columns["Name"].OptionsColumn.AllowMove = false;
                this.gridviewQuotes.Columns["Name"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                this.gridviewQuotes.Columns["Class"].OptionsFilter.AllowAutoFilter = false;
                this.gridviewQuotes.Columns["Class"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                this.gridviewQuotes.Columns["Bid Qty"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                this.gridviewQuotes.Columns["Bid"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                this.gridviewQuotes.Columns["Offer Qty"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                this.gridviewQuotes.Columns["Offer"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                // B and S stay in the data but are hidden and left out of the customization form,
                // so users cannot bring them back.
                this.gridviewQuotes.Columns["B"].OptionsColumn.ShowInCustomizationForm = false;
                this.gridviewQuotes.Columns["B"].Visible = false;
                this.gridviewQuotes.Columns["S"].OptionsColumn.ShowInCustomizationForm = false;
                this.gridviewQuotes.Columns["S"].Visible = false;

                // type is assigned only in LoadData and LoadProperties, so four-decimal prices
                // apply here only when one of them has already run.
                if (type == "CurrencySpot" || type == "CurrencyFutures")
                {
                    this.gridviewQuotes.Columns["Last"].DisplayFormat.FormatType = FormatType.Custom;
                    this.gridviewQuotes.Columns["Last"].DisplayFormat.FormatString = "f4";
                    this.gridviewQuotes.Columns["Bid"].DisplayFormat.FormatType = FormatType.Custom;
                    this.gridviewQuotes.Columns["Bid"].DisplayFormat.FormatString = "f4";
                    this.gridviewQuotes.Columns["Offer"].DisplayFormat.FormatType = FormatType.Custom;
                    this.gridviewQuotes.Columns["Offer"].DisplayFormat.FormatString = "f4";
                }

                this.gridviewQuotes.OptionsView.ColumnAutoWidth = false;
            
                AddStyleConditions();
                GridAppearances.StyleChanged += new EventHandler<EventArgs>(GridAppearances_StyleChanged);
                GridAppearances.SetViewStyle(this.gridviewQuotes);

            }

            // Keyed on the Symbol column; SavePropertiesToFile and LoadProperties use it to store
            // and restore which rows are expanded.
            refreshHelper = new RefreshHelper(gridviewQuotes, "Symbol");

        }

        /// <summary>
        /// Drops the asset class subscription that LoadData or LoadProperties added for the current
        /// type.
        /// </summary>
        void QuoteControlOptionSpreadsSplits_Closing(object sender, EventArgs e)
        {
            RemoveSubscriptionGroups();
        }


        /// <summary>
        /// Reapplies the shared grid style whenever it changes elsewhere, so this grid matches the
        /// other grids.
        /// </summary>
        void GridAppearances_StyleChanged(object sender, EventArgs e)
        {
            GridAppearances.SetViewStyle(this.gridviewQuotes);
        }

        /// <summary>
        /// Rebuilds the filter when the watchlist shown here changes. ResetFilter drops all earlier
        /// symbols, then each current symbol is added again. The match is by name, and the loop
        /// stops at the first list with that name.
        /// </summary>
        void WatchListsManager_UpdatedWatchList(object sender, Alvero.Providers.FinancialEventArgs<Watchlist> e)
        {
            if (wl != null)
            {
                foreach (Watchlist watchlist in e.List)
                {
                    if (watchlist.Name == wl.Name)
                    {
                        ResetFilter();
                        foreach (InstrumentSymbol symbol in watchlist.InstrumentSymbols)
                        {
                            SetFilter(symbol.Code);
                        }
                        return;
                    }
                }
            }
        }

        private void AddStyleConditions()
        {
           
        }

        /// <summary>
        /// Hit info from the last mouse press on the main grid; it is set by both mouse-down
        /// handlers and read by double-click and drag.
        /// </summary>
        GridHitInfo chi;
        /// <summary>
        /// On a left click over a data row (group rows have negative handles), reads Symbol and
        /// Last from the proxy row. It raises SymbolChanged only when the symbol differs from the
        /// last one sent. For example, two clicks on the same row raise it once.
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
                        var r = this.gridviewQuotes.GetRow(chi.RowHandle) as DevExpress.Data.RealTimeProxyForObject;
                        string sym = (string)r.Content.Where(x => x.Key.Name == "Symbol").FirstOrDefault().Value;
                        double avbp = (double)r.Content.Where(x => x.Key.Name == "Last").FirstOrDefault().Value;
                        if (sym != currentSymbol)
                        {
                            currentSymbol = sym;
                            OnSymbolChanged(currentSymbol, avbp);
                           
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hit info from the last press inside a child view, which the child double-click handler
        /// reads.
        /// </summary>
        GridHitInfo chichild;

        /// <summary>
        /// The sender is the child view, so hit testing uses that view's coordinates rather than
        /// the main grid's.
        /// </summary>
        private void childview_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GridView view = sender as GridView;
                chichild = view.CalcHitInfo(new Point(e.X, e.Y));


            }
        }

        /// <summary>
        /// Routes double-clicks on child view cells into the same order logic as the main grid,
        /// using the child view to read rows.
        /// </summary>
        private void childview_DoubleClick(object sender, EventArgs e)
        {
            if (chichild.InRowCell)
            {
                this.CheckForOrder(chichild.Column, chichild.RowHandle, sender as GridView);
            }
        }

        /// <summary>
        /// Listeners receive the clicked symbol and its Last price.
        /// </summary>
        public event EventHandler<SymbolChangedEventArgs> SymbolChanged;
        private void OnSymbolChanged(string symbol, double price)
        {
            if (SymbolChanged != null)
            {
                SymbolChanged(this, new SymbolChangedEventArgs(symbol, price));
            }
        }
        /// <summary>
        /// Relies on chi from the preceding mouse-down. In the Chart flavour, double-clicks place
        /// no orders.
        /// </summary>
        private void gridviewQuotes_DoubleClick(object sender, EventArgs e)
        {
            if (chi.InRowCell)
            {
                if (ApplicationFlavour == AppFlavour.Chart) return;
                CheckForOrder(chi.Column, chi.RowHandle, gridviewQuotes);
            }
        }

        /// <summary>
        /// Opens an order ticket for the clicked cell. In the Trading flavour, the symbol must
        /// resolve to an instrument of one of the listed asset classes. The column then picks the
        /// price and quantity, and frmPlaceCalranorOrder is opened. Other flavours open
        /// frmNewSingleOrder only for the bid or offer columns. Any exception is shown in a message
        /// box instead of being passed up.
        /// </summary>
        private void CheckForOrder(GridColumn col, int rowhandle, GridView view)
        {
            try
            {
                var r = view.GetRow(rowhandle) as DevExpress.Data.RealTimeProxyForObject;
                string sym = (string)r.Content.Where(x => x.Key.Name == "Symbol").FirstOrDefault().Value;
                // Stay at zero when the clicked column matches none of the cases below, for
                // example Name; the form is still opened with those values.
                double price = 0;
                int qty = 0;
                int ncols = view.Columns.Count;
                var instrument = InstrumentManager.GetInstrument(sym);
                if (ApplicationFlavour == AppFlavour.Trading)
                {
                    if (instrument != null)
                    {
                        // The instrument must be a future, option, futures split, commodity, delta
                        // option or futures spread; any other class gets an error box and no form.
                        if (instrument.AssetClass != AssetClass.Future && instrument.AssetClass != AssetClass.Option && instrument.AssetClass != AssetClass.FuturesSplit && instrument.AssetClass != AssetClass.Commodity && instrument.AssetClass != AssetClass.FuturesDeltaOption && instrument.AssetClass != AssetClass.FuturesSpread)
                        {
                            XtraMessageBox.Show("Symbol : " + sym + " can not be traded!", "Invalid Symbol", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show("Symbol : " + sym + " can not be traded!", "Invalid Symbol", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }

                    if (col.FieldName == "Bid Qty")
                    {
                        qty = (int)r.Content.Where(x => x.Key.Name == "Bid Qty").FirstOrDefault().Value;
                        price = (double)r.Content.Where(x => x.Key.Name == "Bid").FirstOrDefault().Value;
                        // Non-strict & evaluates both sides, which is harmless here. With exactly
                        // eight columns and a row below the first, quantities are summed from row
                        // 0 through the clicked row. For example, Bid Qty 5, 3 and 7 in rows 0 to
                        // 2 and a click on row 2 give qty 15.
                        if (rowhandle > 0 & ncols == 8)
                        {
                            qty = 0;
                            for (int i = 0; i <= rowhandle; i++)
                            {
                                var rowsum = view.GetRow(i) as DevExpress.Data.RealTimeProxyForObject;
                                qty = qty + (int)rowsum.Content.Where(x => x.Key.Name == "Bid Qty").FirstOrDefault().Value;

                            }
                        }
                    }
                    if (col.FieldName == "Bid")
                    {
                        price = (double)r.Content.Where(x => x.Key.Name == "Bid").FirstOrDefault().Value;
                        // Price cells take the quantity from the application's default order
                        // quantity instead of from the row.
                        qty = ixbezoAppSettings.DefaultOrderQuantity;
                    }
                    if (col.FieldName == "Offer Qty")
                    {
                        price = (double)r.Content.Where(x => x.Key.Name == "Offer").FirstOrDefault().Value;
                        qty = (int)r.Content.Where(x => x.Key.Name == "Offer Qty").FirstOrDefault().Value;
                        if (rowhandle > 0 & ncols == 8)
                        {
                            qty = 0;
                            for (int i = 0; i <= rowhandle; i++)
                            {
                                var rowsum = view.GetRow(i) as DevExpress.Data.RealTimeProxyForObject;
                                qty = qty + (int)rowsum.Content.Where(x => x.Key.Name == "Offer Qty").FirstOrDefault().Value;

                            }
                        }
                    }

                    if (col.FieldName == "Offer")
                    {
                        price = (double)r.Content.Where(x => x.Key.Name == "Offer").FirstOrDefault().Value;
                        qty = ixbezoAppSettings.DefaultOrderQuantity;
                    }
                    if (col.FieldName == "Last")
                    {
                        price = (double)r.Content.Where(x => x.Key.Name == "Last").FirstOrDefault().Value;
                        qty = ixbezoAppSettings.DefaultOrderQuantity;
                    }
                    if (col.FieldName == "Open")
                    {
                        price = (double)r.Content.Where(x => x.Key.Name == "Open").FirstOrDefault().Value;
                        qty = ixbezoAppSettings.DefaultOrderQuantity;
                    }
                    if (col.FieldName == "High")
                    {
                        price = (double)r.Content.Where(x => x.Key.Name == "High").FirstOrDefault().Value;
                        qty = ixbezoAppSettings.DefaultOrderQuantity;
                    }
                    if (col.FieldName == "Low")
                    {
                        price = (double)r.Content.Where(x => x.Key.Name == "Low").FirstOrDefault().Value;
                        qty = ixbezoAppSettings.DefaultOrderQuantity;
                    }


                    frmPlaceCalranorOrder orderform = new frmPlaceCalranorOrder(instrument.AssetClass, instrument.AssetSubClass);

                    // The grid symbol is mapped through GetRealSymbol before it is passed to the
                    // form.
                    sym = BarTickManager.GetRealSymbol(sym);
                    orderform.Init(sym, price, qty);
                    orderform.Show();
                }
                else
                {
                    // Clicking the bid side opens a Buy at the latest Ask price and Ask size. The
                    // last trade price is used instead when the Ask is 0.
                    if (col.FieldName == "Bid" || col.FieldName == "Bid Qty")
                    {

                        
                        FullQuote lastFullQuote = BarTickManager.GetLatestFullQuote(sym);
                        price = lastFullQuote.Quote.Ask;
                        if (price == 0)
                        {
                            price = lastFullQuote.LastTrade.Price;
                        }
                        qty = lastFullQuote.Quote.AskSize;

                        frmNewSingleOrder orderform = new frmNewSingleOrder();
                        sym = BarTickManager.GetRealSymbol(sym);
                        orderform.Init(sym, price, Alvero.Trader.Data.Side.Buy, qty);
                        orderform.Show(this);
                    }
                    else if (col.FieldName == "Offer" || col.FieldName == "Offer Qty")
                    {
                        FullQuote lastFullQuote = BarTickManager.GetLatestFullQuote(sym);
                        price = lastFullQuote.Quote.Bid;
                        if (price == 0)
                        {
                            price = lastFullQuote.LastTrade.Price;
                        }
                        qty = lastFullQuote.Quote.BidSize;
                        frmNewSingleOrder orderform = new frmNewSingleOrder();
                        sym = BarTickManager.GetRealSymbol(sym);
                        orderform.Init(sym, price, Alvero.Trader.Data.Side.Sell, qty);
                        orderform.Show(this);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void orderform_OrderSubmitted(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// Sends a buy for the focused row at its Offer value. double.Parse throws if the cell text
        /// is not a number.
        /// </summary>
        private void btnOneClickOrderBuy_Click(object sender, EventArgs e)
        {
            string symbol = this.gridviewQuotes.GetRowCellValue(this.gridviewQuotes.FocusedRowHandle, this.gridviewQuotes.Columns["Symbol"]).ToString();
            double price = double.Parse(this.gridviewQuotes.GetRowCellValue(this.gridviewQuotes.FocusedRowHandle, this.gridviewQuotes.Columns["Offer"]).ToString());
            Alvero.Trader.Data.Side side = Alvero.Trader.Data.Side.Buy;
            OrderManager.SendNewOrderSingle(symbol, side, price);

        }

        /// <summary>
        /// Sends a sell for the focused row at its Bid value, with the same parsing rule as the buy
        /// handler.
        /// </summary>
        private void btnOneClickOrderSell_Click(object sender, EventArgs e)
        {
            string symbol = this.gridviewQuotes.GetRowCellValue(this.gridviewQuotes.FocusedRowHandle, this.gridviewQuotes.Columns["Symbol"]).ToString();
            double price = double.Parse(this.gridviewQuotes.GetRowCellValue(this.gridviewQuotes.FocusedRowHandle, this.gridviewQuotes.Columns["Bid"]).ToString());
            Alvero.Trader.Data.Side side = Alvero.Trader.Data.Side.Sell;
            OrderManager.SendNewOrderSingle(symbol, side, price);

        }

        /// <summary>
        /// Styles a child view to line up under the main grid. It hides headers, filter row and
        /// editing, and sizes columns from the parent's visible widths. In the Trading flavour it
        /// also hooks the child's click handlers.
        /// </summary>
        private void AdjustChildView(GridView childview)
        {
            childview.BeginUpdate();

            int diff = ((gridviewQuotes.GroupCount + 1) * 19); //adjust to different indentation of grit.
            
            childview.OptionsView.ShowAutoFilterRow = false;
            childview.OptionsView.ShowColumnHeaders = false;
            childview.OptionsBehavior.Editable = false;
            
            
            childview.Columns["Symbol"].Visible = false;
            childview.Columns["Position"].Visible = false;
            // The source columns are narrowed by the indentation. For example, with one group
            // column diff is (1 + 1) * 19 = 38, so a Name column 120 pixels wide gives Bid Source
            // and Offer Source 82 pixels each.
            childview.Columns["Bid Source"].Width = gridviewQuotes.Columns["Name"].VisibleWidth - diff;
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

            if (ApplicationFlavour == AppFlavour.Trading || ApplicationFlavour == AppFlavour.Trading)
            {
                childview.DoubleClick += new EventHandler(childview_DoubleClick);
                childview.MouseDown += new MouseEventHandler(childview_MouseDown);
            }
            childview.EndUpdate();
        }

        /// <summary>
        /// Runs for every data cell paint. Last, Change and %Change get red, blue or lime-green
        /// text by the sign of Change. The price and size columns then go through the blink logic,
        /// which compares each cell's value with the one remembered in blinkingThings.
        /// </summary>
        private void gridviewQuotes_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                GridView view = sender as GridView;
                if (e.Column.FieldName == "Last" || e.Column.FieldName == "Change" || e.Column.FieldName == "%Change")
                {
                    // Parses the Change display text, so this depends on the text being a plain
                    // number in the current culture.
                    double value = double.Parse(view.GetRowCellDisplayText(e.RowHandle, view.Columns["Change"]));
                    if (value < 0)
                        e.Appearance.ForeColor = Color.Red;
                    else if (value == 0)
                        e.Appearance.ForeColor = Color.Blue;
                    else if (value > 0)
                        e.Appearance.ForeColor = Color.LimeGreen;

                }
                if (e.Column.FieldName == "Last" ||
                    e.Column.FieldName == "Bid" ||
                    e.Column.FieldName == "Offer" ||
                    e.Column.FieldName == "Bid Qty" ||
                    e.Column.FieldName == "Offer Qty" ||
                    e.Column.FieldName == "Last Qty")
                {
                    double value = double.Parse(gridviewQuotes.GetRowCellValue(e.RowHandle, gridviewQuotes.Columns[e.Column.FieldName]).ToString());
                    double val = double.Parse(view.GetRowCellDisplayText(e.RowHandle, view.Columns["Change"]));
                    Color c = Color.Blue;
                    if (val > 0)
                        c = Color.LimeGreen;
                    else if (val < 0)
                        c = Color.Red;

                    // A cell is found by mapping each stored data-source row index back to a row
                    // handle, so the match still holds after sorting or filtering moves the row.
                    BlinkingThing thing = null;
                    foreach (BlinkingThing bt in blinkingThings)
                    {
                        if (gridviewQuotes.GetRowHandle(bt.DataRowIndex) == e.RowHandle && e.Column.FieldName == bt.Column)
                        {
                            thing = bt;
                            break;
                        }
                    }
                    // First time this cell is painted: it is recorded with the current time and
                    // drawn highlighted, white on the Change colour. The deblinking thread clears
                    // the highlight after expiry.
                    if (thing == null)
                    {
                        thing = new BlinkingThing();
                        thing.TimeStamp = DateTime.Now.Ticks;
                        thing.DataRowIndex = gridviewQuotes.GetDataSourceRowIndex(e.RowHandle);
                        thing.Value = value;
                        thing.Check = true;
                        thing.Column = e.Column.FieldName;
                        thing.ForeColor = e.Appearance.ForeColor;
                        thing.BackColor = e.Appearance.BackColor;
                        lock (blinkingThings)
                        {
                            blinkingThings.Add(thing);
                        }

                        e.Appearance.BackColor = c;
                        e.Appearance.ForeColor = Color.White;

                    }
                    else
                    {
                        // A changed value restarts the timer and sets Check again, so the thread
                        // will invalidate the cell once more after expiry.
                        if (thing.Value != value)
                        {
                            thing.Value = value;
                            thing.TimeStamp = DateTime.Now.Ticks;
                            thing.Check = true;
                            e.Appearance.BackColor = c;
                            e.Appearance.ForeColor = Color.White;

                        }
                        else
                        {
                            // Unchanged value, for example the repaint the thread triggers after
                            // expiry: the cell goes back to the row background with text coloured
                            // by the sign of Change.
                            Color fore = Color.White;
                            if (val == 0) fore = Color.Blue;
                            if (val < 0) fore = Color.Red;
                            if (val > 0) fore = Color.LimeGreen;
                            e.Appearance.BackColor = gridviewQuotes.Appearance.Row.BackColor;
                            e.Appearance.ForeColor = fore;                            
                        }
                    }

                }



            }
        }

        #region Thread for removing color from updated cells
        /// <summary>
        /// Runs on the UI thread through Invoke. It asks the grid to repaint each expired cell
        /// whose row is still visible, which sends it back through RowCellStyle with an unchanged
        /// value. Rows filtered out give a negative handle and are skipped.
        /// </summary>
        private void BlinkOff(List<BlinkingThing> blinkOffList)
        {
            
            foreach (BlinkingThing blink in blinkOffList)
            {
                int handle = gridviewQuotes.GetRowHandle(blink.DataRowIndex);
                if (handle >= 0)
                {
                    gridviewQuotes.InvalidateRowCell(gridviewQuotes.GetRowHandle(blink.DataRowIndex), gridviewQuotes.Columns[blink.Column]);
                }
            }

        }


        /// <summary>
        /// One remembered cell: its data-source row, column, last value and when that value last
        /// changed. ForeColor and BackColor record the appearance at first paint.
        /// </summary>
        class BlinkingThing
        {
            public long TimeStamp;
            public int DataRowIndex;
            public string Column;
            public double Value;
            public Color ForeColor;
            public Color BackColor;

            public bool Expired
            {
                get
                {
                    // Ticks are 100 ns, so the difference is divided by 10,000 ticks per
                    // millisecond. For example, 6,000,000 ticks gives 600 ms, which is above 500,
                    // so the entry counts as expired.
                    bool exp = ((DateTime.Now.Ticks - TimeStamp) / TimeSpan.TicksPerMillisecond) > blinkTime;
                    // Reading Expired clears Check when the answer is true. Each change is
                    // therefore handed to BlinkOff only once, until RowCellStyle sets Check again.
                    if (exp)
                        Check = false;
                    return exp;
                }
            }
            public bool Check = false;
        }
        
        /// <summary>
        /// Lets the background thread marshal the expired list onto the UI thread through Invoke.
        /// </summary>
        private delegate void BlinkOffDelegate(List<BlinkingThing> list);

        /// <summary>
        /// Wakes the deblinking thread early; in this class only Dispose sets it, so the thread
        /// normally runs every 2 seconds.
        /// </summary>
        private ManualResetEvent blinksignal;
        /// <summary>
        /// Volatile, so the background thread sees Dispose's stop request without a lock.
        /// </summary>
        private volatile bool deblinkStop = false;
        /// <summary>
        /// Shared by RowCellStyle on the UI thread and the deblinking thread. Adds and scans lock
        /// the list itself, and entries are never removed.
        /// </summary>
        private List<BlinkingThing> blinkingThings;
        const long blinkTime = 500; //.5 second
        /// <summary>
        /// Runs until Dispose stops it. Each pass waits up to 2000 ms, then collects entries with
        /// Check set that are more than 500 ms old and invalidates them on the UI thread. A
        /// highlight therefore lasts about 0.5 to 2.5 seconds, depending on when the change falls
        /// between passes.
        /// </summary>
        private void DeblinkingThread()
        {
            List<BlinkingThing> blinkOffList = new List<BlinkingThing>();
            while (!deblinkStop)
            {
                blinksignal.WaitOne(2000, false);
                blinksignal.Reset();
               
                blinkOffList.Clear();
                lock (blinkingThings)
                {


                    // With nothing recorded yet, continue leaves the lock and goes straight back
                    // to waiting.
                    if (blinkingThings.Count == 0)
                        continue;
                    
                    
                    foreach (BlinkingThing thing in blinkingThings)
                    {
                        if (thing.Check)
                        {
                            if (thing.Expired)
                            {
                                blinkOffList.Add(thing);
                               
                            }
                        }
                    }



                }

                // Exceptions from Invoke, for example when the control no longer has a window
                // handle, are dropped so the loop keeps running until deblinkStop is set.
                try
                {
                    if (blinkOffList.Count > 0)
                    {
                        Invoke(new BlinkOffDelegate(BlinkOff), new object[] { blinkOffList });
                    }
                }
                catch { }
            }
        }

        #endregion

        /// <summary>
        /// Maps the type string to an asset class and subscribes that group in BarTickManager. A
        /// null or unknown type subscribes nothing.
        /// </summary>
        private void AddSubscriptionGroups()
        {
            switch (type)
            {
                case "FuturesOption":
                    BarTickManager.AddSubscriberGroup(AssetClass.FuturesOption);
                    break;

                case "FuturesSpread":
                    BarTickManager.AddSubscriberGroup(AssetClass.FuturesSpread);
                    break;

                case "FuturesSplit":
                    BarTickManager.AddSubscriberGroup(AssetClass.FuturesSplit);
                    break;
                case "FuturesDeltaOption":
                    BarTickManager.AddSubscriberGroup(AssetClass.FuturesDeltaOption);
                    break;
                case "Future":
                    BarTickManager.AddSubscriberGroup(AssetClass.Future);
                    break;
            }
        }

        /// <summary>
        /// Same mapping as AddSubscriptionGroups, used on Closing to unsubscribe; an unknown type
        /// removes nothing.
        /// </summary>
        private void RemoveSubscriptionGroups()
        {
            switch (type)
            {
                case "FuturesOption":
                    BarTickManager.RemoveSubscriberGroup(AssetClass.FuturesOption);
                    break;

                case "FuturesSpread":
                    BarTickManager.RemoveSubscriberGroup(AssetClass.FuturesSpread);
                    break;

                case "FuturesSplit":
                    BarTickManager.RemoveSubscriberGroup(AssetClass.FuturesSplit);
                    break;
                case "FuturesDeltaOption":
                    BarTickManager.RemoveSubscriberGroup(AssetClass.FuturesDeltaOption);
                    break;
                case "Future":
                    BarTickManager.RemoveSubscriberGroup(AssetClass.Future);
                    break;
            }
        }        

        /// <summary>
        /// Sends the current title to the host through the action request event.
        /// </summary>
        public override void ChangeTitle()
        {
            FireActionRequestEvent(ControlActions.ChangeTitle, title);
        }

        /// <summary>
        /// Type string from the dropped or saved object, for example "FuturesSpread". It selects
        /// the subscription, title, filter, currency formats, menu items and strike form.
        /// </summary>
        string type;
        /// <summary>
        /// Set only when the control is opened for one symbol; it is saved and restored so the
        /// symbol-based title can be rebuilt.
        /// </summary>
        private FuturesQuoteType fqtype;
        private RefreshHelper refreshHelper;
        /// <summary>
        /// Handles the two kinds of object this control can be opened with. A plain string opens a
        /// whole family: the grid shows rows with that Class and a Sub Class of Index,
        /// Agricultural, Currency or Stock. A FuturesQuoteType opens one symbol's family, as
        /// created by the row menu's Show Spreads, Options and Splits items.
        /// </summary>
        public override void LoadData(DragObjectClass dragObject)
        {
            if (dragObject.DragObject is string)
            {
                
                type = (string)dragObject.DragObject;
                AddSubscriptionGroups();
                switch (type)
                {
                    case "FuturesOption":
                        title = "Options Watchlist";
                        // The status bar holds the Add Strike button, so it is shown only for
                        // option and delta option views.
                        statusBar.Visible = true;
                        break;
                    case "FuturesSpread":
                        title = "Spreads Watchlist";
                        break;
                    case "FuturesSplit":
                        title = "Splits Watchlist";
                        break;
                    case "FuturesDeltaOption":
                        title = "Delta Options Watchlist";
                        statusBar.Visible = true;
                        break;
                    case "Future":
                        title = "Futures Watchlist";
                        break;
                }

                FireActionRequestEvent(ControlActions.ChangeTitle, title);

                object currentFilterCriteria = this.gridviewQuotes.ActiveFilterCriteria;
                string s = dragObject.DragObject.ToString();

                // The filter is built as Class equals the type AND (Sub Class is one of the four
                // values). The Class test sits in its own OR group.
                CriteriaOperator op1 = new BinaryOperator("Class", s, BinaryOperatorType.Equal);
                CriteriaOperator op3 = new BinaryOperator("Sub Class", "Index", BinaryOperatorType.Equal);
                CriteriaOperator op4 = new BinaryOperator("Sub Class", "Agricultural", BinaryOperatorType.Equal);
                CriteriaOperator op5 = new BinaryOperator("Sub Class", "Currency", BinaryOperatorType.Equal);
                CriteriaOperator op6 = new BinaryOperator("Sub Class", "Stock", BinaryOperatorType.Equal);
                CriteriaOperator g1 = new GroupOperator(GroupOperatorType.Or, op1);
                CriteriaOperator g2 = CriteriaOperator.Or(op3, op4,op5,op6);
                CriteriaOperator all = CriteriaOperator.And(g1, g2);

                this.gridviewQuotes.ActiveFilterCriteria = all;
            }
            else if (dragObject.DragObject is FuturesQuoteType)
            {
                // This branch sets no title for the "Future" type, so the title keeps its previous
                // value in that case.
                FuturesQuoteType fqt = (FuturesQuoteType)dragObject.DragObject;
                fqtype = fqt;
                type = fqt.Type;

                AddSubscriptionGroups();
                switch (type)
                {

                    case "FuturesOption":
                        title = "Options-" + fqt.Symbol;
                        statusBar.Visible = true;
                        break;
                    case "FuturesSpread":
                        title = "Spreads-" + fqt.Symbol;
                        break;
                    case "FuturesSplit":
                        title = "Splits-" + fqt.Symbol;
                        break;
                    case "FuturesDeltaOption":
                        title = "Delta Options-" + fqt.Symbol;
                        statusBar.Visible = true;

                        break;
                }
                FireActionRequestEvent(ControlActions.ChangeTitle, title);

                string s = type;
                // The symbol must contain a space: rows must contain both the first and second
                // words in Symbol. For example, "AB CD" keeps rows containing both "AB" and "CD".
                // A symbol with no space makes sp[1] throw IndexOutOfRangeException.
                string[] sp = fqt.Symbol.Split(' ');
                
                CriteriaOperator op4 = new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Symbol"), sp[0]);
                CriteriaOperator op5 = new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty("Symbol"), sp[1]);
                CriteriaOperator op1 = new BinaryOperator("Class", s, BinaryOperatorType.Equal);

                gridviewQuotes.ActiveFilterCriteria = CriteriaOperator.And(op1, op4,op5);

            }

        }

        /// <summary>
        /// The sender itself is taken as the selected watchlist; any other sender casts to null.
        /// </summary>
        void f_OnWatchListSelected(object sender, EventArgs e)
        {
            LoadWatchlist(sender as Watchlist);
        }

        /// <summary>
        /// Remembers the watchlist and adds each symbol's equality to the current filter, without
        /// clearing it first. The title becomes FriendlyName, a colon and the list name. The
        /// watchlist must not be null.
        /// </summary>
        private void LoadWatchlist(Watchlist watchlist)
        {
            wl = watchlist;
            foreach(InstrumentSymbol symbol in wl.InstrumentSymbols)
            {
                SetFilter(symbol.Code);
            }
            title = FriendlyName + ": " + wl.Name;
            FireActionRequestEvent(ControlActions.ChangeTitle, title);
        }

        /// <summary>
        /// Adds a Symbol equality to the filter's first operand group and rebuilds the filter as
        /// that group AND (Name Like "%"). It only acts when the active criteria are a non-empty
        /// GroupOperator whose first operand is a group or a binary test. Any other shape leaves
        /// the filter unchanged, and exceptions are logged, not thrown.
        /// </summary>
        public void SetFilter(string symbol)
        {
            try
            {
                CriteriaOperator op1 = new BinaryOperator("Symbol", symbol, BinaryOperatorType.Equal);
                ViewFilter vf = gridviewQuotes.ActiveFilter;
                if (vf.Criteria.GetType() == typeof(GroupOperator))
                {
                   

                    GroupOperator go = (GroupOperator)vf.Criteria;
                    if (go.Operands.Count < 1) return;
                    if (go.Operands[0].GetType() == typeof(GroupOperator))
                    {

                        GroupOperator go1 = (GroupOperator)go.Operands[0];
                        // The Contains check keeps an equal operand from being added twice, so
                        // calling SetFilter again with the same symbol leaves the group unchanged.
                        if (!go1.Operands.Contains(op1)) go1.Operands.Add(op1);

                        CriteriaOperator op3 = new BinaryOperator("Name", "%", BinaryOperatorType.Like);
                        GroupOperator go2 = new GroupOperator(GroupOperatorType.And, op3);

                        CriteriaOperatorCollection cc = new CriteriaOperatorCollection();
                        cc.Add(go1);
                        cc.Add(go2);

                        gridviewQuotes.ActiveFilterCriteria = new GroupOperator(GroupOperatorType.And,
                            cc);
                    }
                    else if (go.Operands[0].GetType() == typeof(BinaryOperator))
                    {
                        // When the first operand is a plain test, the symbol is added to the outer
                        // group only while that group holds a single operand.
                        if (go.Operands.Count == 1)
                        {
                            go.Operands.Add(op1);
                        }
                        

                        CriteriaOperator op3 = new BinaryOperator("Name", "%", BinaryOperatorType.Like);
                        GroupOperator go2 = new GroupOperator(GroupOperatorType.And, op3);
                        CriteriaOperatorCollection cc = new CriteriaOperatorCollection();
                        cc.Add(go);
                        cc.Add(go2);

                        gridviewQuotes.ActiveFilterCriteria = new GroupOperator(GroupOperatorType.And,
                            cc);
                    }

                }
                // The latest full quote is looked up for the symbol, and the result is not used.
                FullQuote last = BarTickManager.GetLatestFullQuote(symbol);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Sets the filter to one Symbol equality in an OR group, AND (Name Like "%"). This gives
        /// SetFilter and RemoveFilter the group-first shape they expect, with an OR group to add
        /// symbols into.
        /// </summary>
        public void ResetFilter()
        {
            CriteriaOperator op1 = new BinaryOperator("Symbol", "THIS IS NOT A SYMBOL", BinaryOperatorType.Equal);
            
                CriteriaOperator op3 = new BinaryOperator("Name", "%", BinaryOperatorType.Like);
                GroupOperator go1 = new GroupOperator(GroupOperatorType.Or, op1);
                GroupOperator go2 = new GroupOperator(GroupOperatorType.And, op3);

                CriteriaOperatorCollection cc = new CriteriaOperatorCollection();
                cc.Add(go1);
                cc.Add(go2);

                gridviewQuotes.ActiveFilterCriteria = new GroupOperator(GroupOperatorType.And,
                    cc);
        }

        /// <summary>
        /// Removes one Symbol equality from the first operand group and rebuilds the same AND shape
        /// around it. The cast expects the layout built by ResetFilter or SetFilter; an invalid
        /// cast or a failing lookup is logged instead of thrown.
        /// </summary>
        public void RemoveFilter(string symbol)
        {
            try
            {
                CriteriaOperator op1 = new BinaryOperator("Symbol", symbol, BinaryOperatorType.Equal);
                
                GroupOperator go1 = (GroupOperator)((GroupOperator)gridviewQuotes.ActiveFilter.Criteria).Operands[0];
                if (go1.Operands.Contains(op1)) go1.Operands.Remove(op1);
                
                                CriteriaOperator op3 = new BinaryOperator("Name", "%", BinaryOperatorType.Like);
                                GroupOperator go2 = new GroupOperator(GroupOperatorType.And, op3);

                                CriteriaOperatorCollection cc = new CriteriaOperatorCollection();
                                cc.Add(go1);
                                cc.Add(go2);

                                gridviewQuotes.ActiveFilterCriteria = new GroupOperator(GroupOperatorType.And,
                                    cc);
                                string str = gridviewQuotes.ActiveFilterString;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Exports the grid to an .xls file chosen by the user; an empty file name or a cancelled
        /// dialog exports nothing.
        /// </summary>
        private void ExportToExcel()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel Workbook (*.xls)|*.xls";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if(saveFileDialog.FileName != "")
                this.gridviewQuotes.ExportToXls(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// The grid layout goes to a separate file named by replacing ".xbs" in the path, so
        /// "view.xbs" becomes "view_pgl.xbs". Type, the per-symbol object and the expansion list
        /// are stored as properties before the base class writes the file.
        /// </summary>
        public override void SavePropertiesToFile(string filename, bool binaryformatter)
        {
            gridviewQuotes.SaveLayoutToXml(filename.Replace(".xbs", "_pgl.xbs"));
            SaveProperty("type", type);
            SaveProperty("fqtype", fqtype);
            refreshHelper.SaveExpansionViewInfo(refreshHelper.SaveExpList);
            SaveProperty("vexp", refreshHelper.SaveExpList);
            base.SavePropertiesToFile(filename, binaryformatter);
        }

        /// <summary>
        /// Restores in order: the grid layout, the base properties, then type and the title and
        /// subscription, then any remaining properties by reflection, then row expansion. A failing
        /// layout load is ignored, and a later failure is logged, leaving the rest of the steps
        /// unrun.
        /// </summary>
        public override void LoadProperties(string filename, bool binaryformatter)
        {
            try
            {
                gridviewQuotes.RestoreLayoutFromXml(filename.Replace(".xbs", "_pgl.xbs"));
            }
            catch (Exception)
            {
            }
            try
            {
                base.LoadProperties(filename, binaryformatter);
                // ht is the same Hashtable as Properties, so the removals below also change
                // Properties; the handled keys are removed so the reflection loop skips them.
                Hashtable ht = this.Properties;
                if (ht.ContainsKey("type") == true)
                {
                    type = (string)Properties["type"];
                    ht.Remove("type");
                    // The indexer returns null for a missing key, so controls saved without a
                    // per-symbol object take the plain-type path.
                    if (Properties["fqtype"] != null)
                    {
                        fqtype = (FuturesQuoteType)Properties["fqtype"];
                        SetGridDataFromFutureQuoteType();
                        ht.Remove("fqtype");
                    }
                    else
                        SetGridDataFromType();

                }
                // Any remaining key that matches a public property name on this control is
                // assigned its saved value; keys with no matching property are skipped.
                foreach (DictionaryEntry dictionaryEntry in ht)
                {
                    System.Reflection.PropertyInfo property = this.GetType().GetProperty(dictionaryEntry.Key.ToString());
                    if (property != null)
                    {
                        property.SetValue(this, dictionaryEntry.Value, null);

                    }
                }
                if (ht.ContainsKey("vexp") == true)
                {
                    ArrayList al = (ArrayList)Properties["vexp"];
                    refreshHelper.LoadExpansionViewInfo(al);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the subscription and the symbol-based title after a load, following the same
        /// cases as the FuturesQuoteType branch of LoadData; it does not build a filter.
        /// </summary>
        private void SetGridDataFromFutureQuoteType()
        {
            AddSubscriptionGroups();
            switch (type)
            {

                case "FuturesOption":
                    title = "Options-" + fqtype.Symbol;
                    statusBar.Visible = true;
                    break;
                case "FuturesSpread":
                    title = "Spreads-" + fqtype.Symbol;
                    break;
                case "FuturesSplit":
                    title = "Splits-" + fqtype.Symbol;
                    break;
                case "FuturesDeltaOption":
                    title = "Delta Options-" + fqtype.Symbol;
                    statusBar.Visible = true;

                    break;
            }
            FireActionRequestEvent(ControlActions.ChangeTitle, title);

           
        }

        /// <summary>
        /// Rebuilds the subscription and the family title after a load, following the same cases as
        /// the string branch of LoadData; it does not build a filter.
        /// </summary>
        private void SetGridDataFromType()
        {
            AddSubscriptionGroups();
            switch (type)
            {
                case "FuturesOption":
                    title = "Options Watchlist";
                    statusBar.Visible = true;
                    break;
                case "FuturesSpread":
                    title = "Spreads Watchlist";
                    break;
                case "FuturesSplit":
                    title = "Splits Watchlist";
                    break;
                case "FuturesDeltaOption":
                    title = "Delta Options Watchlist";
                    statusBar.Visible = true;
                    break;
                case "Future":
                    title = "Futures Watchlist";
                    break;
            }

            FireActionRequestEvent(ControlActions.ChangeTitle, title);


        }

        /// <summary>
        /// Looks for a dragged TreeListNode and reads the DragObjectClass from its Tag. Only Quote
        /// objects are accepted, as copies; every other type is refused. The loop stops at the
        /// first TreeListNode format found.
        /// </summary>
        private void QuoteControl_DragEnter(object sender, DragEventArgs e)
        {
            dragObject = null;
            string[] formats = e.Data.GetFormats();
            foreach (string format in formats)
            {
                if (format.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
                {
                    DragObjectClass dragObject1 = (DragObjectClass)((TreeListNode)e.Data.GetData(format)).Tag;
                    switch (dragObject1.DragObjectType)
                    {
                        case DragObjectTypes.Quote:
                            dragObject = dragObject1;
                            e.Effect = DragDropEffects.Copy;
                            break;
                        case DragObjectTypes.Prices:
                        case DragObjectTypes.Contras:
                        case DragObjectTypes.Instrument:
                        case DragObjectTypes.Article:
                        case DragObjectTypes.Asset:
                        case DragObjectTypes.Ask:
                        case DragObjectTypes.Bid:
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
        /// Passes an accepted drop to the base class, which handles it from there.
        /// </summary>
        private void QuoteControl_DragDrop(object sender, DragEventArgs e)
        {
            if (dragObject != null)
            {
                FireBaseDragDropEvent(dragObject);
            }
        }

        private void QuoteControl_DragLeave(object sender, EventArgs e)
        {
            dragObject = null;
        }

        /// <summary>
        /// Ctrl+E on the grid starts the Excel export.
        /// </summary>
        private void gridQuotes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.E)
                {
                    ExportToExcel();
                }
            }
        }

     


        /// <summary>
        /// Records hit info on every button press, so MouseMove can tell where a drag began.
        /// </summary>
        private void gridQuotes_MouseDown(object sender, MouseEventArgs e)
        {
            this.chi = this.gridviewQuotes.CalcHitInfo(new Point(e.X, e.Y));
        }

        /// <summary>
        /// Starts a drag once the left button moves outside the system drag rectangle centred on
        /// the press point. Presses on the column, group-column or group panels never start one.
        /// For example, with a 4 by 4 drag size the pointer must leave the square from 2 pixels
        /// before to 2 pixels after the press point.
        /// </summary>
        private void gridQuotes_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.chi != null)
            {
                if (this.chi.InColumnPanel == true || this.chi.InGroupColumn == true)
                {
                    return;
                }
                if (this.chi.InGroupPanel == true)
                {
                    return;
                }
            }
            else
            {
                return;
            }
            if (e.Button != MouseButtons.Left) return;
            Rectangle dragRect = new Rectangle(new Point(this.chi.HitPoint.X - SystemInformation.DragSize.Width / 2,
                this.chi.HitPoint.Y - SystemInformation.DragSize.Height / 2), SystemInformation.DragSize);

            if (!dragRect.Contains(new Point(e.X, e.Y)))
            {
                // The dragged object is wrapped in a node of a new TreeList because receivers,
                // such as DragEnter here, read the DragObjectClass from a TreeListNode's Tag.
                Instrument instrument = InstrumentManager.GetInstrument(this.gridviewQuotes.GetRowCellDisplayText(this.chi.RowHandle, "Symbol"));
                DragObjectClass instument = new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.ChartAndVolume, instrument);
                TreeList tl = new TreeList();
                TreeListNode tn = tl.AppendNode("x", null);
                tn.Tag = instument;
                gridQuotes.DoDragDrop(tn, DragDropEffects.Copy);
                

      
            }
        }

        /// <summary>
        /// Opens the strike form initialised for the option or delta option class; for any other
        /// type it is shown without Init being called.
        /// </summary>
        private void bbiAddStrike_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmAddStrikeOSS frm = new frmAddStrikeOSS();
            if (type == "FuturesOption")
            {
                frm.Init(AssetClass.FuturesOption);
            }
            else if (type == "FuturesDeltaOption")
            {

                frm.Init(AssetClass.FuturesDeltaOption);
            }
            frm.Show(this);
        }

        /// <summary>
        /// Adds items to the row context menu. Each item reads the focused row's symbol when
        /// clicked, not the row under the cursor. Depth and trades are offered for every type.
        /// Future views also get chart, spreads, options and splits, which open new instances of
        /// this control through a FuturesQuoteType.
        /// </summary>
        private void gridviewQuotes_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Row)
            {
                DXMenuItem dashboardItem = new DXMenuItem("Show Depth");
                dashboardItem.Click += (o, args) =>
                {
                    string symbol =
                  this.gridviewQuotes.GetRowCellValue(this.gridviewQuotes.FocusedRowHandle,
                  this.gridviewQuotes.Columns["Symbol"]).ToString();
                DragObjectClass dragObject = new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.MarketDepth, InstrumentManager.GetInstrument(symbol));
                // The "float" category is set only on the depth item's drag object.
                dragObject.Category = "float";
                    UserControlManager.AddControl(dragObject);


                };

                e.Menu.Items.Add(dashboardItem);

                DXMenuItem tradesItem = new DXMenuItem("Show Trades");
                tradesItem.Click += (o, args) =>
                {
                    string symbol =
                     this.gridviewQuotes.GetRowCellValue(this.gridviewQuotes.FocusedRowHandle,
                     this.gridviewQuotes.Columns["Symbol"]).ToString();

                    UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.TimeAndSales, InstrumentManager.GetInstrument(symbol)));

                };

                e.Menu.Items.Add(tradesItem);
                if(type == "Future")
                {
                    DXMenuItem chartItem = new DXMenuItem("Show Chart");
                    chartItem.Click += (o, args) =>
                    {
                        string symbol =
                        this.gridviewQuotes.GetRowCellValue(this.gridviewQuotes.FocusedRowHandle,
                        this.gridviewQuotes.Columns["Symbol"]).ToString();

                        UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.Chart, InstrumentManager.GetInstrument(symbol)));
                    };
                    e.Menu.Items.Add(chartItem);

                    DXMenuItem spreadsItem = new DXMenuItem("Show Spreads");
                    spreadsItem.Click += (o, args) =>
                    {
                        string symbol =
                        this.gridviewQuotes.GetRowCellValue(this.gridviewQuotes.FocusedRowHandle,
                        this.gridviewQuotes.Columns["Symbol"]).ToString();

                        UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.Float, ControlTypes.FuturesSpreadOptionSplit, new FuturesQuoteType() { ControlType = ControlTypes.FuturesSpread, Type = "FuturesSpread", Symbol = symbol }));

                    };
                    e.Menu.Items.Add(spreadsItem);

                    DXMenuItem optionsItem = new DXMenuItem("Show Options");
                    optionsItem.Click += (o, args) =>
                    {
                        string symbol =
                       this.gridviewQuotes.GetRowCellValue(this.gridviewQuotes.FocusedRowHandle,
                       this.gridviewQuotes.Columns["Symbol"]).ToString();
                       UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.Float, ControlTypes.FuturesSpreadOptionSplit, new FuturesQuoteType() { ControlType = ControlTypes.FuturesOption, Type = "FuturesOption", Symbol = symbol }));

                    };
                    e.Menu.Items.Add(optionsItem);

                    DXMenuItem splitsItem = new DXMenuItem("Show Splits");
                    splitsItem.Click += (o, args) =>
                    {
                        string symbol =
                       this.gridviewQuotes.GetRowCellValue(this.gridviewQuotes.FocusedRowHandle,
                       this.gridviewQuotes.Columns["Symbol"]).ToString();
                       UserControlManager.AddControl(new DragObjectClass(DragObjectTypes.Float, ControlTypes.FuturesSpreadOptionSplit, new FuturesQuoteType() { ControlType = ControlTypes.FuturesSplit, Type = "FuturesSplit", Symbol = symbol }));

                    };
                    e.Menu.Items.Add(splitsItem);


                }
            }
        }

        /// <summary>
        /// Unhooks both static event handlers and stops the deblinking thread. Setting the signal
        /// wakes the thread from its 2-second wait so it sees deblinkStop at once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                WatchListsManager.UpdatedWatchList -= WatchListsManager_UpdatedWatchList;
                GridAppearances.StyleChanged -= GridAppearances_StyleChanged;
                deblinkStop = true;
                if (blinksignal != null) blinksignal.Set();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-created parts: the grid and its view, two button repository items, and a bar
        /// manager whose bottom status bar holds the Add Strike button.
        /// </summary>
        private GridControl gridQuotes;
        private GridView gridviewQuotes;
        private RepositoryItemButtonEdit btnOneClickOrderBuy;
        private RepositoryItemButtonEdit btnOneClickOrderSell;
        private BarManager barManager1;
        private Bar statusBar;
        private BarButtonItem bbiAddStrike;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;

        /// <summary>
        /// Builds the controls and wires the grid, view, status bar and drag handlers. The status
        /// bar starts hidden and is shown only by LoadData and the load helpers for option types.
        /// The grid fills the control above the bottom dock area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridQuotes = new DevExpress.XtraGrid.GridControl();
            this.gridviewQuotes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOneClickOrderBuy = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.btnOneClickOrderSell = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.bbiAddStrike = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridQuotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewQuotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOneClickOrderBuy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOneClickOrderSell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridQuotes
            // 
            this.gridQuotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridQuotes.Location = new System.Drawing.Point(0, 0);
            this.gridQuotes.MainView = this.gridviewQuotes;
            this.gridQuotes.Name = "gridQuotes";
            this.gridQuotes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnOneClickOrderBuy,
            this.btnOneClickOrderSell});
            this.gridQuotes.Size = new System.Drawing.Size(655, 371);
            this.gridQuotes.TabIndex = 1;
            this.gridQuotes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridviewQuotes});
            this.gridQuotes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridQuotes_KeyDown);
            this.gridQuotes.MouseDown += new MouseEventHandler(this.gridQuotes_MouseDown);
            this.gridQuotes.MouseMove += new MouseEventHandler(this.gridQuotes_MouseMove);
            // 
            // gridviewQuotes
            // 
            this.gridviewQuotes.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.gridviewQuotes.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Gray;
            this.gridviewQuotes.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridviewQuotes.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.gridviewQuotes.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.gridviewQuotes.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.gridviewQuotes.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Blue;
            this.gridviewQuotes.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridviewQuotes.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.Empty.BackColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.Empty.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridviewQuotes.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(90)))));
            this.gridviewQuotes.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridviewQuotes.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridviewQuotes.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridviewQuotes.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.FilterPanel.BackColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridviewQuotes.Appearance.FilterPanel.ForeColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.FilterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridviewQuotes.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.gridviewQuotes.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.FocusedCell.BackColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.FocusedRow.BackColor = System.Drawing.Color.Purple;
            this.gridviewQuotes.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(178)))), ((int)(((byte)(50)))), ((int)(((byte)(178)))));
            this.gridviewQuotes.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.FooterPanel.BackColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.FooterPanel.BorderColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.FooterPanel.ForeColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridviewQuotes.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.GroupButton.BackColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.GroupButton.BorderColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.GroupButton.ForeColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridviewQuotes.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.gridviewQuotes.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.gridviewQuotes.Appearance.GroupFooter.ForeColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridviewQuotes.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.GroupPanel.BackColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridviewQuotes.Appearance.GroupPanel.ForeColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.GroupPanel.Options.UseFont = true;
            this.gridviewQuotes.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.GroupRow.BackColor = System.Drawing.Color.Gray;
            this.gridviewQuotes.Appearance.GroupRow.ForeColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.HeaderPanel.BackColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridviewQuotes.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridviewQuotes.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridviewQuotes.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
            this.gridviewQuotes.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridviewQuotes.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.HorzLine.BackColor = System.Drawing.Color.Yellow;
            this.gridviewQuotes.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.Preview.BackColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.Preview.ForeColor = System.Drawing.Color.Purple;
            this.gridviewQuotes.Appearance.Preview.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.Preview.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.Row.BackColor = System.Drawing.Color.Black;
            this.gridviewQuotes.Appearance.Row.ForeColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.Row.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.Row.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(10)))), ((int)(((byte)(138)))));
            this.gridviewQuotes.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gridviewQuotes.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridviewQuotes.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.TopNewRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gridviewQuotes.Appearance.TopNewRow.Options.UseForeColor = true;
            this.gridviewQuotes.Appearance.VertLine.BackColor = System.Drawing.Color.Yellow;
            this.gridviewQuotes.Appearance.VertLine.Options.UseBackColor = true;
            this.gridviewQuotes.GridControl = this.gridQuotes;
            this.gridviewQuotes.Name = "gridviewQuotes";
            this.gridviewQuotes.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridviewQuotes.OptionsBehavior.Editable = false;
            this.gridviewQuotes.OptionsDetail.ShowDetailTabs = false;
            this.gridviewQuotes.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridviewQuotes.OptionsFilter.AllowMRUFilterList = false;
            this.gridviewQuotes.OptionsSelection.InvertSelection = true;
            this.gridviewQuotes.OptionsView.ShowAutoFilterRow = true;
            this.gridviewQuotes.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewQuotes.OptionsView.ShowIndicator = false;
            this.gridviewQuotes.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewQuotes.PaintStyleName = "Skin";
            this.gridviewQuotes.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridviewQuotes_RowCellStyle);
            this.gridviewQuotes.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridviewQuotes_PopupMenuShowing);
            this.gridviewQuotes.MouseDown += new MouseEventHandler(this.gridviewQuotes_MouseDown);
            this.gridviewQuotes.DoubleClick += new EventHandler(this.gridviewQuotes_DoubleClick);
            // 
            // btnOneClickOrderBuy
            // 
            this.btnOneClickOrderBuy.Name = "btnOneClickOrderBuy";
            // 
            // btnOneClickOrderSell
            // 
            this.btnOneClickOrderSell.Name = "btnOneClickOrderSell";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.statusBar});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiAddStrike});
            this.barManager1.MaxItemId = 2;
            this.barManager1.StatusBar = this.statusBar;
            // 
            // statusBar
            // 
            this.statusBar.BarName = "Status bar";
            this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddStrike)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = "Status bar";
            this.statusBar.Visible = false;
            // 
            // bbiAddStrike
            // 
            this.bbiAddStrike.Caption = "Add Strike";
            this.bbiAddStrike.Description = "Add a Strike";
            this.bbiAddStrike.Glyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.style_edit;
            this.bbiAddStrike.Id = 1;
            this.bbiAddStrike.LargeGlyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.style_edit;
            this.bbiAddStrike.Name = "bbiAddStrike";
            this.bbiAddStrike.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiAddStrike.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddStrike_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(655, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 371);
            this.barDockControlBottom.Size = new System.Drawing.Size(655, 27);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 371);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(655, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 371);
            // 
            // QuoteControlOptionSpreadsSplits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridQuotes);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "QuoteControlOptionSpreadsSplits";
            this.Size = new System.Drawing.Size(655, 398);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.QuoteControl_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.QuoteControl_DragEnter);
            this.DragLeave += new System.EventHandler(this.QuoteControl_DragLeave);
            ((System.ComponentModel.ISupportInitialize)(this.gridQuotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewQuotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOneClickOrderBuy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOneClickOrderSell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
