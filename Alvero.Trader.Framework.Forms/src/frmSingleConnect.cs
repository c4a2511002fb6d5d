/*
 * Checks one shared password and, on a match, hands the caller a list of credentials for each
 * active provider, then closes. During construction the two check boxes are set from
 * DefaultAppSettings, and the password box is filled from SingleLoginManager when remembering is
 * on. Both the Login button and Return in the password box lead to ConnectAndClose. The check
 * boxes write their state straight back into DefaultAppSettings as they change. Settings requests
 * and the connect list leave the form only through the two events, so a caller must subscribe
 * before showing it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Alvero.Trader.Managers;
using Alvero.Trader.Shared;

namespace Alvero.Trader.Framework.Forms
{
    public partial class frmSingleConnect : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Raised with no arguments when Settings is clicked; nothing happens if no handler is
        /// attached.
        /// </summary>
        public event SingleConnectRequestSettings onSingleConnectRequestSettings;
        /// <summary>
        /// Raised once per successful login, with the list built in ConnectAndClose.
        /// </summary>
        public event SingleConnectAllProviders onSingleConnectAllProviders;

        public frmSingleConnect()
        {
            try
            {
                InitializeComponent();
                SetupCheckBoxes();
            }
            catch (Exception e)
            {
            }
        }

        private void SetupCheckBoxes()
        {
            try
            {
                // Setting Checked here fires the CheckStateChanged handlers wired in
                // InitializeComponent, but each writes only when the setting differs, so
                // DefaultAppSettings stays as it was.
                if (DefaultAppSettings.ConnectAtStartup) //startup
                {
                    this.cbLoginAtStartup.Checked = true;
                }

                if (DefaultAppSettings.RememberSingleLoginPassword)
                {
                    this.cbRememberPassword.Checked = true;
                    // This is the same stored value ConnectAndClose compares against, so with
                    // remembering on, Login succeeds without typing.
                    tbPassword.Text = SingleLoginManager.LoadProviderPassword(99);
                }

            }
            catch(Exception e)
            {
            }
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            if (this.onSingleConnectRequestSettings != null)
                this.onSingleConnectRequestSettings();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            ConnectAndClose();
        }

        private void ConnectAndClose()
        {
            // An exact, case-sensitive string match decides success; a mismatch only shows a
            // warning and leaves the form open.
            if (tbPassword.Text == SingleLoginManager.LoadProviderPassword(99))
            {
                List<SingleLoginTelnedor> singleConnectList = new List<SingleLoginTelnedor>();
                // IDs not found in ProviderManager.Providers are skipped, so the list can be
                // shorter than this one or empty; the event still fires with an empty list.
                List<byte> providersWithLoginSettingsTick = SingleLoginManager.GetActiveProviderIDs();

                foreach (var activeId in providersWithLoginSettingsTick)
                {
                    if (ProviderManager.Providers.ContainsKey(activeId))
                    {
                        // Username and password come from the provider object in ProviderManager,
                        // not from SingleLoginManager.
                        SingleLoginTelnedor slObj = new SingleLoginTelnedor(
                         ProviderManager.Providers[activeId].UserName
                        , ProviderManager.Providers[activeId].Password
                        , activeId, true);

                        singleConnectList.Add(slObj);
                    }
                }

                if (this.onSingleConnectAllProviders != null)
                    this.onSingleConnectAllProviders(singleConnectList);

                // Close runs even with no subscriber, in which case the list is discarded.
                this.Close();
            }
            else
            { 
                System.Windows.Forms.MessageBox.Show("Invalid Password", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cbLoginAtStartup_CheckStateChanged(object sender, EventArgs e)
        {
            // Each branch writes only when check box and setting disagree; nothing in this form
            // saves the settings to a file.
            if (cbLoginAtStartup.Checked && !DefaultAppSettings.ConnectAtStartup)
            {
                DefaultAppSettings.ConnectAtStartup = true;
            }

            if (!cbLoginAtStartup.Checked && DefaultAppSettings.ConnectAtStartup)
            {
                DefaultAppSettings.ConnectAtStartup = false;
            }
        }

        private void cbRememberPassword_CheckStateChanged(object sender, EventArgs e)
        {
            if (cbRememberPassword.Checked && !DefaultAppSettings.RememberSingleLoginPassword)
            {
                DefaultAppSettings.RememberSingleLoginPassword = true;
            }

            if (!cbRememberPassword.Checked && DefaultAppSettings.RememberSingleLoginPassword)
            {
                DefaultAppSettings.RememberSingleLoginPassword = false;
            }
        }

        private void tbPassword_KeyUp(object sender, KeyEventArgs e)
        {
            // Return is checked on key release and takes the same path as the Login button.
            if (e.KeyCode == Keys.Return)
            {
                ConnectAndClose();
            }
        }

    }
}
