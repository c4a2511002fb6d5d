namespace Alvero.Trader.Framework.Forms
{
    partial class frmSymbolSearcher
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.luSymbolSearch = new DevExpress.XtraEditors.LookUpEdit();
            this.btnAddSymbol = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.luSymbolSearch.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // luSymbolSearch
            // 
            this.luSymbolSearch.Location = new System.Drawing.Point(12, 12);
            this.luSymbolSearch.Name = "luSymbolSearch";
            this.luSymbolSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luSymbolSearch.Properties.NullText = "Start Typing To Search ...";
            this.luSymbolSearch.Size = new System.Drawing.Size(275, 20);
            this.luSymbolSearch.TabIndex = 0;
            // 
            // btnAddSymbol
            // 
            this.btnAddSymbol.Location = new System.Drawing.Point(293, 12);
            this.btnAddSymbol.Name = "btnAddSymbol";
            this.btnAddSymbol.Size = new System.Drawing.Size(59, 20);
            this.btnAddSymbol.TabIndex = 1;
            this.btnAddSymbol.Text = "Add";
            this.btnAddSymbol.Click += new System.EventHandler(this.btnAddSymbol_Click);
            // 
            // frmSymbolSearcher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 45);
            this.Controls.Add(this.btnAddSymbol);
            this.Controls.Add(this.luSymbolSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSymbolSearcher";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Symbol Searcher";
            ((System.ComponentModel.ISupportInitialize)(this.luSymbolSearch.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LookUpEdit luSymbolSearch;
        private DevExpress.XtraEditors.SimpleButton btnAddSymbol;
    }
}
