namespace Alvero.Trader.UserControls.QuotesTrading
{
    partial class Positions
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridPositions = new DevExpress.XtraGrid.GridControl();
            this.gridViewPositions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonCancel = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.buttonBlank = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.progressFill = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.buttonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.buttonAccept = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPositions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBlank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressFill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAccept)).BeginInit();
            this.SuspendLayout();
            // 
            // gridPositions
            // 
            this.gridPositions.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // gridPositions.EmbeddedNavigator
            // 
            this.gridPositions.EmbeddedNavigator.Name = "";
            this.gridPositions.Location = new System.Drawing.Point(0, 0);
            this.gridPositions.MainView = this.gridViewPositions;
            this.gridPositions.Name = "gridPositions";
            this.gridPositions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonCancel,
            this.buttonBlank,
            this.progressFill,
            this.buttonEdit,
            this.buttonAccept});
            this.gridPositions.Size = new System.Drawing.Size(629, 328);
            this.gridPositions.TabIndex = 1;
            this.gridPositions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPositions});
            
            this.gridPositions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_KeyDown);
            // 
            // gridViewPositions
            // 
            this.gridViewPositions.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Gray;
            this.gridViewPositions.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridViewPositions.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gridViewPositions.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Blue;
            this.gridViewPositions.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewPositions.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.gridViewPositions.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridViewPositions.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridViewPositions.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.gridViewPositions.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewPositions.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewPositions.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
            this.gridViewPositions.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridViewPositions.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewPositions.Appearance.FilterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewPositions.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.gridViewPositions.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewPositions.Appearance.FocusedCell.Options.UseFont = true;
            this.gridViewPositions.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.gridViewPositions.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.gridViewPositions.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewPositions.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.FocusedRow.Options.UseFont = true;
            this.gridViewPositions.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.FooterPanel.BackColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.FooterPanel.BorderColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewPositions.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewPositions.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewPositions.Appearance.FooterPanel.Options.UseFont = true;
            this.gridViewPositions.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.GroupButton.BackColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.GroupButton.BorderColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.gridViewPositions.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewPositions.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.GroupFooter.BackColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.GroupFooter.BorderColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.GroupFooter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewPositions.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.gridViewPositions.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewPositions.Appearance.GroupFooter.Options.UseFont = true;
            this.gridViewPositions.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.GroupPanel.BackColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewPositions.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewPositions.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.GroupPanel.Options.UseFont = true;
            this.gridViewPositions.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.GroupRow.BackColor = System.Drawing.Color.Gray;
            this.gridViewPositions.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewPositions.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewPositions.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewPositions.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewPositions.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewPositions.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewPositions.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewPositions.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
            this.gridViewPositions.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewPositions.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.gridViewPositions.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gridViewPositions.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.HorzLine.BackColor = System.Drawing.Color.Gray;
            this.gridViewPositions.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.gridViewPositions.Appearance.Preview.BackColor2 = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.Preview.ForeColor = System.Drawing.Color.Black;
            this.gridViewPositions.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewPositions.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.gridViewPositions.Appearance.Row.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.Row.Options.UseFont = true;
            this.gridViewPositions.Appearance.Row.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
            this.gridViewPositions.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            this.gridViewPositions.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewPositions.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewPositions.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewPositions.Appearance.SelectedRow.Options.UseFont = true;
            this.gridViewPositions.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewPositions.Appearance.TopNewRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewPositions.Appearance.TopNewRow.Options.UseFont = true;
            this.gridViewPositions.Appearance.VertLine.BackColor = System.Drawing.Color.Gray;
            this.gridViewPositions.Appearance.VertLine.Options.UseBackColor = true;
            
            this.gridViewPositions.GridControl = this.gridPositions;
            this.gridViewPositions.Name = "gridViewPositions";
            this.gridViewPositions.OptionsBehavior.Editable = false;
            this.gridViewPositions.OptionsDetail.EnableDetailToolTip = true;
            this.gridViewPositions.OptionsFilter.UseNewCustomFilterDialog = true;
            this.gridViewPositions.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewPositions.OptionsView.ShowAutoFilterRow = true;
            this.gridViewPositions.OptionsView.ShowChildrenInGroupPanel = true;
            this.gridViewPositions.OptionsView.ShowHorzLines = false;
            this.gridViewPositions.OptionsView.ShowVertLines = false;
            this.gridViewPositions.PaintStyleName = "Skin";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoHeight = false;
            this.buttonCancel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Cancel Order")});
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.ReadOnly = true;
            this.buttonCancel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

            this.buttonBlank.AutoHeight = false;
            this.buttonBlank.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, false, false, DevExpress.Utils.HorzAlignment.Center, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel)});
            this.buttonBlank.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buttonBlank.Name = "buttonBlank";
            this.buttonBlank.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // progressFill
            // 
            this.progressFill.EndColor = System.Drawing.Color.Purple;
            this.progressFill.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.progressFill.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressFill.Name = "progressFill";
            this.progressFill.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.progressFill.ShowTitle = true;
            this.progressFill.StartColor = System.Drawing.Color.Purple;
            // 
            // buttonEdit
            // 
            this.buttonEdit.AutoHeight = false;
            this.buttonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.pencil, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Edit Order")});
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // buttonAccept
            // 
            this.buttonAccept.AutoHeight = false;
            this.buttonAccept.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.accept, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Send Edit Order")});
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridPositions);

            this.Name = "Positions";
            this.Size = new System.Drawing.Size(629, 328);
            ((System.ComponentModel.ISupportInitialize)(this.gridPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPositions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBlank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressFill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAccept)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridPositions;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPositions;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonCancel;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonBlank;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressFill;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonAccept;
    }
}
