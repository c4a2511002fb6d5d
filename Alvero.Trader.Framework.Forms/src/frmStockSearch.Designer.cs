namespace Alvero.Trader.Framework.Forms
{
    partial class frmStockSearch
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
            this.stockSearch1 = new Alvero.Trader.Framework.Controls.StockSearchControl();
            this.SuspendLayout();
            // 
            // stockSearch1
            // 
            this.stockSearch1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stockSearch1.Location = new System.Drawing.Point(0, 0);
            this.stockSearch1.Name = "stockSearch1";
            this.stockSearch1.Size = new System.Drawing.Size(635, 212);
            this.stockSearch1.TabIndex = 0;
            this.stockSearch1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.stockSearch1_KeyDown);
            // 
            // frmStockSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 212);
            this.Controls.Add(this.stockSearch1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStockSearch";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Find Instrument ...";
            this.ResumeLayout(false);
        }

        private Alvero.Trader.Framework.Controls.StockSearchControl stockSearch1;
    }
}
