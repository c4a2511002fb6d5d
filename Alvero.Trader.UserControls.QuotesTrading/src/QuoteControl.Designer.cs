using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Card;
namespace Alvero.Trader.UserControls.QuotesTrading
{
    partial class QuoteControl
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
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridQuotes = new DevExpress.XtraGrid.GridControl();
            this.gridviewQuotes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnOneClickOrderBuy = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.btnOneClickOrderSell = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridQuotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewQuotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOneClickOrderBuy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOneClickOrderSell)).BeginInit();
            this.SuspendLayout();
            // 
            // gridQuotes
            // 
            this.gridQuotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridQuotes.Location = new System.Drawing.Point(0, 0);
            this.gridQuotes.MainView = this.gridviewQuotes;
            this.gridQuotes.Name = "gridQuotes";
            this.gridQuotes.Padding = new System.Windows.Forms.Padding(0, 0, 0, 80);
            this.gridQuotes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.btnOneClickOrderBuy,
            this.btnOneClickOrderSell});
            this.gridQuotes.Size = new System.Drawing.Size(655, 398);
            this.gridQuotes.TabIndex = 1;
            this.gridQuotes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridviewQuotes});
            this.gridQuotes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridQuotes_KeyDown);
            this.gridQuotes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridQuotes_MouseDown);
            this.gridQuotes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridQuotes_MouseMove);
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
            this.gridviewQuotes.OptionsCustomization.AllowFilter = true;
            this.gridviewQuotes.OptionsDetail.ShowDetailTabs = false;
            this.gridviewQuotes.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridviewQuotes.OptionsFilter.AllowMRUFilterList = false;
            this.gridviewQuotes.OptionsSelection.InvertSelection = true;
            this.gridviewQuotes.OptionsView.ShowAutoFilterRow = true;
            this.gridviewQuotes.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewQuotes.OptionsView.ShowIndicator = false;
            this.gridviewQuotes.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewQuotes.PaintStyleName = "Skin";
            this.gridviewQuotes.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridviewQuotes_CustomDrawColumnHeader);
            this.gridviewQuotes.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridviewQuotes_RowCellStyle);
            this.gridviewQuotes.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridviewQuotes_PopupMenuShowing);
            this.gridviewQuotes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridviewQuotes_MouseDown);
            this.gridviewQuotes.DoubleClick += new System.EventHandler(this.gridviewQuotes_DoubleClick);
            this.gridviewQuotes.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.gridviewQuotes_MasterRowExpanded);
            // 
            // btnOneClickOrderBuy
            // 
            this.btnOneClickOrderBuy.Name = "btnOneClickOrderBuy";
            this.btnOneClickOrderBuy.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnOneClickOrderBuy_Click);
            // 
            // btnOneClickOrderSell
            // 
            this.btnOneClickOrderSell.Name = "btnOneClickOrderSell";
            this.btnOneClickOrderSell.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnOneClickOrderSell_Click);
            // 
            // QuoteControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridQuotes);
            this.Name = "QuoteControl";
            this.Size = new System.Drawing.Size(655, 398);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.QuoteControl_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.QuoteControl_DragEnter);
            this.DragLeave += new System.EventHandler(this.QuoteControl_DragLeave);
            ((System.ComponentModel.ISupportInitialize)(this.gridQuotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewQuotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOneClickOrderBuy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOneClickOrderSell)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraGrid.GridControl gridQuotes;
        private DevExpress.XtraGrid.Views.Grid.GridView gridviewQuotes;
        private RepositoryItemButtonEdit btnOneClickOrderBuy;
        private RepositoryItemButtonEdit btnOneClickOrderSell;
        
    }
}
