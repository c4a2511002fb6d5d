using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// Replaces an open order's quantity, price and trigger price through OrderManager.
    /// </summary>
    public class frmEditOrder : XtraForm
    {
        private LabelControl lblOrder;
        private SpinEdit spinQty;
        private SpinEdit spinPrice;
        private SpinEdit spinTrigger;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private string id;

        public frmEditOrder(string id, string account, string symbol, int qty, double price, Side side, double trigger)
        {
            InitializeComponent();
            this.id = id;
            lblOrder.Text = side + " " + symbol + " : " + account;
            spinQty.Value = qty;
            spinPrice.Value = (decimal)price;
            spinTrigger.Value = (decimal)trigger;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                OrderManager.SendReplaceOrder(id, (int)spinQty.Value, (double)spinPrice.Value, (double)spinTrigger.Value);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblOrder = new LabelControl();
            this.spinQty = new SpinEdit();
            this.spinPrice = new SpinEdit();
            this.spinTrigger = new SpinEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblOrder.Location = new System.Drawing.Point(12, 12);
            this.lblOrder.Name = "lblOrder";
            this.spinQty.Location = new System.Drawing.Point(12, 38);
            this.spinQty.Name = "spinQty";
            this.spinQty.Properties.MaxValue = 1000000000M;
            this.spinPrice.Location = new System.Drawing.Point(12, 64);
            this.spinPrice.Name = "spinPrice";
            this.spinPrice.Properties.MaxValue = 1000000000M;
            this.spinTrigger.Location = new System.Drawing.Point(12, 90);
            this.spinTrigger.Name = "spinTrigger";
            this.spinTrigger.Properties.MaxValue = 1000000000M;
            this.btnOK.Location = new System.Drawing.Point(12, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(100, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(200, 155);
            this.Controls.Add(this.lblOrder);
            this.Controls.Add(this.spinQty);
            this.Controls.Add(this.spinPrice);
            this.Controls.Add(this.spinTrigger);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmEditOrder";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Order";
            this.ResumeLayout(false);
        }
    }
}
