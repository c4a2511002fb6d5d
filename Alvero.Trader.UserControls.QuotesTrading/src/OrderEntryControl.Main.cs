/*
 * Order entry panel built from several partial pieces: IniUserControl builds the editors, sets
 * their defaults, fills the provider data and starts the account loads for the three Telnedor
 * exchanges. It then opens its own quote bus, which hands FullQuote messages that pass the
 * MatchQuote topic filter to OnQuote, and it hooks BarTickManager.RefreshTrades. The Closing
 * handler undoes both hooks, so IniUserControl has to run before the control closes, or quoteBus
 * is still null when Stop is called. SetTabPageFocus only switches the visible order tab.
 */
using System;
using System.Collections.Generic;
using Alvero.Providers;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.Base;
using Retlang;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// Order entry: equity, CFD, SSF and algo orders for the PerFIX link, the Telnedor exchange
    /// tabs, and the trades and depth of the chosen symbol.
    /// </summary>
    public partial class OrderEntryControl : UserControlBase
    {
        private global::NLog.Logger log;
        private string symbol;
        private Instrument instrument;
        private bool qtySet = false;
        private IProcessBus quoteBus;
        private DepthTable depthtable;
        private TradeTable tradetable;
        private char[] illegalchars = "!@#$%^&*()+=-".ToCharArray();
        private List<CounterParty> counterParties;
        private List<PerFixClient> clients;
        private Dictionary<int, List<string>> algoPermissions;
        private bool syvirixInitialized = false;
        private bool gardeVexInitialized = false;
        private bool syvirixAgriInitialized = false;
        private DragObjectClass dragObject = null;

        /// <summary>
        /// Raised after an order has been handed to the OrderManager.
        /// </summary>
        public event EventHandler OrderPlaced;

        /// <summary>
        /// Only sets Name from the base's ID; the panel itself is built later, in IniUserControl.
        /// </summary>
        public OrderEntryControl()
        {
            Name = ID;
        }

        public OrderEntryControl(AppFlavour appflavour)
            : this()
        {
            ApplicationFlavour = appflavour;
        }

        public override ControlTypes ControlType
        {
            get { return ControlTypes.OrderEntryControl; }
        }

        public override string Description
        {
            get { return "Order Entry"; }
        }

        public override string FriendlyName
        {
            get { return "Order Entry"; }
        }

        public override string Namespace { get { return GetType().Namespace; } }
        public override string FullName { get { return GetType().FullName; } }

        /// <summary>
        /// Builds the panel, fills the PerFIX tabs, and starts waiting for the Telnedor exchanges'
        /// accounts. Quotes of the current symbol arrive on the quote bus.
        /// </summary>
        public override void IniUserControl()
        {
            // The logger is created here, not at field init, so log is null until IniUserControl
            // runs.
            log = global::NLog.LogManager.GetCurrentClassLogger();
            base.IniUserControl();
            // Must come before the lines below, which set values on editors that
            // InitializeComponent creates.
            InitializeComponent();
            // The chained assignment gives both the equity and the CFD expiry pickers today's
            // date.
            dateExpiryDateEq.EditValue = dateExpiryDateCFD.EditValue = DateTime.Today;
            cbOrderLifeEq.SelectedIndex = cbOrderLifeCFD.SelectedIndex = 0;
            cbOpenClose.SelectedIndex = 0;
            cbEquityOrderType.SelectedIndex = 0;

            SetupProviderData();
            LoadSSFMaturityDates();
            // Each exchange is started on its own call, one for each exchange tab.
            StartUpdateTelnedorProviderData(Exchange.SYVIRIX);
            StartUpdateTelnedorProviderData(Exchange.GardeVexCurrencies);
            StartUpdateTelnedorProviderData(Exchange.SyvirixAgricultural);

            // The bus is created and started before the subscription, so OnQuote only sees quotes
            // whose topic MatchQuote accepts.
            quoteBus = BarTickManager.QuoteBusFactory.CreatePooledAndStart();
            quoteBus.Subscribe<FullQuote>(new TopicSelector<string>(MatchQuote), OnQuote);
            // Removed again in OrderEntryControl_Closing; otherwise BarTickManager would keep
            // calling into a closed control.
            BarTickManager.RefreshTrades += BarTickManager_RefreshTrades;
            this.Closing += OrderEntryControl_Closing;
        }

        void OrderEntryControl_Closing(object sender, EventArgs e)
        {
            BarTickManager.RefreshTrades -= BarTickManager_RefreshTrades;
            // Stopping the bus ends quote delivery to OnQuote once the control is gone.
            quoteBus.Stop();
        }

        /// <summary>
        /// Selects the order tab that trades the asset class.
        /// </summary>
        public void SetTabPageFocus(AssetClass ac, AssetSubClass asc)
        {
            // asc is only read in the default branch: Forex with any subclass goes to tpGardeVex,
            // while a class with no case goes to tpSyvirixAgri if asc is Agricultural, or else to
            // tpSyvirix.
            switch (ac)
            {
                case AssetClass.Stock:
                    tcTabOrderTypes.SelectedTabPage = tpEquityOrder;
                    break;
                case AssetClass.ContractForDifference:
                    tcTabOrderTypes.SelectedTabPage = tpCFD;
                    break;
                case AssetClass.EquityFuture:
                    tcTabOrderTypes.SelectedTabPage = tpSSF;
                    break;
                case AssetClass.Forex:
                    tcTabOrderTypes.SelectedTabPage = tpGardeVex;
                    break;
                default:
                    tcTabOrderTypes.SelectedTabPage = asc == AssetSubClass.Agricultural ? tpSyvirixAgri : tpSyvirix;
                    break;
            }
        }
    }
}
