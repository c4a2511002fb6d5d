/*
 * Builds a fixed-size dialog in code, filling three numeric editors from the order's current
 * values and placing each caption and editor with AddRow. When Send is pressed, ok_Click passes
 * the order id and the edited values to OrderManager.SendReplaceOrder. The dialog closes only if
 * that call returns; on an exception it shows the message and stays open so the values can be
 * corrected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Alvero.Trader.Data;

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// Edits an open order's quantity, price and trigger price and sends them as a replace request.
    /// CancelReplaceOrder is raised when the form closes, sent or not.
    /// </summary>
    public class frmEditOrder : Form
    {
        private readonly string orderID;
        private readonly NumericUpDown nudQty = new NumericUpDown { Name = "nudQty", Maximum = int.MaxValue, Location = new Point(110, 62), Width = 150 };
        private readonly NumericUpDown nudPrice = new NumericUpDown { Name = "nudPrice", Maximum = decimal.MaxValue, Minimum = decimal.MinValue, DecimalPlaces = 4, Location = new Point(110, 90), Width = 150 };
        private readonly NumericUpDown nudTrigger = new NumericUpDown { Name = "nudTrigger", Maximum = decimal.MaxValue, Minimum = decimal.MinValue, DecimalPlaces = 4, Location = new Point(110, 118), Width = 150 };

        public event EventHandler CancelReplaceOrder;

        public frmEditOrder(string id, string account, string symbol, int qty, double price, Side side, double trigger)
        {
            orderID = id;
            Text = "Edit Order " + id;
            ClientSize = new Size(280, 185);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            // NumericUpDown throws if Value falls outside Minimum and Maximum, so a negative qty
            // fails here, because nudQty keeps its default Minimum of 0.
            nudQty.Value = qty;
            nudPrice.Value = (decimal)price;
            nudTrigger.Value = (decimal)trigger;
            AddRow("Account", 6, new Label { Text = account, AutoSize = true });
            // This row's caption shows side and symbol, for example "Buy ABC", with an empty label
            // beside it.
            AddRow(side + " " + symbol, 34, new Label { Text = "", AutoSize = true });
            AddRow("Quantity", 62, nudQty);
            AddRow("Price", 90, nudPrice);
            AddRow("Trigger", 118, nudTrigger);
            Button ok = new Button { Name = "btnOK", Text = "Send", Location = new Point(104, 150) };
            Button cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(185, 150) };
            ok.Click += new EventHandler(ok_Click);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosed += (s, e) => CancelReplaceOrder?.Invoke(this, EventArgs.Empty);
        }

        private void AddRow(string caption, int y, Control editor)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(8, y + 2), AutoSize = true });
            // Editors built with a Location keep it; the labels passed from the constructor have
            // an empty location and are placed beside their caption, e.g. the "Account" row at y 6
            // puts its value at (110, 8).
            if (editor.Location.IsEmpty) editor.Location = new Point(110, y + 2);
            Controls.Add(editor);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            try
            {
                // The decimal values are cast back to the types the constructor took, so the
                // quantity loses any fraction and prices go back to double.
                OrderManager.SendReplaceOrder(orderID, (int)nudQty.Value, (double)nudPrice.Value, (double)nudTrigger.Value);
                // Setting DialogResult closes the dialog, which then raises CancelReplaceOrder.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Edit Order", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
