/*
 * Lays out three masked password rows with AddPasswordRow, plus two buttons. Change passes the
 * three texts exactly as typed. Reset passes nothing and runs only after the user confirms. The
 * form compares nothing itself, so checking that the new and confirmed passwords match is left to
 * the onChangeSingleLoginPassw handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Alvero.Trader.Framework.Forms
{
    /// <summary>
    /// Asks for the current, new and confirmed single-login password (Change), or resets it
    /// (Reset); the owner does the work through the two events.
    /// </summary>
    public class frmChangeSingleLoginPassw : XtraForm
    {
        private TextEdit tbCurrent;
        private TextEdit tbNew;
        private TextEdit tbConfirm;

        public event ChangeSingleLoginPassw onChangeSingleLoginPassw;
        public event ResetSingleLoginPassw onResetSingleLoginPassw;

        public frmChangeSingleLoginPassw()
        {
            Text = "Change Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 150);
            tbCurrent = AddPasswordRow("Current password", 10);
            tbNew = AddPasswordRow("New password", 40);
            tbConfirm = AddPasswordRow("Confirm password", 70);
            SimpleButton btnChange = new SimpleButton();
            btnChange.Text = "Change";
            btnChange.Location = new Point(130, 110);
            btnChange.Click += new EventHandler(btnChange_Click);
            SimpleButton btnReset = new SimpleButton();
            btnReset.Text = "Reset";
            btnReset.Location = new Point(215, 110);
            btnReset.Click += new EventHandler(btnReset_Click);
            Controls.Add(btnChange);
            Controls.Add(btnReset);
        }

        /// <summary>
        /// Puts the label 3 pixels below the given top so it lines up with the editor's text, and
        /// returns the editor. Tops of 10, 40 and 70 give rows 30 pixels apart.
        /// </summary>
        private TextEdit AddPasswordRow(string caption, int top)
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.Location = new Point(10, top + 3);
            TextEdit edit = new TextEdit();
            edit.Location = new Point(130, top);
            edit.Width = 160;
            edit.Properties.PasswordChar = '*';
            Controls.Add(label);
            Controls.Add(edit);
            return edit;
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // Order of arguments is current, new, confirm; handlers must read them in that order.
            if (onChangeSingleLoginPassw != null)
                onChangeSingleLoginPassw(tbCurrent.Text, tbNew.Text, tbConfirm.Text);
            // Closes even when no handler is attached, and the typed input is then discarded.
            Close();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Cancelling the confirmation returns early: the form stays open and no event is
            // raised.
            if (XtraMessageBox.Show("Reset the password to its default?", "Reset Password", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return;
            if (onResetSingleLoginPassw != null)
                onResetSingleLoginPassw();
            Close();
        }
    }
}
