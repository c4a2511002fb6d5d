/*
 * A small fixed-size dialog built entirely in code, with a prompt label, a text box and OK and
 * Cancel buttons; the entered text goes out through the OnNameChange event rather than a property.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Alvero.Trader.Shared.WinForm.Controls
{
    /// <summary>
    /// Asks for one line of text. OK raises OnNameChange with the text as sender and closes.
    /// </summary>
    public class CntrlInputFrm : XtraForm
    {
        private TextEdit teInput;

        public event EventHandler OnNameChange;

        public CntrlInputFrm(string title, string prompt)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 90);
            LabelControl lblPrompt = new LabelControl();
            lblPrompt.Text = prompt;
            lblPrompt.Location = new Point(10, 10);
            teInput = new TextEdit();
            teInput.Location = new Point(10, 30);
            teInput.Width = 280;
            SimpleButton btnOk = new SimpleButton();
            btnOk.Text = "OK";
            btnOk.Location = new Point(134, 58);
            btnOk.Click += new EventHandler(btnOk_Click);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(215, 58);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblPrompt, teInput, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input leaves the dialog open with no event raised; pressing
            // Enter also lands here through AcceptButton.
            if (teInput.Text.Trim().Length == 0)
                return;
            // Handlers receive the trimmed text as the sender argument, so they must cast sender
            // to string; for example, "  Main " arrives as "Main".
            if (OnNameChange != null)
                OnNameChange(teInput.Text.Trim(), EventArgs.Empty);
            // Setting DialogResult makes ShowDialog return OK. Cancel or Escape instead returns
            // Cancel without raising the event.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
