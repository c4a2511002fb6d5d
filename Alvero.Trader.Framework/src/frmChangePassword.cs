/*
 * Builds a fixed-size dialog entirely in code: AddRow places each label and text box pair, and a
 * caller can read UserName, CurrentPassword and NewPassword once it closes with OK, while Cancel
 * closes through its own DialogResult without any check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Alvero.Trader.Framework
{
    /// <summary>
    /// Asks for a provider's user name, current and new password (typed twice); closes with OK only
    /// when the two new passwords match.
    /// </summary>
    public class frmChangePassword : XtraForm
    {
        private TextEdit tbUser;
        private TextEdit tbCurrent;
        private TextEdit tbNew;
        private TextEdit tbConfirm;

        public frmChangePassword()
        {
            Text = "Change Password";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 180);
            // Rows sit 30 pixels apart starting at top 10; the fourth row at 100 leaves room for
            // the buttons at 140 inside the 180-pixel client height.
            tbUser = AddRow("User name", 10, false);
            tbCurrent = AddRow("Current password", 40, true);
            tbNew = AddRow("New password", 70, true);
            tbConfirm = AddRow("Confirm password", 100, true);
            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.Location = new Point(130, 140);
            btnOK.Click += new EventHandler(btnOK_Click);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(215, 140);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        public string UserName { get { return tbUser.Text; } }
        public string CurrentPassword { get { return tbCurrent.Text; } }
        public string NewPassword { get { return tbNew.Text; } }

        /// <summary>
        /// The label sits 3 pixels lower than its text box so their text lines up; boxes start at x
        /// 130 and end at 290, inside the 300-pixel client width.
        /// </summary>
        private TextEdit AddRow(string caption, int top, bool password)
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.Location = new Point(10, top + 3);
            TextEdit edit = new TextEdit();
            edit.Location = new Point(130, top);
            edit.Width = 160;
            if (password)
                edit.Properties.PasswordChar = '*';
            Controls.Add(label);
            Controls.Add(edit);
            return edit;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty new password fails too, so two blank boxes do not count as a match; the
            // user name and current password are not checked. Returning without setting
            // DialogResult keeps the dialog open.
            if (tbNew.Text.Length == 0 || tbNew.Text != tbConfirm.Text)
            {
                XtraMessageBox.Show("The new passwords do not match.", "Change Password", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
