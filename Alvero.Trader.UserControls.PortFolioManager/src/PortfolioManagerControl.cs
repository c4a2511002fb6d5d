/*
 * Shows a portfolio's holdings, transactions, sector and instrument charts, portfolio value chart
 * and alerts, using DevExpress grids and charts. IniUserControl builds the controls, gives each
 * grid and chart an empty table through SetupControl, then subscribes to PortfoliosManager
 * progress updates, grid style changes and a pooled quote bus. Each FullQuote is passed to the UI
 * thread, where the holdings PositionTable applies it and the sector table is then rebuilt from
 * those positions. Progress updates reload data for the selected tab, keyed by the tab page's
 * caption text. InitializeComponent must run before SetupControl, because every control field
 * stays null until it does.
 */
using Alvero.Trader.Data;
using Alvero.Trader.Data.Portfolios;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Providers;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraCharts;
using Alvero.Trader.UserControls.Base;
using DevExpress.XtraGrid.Views.Grid;
using Retlang;

namespace Alvero.Trader.UserControls.PortFolioManager
{
    public partial class PortfolioManagerControl : UserControlBase
    {
        /// <summary>
        /// Static and assigned only in IniUserControl, so the catch blocks in both OnQuote handlers
        /// rely on IniUserControl having run first.
        /// </summary>
        private static NLog.Logger log;

        /// <summary>
        /// Created and started in IniUserControl; its subscription sends every FullQuote to
        /// OnQuote(IMessageHeader, FullQuote).
        /// </summary>
        private IProcessBus quoteBus;

        /// <summary>
        /// Designer-created controls; all of them are null until InitializeComponent runs inside
        /// IniUserControl.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tcPortFolio;
        private DevExpress.XtraTab.XtraTabPage tpHoldings;
        private DevExpress.XtraTab.XtraTabPage tpTransactions;
        private DevExpress.XtraGrid.GridControl gcTransActions;
        private DevExpress.XtraGrid.GridControl gcHoldings;
        private DevExpress.XtraGrid.Views.Grid.GridView gvHoldings;
        private DevExpress.XtraGrid.Views.Grid.GridView gvTransActions;
        private System.Windows.Forms.BindingSource transactionsTableBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colBookingFee1;
        private DevExpress.XtraGrid.Columns.GridColumn colClientCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colDataSourceCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colHoldingId;
        private DevExpress.XtraGrid.Columns.GridColumn colId1;
        private DevExpress.XtraGrid.Columns.GridColumn colInstrumentCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colQuantity;
        private DevExpress.XtraGrid.Columns.GridColumn colReference;
        private DevExpress.XtraGrid.Columns.GridColumn colSide;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colTraderId;
        private DevExpress.XtraGrid.Columns.GridColumn colTransactionTime;
        private DevExpress.XtraTab.XtraTabPage tpHoldingsInstrument;
        private DevExpress.XtraCharts.ChartControl ccHoldingsIns;
        private DevExpress.XtraTab.XtraTabPage tpHoldingsSectors;
        private DevExpress.XtraCharts.ChartControl ccHoldingsSec;
        private System.Windows.Forms.BindingSource sectorHoldingsTableBindingSource;
        private DevExpress.XtraTab.XtraTabPage tpInstrumentsSector;
        private DevExpress.XtraCharts.ChartControl ccSectorIns;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit ceSectors;
        private DevExpress.XtraTab.XtraTabPage tpPortfolioValue;
        private DevExpress.XtraCharts.ChartControl ccPortValue;
        private System.Windows.Forms.BindingSource portfolioValueTableBindingSource;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton btnEditPortfolio;
        private DevExpress.XtraEditors.SimpleButton btnDeletePortfolio;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.ComboBoxEdit cePortfolios;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnDeleteTransAction;
        private DevExpress.XtraEditors.SimpleButton btnSaveTransAction;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.CalcEdit ceTotal;
        private DevExpress.XtraEditors.MemoExEdit meDescription;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LookUpEdit leInstrument;
        private DevExpress.XtraEditors.ComboBoxEdit ceTransactionType;
        private DevExpress.XtraEditors.CalcEdit cePrice;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CalcEdit ceQuantity;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem lciTransactions;
        private DevExpress.XtraLayout.LayoutControlGroup lcgPortfolioSelect;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraTab.XtraTabPage tpAlerts;
        private DevExpress.XtraGrid.GridControl gcAlerts;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAlerts;
        private System.Windows.Forms.BindingSource alertsTableBindingSource;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit repositoryItemCalcEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colId2;
        private DevExpress.XtraGrid.Columns.GridColumn colInstrument;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbol1;
        private DevExpress.XtraGrid.Columns.GridColumn colSector;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentValue1;
        private DevExpress.XtraGrid.Columns.GridColumn colCondition;
        private DevExpress.XtraGrid.Columns.GridColumn colConditionValue;
        private DevExpress.XtraGrid.Columns.GridColumn colTriggered;
        private DevExpress.XtraGrid.Columns.GridColumn colTimeTriggered;
        private DevExpress.XtraGrid.Columns.GridColumn colDateTriggered;
        private System.Windows.Forms.BindingSource instrumentBindingSource;
        private DevExpress.XtraEditors.ComboBoxEdit ceInstrumentType;
        private DevExpress.XtraEditors.DateEdit deTransActionDate;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CalcEdit ceCost;
        private System.Windows.Forms.BindingSource positionsTableBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colPosition;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colBuyQty;
        private DevExpress.XtraGrid.Columns.GridColumn colAvgBuyPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colBuyValue;
        private DevExpress.XtraGrid.Columns.GridColumn colSellQty;
        private DevExpress.XtraGrid.Columns.GridColumn colAvgSellPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colSellValue;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceDate;
        private DevExpress.XtraGrid.Columns.GridColumn colRullingPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPrevValue;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentValue;
        private DevExpress.XtraGrid.Columns.GridColumn colDayGain;
        private DevExpress.XtraGrid.Columns.GridColumn colDayPerGain;
        private DevExpress.XtraGrid.Columns.GridColumn colTotGain;
        private DevExpress.XtraGrid.Columns.GridColumn colTotPerGain;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colSectorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSectorName;

        /// <summary>
        /// Identity reported to the host through the UserControlBase overrides; Namespace and
        /// FullName are read from the runtime type, so they follow the class if it is moved or
        /// renamed.
        /// </summary>
        public override ControlTypes ControlType
        {
            get { return ControlTypes.PortfolioManager; }
        }

        public override string Description
        {
            get { return "Portfolio Manager"; }
        }

        public override string FriendlyName
        {
            get { return "Portfolio Manager"; }
        }

        public override string Namespace
        {
            get { return GetType().Namespace; }
        }

        public override string FullName
        {
            get { return GetType().FullName; }
        }

        public override string MenuGroup
        {
            get { return "Managers"; }
        }

        public override string ImageKey
        {
            get { return "watchlist"; }
        }

        DragObjectClass dragObject = null;

        Alvero.Trader.Data.Instrument ins = null;

        private double instrumentMultiplyer = 1;
        private bool showPopup = true;
        private bool newTrans = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only sets Name from the base ID; building the controls is deferred to IniUserControl.
        /// </summary>
        public PortfolioManagerControl()
        {
            Name = ID;
        }

        /// <summary>
        /// The appflavour argument is not used; construction is the same as the parameterless
        /// constructor.
        /// </summary>
        public PortfolioManagerControl(AppFlavour appflavour)
            : this()
        {

        }

        /// <summary>
        /// The order matters: logger, base setup, designer controls, then grid and chart setup, and
        /// only then the event and bus subscriptions, so no handler can fire against controls that
        /// do not exist yet.
        /// </summary>
        public override void IniUserControl()
        {
            log = NLog.LogManager.GetCurrentClassLogger();

            base.IniUserControl();

            InitializeComponent();
                      
            SetupControl();

            // PortfoliosManager.ProgressUpdate is a static event, so the manager keeps a reference
            // to this control for as long as the handler stays attached.
            PortfoliosManager.ProgressUpdate += PortfoliosManager_ProgressUpdate;

            GridAppearances.StyleChanged += new EventHandler<EventArgs>(GridAppearances_StyleChanged);

            // Called directly with null arguments to apply the current style once; the handler
            // ignores both arguments.
            GridAppearances_StyleChanged(null, null);
            
            // The bus is started before Subscribe, and the subscription below is the only link
            // between the quote feed and this control.
            quoteBus = BarTickManager.QuoteBusFactory.CreatePooledAndStart();

            // MatchQuote accepts every topic, so each FullQuote published on the bus reaches
            // OnQuote whatever its topic.
            quoteBus.Subscribe<FullQuote>(new TopicSelector<string>(MatchQuote), OnQuote);
        }

        /// <summary>
        /// Topic filter for the quote subscription; it returns true for any topic string.
        /// </summary>
        private bool MatchQuote(string topic)
        {
            return true;
        }

        /// <summary>
        /// When the call arrives off the UI thread, this queues an update with BeginInvoke.
        /// BeginInvoke returns at once, so the try block only covers scheduling; an exception
        /// thrown inside the queued delegate is not caught here.
        /// </summary>
        private void OnQuote(IMessageHeader header, FullQuote quote)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Positions are updated first because the sector table is recomputed from the
                    // updated PositionTable. Both casts depend on the table types that
                    // SetupHoldingGrid and SetupCharts assign.
                    this.BeginInvoke ((MethodInvoker)delegate()
                    {
                        ((PositionTable)gcHoldings.DataSource).Update(quote);
                        ((SectorHoldingsTable)ccHoldingsSec.Series[0].DataSource).Update((PositionTable)gcHoldings.DataSource);
                    });
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the stack trace is not.
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Applies the shared grid style to all three grid views; it runs once at start-up and
        /// again on each StyleChanged event.
        /// </summary>
        private void GridAppearances_StyleChanged(object sender, EventArgs e)
        {
            GridAppearances.SetViewStyle(gvHoldings);
            GridAppearances.SetViewStyle(gvTransActions);
            GridAppearances.SetViewStyle(gvAlerts);
        }

       /// <summary>
       /// Overload taking FullQuoteEventArgs that applies e.FullQuote in the same two steps as the
       /// bus handler.
       /// </summary>
       private void OnQuote(object sender, FullQuoteEventArgs e)
       {
           try
           {
               if (this.InvokeRequired)
               {
                   this.BeginInvoke((MethodInvoker)delegate()
                   {
                       ((PositionTable)gcHoldings.DataSource).Update(e.FullQuote);
                       ((SectorHoldingsTable)ccHoldingsSec.Series[0].DataSource).Update((PositionTable)gcHoldings.DataSource);
                   });
               }
           }
           catch (Exception ex)
           {
               log.Error(ex.Message);
           }
           
       }

        /// <summary>
        /// Each grid and chart gets an empty table of its type before SetDataSource is called with
        /// "Holdings", the same kind of key that PortfoliosManager_ProgressUpdate takes from the
        /// selected tab's Text.
        /// </summary>
        private void SetupControl()
        {
            PopulatePortfolios(null);

            SetupTransActionGrid();

            SetupHoldingGrid();

            AddHoldingsStyleConditions();

            SetupCharts();

            // This string has to match a tab caption in the form that SetDataSource expects,
            // because the progress handler passes tcPortFolio.SelectedTabPage.Text to the same
            // method.
            SetDataSource("Holdings");

            DisableEdit(false);
        }

        /// <summary>
        /// Replaces every chart's data with a fresh empty table. OnQuote later casts
        /// ccHoldingsSec.Series[0].DataSource to SectorHoldingsTable, so the types set here must
        /// stay in step with those casts.
        /// </summary>
        private void SetupCharts()
        {
            ccHoldingsIns.Series[0].DataSource = new PositionTable();
            // The instrument chart takes the position name as its argument and the Current Value field as
            // its value; both must exist as columns in PositionTable.
            ccHoldingsIns.SeriesTemplate.ArgumentDataMember = "Position";
            ccHoldingsIns.SeriesTemplate.ValueDataMembersSerializable = "Current Value";

            ccHoldingsSec.Series[0].DataSource = new SectorHoldingsTable();

            // The sector-instrument chart also holds a PositionTable;
            // ceSectors_SelectedIndexChanged narrows it to one sector through the series' first
            // data filter.
            ccSectorIns.Series[0].DataSource = new PositionTable();           

            // The portfolio value chart is bound at chart level, not on a series, unlike the other
            // three charts.
            ccPortValue.DataSource = new PortfolioValueTable(); ;

            // The alerts grid is bound straight to the shared AlertsManager.AlertsTable, so
            // removing a row in gcAlerts_DoubleClick changes that shared table and not a copy.
            gcAlerts.DataSource = AlertsManager.AlertsTable;
        }

        /// <summary>
        /// Rebuilds the sector list as distinct SectorName values in row order. For example, rows
        /// Banks, Mining, Banks give the items Banks and Mining, and Banks is selected. The list is
        /// cleared first, so a null or empty table leaves it empty.
        /// </summary>
        private void LoadSectors(PositionTable pt)
        {
            ceSectors.Properties.Items.Clear();

            if (pt == null)
                return;

            if (pt.Rows.Count == 0)
                return;

            foreach (DataRow row in pt.Rows)
            {
                if (!ceSectors.Properties.Items.Contains(row["SectorName"].ToString()))
                    ceSectors.Properties.Items.Add(row["SectorName"].ToString());    
            }

            if (ceSectors.Properties.Items.Count > -1)
               ceSectors.SelectedIndex = 0;
        }

        /// <summary>
        /// Setting the data source to null before assigning a new PositionTable makes the grid drop
        /// its old binding and bind to the new table.
        /// </summary>
        private void SetupHoldingGrid()
        {
            gcHoldings.DataSource = null;
            gcHoldings.DataSource = new PositionTable();
           
            // Group rows sum five value columns with "{0:#.##}", which has no thousands separator
            // and no fixed decimals: 1234.5 shows "1234.5" and 0 shows an empty string. The footer
            // uses FormatColumn's "{0:#,##0.00}" instead, so 1234.5 shows "1,234.50" there.
            gvHoldings.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[]{new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Current Value", gvHoldings.Columns.ColumnByFieldName("Current Value"), "{0:#.##}"),
                                                 new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Buy Value", gvHoldings.Columns.ColumnByFieldName("Buy Value"), "{0:#.##}"),
                                                 new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Prev Value", gvHoldings.Columns.ColumnByFieldName("Prev Value"), "{0:#.##}"),
                                                 new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Day Gain", gvHoldings.Columns.ColumnByFieldName("Day Gain"), "{0:#.##}"),
                                                 new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Tot Gain", gvHoldings.Columns.ColumnByFieldName("Tot Gain"), "{0:#.##}") });

            // The holdings grid is read-only; positions change only through the table updates
            // driven by quotes and data loads.
            gvHoldings.OptionsBehavior.Editable = false;

            gvHoldings.OptionsMenu.EnableFooterMenu = false;

            gvHoldings.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;

            // When a row is added to the table, the view moves focus to it.
            gvHoldings.OptionsNavigation.AutoFocusNewRow = true;

            gvHoldings.OptionsView.ShowFooter = true;

            // These five columns also get footer sums; each field name must match a PositionTable
            // column exactly, because ColumnByFieldName looks columns up by that string.
            FormatColumn(gvHoldings.Columns.ColumnByFieldName("Current Value"), DevExpress.Data.SummaryItemType.Sum);
            FormatColumn(gvHoldings.Columns.ColumnByFieldName("Buy Value"), DevExpress.Data.SummaryItemType.Sum);
            FormatColumn(gvHoldings.Columns.ColumnByFieldName("Prev Value"), DevExpress.Data.SummaryItemType.Sum);
            FormatColumn(gvHoldings.Columns.ColumnByFieldName("Day Gain"), DevExpress.Data.SummaryItemType.Sum);
            FormatColumn(gvHoldings.Columns.ColumnByFieldName("Tot Gain"), DevExpress.Data.SummaryItemType.Sum);

            // Quantities show at most one decimal: 1500 shows "1,500" and 1500.5 shows "1,500.5".
            gvHoldings.Columns.ColumnByFieldName("Buy Qty").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Buy Qty").DisplayFormat.FormatString = "#,##0.#";

            gvHoldings.Columns.ColumnByFieldName("Avg Buy Price").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Avg Buy Price").DisplayFormat.FormatString = "#,##0.00";

            gvHoldings.Columns.ColumnByFieldName("Buy Value").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Buy Value").DisplayFormat.FormatString = "#,##0.00";

            gvHoldings.Columns.ColumnByFieldName("Sell Qty").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Sell Qty").DisplayFormat.FormatString = "#,##0.#";

            gvHoldings.Columns.ColumnByFieldName("Avg Sell Price").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Avg Sell Price").DisplayFormat.FormatString = "#,##0.00";

            gvHoldings.Columns.ColumnByFieldName("Sell Value").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Sell Value").DisplayFormat.FormatString = "#,##0.00";

            // "Rulling Price" is written exactly as the PositionTable column name, so the lookup
            // only finds the column while both spellings are the same.
            gvHoldings.Columns.ColumnByFieldName("Rulling Price").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Rulling Price").DisplayFormat.FormatString = "#,##0.00";

            gvHoldings.Columns.ColumnByFieldName("Prev Value").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Prev Value").DisplayFormat.FormatString = "#,##0.00";

            gvHoldings.Columns.ColumnByFieldName("Current Value").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Current Value").DisplayFormat.FormatString = "#,##0.00";

            gvHoldings.Columns.ColumnByFieldName("Day Gain").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Day Gain").DisplayFormat.FormatString = "#,##0.00";

            gvHoldings.Columns.ColumnByFieldName("Tot Gain").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Tot Gain").DisplayFormat.FormatString = "#,##0.00";

            // The percentage columns use a plain numeric format, not a percent format, so a stored
            // 2.5 shows as "2.50".
            gvHoldings.Columns.ColumnByFieldName("Day %Gain").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Day %Gain").DisplayFormat.FormatString = "#,##0.00";

            gvHoldings.Columns.ColumnByFieldName("Tot %Gain").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvHoldings.Columns.ColumnByFieldName("Tot %Gain").DisplayFormat.FormatString = "#,##0.00";
            
        }

        /// <summary>
        /// Prepares the transaction editor and grid. The grid's columns are generated from the
        /// TransactionTable schema, so the hidden columns and summaries below depend on how that
        /// table is laid out.
        /// </summary>
        private void SetupTransActionGrid()
        {
            // Date takes the date part only, so a new transaction defaults to today at midnight.
            deTransActionDate.DateTime = DateTime.Now.Date;

            // Only instruments from the ALMELIO exchange are offered in the transaction editor.
            leInstrument.Properties.DataSource = InstrumentManager.GetInstruments(Exchange.ALMELIO);

            // The instrument lookup starts disabled even though its list is already loaded.
            leInstrument.Enabled = false;

            // Exactly three instrument types are offered: Equity, Derivative and InterestRate.
            ceInstrumentType.Properties.Items.Add(InstrumentTypes.Equity);
            ceInstrumentType.Properties.Items.Add(InstrumentTypes.Derivative);
            ceInstrumentType.Properties.Items.Add(InstrumentTypes.InterestRate);

            gcTransActions.DataSource = null;

            gcTransActions.DataSource = new TransactionTable();
            // Creates one grid column for each TransactionTable column, in table order.
            gvTransActions.PopulateColumns(gcTransActions.DataSource);

            // Columns are hidden by position 10 to 13, so adding or reordering columns in
            // TransactionTable changes which columns are hidden.
            gvTransActions.Columns[10].Visible = false;
            gvTransActions.Columns[11].Visible = false;
            gvTransActions.Columns[12].Visible = false;
            gvTransActions.Columns[13].Visible = false;

            // Transactions are listed oldest first by their Date column.
            gvTransActions.Columns.ColumnByFieldName("Date").SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            // Debit and Credit are summed in each group. Balance uses a Custom summary, which gets
            // its value from the view's CustomSummaryCalculate event, not from the grid.
            gvTransActions.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[]{new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Debit", gvTransActions.Columns.ColumnByFieldName("Debit"), ""),
                new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Credit", gvTransActions.Columns.ColumnByFieldName("Credit"), ""),
                new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "Balance", gvTransActions.Columns.ColumnByFieldName("Balance"), "")});
        
            gvTransActions.OptionsBehavior.Editable = false;

            gvTransActions.OptionsMenu.EnableFooterMenu = false;

            gvTransActions.OptionsNavigation.AutoFocusNewRow = true;

            gvTransActions.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;

            gvTransActions.OptionsView.ShowFooter = true;

            // The footer follows the group setup: Debit and Credit show sums, and Balance uses the
            // custom summary.
            FormatColumn(gvTransActions.Columns.ColumnByFieldName("Debit"), DevExpress.Data.SummaryItemType.Sum);
            FormatColumn(gvTransActions.Columns.ColumnByFieldName("Credit"), DevExpress.Data.SummaryItemType.Sum);
            FormatColumn(gvTransActions.Columns.ColumnByFieldName("Balance"), DevExpress.Data.SummaryItemType.Custom);

            gvTransActions.Columns.ColumnByFieldName("Debit").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvTransActions.Columns.ColumnByFieldName("Debit").DisplayFormat.FormatString = "#,##0.00";

            gvTransActions.Columns.ColumnByFieldName("Credit").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvTransActions.Columns.ColumnByFieldName("Credit").DisplayFormat.FormatString = "#,##0.00";

            gvTransActions.Columns.ColumnByFieldName("Price").DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            gvTransActions.Columns.ColumnByFieldName("Price").DisplayFormat.FormatString = "#,##0.00";

            // Runs last, once the instrument list, type list and grid are ready, so the editor
            // resets against filled controls.
            ResetTransActionEdit();
        }

        /// <summary>
        /// Gives a column the same format for its cells and its footer summary: 1234.5 shows
        /// "1,234.50" in both places. The summary type passed in chooses what the footer computes.
        /// </summary>
        private void FormatColumn(DevExpress.XtraGrid.Columns.GridColumn col, DevExpress.Data.SummaryItemType summarytype)
        {
            col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            col.DisplayFormat.FormatString = "#,##0.00";
            col.SummaryItem.SummaryType = summarytype;
            col.SummaryItem.DisplayFormat = "{0:#,##0.00}";
            // Keeps the column bound so that the cells and the sum summary use the values from
            // the table.
            col.UnboundType = DevExpress.Data.UnboundColumnType.Bound;
        }

        /// <summary>
        /// Progress events may be raised on another thread, so the refresh goes through BeginInvoke
        /// when needed. Either way it reloads the data for the tab page whose caption is currently
        /// selected.
        /// </summary>
        void PortfoliosManager_ProgressUpdate(object sender, ProgressEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    SetDataSource(tcPortFolio.SelectedTabPage.Text);
                });
            }
            else
            {
                SetDataSource(tcPortFolio.SelectedTabPage.Text); 
            }
        }

        /// <summary>
        /// Points the sector chart's first data filter at the chosen sector name; if the series has
        /// no filters, the selection changes nothing on the chart.
        /// </summary>
        private void ceSectors_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ccSectorIns.Series[0].DataFilters.Count == 0)
                return;
            ccSectorIns.Series[0].DataFilters[0].Value = ceSectors.Text;
        }

        private void PopulateChart()
        {
        }

        /// <summary>
        /// Hot-track handler for the portfolio value chart. It compares a selected point with the
        /// first point of its series: a first value of 100 and a selected value of 110 give 110 /
        /// 100 - 1 = 0.1, shown with "p" as "10.00 %". The title then reads "Portfolio value:
        /// R110.00 (10.00 %) at " plus the point's date.
        /// </summary>
        private void chartControl4_ObjectSelected(object sender, HotTrackEventArgs e)
        {
            if (e.Object is Series)
            {
                SeriesPoint spt = e.AdditionalObject as SeriesPoint;

                if (spt == null)
                    return;

                // The first point of the series is the baseline, so the change is measured against
                // the series start and not against the previous point.
                var openValue = ((Series)e.Object).Points[0].Values[0];

                var lastValue = spt.Values[0];                

                var change = lastValue / openValue - 1;
                
                ((Title)ccPortValue.Titles[0]).Text = "Portfolio value: R" + lastValue.ToString("N") +  " (" + change.ToString("p") +") at " + DateTime.Parse(spt.Argument).ToShortDateString();
                
            }
            else
            {
                // Hovering or clicking anything other than a series, such as an axis or the
                // legend, cancels the selection, and the title is left unchanged.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// On double-click, finds the row under the mouse. Data rows have handles of zero or more,
        /// while group and special rows are negative, so only a real alert row can be removed, and
        /// only after the user confirms.
        /// </summary>
        private void gcAlerts_DoubleClick(object sender, EventArgs e)
        {
            // The EventArgs is cast to DXMouseEventArgs to read the click position in the grid's
            // coordinates.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = gvAlerts.CalcHitInfo(new Point(((DevExpress.Utils.DXMouseEventArgs)e).X, ((DevExpress.Utils.DXMouseEventArgs)e).Y));

            if (hi.RowHandle >= 0)
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Remove Alert for Instrument: '" + gvAlerts.GetRowCellDisplayText(hi.RowHandle, "Instrument") + "' ?", "Remove Instrument?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    AlertsManager.AlertsTable.Rows.Remove(gvAlerts.GetDataRow(hi.RowHandle));
        }
    }
}
