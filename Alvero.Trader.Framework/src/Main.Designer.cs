namespace Alvero.Trader.Framework
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraBars.Docking2010;
    using DevExpress.XtraBars.Docking2010.Base;
    using DevExpress.XtraBars.Docking2010.Views;
    using DevExpress.XtraBars.Docking2010.Views.Tabbed;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTab;
    using Alvero.Trader.Framework.Controls;
    using Alvero.Trader.Framework.Properties;
    using DevExpress.DXperience.Demos;

    public partial class Main : RibbonForm
    {
        private void InitializeComponent ()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( Main ) );
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup ();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup2 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup ();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar ();
            this.iAddSingleCntrlPage = new DevExpress.XtraBars.BarButtonItem ();
            this.iAddNewPage = new DevExpress.XtraBars.BarButtonItem ();
            this.iAddFloatingPage = new DevExpress.XtraBars.BarButtonItem ();
            this.iDefaultLayout = new DevExpress.XtraBars.BarButtonItem ();
            this.iSaveDefaultLayout = new DevExpress.XtraBars.BarButtonItem ();
            this.iExit = new DevExpress.XtraBars.BarButtonItem ();
            this.dpStatusLog = new DevExpress.XtraBars.Docking.DockPanel ();
            this.controlContainer6 = new DevExpress.XtraBars.Docking.ControlContainer ();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl ();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage ();
            this.lbLogInfo = new DevExpress.XtraEditors.ListBoxControl ();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage ();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox ();
            this.iLoadLayout = new DevExpress.XtraBars.BarButtonItem ();
            this.iSaveLayout = new DevExpress.XtraBars.BarButtonItem ();
            this.iResetLayout = new DevExpress.XtraBars.BarButtonItem ();
            this.biCheckForUpgrade = new DevExpress.XtraBars.BarButtonItem ();
            this.iSettings = new DevExpress.XtraBars.BarButtonItem ();
            this.bbRebalance = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiCloseAllTabs = new DevExpress.XtraBars.BarButtonItem ();
            this.iAbout = new DevExpress.XtraBars.BarButtonItem ();
            this.iHowDoI = new DevExpress.XtraBars.BarButtonItem ();
            this.biUnRegister = new DevExpress.XtraBars.BarButtonItem ();
            this.bbAddNewWindow = new DevExpress.XtraBars.BarButtonItem ();
            this.siStatus1 = new DevExpress.XtraBars.BarStaticItem ();
            this.beiProgress = new DevExpress.XtraBars.BarEditItem ();
            this.siStatus2 = new DevExpress.XtraBars.BarStaticItem ();
            this.bbiStatusLog = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiTrading = new DevExpress.XtraBars.BarButtonItem ();
            this.dockManagerMain = new DevExpress.XtraBars.Docking.DockManager ();
            this.hideContainerRight = new DevExpress.XtraBars.Docking.AutoHideContainer ();
            this.dpDrawTools = new DevExpress.XtraBars.Docking.DockPanel ();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer ();
            this.sbDrawTools = new Alvero.Trader.Framework.Controls.DrawObjectSideBar ();
            this.dpProperties = new DevExpress.XtraBars.Docking.DockPanel ();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer ();
            this.pgProperties = new DevExpress.DXperience.Demos.XtraPropertyGrid ();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController ();
            this.imageListPanels = new System.Windows.Forms.ImageList ();
            this.bbiPrevInstrument = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiNextInstrument = new DevExpress.XtraBars.BarButtonItem ();
            this.statusTimer = new System.Windows.Forms.Timer ();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel ();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem ();
            this.barCheckItem2 = new DevExpress.XtraBars.BarCheckItem ();
            this.rcMain = new DevExpress.XtraBars.Ribbon.RibbonControl ();
            this.pMnuApplication = new DevExpress.XtraBars.PopupMenu ();
            this.biConnectAll = new DevExpress.XtraBars.BarButtonItem ();
            this.biDisconnectAll = new DevExpress.XtraBars.BarButtonItem ();
            this.biMenu = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiWatchListCntrl = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiQuoteCntrl = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiStockTrading = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiOrderTicket = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiOrderBook = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiConnect = new DevExpress.XtraBars.BarButtonItem ();
            this.gddConnect = new DevExpress.XtraBars.Ribbon.GalleryDropDown ();
            this.bbiDisconnect = new DevExpress.XtraBars.BarButtonItem ();
            this.gddDisconnect = new DevExpress.XtraBars.Ribbon.GalleryDropDown ();
            this.bbiTradeViewer = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiInstrumentSelector = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiDepthControl = new DevExpress.XtraBars.BarButtonItem ();
            this.radioSelectionCntrl = new DevExpress.XtraBars.BarEditItem ();
            this.radioSelection = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup ();
            this.lookupInstrumentCntrl = new DevExpress.XtraBars.BarEditItem ();
            this.lookupInstrument = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ();
            this.bbiTickChart = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiProviderConnect = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiProviderDisconnect = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiProviderSettings = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiProviderInfoLog = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiProviderErrorLog = new DevExpress.XtraBars.BarButtonItem ();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiShortCuts = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiRename = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiEmailLogs = new DevExpress.XtraBars.BarButtonItem ();
            this.bsmTabGroups = new DevExpress.XtraBars.BarSubItem ();
            this.bciProminent = new DevExpress.XtraBars.BarCheckItem ();
            this.bbiNewHorizontal = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiNewVertical = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiPrevTab = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiNextTAB = new DevExpress.XtraBars.BarButtonItem ();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem ();
            this.riComboBoxSkins = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox ();
            this.barEditStyle = new DevExpress.XtraBars.BarEditItem ();
            this.riEditStyle = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox ();
            this.bbiOpenOrders = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiAccountViewer = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiPositions = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiTrades = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiFuturesOptions = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiFuturesSplits = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiFuturesSpreads = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiFuturesDeltas = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiStartDDE = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiStopDDE = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiChangePassword = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiFutures = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiQuickMenu = new DevExpress.XtraBars.BarButtonItem ();
            this.popupMenuCntrls = new DevExpress.XtraBars.PopupMenu ();
            this.bbiChartCntrl = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiAlertManager = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiPortfolioCntrl = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiSensCntrl = new DevExpress.XtraBars.BarButtonItem ();
            this.biResetLicense = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiBackupSettings = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiRestoreSettings = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiBackupPersonalData = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiRestorePersonalData = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiStockSearch = new DevExpress.XtraBars.BarButtonItem ();
            this.lookupInstrumentCntrl2 = new DevExpress.XtraBars.BarEditItem ();
            this.iProviderSettings = new DevExpress.XtraBars.BarButtonItem ();
            this.iResetProviders = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiCard = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiNewsWebCntrl = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiCompanyWebCntrl = new DevExpress.XtraBars.BarButtonItem ();
            this.iRenameLayout = new DevExpress.XtraBars.BarButtonItem ();
            this.iDeleteLayout = new DevExpress.XtraBars.BarButtonItem ();
            this.bbiReportOnlyDeals = new DevExpress.XtraBars.BarButtonItem ();
            this.rpMain = new DevExpress.XtraBars.Ribbon.RibbonPage ();
            this.rpgMainProviders = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpgTradingTrading = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpgFinancialsNewsWeb = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpgMainPage = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpMarketData = new DevExpress.XtraBars.Ribbon.RibbonPage ();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpgFutures = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpLayout = new DevExpress.XtraBars.Ribbon.RibbonPage ();
            this.rpgWindowsPageLayout = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpgWindowsTabs = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpgShowAll = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpTools = new DevExpress.XtraBars.Ribbon.RibbonPage ();
            this.rpgToolsSettings = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpgToolsUpdate = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpgToolsLicense = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.tpgToolsDDE = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.tpgBackupRestore = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpHelp = new DevExpress.XtraBars.Ribbon.RibbonPage ();
            this.rpgWindowsAbout = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.rpgSupport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup ();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit ();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup ();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar ();
            this.pMnuProvider = new DevExpress.XtraBars.PopupMenu ();
            this.imgListAlertIcons = new System.Windows.Forms.ImageList ();
            this.documentManagerMain = new DevExpress.XtraBars.Docking2010.DocumentManager ();
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView ();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu ();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit ();
            this.dpStatusLog.SuspendLayout ();
            this.controlContainer6.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit ();
            this.xtraTabControl1.SuspendLayout ();
            this.xtraTabPage1.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.lbLogInfo)).BeginInit ();
            this.xtraTabPage2.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerMain)).BeginInit ();
            this.hideContainerRight.SuspendLayout ();
            this.dpDrawTools.SuspendLayout ();
            this.controlContainer1.SuspendLayout ();
            this.dpProperties.SuspendLayout ();
            this.dockPanel1_Container.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.rcMain)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.pMnuApplication)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.gddConnect)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.gddDisconnect)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.radioSelection)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.lookupInstrument)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.riComboBoxSkins)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.riEditStyle)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuCntrls)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.pMnuProvider)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.documentManagerMain)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit ();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit ();
            this.SuspendLayout ();
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // iAddSingleCntrlPage
            // 
            this.iAddSingleCntrlPage.Caption = "Single";
            this.iAddSingleCntrlPage.Description = "Add a page that will hold only one control";
            this.iAddSingleCntrlPage.Glyph = global::Alvero.Trader.Framework.Properties.Resources.page_small;
            this.iAddSingleCntrlPage.Hint = "Add a page that will hold only one control";
            this.iAddSingleCntrlPage.Id = 4;
            this.iAddSingleCntrlPage.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.page_large;
            this.iAddSingleCntrlPage.Name = "iAddSingleCntrlPage";
            this.iAddSingleCntrlPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAddSingleCntrlPage_ItemClick);
            // 
            // iAddNewPage
            // 
            this.iAddNewPage.Caption = "Multi";
            this.iAddNewPage.CategoryGuid = new System.Guid("06b5b744-4bfa-4b36-96a1-27443d1db94b");
            this.iAddNewPage.Description = "Add new page to host a user controls";
            this.iAddNewPage.Glyph = global::Alvero.Trader.Framework.Properties.Resources.multi_small;
            this.iAddNewPage.Hint = "Add New Page";
            this.iAddNewPage.Id = 7;
            this.iAddNewPage.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.multi_large;
            this.iAddNewPage.Name = "iAddNewPage";
            this.iAddNewPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAddNewPage_ItemClick);
            // 
            // iAddFloatingPage
            // 
            this.iAddFloatingPage.Caption = "Floating";
            this.iAddFloatingPage.CategoryGuid = new System.Guid("06b5b744-4bfa-4b36-96a1-27443d1db94b");
            this.iAddFloatingPage.Description = "Add new floating (undockable) page to host a user control";
            this.iAddFloatingPage.Glyph = ((System.Drawing.Image)(resources.GetObject("iAddFloatingPage.Glyph")));
            this.iAddFloatingPage.Hint = "Add new floating (undockable) page to host a user control";
            this.iAddFloatingPage.Id = 60;
            this.iAddFloatingPage.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("iAddFloatingPage.LargeGlyph")));
            this.iAddFloatingPage.Name = "iAddFloatingPage";
            this.iAddFloatingPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAddFloatingPage_ItemClick);
            // 
            // iDefaultLayout
            // 
            this.iDefaultLayout.Caption = "&Load Default";
            this.iDefaultLayout.CategoryGuid = new System.Guid("e78ce389-55f3-4028-a285-750ef605dc4d");
            this.iDefaultLayout.Description = "Load Default Layout";
            this.iDefaultLayout.Glyph = global::Alvero.Trader.Framework.Properties.Resources.load_default_small;
            this.iDefaultLayout.Hint = "Load the Default Panel Layout";
            this.iDefaultLayout.Id = 25;
            this.iDefaultLayout.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.load_default_large;
            this.iDefaultLayout.Name = "iDefaultLayout";
            this.iDefaultLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDefaultLayout_ItemClick);
            // 
            // iSaveDefaultLayout
            // 
            this.iSaveDefaultLayout.Caption = "&Save Default";
            this.iSaveDefaultLayout.CategoryGuid = new System.Guid("e78ce389-55f3-4028-a285-750ef605dc4d");
            this.iSaveDefaultLayout.Description = "Save default layout";
            this.iSaveDefaultLayout.Glyph = global::Alvero.Trader.Framework.Properties.Resources.save_default_small;
            this.iSaveDefaultLayout.Id = 59;
            this.iSaveDefaultLayout.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.save_default_large;
            this.iSaveDefaultLayout.Name = "iSaveDefaultLayout";
            this.iSaveDefaultLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSaveDefaultLayout_ItemClick);
            // 
            // iExit
            // 
            this.iExit.Caption = "E&xit";
            this.iExit.CategoryGuid = new System.Guid("06b5b744-4bfa-4b36-96a1-27443d1db94b");
            this.iExit.Id = 8;
            this.iExit.ImageIndex = 32;
            this.iExit.Name = "iExit";
            this.iExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iExit_ItemClick);
            // 
            // dpStatusLog
            // 
            this.dpStatusLog.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.dpStatusLog.Appearance.Options.UseBackColor = true;
            this.dpStatusLog.Controls.Add(this.controlContainer6);
            this.dpStatusLog.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dpStatusLog.FloatVertical = true;
            this.dpStatusLog.ID = new System.Guid("cc2d78de-13fd-484e-ba71-eab654652915");
            this.dpStatusLog.ImageIndex = 1;
            this.dpStatusLog.Location = new System.Drawing.Point(0, 371);
            this.dpStatusLog.Name = "dpStatusLog";
            this.dpStatusLog.OriginalSize = new System.Drawing.Size(1063, 137);
            this.dpStatusLog.Size = new System.Drawing.Size(1031, 137);
            this.dpStatusLog.Text = "Status Log";
            this.dpStatusLog.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dpDockPanel_ClosingPanel);
            // 
            // controlContainer6
            // 
            this.controlContainer6.Controls.Add(this.xtraTabControl1);
            this.controlContainer6.Location = new System.Drawing.Point(4, 25);
            this.controlContainer6.Name = "controlContainer6";
            this.controlContainer6.Size = new System.Drawing.Size(1023, 108);
            this.controlContainer6.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Left;
            this.xtraTabControl1.HeaderOrientation = DevExpress.XtraTab.TabOrientation.Vertical;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.MultiLine = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(1023, 108);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.lbLogInfo);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(994, 102);
            this.xtraTabPage1.Text = "Info";
            // 
            // lbLogInfo
            // 
            this.lbLogInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbLogInfo.Location = new System.Drawing.Point(0, 0);
            this.lbLogInfo.Name = "lbLogInfo";
            this.lbLogInfo.Size = new System.Drawing.Size(994, 102);
            this.lbLogInfo.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.richTextBox1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(994, 102);
            this.xtraTabPage2.Text = "Error";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(994, 102);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "";
            // 
            // iLoadLayout
            // 
            this.iLoadLayout.Caption = "Load Layout";
            this.iLoadLayout.CategoryGuid = new System.Guid("e78ce389-55f3-4028-a285-750ef605dc4d");
            this.iLoadLayout.Description = "Load custom layout";
            this.iLoadLayout.Glyph = global::Alvero.Trader.Framework.Properties.Resources.load_small;
            this.iLoadLayout.Hint = "Load custom layout";
            this.iLoadLayout.Id = 23;
            this.iLoadLayout.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F3));
            this.iLoadLayout.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.load_large;
            this.iLoadLayout.Name = "iLoadLayout";
            this.iLoadLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLoadLayout_ItemClick);
            // 
            // iSaveLayout
            // 
            this.iSaveLayout.Caption = "Save Layout";
            this.iSaveLayout.CategoryGuid = new System.Guid("e78ce389-55f3-4028-a285-750ef605dc4d");
            this.iSaveLayout.Description = "Save custom layout";
            this.iSaveLayout.Glyph = global::Alvero.Trader.Framework.Properties.Resources.save_small;
            this.iSaveLayout.Hint = "Save custom layout";
            this.iSaveLayout.Id = 24;
            this.iSaveLayout.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F2));
            this.iSaveLayout.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.save_large;
            this.iSaveLayout.Name = "iSaveLayout";
            this.iSaveLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSaveLayout_ItemClick);
            // 
            // iResetLayout
            // 
            this.iResetLayout.Caption = "Reset Layout";
            this.iResetLayout.CategoryGuid = new System.Guid("e78ce389-55f3-4028-a285-750ef605dc4d");
            this.iResetLayout.Description = "Reset default layout";
            this.iResetLayout.Glyph = global::Alvero.Trader.Framework.Properties.Resources.reset_small;
            this.iResetLayout.Id = 63;
            this.iResetLayout.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.reset_large;
            this.iResetLayout.Name = "iResetLayout";
            this.iResetLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iResetLayout_ItemClick);
            // 
            // biCheckForUpgrade
            // 
            this.biCheckForUpgrade.Caption = "Check for Upgrade";
            this.biCheckForUpgrade.CategoryGuid = new System.Guid("5a6bd529-ac48-4b41-ae56-f0061919c435");
            this.biCheckForUpgrade.Glyph = ((System.Drawing.Image)(resources.GetObject("biCheckForUpgrade.Glyph")));
            this.biCheckForUpgrade.Id = 66;
            this.biCheckForUpgrade.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("biCheckForUpgrade.LargeGlyph")));
            this.biCheckForUpgrade.Name = "biCheckForUpgrade";
            this.biCheckForUpgrade.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biCheckForUpgrade_ItemClick);
            // 
            // iSettings
            // 
            this.iSettings.Caption = "Settings";
            this.iSettings.CategoryGuid = new System.Guid("5a6bd529-ac48-4b41-ae56-f0061919c435");
            this.iSettings.Description = "Display the Application Settings Windows";
            this.iSettings.Glyph = global::Alvero.Trader.Framework.Properties.Resources.settings_small;
            this.iSettings.Hint = "Display the Application Settings Windows";
            this.iSettings.Id = 26;
            this.iSettings.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F4));
            this.iSettings.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.settings_large;
            this.iSettings.Name = "iSettings";
            this.iSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSettings_ItemClick);
            // 
            // bbRebalance
            // 
            this.bbRebalance.Caption = "Rebalance Pages";
            this.bbRebalance.CategoryGuid = new System.Guid("a21e15a9-d2b1-4c59-8554-e7d87e80d168");
            this.bbRebalance.Description = "Rebalance the Current Tab Page Layout";
            this.bbRebalance.Enabled = false;
            this.bbRebalance.Glyph = global::Alvero.Trader.Framework.Properties.Resources.rebalance_small;
            this.bbRebalance.Hint = "Rebalance the Current Tab Page Layout, resizing Tab pages evenly.";
            this.bbRebalance.Id = 46;
            this.bbRebalance.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.rebalance_large;
            this.bbRebalance.Name = "bbRebalance";
            this.bbRebalance.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbRebalance_ItemClick);
            // 
            // bbiCloseAllTabs
            // 
            this.bbiCloseAllTabs.Caption = "Close All Pages";
            this.bbiCloseAllTabs.CategoryGuid = new System.Guid("a21e15a9-d2b1-4c59-8554-e7d87e80d168");
            this.bbiCloseAllTabs.Description = "Close All the Tab pages.";
            this.bbiCloseAllTabs.Glyph = global::Alvero.Trader.Framework.Properties.Resources.close_all_small;
            this.bbiCloseAllTabs.Hint = "Close All the Tab pages.";
            this.bbiCloseAllTabs.Id = 65;
            this.bbiCloseAllTabs.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.close_all_large;
            this.bbiCloseAllTabs.Name = "bbiCloseAllTabs";
            this.bbiCloseAllTabs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCloseAllTabs_ItemClick);
            // 
            // iAbout
            // 
            this.iAbout.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.iAbout.Caption = "About";
            this.iAbout.Glyph = global::Alvero.Trader.Framework.Properties.Resources.company_info_small;
            this.iAbout.Hint = "About";
            this.iAbout.Id = 5;
            this.iAbout.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.company_info_Large;
            this.iAbout.Name = "iAbout";
            this.iAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAbout_ItemClick);
            // 
            // iHowDoI
            // 
            this.iHowDoI.Caption = "PDF Help File";
            this.iHowDoI.CategoryGuid = new System.Guid("97a8ed49-7cbc-4cfb-9f8d-2b2fae695190");
            this.iHowDoI.Glyph = ((System.Drawing.Image)(resources.GetObject("iHowDoI.Glyph")));
            this.iHowDoI.Id = 32;
            this.iHowDoI.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F1));
            this.iHowDoI.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("iHowDoI.LargeGlyph")));
            this.iHowDoI.Name = "iHowDoI";
            this.iHowDoI.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iHowDoI_ItemClick);
            // 
            // biUnRegister
            // 
            this.biUnRegister.Caption = "Deactivate License";
            this.biUnRegister.Glyph = global::Alvero.Trader.Framework.Properties.Resources.license_small;
            this.biUnRegister.Id = 67;
            this.biUnRegister.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.license_large;
            this.biUnRegister.Name = "biUnRegister";
            this.biUnRegister.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biUnRegister_ItemClick);
            // 
            // bbAddNewWindow
            // 
            this.bbAddNewWindow.Caption = "New Window";
            this.bbAddNewWindow.CategoryGuid = new System.Guid("a21e15a9-d2b1-4c59-8554-e7d87e80d168");
            this.bbAddNewWindow.Description = "Add New Page Window";
            this.bbAddNewWindow.Hint = "Add New Page Window";
            this.bbAddNewWindow.Id = 45;
            this.bbAddNewWindow.ImageIndex = 1;
            this.bbAddNewWindow.Name = "bbAddNewWindow";
            this.bbAddNewWindow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAddNewPage_ItemClick);
            // 
            // siStatus1
            // 
            this.siStatus1.Caption = "Ready";
            this.siStatus1.CategoryGuid = new System.Guid("c38c3554-45cf-4c01-8523-944cc46b405d");
            this.siStatus1.Id = 38;
            this.siStatus1.Name = "siStatus1";
            this.siStatus1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // beiProgress
            // 
            this.beiProgress.Caption = "Progress";
            this.beiProgress.CategoryGuid = new System.Guid("c38c3554-45cf-4c01-8523-944cc46b405d");
            this.beiProgress.Edit = this.repositoryItemProgressBar1;
            this.beiProgress.Id = 58;
            this.beiProgress.Name = "beiProgress";
            this.beiProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // siStatus2
            // 
            this.siStatus2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.siStatus2.Caption = "Date - Time";
            this.siStatus2.CategoryGuid = new System.Guid("c38c3554-45cf-4c01-8523-944cc46b405d");
            this.siStatus2.Id = 39;
            this.siStatus2.Name = "siStatus2";
            this.siStatus2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bbiStatusLog
            // 
            this.bbiStatusLog.Caption = "Status Log";
            this.bbiStatusLog.CategoryGuid = new System.Guid("a21e15a9-d2b1-4c59-8554-e7d87e80d168");
            this.bbiStatusLog.Glyph = global::Alvero.Trader.Framework.Properties.Resources.View_StatusLog_small;
            this.bbiStatusLog.Hint = "Show Status Log panel";
            this.bbiStatusLog.Id = 53;
            this.bbiStatusLog.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.View_StatusLog_large;
            this.bbiStatusLog.Name = "bbiStatusLog";
            this.bbiStatusLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiStatusLog_ItemClick);
            // 
            // bbiTrading
            // 
            this.bbiTrading.Caption = "Trading";
            this.bbiTrading.CategoryGuid = new System.Guid("a21e15a9-d2b1-4c59-8554-e7d87e80d168");
            this.bbiTrading.Hint = "Show Trading panel";
            this.bbiTrading.Id = 52;
            this.bbiTrading.ImageIndex = 4;
            this.bbiTrading.Name = "bbiTrading";
            // 
            // dockManagerMain
            // 
            this.dockManagerMain.AutoHideContainers.AddRange(new DevExpress.XtraBars.Docking.AutoHideContainer[] {
            this.hideContainerRight});
            this.dockManagerMain.Controller = this.barAndDockingController;
            this.dockManagerMain.DockingOptions.HideImmediatelyOnAutoHide = true;
            this.dockManagerMain.DockModeVS2005FadeSpeed = 5000;
            this.dockManagerMain.Form = this;
            this.dockManagerMain.Images = this.imageListPanels;
            this.dockManagerMain.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dpStatusLog});
            this.dockManagerMain.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManagerMain.ClosingPanel += new DevExpress.XtraBars.Docking.DockPanelCancelEventHandler(this.dpDockPanel_ClosingPanel);
            // 
            // hideContainerRight
            // 
            this.hideContainerRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(131)))), ((int)(((byte)(131)))), ((int)(((byte)(131)))));
            this.hideContainerRight.Controls.Add(this.dpDrawTools);
            this.hideContainerRight.Controls.Add(this.dpProperties);
            this.hideContainerRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.hideContainerRight.Location = new System.Drawing.Point(1031, 144);
            this.hideContainerRight.Name = "hideContainerRight";
            this.hideContainerRight.Size = new System.Drawing.Size(26, 364);
            this.hideContainerRight.Click += new System.EventHandler(this.hideContainerRight_Click);
            // 
            // dpDrawTools
            // 
            this.dpDrawTools.Controls.Add(this.controlContainer1);
            this.dpDrawTools.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dpDrawTools.FloatVertical = true;
            this.dpDrawTools.ID = new System.Guid("3c6d6826-6963-4fbe-8274-4df0462d8136");
            this.dpDrawTools.ImageIndex = 2;
            this.dpDrawTools.Location = new System.Drawing.Point(0, 0);
            this.dpDrawTools.Name = "dpDrawTools";
            this.dpDrawTools.Options.AllowDockRight = false;
            this.dpDrawTools.OriginalSize = new System.Drawing.Size(200, 174);
            this.dpDrawTools.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dpDrawTools.SavedIndex = 0;
            this.dpDrawTools.SavedParent = this.dpProperties;
            this.dpDrawTools.Size = new System.Drawing.Size(200, 364);
            this.dpDrawTools.Text = "Draw Tools";
            this.dpDrawTools.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.sbDrawTools);
            this.controlContainer1.Location = new System.Drawing.Point(4, 25);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new System.Drawing.Size(192, 335);
            this.controlContainer1.TabIndex = 0;
            // 
            // sbDrawTools
            // 
            this.sbDrawTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sbDrawTools.Location = new System.Drawing.Point(0, 0);
            this.sbDrawTools.Name = "sbDrawTools";
            this.sbDrawTools.Size = new System.Drawing.Size(192, 335);
            this.sbDrawTools.TabIndex = 1;
            // 
            // dpProperties
            // 
            this.dpProperties.Controls.Add(this.dockPanel1_Container);
            this.dpProperties.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dpProperties.FloatSize = new System.Drawing.Size(200, 321);
            this.dpProperties.ID = new System.Guid("8def36c4-2feb-49a0-94d1-d976db1425ba");
            this.dpProperties.ImageIndex = 6;
            this.dpProperties.Location = new System.Drawing.Point(831, 144);
            this.dpProperties.Name = "dpProperties";
            this.dpProperties.OriginalSize = new System.Drawing.Size(200, 200);
            this.dpProperties.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dpProperties.SavedIndex = 0;
            this.dpProperties.Size = new System.Drawing.Size(200, 364);
            this.dpProperties.Text = "Properties";
            this.dpProperties.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.pgProperties);
            this.dockPanel1_Container.Location = new System.Drawing.Point(4, 25);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(192, 335);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // pgProperties
            // 
            this.pgProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgProperties.Location = new System.Drawing.Point(0, 0);
            this.pgProperties.Name = "pgProperties";
            this.pgProperties.Size = new System.Drawing.Size(192, 335);
            this.pgProperties.TabIndex = 1;
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            this.barAndDockingController.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            this.barAndDockingController.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            // 
            // imageListPanels
            // 
            this.imageListPanels.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPanels.ImageStream")));
            this.imageListPanels.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListPanels.Images.SetKeyName(0, "View Components Small.png");
            this.imageListPanels.Images.SetKeyName(1, "View StatusLog small.png");
            this.imageListPanels.Images.SetKeyName(2, "View DrawTools small.png");
            this.imageListPanels.Images.SetKeyName(3, "View Instruments small.png");
            this.imageListPanels.Images.SetKeyName(4, "View Scans small.png");
            this.imageListPanels.Images.SetKeyName(5, "View Indicators small.png");
            this.imageListPanels.Images.SetKeyName(6, "View Properties small.png");
            this.imageListPanels.Images.SetKeyName(7, "View Ticker small.png");
            // 
            // bbiPrevInstrument
            // 
            this.bbiPrevInstrument.Caption = "Previous Instrument";
            this.bbiPrevInstrument.CategoryGuid = new System.Guid("a21e15a9-d2b1-4c59-8554-e7d87e80d168");
            this.bbiPrevInstrument.Hint = "Load and show Previous Instrument";
            this.bbiPrevInstrument.Id = 55;
            this.bbiPrevInstrument.ImageIndex = 25;
            this.bbiPrevInstrument.Name = "bbiPrevInstrument";
            this.bbiPrevInstrument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrevInstrument_ItemClick);
            // 
            // bbiNextInstrument
            // 
            this.bbiNextInstrument.Caption = "Next Instrument";
            this.bbiNextInstrument.CategoryGuid = new System.Guid("a21e15a9-d2b1-4c59-8554-e7d87e80d168");
            this.bbiNextInstrument.Hint = "Load and show Next Instrument";
            this.bbiNextInstrument.Id = 56;
            this.bbiNextInstrument.ImageIndex = 24;
            this.bbiNextInstrument.Name = "bbiNextInstrument";
            this.bbiNextInstrument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNextInstrument_ItemClick);
            // 
            // statusTimer
            // 
            this.statusTimer.Interval = 5000;
            this.statusTimer.Tick += new System.EventHandler(this.statusTimer_tick);
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Office 2010 Black";
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.BindableChecked = true;
            this.barCheckItem1.Caption = "Controls";
            this.barCheckItem1.CategoryGuid = new System.Guid("e78ce389-55f3-4028-a285-750ef605dc4d");
            this.barCheckItem1.Checked = true;
            this.barCheckItem1.Description = "Show/Hide Controls Panel";
            this.barCheckItem1.Hint = "Show or Hide the Controls Panel";
            this.barCheckItem1.Id = 19;
            this.barCheckItem1.ImageIndex = 10;
            this.barCheckItem1.Name = "barCheckItem1";
            // 
            // barCheckItem2
            // 
            this.barCheckItem2.BindableChecked = true;
            this.barCheckItem2.Caption = "Controls";
            this.barCheckItem2.CategoryGuid = new System.Guid("e78ce389-55f3-4028-a285-750ef605dc4d");
            this.barCheckItem2.Checked = true;
            this.barCheckItem2.Description = "Show/Hide Controls Panel";
            this.barCheckItem2.Hint = "Show or Hide the Controls Panel";
            this.barCheckItem2.Id = 19;
            this.barCheckItem2.ImageIndex = 10;
            this.barCheckItem2.Name = "barCheckItem2";
            // 
            // rcMain
            // 
            this.rcMain.ApplicationButtonDropDownControl = this.pMnuApplication;
            this.rcMain.ApplicationCaption = "Live";
            this.rcMain.ApplicationDocumentCaption = "TELNEDOR";
            this.rcMain.ApplicationIcon = global::Alvero.Trader.Framework.Properties.Resources.orbz_sun_32x32;
            this.rcMain.AutoSizeItems = true;
            this.rcMain.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Built-in Menus", new System.Guid("a9c34dff-78da-4159-9210-2da103bc3fcb")),
            new DevExpress.XtraBars.BarManagerCategory("File", new System.Guid("06b5b744-4bfa-4b36-96a1-27443d1db94b")),
            new DevExpress.XtraBars.BarManagerCategory("Tools", new System.Guid("5a6bd529-ac48-4b41-ae56-f0061919c435")),
            new DevExpress.XtraBars.BarManagerCategory("Layouts", new System.Guid("e78ce389-55f3-4028-a285-750ef605dc4d")),
            new DevExpress.XtraBars.BarManagerCategory("Windows", new System.Guid("e1ab9e07-03dc-4f6a-9c34-78e374f00332")),
            new DevExpress.XtraBars.BarManagerCategory("Help", new System.Guid("97a8ed49-7cbc-4cfb-9f8d-2b2fae695190")),
            new DevExpress.XtraBars.BarManagerCategory("Status", new System.Guid("c38c3554-45cf-4c01-8523-944cc46b405d")),
            new DevExpress.XtraBars.BarManagerCategory("Buttons", new System.Guid("a21e15a9-d2b1-4c59-8554-e7d87e80d168"))});
            this.rcMain.Controller = this.barAndDockingController;
            this.rcMain.ExpandCollapseItem.Id = 0;
            this.rcMain.Images = this.imageListPanels;
            this.rcMain.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.rcMain.ExpandCollapseItem,
            this.iAbout,
            this.iAddNewPage,
            this.iLoadLayout,
            this.iSaveLayout,
            this.iDefaultLayout,
            this.iSettings,
            this.iHowDoI,
            this.siStatus1,
            this.beiProgress,
            this.siStatus2,
            this.bbAddNewWindow,
            this.bbRebalance,
            this.bbiStatusLog,
            this.bbiTrading,
            this.bbiPrevInstrument,
            this.bbiNextInstrument,
            this.iAddFloatingPage,
            this.iExit,
            this.iSaveDefaultLayout,
            this.iResetLayout,
            this.bbiCloseAllTabs,
            this.biCheckForUpgrade,
            this.biUnRegister,
            this.biMenu,
            this.iAddSingleCntrlPage,
            this.bbiWatchListCntrl,
            this.bbiQuoteCntrl,
            this.biConnectAll,
            this.biDisconnectAll,
            this.bbiStockTrading,
            this.bbiOrderTicket,
            this.bbiOrderBook,
            this.bbiConnect,
            this.bbiDisconnect,
            this.bbiTradeViewer,
            this.bbiInstrumentSelector,
            this.bbiDepthControl,
            this.radioSelectionCntrl,
            this.lookupInstrumentCntrl,
            this.bbiTickChart,
            this.bbiProviderConnect,
            this.bbiProviderDisconnect,
            this.bbiProviderSettings,
            this.bbiProviderInfoLog,
            this.bbiProviderErrorLog,
            this.barButtonItem1,
            this.bbiShortCuts,
            this.bbiRename,
            this.bbiEmailLogs,
            this.bsmTabGroups,
            this.bciProminent,
            this.bbiNewHorizontal,
            this.bbiNewVertical,
            this.bbiPrevTab,
            this.bbiNextTAB,
            this.barEditItem1,
            this.barEditStyle,
            this.bbiOpenOrders,
            this.bbiAccountViewer,
            this.bbiPositions,
            this.bbiTrades,
            this.bbiFuturesOptions,
            this.bbiFuturesSplits,
            this.bbiFuturesSpreads,
            this.bbiFuturesDeltas,
            this.bbiStartDDE,
            this.bbiStopDDE,
            this.bbiChangePassword,
            this.bbiFutures,
            this.bbiQuickMenu,
            this.biResetLicense,
            this.bbiBackupSettings,
            this.bbiRestoreSettings,
            this.bbiBackupPersonalData,
            this.bbiRestorePersonalData,
            this.bbiChartCntrl,
            this.bbiStockSearch,
            this.lookupInstrumentCntrl2,
            this.bbiPortfolioCntrl,
            this.bbiAlertManager,
            this.bbiSensCntrl,
            this.iProviderSettings,
            this.iResetProviders,
            this.bbiCard,
            this.bbiNewsWebCntrl,
            this.bbiCompanyWebCntrl,
            this.iRenameLayout,
            this.iDeleteLayout,
            this.bbiReportOnlyDeals});
            this.rcMain.Location = new System.Drawing.Point(0, 0);
            this.rcMain.MaxItemId = 2;
            this.rcMain.Name = "rcMain";
            this.rcMain.PageHeaderItemLinks.Add(this.bbiQuickMenu);
            this.rcMain.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.rpMain,
            this.rpMarketData,
            this.rpLayout,
            this.rpTools,
            this.rpHelp});
            this.rcMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.radioSelection,
            this.lookupInstrument,
            this.riComboBoxSkins,
            this.riEditStyle,
            this.repositoryItemTextEdit1,
            this.repositoryItemRadioGroup1});
            this.rcMain.ShowToolbarCustomizeItem = false;
            this.rcMain.Size = new System.Drawing.Size(1057, 144);
            this.rcMain.StatusBar = this.ribbonStatusBar1;
            this.rcMain.Toolbar.ItemLinks.Add(this.biConnectAll);
            this.rcMain.Toolbar.ItemLinks.Add(this.biDisconnectAll);
            this.rcMain.Toolbar.ShowCustomizeItem = false;
            this.rcMain.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Above;
            // 
            // pMnuApplication
            // 
            this.pMnuApplication.ItemLinks.Add(this.biConnectAll, true);
            this.pMnuApplication.ItemLinks.Add(this.biDisconnectAll);
            this.pMnuApplication.ItemLinks.Add(this.iAddSingleCntrlPage, true);
            this.pMnuApplication.ItemLinks.Add(this.iAddNewPage);
            this.pMnuApplication.ItemLinks.Add(this.iAddFloatingPage);
            this.pMnuApplication.ItemLinks.Add(this.iDefaultLayout, true);
            this.pMnuApplication.ItemLinks.Add(this.iSaveDefaultLayout);
            this.pMnuApplication.ItemLinks.Add(this.iExit, true);
            this.pMnuApplication.Name = "pMnuApplication";
            this.pMnuApplication.Ribbon = this.rcMain;
            // 
            // biConnectAll
            // 
            this.biConnectAll.Caption = "Connect All";
            this.biConnectAll.Description = "Connect All Providers";
            this.biConnectAll.Glyph = global::Alvero.Trader.Framework.Properties.Resources.connect_small;
            this.biConnectAll.Hint = "Connect All Providers";
            this.biConnectAll.Id = 17;
            this.biConnectAll.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F12));
            this.biConnectAll.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.connect_large;
            this.biConnectAll.Name = "biConnectAll";
            this.biConnectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biConnect_ItemClick);
            // 
            // biDisconnectAll
            // 
            this.biDisconnectAll.Caption = "Disconnect All";
            this.biDisconnectAll.Description = "Disconnect All Providers";
            this.biDisconnectAll.Glyph = ((System.Drawing.Image)(resources.GetObject("biDisconnectAll.Glyph")));
            this.biDisconnectAll.Hint = "Disconnect All Providers";
            this.biDisconnectAll.Id = 18;
            this.biDisconnectAll.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F11));
            this.biDisconnectAll.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("biDisconnectAll.LargeGlyph")));
            this.biDisconnectAll.Name = "biDisconnectAll";
            this.biDisconnectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biDisconnect_ItemClick);
            // 
            // biMenu
            // 
            this.biMenu.Caption = "Hide/Show";
            this.biMenu.Description = "Show / Hide Menu";
            this.biMenu.Glyph = global::Alvero.Trader.Framework.Properties.Resources.menu_small;
            this.biMenu.Id = 0;
            this.biMenu.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Control));
            this.biMenu.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.menu_large;
            this.biMenu.Name = "biMenu";
            this.biMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biMenu_ItemClick);
            // 
            // bbiWatchListCntrl
            // 
            this.bbiWatchListCntrl.Caption = "Watchlist";
            this.bbiWatchListCntrl.Glyph = global::Alvero.Trader.Framework.Properties.Resources.watchlist_small;
            this.bbiWatchListCntrl.Id = 10;
            this.bbiWatchListCntrl.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F10 | System.Windows.Forms.Keys.Shift));
            this.bbiWatchListCntrl.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.watchlist_large;
            this.bbiWatchListCntrl.Name = "bbiWatchListCntrl";
            this.bbiWatchListCntrl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiWatchListCntrl_ItemClick);
            // 
            // bbiQuoteCntrl
            // 
            this.bbiQuoteCntrl.Caption = "Stock Quote";
            this.bbiQuoteCntrl.Id = 12;
            this.bbiQuoteCntrl.ImageIndex = 16;
            this.bbiQuoteCntrl.Name = "bbiQuoteCntrl";
            // 
            // bbiStockTrading
            // 
            this.bbiStockTrading.ActAsDropDown = true;
            this.bbiStockTrading.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiStockTrading.Caption = "Watchlist";
            this.bbiStockTrading.Glyph = global::Alvero.Trader.Framework.Properties.Resources.watchlist_small;
            this.bbiStockTrading.Id = 21;
            this.bbiStockTrading.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.watchlist_large;
            this.bbiStockTrading.Name = "bbiStockTrading";
            this.bbiStockTrading.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // bbiOrderTicket
            // 
            this.bbiOrderTicket.Caption = "Order Ticket";
            this.bbiOrderTicket.Glyph = global::Alvero.Trader.Framework.Properties.Resources.orderticket_small;
            this.bbiOrderTicket.Id = 22;
            this.bbiOrderTicket.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.orderticket_large;
            this.bbiOrderTicket.Name = "bbiOrderTicket";
            this.bbiOrderTicket.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOrderTicket_ItemClick);
            // 
            // bbiOrderBook
            // 
            this.bbiOrderBook.Caption = "Order Book";
            this.bbiOrderBook.Glyph = global::Alvero.Trader.Framework.Properties.Resources.orderbook_small;
            this.bbiOrderBook.Id = 23;
            this.bbiOrderBook.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.orderbook_large;
            this.bbiOrderBook.Name = "bbiOrderBook";
            this.bbiOrderBook.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOrderBook_ItemClick);
            // 
            // bbiConnect
            // 
            this.bbiConnect.ActAsDropDown = true;
            this.bbiConnect.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiConnect.Caption = "Connect";
            this.bbiConnect.DropDownControl = this.gddConnect;
            this.bbiConnect.Glyph = global::Alvero.Trader.Framework.Properties.Resources.connect_small;
            this.bbiConnect.Id = 30;
            this.bbiConnect.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.connect_large;
            this.bbiConnect.Name = "bbiConnect";
            this.bbiConnect.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // gddConnect
            // 
            this.gddConnect.Gallery.ColumnCount = 3;
            galleryItemGroup1.Caption = "Connect";
            this.gddConnect.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1});
            this.gddConnect.Gallery.Images = this.imageListPanels;
            this.gddConnect.Gallery.RowCount = 2;
            this.gddConnect.Gallery.ShowItemText = true;
            this.gddConnect.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.gddConnect_Gallery_ItemClick);
            this.gddConnect.MenuCaption = "Connect";
            this.gddConnect.Name = "gddConnect";
            this.gddConnect.Ribbon = this.rcMain;
            // 
            // bbiDisconnect
            // 
            this.bbiDisconnect.ActAsDropDown = true;
            this.bbiDisconnect.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiDisconnect.Caption = "Disconnect";
            this.bbiDisconnect.DropDownControl = this.gddDisconnect;
            this.bbiDisconnect.Glyph = ((System.Drawing.Image)(resources.GetObject("bbiDisconnect.Glyph")));
            this.bbiDisconnect.Id = 31;
            this.bbiDisconnect.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbiDisconnect.LargeGlyph")));
            this.bbiDisconnect.Name = "bbiDisconnect";
            this.bbiDisconnect.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // gddDisconnect
            // 
            this.gddDisconnect.Gallery.ColumnCount = 3;
            galleryItemGroup2.Caption = "Disconnect";
            this.gddDisconnect.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup2});
            this.gddDisconnect.Gallery.Images = this.imageListPanels;
            this.gddDisconnect.Gallery.RowCount = 2;
            this.gddDisconnect.Gallery.ShowItemText = true;
            this.gddDisconnect.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.gddDisconnect_Gallery_ItemClick);
            this.gddDisconnect.Name = "gddDisconnect";
            this.gddDisconnect.Ribbon = this.rcMain;
            // 
            // bbiTradeViewer
            // 
            this.bbiTradeViewer.Caption = "Trades";
            this.bbiTradeViewer.Description = "View Today\'s Trades";
            this.bbiTradeViewer.Glyph = global::Alvero.Trader.Framework.Properties.Resources.tradeviewer_small;
            this.bbiTradeViewer.Id = 33;
            this.bbiTradeViewer.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.tradeviewer_large;
            this.bbiTradeViewer.Name = "bbiTradeViewer";
            this.bbiTradeViewer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTradeViewer_ItemClick);
            // 
            // bbiInstrumentSelector
            // 
            this.bbiInstrumentSelector.Caption = "Instrument Select";
            this.bbiInstrumentSelector.Description = "Selects Instruments for Multi Component page";
            this.bbiInstrumentSelector.Glyph = global::Alvero.Trader.Framework.Properties.Resources.selector_small;
            this.bbiInstrumentSelector.Id = 34;
            this.bbiInstrumentSelector.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.selector_large;
            this.bbiInstrumentSelector.Name = "bbiInstrumentSelector";
            // 
            // bbiDepthControl
            // 
            this.bbiDepthControl.Caption = "Depth";
            this.bbiDepthControl.Glyph = global::Alvero.Trader.Framework.Properties.Resources.depth_small;
            this.bbiDepthControl.Id = 35;
            this.bbiDepthControl.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.depth_large;
            this.bbiDepthControl.Name = "bbiDepthControl";
            this.bbiDepthControl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDepthControl_ItemClick);
            // 
            // radioSelectionCntrl
            // 
            this.radioSelectionCntrl.Caption = "Select";
            this.radioSelectionCntrl.Edit = this.radioSelection;
            this.radioSelectionCntrl.EditValue = "0";
            this.radioSelectionCntrl.Id = 36;
            this.radioSelectionCntrl.Name = "radioSelectionCntrl";
            this.radioSelectionCntrl.Width = 148;
            this.radioSelectionCntrl.EditValueChanged += new System.EventHandler(this.radioSelectionCntrl_EditValueChanged);
            // 
            // radioSelection
            // 
            this.radioSelection.Appearance.Options.UseTextOptions = true;
            this.radioSelection.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.radioSelection.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Subscribed"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "All")});
            this.radioSelection.Name = "radioSelection";
            this.radioSelection.NullText = "0";
            // 
            // lookupInstrumentCntrl
            // 
            this.lookupInstrumentCntrl.Caption = "Instrument";
            this.lookupInstrumentCntrl.Edit = this.lookupInstrument;
            this.lookupInstrumentCntrl.Id = 37;
            this.lookupInstrumentCntrl.Name = "lookupInstrumentCntrl";
            this.lookupInstrumentCntrl.Width = 106;
            this.lookupInstrumentCntrl.EditValueChanged += new System.EventHandler(this.lookupInstrumentCntrl_EditValueChanged);
            // 
            // lookupInstrument
            // 
            this.lookupInstrument.AutoHeight = false;
            this.lookupInstrument.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupInstrument.ImmediatePopup = true;
            this.lookupInstrument.Name = "lookupInstrument";
            this.lookupInstrument.NullText = "[Select Instrument]";
            this.lookupInstrument.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.OnlyInPopup;
            // 
            // bbiTickChart
            // 
            this.bbiTickChart.Caption = "Live Chart";
            this.bbiTickChart.Description = "Live Data Chart";
            this.bbiTickChart.DropDownEnabled = false;
            this.bbiTickChart.Glyph = global::Alvero.Trader.Framework.Properties.Resources.chart_small;
            this.bbiTickChart.Id = 38;
            this.bbiTickChart.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.chart_large;
            this.bbiTickChart.Name = "bbiTickChart";
            this.bbiTickChart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTickChart_ItemClick);
            // 
            // bbiProviderConnect
            // 
            this.bbiProviderConnect.Caption = "Connect";
            this.bbiProviderConnect.Glyph = global::Alvero.Trader.Framework.Properties.Resources.connect_small;
            this.bbiProviderConnect.Id = 39;
            this.bbiProviderConnect.Name = "bbiProviderConnect";
            this.bbiProviderConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiProviderConnect_ItemClick);
            // 
            // bbiProviderDisconnect
            // 
            this.bbiProviderDisconnect.Caption = "Disconnect";
            this.bbiProviderDisconnect.Glyph = global::Alvero.Trader.Framework.Properties.Resources.disconnect_small;
            this.bbiProviderDisconnect.Id = 40;
            this.bbiProviderDisconnect.Name = "bbiProviderDisconnect";
            this.bbiProviderDisconnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiProviderDisconnect_ItemClick);
            // 
            // bbiProviderSettings
            // 
            this.bbiProviderSettings.Caption = "Settings";
            this.bbiProviderSettings.Glyph = global::Alvero.Trader.Framework.Properties.Resources.settings_small;
            this.bbiProviderSettings.Id = 41;
            this.bbiProviderSettings.Name = "bbiProviderSettings";
            this.bbiProviderSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiProviderSettings_ItemClick);
            // 
            // bbiProviderInfoLog
            // 
            this.bbiProviderInfoLog.Caption = "Info Log";
            this.bbiProviderInfoLog.Glyph = global::Alvero.Trader.Framework.Properties.Resources.blue_small_white_i;
            this.bbiProviderInfoLog.Id = 42;
            this.bbiProviderInfoLog.Name = "bbiProviderInfoLog";
            this.bbiProviderInfoLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiProviderInfoLog_ItemClick);
            // 
            // bbiProviderErrorLog
            // 
            this.bbiProviderErrorLog.Caption = "Error Log";
            this.bbiProviderErrorLog.Id = 43;
            this.bbiProviderErrorLog.Name = "bbiProviderErrorLog";
            this.bbiProviderErrorLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiProviderErrorLog_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Import Yahoo Instruments";
            this.barButtonItem1.Id = 44;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // bbiShortCuts
            // 
            this.bbiShortCuts.Caption = "Short Cuts";
            this.bbiShortCuts.Glyph = global::Alvero.Trader.Framework.Properties.Resources.shortcut_small;
            this.bbiShortCuts.Id = 49;
            this.bbiShortCuts.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.ShortCut_large;
            this.bbiShortCuts.Name = "bbiShortCuts";
            this.bbiShortCuts.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiShortCuts_ItemClick);
            // 
            // bbiRename
            // 
            this.bbiRename.Caption = "Rename Page";
            this.bbiRename.Glyph = global::Alvero.Trader.Framework.Properties.Resources.blue_small;
            this.bbiRename.Id = 51;
            this.bbiRename.Name = "bbiRename";
            this.bbiRename.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRename_ItemClick);
            // 
            // bbiEmailLogs
            // 
            this.bbiEmailLogs.Caption = "Email Logs";
            this.bbiEmailLogs.Description = "Email the Log files to Support Email address";
            this.bbiEmailLogs.Glyph = global::Alvero.Trader.Framework.Properties.Resources.email_small;
            this.bbiEmailLogs.Id = 52;
            this.bbiEmailLogs.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.email_large;
            this.bbiEmailLogs.Name = "bbiEmailLogs";
            this.bbiEmailLogs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiEmailLogs_ItemClick);
            // 
            // bsmTabGroups
            // 
            this.bsmTabGroups.Caption = "Tab Groups";
            this.bsmTabGroups.Glyph = global::Alvero.Trader.Framework.Properties.Resources.rebalance_small;
            this.bsmTabGroups.Id = 53;
            this.bsmTabGroups.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbRebalance),
            new DevExpress.XtraBars.LinkPersistInfo(this.bciProminent),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewHorizontal),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNewVertical),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPrevTab),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNextTAB)});
            this.bsmTabGroups.Name = "bsmTabGroups";
            // 
            // bciProminent
            // 
            this.bciProminent.Caption = "Prominent";
            this.bciProminent.Id = 54;
            this.bciProminent.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift));
            this.bciProminent.Name = "bciProminent";
            this.bciProminent.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bciProminent_CheckedChanged);
            // 
            // bbiNewHorizontal
            // 
            this.bbiNewHorizontal.Caption = "New Horizontal TAB Group";
            this.bbiNewHorizontal.Id = 55;
            this.bbiNewHorizontal.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift));
            this.bbiNewHorizontal.Name = "bbiNewHorizontal";
            this.bbiNewHorizontal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewHorizontal_ItemClick);
            // 
            // bbiNewVertical
            // 
            this.bbiNewVertical.Caption = "New Vertical TAB Group";
            this.bbiNewVertical.Id = 56;
            this.bbiNewVertical.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift));
            this.bbiNewVertical.Name = "bbiNewVertical";
            this.bbiNewVertical.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewVertical_ItemClick);
            // 
            // bbiPrevTab
            // 
            this.bbiPrevTab.Caption = "Move to Previous TAB";
            this.bbiPrevTab.Id = 57;
            this.bbiPrevTab.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift));
            this.bbiPrevTab.Name = "bbiPrevTab";
            this.bbiPrevTab.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrevTab_ItemClick);
            // 
            // bbiNextTAB
            // 
            this.bbiNextTAB.Caption = "Move to Next TAB";
            this.bbiNextTAB.Id = 58;
            this.bbiNextTAB.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift));
            this.bbiNextTAB.Name = "bbiNextTAB";
            this.bbiNextTAB.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNextTAB_ItemClick);
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "Application Skin";
            this.barEditItem1.Edit = this.riComboBoxSkins;
            this.barEditItem1.Id = 60;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditItem1_ItemClick);
            // 
            // riComboBoxSkins
            // 
            this.riComboBoxSkins.AutoHeight = false;
            this.riComboBoxSkins.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riComboBoxSkins.Name = "riComboBoxSkins";
            this.riComboBoxSkins.SelectedIndexChanged += new System.EventHandler(this.repositoryItemComboBox1_SelectedIndexChanged);
            // 
            // barEditStyle
            // 
            this.barEditStyle.Caption = "Grid Style";
            this.barEditStyle.Edit = this.riEditStyle;
            this.barEditStyle.Id = 62;
            this.barEditStyle.Name = "barEditStyle";
            this.barEditStyle.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditStyle_ItemClick);
            // 
            // riEditStyle
            // 
            this.riEditStyle.AutoHeight = false;
            this.riEditStyle.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riEditStyle.Name = "riEditStyle";
            this.riEditStyle.SelectedIndexChanged += new System.EventHandler(this.repositoryItemEditStyle_SelectedIndexChanged);
            // 
            // bbiOpenOrders
            // 
            this.bbiOpenOrders.Caption = "Orders";
            this.bbiOpenOrders.Description = "View Current Orders";
            this.bbiOpenOrders.Glyph = global::Alvero.Trader.Framework.Properties.Resources.open_orderbook_small;
            this.bbiOpenOrders.Hint = "View Current Orders";
            this.bbiOpenOrders.Id = 63;
            this.bbiOpenOrders.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.open_orderbook_large;
            this.bbiOpenOrders.Name = "bbiOpenOrders";
            this.bbiOpenOrders.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOpenOrders_ItemClick);
            // 
            // bbiAccountViewer
            // 
            this.bbiAccountViewer.Caption = "Account Viewer";
            this.bbiAccountViewer.Glyph = global::Alvero.Trader.Framework.Properties.Resources.account_small;
            this.bbiAccountViewer.Id = 64;
            this.bbiAccountViewer.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.account_large;
            this.bbiAccountViewer.Name = "bbiAccountViewer";
            this.bbiAccountViewer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAccountViewer_ItemClick);
            // 
            // bbiPositions
            // 
            this.bbiPositions.Caption = "Positions";
            this.bbiPositions.Description = "View Current Positions";
            this.bbiPositions.Glyph = global::Alvero.Trader.Framework.Properties.Resources.positions_small;
            this.bbiPositions.Hint = "View Current Positions";
            this.bbiPositions.Id = 65;
            this.bbiPositions.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.positions_large;
            this.bbiPositions.Name = "bbiPositions";
            this.bbiPositions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPositions_ItemClick);
            // 
            // bbiTrades
            // 
            this.bbiTrades.Caption = "Deals";
            this.bbiTrades.Description = "View Current Deals";
            this.bbiTrades.Glyph = global::Alvero.Trader.Framework.Properties.Resources.trades_small;
            this.bbiTrades.Hint = "View Current Deals";
            this.bbiTrades.Id = 66;
            this.bbiTrades.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.trades_large;
            this.bbiTrades.Name = "bbiTrades";
            this.bbiTrades.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiTrades_ItemClick);
            // 
            // bbiFuturesOptions
            // 
            this.bbiFuturesOptions.Caption = "Global Options";
            this.bbiFuturesOptions.Description = "Global Options Watchlist";
            this.bbiFuturesOptions.Glyph = global::Alvero.Trader.Framework.Properties.Resources.global_options_small;
            this.bbiFuturesOptions.Hint = "Open Global Options Watchlist control";
            this.bbiFuturesOptions.Id = 70;
            this.bbiFuturesOptions.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.global_options_large;
            this.bbiFuturesOptions.Name = "bbiFuturesOptions";
            this.bbiFuturesOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFuturesOptions_ItemClick);
            // 
            // bbiFuturesSplits
            // 
            this.bbiFuturesSplits.Caption = "Global Splits";
            this.bbiFuturesSplits.Description = "Global Splits Watchlist";
            this.bbiFuturesSplits.Glyph = global::Alvero.Trader.Framework.Properties.Resources.global_splits_small;
            this.bbiFuturesSplits.Hint = "Open Global Splits Watchlist control";
            this.bbiFuturesSplits.Id = 73;
            this.bbiFuturesSplits.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.global_splits_large;
            this.bbiFuturesSplits.Name = "bbiFuturesSplits";
            this.bbiFuturesSplits.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFuturesSplits_ItemClick);
            // 
            // bbiFuturesSpreads
            // 
            this.bbiFuturesSpreads.Caption = "Global Spreads";
            this.bbiFuturesSpreads.Description = "Global Spreads Watchlist";
            this.bbiFuturesSpreads.Glyph = global::Alvero.Trader.Framework.Properties.Resources.global_spreads_small;
            this.bbiFuturesSpreads.Hint = "Open Global Spreads Watchlist control";
            this.bbiFuturesSpreads.Id = 74;
            this.bbiFuturesSpreads.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.global_spreads_large;
            this.bbiFuturesSpreads.Name = "bbiFuturesSpreads";
            this.bbiFuturesSpreads.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFuturesSpreads_ItemClick);
            // 
            // bbiFuturesDeltas
            // 
            this.bbiFuturesDeltas.Caption = "Global Deltas";
            this.bbiFuturesDeltas.Description = "Global Deltas Watchlist";
            this.bbiFuturesDeltas.Glyph = global::Alvero.Trader.Framework.Properties.Resources.global_delta_small;
            this.bbiFuturesDeltas.Hint = "Open Global Deltas Watchlist control";
            this.bbiFuturesDeltas.Id = 75;
            this.bbiFuturesDeltas.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.global_delta_large;
            this.bbiFuturesDeltas.Name = "bbiFuturesDeltas";
            this.bbiFuturesDeltas.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFuturesDeltas_ItemClick);
            // 
            // bbiStartDDE
            // 
            this.bbiStartDDE.Caption = "Start DDE";
            this.bbiStartDDE.Description = "Start DDE Feed";
            this.bbiStartDDE.Glyph = global::Alvero.Trader.Framework.Properties.Resources.dde_start_small;
            this.bbiStartDDE.Hint = "Start the DDE Feedr for External Applications";
            this.bbiStartDDE.Id = 76;
            this.bbiStartDDE.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.dde_start_large;
            this.bbiStartDDE.Name = "bbiStartDDE";
            this.bbiStartDDE.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiStartDDE_ItemClick);
            // 
            // bbiStopDDE
            // 
            this.bbiStopDDE.Caption = "Stop DDE";
            this.bbiStopDDE.Description = "Stop DDE Feed";
            this.bbiStopDDE.Glyph = global::Alvero.Trader.Framework.Properties.Resources.dde_stop_small;
            this.bbiStopDDE.Hint = "Stop the DDE Feed for other Applications";
            this.bbiStopDDE.Id = 77;
            this.bbiStopDDE.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.dde_stop_large1;
            this.bbiStopDDE.Name = "bbiStopDDE";
            this.bbiStopDDE.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiStopDDE_ItemClick);
            // 
            // bbiChangePassword
            // 
            this.bbiChangePassword.Caption = "Change Password";
            this.bbiChangePassword.Description = "Change your password";
            this.bbiChangePassword.Enabled = false;
            this.bbiChangePassword.Glyph = global::Alvero.Trader.Framework.Properties.Resources._lock;
            this.bbiChangePassword.Hint = "Change your password for this provider";
            this.bbiChangePassword.Id = 78;
            this.bbiChangePassword.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources._lock;
            this.bbiChangePassword.Name = "bbiChangePassword";
            this.bbiChangePassword.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiChangePassword_ItemClick);
            // 
            // bbiFutures
            // 
            this.bbiFutures.Caption = "Global Futures";
            this.bbiFutures.Description = "Global Futures Watchlist";
            this.bbiFutures.Glyph = global::Alvero.Trader.Framework.Properties.Resources.global_options_small;
            this.bbiFutures.Hint = "Open Global Futures Watchlist";
            this.bbiFutures.Id = 81;
            this.bbiFutures.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.global_options_large;
            this.bbiFutures.Name = "bbiFutures";
            this.bbiFutures.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFutures_ItemClick);
            // 
            // bbiQuickMenu
            // 
            this.bbiQuickMenu.ActAsDropDown = true;
            this.bbiQuickMenu.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.bbiQuickMenu.Caption = "Quick Menu";
            this.bbiQuickMenu.Description = "Show Quick Menu";
            this.bbiQuickMenu.DropDownControl = this.popupMenuCntrls;
            this.bbiQuickMenu.Glyph = global::Alvero.Trader.Framework.Properties.Resources.page_white_lightning;
            this.bbiQuickMenu.Hint = "Show Controls Quick Menu";
            this.bbiQuickMenu.Id = 82;
            this.bbiQuickMenu.Name = "bbiQuickMenu";
            // 
            // popupMenuCntrls
            // 
            this.popupMenuCntrls.ItemLinks.Add(this.bbiTickChart, true);
            this.popupMenuCntrls.ItemLinks.Add(this.bbiChartCntrl);
            this.popupMenuCntrls.ItemLinks.Add(this.bbiWatchListCntrl);
            this.popupMenuCntrls.ItemLinks.Add(this.bbiDepthControl);
            this.popupMenuCntrls.ItemLinks.Add(this.bbiTradeViewer);
            this.popupMenuCntrls.ItemLinks.Add(this.bbiAlertManager);
            this.popupMenuCntrls.ItemLinks.Add(this.bbiPortfolioCntrl);
            this.popupMenuCntrls.ItemLinks.Add(this.bbiSensCntrl);
            this.popupMenuCntrls.ItemLinks.Add(this.bbiAccountViewer, true);
            this.popupMenuCntrls.ItemLinks.Add(this.bbiOpenOrders);
            this.popupMenuCntrls.ItemLinks.Add(this.bbiPositions);
            this.popupMenuCntrls.ItemLinks.Add(this.bbiTrades);
            this.popupMenuCntrls.Name = "popupMenuCntrls";
            this.popupMenuCntrls.Ribbon = this.rcMain;
            // 
            // bbiChartCntrl
            // 
            this.bbiChartCntrl.Caption = "EOD Chart";
            this.bbiChartCntrl.Glyph = global::Alvero.Trader.Framework.Properties.Resources.chart_small;
            this.bbiChartCntrl.Id = 92;
            this.bbiChartCntrl.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.chart_large;
            this.bbiChartCntrl.Name = "bbiChartCntrl";
            this.bbiChartCntrl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiChartCntrl_ItemClick);
            // 
            // bbiAlertManager
            // 
            this.bbiAlertManager.Caption = "Alert";
            this.bbiAlertManager.Glyph = global::Alvero.Trader.Framework.Properties.Resources.alert_small;
            this.bbiAlertManager.Id = 98;
            this.bbiAlertManager.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.alert_large;
            this.bbiAlertManager.Name = "bbiAlertManager";
            this.bbiAlertManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAlertManager_ItemClick);
            // 
            // bbiPortfolioCntrl
            // 
            this.bbiPortfolioCntrl.Caption = "Portfolio";
            this.bbiPortfolioCntrl.Glyph = global::Alvero.Trader.Framework.Properties.Resources.portfolio_small;
            this.bbiPortfolioCntrl.Id = 97;
            this.bbiPortfolioCntrl.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.portfolio_large;
            this.bbiPortfolioCntrl.Name = "bbiPortfolioCntrl";
            this.bbiPortfolioCntrl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPortfolioCntrl_ItemClick);
            // 
            // bbiSensCntrl
            // 
            this.bbiSensCntrl.Caption = "Sens";
            this.bbiSensCntrl.Glyph = global::Alvero.Trader.Framework.Properties.Resources.news_small;
            this.bbiSensCntrl.Id = 99;
            this.bbiSensCntrl.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.news_large;
            this.bbiSensCntrl.Name = "bbiSensCntrl";
            this.bbiSensCntrl.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiSensCntrl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiSensCntrl_ItemClick);
            // 
            // biResetLicense
            // 
            this.biResetLicense.Caption = "Reset License";
            this.biResetLicense.Glyph = global::Alvero.Trader.Framework.Properties.Resources.license_small;
            this.biResetLicense.Id = 83;
            this.biResetLicense.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.license_large;
            this.biResetLicense.Name = "biResetLicense";
            this.biResetLicense.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.biResetLicense_ItemClick);
            // 
            // bbiBackupSettings
            // 
            this.bbiBackupSettings.Caption = "Backup Settings";
            this.bbiBackupSettings.Glyph = global::Alvero.Trader.Framework.Properties.Resources.View_Ticker_small;
            this.bbiBackupSettings.Id = 86;
            this.bbiBackupSettings.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.ticker_large;
            this.bbiBackupSettings.Name = "bbiBackupSettings";
            this.bbiBackupSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiBackupSettings_ItemClick);
            // 
            // bbiRestoreSettings
            // 
            this.bbiRestoreSettings.Caption = "Restore Settings";
            this.bbiRestoreSettings.Glyph = global::Alvero.Trader.Framework.Properties.Resources.ticker_large;
            this.bbiRestoreSettings.Id = 87;
            this.bbiRestoreSettings.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.ticker_large;
            this.bbiRestoreSettings.Name = "bbiRestoreSettings";
            this.bbiRestoreSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRestoreSettings_ItemClick);
            // 
            // bbiBackupPersonalData
            // 
            this.bbiBackupPersonalData.Caption = "Backup Personal Data";
            this.bbiBackupPersonalData.Glyph = global::Alvero.Trader.Framework.Properties.Resources.View_Ticker_small;
            this.bbiBackupPersonalData.Id = 88;
            this.bbiBackupPersonalData.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.watchlist_large;
            this.bbiBackupPersonalData.Name = "bbiBackupPersonalData";
            this.bbiBackupPersonalData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiBackupPersonalData_ItemClick);
            // 
            // bbiRestorePersonalData
            // 
            this.bbiRestorePersonalData.Caption = "Restore Personal Data";
            this.bbiRestorePersonalData.Glyph = global::Alvero.Trader.Framework.Properties.Resources.watchlist_small;
            this.bbiRestorePersonalData.Id = 89;
            this.bbiRestorePersonalData.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.watchlist_large;
            this.bbiRestorePersonalData.Name = "bbiRestorePersonalData";
            this.bbiRestorePersonalData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRestorePersonalData_ItemClick);
            // 
            // bbiStockSearch
            // 
            this.bbiStockSearch.Caption = "Search";
            this.bbiStockSearch.Glyph = global::Alvero.Trader.Framework.Properties.Resources.scans_small;
            this.bbiStockSearch.Id = 93;
            this.bbiStockSearch.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F9));
            this.bbiStockSearch.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.scans_large;
            this.bbiStockSearch.Name = "bbiStockSearch";
            this.bbiStockSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiStockSearch_ItemClick);
            // 
            // lookupInstrumentCntrl2
            // 
            this.lookupInstrumentCntrl2.Caption = "Symbol ";
            this.lookupInstrumentCntrl2.Edit = this.lookupInstrument;
            this.lookupInstrumentCntrl2.Id = 94;
            this.lookupInstrumentCntrl2.Name = "lookupInstrumentCntrl2";
            this.lookupInstrumentCntrl2.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            this.lookupInstrumentCntrl2.EditValueChanged += new System.EventHandler(this.lookupInstrumentCntrl2_EditValueChanged);
            // 
            // iProviderSettings
            // 
            this.iProviderSettings.Caption = "Connection Settings";
            this.iProviderSettings.Glyph = global::Alvero.Trader.Framework.Properties.Resources.View_Components_Small;
            this.iProviderSettings.Hint = "Displays Connection Settings";
            this.iProviderSettings.Id = 100;
            this.iProviderSettings.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.View_Components_large;
            this.iProviderSettings.Name = "iProviderSettings";
            this.iProviderSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iProviderSettings_ItemClick);
            // 
            // iResetProviders
            // 
            this.iResetProviders.Caption = "Reset Connection Settings";
            this.iResetProviders.Glyph = global::Alvero.Trader.Framework.Properties.Resources.data_defrag_small;
            this.iResetProviders.Hint = "Retrieve Default Connection Settings From the Server";
            this.iResetProviders.Id = 105;
            this.iResetProviders.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.data_defrag_large;
            this.iResetProviders.Name = "iResetProviders";
            this.iResetProviders.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iResetProviders_ItemClick);
            // 
            // bbiCard
            // 
            this.bbiCard.Caption = "Card";
            this.bbiCard.Glyph = global::Alvero.Trader.Framework.Properties.Resources.global_spreads_small;
            this.bbiCard.Id = 106;
            this.bbiCard.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.global_spreads_large;
            this.bbiCard.Name = "bbiCard";
            this.bbiCard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCard_ItemClick);
            // 
            // bbiNewsWebCntrl
            // 
            this.bbiNewsWebCntrl.Caption = "News";
            this.bbiNewsWebCntrl.Glyph = global::Alvero.Trader.Framework.Properties.Resources.news_small;
            this.bbiNewsWebCntrl.Id = 108;
            this.bbiNewsWebCntrl.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.news_large;
            this.bbiNewsWebCntrl.Name = "bbiNewsWebCntrl";
            this.bbiNewsWebCntrl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNewsWebCntrl_ItemClick);
            // 
            // bbiCompanyWebCntrl
            // 
            this.bbiCompanyWebCntrl.Caption = "Company Info";
            this.bbiCompanyWebCntrl.Glyph = global::Alvero.Trader.Framework.Properties.Resources.company_info_small;
            this.bbiCompanyWebCntrl.Id = 109;
            this.bbiCompanyWebCntrl.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.company_info_Large;
            this.bbiCompanyWebCntrl.Name = "bbiCompanyWebCntrl";
            this.bbiCompanyWebCntrl.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCompanyWebCntrl_ItemClick);
            // 
            // iRenameLayout
            // 
            this.iRenameLayout.Caption = "Rename Layout";
            this.iRenameLayout.Description = "Rename a Layout";
            this.iRenameLayout.Enabled = false;
            this.iRenameLayout.Glyph = global::Alvero.Trader.Framework.Properties.Resources.save_small;
            this.iRenameLayout.Id = 110;
            this.iRenameLayout.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.save_large;
            this.iRenameLayout.Name = "iRenameLayout";
            this.iRenameLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRenameLayout_ItemClick);
            // 
            // iDeleteLayout
            // 
            this.iDeleteLayout.Caption = "Delete Layout";
            this.iDeleteLayout.Description = "Delete a Layout";
            this.iDeleteLayout.Glyph = global::Alvero.Trader.Framework.Properties.Resources.close_all_small;
            this.iDeleteLayout.Id = 111;
            this.iDeleteLayout.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.close_all_large;
            this.iDeleteLayout.Name = "iDeleteLayout";
            this.iDeleteLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDeleteLayout_ItemClick);
            // 
            // bbiReportOnlyDeals
            // 
            this.bbiReportOnlyDeals.Caption = "Report Only Deals";
            this.bbiReportOnlyDeals.Description = "View Report Only Deals";
            this.bbiReportOnlyDeals.Glyph = global::Alvero.Trader.Framework.Properties.Resources.trades_small;
            this.bbiReportOnlyDeals.Hint = "View Report Only Deals";
            this.bbiReportOnlyDeals.Id = 1;
            this.bbiReportOnlyDeals.LargeGlyph = global::Alvero.Trader.Framework.Properties.Resources.trades_large;
            this.bbiReportOnlyDeals.Name = "bbiReportOnlyDeals";
            this.bbiReportOnlyDeals.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiReportOnlyDeals_ItemClick);
            // 
            // rpMain
            // 
            this.rpMain.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgMainProviders,
            this.rpgTradingTrading,
            this.rpgFinancialsNewsWeb,
            this.rpgMainPage});
            this.rpMain.Name = "rpMain";
            this.rpMain.Text = "Main";
            // 
            // rpgMainProviders
            // 
            this.rpgMainProviders.ItemLinks.Add(this.biConnectAll);
            this.rpgMainProviders.ItemLinks.Add(this.biDisconnectAll);
            this.rpgMainProviders.Name = "rpgMainProviders";
            this.rpgMainProviders.Text = "Providers";
            // 
            // rpgTradingTrading
            // 
            this.rpgTradingTrading.Glyph = global::Alvero.Trader.Framework.Properties.Resources.orderbook_small;
            this.rpgTradingTrading.ItemLinks.Add(this.bbiAccountViewer);
            this.rpgTradingTrading.ItemLinks.Add(this.bbiOpenOrders);
            this.rpgTradingTrading.ItemLinks.Add(this.bbiPositions);
            this.rpgTradingTrading.ItemLinks.Add(this.bbiTrades);
            this.rpgTradingTrading.ItemLinks.Add(this.bbiReportOnlyDeals);
            this.rpgTradingTrading.Name = "rpgTradingTrading";
            this.rpgTradingTrading.ShowCaptionButton = false;
            this.rpgTradingTrading.Text = "Trading";
            // 
            // rpgFinancialsNewsWeb
            // 
            this.rpgFinancialsNewsWeb.Enabled = false;
            this.rpgFinancialsNewsWeb.Glyph = global::Alvero.Trader.Framework.Properties.Resources.events_small;
            this.rpgFinancialsNewsWeb.ItemLinks.Add(this.bbiNewsWebCntrl);
            this.rpgFinancialsNewsWeb.ItemLinks.Add(this.bbiCompanyWebCntrl);
            this.rpgFinancialsNewsWeb.Name = "rpgFinancialsNewsWeb";
            this.rpgFinancialsNewsWeb.ShowCaptionButton = false;
            this.rpgFinancialsNewsWeb.Text = "Financials && News";
            this.rpgFinancialsNewsWeb.Visible = false;
            // 
            // rpgMainPage
            // 
            this.rpgMainPage.AllowTextClipping = false;
            this.rpgMainPage.Enabled = false;
            this.rpgMainPage.Glyph = global::Alvero.Trader.Framework.Properties.Resources.float_small;
            this.rpgMainPage.ImageIndex = 13;
            this.rpgMainPage.ItemLinks.Add(this.iAddSingleCntrlPage);
            this.rpgMainPage.ItemLinks.Add(this.iAddNewPage);
            this.rpgMainPage.ItemLinks.Add(this.iAddFloatingPage);
            this.rpgMainPage.Name = "rpgMainPage";
            this.rpgMainPage.ShowCaptionButton = false;
            this.rpgMainPage.Text = "Page";
            this.rpgMainPage.Visible = false;
            // 
            // rpMarketData
            // 
            this.rpMarketData.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup5,
            this.ribbonPageGroup6,
            this.rpgFutures,
            this.ribbonPageGroup1});
            this.rpMarketData.Name = "rpMarketData";
            this.rpMarketData.Text = "Components";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.Glyph = global::Alvero.Trader.Framework.Properties.Resources.chart_small;
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiTickChart);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiChartCntrl);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiWatchListCntrl);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiDepthControl);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiCard);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiTradeViewer);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiAlertManager);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiPortfolioCntrl);
            this.ribbonPageGroup5.ItemLinks.Add(this.bbiSensCntrl);
            this.ribbonPageGroup5.ItemLinks.Add(this.iResetProviders);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.ShowCaptionButton = false;
            this.ribbonPageGroup5.Text = "Price Data";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.bbiStockSearch);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "Search";
            // 
            // rpgFutures
            // 
            this.rpgFutures.ItemLinks.Add(this.bbiFuturesOptions);
            this.rpgFutures.ItemLinks.Add(this.bbiFuturesDeltas);
            this.rpgFutures.ItemLinks.Add(this.bbiFuturesSpreads, true);
            this.rpgFutures.ItemLinks.Add(this.bbiFuturesSplits);
            this.rpgFutures.ItemLinks.Add(this.bbiFutures, true);
            this.rpgFutures.Name = "rpgFutures";
            this.rpgFutures.ShowCaptionButton = false;
            this.rpgFutures.Text = "Futures/Options";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.Glyph = global::Alvero.Trader.Framework.Properties.Resources.instrument_search_small;
            this.ribbonPageGroup1.ItemLinks.Add(this.radioSelectionCntrl);
            this.ribbonPageGroup1.ItemLinks.Add(this.lookupInstrumentCntrl);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;
            this.ribbonPageGroup1.Text = "Active Page Filter";
            // 
            // rpLayout
            // 
            this.rpLayout.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgWindowsPageLayout,
            this.rpgWindowsTabs,
            this.rpgShowAll});
            this.rpLayout.Name = "rpLayout";
            this.rpLayout.Text = "Layout";
            // 
            // rpgWindowsPageLayout
            // 
            this.rpgWindowsPageLayout.Glyph = global::Alvero.Trader.Framework.Properties.Resources.load_small;
            this.rpgWindowsPageLayout.ImageIndex = 14;
            this.rpgWindowsPageLayout.ItemLinks.Add(this.iDefaultLayout);
            this.rpgWindowsPageLayout.ItemLinks.Add(this.iLoadLayout);
            this.rpgWindowsPageLayout.ItemLinks.Add(this.iSaveDefaultLayout, true);
            this.rpgWindowsPageLayout.ItemLinks.Add(this.iSaveLayout);
            this.rpgWindowsPageLayout.ItemLinks.Add(this.iResetLayout, true);
            this.rpgWindowsPageLayout.ItemLinks.Add(this.iDeleteLayout, true);
            this.rpgWindowsPageLayout.ItemLinks.Add(this.iRenameLayout);
            this.rpgWindowsPageLayout.Name = "rpgWindowsPageLayout";
            this.rpgWindowsPageLayout.ShowCaptionButton = false;
            this.rpgWindowsPageLayout.Text = "Page Layout";
            // 
            // rpgWindowsTabs
            // 
            this.rpgWindowsTabs.AllowTextClipping = false;
            this.rpgWindowsTabs.Glyph = global::Alvero.Trader.Framework.Properties.Resources.rebalance_small;
            this.rpgWindowsTabs.ImageIndex = 21;
            this.rpgWindowsTabs.ItemLinks.Add(this.bbRebalance);
            this.rpgWindowsTabs.ItemLinks.Add(this.bbiCloseAllTabs);
            this.rpgWindowsTabs.Name = "rpgWindowsTabs";
            this.rpgWindowsTabs.ShowCaptionButton = false;
            this.rpgWindowsTabs.Text = "Tab Pages";
            // 
            // rpgShowAll
            // 
            this.rpgShowAll.Glyph = global::Alvero.Trader.Framework.Properties.Resources.show_small;
            this.rpgShowAll.ItemLinks.Add(this.bbiStatusLog);
            this.rpgShowAll.ItemLinks.Add(this.biMenu);
            this.rpgShowAll.Name = "rpgShowAll";
            this.rpgShowAll.ShowCaptionButton = false;
            this.rpgShowAll.Text = "Menu";
            // 
            // rpTools
            // 
            this.rpTools.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgToolsSettings,
            this.rpgToolsUpdate,
            this.rpgToolsLicense,
            this.tpgToolsDDE,
            this.tpgBackupRestore});
            this.rpTools.Name = "rpTools";
            this.rpTools.Text = "Tools";
            // 
            // rpgToolsSettings
            // 
            this.rpgToolsSettings.AllowTextClipping = false;
            this.rpgToolsSettings.Glyph = global::Alvero.Trader.Framework.Properties.Resources.settings_small;
            this.rpgToolsSettings.ImageIndex = 27;
            this.rpgToolsSettings.ItemLinks.Add(this.iSettings);
            this.rpgToolsSettings.ItemLinks.Add(this.iProviderSettings);
            this.rpgToolsSettings.ItemLinks.Add(this.iResetProviders);
            this.rpgToolsSettings.Name = "rpgToolsSettings";
            this.rpgToolsSettings.ShowCaptionButton = false;
            this.rpgToolsSettings.Text = "Options";
            // 
            // rpgToolsUpdate
            // 
            this.rpgToolsUpdate.AllowTextClipping = false;
            this.rpgToolsUpdate.Glyph = global::Alvero.Trader.Framework.Properties.Resources.EXE_Download_small;
            this.rpgToolsUpdate.ImageIndex = 28;
            this.rpgToolsUpdate.ItemLinks.Add(this.biCheckForUpgrade);
            this.rpgToolsUpdate.Name = "rpgToolsUpdate";
            this.rpgToolsUpdate.ShowCaptionButton = false;
            this.rpgToolsUpdate.Text = "Update";
            // 
            // rpgToolsLicense
            // 
            this.rpgToolsLicense.AllowTextClipping = false;
            this.rpgToolsLicense.Glyph = global::Alvero.Trader.Framework.Properties.Resources.license_small;
            this.rpgToolsLicense.ImageIndex = 34;
            this.rpgToolsLicense.ItemLinks.Add(this.biUnRegister);
            this.rpgToolsLicense.ItemLinks.Add(this.biResetLicense);
            this.rpgToolsLicense.Name = "rpgToolsLicense";
            this.rpgToolsLicense.ShowCaptionButton = false;
            this.rpgToolsLicense.Text = "License";
            this.rpgToolsLicense.Visible = false;
            // 
            // tpgToolsDDE
            // 
            this.tpgToolsDDE.ItemLinks.Add(this.bbiStartDDE);
            this.tpgToolsDDE.ItemLinks.Add(this.bbiStopDDE);
            this.tpgToolsDDE.Name = "tpgToolsDDE";
            this.tpgToolsDDE.Text = "DDE";
            // 
            // tpgBackupRestore
            // 
            this.tpgBackupRestore.ItemLinks.Add(this.bbiBackupSettings);
            this.tpgBackupRestore.ItemLinks.Add(this.bbiRestoreSettings);
            this.tpgBackupRestore.ItemLinks.Add(this.bbiBackupPersonalData);
            this.tpgBackupRestore.ItemLinks.Add(this.bbiRestorePersonalData);
            this.tpgBackupRestore.Name = "tpgBackupRestore";
            this.tpgBackupRestore.Text = "Backup/Restore";
            // 
            // rpHelp
            // 
            this.rpHelp.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgWindowsAbout,
            this.rpgSupport});
            this.rpHelp.Name = "rpHelp";
            this.rpHelp.Text = "Help";
            // 
            // rpgWindowsAbout
            // 
            this.rpgWindowsAbout.AllowTextClipping = false;
            this.rpgWindowsAbout.Glyph = global::Alvero.Trader.Framework.Properties.Resources.Help_Small;
            this.rpgWindowsAbout.ItemLinks.Add(this.iAbout);
            this.rpgWindowsAbout.ItemLinks.Add(this.iHowDoI);
            this.rpgWindowsAbout.ItemLinks.Add(this.bbiShortCuts);
            this.rpgWindowsAbout.Name = "rpgWindowsAbout";
            this.rpgWindowsAbout.ShowCaptionButton = false;
            this.rpgWindowsAbout.Text = "About";
            // 
            // rpgSupport
            // 
            this.rpgSupport.AllowTextClipping = false;
            this.rpgSupport.Glyph = global::Alvero.Trader.Framework.Properties.Resources.email_small;
            this.rpgSupport.ItemLinks.Add(this.bbiEmailLogs);
            this.rpgSupport.Name = "rpgSupport";
            this.rpgSupport.ShowCaptionButton = false;
            this.rpgSupport.Text = "Support";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.siStatus1);
            this.ribbonStatusBar1.ItemLinks.Add(this.beiProgress);
            this.ribbonStatusBar1.ItemLinks.Add(this.siStatus2, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.iAbout, true);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 508);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.rcMain;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1057, 32);
            // 
            // pMnuProvider
            // 
            this.pMnuProvider.ItemLinks.Add(this.bbiProviderConnect);
            this.pMnuProvider.ItemLinks.Add(this.bbiProviderDisconnect);
            this.pMnuProvider.ItemLinks.Add(this.bbiProviderSettings, true);
            this.pMnuProvider.ItemLinks.Add(this.bbiChangePassword);
            this.pMnuProvider.Name = "pMnuProvider";
            this.pMnuProvider.Ribbon = this.rcMain;
            // 
            // imgListAlertIcons
            // 
            this.imgListAlertIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListAlertIcons.ImageStream")));
            this.imgListAlertIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListAlertIcons.Images.SetKeyName(0, "error.png");
            this.imgListAlertIcons.Images.SetKeyName(1, "information.png");
            this.imgListAlertIcons.Images.SetKeyName(2, "exclamation.png");
            // 
            // documentManagerMain
            // 
            this.documentManagerMain.ContainerControl = this;
            this.documentManagerMain.View = this.tabbedView1;
            this.documentManagerMain.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.rcMain;
            // 
            // Main
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1057, 540);
            this.Controls.Add(this.dpStatusLog);
            this.Controls.Add(this.hideContainerRight);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.rcMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "Main";
            this.Ribbon = this.rcMain;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "TELNEDOR - Live";
            this.TransparencyKey = System.Drawing.Color.Transparent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.Load += new System.EventHandler(this.Main_Load);
            this.Shown += new System.EventHandler(this.Main_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Main_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            this.dpStatusLog.ResumeLayout(false);
            this.controlContainer6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lbLogInfo)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManagerMain)).EndInit();
            this.hideContainerRight.ResumeLayout(false);
            this.dpDrawTools.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            this.dpProperties.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMnuApplication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gddConnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gddDisconnect)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupInstrument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riComboBoxSkins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riEditStyle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuCntrls)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMnuProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManagerMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
