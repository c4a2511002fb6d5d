/*
 * Builds a small fixed dialog with one text box and an OK button, which Enter also triggers
 * through AcceptButton. The typed text goes to OnNameChange as it is, untrimmed and possibly
 * empty, before the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Alvero.Trader.Framework.Forms
{
    /// <summary>
    /// Asks for a name; OK raises OnNameChange with the text as sender and closes.
    /// </summary>
    public class Input : XtraForm
    {
        private TextEdit teName;

        public event InputFormEventDelegate OnNameChange;

        public Input()
        {
            Text = "Enter Name";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 70);
            teName = new TextEdit();
            teName.Location = new Point(10, 10);
            teName.Width = 280;
            SimpleButton btnOk = new SimpleButton();
            btnOk.Text = "OK";
            btnOk.Location = new Point(215, 38);
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.Add(teName);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Handlers run before Close, so the form is still open while they run.
            if (OnNameChange != null)
                OnNameChange(teName.Text);
            // This is what ShowDialog returns to the caller.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
