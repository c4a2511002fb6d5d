namespace Alvero.Trader.UserControls.QuotesTrading
{
    partial class ReportOnlyDeals
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Alvero.Trader.Shared.GridAppearances.StyleChanged -= GridAppearances_StyleChanged;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            this.gridReportOnlyDeals = new DevExpress.XtraGrid.GridControl();
            this.reportOnlyDealBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewReportOnlyDeals = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMessageNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSequenceNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEnterTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuySell = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDealPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserMember = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserDealer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colClearingMember = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDealsPrincipal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDealsDealer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDealsMember = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSyvirixSymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReferenceCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuffixCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPortfolio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProfitCentre = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubAccount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCounterParty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAssignSequence = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrigin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEnterDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTradeDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTradeTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBookingFeeFlag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReason = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPositionRollForwardSequenceNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPositionRollForwardPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCapacity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFuturePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReferencePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPELNETIXAccountNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSingleLeg = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAdditionalUserReference = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstrumentClass = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstrumentType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSyvirixName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonCancel = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.buttonBlank = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.progressFill = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.buttonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.buttonAccept = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bbiAddDealsAccount = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAddDealsSelected = new DevExpress.XtraBars.BarButtonItem();
            this.bbiAssignDeal = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridReportOnlyDeals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportOnlyDealBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReportOnlyDeals)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBlank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressFill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAccept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridReportOnlyDeals
            // 
            this.gridReportOnlyDeals.DataSource = this.reportOnlyDealBindingSource;
            this.gridReportOnlyDeals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridReportOnlyDeals.Location = new System.Drawing.Point(0, 0);
            this.gridReportOnlyDeals.MainView = this.gridViewReportOnlyDeals;
            this.gridReportOnlyDeals.Name = "gridReportOnlyDeals";
            this.gridReportOnlyDeals.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonCancel,
            this.buttonBlank,
            this.progressFill,
            this.buttonEdit,
            this.buttonAccept});
            this.gridReportOnlyDeals.Size = new System.Drawing.Size(1156, 431);
            this.gridReportOnlyDeals.TabIndex = 1;
            this.gridReportOnlyDeals.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewReportOnlyDeals});
            this.gridReportOnlyDeals.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_KeyDown);
            // 
            // reportOnlyDealBindingSource
            // 
            this.reportOnlyDealBindingSource.DataSource = typeof(Alvero.Syvirix.API.ReportOnlyDeal);
            // 
            // gridViewReportOnlyDeals
            // 
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Gray;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Blue;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewReportOnlyDeals.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.gridViewReportOnlyDeals.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridViewReportOnlyDeals.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridViewReportOnlyDeals.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.gridViewReportOnlyDeals.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewReportOnlyDeals.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewReportOnlyDeals.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridViewReportOnlyDeals.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridViewReportOnlyDeals.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewReportOnlyDeals.Appearance.FilterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewReportOnlyDeals.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.gridViewReportOnlyDeals.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewReportOnlyDeals.Appearance.FocusedCell.Options.UseFont = true;
            this.gridViewReportOnlyDeals.Appearance.FocusedRow.BackColor = System.Drawing.Color.Black;
            this.gridViewReportOnlyDeals.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.gridViewReportOnlyDeals.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewReportOnlyDeals.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.FocusedRow.Options.UseFont = true;
            this.gridViewReportOnlyDeals.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.FooterPanel.BackColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.FooterPanel.BorderColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewReportOnlyDeals.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewReportOnlyDeals.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewReportOnlyDeals.Appearance.FooterPanel.Options.UseFont = true;
            this.gridViewReportOnlyDeals.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.GroupButton.BackColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.GroupButton.BorderColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.gridViewReportOnlyDeals.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewReportOnlyDeals.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.GroupFooter.BackColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.GroupFooter.BorderColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.GroupFooter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewReportOnlyDeals.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.gridViewReportOnlyDeals.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewReportOnlyDeals.Appearance.GroupFooter.Options.UseFont = true;
            this.gridViewReportOnlyDeals.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.GroupPanel.BackColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewReportOnlyDeals.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewReportOnlyDeals.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.GroupPanel.Options.UseFont = true;
            this.gridViewReportOnlyDeals.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.GroupRow.BackColor = System.Drawing.Color.Gray;
            this.gridViewReportOnlyDeals.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewReportOnlyDeals.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewReportOnlyDeals.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewReportOnlyDeals.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewReportOnlyDeals.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewReportOnlyDeals.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewReportOnlyDeals.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewReportOnlyDeals.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
            this.gridViewReportOnlyDeals.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewReportOnlyDeals.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridViewReportOnlyDeals.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gridViewReportOnlyDeals.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.HorzLine.BackColor = System.Drawing.Color.Gray;
            this.gridViewReportOnlyDeals.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.gridViewReportOnlyDeals.Appearance.Preview.BackColor2 = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.Preview.ForeColor = System.Drawing.Color.Black;
            this.gridViewReportOnlyDeals.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewReportOnlyDeals.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.gridViewReportOnlyDeals.Appearance.Row.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.Row.Options.UseFont = true;
            this.gridViewReportOnlyDeals.Appearance.Row.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.gridViewReportOnlyDeals.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.gridViewReportOnlyDeals.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewReportOnlyDeals.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewReportOnlyDeals.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Appearance.SelectedRow.Options.UseFont = true;
            this.gridViewReportOnlyDeals.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewReportOnlyDeals.Appearance.TopNewRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewReportOnlyDeals.Appearance.TopNewRow.Options.UseFont = true;
            this.gridViewReportOnlyDeals.Appearance.VertLine.BackColor = System.Drawing.Color.Gray;
            this.gridViewReportOnlyDeals.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewReportOnlyDeals.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMessageNumber,
            this.colSequenceNumber,
            this.colSymbol,
            this.colEnterTime,
            this.colBuySell,
            this.colQty,
            this.colDealPrice,
            this.colUserMember,
            this.colUserDealer,
            this.colClearingMember,
            this.colDealsPrincipal,
            this.colDealsDealer,
            this.colDealsMember,
            this.colType,
            this.colSyvirixSymbol,
            this.colRate,
            this.colReferenceCode,
            this.colSuffixCode,
            this.colPortfolio,
            this.colProfitCentre,
            this.colSubAccount,
            this.colCounterParty,
            this.colAssignSequence,
            this.colOrigin,
            this.colEnterDate,
            this.colTradeDate,
            this.colTradeTime,
            this.colBookingFeeFlag,
            this.colReason,
            this.colPositionRollForwardSequenceNumber,
            this.colPositionRollForwardPrice,
            this.colCapacity,
            this.colFuturePrice,
            this.colReferencePrice,
            this.colPELNETIXAccountNumber,
            this.colSingleLeg,
            this.colAdditionalUserReference,
            this.colStatus,
            this.colAction,
            this.colInstrumentClass,
            this.colInstrumentType,
            this.colSyvirixName});
            this.gridViewReportOnlyDeals.GridControl = this.gridReportOnlyDeals;
            this.gridViewReportOnlyDeals.Name = "gridViewReportOnlyDeals";
            this.gridViewReportOnlyDeals.OptionsBehavior.Editable = false;
            this.gridViewReportOnlyDeals.OptionsDetail.EnableDetailToolTip = true;
            this.gridViewReportOnlyDeals.OptionsFilter.UseNewCustomFilterDialog = true;
            this.gridViewReportOnlyDeals.OptionsPrint.PrintFooter = false;
            this.gridViewReportOnlyDeals.OptionsPrint.PrintGroupFooter = false;
            this.gridViewReportOnlyDeals.OptionsPrint.PrintHorzLines = false;
            this.gridViewReportOnlyDeals.OptionsPrint.PrintVertLines = false;
            this.gridViewReportOnlyDeals.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewReportOnlyDeals.OptionsSelection.MultiSelect = true;
            this.gridViewReportOnlyDeals.OptionsView.ShowAutoFilterRow = true;
            this.gridViewReportOnlyDeals.OptionsView.ShowChildrenInGroupPanel = true;
            this.gridViewReportOnlyDeals.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewReportOnlyDeals.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewReportOnlyDeals.PaintStyleName = "Skin";
            this.gridViewReportOnlyDeals.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCapacity, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewReportOnlyDeals.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewReportOnlyDeals_PopupMenuShowing);
            this.gridViewReportOnlyDeals.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewReportOnlyDeals_MouseDown);
            // 
            // colMessageNumber
            // 
            this.colMessageNumber.FieldName = "MessageNumber";
            this.colMessageNumber.Name = "colMessageNumber";
            // 
            // colSequenceNumber
            // 
            this.colSequenceNumber.FieldName = "SequenceNumber";
            this.colSequenceNumber.Name = "colSequenceNumber";
            this.colSequenceNumber.Visible = true;
            this.colSequenceNumber.VisibleIndex = 12;
            this.colSequenceNumber.Width = 85;
            // 
            // colSymbol
            // 
            this.colSymbol.FieldName = "Symbol";
            this.colSymbol.Name = "colSymbol";
            this.colSymbol.Visible = true;
            this.colSymbol.VisibleIndex = 1;
            this.colSymbol.Width = 73;
            // 
            // colEnterTime
            // 
            this.colEnterTime.FieldName = "EnterTime";
            this.colEnterTime.Name = "colEnterTime";
            this.colEnterTime.Visible = true;
            this.colEnterTime.VisibleIndex = 0;
            this.colEnterTime.Width = 65;
            // 
            // colBuySell
            // 
            this.colBuySell.FieldName = "BuySell";
            this.colBuySell.Name = "colBuySell";
            this.colBuySell.Visible = true;
            this.colBuySell.VisibleIndex = 2;
            this.colBuySell.Width = 53;
            // 
            // colQty
            // 
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.Visible = true;
            this.colQty.VisibleIndex = 3;
            this.colQty.Width = 32;
            // 
            // colDealPrice
            // 
            this.colDealPrice.FieldName = "DealPrice";
            this.colDealPrice.Name = "colDealPrice";
            this.colDealPrice.Visible = true;
            this.colDealPrice.VisibleIndex = 4;
            this.colDealPrice.Width = 62;
            // 
            // colUserMember
            // 
            this.colUserMember.FieldName = "UserMember";
            this.colUserMember.Name = "colUserMember";
            // 
            // colUserDealer
            // 
            this.colUserDealer.FieldName = "UserDealer";
            this.colUserDealer.Name = "colUserDealer";
            // 
            // colClearingMember
            // 
            this.colClearingMember.FieldName = "ClearingMember";
            this.colClearingMember.Name = "colClearingMember";
            this.colClearingMember.Width = 116;
            // 
            // colDealsPrincipal
            // 
            this.colDealsPrincipal.FieldName = "DealsPrincipal";
            this.colDealsPrincipal.Name = "colDealsPrincipal";
            this.colDealsPrincipal.Visible = true;
            this.colDealsPrincipal.VisibleIndex = 5;
            this.colDealsPrincipal.Width = 70;
            // 
            // colDealsDealer
            // 
            this.colDealsDealer.FieldName = "DealsDealer";
            this.colDealsDealer.Name = "colDealsDealer";
            this.colDealsDealer.Visible = true;
            this.colDealsDealer.VisibleIndex = 6;
            this.colDealsDealer.Width = 50;
            // 
            // colDealsMember
            // 
            this.colDealsMember.FieldName = "DealsMember";
            this.colDealsMember.Name = "colDealsMember";
            this.colDealsMember.Visible = true;
            this.colDealsMember.VisibleIndex = 13;
            this.colDealsMember.Width = 78;
            // 
            // colType
            // 
            this.colType.FieldName = "Type";
            this.colType.Name = "colType";
            this.colType.Width = 23;
            // 
            // colSyvirixSymbol
            // 
            this.colSyvirixSymbol.FieldName = "SyvirixSymbol";
            this.colSyvirixSymbol.Name = "colSyvirixSymbol";
            this.colSyvirixSymbol.Width = 23;
            // 
            // colRate
            // 
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.Visible = true;
            this.colRate.VisibleIndex = 15;
            this.colRate.Width = 59;
            // 
            // colReferenceCode
            // 
            this.colReferenceCode.FieldName = "ReferenceCode";
            this.colReferenceCode.Name = "colReferenceCode";
            this.colReferenceCode.Visible = true;
            this.colReferenceCode.VisibleIndex = 7;
            this.colReferenceCode.Width = 45;
            // 
            // colSuffixCode
            // 
            this.colSuffixCode.FieldName = "SuffixCode";
            this.colSuffixCode.Name = "colSuffixCode";
            this.colSuffixCode.Width = 23;
            // 
            // colPortfolio
            // 
            this.colPortfolio.FieldName = "Portfolio";
            this.colPortfolio.Name = "colPortfolio";
            this.colPortfolio.Width = 23;
            // 
            // colProfitCentre
            // 
            this.colProfitCentre.FieldName = "ProfitCentre";
            this.colProfitCentre.Name = "colProfitCentre";
            this.colProfitCentre.Width = 23;
            // 
            // colSubAccount
            // 
            this.colSubAccount.FieldName = "SubAccount";
            this.colSubAccount.Name = "colSubAccount";
            this.colSubAccount.Visible = true;
            this.colSubAccount.VisibleIndex = 9;
            this.colSubAccount.Width = 86;
            // 
            // colCounterParty
            // 
            this.colCounterParty.FieldName = "CounterParty";
            this.colCounterParty.Name = "colCounterParty";
            this.colCounterParty.Visible = true;
            this.colCounterParty.VisibleIndex = 14;
            this.colCounterParty.Width = 63;
            // 
            // colAssignSequence
            // 
            this.colAssignSequence.FieldName = "AssignSequence";
            this.colAssignSequence.Name = "colAssignSequence";
            this.colAssignSequence.Width = 23;
            // 
            // colOrigin
            // 
            this.colOrigin.FieldName = "Origin";
            this.colOrigin.Name = "colOrigin";
            this.colOrigin.Visible = true;
            this.colOrigin.VisibleIndex = 18;
            this.colOrigin.Width = 76;
            // 
            // colEnterDate
            // 
            this.colEnterDate.FieldName = "EnterDate";
            this.colEnterDate.Name = "colEnterDate";
            this.colEnterDate.Width = 23;
            // 
            // colTradeDate
            // 
            this.colTradeDate.FieldName = "TradeDate";
            this.colTradeDate.Name = "colTradeDate";
            this.colTradeDate.Width = 23;
            // 
            // colTradeTime
            // 
            this.colTradeTime.FieldName = "TradeTime";
            this.colTradeTime.Name = "colTradeTime";
            this.colTradeTime.Width = 23;
            // 
            // colBookingFeeFlag
            // 
            this.colBookingFeeFlag.FieldName = "BookingFeeFlag";
            this.colBookingFeeFlag.Name = "colBookingFeeFlag";
            this.colBookingFeeFlag.Visible = true;
            this.colBookingFeeFlag.VisibleIndex = 8;
            this.colBookingFeeFlag.Width = 53;
            // 
            // colReason
            // 
            this.colReason.FieldName = "Reason";
            this.colReason.Name = "colReason";
            this.colReason.Visible = true;
            this.colReason.VisibleIndex = 10;
            this.colReason.Width = 58;
            // 
            // colPositionRollForwardSequenceNumber
            // 
            this.colPositionRollForwardSequenceNumber.FieldName = "PositionRollForwardSequenceNumber";
            this.colPositionRollForwardSequenceNumber.Name = "colPositionRollForwardSequenceNumber";
            // 
            // colPositionRollForwardPrice
            // 
            this.colPositionRollForwardPrice.FieldName = "PositionRollForwardPrice";
            this.colPositionRollForwardPrice.Name = "colPositionRollForwardPrice";
            // 
            // colCapacity
            // 
            this.colCapacity.FieldName = "Capacity";
            this.colCapacity.Name = "colCapacity";
            this.colCapacity.Visible = true;
            this.colCapacity.VisibleIndex = 11;
            this.colCapacity.Width = 55;
            // 
            // colFuturePrice
            // 
            this.colFuturePrice.FieldName = "FuturePrice";
            this.colFuturePrice.Name = "colFuturePrice";
            this.colFuturePrice.Visible = true;
            this.colFuturePrice.VisibleIndex = 16;
            this.colFuturePrice.Width = 114;
            // 
            // colReferencePrice
            // 
            this.colReferencePrice.FieldName = "ReferencePrice";
            this.colReferencePrice.Name = "colReferencePrice";
            this.colReferencePrice.Visible = true;
            this.colReferencePrice.VisibleIndex = 17;
            this.colReferencePrice.Width = 147;
            // 
            // colPELNETIXAccountNumber
            // 
            this.colPELNETIXAccountNumber.FieldName = "PELNETIXAccountNumber";
            this.colPELNETIXAccountNumber.Name = "colPELNETIXAccountNumber";
            // 
            // colSingleLeg
            // 
            this.colSingleLeg.FieldName = "SingleLeg";
            this.colSingleLeg.Name = "colSingleLeg";
            this.colSingleLeg.Width = 26;
            // 
            // colAdditionalUserReference
            // 
            this.colAdditionalUserReference.FieldName = "AdditionalUserReference";
            this.colAdditionalUserReference.Name = "colAdditionalUserReference";
            this.colAdditionalUserReference.Width = 23;
            // 
            // colStatus
            // 
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.Width = 23;
            // 
            // colAction
            // 
            this.colAction.FieldName = "Action";
            this.colAction.Name = "colAction";
            // 
            // colInstrumentClass
            // 
            this.colInstrumentClass.FieldName = "InstrumentClass";
            this.colInstrumentClass.Name = "colInstrumentClass";
            this.colInstrumentClass.Width = 117;
            // 
            // colInstrumentType
            // 
            this.colInstrumentType.FieldName = "InstrumentType";
            this.colInstrumentType.Name = "colInstrumentType";
            this.colInstrumentType.Width = 23;
            // 
            // colSyvirixName
            // 
            this.colSyvirixName.FieldName = "SyvirixName";
            this.colSyvirixName.Name = "colSyvirixName";
            this.colSyvirixName.Width = 125;
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoHeight = false;
            this.buttonCancel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "Cancel Order", null, null, false)});
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.ReadOnly = true;
            this.buttonCancel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // buttonBlank
            // 
            this.buttonBlank.AutoHeight = false;
            this.buttonBlank.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "", null, null, false)});
            this.buttonBlank.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonBlank.Name = "buttonBlank";
            this.buttonBlank.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // progressFill
            // 
            this.progressFill.EndColor = System.Drawing.Color.Purple;
            this.progressFill.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.progressFill.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressFill.Name = "progressFill";
            this.progressFill.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            this.progressFill.ShowTitle = true;
            this.progressFill.StartColor = System.Drawing.Color.Purple;
            // 
            // buttonEdit
            // 
            this.buttonEdit.AutoHeight = false;
            this.buttonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.pencil, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "Edit Order", null, null, false)});
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // buttonAccept
            // 
            this.buttonAccept.AutoHeight = false;
            this.buttonAccept.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.accept, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, "Send Edit Order", null, null, false)});
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiAddDealsAccount,
            this.bbiAssignDeal,
            this.bbiAddDealsSelected});
            this.barManager1.MaxItemId = 4;
            // 
            // bbiAddDealsAccount
            // 
            this.bbiAddDealsAccount.Border = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbiAddDealsAccount.Caption = "Add Deals for Account";
            this.bbiAddDealsAccount.Description = "Add Deals for Account";
            this.bbiAddDealsAccount.Glyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_edit;
            this.bbiAddDealsAccount.Hint = "Add Deals for Selected Account";
            this.bbiAddDealsAccount.Id = 0;
            this.bbiAddDealsAccount.LargeGlyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_edit;
            this.bbiAddDealsAccount.Name = "bbiAddDealsAccount";
            this.bbiAddDealsAccount.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiAddDealsAccount.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            toolTipTitleItem7.Appearance.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_edit;
            toolTipTitleItem7.Appearance.Options.UseImage = true;
            toolTipTitleItem7.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_edit;
            toolTipTitleItem7.Text = "Add Deals";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Add all Deals by selecting a deal for an account, and then clicking on this button" +
                " will add all deals for the selected deals account.";
            superToolTip4.Items.Add(toolTipTitleItem7);
            superToolTip4.Items.Add(toolTipItem8);
            this.bbiAddDealsAccount.SuperTip = superToolTip4;
            this.bbiAddDealsAccount.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddDealsAccount_ItemClick);
            // 
            // bbiAddDealsSelected
            // 
            this.bbiAddDealsSelected.Border = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbiAddDealsSelected.Caption = "Add Selected Deals";
            this.bbiAddDealsSelected.Description = "Add Selected Deals";
            this.bbiAddDealsSelected.Glyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.style_edit;
            this.bbiAddDealsSelected.Hint = "Add all Selected Deals";
            this.bbiAddDealsSelected.Id = 2;
            this.bbiAddDealsSelected.LargeGlyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.style_edit;
            this.bbiAddDealsSelected.Name = "bbiAddDealsSelected";
            this.bbiAddDealsSelected.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem9.Appearance.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.style_edit;
            toolTipTitleItem9.Appearance.Options.UseImage = true;
            toolTipTitleItem9.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.style_edit;
            toolTipTitleItem9.Text = "Add Deals";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Add Selected Deals by holding Ctrl key and selecting more than one, or by holding" +
                " Shift key and selecting more than one";
            superToolTip5.Items.Add(toolTipTitleItem9);
            superToolTip5.Items.Add(toolTipItem10);
            this.bbiAddDealsSelected.SuperTip = superToolTip5;
            this.bbiAddDealsSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddDealsSelected_ItemClick);
            // 
            // bbiAssignDeal
            // 
            this.bbiAssignDeal.Border = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbiAssignDeal.Caption = "Assign Deal";
            this.bbiAssignDeal.Description = "Assign Deal";
            this.bbiAssignDeal.Glyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_suit;
            this.bbiAssignDeal.Hint = "Assign Deal to another Account";
            this.bbiAssignDeal.Id = 1;
            this.bbiAssignDeal.LargeGlyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_suit;
            this.bbiAssignDeal.Name = "bbiAssignDeal";
            this.bbiAssignDeal.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem11.Appearance.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_suit;
            toolTipTitleItem11.Appearance.Options.UseImage = true;
            toolTipTitleItem11.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_suit;
            toolTipTitleItem11.Text = "Assign Deal";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Assign Deal to another Account";
            superToolTip6.Items.Add(toolTipTitleItem11);
            superToolTip6.Items.Add(toolTipItem12);
            this.bbiAssignDeal.SuperTip = superToolTip6;
            this.bbiAssignDeal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAssignDeal_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1156, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 431);
            this.barDockControlBottom.Size = new System.Drawing.Size(1156, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 431);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1156, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 431);
            // 
            // ReportOnlyDeals
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridReportOnlyDeals);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ReportOnlyDeals";
            this.Size = new System.Drawing.Size(1156, 431);
            ((System.ComponentModel.ISupportInitialize)(this.gridReportOnlyDeals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportOnlyDealBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReportOnlyDeals)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBlank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressFill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAccept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private DevExpress.XtraGrid.GridControl gridReportOnlyDeals;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewReportOnlyDeals;
        private System.Windows.Forms.BindingSource reportOnlyDealBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colMessageNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colSequenceNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colEnterTime;
        private DevExpress.XtraGrid.Columns.GridColumn colUserMember;
        private DevExpress.XtraGrid.Columns.GridColumn colUserDealer;
        private DevExpress.XtraGrid.Columns.GridColumn colClearingMember;
        private DevExpress.XtraGrid.Columns.GridColumn colDealsMember;
        private DevExpress.XtraGrid.Columns.GridColumn colDealsDealer;
        private DevExpress.XtraGrid.Columns.GridColumn colDealsPrincipal;
        private DevExpress.XtraGrid.Columns.GridColumn colBuySell;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSyvirixSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colReferenceCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSuffixCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPortfolio;
        private DevExpress.XtraGrid.Columns.GridColumn colProfitCentre;
        private DevExpress.XtraGrid.Columns.GridColumn colSubAccount;
        private DevExpress.XtraGrid.Columns.GridColumn colCounterParty;
        private DevExpress.XtraGrid.Columns.GridColumn colAssignSequence;
        private DevExpress.XtraGrid.Columns.GridColumn colOrigin;
        private DevExpress.XtraGrid.Columns.GridColumn colEnterDate;
        private DevExpress.XtraGrid.Columns.GridColumn colTradeDate;
        private DevExpress.XtraGrid.Columns.GridColumn colTradeTime;
        private DevExpress.XtraGrid.Columns.GridColumn colBookingFeeFlag;
        private DevExpress.XtraGrid.Columns.GridColumn colReason;
        private DevExpress.XtraGrid.Columns.GridColumn colDealPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPositionRollForwardSequenceNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colPositionRollForwardPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colCapacity;
        private DevExpress.XtraGrid.Columns.GridColumn colFuturePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colReferencePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPELNETIXAccountNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colSingleLeg;
        private DevExpress.XtraGrid.Columns.GridColumn colAdditionalUserReference;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colAction;
        private DevExpress.XtraGrid.Columns.GridColumn colInstrumentClass;
        private DevExpress.XtraGrid.Columns.GridColumn colInstrumentType;
        private DevExpress.XtraGrid.Columns.GridColumn colSymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colSyvirixName;

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonCancel;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonBlank;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressFill;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonAccept;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem bbiAddDealsAccount;
        private DevExpress.XtraBars.BarButtonItem bbiAddDealsSelected;
        private DevExpress.XtraBars.BarButtonItem bbiAssignDeal;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

    }
}
