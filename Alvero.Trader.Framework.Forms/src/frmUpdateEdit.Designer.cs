namespace Alvero.Trader.Framework.Forms
{
    partial class frmUpdateEdit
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
            this.gcUpdate = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gcUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gcUpdate
            // 
            this.gcUpdate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcUpdate.EmbeddedNavigator.Name = "";
            this.gcUpdate.Location = new System.Drawing.Point(0, 0);
            this.gcUpdate.MainView = this.gridView1;
            this.gcUpdate.Name = "gcUpdate";
            this.gcUpdate.Size = new System.Drawing.Size(482, 402);
            this.gcUpdate.TabIndex = 1;
            this.gcUpdate.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gcUpdate;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            // 
            // frmUpdateEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 402);
            this.Controls.Add(this.gcUpdate);
            this.Name = "frmUpdateEdit";
            this.Text = "frmUpdateEdit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmUpdateEdit_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gcUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gcUpdate;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
