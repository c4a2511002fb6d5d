/*
 * Builds one fixed-size row of DevExpress editors in code and exposes their values as properties,
 * so an owner can fill the row from stored settings and read it back. The row keeps no copy of
 * user name, password or the use flag: each property reads and writes its editor directly.
 * ProviderId is the row's only state of its own, and the settings button sends it through
 * onSingleLoginEditProviderSettings, so one handler can serve many rows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Alvero.Trader.Framework.Controls
{
    /// <summary>
    /// One provider's row in the single-login options: user name, password, whether it takes part,
    /// and a button that asks for the provider's own settings.
    /// </summary>
    public class ProviderSingleLoginEdit : XtraUserControl
    {
        private LabelControl lblProvider;
        private TextEdit tbUsername;
        private TextEdit tbPassword;
        private CheckEdit ceUse;
        private SimpleButton btnSettings;
        /// <summary>
        /// Set by the owner; until then it is 0, and the settings event sends that 0.
        /// </summary>
        private int providerId;

        public event SingleLoginEditProviderSettings onSingleLoginEditProviderSettings;

        public ProviderSingleLoginEdit()
        {
            lblProvider = new LabelControl();
            lblProvider.Location = new Point(5, 5);
            tbUsername = new TextEdit();
            tbUsername.Location = new Point(5, 28);
            tbUsername.Width = 150;
            tbPassword = new TextEdit();
            tbPassword.Location = new Point(160, 28);
            tbPassword.Width = 150;
            // Masks the display only; Password still returns the typed text.
            tbPassword.Properties.PasswordChar = '*';
            ceUse = new CheckEdit();
            ceUse.Text = "Use This Provider";
            ceUse.Location = new Point(5, 55);
            ceUse.Width = 150;
            btnSettings = new SimpleButton();
            btnSettings.Text = "Settings";
            btnSettings.Location = new Point(160, 55);
            btnSettings.Click += new EventHandler(btnSettings_Click);
            Controls.AddRange(new Control[] { lblProvider, tbUsername, tbPassword, ceUse, btnSettings });
            // The 320 by 95 size fits the widest pair, 160 + 150 = 310 pixels, with the lowest row
            // at y = 55.
            Size = new Size(320, 95);
        }

        public string Username
        {
            get { return tbUsername.Text; }
            set { tbUsername.Text = value; }
        }

        public string Password
        {
            get { return tbPassword.Text; }
            set { tbPassword.Text = value; }
        }

        public bool UseThisProvider
        {
            get { return ceUse.Checked; }
            set { ceUse.Checked = value; }
        }

        public string ProviderName
        {
            get { return lblProvider.Text; }
            set { lblProvider.Text = value; }
        }

        public int ProviderId
        {
            get { return providerId; }
            set { providerId = value; }
        }

        /// <summary>
        /// For a provider that logs in without credentials.
        /// </summary>
        public void DisableUserPass()
        {
            // Only the editors are disabled; any text already in them stays, and Username and
            // Password still return it.
            tbUsername.Enabled = false;
            tbPassword.Enabled = false;
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing.
            if (onSingleLoginEditProviderSettings != null)
                onSingleLoginEditProviderSettings(providerId);
        }
    }
}
