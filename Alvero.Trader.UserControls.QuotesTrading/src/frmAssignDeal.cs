/*
 * Dialog prefilled with the deal's last quantity and price. On Assign it passes the typed account,
 * sub-account, quantity and price to FuturesAccountManager.AssignDeal and closes; if that throws,
 * it shows the message and stays open for correction.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// Assigns a deal (or part of it) to another account through FuturesAccountManager.
    /// </summary>
    public class frmAssignDeal : XtraForm
    {
        private TextEdit tbAccount;
        private TextEdit tbSubAccount;
        private SpinEdit spinQty;
        private SpinEdit spinPrice;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private ExecutionReport deal;

        public frmAssignDeal(ExecutionReport deal)
        {
            // Runs first so the spin editors exist, with their 1,000,000,000 maximum, before the
            // deal values are loaded into them.
            InitializeComponent();
            this.deal = deal;
            Text = "Assign Deal : " + deal.Symbol;
            spinQty.Value = deal.LastQty;
            spinPrice.Value = (decimal)deal.LastPrice;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // (int) truncates the decimal quantity, so 12.7 is sent as 12.
                FuturesAccountManager.AssignDeal(deal, tbAccount.Text, (int)spinQty.Value, (double)spinPrice.Value, tbSubAccount.Text);
                Close();
            }
            catch (Exception ex)
            {
                // Close is skipped on failure, so the entered values are kept for another try.
                XtraMessageBox.Show(this, ex.Message, "Assign Deal", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.tbAccount = new TextEdit();
            this.tbSubAccount = new TextEdit();
            this.spinQty = new SpinEdit();
            this.spinPrice = new SpinEdit();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.tbAccount.Location = new System.Drawing.Point(12, 12);
            this.tbAccount.Name = "tbAccount";
            this.tbSubAccount.Location = new System.Drawing.Point(12, 38);
            this.tbSubAccount.Name = "tbSubAccount";
            this.spinQty.Location = new System.Drawing.Point(12, 64);
            this.spinQty.Name = "spinQty";
            this.spinQty.Properties.MaxValue = 1000000000M;
            this.spinPrice.Location = new System.Drawing.Point(12, 90);
            this.spinPrice.Name = "spinPrice";
            this.spinPrice.Properties.MaxValue = 1000000000M;
            this.btnOK.Location = new System.Drawing.Point(12, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "Assign";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new System.Drawing.Point(100, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(200, 155);
            this.Controls.Add(this.tbAccount);
            this.Controls.Add(this.tbSubAccount);
            this.Controls.Add(this.spinQty);
            this.Controls.Add(this.spinPrice);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmAssignDeal";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Assign Deal";
            this.ResumeLayout(false);
        }
    }
}
