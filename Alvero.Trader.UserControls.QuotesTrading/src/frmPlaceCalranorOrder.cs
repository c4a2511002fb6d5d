/*
 * Hosts one order-entry panel filling a sizable tool window that is kept off the taskbar, switched
 * to the Calranor flavour once designer setup is done. Callers may pick the panel's tab by asset
 * class and subclass, and may prefill symbol, price and quantity through Init. The form closes
 * itself when the panel reports a placed order.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Alvero.Trader.Data;
using Alvero.Trader.Shared;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    public class frmPlaceCalranorOrder : XtraForm
    {
        #region #Private Fields and Properties

        private OrderEntryControl orderEntryControl1;
        private IContainer components = null;

        #endregion

        #region #Constructors

        public frmPlaceCalranorOrder()
        {
            InitializeComponent();
            orderEntryControl1.IniUserControl();
            // InitializeComponent sets the Dioptra flavour, so Calranor is assigned here, after
            // IniUserControl, to override it.
            orderEntryControl1.ApplicationFlavour = AppFlavour.Calranor;
            // Through this handler, one placed order ends the form's session.
            orderEntryControl1.OrderPlaced += orderEntryControl1_OrderPlaced;

        }

        public frmPlaceCalranorOrder(AssetClass ac, AssetSubClass asc)
            : this()
        {
            // Runs after the parameterless constructor, so the panel is already initialized and in
            // Calranor mode.
            orderEntryControl1.SetTabPageFocus(ac, asc);
        }
        #endregion

        #region #Public methods

        void orderEntryControl1_OrderPlaced(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Passes values straight to the panel, so any checks on them happen there.
        /// </summary>
        public void Init(string symbol, double price, int qty)
        {
            orderEntryControl1.Init(symbol, price, qty);
        }
        #endregion

        #region #Private methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the flavour to Dioptra, so the constructor must assign Calranor afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.orderEntryControl1 = new Alvero.Trader.UserControls.QuotesTrading.OrderEntryControl();
            this.SuspendLayout();
            //
            // orderEntryControl1
            //
            this.orderEntryControl1.ApplicationFlavour = Alvero.Trader.Shared.AppFlavour.Dioptra;
            this.orderEntryControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderEntryControl1.ID = "92026501-b798-4a67-a2cb-6677454081ff";
            this.orderEntryControl1.Location = new System.Drawing.Point(0, 0);
            this.orderEntryControl1.Name = "orderEntryControl1";
            this.orderEntryControl1.Size = new System.Drawing.Size(701, 410);
            this.orderEntryControl1.TabIndex = 0;
            this.orderEntryControl1.Title = null;
            //
            // frmPlaceCalranorOrder
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 410);
            this.Controls.Add(this.orderEntryControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmPlaceCalranorOrder";
            this.ShowInTaskbar = false;
            this.Text = "Place Order";
            this.ResumeLayout(false);
        }

        #endregion
    }


}
