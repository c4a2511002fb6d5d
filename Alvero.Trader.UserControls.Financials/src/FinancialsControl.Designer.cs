namespace Alvero.Trader.UserControls.Financials
{
    partial class FinancialsControl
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            Alvero.Trader.Managers.FinancialsManager.UpdateFinished -= FinancialsManager_UpdateFinished;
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
            this.fieldFinancialYear = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldYearEndMonth = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldLineItem = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldShortName = new DevExpress.XtraPivotGrid.PivotGridField();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.cbPubFinancials = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pivotGridControl1 = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.financialsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.fieldCompanyShortName = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldDescription = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldFinancialData = new DevExpress.XtraPivotGrid.PivotGridField();
            this.fieldSymbol = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridField1 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.chCompareMode = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.cbPubFinancials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.financialsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCompareMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // fieldFinancialYear
            // 
            this.fieldFinancialYear.AreaIndex = 2;
            this.fieldFinancialYear.Caption = "Financial Year";
            this.fieldFinancialYear.FieldName = "FinancialYear";
            this.fieldFinancialYear.Name = "fieldFinancialYear";
            this.fieldFinancialYear.Options.ShowGrandTotal = false;
            this.fieldFinancialYear.ToolTips.HeaderText = null;
            this.fieldFinancialYear.ToolTips.ValueText = null;
            this.fieldFinancialYear.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
            // 
            // fieldYearEndMonth
            // 
            this.fieldYearEndMonth.AreaIndex = 1;
            this.fieldYearEndMonth.FieldName = "YearEndMonth";
            this.fieldYearEndMonth.Name = "fieldYearEndMonth";
            this.fieldYearEndMonth.ToolTips.HeaderText = null;
            this.fieldYearEndMonth.ToolTips.ValueText = null;
            // 
            // fieldLineItem
            // 
            this.fieldLineItem.AreaIndex = 3;
            this.fieldLineItem.FieldName = "LineItem";
            this.fieldLineItem.Name = "fieldLineItem";
            this.fieldLineItem.Options.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.fieldLineItem.ToolTips.HeaderText = null;
            this.fieldLineItem.ToolTips.ValueText = null;
            // 
            // fieldShortName
            // 
            this.fieldShortName.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.RowArea;
            this.fieldShortName.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.fieldShortName.AreaIndex = 0;
            this.fieldShortName.Caption = "Item";
            this.fieldShortName.FieldName = "ShortName";
            this.fieldShortName.Name = "fieldShortName";
            this.fieldShortName.SortBySummaryInfo.Field = this.fieldLineItem;
            this.fieldShortName.SortBySummaryInfo.FieldName = "LineItem";
            this.fieldShortName.SortBySummaryInfo.SummaryType = DevExpress.Data.PivotGrid.PivotSummaryType.Custom;
            this.fieldShortName.SortMode = DevExpress.XtraPivotGrid.PivotSortMode.Custom;
            this.fieldShortName.ToolTips.HeaderText = null;
            this.fieldShortName.ToolTips.ValueText = null;
            // 
            // cbPubFinancials
            // 
            this.cbPubFinancials.Location = new System.Drawing.Point(0, 0);
            this.cbPubFinancials.Name = "cbPubFinancials";
            this.cbPubFinancials.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPubFinancials.Size = new System.Drawing.Size(100, 20);
            this.cbPubFinancials.SelectedValueChanged += new System.EventHandler(this.cbPubFinancials_SelectedValueChanged);
            this.cbPubFinancials.TabIndex = 0;
            // 
            // pivotGridControl1
            // 
            this.pivotGridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pivotGridControl1.DataSource = this.financialsBindingSource;
            this.pivotGridControl1.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.fieldCompanyShortName,
            this.fieldDescription,
            this.fieldFinancialData,
            this.fieldFinancialYear,
            this.fieldLineItem,
            this.fieldShortName,
            this.fieldSymbol,
            this.fieldYearEndMonth,
            this.pivotGridField1});
            this.pivotGridControl1.Location = new System.Drawing.Point(8, 47);
            this.pivotGridControl1.Name = "pivotGridControl1";
            this.pivotGridControl1.OptionsDataField.Area = DevExpress.XtraPivotGrid.PivotDataArea.ColumnArea;
            this.pivotGridControl1.Size = new System.Drawing.Size(539, 330);
            this.pivotGridControl1.TabIndex = 4;
            this.pivotGridControl1.CustomUnboundFieldData += new DevExpress.XtraPivotGrid.CustomFieldDataEventHandler(this.pivotGridControl1_CustomUnboundFieldData);
            this.pivotGridControl1.CustomFieldSort += new DevExpress.XtraPivotGrid.PivotGridCustomFieldSortEventHandler(this.pivotGridControl1_CustomFieldSort);
            this.pivotGridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_ProcessGridKey);
            // 
            // financialsBindingSource
            // 
            this.financialsBindingSource.DataSource = typeof(Alvero.Trader.Data.Financial.Financials);
            // 
            // fieldCompanyShortName
            // 
            this.fieldCompanyShortName.AreaIndex = 0;
            this.fieldCompanyShortName.Caption = "Company";
            this.fieldCompanyShortName.FieldName = "CompanyShortName";
            this.fieldCompanyShortName.Name = "fieldCompanyShortName";
            this.fieldCompanyShortName.ToolTips.HeaderText = null;
            this.fieldCompanyShortName.ToolTips.ValueText = null;
            // 
            // fieldDescription
            // 
            this.fieldDescription.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.fieldDescription.AreaIndex = 0;
            this.fieldDescription.Caption = "Type";
            this.fieldDescription.FieldName = "Description";
            this.fieldDescription.Name = "fieldDescription";
            this.fieldDescription.ToolTips.HeaderText = null;
            this.fieldDescription.ToolTips.ValueText = null;
            this.fieldDescription.Visible = false;
            // 
            // fieldFinancialData
            // 
            this.fieldFinancialData.AllowedAreas = DevExpress.XtraPivotGrid.PivotGridAllowedAreas.DataArea;
            this.fieldFinancialData.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.fieldFinancialData.AreaIndex = 0;
            this.fieldFinancialData.CellFormat.FormatString = "#,###.##";
            this.fieldFinancialData.CellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fieldFinancialData.FieldName = "FinancialData";
            this.fieldFinancialData.GrandTotalCellFormat.FormatString = "#,###.##";
            this.fieldFinancialData.GrandTotalCellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fieldFinancialData.Name = "fieldFinancialData";
            this.fieldFinancialData.Options.AllowDrag = DevExpress.Utils.DefaultBoolean.False;
            this.fieldFinancialData.ToolTips.HeaderText = null;
            this.fieldFinancialData.ToolTips.ValueText = null;
            this.fieldFinancialData.TotalCellFormat.FormatString = "#,###.##";
            this.fieldFinancialData.TotalCellFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fieldFinancialData.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
            this.fieldFinancialData.TotalValueFormat.FormatString = "#,###.##";
            this.fieldFinancialData.TotalValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fieldFinancialData.ValueFormat.FormatString = "#,###.##";
            this.fieldFinancialData.ValueFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // 
            // fieldSymbol
            // 
            this.fieldSymbol.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.fieldSymbol.AreaIndex = 1;
            this.fieldSymbol.FieldName = "Symbol";
            this.fieldSymbol.Name = "fieldSymbol";
            this.fieldSymbol.ToolTips.HeaderText = null;
            this.fieldSymbol.ToolTips.ValueText = null;
            // 
            // pivotGridField1
            // 
            this.pivotGridField1.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.pivotGridField1.AreaIndex = 0;
            this.pivotGridField1.FieldName = "Year End";
            this.pivotGridField1.Name = "pivotGridField1";
            this.pivotGridField1.Options.ShowCustomTotals = false;
            this.pivotGridField1.Options.ShowGrandTotal = false;
            this.pivotGridField1.Options.ShowInCustomizationForm = false;
            this.pivotGridField1.Options.ShowTotals = false;
            this.pivotGridField1.Options.ShowValues = false;
            this.pivotGridField1.SortOrder = DevExpress.XtraPivotGrid.PivotSortOrder.Descending;
            this.pivotGridField1.TotalsVisibility = DevExpress.XtraPivotGrid.PivotTotalsVisibility.None;
            this.pivotGridField1.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // chCompareMode
            // 
            this.chCompareMode.Location = new System.Drawing.Point(0, 0);
            this.chCompareMode.Name = "chCompareMode";
            this.chCompareMode.Size = new System.Drawing.Size(75, 14);
            this.chCompareMode.Properties.Caption = "Compare Mode";
            this.chCompareMode.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.splitterItem1,
            this.emptySpaceItem1,
            this.layoutControlItem2,
            this.layoutControlItem3});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(554, 384);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AllowHotTrack = false;
            this.layoutControlItem1.Control = this.pivotGridControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 39);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(550, 341);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(0, 33);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(550, 6);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(414, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(27, 33);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.chCompareMode;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(441, 0);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(109, 33);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(109, 33);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(109, 33);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.cbPubFinancials;
            this.layoutControlItem3.CustomizationFormText = "Published Financials";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(160, 31);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(414, 33);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "Published Financials";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(94, 20);
            // 
            // FinancialsControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.layoutControl1.Controls.AddRange(new System.Windows.Forms.Control[] { this.pivotGridControl1, this.cbPubFinancials, this.chCompareMode });
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.Controls.Add(this.layoutControl1);
            this.Name = "FinancialsControl";
            this.Size = new System.Drawing.Size(554, 384);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FinancialsControl_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FinancialsControl_DragEnter);
            this.DragLeave += new System.EventHandler(this.FinancialsControl_DragLeave);
            ((System.ComponentModel.ISupportInitialize)(this.cbPubFinancials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.financialsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCompareMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraPivotGrid.PivotGridControl pivotGridControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraPivotGrid.PivotGridField fieldCompanyShortName;
        private DevExpress.XtraPivotGrid.PivotGridField fieldDescription;
        private DevExpress.XtraPivotGrid.PivotGridField fieldFinancialData;
        private DevExpress.XtraPivotGrid.PivotGridField fieldFinancialYear;
        private DevExpress.XtraPivotGrid.PivotGridField fieldLineItem;
        private DevExpress.XtraPivotGrid.PivotGridField fieldShortName;
        private DevExpress.XtraPivotGrid.PivotGridField fieldSymbol;
        private DevExpress.XtraPivotGrid.PivotGridField fieldYearEndMonth;
        private DevExpress.XtraEditors.CheckEdit chCompareMode;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.ComboBoxEdit cbPubFinancials;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridField1;
        private System.Windows.Forms.BindingSource financialsBindingSource;
    }
}
