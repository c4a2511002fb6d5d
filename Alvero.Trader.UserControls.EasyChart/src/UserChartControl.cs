/*
 * Hosts a financial chart for one symbol, with a toolbar under it, and switches between end-of-day
 * (historical) and tick (live) data, layering drawing objects, open-order lines and a last-trade
 * line on top through an object manager. Setup runs in a fixed order: IniUserControl builds the
 * components and applies the settings defaults, then IniChart wires the object manager, trade bus
 * and shared-manager events, and the Closing handler takes them down again. A symbol load goes
 * through the UpdateChart overloads: resolve the data mode, optionally apply that mode's chart
 * defaults, wrap a new end-of-day or tick manager in a MemoryDataManager, then bind it with
 * LoadDataManager. Trade and refresh events from the shared managers queue their chart work to the
 * UI thread with BeginInvoke. The fields chartDataType, tickdata, currentRenderType, loaded and
 * firstInstrument are shared by these paths and are saved and restored with the layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;

using Easychart.Finance;
using Easychart.Finance.Win;
using Easychart.Finance.Objects;
using Easychart.Finance.DataProvider;
using Easychart.Finance.DataClient;

using Alvero.Trader.Shared;
using Alvero.Trader.Shared.Chart;
using Alvero.Trader.Managers;
using Alvero.Trader.UserControls.Base;
using Alvero.Providers;
using Alvero.Trader.Data;
using DevExpress.XtraEditors;

using Retlang;
using DevExpress.XtraTreeList.Nodes;

namespace Alvero.Trader.UserControls.EasyChart
{
    /// <summary>
    /// All chart work goes through chartControl; sizeTool is the toolbar bound to the same chart,
    /// and it raises the connect, properties and show-orders events handled below.
    /// </summary>
    public class UserChartControl : UserControlBase
    {
		#region external variables

        /// <summary>
        /// Drawing-object layer over chartControl, created in IniChart and set to null in the
        /// Closing handler. It holds the user's drawings as well as the order lines and last-trade
        /// line that this class adds. Most methods use it without a null check, so IniChart must
        /// have run first.
        /// </summary>
        private ObjectManager Manager;

		private DataClientBase DataClient;
        /// <summary>
        /// In-memory data manager that LoadDataManager binds to the chart. Each load replaces it
        /// with a new one that wraps either an end-of-day or a tick manager, and the refresh
        /// handlers check which inner type it wraps to decide whether an event reloads the chart.
        /// </summary>
        private MemoryDataManager mymanager;

        /// <summary>
        /// Bus that delivers single trades. It exists from IniChart, or from a toolbar connect,
        /// until a toolbar disconnect or closing, and is null outside that span.
        /// </summary>
        private IProcessBus tradeBus;
      
        /// <summary>
        /// Window title in the form "name [cycle base repeat]", rebuilt when the cycle or the
        /// symbol changes and raised to the host.
        /// </summary>
        private string title;
        /// <summary>
        /// Object whose drag last began; it is null when that object is not an order line. The
        /// cancel/replace handler uses it to clear the editing flag that was set when the drag
        /// ended.
        /// </summary>
        private OrderLineObject startEditOrder = null;

        /// <summary>
        /// Render type to restore when the chart leaves a tick cycle, because tick cycles force a
        /// line rendering. BeforeCycleChange and the mode logic in UpdateChart keep it current.
        /// </summary>
        private StockRenderType currentRenderType;
        /// <summary>
        /// Render type from the settings for the active mode. LoadChartDefaults and the LoadXChart2
        /// methods fall back to it for cycles other than the mode's base cycle, and it is saved and
        /// restored with the layout.
        /// </summary>
        private StockRenderType defaultStockRenderType = StockRenderType.Bar;
        
        /// <summary>
        /// Earlier line styles passed to the line-detail dialog for comparison with the current
        /// ones. It starts empty.
        /// </summary>
        private ArrayList oldLineDetail = new ArrayList();
        /// <summary>
        /// Drag payload accepted by DragEnter and consumed by DragDrop. DragLeave and a rejected
        /// drag set it back to null, so a drop without an accepted enter does nothing.
        /// </summary>
        DragObjectClass dragObject = null;

        private System.Windows.Forms.ImageList imagelist;

        private Easychart.Finance.Win.SizeToolControl sizeTool;
        private Easychart.Finance.Win.ChartWinControl chartControl;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Instrument display name used in the title. It keeps its last value when a symbol lookup
        /// fails.
        /// </summary>
        private string instrumentName = "";
        private bool showOrders = false;
        private bool showLastTrade = false;

        /// <summary>
        /// Marks a layout restored from a file. SavePropertiesToFile stores true, LoadProperties
        /// reads it and then sets it back to false at its end, and dropping a symbol also resets
        /// it. While it is true, UpdateChartSymbol2 keeps the current cycle instead of applying the
        /// settings cycle.
        /// </summary>
        private bool loaded = false;
        /// <summary>
        /// In Both mode, true selects the live tick path and false the historical path. It is set
        /// from the LiveData setting, from a loaded ChartDataType, or from the saved value itself.
        /// </summary>
        private bool tickdata = false;

        /// <summary>
        /// True until a symbol is loaded through UpdateChart(string), restored from a file, or F8
        /// is pressed. While it is true, the next UpdateChart(string) also applies that mode's
        /// chart defaults.
        /// </summary>
        private bool firstInstrument = true;

        /// <summary>
        /// Data mode. Both leaves the choice to load time, and each load in UpdateChart(string,
        /// ChartDataType, int) that resolves to Historical or Live overwrites the field with that
        /// value.
        /// </summary>
        private ChartDataType chartDataType = ChartDataType.Both;
        #endregion

        #region inherited

        public override ControlTypes ControlType
        {
            get { return ControlTypes.Chart; }
        } 

        public override string Description
        {
            get { return "Chart control with Drawing Object Library"; }
        }

        public override string FriendlyName
        {
            get{return "Chart";}
        }

        public override string MenuGroup
        {
            get{return "Charts";}
        }

        public override string Namespace
        {
            // Reads the runtime type, so a derived control reports its own namespace.
            get { return this.GetType().Namespace; } 
        }

        public override string FullName
        {
            get { return this.GetType().FullName; }
        }

        public override string ImageKey
        {
            get
            {
                return "Charts";
            }
        }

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

        public System.Windows.Forms.ImageList Imagelist
        {
            get { return imagelist; }
            set { imagelist = value; }
        }
       
        private ToolStripMenuItem ChartObjects
        {
            get
            {
                // Builds a new menu on every read, with one item per object currently held by
                // Manager. Each item carries its object in Tag so ActiveDrawObject can select it
                // on click. With no Manager the menu is empty.
                ToolStripMenuItem top = new ToolStripMenuItem("Chart Objects");
                top.Name = "chartObjects";
                if (Manager != null)
                {
                    foreach (BaseObject o in Manager.Objects)
                    {
                        ToolStripMenuItem newmenu = new ToolStripMenuItem();
                        newmenu.Text = o.Name;
                        if (o.ObjectType != null)
                        {
                            // The icon comes from the shared draw-tool image list, keyed by the
                            // object type's Icon. Objects without a type get a text-only item.
                            newmenu.Image = ChartManager.ilDraw.Images[o.ObjectType.Icon];
                            newmenu.ToolTipText = o.ObjectType.Name;
                        }
                        newmenu.ImageScaling = ToolStripItemImageScaling.None;
                        newmenu.Tag = o;
                        newmenu.Click += new EventHandler(ActiveDrawObject);
                        top.DropDownItems.Add(newmenu);
                    }
                }
                return top;
            }
        }
        #endregion

        #region Constructors

        public UserChartControl()
            : base()
        {
            // The control name is taken from the ID that the base class provides.
            this.Name = ID;
        }

        public UserChartControl(ChartDataType chartDataType)
            : this()
        {
            // The parameterless constructor leaves the mode at Both, so the settings or the saved
            // state choose between historical and live data.
            this.chartDataType = chartDataType;
        }

        #endregion

        #region IBaseTemplateControl members

        public override void IniUserControl()
        {
            // The order below matters. chartControl and sizeTool exist only after
            // InitializeComponent, so the cycle-change handlers, InitializeChart,
            // ApplyChartDefault and IniChart all have to follow that call.
            base.IniUserControl();
            
            // Plugins are loaded before the chart is created. The change watcher later refreshes
            // the chart, which is why the Closing handler detaches it.
            PluginManager.Load(PathSettings.ChartPlugins);
            PluginManager.OnPluginChanged += new FileSystemEventHandler(OnPluginChange);

            Closing += new EventHandler<EventArgs>(UserChartControl_Closing);

            // Creates chartControl and sizeTool; every step after this uses them.
            InitializeComponent();

            // Set up events
            chartControl.BeforeCycleChange += new System.EventHandler(this.chartControl_BeforeCycleChange);
            chartControl.AfterCycleChange += new System.EventHandler(this.chartControl_AfterCycleChange);
            
            InitializeChart();
            // Replaces the intraday information set by InitializeComponent with one that has no
            // time periods and a TimeZone of 2.
            ExchangeIntraday t = new ExchangeIntraday();
            t.TimePeriods = new TimePeriod[0];
            t.TimeZone = 2;
            chartControl.IntradayInfo = t;

            chartControl.AllowDrop = true;
            // Passing true lets the mode's settings also set the starting cycle base and repeat.
            ApplyChartDefault(true);

            // Wiring runs last because the object manager and the trade bus need the fully
            // configured chart.
            IniChart();
        }

        void UserChartControl_Closing(object sender, EventArgs e)
        {
            // Teardown mirrors IniChart and IniUserControl. Because of the empty catch, an
            // exception at any step skips every later step, but chartControl is still set to null
            // afterwards.
            try
            {
                // Removing with a new delegate instance works because delegates compare equal when
                // they share the same target and method.
                PluginManager.OnPluginChanged -= new FileSystemEventHandler(OnPluginChange);
                chartControl.BeforeCycleChange -= new System.EventHandler(this.chartControl_BeforeCycleChange);
                chartControl.AfterCycleChange -= new System.EventHandler(this.chartControl_AfterCycleChange);
                chartControl.OnDrawMenuEvent -= new UserDrawControlEventDelegate(chartControl_OnDrawMenuEvent);
                sizeTool.OnChartConnectEvent -= new UserChartConnectEventDelegate(sizeTool_OnChartConnectEvent);
                sizeTool.OnChartPropertiesEvent -= new UserChartPropertiesShow(sizeTool_OnChartPropertiesEvent);
                chartControl.Dispose();
                Manager.AfterCreateStart -= new ObjectEventHandler(Manager_AfterCreateStart);
                Manager.Clear();
                Manager.Delete();
                Manager = null;
                // The null-conditional stop handles a bus that a toolbar disconnect already
                // removed.
                tradeBus?.Stop();
                tradeBus = null;
                // The static managers keep this control reachable through these handlers, so
                // detaching them ends updates to a closed chart.
                BarTickManager.RemoveSubscribedControl(ID);
                BarTickManager.RefreshTrades -= new EventHandler<TradeListEventArgs>(OnRefreshTrades);
                BarTickManager.RefreshQuote -= new EventHandler<FullQuoteEventArgs>(OnRefreshQuote);
                BarTickManager.UpdateFinished -= new EventHandler<UpdateEventArgs>(BarTickManager_UpdateFinished);
                OrderManager.OrdersChanged -= new EventHandler<EventArgs>(OnOrderChanged);
                mymanager?.Destroy();
                mymanager = null;
            }
            catch
            {
            }
            chartControl = null;
        }

        private void InitializeChart()
        {
            // Copies the global chart settings onto the chart and toolbar. The casts map the
            // shared setting enums onto the chart library's enums by underlying value, so both
            // sets of enums must keep matching values. ApplySettings calls this again after the
            // settings change.
            chartControl.CrossCursorMouseMode = (Easychart.Finance.MouseAction)Alvero.Trader.Shared.Chart.DefaultChartSettings.CrossCursorMouseMode;
            chartControl.ShowCrossCursor = Alvero.Trader.Shared.Chart.DefaultChartSettings.ShowCrossCursor;
            chartControl.ShowCursorLabel = Alvero.Trader.Shared.Chart.DefaultChartSettings.ShowCursorLabel;
            chartControl.LatestValueType = (Easychart.Finance.LatestValueType)Alvero.Trader.Shared.Chart.DefaultChartSettings.LatestValueType;
            chartControl.ScaleType = (Easychart.Finance.ScaleType)Alvero.Trader.Shared.Chart.DefaultChartSettings.ScaleType;
            chartControl.ShowIndicatorValues = Alvero.Trader.Shared.Chart.DefaultChartSettings.ShowIndicatorValues;
            chartControl.ShowOverlayValues = Alvero.Trader.Shared.Chart.DefaultChartSettings.ShowOverlayValues;
            chartControl.StickRenderType = (Easychart.Finance.StickRenderType)Alvero.Trader.Shared.Chart.DefaultChartSettings.StickRenderType;

            chartControl.StockBars = Alvero.Trader.Shared.Chart.DefaultChartSettings.StockBars;
            // Keeps the toolbar's bar count equal to the chart's, because data loads take their
            // bar count from sizeTool.DefaultBars.
            sizeTool.DefaultBars = Alvero.Trader.Shared.Chart.DefaultChartSettings.StockBars;
            sizeTool.ZoomFactor = Alvero.Trader.Shared.Chart.DefaultChartSettings.ZoomFactor;

            chartControl.MouseWheelMode = (Easychart.Finance.Win.MouseWheelMode)Alvero.Trader.Shared.Chart.DefaultChartSettings.MouseWheelMode;
            chartControl.MouseZoomMode = (Easychart.Finance.Win.MouseZoomMode)Alvero.Trader.Shared.Chart.DefaultChartSettings.MouseZoomMode;

            // These flags are read later by SetCloseLine, RemoveCloseLine and OnOrderChanged.
            showLastTrade = Alvero.Trader.Shared.Chart.DefaultChartSettings.ShowTradeLine;
            showOrders = Alvero.Trader.Shared.Chart.DefaultChartSettings.ShowOrders;

        }

        private void IniChart()
        {
            // Menus are built from shared chart resources. Each draw-menu item holds an ObjectInit
            // in its Tag, which ActiveDrawTool hands to the object manager.
            chartControl.AvailableSkins = ChartManager.AvailableSkins;

            chartControl.DrawMenu = ChartManager.DrawTools(new System.EventHandler(ActiveDrawTool));
            chartControl.ChartObjectsMenu = ChartObjects;

            chartControl.OnDrawMenuEvent += new UserDrawControlEventDelegate(chartControl_OnDrawMenuEvent);    
            sizeTool.OnChartConnectEvent += new UserChartConnectEventDelegate(sizeTool_OnChartConnectEvent);
            sizeTool.ShowOrders += new EventHandler<ShowOrdersEventArgs>(sizeTool_ShowOrders);

            sizeTool.OnChartPropertiesEvent += new UserChartPropertiesShow(sizeTool_OnChartPropertiesEvent);

            // The object manager draws onto chartControl and shows selected objects in the shared
            // property grid.
            Manager = new ObjectManager(chartControl, ChartManager.ChartPropertyGrid, null);
            Manager.AfterCreateStart += new ObjectEventHandler(Manager_AfterCreateStart);
            Manager.StartDrag += new ObjectEventHandler(Manager_StartDrag);
            Manager.StopDrag += new ObjectEventHandler(Manager_StopDrag);
            
            // Reconnects the toolbar to the chart after its events are wired.
            sizeTool.ChartControl = chartControl;

            // Resets the scale type to the enum's zero value, replacing the value InitializeChart
            // copied from the settings. ApplySettings reapplies the settings value later.
            chartControl.ScaleType = default(ScaleType);

            KeyMessageFilter.AddMessageFilter(chartControl);

            chartControl.ContextMenu = null;

            // The topic selector is checked against the chart's current symbol for each message,
            // so the subscription follows later symbol changes without resubscribing.
            tradeBus = BarTickManager.TradeBusFactory.CreatePooledAndStart();
            tradeBus.Subscribe(new TopicSelector<string>(MatchAll), new OnMessage<Trade>(TradeReceived));

            // Static events on the shared managers; the Closing handler removes each of these.
            BarTickManager.RefreshTrades += new EventHandler<TradeListEventArgs>(OnRefreshTrades);
            BarTickManager.RefreshQuote += new EventHandler<FullQuoteEventArgs>(OnRefreshQuote);
            BarTickManager.UpdateFinished += new EventHandler<UpdateEventArgs>(BarTickManager_UpdateFinished);
            OrderManager.OrdersChanged += new EventHandler<EventArgs>(OnOrderChanged);
            
        }

        private void Manager_StopDrag(object sender, BaseObject Object)
        {

            // Finishes an order-line drag, where the Y of the line's first control point is the
            // new price. Other object types, and a line dropped back at its original price, do
            // nothing.
            OrderLineObject obj = Object as OrderLineObject;
            if (obj == null) return;
            double newprice = obj.ControlPoints[0].Y;
            if (newprice != obj.OrderPrice)
            {
                Side parseside = Side.Buy;
               
                Instrument instr = InstrumentManager.GetInstrument(obj.Symbol);
                if (instr == null)
                {
                    XtraMessageBox.Show("Could not find instrument in database!", "Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Rounds to the instrument's precision before the edit form sees the price. For
                // example, 101.23456 with 2 decimal places becomes 101.23.
                newprice = Math.Round(newprice, instr.DecimalPlaces);

                // Marks the line as being edited; f_CancelReplaceOrder clears this through
                // startEditOrder.
                obj.Editing = true;
                // Any side string other than "Sell" is treated as a buy.
                if (obj.Side == "Sell") parseside = Side.Sell;
                frmEditOrder f = new frmEditOrder(obj.OrderID, obj.Account, obj.Symbol, obj.Qty, newprice, parseside, obj.TriggerPrice);
                f.CancelReplaceOrder += new EventHandler(f_CancelReplaceOrder);
                // The form is modal, so the edit completes or is cancelled before this handler
                // returns.
                f.ShowDialog(this);                
            }
        }

        private void f_CancelReplaceOrder(object sender, EventArgs e)
        {
            // Clears the editing mark and rebuilds every order line from the current open orders,
            // so a dragged line goes back to the order's actual price.
            if (startEditOrder != null) startEditOrder.Editing = false;
            ShowOrdersOnChart();
        }

        private void Manager_StartDrag(object sender, BaseObject Object)
        {
            OrderLineObject obj = Object as OrderLineObject;
            // Stored even when null, so a cancel after dragging a non-order object has no line to
            // reset.
            startEditOrder = obj;
            double newprice = Object.ControlPoints[0].Y;
        }

        void sizeTool_OnChartPropertiesEvent(string showControl)
        {
            // Asks the host, through the base drag-drop event, to open the matching tool window.
            // Any other string is ignored.
            if (showControl == "DrawTools")
            {
                FireBaseDragDropEvent(new DragObjectClass(DragObjectTypes.Control, ControlTypes.DynamicDrawTools, null));
            }
            else if (showControl == "PropertyGrid")
            {
                FireBaseDragDropEvent(new DragObjectClass(DragObjectTypes.Control, ControlTypes.DynamicPropertyGrid, null));   
            }
        }

        void sizeTool_OnChartConnectEvent(bool connected)
        {
            if (connected)
            {
                // Connecting recreates the bus only if a disconnect removed it, then reloads data
                // for the current symbol. Live reloads tick data; Historical and Both reload
                // end-of-day data.
                if(tradeBus == null)
                {
                    tradeBus = BarTickManager.TradeBusFactory.CreatePooledAndStart();
                    tradeBus.Subscribe(new TopicSelector<string>(MatchAll), new OnMessage<Trade>(TradeReceived));
                }
                BarTickManager.RefreshTrades += new EventHandler<TradeListEventArgs>(OnRefreshTrades);

                switch (chartDataType)
                {
                    case ChartDataType.Live:
                        UpdateLiveChart(chartControl.Symbol);
                        break;
                    default:
                        // The chart's bar count is passed as the point count, so it reaches the
                        // end-of-day manager's constructor unless it is 0.
                        UpdateDayChart(chartControl.Symbol, chartControl.StockBars);
                        break;
                }
            }
            else
            {   
                // Disconnecting stops trades arriving both from the bus and from the refresh
                // event.
                if (tradeBus != null)
                {
                    tradeBus.Stop();
                    tradeBus = null;
                }
                BarTickManager.RefreshTrades -= new EventHandler<TradeListEventArgs>(OnRefreshTrades);
            }            
        }
                
        private void ApplyChartDefault(bool firstload)
        {
            // Applies mode-specific settings; Both uses the live block when tickdata is true. With
            // firstload false, as called from ApplySettings, the current cycle base and repeat are
            // kept and only the render type, formulas and favorites change.
            switch (chartDataType)
            {
                case ChartDataType.Historical:
                    // Both render-type fields take the settings value, so the next return from a
                    // tick cycle uses it.
                    currentRenderType = defaultStockRenderType = (StockRenderType)Alvero.Trader.Shared.Chart.DefaultChartSettings.EODChartType;
                    if (firstload) chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)Alvero.Trader.Shared.Chart.DefaultChartSettings.EODBase;
                    if (firstload) chartControl.CurrentDataCycle.Repeat = Alvero.Trader.Shared.Chart.DefaultChartSettings.EODRepeat;
                    chartControl.StockRenderType = (StockRenderType)Alvero.Trader.Shared.Chart.DefaultChartSettings.EODChartType;
                    // Default formulas are replaced only when the shared flag reports that the
                    // settings formulas changed, which keeps indicators the user has added to the
                    // chart.
                    if (StaticVariables.EODFormulasChanged) chartControl.DefaultFormulas = Alvero.Trader.Shared.Chart.DefaultChartSettings.EODDefaultFormulas; 
                    chartControl.FavoriteCycles = Alvero.Trader.Shared.Chart.DefaultChartSettings.EODFavoriteCycles;
                    chartControl.FavoriteFormulas = Alvero.Trader.Shared.Chart.DefaultChartSettings.EODFavoriteFormulas;
                    break;
                case ChartDataType.Live:
                    currentRenderType = defaultStockRenderType = (StockRenderType)Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEChartType;
                    if (firstload) chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)DefaultChartSettings.LIVEBase;
                    if (firstload) chartControl.CurrentDataCycle.Repeat = Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVERepeat;
                    chartControl.StockRenderType = (StockRenderType)Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEChartType;
                    if (StaticVariables.LiveFormulasChanged) chartControl.DefaultFormulas = Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEDefaultFormulas;
                    chartControl.FavoriteCycles = Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEFavoriteCycles;
                    chartControl.FavoriteFormulas = Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEFavoriteFormulas;
                    break;
                case ChartDataType.Both:
                    if (!tickdata)
                    {
                        currentRenderType = defaultStockRenderType = (StockRenderType)Alvero.Trader.Shared.Chart.DefaultChartSettings.EODChartType;
                        if (firstload) chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)Alvero.Trader.Shared.Chart.DefaultChartSettings.EODBase;
                        if (firstload) chartControl.CurrentDataCycle.Repeat = Alvero.Trader.Shared.Chart.DefaultChartSettings.EODRepeat;
                        chartControl.StockRenderType = (StockRenderType)Alvero.Trader.Shared.Chart.DefaultChartSettings.EODChartType;
                        if (StaticVariables.EODFormulasChanged) chartControl.DefaultFormulas = Alvero.Trader.Shared.Chart.DefaultChartSettings.EODDefaultFormulas;
                        chartControl.FavoriteCycles = Alvero.Trader.Shared.Chart.DefaultChartSettings.EODFavoriteCycles;
                        chartControl.FavoriteFormulas = Alvero.Trader.Shared.Chart.DefaultChartSettings.EODFavoriteFormulas;
                    }
                    else
                    {
                        currentRenderType = defaultStockRenderType = (StockRenderType)Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEChartType;
                        if (firstload) chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)DefaultChartSettings.LIVEBase;
                        if (firstload) chartControl.CurrentDataCycle.Repeat = Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVERepeat;
                        chartControl.StockRenderType = (StockRenderType)Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEChartType;
                        if (StaticVariables.LiveFormulasChanged) chartControl.DefaultFormulas = Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEDefaultFormulas;
                        chartControl.FavoriteCycles = Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEFavoriteCycles;
                        chartControl.FavoriteFormulas = Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEFavoriteFormulas;
                    }
                    break;

            }


            // Set again here so ApplySettings picks up changed display flags.
            showLastTrade = Alvero.Trader.Shared.Chart.DefaultChartSettings.ShowTradeLine;
            showOrders = Alvero.Trader.Shared.Chart.DefaultChartSettings.ShowOrders;
        }
        #endregion



        //Supporting
        public void SetDefaultFormulas(string defaultFormulas)
        {
            // Appends the text exactly as given, with no separator, so callers must include the
            // ';' or '#' that the pane format needs.
            chartControl.DefaultFormulas += defaultFormulas;
        }

        public void DrawLabels(string scan, ArrayList dpAL, bool clearlabels)
        {
            // Clearing removes every object held by Manager, including order lines and the
            // last-trade line, not only earlier labels.
            if (clearlabels) Manager.Objects.Clear();
            if (dpAL != null)
            {
                foreach (DataPacket dp in dpAL)
                {
                    LabelObject obj = new LabelObject();
                    // Each packet gets one label at its date and open price. InObject receives
                    // truncated integers, and the control point is then overwritten with the exact
                    // values. A null list adds nothing.
                    obj.InObject((int)dp.DoubleDate, (int)dp.Open);
                    obj.ControlPoints[0].X = dp.DoubleDate;
                    obj.ControlPoints[0].Y = dp.Open;
                    obj.Text = scan;
                    obj.BackBrush.Color = Color.LightGray;
                    obj.RoundWidth = 2;
                    obj.ShadowWidth = 2;
                    obj.StickAlignment = StickAlignment.Bottom;
                    obj.StickHeight = 10;
                    Manager.Objects.Add(obj);
                }
            }
        }

        private void chartControl_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts only tree-list-node drags and reads the payload from the node's Tag,
            // stopping the loop at that format. With no such format, dragObject stays null and the
            // effect is left unchanged.
            dragObject = null;
            string[] formats = e.Data.GetFormats();
            foreach (string format in formats)
            {
                if (format.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
                {
                    DragObjectClass dm = (DragObjectClass)((TreeListNode)e.Data.GetData(format)).Tag;
                    switch (dm.DragObjectType)
                    {
                        case DragObjectTypes.Control:
                        case DragObjectTypes.DrawToolbox:
                        case DragObjectTypes.Indicator:
                        case DragObjectTypes.Symbol:
                        case DragObjectTypes.Overlay:
                        case DragObjectTypes.ScanSystem:
                            dragObject = dm;
                            // Copy tells the drag source that the drop is allowed. Every other
                            // payload type gets None, so no drop follows for it.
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

        private void chartControl_DragDrop(object sender, DragEventArgs e)
        {
            if (dragObject != null)
            {

                // Dispatches on the payload type; Control and unrecognized types go to the host
                // through the base event.
                switch (dragObject.DragObjectType)
                {
                    case DragObjectTypes.Control:
                        FireBaseDragDropEvent(dragObject);
                        break;
                    case DragObjectTypes.Symbol:
                        // A new symbol resets the restored-layout flag and subscribes this
                        // control's ID to the symbol before the chart loads it.
                        loaded = false;
         
                        BarTickManager.SubscribeControlSymbols(ID, ((Instrument)dragObject.DragObject).Symbol);
                        UpdateChart(((Instrument)dragObject.DragObject).Symbol);
                        break;
                    case DragObjectTypes.Indicator:
                        // Indicators, overlays and scan systems all open the same parameter
                        // dialog, using the payload's text as the formula name.
                        ShowIndicator(dragObject.DragObject.ToString());
                        break;
                    case DragObjectTypes.Overlay:
                        ShowIndicator(dragObject.DragObject.ToString());
                        break;
                    case DragObjectTypes.ScanSystem:
                        ShowIndicator(dragObject.DragObject.ToString());
                        break;
                    case DragObjectTypes.DrawToolbox:
                        // Arms the dropped tool, so the next drawing made on the chart uses it.
                        ActiveDrawTool2((ObjectInit) dragObject.DragObject, e.X, e.Y);
                        break;
                    default:
                        FireBaseDragDropEvent(dragObject);
                        break;
                }
            }
   
        }

        private void chartControl_DragLeave(object sender, EventArgs e)
        {
            dragObject = null;
        }

        private void ShowIndicator(string dropObj)
        {
            // Collects the pane names with everything up to the first '.' removed. "X.MAIN" gives
            // "MAIN", and a name without '.' is kept whole because IndexOf returns -1 and
            // Substring(0) returns the full string.
            int pane = chartControl.AreaCount;
            AreaCollection ac = chartControl.Areas;
            ArrayList panenames = new ArrayList();
            foreach (FormulaArea fa in chartControl.Areas)
            {
                panenames.Add(fa.Name.Substring(fa.Name.IndexOf('.') + 1));
            }

            FormulaBase fbase = FormulaBase.GetFormulaByName(dropObj);
            frmParams f = new frmParams(FormulaBase.GetFormulaByName(dropObj), panenames);
            // The dialog's callback edits DefaultFormulas. The dialog is modal, so the change is
            // applied before ShowIndicator returns.
            f.OnIndicatorSet += new IndicatorFormEventDelegate(f_OnIndicatorSet);
            
            f.ShowDialog();
        }      

        private void f_OnIndicatorSet(string formulabase, int pane, string linestyle, System.Drawing.Color linecolor, int linewidth)
        {
            // DefaultFormulas separates panes with ';' and the formulas within a pane with '#'. A
            // pane index past the last pane appends a new pane; otherwise the formula joins that
            // pane. For formula "RSI" with "MAIN#;VOLMA", pane 1 gives "MAIN#;VOLMA#RSI" and pane
            // 2 gives "MAIN#;VOLMA;RSI".
            string[] dformulas = chartControl.DefaultFormulas.Split(new char[] { ';' });
            string newstr = "";
            
            int count = dformulas.Length;
            if (count - 1 < pane)
            {
                //add as new
                chartControl.DefaultFormulas = chartControl.DefaultFormulas + ";" + formulabase;
            }
            else
            {
                //add to panel
                int counter = 0;
                foreach (string form in dformulas)
                {
                    if (counter == pane)
                    {
                        // The rebuild adds ';' after every pane, so the trailing one is cut off
                        // below.
                        newstr = newstr + form + "#" + formulabase + ";";
                    }
                    else
                    {
                        newstr = newstr + form + ";";
                    }
                    counter++;
                }
                chartControl.DefaultFormulas = newstr.Substring(0, newstr.Length - 1);
            }

            // Rebuilds the chart from the new formula string.
            chartControl.NeedRefresh();
        }

        private void ShowLineDetail()
        {
            // Shows the stored list next to the current line widths and pens read from the chart's
            // areas.
            frmLineDetail f = new frmLineDetail(this.oldLineDetail, this.GetLineDetails(chartControl.Chart.Areas));
            f.ShowDialog();
        }

        private ArrayList GetLineDetails(AreaCollection ac)
        {
            // One entry per line, indexed by area and by position within that area. The inner
            // index restarts at 0 for each area, so areas with two lines and one line give (0,0),
            // (0,1), (1,0).
            ArrayList coll = new ArrayList();
            int ac_count = 0;
            int lc_count = 0;
            foreach (FormulaArea area in ac)
            {
                foreach (FormulaData line in area.FormulaDataArray)
                {
                    coll.Add(new LineDetail(ac_count, lc_count, line.LineWidth, line.LinePen));
                    lc_count++;
                }
                ac_count++;
                lc_count = 0;
            }
            return coll;
        }

        /// <summary>
        /// Drags carrying an instrument load its data; a null or other drag object is ignored.
        /// </summary>
        public override void LoadData(DragObjectClass dragObject)
        {
            // Goes through UpdateChart(string), so a different symbol clears the drawing objects,
            // and only the first instrument loaded applies the chart defaults.
            if (dragObject == null) return;
            if (dragObject.DragObject is Instrument) UpdateChart(((Instrument)dragObject.DragObject).Symbol);
        }

        public override void ApplySettings()
        {
            // Reapplies the settings without changing the current cycle, removes the last-trade
            // line if it is now turned off, then reruns the cycle-change logic to restore the
            // render type and title.
            InitializeChart();
            ApplyChartDefault(false);
            RemoveCloseLine();
            chartControl_AfterCycleChange(null, null);
            base.ApplySettings();
        }

        public override void UpdateInstrument(Instrument instrument)
        {
            // Loads without defaults and, unlike UpdateChart(string), without clearing drawing
            // objects or changing firstInstrument.
            UpdateChart(instrument.Symbol, false);
        }

        // EASY CHART SPECIFIC
        #region chart update symbol

        public void UpdateChart(string symbol)
        {
            // Drawing objects belong to a symbol, so a symbol change clears them together with the
            // order and last-trade lines; reloading the same symbol keeps them. Only the first
            // call passes true for loading defaults.
            if (chartControl.Symbol != symbol) Manager.Clear();
            UpdateChart(symbol, firstInstrument);
            firstInstrument = false;

        }
        public void UpdateChart(string symbol, bool loadDefaults)
        {
            // Zero points lets the data managers use their own default size.
            UpdateChart(symbol, loadDefaults, 0);
        }

        public void UpdateChart(string symbol, bool loadDefaults, int points)
        {
            // This local shadows the field, which is read through this. Both is resolved to
            // Historical or Live here, before loading.
            ChartDataType chartDataType = ChartDataType.Both;
            switch (this.chartDataType)
            {
                case ChartDataType.Historical:
                    chartDataType = ChartDataType.Historical;
                    currentRenderType = chartControl.StockRenderType;
                    break;
                case ChartDataType.Live:
                    chartDataType = ChartDataType.Live;
                    // Tick cycles force a line rendering, so the current render type is remembered
                    // only for other cycles.
                    if (chartControl.CurrentDataCycle.CycleBase != DataCycleBase.Tick)
                    {
                        currentRenderType = chartControl.StockRenderType;
                    }
                    break;
                case ChartDataType.Both:
                    // With defaults, the LiveData setting chooses the path: 0 means historical, 1
                    // means live, and any other value keeps the current tickdata.
                    if (loadDefaults)
                    {
                        if (DefaultChartSettings.LiveData == 0) tickdata = false;
                        if (DefaultChartSettings.LiveData == 1) tickdata = true;
                    }
                    if (!tickdata)
                    {
                        chartDataType = ChartDataType.Historical;
                    }
                    else
                    {
                        chartDataType = ChartDataType.Live;
                    }
                    break;
                default:
                    break;
            }
            UpdateChart(symbol, chartDataType, loadDefaults, points);
        }

        public void UpdateChart(string symbol, ChartDataType cdt, bool loadDefaults, int points)
        {
            // Defaults run first so the data manager built next uses the cycle and favorites they
            // set. The Y axis is rescaled once the data is bound.
            if (loadDefaults)
            {
                LoadChartDefaults(cdt);
            }
            UpdateChart(symbol, cdt, points);
            chartControl.AutoScaleAxisY();
        }

        public void UpdateChart(string symbol, ChartDataType cdt, int points)
        {
            Instrument instr;
            // Both loads no data here; only the instrument name, title and render type are
            // refreshed.
            switch (cdt)
            {
                case ChartDataType.Historical:
                    // Overwrites the field, so later reloads from the toolbar or from update
                    // events follow this mode.
                    chartDataType = ChartDataType.Historical;
                    sizeTool.DisableEnableConnectButton(true);
                    UpdateDayChart(symbol, points);
                    break;
                case ChartDataType.Live:
                    chartDataType = ChartDataType.Live;
                    sizeTool.DisableEnableConnectButton(true);
                    UpdateLiveChart(symbol, points);
                    break;
                case ChartDataType.Both:
                    break;
            }
            instr = InstrumentManager.GetInstrument(symbol);
            // Keeps the previous name when the symbol is not known.
            if (instr != null) instrumentName = instr.Name;           
            // Reapplies the render type for the current cycle and raises the new title.
            chartControl_AfterCycleChange(null, null);
            Refresh();
        }

        private void UpdateDayChart(string symbol, int points)
        {

            // With points 0 the end-of-day manager uses its own default size; otherwise points
            // goes to its constructor. The number of bars shown comes from the toolbar, not from
            // points.
            if (mymanager != null)
            {
                mymanager = null;
            }
            if (points == 0)
            {
                mymanager = new MemoryDataManager(new EODDataManager());
            }
            else
            {
                mymanager = new MemoryDataManager(new EODDataManager(points));
            }
            LoadDataManager(symbol, chartControl.CurrentDataCycle, sizeTool.DefaultBars);
        }

        private void UpdateLiveChart(string symbol)
        {
            if (mymanager != null)
            {
                mymanager = null;
            }
            // Uses the configured live point count.
            UpdateLiveChart(symbol, DefaultChartSettings.LiveCount);
        }

        private void UpdateLiveChart(string symbol, int points)
        {

            if (mymanager != null)
            {
                mymanager = null;
            }
            // A value of 0 falls back to the configured count. The tick manager's base cycle is
            // the first favorite cycle, so "DAY1;WEEK1;WEEK2" gives "DAY1".
            if (points == 0) points = DefaultChartSettings.LiveCount;
            DataCycle baseCycle = DataCycle.Parse(chartControl.FavoriteCycles.Split(new Char[] { ';' })[0]);
            mymanager = new MemoryDataManager(new TickDataManager(points, baseCycle));
            LoadDataManager(symbol, chartControl.CurrentDataCycle, sizeTool.DefaultBars);
        }

        private void SetupChartDefault(ChartDataType cdt)
        {
            // Unconditional counterpart of ApplyChartDefault: the cycle, render type, formulas and
            // favorites are all overwritten from the settings for the given mode. Both changes
            // nothing.
            switch (cdt)
            {
                case ChartDataType.Historical:
                    defaultStockRenderType = (StockRenderType)DefaultChartSettings.EODChartType;
                    chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)DefaultChartSettings.EODBase;
                    chartControl.CurrentDataCycle.Repeat = DefaultChartSettings.EODRepeat;
                    chartControl.StockRenderType = (StockRenderType)DefaultChartSettings.EODChartType;
                    chartControl.DefaultFormulas = DefaultChartSettings.EODDefaultFormulas;
                    chartControl.FavoriteCycles = DefaultChartSettings.EODFavoriteCycles;
                    chartControl.FavoriteFormulas = DefaultChartSettings.EODFavoriteFormulas;
                    break;
                case ChartDataType.Live:
                    defaultStockRenderType = (StockRenderType)DefaultChartSettings.LIVEChartType;
                    chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)DefaultChartSettings.LIVEBase;
                    chartControl.CurrentDataCycle.Repeat = DefaultChartSettings.LIVERepeat;
                    chartControl.StockRenderType = (StockRenderType)DefaultChartSettings.LIVEChartType;
                    chartControl.DefaultFormulas = DefaultChartSettings.LIVEDefaultFormulas;
                    chartControl.FavoriteCycles = DefaultChartSettings.LIVEFavoriteCycles;
                    chartControl.FavoriteFormulas = DefaultChartSettings.LIVEFavoriteFormulas;                    
                    break;
            }
        }

        private void LoadChartDefaults(ChartDataType cdt)
        {
            // Switches the chart between modes while keeping the user's own choices. The price
            // label, favorite cycles and default formulas are replaced only when they are empty or
            // still equal to the other mode's defaults. For example, favorites equal to the live
            // defaults become the end-of-day defaults when Historical is loaded.
            switch (cdt)
            {
                case ChartDataType.Historical:
                    if (chartControl.PriceLabelFormat == "" || chartControl.PriceLabelFormat == null ||
                        chartControl.PriceLabelFormat == "O:{OPEN} H:{HIGH} L:{LOW} C:{CLOSE} Chg:{CHANGE}")
                    {
                        chartControl.PriceLabelFormat = "O:{OPEN} H:{HIGH} L:{LOW} C:{CLOSE} Chg:{CHANGE} DY:{DY} EY:{EY} PE:{PE}";
                        chartControl.DefaultFormulas = DefaultChartSettings.EODDefaultFormulas;
                    }
                    if (chartControl.FavoriteCycles == "" || chartControl.FavoriteCycles == null ||
                        chartControl.FavoriteCycles == DefaultChartSettings.LIVEFavoriteCycles)
                    {
                        chartControl.FavoriteCycles = DefaultChartSettings.EODFavoriteCycles;
                        chartControl.DefaultFormulas = DefaultChartSettings.EODDefaultFormulas;
                    }
                    // A daily cycle takes the end-of-day render type and formulas directly.
                    if (chartControl.CurrentDataCycle.CycleBase == DataCycleBase.Day)
                    {
                        chartControl.StockRenderType = (StockRenderType)DefaultChartSettings.EODChartType;
                        chartControl.DefaultFormulas = DefaultChartSettings.EODDefaultFormulas;
                    }
                    else
                    {
                        // Any base other than Day, Week, Month, Year, AnyTime or Aggregate is
                        // reset to the settings' end-of-day base and repeat, and the render type
                        // falls back to that mode's default.
                        if (chartControl.CurrentDataCycle.CycleBase != DataCycleBase.Day && chartControl.CurrentDataCycle.CycleBase != DataCycleBase.Week &&
                            chartControl.CurrentDataCycle.CycleBase != DataCycleBase.Month && chartControl.CurrentDataCycle.CycleBase != DataCycleBase.Year &&
                            chartControl.CurrentDataCycle.CycleBase != DataCycleBase.AnyTime && chartControl.CurrentDataCycle.CycleBase != DataCycleBase.Aggregate)
                        {
                            chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)DefaultChartSettings.EODBase;
                            chartControl.CurrentDataCycle.Repeat = DefaultChartSettings.EODRepeat;
                            defaultStockRenderType = (StockRenderType)DefaultChartSettings.EODChartType;
                        }
                        chartControl.StockRenderType = defaultStockRenderType;
                    }
                    break;
                case ChartDataType.Live:
                    if (chartControl.PriceLabelFormat == "" || chartControl.PriceLabelFormat == null ||
                        chartControl.PriceLabelFormat == "O:{OPEN} H:{HIGH} L:{LOW} C:{CLOSE} Chg:{CHANGE} DY:{DY} EY:{EY} PE:{PE}")
                    {
                        chartControl.PriceLabelFormat = "O:{OPEN} H:{HIGH} L:{LOW} C:{CLOSE} Chg:{CHANGE}";
                        chartControl.DefaultFormulas = DefaultChartSettings.LIVEDefaultFormulas;
                    }
                    if (chartControl.FavoriteCycles == "" || chartControl.FavoriteCycles == null ||
                       chartControl.FavoriteCycles == DefaultChartSettings.EODFavoriteCycles)
                    {
                        chartControl.FavoriteCycles = DefaultChartSettings.LIVEFavoriteCycles;
                        chartControl.DefaultFormulas = DefaultChartSettings.LIVEDefaultFormulas;
                    }
                    // Tick data is drawn as a line; other cycles use the default render type.
                    if (chartControl.CurrentDataCycle.CycleBase == DataCycleBase.Tick)
                    {
                        chartControl.StockRenderType = StockRenderType.Line;
                    }
                    else
                    {
                        // Any cycle base whose enum value is at or above Day is reset to the live
                        // settings' base and repeat.
                        if (chartControl.CurrentDataCycle.CycleBase >= DataCycleBase.Day)
                        {
                            chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)DefaultChartSettings.LIVEBase;
                            chartControl.CurrentDataCycle.Repeat = DefaultChartSettings.LIVERepeat;
                            defaultStockRenderType = (StockRenderType)DefaultChartSettings.LIVEChartType;
                        }
                        chartControl.StockRenderType = defaultStockRenderType;

                    }
                    break;   
            }

        }        

        private void chartControl_BeforeCycleChange(object sender, System.EventArgs e)
        {
            // Saves the render type before the cycle changes, except on a tick cycle, where the
            // chart shows the forced line.
            if (chartControl.CurrentDataCycle.CycleBase != DataCycleBase.Tick)
            {
                currentRenderType = chartControl.StockRenderType;
            }
        }

        private void chartControl_AfterCycleChange(object sender, System.EventArgs e)
        {
            // Tick cycles force a line, and leaving them restores the saved type. Other code also
            // calls this directly with null arguments just to refresh the render type and title.
            if (chartControl.CurrentDataCycle.CycleBase == DataCycleBase.Tick)
            {
                chartControl.StockRenderType = StockRenderType.Line;
            }
            else
            {
                chartControl.StockRenderType = currentRenderType;
            }
            // Joins the instrument name, the cycle base's enum name and the repeat, for example
            // "Foo [Day 1]", and raises the result so the host can update its caption.
            title = instrumentName + " [" + chartControl.CurrentDataCycle.CycleBase.ToString() + " " + chartControl.CurrentDataCycle.Repeat.ToString() + "]";
            FireActionRequestEvent(ControlActions.UpdateTitle, title);
        }


        private string LoadDataManager(string DefaultSymbol, DataCycle DefaultCycle, int DefaultBars)
        {
            // Binds mymanager, the symbol, the bar count (on both the chart and the toolbar) and
            // the cycle. An empty symbol binds nothing and returns "" unchanged.
            if (DefaultSymbol != "")
            {
                chartControl.DataManager = mymanager;
                chartControl.Symbol = DefaultSymbol;
                chartControl.StockBars = DefaultBars;
                sizeTool.DefaultBars = DefaultBars;
                chartControl.CurrentDataCycle = DefaultCycle;
                chartControl.AdjustData = true;
            }
            return DefaultSymbol;
        }

        #endregion

        private string LoadDataManager(DataManagerBase dmb, string DefaultSymbol, DataCycle DefaultCycle, int DefaultBars)
        {
            // Same binding as above, but with a data manager supplied by the caller instead of
            // mymanager.
            if (DefaultSymbol != "")
            {
                chartControl.DataManager = dmb;
                chartControl.Symbol = DefaultSymbol;
                chartControl.StockBars = DefaultBars;
                sizeTool.DefaultBars = DefaultBars;
                chartControl.CurrentDataCycle = DefaultCycle;
                chartControl.AdjustData = true;
            }
            return DefaultSymbol;
        }
      


        // REFRESH, UPDATE
        #region refresh update
  
        private void BarTickManager_UpdateFinished(object sender, UpdateEventArgs e)
        {
            // Acts only when raised off the UI thread. It then queues a reload with BeginInvoke
            // when the updated file type matches the mode: end-of-day files for Historical, tick
            // files for Live. A call on the UI thread does nothing.
            if(InvokeRequired)
            {
                if (e.FileUpdated == EODFileUpdated.EodFile && chartDataType == ChartDataType.Historical)
                {
                    BeginInvoke(new MethodInvoker(() => UpdateDayChart(chartControl.Symbol, 0)));
                }
                else if (e.FileUpdated == EODFileUpdated.TickFile && chartDataType == ChartDataType.Live)
                {
                    BeginInvoke(new MethodInvoker(() => UpdateLiveChart(chartControl.Symbol)));
                }
            }
        }

        
        private bool MatchAll(string topic)
        {
            // Topic filter for the trade bus; returns true only for the chart's current symbol.
            return topic == chartControl.Symbol;
        }

        private void TradeReceived(IMessageHeader header, Trade trade)
        {
            // Runs on a bus thread. A trade is appended only when the chart's history manager is
            // an in-memory one, and all chart work is queued to the UI thread.
            if(chartControl.HistoryDataManager is MemoryDataManager)
            {
                try
                {
                    // BeginInvoke throws when the control has no window handle, as after closing;
                    // the empty catch then drops the trade.
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        int xx = chartControl.StockBars;
                        try
                        {
                            MemoryDataManager mdm = chartControl.HistoryDataManager as MemoryDataManager;
                            // Each trade becomes one packet with the topic as symbol, plus the
                            // time, price and size, appended to the in-memory history.
                            mdm.AddNewPacket(new DataPacket(header.Topic.ToString(), trade.Time, trade.Price, trade.Size));
                        }
                        catch
                        {
                            //suspended history may return a null data manager
                        }
                        // After the append, the chart rebinds, restores the spare space from the
                        // zoom factor and moves the last-trade line to the trade price.
                        chartControl.NeedRebind(true, true);
                        SetChartGap();
                        SetCloseLine(trade.Price);


                    }
                ));
                }
                catch
                {
                }
            }
        }

        private void OnTrade(object sender, TradeEventArgs e)
        {
            // Same append path as TradeReceived, driven by an event that carries the instrument.
            // Trades for other symbols are ignored.
            if (e.Instrument.Symbol == chartControl.Symbol)
            {
                if (chartControl.HistoryDataManager is MemoryDataManager)
                {                    
                    try
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                            {
                                int xx = chartControl.StockBars;
                                try
                                {
                                    MemoryDataManager mdm = chartControl.HistoryDataManager as MemoryDataManager;
                                    mdm.AddNewPacket(new DataPacket(e.Instrument.Symbol, e.Trade.Time, e.Trade.Price, e.Trade.Size));
                                }
                                catch
                                {
                                    //suspended history may return a null data manager
                                }
                                chartControl.NeedRebind(true, true);
                                SetChartGap();
                                SetCloseLine(e.Trade.Price);
                            }
                        ));
                    }
                    catch
                    {
                        //if control closed already
                    }
                }
            }
            
        }

        private void SetChartGap()
        {
            // Recreates the chart's spare space from the toolbar zoom factor after each data
            // change.
            chartControl.MakeChartSpace(sizeTool.ZoomFactor);
        }

        private void SetCloseLine(double price)
        {
            // Keeps at most one last-trade line: any existing line is removed and a blue line of
            // width 1 is added at the price. Nothing happens while the flag is off.
            if (showLastTrade)
            {
                CloseLineObject obj = FindCloseLine();
                if (obj != null)
                {
                    Manager.Objects.Remove(obj);
                }
                obj = new CloseLineObject(Color.Blue, 1, price);
                Manager.AddExternalObject(obj);
            }
        }

        private void RemoveCloseLine()
        {
            // Acts only when the flag is off; it then removes the line and redraws the chart.
            if (!showLastTrade)
            {
                CloseLineObject obj = FindCloseLine();
                if (obj == null) return;
                Manager.Objects.Remove(obj);
                Manager.Invalidate();
                chartControl.NeedRefresh();
            }
        }

        private CloseLineObject FindCloseLine()
        {
            // Returns the first close line held by Manager, or null if there is none.
            foreach (BaseObject o in Manager.Objects) if (o is CloseLineObject) return o as CloseLineObject;
            return null;
        }

        private void OnOrderChanged(object sender, EventArgs e)
        {
            // Redraws order lines only while they are shown. ShowOrdersOnChart moves to the UI
            // thread itself, so this handler can run on any thread.
            if (showOrders)
            {
               ShowOrdersOnChart();
            }
        }

        private void OnRefreshTrades(object sender, InstrumentEventArgs e)
        {
            // Reloads live data on the UI thread only when the current manager wraps a tick
            // manager, so a historical chart ignores trade refreshes.
            if (e.Instrument.Symbol == chartControl.Symbol)
            {
                try
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                        {
                            if (mymanager.InnerMemoryManager is TickDataManager)
                            {
                                UpdateLiveChart(chartControl.Symbol);
                                this.Refresh();
                            }
                        }
                    ));
                }
                catch
                {
                    //if control closed already
                }

                int xx = chartControl.StockBars;
                // The spare space is set straight away on the calling thread, before the queued
                // reload runs.
                SetChartGap();               
            }
        }

        private void OnRefreshQuote(object sender, FullQuoteEventArgs e)
        {
            // Mirror of OnRefreshTrades for quotes: only a chart that wraps an end-of-day manager
            // reloads.
            if (e.FullQuote.Instrument.Symbol == chartControl.Symbol)
            {
                try
                {
                    this.BeginInvoke(new MethodInvoker(() =>
                        {
                            if (mymanager.InnerMemoryManager is EODDataManager)
                            {
                                UpdateDayChart(chartControl.Symbol, 0);
                                this.Refresh();
                            }
                        }
                    ));
                }
                catch
                {
                    //if control closed already
                }
                int xx = chartControl.StockBars;
                SetChartGap();
            }
        }

        #endregion

        // Objects
        #region Drawing

        private void chartControl_OnDrawMenuEvent(object sender, EventArgs e)
        {
            // The sender carries a command string rather than a control. Null means the objects
            // menu is out of date, so it is rebuilt from Manager.
            if (sender == null)
            {
                chartControl.ChartObjectsMenu = ChartObjects;
            }
            else if (sender as string == "LOADCHART")
            {
                LoadChartControl();
            }
            else if (sender as string == "SAVECHART")
            {
                SaveChartControl();
            }
            else if (sender as string == "NOTES")
            {
                // Asks the host to open the notes for the current symbol's instrument.
                FireBaseDragDropEvent(new DragObjectClass(DragObjectTypes.Symbol, ControlTypes.ChartNotes, InstrumentManager.GetInstrument(chartControl.Symbol)));
            }
            else if (sender as string == "CLEARDRAWOBJ")
            {
                // remove all draw objects
                if (XtraMessageBox.Show("Remove all draw objects from current chart?", "Clear Draw Objects", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    List<BaseObject> removing = new List<BaseObject>();
                    foreach (BaseObject o in Manager.Objects)
                    {
                        // Keeps the lines this class manages itself: order lines, price lines and
                        // the last-trade line.
                        if (o is OrderLineObject || o is PriceLineObject || o is CloseLineObject) continue;
                        removing.Add(o);
                    }
                    // Objects are removed after the scan so the collection is not changed while
                    // foreach walks it.
                    foreach (BaseObject r in removing) Manager.Objects.Remove(r);
                    Manager.Invalidate();
                    chartControl.NeedRefresh();
                }
            }
        }

        private void ActiveDrawTool2(ObjectInit drawTool, int x, int y)
        {
            if (Manager != null && drawTool != null)
            {
                // Arms the manager with the dropped tool, so the next drawing on the chart uses
                // it.
                Manager.SetDrawToolEvent(drawTool);
            }
        }

        private void ActiveDrawTool(object drawTool, EventArgs e)
        {
            if (Manager != null && drawTool != null)
            {
                // The sender is a draw-menu item whose Tag holds the tool's ObjectInit.
                Manager.SetDrawToolEvent((ObjectInit)((ToolStripMenuItem)drawTool).Tag);
            }
        }

        private void ActiveDrawObject(object drawObject, EventArgs e)
        {
            if (Manager != null)
            {
                // Items whose tag is not a drawing object are ignored.
                object tag = ((ToolStripMenuItem)drawObject).Tag;
                if (tag is BaseObject)
                {
                    Manager.SelectedObject = (BaseObject)tag;
                    Manager.Invalidate();
                }
            }

        }

        private void LoadChartControl()
        {
            System.Windows.Forms.OpenFileDialog objBuilderFileDialog = new System.Windows.Forms.OpenFileDialog();
            objBuilderFileDialog.Filter = "Chart template files (*.cht)|*.cht|All files (*.*)|*.*";
            if (objBuilderFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Reads the template, then applies the indicator string and pane proportions it
                // contains to the chart.
                Manager.ReadXml(objBuilderFileDialog.FileName, true);
                chartControl.DefaultFormulas = Manager.Indicators;
                chartControl.AreaPercent = Manager.AreaPercent;
            }
        }

        private void SaveChartControl()
        {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "Chart template files (*.cht)|*.cht|All files (*.*)|*.*";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Writes the drawing objects and template data held by Manager.
                Manager.WriteXml(dlg.FileName);
            }
        }
        #endregion

        // Base serialize
        public override void SavePropertiesToFile(string filename, bool binaryformatter)
        {
            // SaveProperty collects values that the base call writes below. "loaded" is stored as
            // true so a restore can tell it is a restored layout, and tickdata together with
            // ChartDataType decides the mode on reload.
            SaveProperty("loaded", true); 
            SaveProperty("tickdata", tickdata);

            SaveProperty("AreaPercent", chartControl.AreaPercent);
            SaveProperty("ChartDragMode", this.chartControl.ChartDragMode);
            SaveProperty("CrossCursorMouseMode", this.chartControl.CrossCursorMouseMode);
            SaveProperty("CurrentDataCycle", this.chartControl.CurrentDataCycle);
            SaveProperty("DefaultFormulas", this.chartControl.DefaultFormulas);
            SaveProperty("FavoriteFormulas", this.chartControl.FavoriteFormulas);
            SaveProperty("FavoriteCycles", this.chartControl.FavoriteCycles);

            SaveProperty("LatestValueType", this.chartControl.LatestValueType);
            SaveProperty("MaxColumnWidth", this.chartControl.MaxColumnWidth);
            SaveProperty("MinColumnWidth", this.chartControl.MinColumnWidth);
            SaveProperty("MouseWheelMode", this.chartControl.MouseWheelMode);
            SaveProperty("ScaleType", this.chartControl.ScaleType);
            SaveProperty("SelectFormulaMouseMode", this.chartControl.SelectFormulaMouseMode);
            SaveProperty("ShowCrossCursor", this.chartControl.ShowCrossCursor);
            SaveProperty("ShowCursorLabel", this.chartControl.ShowCursorLabel);
            SaveProperty("ShowHorizontalGrid", this.chartControl.ShowHorizontalGrid);
            SaveProperty("ShowIndicatorValues", this.chartControl.ShowIndicatorValues);
            SaveProperty("ShowOverlayValues", this.chartControl.ShowOverlayValues);
            SaveProperty("ShowStatistic", this.chartControl.ShowStatistic);
            SaveProperty("ShowVerticalGrid", this.chartControl.ShowVerticalGrid);
            SaveProperty("Skin", this.chartControl.Skin);
            SaveProperty("StickRenderType", this.chartControl.StickRenderType);
            SaveProperty("StockRenderType", this.chartControl.StockRenderType);
            // Both the current and the default render type are stored, so a reload restores each
            // one.
            SaveProperty("DefaultStockRenderType", this.defaultStockRenderType);
            SaveProperty("Symbol", this.chartControl.Symbol);
            SaveProperty("ValueTextMode", this.chartControl.ValueTextMode);
            SaveProperty("MouseZoomMode", this.chartControl.MouseZoomMode);

            SaveProperty("AfterBars", chartControl.AfterBars);
            SaveProperty("StockBars", chartControl.StockBars);

            SaveProperty("ChartDataType", chartDataType);

            SaveProperty("ShowOrders", showOrders);
            SaveProperty("ShowLastTrade", showLastTrade);

            // The base class writes the collected properties to filename.
            base.SavePropertiesToFile(filename, binaryformatter);

            FileInfo fi = new FileInfo(filename);
            string compname = fi.Name;
            //short name based on file name
            if (compname.EndsWith(".")) compname = compname.Remove(compname.LastIndexOf("."));

            // Drawing objects go to a side file "<name>_CO.xbs" in the same directory. A name
            // ending in '.' loses that dot first, so "chart." gives "chart_CO.xbs", while
            // "chart.dat" gives "chart.dat_CO.xbs".
            Manager.WriteXml(fi.DirectoryName + "\\" + compname + "_CO.xbs");

        }



        // Base deserialize
        public override void LoadProperties(string filename, bool binaryformatter)
        {
            // The base call fills Properties, and htcopy refers to the same Hashtable, so each
            // Remove below also removes the key from base.Properties. Known keys are applied and
            // removed one at a time, and whatever is left is set through reflection afterwards.
            base.LoadProperties(filename, binaryformatter);

            Hashtable htcopy = base.Properties;
            
            if (htcopy.ContainsKey("ChartDataType"))
            {
                Object loaddata = base.Properties["ChartDataType"];
                // Historical and Live set tickdata. The "tickdata" key read below comes later and
                // overrides either choice.
                chartDataType = (ChartDataType)loaddata;

                //if it is live then liveData = 1
                if (chartDataType == ChartDataType.Historical)
                {
                    tickdata = false;
                }
                if (chartDataType == ChartDataType.Live) tickdata = true;
                htcopy.Remove("ChartDataType");
            }
            
            if (htcopy.ContainsKey("Name"))
            {
                Object loaddata = base.Properties["Name"];
                // Name and ID are restored on the base class, so the control keeps its saved
                // identity.
                base.Name = (string)loaddata;
                htcopy.Remove("Name");
            }

            if (htcopy.ContainsKey("ID"))
            {
                Object loaddata = base.Properties["ID"];
                base.ID = (string)loaddata;
                htcopy.Remove("ID");
            }

            if (htcopy.ContainsKey("loaded"))
            {
                Object loaddata = base.Properties["loaded"];
                // Restored here, but set back to false at the end of this method.
                loaded = (bool)loaddata;
                htcopy.Remove("loaded");
            }

            if (htcopy.ContainsKey("tickdata"))
            {
                Object loaddata = base.Properties["tickdata"];
                tickdata = (bool)loaddata;
                    
                htcopy.Remove("tickdata");
            }

            if (htcopy.ContainsKey("AreaPercent"))
            {
                Object loaddata = base.Properties["AreaPercent"];
                chartControl.AreaPercent = (string)loaddata;
                htcopy.Remove("AreaPercent");
            }
            if (htcopy.ContainsKey("ChartDragMode"))
            {
                Object loaddata = base.Properties["ChartDragMode"];
                chartControl.ChartDragMode = (ChartDragMode) loaddata;
                htcopy.Remove("ChartDragMode");
            }
            if (htcopy.ContainsKey("CrossCursorMouseMode"))
            {
                Object loaddata = base.Properties["CrossCursorMouseMode"];
                chartControl.CrossCursorMouseMode = (MouseAction) loaddata;
                htcopy.Remove("CrossCursorMouseMode");
            }
            if (htcopy.ContainsKey("CurrentDataCycle"))
            {
                Object loaddata = base.Properties["CurrentDataCycle"];
                chartControl.CurrentDataCycle = (DataCycle) loaddata;
                htcopy.Remove("CurrentDataCycle");
            }
            if (htcopy.ContainsKey("DefaultFormulas"))
            {
                Object loaddata = base.Properties["DefaultFormulas"];
                chartControl.DefaultFormulas = (string) loaddata;
                htcopy.Remove("DefaultFormulas");
            }
            if (htcopy.ContainsKey("FavoriteFormulas"))
            {
                Object loaddata = base.Properties["FavoriteFormulas"];
                chartControl.FavoriteFormulas = (string) loaddata;
                htcopy.Remove("FavoriteFormulas");
            }
            if (htcopy.ContainsKey("FavoriteCycles"))
            {
                Object loaddata = base.Properties["FavoriteCycles"];
                chartControl.FavoriteCycles = (string) loaddata;
                htcopy.Remove("FavoriteCycles");
            }

            if (htcopy.ContainsKey("AdjustData"))
            {
                Object loaddata = base.Properties["AdjustData"];
                // AdjustData and ColumnWidth are applied when present, although
                // SavePropertiesToFile does not write them.
                chartControl.AdjustData = (bool) loaddata;
                htcopy.Remove("AdjustData");
            }
            if (htcopy.ContainsKey("ColumnWidth"))
            {
                Object loaddata = base.Properties["ColumnWidth"];
                chartControl.ColumnWidth = (double) loaddata;
                htcopy.Remove("ColumnWidth");
            }
            if (htcopy.ContainsKey("LatestValueType"))
            {
                Object loaddata = base.Properties["LatestValueType"];
                chartControl.LatestValueType = (LatestValueType) loaddata;
                htcopy.Remove("LatestValueType");
            }
            if (htcopy.ContainsKey("MaxColumnWidth"))
            {
                Object loaddata = base.Properties["MaxColumnWidth"];
                chartControl.MaxColumnWidth = (double) loaddata;
                htcopy.Remove("MaxColumnWidth");
            }
            if (htcopy.ContainsKey("MinColumnWidth"))
            {
                Object loaddata = base.Properties["MinColumnWidth"];
                chartControl.MinColumnWidth = (double) loaddata;
                htcopy.Remove("MinColumnWidth");
            }
            if (htcopy.ContainsKey("MouseWheelMode"))
            {
                Object loaddata = base.Properties["MouseWheelMode"];
                chartControl.MouseWheelMode = (Easychart.Finance.Win.MouseWheelMode) loaddata;
                htcopy.Remove("MouseWheelMode");
            }

            if (htcopy.ContainsKey("ScaleType"))
            {
                Object loaddata = base.Properties["ScaleType"];
                chartControl.ScaleType = (ScaleType) loaddata;
                htcopy.Remove("ScaleType");
            }
            if (htcopy.ContainsKey("SelectFormulaMouseMode"))
            {
                Object loaddata = base.Properties["SelectFormulaMouseMode"];
                chartControl.SelectFormulaMouseMode = (MouseAction) loaddata;
                htcopy.Remove("SelectFormulaMouseMode");
            }
            if (htcopy.ContainsKey("ShowCrossCursor"))
            {
                Object loaddata = base.Properties["ShowCrossCursor"];
                chartControl.ShowCrossCursor = (bool) loaddata;
                htcopy.Remove("ShowCrossCursor");
            }
            if (htcopy.ContainsKey("ShowCursorLabel"))
            {
                Object loaddata = base.Properties["ShowCursorLabel"];
                chartControl.ShowCursorLabel = (bool) loaddata;
                htcopy.Remove("ShowCursorLabel");
            }
            if (htcopy.ContainsKey("ShowHorizontalGrid"))
            {
                Object loaddata = base.Properties["ShowHorizontalGrid"];
                chartControl.ShowHorizontalGrid = (Easychart.Finance.Win.ShowLineMode) loaddata;
                htcopy.Remove("ShowHorizontalGrid");
            }
            if (htcopy.ContainsKey("ShowIndicatorValues"))
            {
                Object loaddata = base.Properties["ShowIndicatorValues"];
                chartControl.ShowIndicatorValues = (bool) loaddata;
                htcopy.Remove("ShowIndicatorValues");
            }
            if (htcopy.ContainsKey("ShowOverlayValues"))
            {
                Object loaddata = base.Properties["ShowOverlayValues"];
                chartControl.ShowOverlayValues = (bool) loaddata;
                htcopy.Remove("ShowOverlayValues");
            }
            if (htcopy.ContainsKey("ShowStatistic"))
            {
                Object loaddata = base.Properties["ShowStatistic"];
                chartControl.ShowStatistic = (bool) loaddata;
                htcopy.Remove("ShowStatistic");
            }
            if (htcopy.ContainsKey("ShowVerticalGrid"))
            {
                Object loaddata = base.Properties["ShowVerticalGrid"];
                chartControl.ShowVerticalGrid = (Easychart.Finance.Win.ShowLineMode) loaddata;
                htcopy.Remove("ShowVerticalGrid");
            }
            if (htcopy.ContainsKey("Skin"))
            {
                Object loaddata = base.Properties["Skin"];
                chartControl.Skin = (string) loaddata;
                htcopy.Remove("Skin");
            }
            
            if (htcopy.ContainsKey("StickRenderType"))
            {
                Object loaddata = base.Properties["StickRenderType"];
                chartControl.StickRenderType = (StickRenderType) loaddata;
                htcopy.Remove("StickRenderType");
            }
            if (htcopy.ContainsKey("StockRenderType"))
            {
                Object loaddata = base.Properties["StockRenderType"];
                chartControl.StockRenderType = (StockRenderType) loaddata;
                htcopy.Remove("StockRenderType");
            }
            if (htcopy.ContainsKey("DefaultStockRenderType"))
            {
                Object loaddata = base.Properties["DefaultStockRenderType"];
                defaultStockRenderType = (StockRenderType) loaddata;
                htcopy.Remove("DefaultStockRenderType");
            }
            if (htcopy.ContainsKey("ValueTextMode"))
            {
                Object loaddata = base.Properties["ValueTextMode"];
                chartControl.ValueTextMode = (Easychart.Finance.ValueTextMode) loaddata;
                htcopy.Remove("ValueTextMode");
            }
            if (htcopy.ContainsKey("MouseZoomMode"))
            {
                Object loaddata = base.Properties["MouseZoomMode"];
                chartControl.MouseZoomMode = (Easychart.Finance.Win.MouseZoomMode)loaddata;
                htcopy.Remove("MouseZoomMode");
            }

            if (htcopy.ContainsKey("AfterBars"))
            {
                Object loaddata = base.Properties["AfterBars"];
                chartControl.AfterBars = (double)loaddata;
                htcopy.Remove("AfterBars");
            }

            if (htcopy.ContainsKey("ShowOrders"))
            {
                showOrders = (bool)base.Properties["ShowOrders"];
                htcopy.Remove("ShowOrders");
            }
            if (htcopy.ContainsKey("ShowLastTrade"))
            {
                showLastTrade = (bool)base.Properties["ShowLastTrade"];
                htcopy.Remove("ShowLastTrade");
            }

            if (htcopy.ContainsKey("StockBars"))
            {
                Object loaddata = base.Properties["StockBars"];
                chartControl.StockBars = (int)loaddata;
                // Keeps the toolbar's bar count equal to the chart's.
                sizeTool.DefaultBars = chartControl.StockBars;
                htcopy.Remove("StockBars");
            }


            if (htcopy.ContainsKey("Symbol"))
            {
                Object loaddata = base.Properties["Symbol"];
                chartControl.Symbol = (string)loaddata;
                htcopy.Remove("Symbol");
                // A saved symbol counts as an instrument already chosen, so the load below skips
                // the defaults and keeps the restored settings.
                firstInstrument = false;
            }
            // Loads data after everything above is applied. With no saved symbol, firstInstrument
            // keeps its value, which is true on a new control, so the defaults are applied.
            UpdateChart(chartControl.Symbol, firstInstrument);

            if (htcopy.ContainsKey("EndTime"))
            {
                // The saved time window keys are discarded, so neither the chart nor the
                // reflection loop below sees them.
                htcopy.Remove("EndTime");
            }
            if (htcopy.ContainsKey("StartTime"))
            {
                htcopy.Remove("StartTime");
            }

	      	foreach (DictionaryEntry de in htcopy)
			{
				// Each remaining key sets the public property of the same name on this control.
				// Keys without such a property are skipped, and a value of the wrong type makes
				// SetValue throw.
				PropertyInfo pi = this.GetType().GetProperty(de.Key.ToString());
				if (pi != null)
				{
					pi.SetValue(this, de.Value, new object[0]);
				}
			}
            

            FileInfo filenameinfo = new FileInfo(filename);
            string compname = filenameinfo.Name;
            

            // Drawing objects are read last, after the data has loaded, from the side file named
            // after the full file name.
            if (File.Exists(filenameinfo.DirectoryName + "\\" + compname + "_CO.xbs"))
            {
                Manager.ReadXml(filenameinfo.DirectoryName + "\\" + compname + "_CO.xbs", true);
            }

            loaded = false;
        }

        public void UpdateChartSymbol2(string symbol, bool loadDefaults)
        {
            // Alternate load path that uses the LoadXChart2 methods. When the layout was not
            // restored from a file, the cycle is taken from the settings before loading and the
            // title is refreshed; when it was restored, the saved cycle is kept.
            switch (chartDataType)
            {
                case ChartDataType.Both:
                    if (!loaded)
                    {
                        // LiveData 0 chooses end-of-day data; any other value chooses tick data
                        // and sets tickdata.
                        if (DefaultChartSettings.LiveData == 0)
                        {
                            chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)DefaultChartSettings.EODBase;
                            chartControl.CurrentDataCycle.Repeat = DefaultChartSettings.EODRepeat;
                            LoadDayChart2(symbol, loadDefaults);
                        }
                        else
                        {
                            chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)DefaultChartSettings.LIVEBase;
                            chartControl.CurrentDataCycle.Repeat = DefaultChartSettings.LIVERepeat;
                            LoadTickChart2(symbol, DefaultChartSettings.LiveCount, loadDefaults);
                            tickdata = true;
                        }
                        chartControl_AfterCycleChange(null, null);
                    }
                    else
                    {
                        if (!tickdata)
                        {
                            LoadDayChart2(symbol, loadDefaults);
                        }
                        else
                        {
                            LoadTickChart2(symbol, DefaultChartSettings.LiveCount, loadDefaults);
                        }
                    }
                    break;
                case ChartDataType.Historical:
                    if (!loaded)
                    {
                        chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)DefaultChartSettings.EODBase;
                        chartControl.CurrentDataCycle.Repeat = DefaultChartSettings.EODRepeat;
                    }
                    LoadDayChart2(symbol, loadDefaults);
                    if (!loaded)
                    {
                        tickdata = false;
                        chartControl_AfterCycleChange(null, null);
                    }
                    break;

                case ChartDataType.Live:
                    if (!loaded)
                    {
                        chartControl.CurrentDataCycle.CycleBase = (DataCycleBase)DefaultChartSettings.LIVEBase;
                        chartControl.CurrentDataCycle.Repeat = DefaultChartSettings.LIVERepeat;
                    }
                    LoadTickChart2(symbol, DefaultChartSettings.LiveCount, loadDefaults);
                    if (!loaded)
                    {
                        tickdata = true;
                        chartControl_AfterCycleChange(null, null);
                    }
                    break;
            }
            instrumentName = InstrumentManager.GetInstrument(symbol).Name;
            // The title is rebuilt and raised here in every mode, after any cycle change made
            // above.
            title = instrumentName + " [" + chartControl.CurrentDataCycle.CycleBase.ToString() + " " + chartControl.CurrentDataCycle.Repeat.ToString() + "]";
            FireActionRequestEvent(ControlActions.UpdateTitle, title);
            Refresh();
        }

        public override void ChangeTitle()
        {
            // Raises the current title again without rebuilding it.
            FireActionRequestEvent(ControlActions.UpdateTitle, title);
        }

        private void LoadDayChart2(string symbol, bool loadDefaults)
        {
            // Binds a new in-memory end-of-day manager with a fixed 150 bars. With defaults, the
            // favorite cycles switch to the end-of-day set when they are empty or still the live
            // set, the end-of-day price label is set unconditionally, and daily cycles get the
            // settings render type.
            DataClient = new EasyChartDataClient();

            if (mymanager != null)
            {
                mymanager = null;
            }
            mymanager = new MemoryDataManager(new EODDataManager());
            if (loadDefaults)
            {
                if (chartControl.FavoriteCycles == "" || chartControl.FavoriteCycles == null ||
                    chartControl.FavoriteCycles == DefaultChartSettings.LIVEFavoriteCycles)
                {
                    chartControl.FavoriteCycles = DefaultChartSettings.EODFavoriteCycles;
                }
                chartControl.PriceLabelFormat = "O:{OPEN} H:{HIGH} L:{LOW} C:{CLOSE} Chg:{CHANGE} DY:{DY} EY:{EY} PE:{PE}";
                if (chartControl.CurrentDataCycle.CycleBase == DataCycleBase.Day)
                {
                    chartControl.StockRenderType = (StockRenderType)DefaultChartSettings.EODChartType;
                }
                else
                {
                    chartControl.StockRenderType = defaultStockRenderType;
                }
            }
            string defSymbol = LoadDataManager(symbol, chartControl.CurrentDataCycle, 150) + "=X";
        }

        public void LoadDayChart2(string symbol, int count, bool loadDefaults)
        {
            // Public variant that binds a daily cycle with the caller's bar count. Its favorites
            // and label fallbacks apply only when the chart has none.
            if (mymanager != null)
            {
                mymanager = null;
            }
            mymanager = new MemoryDataManager(new EODDataManager());

            if (loadDefaults)
            {
                if (chartControl.FavoriteCycles == "" || chartControl.FavoriteCycles == null)
                {
                    chartControl.FavoriteCycles = "DAY1;WEEK1;WEEK2;MONTH1;MONTH3;MONTH6;YEAR1";
                }
                if (chartControl.PriceLabelFormat == "" || chartControl.PriceLabelFormat == null)
                {
                    chartControl.PriceLabelFormat = "O:{OPEN} H:{HIGH} L:{LOW} C:{CLOSE} Chg:{CHANGE}";
                }
                chartControl.StockRenderType = defaultStockRenderType;
            }

            string defSymbol = LoadDataManager(symbol, DataCycle.Day, count) + "=X";
        }

        //load tick chart from live
        private void LoadTickChart2(string symbol, int count, bool loadDefaults)
        {
            // Builds the tick manager from the first favorite cycle as it stands before the
            // defaults below, and binds the chart with a fixed 75 bars.
            DataClient = new EasyChartDataClient();
            if (mymanager != null)
            {
                mymanager = null;
            }
            mymanager = new MemoryDataManager(new TickDataManager(count, DataCycle.Parse(chartControl.FavoriteCycles.Split(new Char[] { ';' })[0])));

            if (loadDefaults)
            {
                if (chartControl.FavoriteCycles == "" || chartControl.FavoriteCycles == null ||
                    chartControl.FavoriteCycles == DefaultChartSettings.EODFavoriteCycles)
                {
                    chartControl.FavoriteCycles = DefaultChartSettings.LIVEFavoriteCycles;
                }
                if (chartControl.PriceLabelFormat == "" || chartControl.PriceLabelFormat == null)
                {
                    chartControl.PriceLabelFormat = "O:{OPEN} H:{HIGH} L:{LOW} C:{CLOSE} Chg:{CHANGE}";
                }
                if (chartControl.CurrentDataCycle.CycleBase == DataCycleBase.Tick)
                {
                    chartControl.StockRenderType = StockRenderType.Line;
                }
                else
                {
                    chartControl.StockRenderType = defaultStockRenderType;
                }
            }

            // Parsed after the defaults are applied, so a favorites switch above changes the cycle
            // that is bound.
            DataCycle baseCycle = DataCycle.Parse(chartControl.FavoriteCycles.Split(new Char[] { ';' })[0]);

            string defSymbols = LoadDataManager(symbol, baseCycle, 75);
        }

        void Manager_AfterCreateStart(object sender, BaseObject Object)
        {
            // Styles new objects as their creation starts: fill polygons get a red brush at alpha
            // 10, and Fibonacci lines get near-aligned text.
            if (Object is FillPolygonObject)
            {
                ((Object as FillPolygonObject)).Brush = new BrushMapper(Color.Red);
                ((Object as FillPolygonObject)).Brush.Alpha = 10;
            }
            else if (Object is FibonacciLineObject)
            {
                FibonacciLineObject obj = Object as FibonacciLineObject;
                obj.ObjectFont.Alignment = StringAlignment.Near;
                if (obj.ObjectType.InitMethod == "InitPercent")
                {
                    // The percent variant gets the split ratios 0, 0.33, 0.5, 0.66 and 1.
                    obj.Split = new float[]{0,0.33f,0.5f,0.66f,1.0f};
                }
            }
            else if (!Manager.InPlaceTextEdit && Object is LabelObject && Object.ObjectType.InitMethod == "InitLabel")
            {
                // Label tools ask for text unless the manager edits text in place. An empty answer
                // cancels creation; otherwise the text is set and the pending mouse-up is
                // completed so the label is placed.
                string input = InputBox.ShowInputBox("Input the label", "Label");
                if (input != "")
                {
                    (Object as LabelObject).Text = input;
                    Manager.PostMouseUp();
                }
                else
                {
                    Manager.CancelCreate(Object);
                }
            }

        }

        private void LoadBinFile(string FileName)
        {
            // Binds a binary data manager and uses the file name without its extension as the
            // symbol, so "ABC.bin" gives "ABC".
            DataManagerBase defDataManager = new BinaryDataManager();
            chartControl.DataManager = defDataManager;
            chartControl.Symbol = Path.GetFileNameWithoutExtension(FileName);

            chartControl.EndTime = DateTime.MinValue;
        }

        private void LoadCSVFile(string FileName)
        {
            // The manager gets the file's directory and extension: "D:\q\ABC.csv" gives directory
            // "D:\q", extension ".csv" and symbol "ABC".
            DataManagerBase defDataManager = new YahooCSVDataManager(System.IO.Path.GetDirectoryName(FileName), System.IO.Path.GetExtension(FileName));
            chartControl.DataManager = defDataManager;
            chartControl.Symbol = Path.GetFileNameWithoutExtension(FileName);
            chartControl.EndTime = DateTime.MinValue;
        }


        private void OnPluginChange(object source, FileSystemEventArgs e)
        {
            // Rebuilds the chart when the plugin directory changes.
            chartControl.NeedRefresh();
        }

        private void ChartControl_DataChanged(object sender, EventArgs e)
        {
            // Copies the chart's caption into the control text.
            this.Text = chartControl.Caption;
        }
                


        public override int ChangeSymbol(string datapath, int updown)
        {
            // Returns 0 without changing the symbol.
            return 0;
        }

        private void chartControl_KeyDown(object sender, KeyEventArgs e)
        {
            // F8 asks the host to show the instrument list and marks the instrument as chosen, so
            // the next symbol loaded through UpdateChart(string) does not apply defaults.
            if (e.KeyCode == Keys.F8)
            {
                e.Handled = true;
                FireActionRequestEvent(ControlActions.DisplayInstruments, null);
                firstInstrument = false;
            }
        }

        private List<OrderDetail> GetOrders()
        {
            List<OrderDetail> od = new List<OrderDetail>();
            

            // Orders are looked up by the real symbol resolved from the chart symbol, and that
            // real symbol is stored in each detail.
            string currentsym = Alvero.Trader.Managers.BarTickManager.GetRealSymbol(chartControl.Symbol);

            List<SingleOrder> orders = OrderManager.GetOpenOrders(currentsym);
            foreach (SingleOrder o in orders)
            {
                OrderDetail nod = new OrderDetail();
                nod.Symbol = currentsym;
                nod.ID = o.ClientOrderID;
                // Stop orders are drawn at StoplossSlipTicks and all other orders at their order
                // price. TriggerPrice takes StoplossSlipTicks for every order.
                if (o.OrderType == OrderType.Stop)
                {
                    nod.Price = o.StoplossSlipTicks;
                }
                else
                {
                    nod.Price = o.OrderPrice;
                }
                nod.Qty = o.OrderQty;
                nod.Side = o.Side;
                nod.Status = o.OrderStatus;
                nod.Type = o.OrderType;
                nod.Account = o.Account;
                nod.TriggerPrice = o.StoplossSlipTicks;
                od.Add(nod);
            }
            return od;
        }

        public void ShowOrdersOnChart()
        {
            // Runs on the UI thread through BeginInvoke, so it can be called from event threads.
            // Existing order lines are removed and recreated from the current open orders.
            this.BeginInvoke(new MethodInvoker(() =>
                {
                    HideOrdersOnChart();
                    // Set after HideOrdersOnChart, which clears the flag, so the flag ends up
                    // true.
                    showOrders = true;
                    List<OrderDetail> od = GetOrders();

                    foreach (OrderDetail o in od)
                    {
                        Color c = Color.Red;
                        DashStyle ds = DashStyle.Solid;
                        // Colors: buy limit is dark green, buy stop turquoise, sell stop purple,
                        // and anything else red (for example a sell limit). All lines are solid.
                        if (o.Side == Side.Buy && o.Type == OrderType.Limit) c = Color.DarkGreen;
                        if (o.Side == Side.Buy && o.Type == OrderType.Stop) c = Color.Turquoise;
                        if (o.Side == Side.Sell && o.Type == OrderType.Stop) c = Color.Purple;
                        OrderLineObject obj = new OrderLineObject(o.Symbol, o.Account, o.Price, o.TriggerPrice, o.ID, c, ds, o.Side.ToString(), o.Type.ToString(), o.Qty, 1);
                        Manager.AddExternalObject(obj);
                    }
                    Manager.Invalidate();
                    
                }
            ));
        }

        public void HideOrdersOnChart()
        {
            // Removes only order lines, collected first so the collection is not changed during
            // the foreach. Clearing the flag stops OnOrderChanged from drawing them again.
            showOrders = false;
            List<BaseObject> removing = new List<BaseObject>();
            foreach (BaseObject o in Manager.Objects)
            {
                if (o is OrderLineObject)
                {
                    removing.Add(o);
                }
            }
            foreach (BaseObject r in removing) Manager.Objects.Remove(r);
            Manager.Invalidate();
            chartControl.NeedRefresh();
        }

        void sizeTool_ShowOrders(object sender, ShowOrdersEventArgs e)
        {
            // Toolbar toggle between showing and hiding the order lines.
            if (e.ShowHide) ShowOrdersOnChart(); else HideOrdersOnChart();
        }

        private string GetFormulas(FormulaArea fa)
        {
            // Joins an area's formulas with '#', the separator DefaultFormulas uses within a pane,
            // so {"MA(5)","MA(10)"} gives "MA(5)#MA(10)".
            String[] str = fa.FormulaToStrings();
            return string.Join("#", str);
        }

        #region user generated
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The extra cleanup runs only when disposing with a component container, which
            // InitializeComponent creates. The bus is stopped here but the field is not cleared.
            if (disposing && (components != null))
            {
                components.Dispose();
                if (tradeBus != null)
                {
                    tradeBus.Stop();
                }
                BarTickManager.RefreshTrades -= new EventHandler<TradeListEventArgs>(OnRefreshTrades);
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ExchangeIntraday exchangeIntraday2 = new ExchangeIntraday();
            this.chartControl = new Easychart.Finance.Win.ChartWinControl();
            this.sizeTool = new Easychart.Finance.Win.SizeToolControl();
            this.SuspendLayout();
            // 
            // chartControl
            // 
            this.chartControl.AutoSize = true;
            this.chartControl.AvailableSkins = null;
            this.chartControl.BackColor = System.Drawing.Color.White;
            this.chartControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.chartControl.ChartDragMode = Easychart.Finance.ChartDragMode.MouseWheel;
            this.chartControl.ChartObjectsMenu = ((System.Windows.Forms.ToolStripMenuItem)(null));
            this.chartControl.ColumnWidth = 5D;
            this.chartControl.CrossCursorMouseMode = Easychart.Finance.MouseAction.LeftDown;
            this.chartControl.DefaultFormulas = "MAIN#";
            this.chartControl.Designing = false;
            this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl.DrawMenu = ((System.Windows.Forms.ToolStripMenuItem)(null));
            this.chartControl.EndTime = new System.DateTime(((long)(0)));
            this.chartControl.FavoriteCycles = "DAY1;WEEK1;WEEK2;MONTH1;MONTH3;MONTH6;YEAR1";
            this.chartControl.FavoriteFormulas = "VOLMA;AreaRSI;CCI;OBV;ATR;FastSTO;SlowSTO;ROC;TRIX;WR;AD;CMF;PPO;StochRSI;ULT;BBW" +
                "idth;PVO";
            this.chartControl.ForeColor = System.Drawing.Color.Coral;
            exchangeIntraday2.TimePeriods = new Easychart.Finance.TimePeriod[0];
            exchangeIntraday2.TimeZone = -4D;
            this.chartControl.IntradayInfo = exchangeIntraday2;
            this.chartControl.LatestValueType = Easychart.Finance.LatestValueType.ClosePrice;
            this.chartControl.Location = new System.Drawing.Point(0, 0);
            this.chartControl.Margin = new System.Windows.Forms.Padding(0);
            this.chartControl.MaxPrice = 0D;
            this.chartControl.MinColumnWidth = 1D;
            this.chartControl.MinPrice = 0D;
            this.chartControl.MouseWheelMode = Easychart.Finance.Win.MouseWheelMode.CreateChartSpace;
            this.chartControl.MouseZoomMode = Easychart.Finance.Win.MouseZoomMode.SameSize;
            this.chartControl.Name = "chartControl";
            this.chartControl.PriceLabelFormat = "O:{OPEN} H:{HIGH} L:{LOW} C:{CLOSE} Chg:{CHANGE} DY:{DY} EY:{EY} PE:{PE}";
            this.chartControl.ResetYAfterXChanged = false;
            this.chartControl.ScaleType = Easychart.Finance.ScaleType.OpenEnd;
            this.chartControl.SelectFormulaMouseMode = Easychart.Finance.MouseAction.LeftDownSingleArea;
            this.chartControl.ShowHorizontalGrid = Easychart.Finance.Win.ShowLineMode.OnChart;
            this.chartControl.ShowStatistic = false;
            this.chartControl.ShowVerticalGrid = Easychart.Finance.Win.ShowLineMode.OnChart;
            this.chartControl.Size = new System.Drawing.Size(484, 184);
            this.chartControl.Skin = "GreenRed";
            this.chartControl.StartTime = new System.DateTime(((long)(0)));
            this.chartControl.StickRenderType = Easychart.Finance.StickRenderType.TransparentEmpty;
            this.chartControl.StockBars = 75;
            this.chartControl.StockRenderType = Easychart.Finance.StockRenderType.Curve;
            this.chartControl.Symbol = "";
            this.chartControl.TabIndex = 3;
            this.chartControl.ValueTextMode = Easychart.Finance.ValueTextMode.CompareStock;
            this.chartControl.ZoomPosition = Easychart.Finance.Win.ZoomCenterPosition.DefSpaceStart;
            this.chartControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.chartControl_DragEnter);
            this.chartControl.DragLeave += new System.EventHandler(this.chartControl_DragLeave);
            this.chartControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.chartControl_DragDrop);
            this.chartControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chartControl_KeyDown);
            // 
            // sizeTool
            // 
            this.sizeTool.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.sizeTool.Appearance.Options.UseBackColor = true;
            this.sizeTool.ChartControl = this.chartControl;
            this.sizeTool.DefaultBars = 120;
            this.sizeTool.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sizeTool.Location = new System.Drawing.Point(0, 184);
            this.sizeTool.Margin = new System.Windows.Forms.Padding(0);
            this.sizeTool.Name = "sizeTool";
            this.sizeTool.Size = new System.Drawing.Size(484, 20);
            this.sizeTool.TabIndex = 2;
            this.sizeTool.ZoomFactor = 5;
            // 
            // UserChartControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chartControl);
            this.Controls.Add(this.sizeTool);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UserChartControl";
            this.Size = new System.Drawing.Size(484, 204);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion



    }
}
