namespace Alvero.Trader.UserControls.PortFolioManager
{
    partial class PortfolioManagerControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Builds the portfolio list, the seven tab pages, the transaction editor and the alerts
        /// grid, and attaches their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cePortfolios = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnEditPortfolio = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeletePortfolio = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgPortfolioSelect = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTransactions = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tcPortFolio = new DevExpress.XtraTab.XtraTabControl();
            this.tpHoldings = new DevExpress.XtraTab.XtraTabPage();
            this.tpTransactions = new DevExpress.XtraTab.XtraTabPage();
            this.tpHoldingsInstrument = new DevExpress.XtraTab.XtraTabPage();
            this.tpHoldingsSectors = new DevExpress.XtraTab.XtraTabPage();
            this.tpInstrumentsSector = new DevExpress.XtraTab.XtraTabPage();
            this.tpPortfolioValue = new DevExpress.XtraTab.XtraTabPage();
            this.tpAlerts = new DevExpress.XtraTab.XtraTabPage();
            this.gcHoldings = new DevExpress.XtraGrid.GridControl();
            this.gvHoldings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuyQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSellQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvgBuyPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvgSellPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuyValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSellValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRullingPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrevValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDayGain = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDayPerGain = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotGain = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotPerGain = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSectorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSectorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colId2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstrument = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSymbol1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSector = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentValue1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCondition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConditionValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTriggered = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateTriggered = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTimeTriggered = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTransActions = new DevExpress.XtraGrid.GridControl();
            this.gvTransActions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcAlerts = new DevExpress.XtraGrid.GridControl();
            this.gvAlerts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ccHoldingsIns = new DevExpress.XtraCharts.ChartControl();
            this.ccHoldingsSec = new DevExpress.XtraCharts.ChartControl();
            this.ccSectorIns = new DevExpress.XtraCharts.ChartControl();
            this.ccPortValue = new DevExpress.XtraCharts.ChartControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ceSectors = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.deTransActionDate = new DevExpress.XtraEditors.DateEdit();
            this.ceInstrumentType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.leInstrument = new DevExpress.XtraEditors.LookUpEdit();
            this.ceTransactionType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cePrice = new DevExpress.XtraEditors.CalcEdit();
            this.ceQuantity = new DevExpress.XtraEditors.CalcEdit();
            this.ceCost = new DevExpress.XtraEditors.CalcEdit();
            this.ceTotal = new DevExpress.XtraEditors.CalcEdit();
            this.meDescription = new DevExpress.XtraEditors.MemoExEdit();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveTransAction = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteTransAction = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.transactionsTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.sectorHoldingsTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.portfolioValueTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.alertsTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.instrumentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.positionsTableBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.SuspendLayout();
            // 
            // portfolio selection: the list and its edit and delete buttons
            // 
            this.cePortfolios.Name = "cePortfolios";
            this.cePortfolios.Size = new System.Drawing.Size(300, 20);
            this.cePortfolios.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cePortfolios.SelectedIndexChanged += new System.EventHandler(this.cePortfolios_SelectedIndexChanged);
            this.btnEditPortfolio.Name = "btnEditPortfolio";
            this.btnEditPortfolio.Text = "Edit";
            this.btnEditPortfolio.Click += new System.EventHandler(this.btnEditPortfolio_Click);
            this.btnDeletePortfolio.Name = "btnDeletePortfolio";
            this.btnDeletePortfolio.Text = "Delete";
            this.btnDeletePortfolio.Click += new System.EventHandler(this.btnDeletePortfolio_Click);
            this.layoutControlItem1.Control = this.cePortfolios;
            this.layoutControlItem1.Text = "Portfolio";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(380, 30);
            this.layoutControlItem2.Control = this.btnEditPortfolio;
            this.layoutControlItem2.Location = new System.Drawing.Point(380, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(80, 30);
            this.layoutControlItem2.TextVisible = false;
            this.layoutControlItem3.Control = this.btnDeletePortfolio;
            this.layoutControlItem3.Location = new System.Drawing.Point(460, 0);
            this.layoutControlItem3.Size = new System.Drawing.Size(80, 30);
            this.layoutControlItem3.TextVisible = false;
            this.lcgPortfolioSelect.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem1, this.layoutControlItem2, this.layoutControlItem3 });
            this.lcgPortfolioSelect.Size = new System.Drawing.Size(540, 30);
            this.layoutControlItem4.Control = this.tcPortFolio;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem4.Size = new System.Drawing.Size(900, 570);
            this.layoutControlItem4.TextVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem1, this.layoutControlItem2, this.layoutControlItem3, this.layoutControlItem4 });
            this.layoutControlGroup1.Size = new System.Drawing.Size(900, 600);
            this.layoutControlGroup1.TextVisible = false;
            this.layoutControl1.Controls.AddRange(new System.Windows.Forms.Control[] { this.cePortfolios, this.btnEditPortfolio, this.btnDeletePortfolio, this.tcPortFolio });
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(900, 600);
            // 
            // tcPortFolio: SetDataSource matches the page captions
            // 
            this.tcPortFolio.Name = "tcPortFolio";
            this.tcPortFolio.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.tpHoldings, this.tpTransactions, this.tpHoldingsInstrument, this.tpHoldingsSectors, this.tpInstrumentsSector, this.tpPortfolioValue, this.tpAlerts });
            this.tcPortFolio.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tcPortFolio_SelectedPageChanging);
            this.tcPortFolio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tcPortFolio_KeyDown);
            this.tpHoldings.Text = "Holdings";
            this.tpHoldings.Controls.Add(this.gcHoldings);
            this.tpTransactions.Text = "Transactions";
            this.tpTransactions.Controls.Add(this.layoutControl2);
            this.tpHoldingsInstrument.Text = "Holdings by Instrument";
            this.tpHoldingsInstrument.Controls.Add(this.ccHoldingsIns);
            this.tpHoldingsSectors.Text = "Holdings by Sectors";
            this.tpHoldingsSectors.Controls.Add(this.ccHoldingsSec);
            this.tpInstrumentsSector.Text = "Instruments by Sector";
            this.tpInstrumentsSector.Controls.Add(this.ccSectorIns);
            this.tpInstrumentsSector.Controls.Add(this.panel1);
            this.tpPortfolioValue.Text = "Portfolio Value";
            this.tpPortfolioValue.Controls.Add(this.ccPortValue);
            this.tpAlerts.Text = "Alerts";
            this.tpAlerts.Controls.Add(this.gcAlerts);
            // 
            // grids
            // 
            this.gcHoldings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcHoldings.MainView = this.gvHoldings;
            this.gcHoldings.Name = "gcHoldings";
            this.gcHoldings.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvHoldings });
            this.gcHoldings.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gcHoldings_KeyDown);
            this.gvHoldings.GridControl = this.gcHoldings;
            this.gvHoldings.Name = "gvHoldings";
            this.gvHoldings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                Column(this.colPosition, "colPosition", "Position", 0),
                Column(this.colType, "colType", "Type", 1),
                Column(this.colBuyQty, "colBuyQty", "Buy Qty", 2),
                Column(this.colSellQty, "colSellQty", "Sell Qty", 3),
                Column(this.colAvgBuyPrice, "colAvgBuyPrice", "Avg Buy Price", 4),
                Column(this.colAvgSellPrice, "colAvgSellPrice", "Avg Sell Price", 5),
                Column(this.colBuyValue, "colBuyValue", "Buy Value", 6),
                Column(this.colSellValue, "colSellValue", "Sell Value", 7),
                Column(this.colPriceDate, "colPriceDate", "Price Date", 8),
                Column(this.colRullingPrice, "colRullingPrice", "Rulling Price", 9),
                Column(this.colPrevValue, "colPrevValue", "Prev Value", 10),
                Column(this.colCurrentValue, "colCurrentValue", "Current Value", 11),
                Column(this.colDayGain, "colDayGain", "Day Gain", 12),
                Column(this.colDayPerGain, "colDayPerGain", "Day %Gain", 13),
                Column(this.colTotGain, "colTotGain", "Tot Gain", 14),
                Column(this.colTotPerGain, "colTotPerGain", "Tot %Gain", 15),
                Column(this.colID, "colID", "ID", -1),
                Column(this.colSymbol, "colSymbol", "Symbol", 16),
                Column(this.colSectorCode, "colSectorCode", "SectorCode", -1),
                Column(this.colSectorName, "colSectorName", "SectorName", 17) });
            this.gcTransActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcTransActions.MainView = this.gvTransActions;
            this.gcTransActions.Name = "gcTransActions";
            this.gcTransActions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvTransActions });
            this.gcTransActions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gcTransActions_KeyDown);
            this.gvTransActions.GridControl = this.gcTransActions;
            this.gvTransActions.Name = "gvTransActions";
            this.gvTransActions.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gvTransActions_CustomColumnDisplayText);
            this.gvTransActions.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gvTransActions_CustomSummaryCalculate);
            this.gvTransActions.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvTransActions_FocusedRowChanged);
            this.gcAlerts.AllowDrop = true;
            this.gcAlerts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcAlerts.MainView = this.gvAlerts;
            this.gcAlerts.Name = "gcAlerts";
            this.gcAlerts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvAlerts });
            this.gcAlerts.DragDrop += new System.Windows.Forms.DragEventHandler(this.gcAlerts_DragDrop);
            this.gcAlerts.DragEnter += new System.Windows.Forms.DragEventHandler(this.gcAlerts_DragEnter);
            this.gcAlerts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gcAlerts_KeyDown);
            this.gcAlerts.DoubleClick += new System.EventHandler(this.gcAlerts_DoubleClick);
            this.gvAlerts.GridControl = this.gcAlerts;
            this.gvAlerts.Name = "gvAlerts";
            this.gvAlerts.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                Column(this.colId2, "colId2", "Id", -1),
                Column(this.colInstrument, "colInstrument", "Instrument", 0),
                Column(this.colSymbol1, "colSymbol1", "Symbol", 1),
                Column(this.colSector, "colSector", "Sector", 2),
                Column(this.colCurrentValue1, "colCurrentValue1", "Current Value", 3),
                Column(this.colCondition, "colCondition", "Condition", 4),
                Column(this.colConditionValue, "colConditionValue", "Condition Value", 5),
                Column(this.colTriggered, "colTriggered", "Triggered", 6),
                Column(this.colDateTriggered, "colDateTriggered", "Triggered Date", 7),
                Column(this.colTimeTriggered, "colTimeTriggered", "Triggered Time", 8) });
            // 
            // charts: one series each, bound by SetupCharts and SetDataSource
            // 
            this.ccHoldingsIns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccHoldingsIns.Name = "ccHoldingsIns";
            this.ccHoldingsIns.Series.Add(NewSeries("Holdings", "Position", "Current Value"));
            this.ccHoldingsIns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ccHoldingsIns_KeyDown);
            this.ccHoldingsSec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccHoldingsSec.Name = "ccHoldingsSec";
            this.ccHoldingsSec.Series.Add(NewSeries("Sectors", "SectorName", "Value"));
            this.ccHoldingsSec.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ccHoldingsSec_KeyDown);
            this.ccSectorIns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccSectorIns.Name = "ccSectorIns";
            this.ccSectorIns.Series.Add(NewSeries("Instruments", "Position", "Current Value"));
            this.ccSectorIns.Series[0].DataFilters.Add(new DevExpress.XtraCharts.DataFilter("SectorName", "System.String", DevExpress.XtraCharts.DataFilterCondition.Equal, ""));
            this.ccSectorIns.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ccSectorIns_KeyDown);
            this.ccPortValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccPortValue.Name = "ccPortValue";
            this.ccPortValue.Series.Add(NewSeries("Portfolio Value", "Date", "Value"));
            this.ccPortValue.Titles.Add(new DevExpress.XtraCharts.ChartTitle());
            this.ccPortValue.ObjectSelected += new DevExpress.XtraCharts.HotTrackEventHandler(this.chartControl4_ObjectSelected);
            this.ccPortValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ccPortValue_KeyDown);
            this.panel1.Controls.Add(this.ceSectors);
            this.panel1.Controls.Add(this.labelControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Size = new System.Drawing.Size(900, 28);
            this.labelControl1.Location = new System.Drawing.Point(6, 6);
            this.labelControl1.Text = "Sector";
            this.ceSectors.Location = new System.Drawing.Point(60, 3);
            this.ceSectors.Name = "ceSectors";
            this.ceSectors.Size = new System.Drawing.Size(250, 20);
            this.ceSectors.SelectedIndexChanged += new System.EventHandler(this.ceSectors_SelectedIndexChanged);
            // 
            // transaction editor beside the transactions grid
            // 
            this.labelControl3.Text = "Date";
            this.labelControl4.Text = "Instrument Type";
            this.labelControl5.Text = "Instrument";
            this.labelControl6.Text = "Transaction";
            this.labelControl7.Text = "Price";
            this.labelControl8.Text = "Quantity";
            this.labelControl9.Text = "Cost";
            this.labelControl10.Text = "Total";
            this.labelControl11.Text = "Description";
            this.deTransActionDate.Name = "deTransActionDate";
            this.ceInstrumentType.Name = "ceInstrumentType";
            this.ceInstrumentType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ceInstrumentType.SelectedIndexChanged += new System.EventHandler(this.ceInstrumentType_SelectedIndexChanged);
            this.leInstrument.Name = "leInstrument";
            this.leInstrument.Properties.DisplayMember = "Name";
            this.leInstrument.Properties.ValueMember = "Symbol";
            this.leInstrument.EditValueChanged += new System.EventHandler(this.leInstrument_EditValueChanged);
            this.leInstrument.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.leInstrument_QueryPopUp);
            this.ceTransactionType.Name = "ceTransactionType";
            this.ceTransactionType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ceTransactionType.SelectedIndexChanged += new System.EventHandler(this.ceTransactionType_SelectedIndexChanged);
            this.cePrice.Name = "cePrice";
            this.cePrice.EditValueChanged += new System.EventHandler(this.cePrice_EditValueChanged);
            this.ceQuantity.Name = "ceQuantity";
            this.ceQuantity.EditValueChanged += new System.EventHandler(this.cePrice_EditValueChanged);
            this.ceCost.Name = "ceCost";
            this.ceTotal.Name = "ceTotal";
            this.meDescription.Name = "meDescription";
            this.btnNew.Name = "btnNew";
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnSaveTransAction.Name = "btnSaveTransAction";
            this.btnSaveTransAction.Text = "Edit";
            this.btnSaveTransAction.Click += new System.EventHandler(this.btnSaveTransAction_Click);
            this.btnDeleteTransAction.Name = "btnDeleteTransAction";
            this.btnDeleteTransAction.Text = "Delete";
            this.btnDeleteTransAction.Click += new System.EventHandler(this.btnDeleteTransAction_Click);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.labelControl3, this.deTransActionDate, this.labelControl4, this.ceInstrumentType, this.labelControl5, this.leInstrument,
                this.labelControl6, this.ceTransactionType, this.labelControl7, this.cePrice, this.labelControl8, this.ceQuantity,
                this.labelControl9, this.ceCost, this.labelControl10, this.ceTotal, this.labelControl11, this.meDescription,
                this.btnNew, this.btnSaveTransAction, this.btnDeleteTransAction });
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(260, 540);
            this.lciTransactions.Control = this.gcTransActions;
            this.lciTransactions.Location = new System.Drawing.Point(0, 0);
            this.lciTransactions.Size = new System.Drawing.Size(620, 540);
            this.lciTransactions.TextVisible = false;
            this.layoutControlItem5.Control = this.tableLayoutPanel1;
            this.layoutControlItem5.Location = new System.Drawing.Point(620, 0);
            this.layoutControlItem5.Size = new System.Drawing.Size(270, 540);
            this.layoutControlItem5.TextVisible = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 540);
            this.emptySpaceItem1.Size = new System.Drawing.Size(890, 1);
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.lciTransactions, this.layoutControlItem5, this.emptySpaceItem1 });
            this.layoutControlGroup2.Size = new System.Drawing.Size(890, 541);
            this.layoutControlGroup2.TextVisible = false;
            this.layoutControl2.Controls.AddRange(new System.Windows.Forms.Control[] { this.gcTransActions, this.tableLayoutPanel1 });
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup2;
            // 
            // PortfolioManagerControl
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.AllowDrop = true;
            this.Controls.Add(this.layoutControl1);
            this.Name = "PortfolioManagerControl";
            this.Size = new System.Drawing.Size(900, 600);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.PortfolioManager_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.PortfolioManager_DragEnter);
            this.DragLeave += new System.EventHandler(this.PortfolioManager_DragLeave);
            this.ResumeLayout(false);
        }

        private static DevExpress.XtraGrid.Columns.GridColumn Column(DevExpress.XtraGrid.Columns.GridColumn column, string name, string fieldName, int visibleIndex)
        {
            column.Name = name;
            column.FieldName = fieldName;
            column.Caption = fieldName;
            column.VisibleIndex = visibleIndex;
            return column;
        }

        private static DevExpress.XtraCharts.Series NewSeries(string name, string argument, string value)
        {
            DevExpress.XtraCharts.Series series = new DevExpress.XtraCharts.Series(name);
            series.ArgumentDataMember = argument;
            series.ValueDataMembersSerializable = value;
            return series;
        }

        #endregion
    }
}
