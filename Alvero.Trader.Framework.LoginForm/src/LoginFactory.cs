/*
 * Builds a plain WinForms dialog on each call, shows it modally and returns what was typed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Alvero.Trader.Framework.LoginForm
{
    /// <summary>
    /// Shows the modal user name and password dialog for a provider.
    /// </summary>
    public class LoginFactory
    {
        /// <summary>
        /// Asks for the user name (filled in with <paramref name="username"/>) and password.
        /// </summary>
        public LoginEventArgs Login(string username, string providerName)
        {
            // The text boxes are read inside the using block, before the form and its controls are
            // disposed.
            using (Form form = new Form())
            {
                form.Text = "Login - " + providerName;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ClientSize = new Size(280, 110);
                TextBox txtUser = new TextBox();
                txtUser.Text = username;
                txtUser.SetBounds(100, 12, 168, 20);
                TextBox txtPassword = new TextBox();
                // Shows the system mask character instead of the typed password.
                txtPassword.UseSystemPasswordChar = true;
                txtPassword.SetBounds(100, 40, 168, 20);
                Label lblUser = new Label();
                lblUser.Text = "User Name";
                lblUser.SetBounds(12, 15, 85, 20);
                Label lblPassword = new Label();
                lblPassword.Text = "Password";
                lblPassword.SetBounds(12, 43, 85, 20);
                Button btnOk = new Button();
                btnOk.Text = "OK";
                // A button with a DialogResult closes the modal form and sets its result.
                // AcceptButton and CancelButton map Enter and Esc to these two buttons.
                btnOk.DialogResult = DialogResult.OK;
                btnOk.SetBounds(112, 75, 75, 25);
                Button btnCancel = new Button();
                btnCancel.Text = "Cancel";
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.SetBounds(193, 75, 75, 25);
                form.Controls.AddRange(new Control[] { lblUser, txtUser, lblPassword, txtPassword, btnOk, btnCancel });
                form.AcceptButton = btnOk;
                form.CancelButton = btnCancel;
                // Closing with the title-bar X also gives Cancel, so ok is false. The texts are
                // returned in every case, so callers must check Ok.
                bool ok = form.ShowDialog() == DialogResult.OK;
                return new LoginEventArgs(txtUser.Text, txtPassword.Text, ok);
            }
        }
    }
}
