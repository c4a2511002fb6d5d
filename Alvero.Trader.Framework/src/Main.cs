/*
 * Builds and starts the main ribbon window of a trading application, then guides the user through
 * provider login. The constructor checks the license and shows a registration dialog if the check
 * fails. It then builds the UI through DoStartupProcedure and, when the license grants BronzeLevel
 * rights, sets up and loads the providers. Next it subscribes to watch-list, progress and alert
 * events, starts the clock, the DDE thread and the quote and uncrossing buses, and times each
 * phase into timeStartup. Main_Load applies the saved layout, hides provider status items and
 * exits when unlicensed. Main_Shown then picks a login flow whose handlers connect providers and
 * show or hide their status-bar items.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Timers;

using Retlang;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTab;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.DXperience.Demos;

using Alvero.Trader.Shared;
using Alvero.Trader.Data;
using Alvero.Trader.Data.WatchList;
using Alvero.Trader.Managers;

using NLog;

using Alvero.Providers;
using Alvero.Trader.Framework.Forms;
using Alvero.Trader.Shared.Chart;
using Alvero.Trader.DDE.Server;
using Alvero.Trader.Framework.CheckExeVersionWS1;

namespace Alvero.Trader.Framework
{

    public partial class Main : RibbonForm
    {
        #region Private Fields

        /// <summary>
        /// Copied into ApplicationSettings and LicenseManagerV2 at the start of the constructor,
        /// before the license check, so both see the same flavour.
        /// </summary>
        private AppFlavour appFlavour = AppFlavour.Telnedor;

        private Hashtable controlList;
        private Hashtable loadedTabbedPages = new Hashtable();
        ArrayList floatingControlHosts = new ArrayList();
        ArrayList floatingControlHostIDs = new ArrayList();
        private Hashtable stylesettings = new Hashtable();
        static private global::NLog.Logger log;
        /// <summary>
        /// Starts true and is set false only at the end of Main_Load, after the layout and provider
        /// status items are handled.
        /// </summary>
        private bool stillLoading = true;
        private int defaultMessageDelay = 5000;
        List<Alvero.Trader.Data.Instrument> insList = new List<Alvero.Trader.Data.Instrument>();
        List<Alvero.Trader.Data.Instrument> subList = new List<Alvero.Trader.Data.Instrument>();
        private object lockobj = new object();
    
        /// <summary>
        /// Set to the day the form is created and never changed by the code shown;
        /// checkForTime_Elapsed allows a restart only once the calendar day differs from it.
        /// </summary>
        private DateTime _lastLoginDate = DateTime.Today;

        /// <summary>
        /// Startup timing report: each phase adds a line with its lap, and the constructor ends it
        /// with the running total.
        /// </summary>
        string timeStartup = string.Empty;
        /// <summary>
        /// Last lap returned by StopWatch.Finish, which is then added to stopWvalueTotal.
        /// </summary>
        float stopWvalue = 0;
        float stopWvalueTotal = 0;

        List<object> PopWindows = new List<object>();
        private string popupMessageFilterEventFiring = string.Empty;
    
        #endregion
        private Alvero.Trader.Framework.Forms.frmSingleConnectSettings frmS;
        private Hashtable htControlIDs = new Hashtable();
        /// <summary>
        /// Created pooled and started in the constructor; only quotes whose topic passes MatchQuote
        /// reach OnQuote.
        /// </summary>
        private Retlang.IProcessBus quoteBus;
        private System.Windows.Forms.Cursor currentCursor;


        /// <summary>
        /// Set up like quoteBus but carries UncrossingPrice messages to OnUncrossing, using the
        /// same MatchQuote topic filter.
        /// </summary>
        private Retlang.IProcessBus uncrossingBus;

        private readonly object lockquotes = new object();

        private AlveroDDEServer ddeserver;
        private Queue<Alvero.Trader.Data.FullQuote> quotes;
        private Queue<Alvero.Trader.Data.UncrossingPrice> uncrossings;
        private System.Windows.Forms.Timer statusTimer;

        private System.ComponentModel.IContainer components = null;
        private DefaultLookAndFeel defaultLookAndFeel;
        private DockManager dockManagerMain;
        private DockPanel dpStatusLog;
        private ControlContainer controlContainer6;
        private ImageList imageListPanels;
        private BarButtonItem iAbout;
        private BarButtonItem iAddNewPage;
        private BarButtonItem iExit;
        private BarButtonItem iLoadLayout;
        private BarButtonItem iSaveLayout;
        private BarButtonItem iDefaultLayout;
        private BarButtonItem iSettings;
        private BarButtonItem iHowDoI;
        private BarStaticItem siStatus1;
        private BarStaticItem siStatus2;
        private BarButtonItem bbAddNewWindow;
        private BarButtonItem bbRebalance;
        private BarCheckItem barCheckItem1;
        private BarCheckItem barCheckItem2;
        private BarButtonItem bbiTrading;
        private BarButtonItem bbiStatusLog;
        private BarButtonItem bbiPrevInstrument;
        private BarButtonItem bbiNextInstrument;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private ListBoxControl lbLogInfo;
        private XtraTabPage xtraTabPage2;
        private BarEditItem beiProgress;
        private BarButtonItem iSaveDefaultLayout;
        private BarButtonItem iAddFloatingPage;
        private BarButtonItem iResetLayout;
        private BarButtonItem bbiCloseAllTabs;
        private BarButtonItem biCheckForUpgrade;
        private BarButtonItem biUnRegister;
        private RibbonControl rcMain;
        private RibbonPage rpTools;
        private RibbonPageGroup rpgToolsUpdate;
        private RibbonPageGroup rpgToolsSettings;
        private RibbonStatusBar ribbonStatusBar1;
        private RepositoryItemProgressBar repositoryItemProgressBar1;
        private BarButtonItem biMenu;
        private PopupMenu pMnuApplication;
        private BarButtonItem iAddSingleCntrlPage;
        private RibbonPage rpMain;
        private BarButtonItem bbiWatchListCntrl;
        private BarButtonItem bbiQuoteCntrl;
        private RibbonPageGroup rpgWindowsTabs;
        private RibbonPageGroup rpgMainPage;
        private RibbonPageGroup rpgWindowsPageLayout;
        private RibbonPageGroup rpgWindowsAbout;
        private BarButtonItem biConnectAll;
        private BarButtonItem biDisconnectAll;
        private RibbonPageGroup rpgToolsLicense;
        private BarButtonItem bbiStockTrading;
        private RibbonPageGroup rpgTradingTrading;
        private RibbonPage rpMarketData;
        private BarButtonItem bbiOrderTicket;
        private BarButtonItem bbiOrderBook;
        private RibbonPage rpLayout;
        private RibbonPageGroup rpgShowAll;
        private GalleryDropDown gddConnect;
        private BarButtonItem bbiConnect;
        private BarButtonItem bbiDisconnect;
        private GalleryDropDown gddDisconnect;
        private BarButtonItem bbiTradeViewer;
        private BarButtonItem bbiInstrumentSelector;
        private BarButtonItem bbiDepthControl;
        private BarEditItem radioSelectionCntrl;
        private RepositoryItemRadioGroup radioSelection;
        private BarEditItem lookupInstrumentCntrl;
        private RepositoryItemLookUpEdit lookupInstrument;
        private BarButtonItem bbiTickChart;
        private RibbonPageGroup ribbonPageGroup5;
        private BarButtonItem bbiProviderConnect;
        private BarButtonItem bbiProviderDisconnect;
        private PopupMenu pMnuProvider;
        private BarButtonItem bbiProviderSettings;
        private BarButtonItem bbiProviderInfoLog;
        private BarButtonItem bbiProviderErrorLog;
        private BarButtonItem barButtonItem1;
        private BarButtonItem bbiShortCuts;
        private PopupMenu popupMenuCntrls;
        private BarButtonItem bbiRename;
        private BarButtonItem bbiEmailLogs;
        private RibbonPageGroup rpgSupport;
        private ImageList imgListAlertIcons;
        BarSubItem bsmTabGroups;
        BarCheckItem bciProminent;
        BarButtonItem bbiNewHorizontal;
        BarButtonItem bbiNewVertical;
        BarButtonItem bbiPrevTab;
        BarButtonItem bbiNextTAB;
        BarEditItem barEditItem1;
        RepositoryItemComboBox riComboBoxSkins;
        BarEditItem barEditStyle;
        RepositoryItemComboBox riEditStyle;
        private RichTextBox richTextBox1;
        private RibbonPage rpHelp;
        private BarButtonItem bbiOpenOrders;
        private BarButtonItem bbiAccountViewer;
        private BarButtonItem bbiPositions;
        private BarButtonItem bbiTrades;
        private BarButtonItem bbiFuturesOptions;
        private RibbonPageGroup rpgFutures;
        private BarButtonItem bbiFuturesSplits;
        private BarButtonItem bbiFuturesSpreads;
        private BarButtonItem bbiFuturesDeltas;
        private BarButtonItem bbiStartDDE;
        private RibbonPageGroup tpgToolsDDE;
        private BarButtonItem bbiStopDDE;
        private BarButtonItem bbiChangePassword;
        private BarButtonItem bbiFutures;
        private BarButtonItem bbiQuickMenu;
        private BarButtonItem biResetLicense;
        private BarButtonItem bbiBackupSettings;
        private RibbonPageGroup tpgBackupRestore;
        private BarButtonItem bbiRestoreSettings;
        private BarButtonItem bbiBackupPersonalData;
        private BarButtonItem bbiRestorePersonalData;
        private BarButtonItem bbiChartCntrl;
        private RibbonPageGroup ribbonPageGroup6;
        private BarButtonItem bbiStockSearch;
        private BarAndDockingController barAndDockingController;
        private BarEditItem lookupInstrumentCntrl2;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RibbonPageGroup ribbonPageGroup1;
        private RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private BarButtonItem bbiPortfolioCntrl;
        private BarButtonItem bbiAlertManager;
        private RibbonPageGroup rpgMainProviders;
        private BarButtonItem bbiSensCntrl;
        private BarButtonItem iProviderSettings;
        private BarButtonItem iResetProviders;
        private DockPanel dpProperties;
        private ControlContainer dockPanel1_Container;
        private XtraPropertyGrid pgProperties;
        private DockPanel dpDrawTools;
        private ControlContainer controlContainer1;
        private Alvero.Trader.Framework.Controls.DrawObjectSideBar sbDrawTools;
        private BarButtonItem bbiCard;
        private RibbonPageGroup rpgFinancialsNewsWeb;
        private BarButtonItem bbiNewsWebCntrl;
        private BarButtonItem bbiCompanyWebCntrl;
        private BarButtonItem iRenameLayout;
        private BarButtonItem iDeleteLayout;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManagerMain;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private AutoHideContainer hideContainerRight;
        private PopupMenu popupMenu1;
        private BarButtonItem bbiReportOnlyDeals;

        // Public methods
        public Main()
        {
            // The flavour is published before the logger, stopwatch or license manager run, so
            // later startup code reads the right value.
            Alvero.Trader.Shared.ApplicationSettings.ApplicationFlavour = this.appFlavour;
            log = global::NLog.LogManager.GetCurrentClassLogger();
            // This first lap covers license validation and the registration dialog, and is
            // reported as "License time 2".
            Alvero.Trader.Data.StopWatch.Start();

            // Validate LICENSE
            LicenseManagerV2.ApplicationFlavour = this.appFlavour;
            // The executing assembly's version string goes to the license manager, so validation
            // can take the running build into account.
            LicenseManagerV2.ApplicationVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // If validation fails, a modal registration dialog appears. When the license was
            // deactivated, the dialog is prefilled with the local registration details.
            // Construction continues after the dialog closes either way; Main_Load later exits if
            // there is still no usable license.
            if (!LicenseManagerV2.ValidateLicense(true))
            {
                RegisterForm register;
                if (LicenseManagerV2.DeActivated)
                    register = new RegisterForm(LicenseManagerV2.LocalRegistrationInformation);
                else
                    register = new RegisterForm();

                register.StartPosition = FormStartPosition.CenterScreen;
                register.ShowDialog();
            }

            // Timing pattern used throughout startup: Start, do the work, then Finish returns the
            // lap, which is added to the total and appended to timeStartup under a label.
            stopWvalue = Alvero.Trader.Data.StopWatch.Finish();
            stopWvalueTotal = stopWvalueTotal + stopWvalue;

            timeStartup = Environment.NewLine + "License time 2 = " + stopWvalue.ToString();

            // DoStartupProcedure runs InitializeComponent, so rcMain and the other designer
            // controls cannot be used before this call.
            DoStartupProcedure();
            Alvero.Trader.Data.StopWatch.Start();

            // Providers are set up only when the license grants BronzeLevel rights. Otherwise no
            // provider is initialised, loaded, shown in galleries or auto-connected at the end of
            // the constructor.
            if (LicenseManagerV2.Rights(LicenseLevels.BronzeLevel))
            {
                rcMain.ApplicationCaption = "Live";
                // The handlers are attached before ProviderManager.Init, so any status change or
                // message raised during initialisation already reaches this form.
                ProviderManager.ProviderStatusChangedEvent += new EventHandler<StatusChangedEventArgs>(ProviderManager_ProviderStatusChangedEvent);
                ProviderManager.ProviderShowMessage += new EventHandler<ProviderInfoErrorEventArgs>(ProviderManager_ProviderShowMessage);
                ProviderManager.Init();
                ProviderManager.SerialNumber = LicenseManagerV2.SerialNumber;

                Splasher.Status("Provider manager initialized");

                stopWvalue = Alvero.Trader.Data.StopWatch.Finish();
                stopWvalueTotal = stopWvalueTotal + stopWvalue;

                timeStartup += Environment.NewLine + "Provider manager initialized = " + stopWvalue.ToString();
                Alvero.Trader.Data.StopWatch.Start();

                // Providers are loaded before InitProviderGalleries runs, so the connect and
                // disconnect galleries are built from the loaded set.
                LoadProviders();

                stopWvalue = Alvero.Trader.Data.StopWatch.Finish();
                stopWvalueTotal = stopWvalueTotal + stopWvalue;

                timeStartup += Environment.NewLine + "LoadProviders = " + stopWvalue.ToString();
                Alvero.Trader.Data.StopWatch.Start();

                InitProviderGalleries();
                stopWvalue = Alvero.Trader.Data.StopWatch.Finish();
                stopWvalueTotal = stopWvalueTotal + stopWvalue;

                timeStartup += Environment.NewLine + "InitProviderGalleries = " + stopWvalue.ToString();
            }
            // Restarts the lap whether or not the provider branch ran, so the "Do Events" lap
            // measures only the subscriptions below.
            Alvero.Trader.Data.StopWatch.Start();

            // Watch List Changed
            WatchListsManager.DeletedWatchList += new EventHandler<WatchListEventArg<Alvero.Trader.Data.WatchList.Watchlist>>(WatchListsManager_DeletedWatchList);
            WatchListsManager.DeletedWatchListItem += new EventHandler<WatchListEventArg<Alvero.Trader.Data.WatchList.InstrumentSymbol>>(WatchListsManager_DeletedWatchListItem);
            WatchListsManager.UpdatedWatchList += new EventHandler<FinancialEventArgs<Alvero.Trader.Data.WatchList.Watchlist>>(WatchListsManager_UpdatedWatchList);

            // Progress Update
            ProgressUpdateManager.ProgressUpdate += new EventHandler<ProgressEventArgs>(ProgressUpdateManager_ProgressUpdate);

            stopWvalue = Alvero.Trader.Data.StopWatch.Finish();
            stopWvalueTotal = stopWvalueTotal + stopWvalue;

            timeStartup += Environment.NewLine + "Do Events = " + stopWvalue.ToString();
            Alvero.Trader.Data.StopWatch.Start();

            // The ribbon starts collapsed.
            rcMain.Minimized = true;

            // Start the kicker for the clock
            startclock();
            // Init grid look
            GridAppearances.Init(DefaultAppSettings.GridLook);
            StartDDEThread();

            quoteBus = Alvero.Trader.Managers.BarTickManager.ChangeQuoteBusFactory.CreatePooledAndStart();
            // Retlang delivers each FullQuote on the pooled bus only if MatchQuote accepts its
            // topic; OnQuote therefore sees only quotes this window is interested in.
            quoteBus.Subscribe<Alvero.Trader.Data.FullQuote>(new TopicSelector<string>(q => MatchQuote(q)), OnQuote);

            uncrossingBus = Alvero.Trader.Managers.BarTickManager.UncrossingBusFactory.CreatePooledAndStart();
            // Second bus with the same topic filter, so uncrossing prices follow the same
            // instrument selection as quotes.
            uncrossingBus.Subscribe<Alvero.Trader.Data.UncrossingPrice>(new TopicSelector<string>(q => MatchQuote(q)), OnUncrossing);

            AlertMessageManager.AlertMessage += new EventHandler<AlertMessageEventArgs>(AlertMessageManager_AlertMessage);

            stopWvalue = Alvero.Trader.Data.StopWatch.Finish();
            stopWvalueTotal = stopWvalueTotal + stopWvalue;

            timeStartup += Environment.NewLine + "Grid and DDE = " + stopWvalue.ToString();
            timeStartup += Environment.NewLine + Environment.NewLine + "TotalTime = " + stopWvalueTotal.ToString();

            Wait(false);

            // 3600000 ms is one hour. The System.Timers.Timer fires repeatedly on a thread-pool
            // thread, not the UI thread, and calls checkForTime_Elapsed each time.
            System.Timers.Timer loginTimer = new System.Timers.Timer(3600000);
            loginTimer.Elapsed += new ElapsedEventHandler(checkForTime_Elapsed);
            loginTimer.Enabled = true;

            // Lets other parts of the application ask the main form to host a new control, which
            // goes through AddDockPage.
            UserControlManager.CreateNewControl += new EventHandler<DragObjectClass>(UserControlManager_CreateNewControl);

            // Auto-connect runs last, after every handler, bus and subscription exists, so early
            // provider traffic has somewhere to go.
            if (LicenseManagerV2.Rights(LicenseLevels.BronzeLevel)) Alvero.Trader.Managers.ProviderManager.ConnectAllAutoProviders();
            
        }
        /// <summary>
        /// Restarts the application when a tick lands in the 03:00–05:00 local window on a later
        /// day than the form was created. For example, with the form created Monday at 14:00,
        /// Monday ticks do nothing, a Tuesday tick at 03:20 restarts, and one at 05:20 does not.
        /// Application.Restart starts a new instance and Environment.Exit(0) then ends this process
        /// at once.
        /// </summary>
        private void checkForTime_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_lastLoginDate != DateTime.Today)
            {
                if (DateTime.Now.Hour >= 3 && DateTime.Now.Hour < 5)
                {
                    Application.Restart();
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// A category of "float" opens the control in a floating dock panel, and a null or empty
        /// category docks it at the top. Any other non-empty category is ignored.
        /// </summary>
        private void UserControlManager_CreateNewControl(object sender, DragObjectClass type)
        {
            if (!string.IsNullOrEmpty(type.Category))
            {
                if (type.Category == "float")
                {
                    AddDockPage(type, DevExpress.XtraBars.Docking.DockingStyle.Float);
                }
            }
            else
                AddDockPage(type, DevExpress.XtraBars.Docking.DockingStyle.Top);
        }
        /// <summary>
        /// Runs from the constructor before provider setup. It builds the controls and loads
        /// application and chart settings, in that order, before symbols, draw tools and
        /// instruments. Each timed phase appends to timeStartup.
        /// </summary>
        private void DoStartupProcedure()
        {
            Splasher.Status("Loading Application...");
            Splasher.Status("Initialize Application...");
            log.Info("Initialize Application...");
            Alvero.Trader.Data.StopWatch.Start();

            // Creates every designer control; every later line here and in the constructor depends
            // on it.
            InitializeComponent();

            stopWvalue = Alvero.Trader.Data.StopWatch.Finish();
            stopWvalueTotal = stopWvalueTotal + stopWvalue;

            timeStartup += Environment.NewLine + "InitializeComponent = " + stopWvalue.ToString();

            Splasher.Status("Load Default Application Settings...");
            Alvero.Trader.Data.StopWatch.Start();

            // Application defaults load before chart defaults and before DoDataUpdate, so those
            // later steps can read them.
            LoadDefaultAppSettings();

            stopWvalue = Alvero.Trader.Data.StopWatch.Finish();
            stopWvalueTotal = stopWvalueTotal + stopWvalue;

            timeStartup += Environment.NewLine + "LoadDefaultAppSettings = " + stopWvalue.ToString();

            Splasher.Status("Load Default Chart Settings...");
            Alvero.Trader.Data.StopWatch.Start();

            LoadDefaultChartSettings();

            stopWvalue = Alvero.Trader.Data.StopWatch.Finish();
            stopWvalueTotal = stopWvalueTotal + stopWvalue;

            timeStartup += Environment.NewLine + "LoadDefaultChartSettings = " + stopWvalue.ToString();

            Splasher.Status("Retrieving Symbols…");
            DoDataUpdate();

            Splasher.Status("Loading plugins...");

            Splasher.Status("Initializing Draw Tools...");
            Alvero.Trader.Data.StopWatch.Start();

            // The draw tools must exist in ChartManager before the side bar sbDrawTools is
            // initialised from them.
            ChartManager.IniDrawTools();
            Splasher.Status("Initializing Draw Objects...");

            sbDrawTools.IniControl();

            AddInstruments();

            // The property grid builds its rows automatically from the selected object, and
            // DateTime properties use a date editor; the grid is then handed to ChartManager for
            // chart objects.
            pgProperties.PropertyGrid.AutoGenerateRows = true;
            RepositoryItemDateEdit editor1 = new RepositoryItemDateEdit();
            pgProperties.PropertyGrid.DefaultEditors.Add(typeof(DateTime), editor1);

            ChartManager.ChartPropertyGrid = pgProperties.PropertyGrid;
          
            stopWvalue = Alvero.Trader.Data.StopWatch.Finish();
            stopWvalueTotal = stopWvalueTotal + stopWvalue;

            timeStartup += Environment.NewLine + "IniDrawTools = " + stopWvalue.ToString();

            stopWvalue = Alvero.Trader.Data.StopWatch.Finish();
            stopWvalueTotal = stopWvalueTotal + stopWvalue;

            timeStartup += Environment.NewLine + "SearchBox = " + stopWvalue.ToString();

            // Subscribed here rather than in the constructor, alongside the other startup wiring
            // that needs the controls to exist.
            AlertMessageManager.AlertMessageClose += new AlertMessageCloseAllEvent(AlertMessageManager_AlertMessageClose);
           
        }
        /// <summary>
        /// Runs once the form's controls and providers are ready, before the form is first shown.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            // Applies the saved default layout only when default.xml exists in the layout folder;
            // otherwise the designer layout stays.
            if (File.Exists(PathSettings.LayoutPath + "\\default.xml"))
            {
                Splasher.Status("Loading default layout...");
                LoadLayout(PathSettings.LayoutPath + "\\default.xml");
            }
            // Errors from deleting old files are swallowed, so a failed cleanup never stops the
            // window from loading.
            try
            {
                DeleteOldFiles();
                DeleteOldFilesMultiFileUpgrade();
            }
            catch
            {
            }

            // The splash screen fades only after the layout and cleanup are done.
            Splasher.Fadeout();

            // wait till here to add providers, as the time to get all the data up is quite time consumeing
            AddProviderStatusBars();
            UpdateMarketDataIPaddress();

            // Hides each status-bar link whose ItemId equals a loaded provider's Id. For example,
            // a provider with Id 3 hides item 3 until a login handler makes it visible again. The
            // null check covers the case where no providers were set up, such as without
            // BronzeLevel rights.
            System.Collections.Generic.Dictionary<byte, IProvider> providers = ProviderManager.Providers;

            if (providers != null)
            {
                foreach (DevExpress.XtraBars.BarItemLink item in ribbonStatusBar1.ItemLinks)
                {
                    foreach (Alvero.Providers.IProvider provItem in providers.Values)
                    {
                        if (provItem.Id == item.ItemId)
                        {
                            item.Visible = false;
                        }
                    }
                }
            }
            stillLoading = false;

            // Without a license, or with LicenseLevels.NoLevel, the user is told, the thread
            // pauses three seconds and Application.Exit closes the application's forms.
            if (!LicenseManagerV2.Licensed || LicenseManagerV2.LicenseLevel == LicenseLevels.NoLevel)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("No Valid License Found, please register the product!\nIf you believe this to be incorrect or for further information please contact your Broker.\nThe Application will now Exit.",
                "Not Licensed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Thread.Sleep(3000);
                Application.Exit();
            }

            log.Info("Application Started");
            // The update check starts only after loading has finished and the license check has
            // passed.
            AutoCheckForUpdate();


        }
        /// <summary>
        /// Runs after the window is first displayed, so the login or setup dialogs appear over the
        /// main form.
        /// </summary>
        private void Main_Shown(object sender, EventArgs e)
        {
            ProviderSetupScreens();
        }
        /// <summary>
        /// Chooses one startup login path. If the marker file dirofile.dft is in the startup
        /// folder, the single-login form opens. If first provider setup is flagged, provider
        /// settings are requested asynchronously by serial number. If connect-at-startup is on with
        /// a remembered password, stored credentials are used directly. With connect-at-startup
        /// alone, the connect dialog opens. Otherwise nothing happens. Any exception is only
        /// logged.
        /// </summary>
        private void ProviderSetupScreens()
        {
            try
            {
                if (!System.IO.File.Exists(Application.StartupPath + "\\dirofile.dft"))
                {
                    if (DefaultAppSettings.ProversFirstSetup)
                    {
                        MTOM wsProviderSettings = new MTOM();
                        wsProviderSettings.GetProviderSettingsCompleted += new GetProviderSettingsCompletedEventHandler(wsProviderSettings_GetProviderSettingsCompleted);
                        // The call returns at once; the result arrives later in
                        // wsProviderSettings_GetProviderSettingsCompleted.
                        wsProviderSettings.GetProviderSettingsAsync(LicenseManagerV2.SerialNumber);
                    }
                    else
                    {
                        if (DefaultAppSettings.ConnectAtStartup && DefaultAppSettings.RememberSingleLoginPassword)
                        {
                            List<Alvero.Trader.Managers.SingleLoginTelnedor> slList = new List<Alvero.Trader.Managers.SingleLoginTelnedor>();
                            // Each active provider id is kept only if that provider is loaded,
                            // since the Dictionary indexer would throw for an unknown key. Each
                            // entry reuses the provider's stored user name and password and is
                            // marked as in use.
                            List<byte> activeProvs = SingleLoginManager.GetActiveProviderIDs();

                            foreach (byte item in activeProvs)
                            {
                                if (ProviderManager.Providers.ContainsKey(item))
                                {
                                    Alvero.Trader.Managers.SingleLoginTelnedor sl = new Managers.SingleLoginTelnedor(ProviderManager.Providers[item].UserName, ProviderManager.Providers[item].Password, (int)item, true);
                                    slList.Add(sl);
                                }
                            }
                            // Calls the connect handler directly, skipping the dialog, so it
                            // connects and then saves the default settings.
                            frmSC_onSingleConnectAllProviders(slList);
                        }
                        else
                        {
                            if (DefaultAppSettings.ConnectAtStartup)
                            {
                                Alvero.Trader.Framework.Forms.frmSingleConnect frmSc = new Forms.frmSingleConnect();
                                frmSc.StartPosition = FormStartPosition.CenterScreen;
                                // The dialog can raise two events: one opens the settings form,
                                // the other connects the chosen providers.
                                frmSc.onSingleConnectRequestSettings += new Alvero.Trader.Framework.Forms.SingleConnectRequestSettings(frmSC_onSingleConnectRequestSettings);
                                frmSc.onSingleConnectAllProviders += new Alvero.Trader.Framework.Forms.SingleConnectAllProviders(frmSC_onSingleConnectAllProviders);
                                frmSc.ShowDialog();
                            }
                        }
                    }
                }
                else
                {
                    Alvero.Trader.Framework.Forms.frmProviderSingleLogin pSingleLoginForm = new Forms.frmProviderSingleLogin();
                    pSingleLoginForm.onProviderSingleLogin += new Alvero.Trader.Framework.Forms.ProviderSingleLogin(pSingleLoginForm_onProviderSingleLogin);
                    pSingleLoginForm.StartPosition = FormStartPosition.CenterParent;
                    pSingleLoginForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                log.Error("ProviderSetupScreens : " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes the marker file first, so the next startup does not open this form again.
        /// Attributes are reset to Normal so a read-only marker can be deleted. A failed delete is
        /// logged, and connecting still goes ahead.
        /// </summary>
        private void pSingleLoginForm_onProviderSingleLogin(List<Managers.SingleLoginTelnedor> slList)
        {
            try
            {
                string tmpPath = System.Windows.Forms.Application.StartupPath + "\\dirofile.dft";

                if (System.IO.File.Exists(tmpPath))
                    System.IO.File.SetAttributes(tmpPath, System.IO.FileAttributes.Normal);

                File.Delete(tmpPath);
            }
            catch (Exception ex)
            {
                log.Error("Could Not Delete old single log in file: " + ex.Message);
            }

            // Connects with the user's choices, then updates the status bar to match them.
            ProviderManager.ConnectAllProviders(slList);

            //Enable / Disable Indicators for Providers
            foreach (BarItemLink item in ribbonStatusBar1.ItemLinks)
            {
                // Each status item whose ItemId matches an entry's ProviderID becomes visible only
                // if UseProvider is true. Items with no matching entry keep their current
                // visibility, so the ones hidden in Main_Load stay hidden.
                foreach (Alvero.Trader.Managers.SingleLoginTelnedor sl in slList)
                {
                    if (sl.ProviderID == item.ItemId)
                    {
                        if (sl.UseProvider) { item.Visible = true; }
                        else { item.Visible = false; }
                    }
                }
            }
        }
        /// <summary>
        /// Used both by the connect dialog and by the remembered-password path in
        /// ProviderSetupScreens. It connects, sets status-item visibility the same way as the
        /// single-login handler, then saves the default application settings. It does not touch the
        /// marker file.
        /// </summary>
        private void frmSC_onSingleConnectAllProviders(List<Managers.SingleLoginTelnedor> slList)
        {
            ProviderManager.ConnectAllProviders(slList);
            //Enable / Disable Indicators for Providers
            foreach (BarItemLink item in ribbonStatusBar1.ItemLinks)
            {
                foreach (Alvero.Trader.Managers.SingleLoginTelnedor sl in slList)
                {
                    if (sl.ProviderID == item.ItemId)
                    {
                        if (sl.UseProvider) { item.Visible = true; }
                        else { item.Visible = false; }
                    }
                }
            }
            SaveDefaultAppSettings();
        }

        /// <summary>
        /// Opens the single-connect settings form modally over its parent and keeps it in frmS.
        /// </summary>
        private void frmSC_onSingleConnectRequestSettings()
        {
            frmS = new Forms.frmSingleConnectSettings();
            frmS.StartPosition = FormStartPosition.CenterParent;
            frmS.ShowDialog();
        }
    }
}
