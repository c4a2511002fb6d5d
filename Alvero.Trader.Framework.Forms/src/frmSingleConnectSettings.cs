/*
 * Settings window where the user picks which providers join the single login, edits each
 * provider's properties in a property grid, and toggles the two DefaultAppSettings flags.
 * LoadProviderList fills the checked list with ListBoxWrap items, checked providers first, and
 * selecting an item points the grid at that item's IProvider. Save runs SaveProviderSettings over
 * every list item and, only if it reports success, writes DefaultAppSettings to a file and closes.
 * ItemCheck refuses a tick on a provider lacking a username or password, except BOND, and
 * SaveProviderSettings repeats that check when saving.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Serialization.Fast;
using Alvero.Providers;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Events;

namespace Alvero.Trader.Framework.Forms
{
    public partial class frmSingleConnectSettings : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The provider last selected in the list and shown in the grid.
        /// </summary>
        private IProvider ProviderDisplayed;
        /// <summary>
        /// One shared editor, created with the form and handed out for every password row request.
        /// </summary>
        private RepositoryItemTextEdit riTe = new RepositoryItemTextEdit();

        public frmSingleConnectSettings()
        {
            InitializeComponent();
            SetupCheckBoxes();

            riTe.PasswordChar = '*';

            // Hooked before any provider is loaded, so the masked editor applies from the first
            // time the grid shows a provider.
            this.Properties.PropertyGrid.CustomRecordCellEdit += PropertyGrid_CustomRecordCellEdit;
            LoadProviderList();
        }

        private void PropertyGrid_CustomRecordCellEdit(object sender, GetCustomRowCellEditEventArgs e)
        {
            // Matches by row name, so only a row named exactly rowPassword is masked; every other
            // row keeps its default editor.
            if (e.Row.Name == "rowPassword")
            {
                e.RepositoryItem = riTe;
            }
        }


        private void SetupCheckBoxes()
        {
            try
            {
                // Setting Checked fires the CheckStateChanged handlers below, which leave the
                // flags unchanged because they already match.
                if(DefaultAppSettings.ConnectAtStartup)
                {
                    this.cbLoginAtStartup.Checked = true;
                }
                
                if(DefaultAppSettings.RememberSingleLoginPassword)
                {
                    this.cbRememberPassword.Checked = true;
                }

            }
            catch(Exception e)
            {
            }
        }

        /// <summary>
        /// Turns the grid, Save and change-password button back on, the reverse of DisableForm.
        /// </summary>
        public void EnableFormReloadSettings()
        {
            this.Properties.Enabled = true;
            this.btnOK.Enabled = true;
            this.btnChangeSCPassw.Enabled = true;
        }

        private void LoadProviderList()
        {
            // Two passes fix the list order: providers whose saved state is true, then the rest,
            // each group in the dictionary's enumeration order. For example, saved states A false,
            // B true, C true list as B, C, A.
            List<IProvider> checkedProviders = new List<IProvider>();
            List<IProvider> uncheckedProviders = new List<IProvider>();

            foreach(IProvider prov in ProviderManager.Providers.Values)
            {
                if(SingleLoginManager.LoadProviderState(prov.Id))
                {
                    checkedProviders.Add(prov);
                }
                else
                {
                    uncheckedProviders.Add(prov);
                }
            }

            foreach (IProvider checkedProv in checkedProviders)
            {
                ListBoxWrap item = new ListBoxWrap(checkedProv);
                clbProviders.Items.Add(item, true);
            }

            foreach (IProvider uncheckedProv in uncheckedProviders)
            {
                ListBoxWrap item = new ListBoxWrap(uncheckedProv);
                clbProviders.Items.Add(item, false);
            }
        }

        private void LoadProviderPropertyBox(IProvider prov, string friendlyProviderName)
        {
            // The title becomes the item's display text plus " Settings", e.g. "Connection
            // Settings" for an ID that FriendlyProviderName has no case for.
            Text = friendlyProviderName + " Settings";

            this.Properties.PropertyGrid.SelectedObject = prov;
            this.Properties.PropertyGrid.AutoGenerateRows = true;
        }

        private void clbProviders_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both values come from the selected ListBoxWrap: its wrapped provider and its
            // ToString name.
            ProviderDisplayed = (clbProviders.SelectedValue as ListBoxWrap).Obj as IProvider;
            LoadProviderPropertyBox(ProviderDisplayed, clbProviders.SelectedItem.ToString());

        }

        private void DisableForm()
        {
            this.Properties.Enabled = false;
            this.btnOK.Enabled = false;
            this.btnChangeSCPassw.Enabled = false;
        }


        private void SaveDefaultAppSettings()
        {
            // FileMode.Create truncates any existing file, so it holds only the record written
            // here; the nested usings dispose the writer, then the buffer, then the file stream.
            using (FileStream fileStream = new FileStream(PathSettings.SettingsPath + "AppSettings.alvero", FileMode.Create, FileAccess.Write))
            {
                using (BufferedStream bufferedStream = new BufferedStream(fileStream))
                {
                    using (SerializationWriter writer = new SerializationWriter(bufferedStream, false))
                    {
                        DefaultAppSettings.Write(writer);
                        writer.Close();
                    }

                    bufferedStream.Close();
                }

                fileStream.Close();
            }

        }

        /// <summary>
        /// Returns false if any checked provider lacks credentials or an exception occurs. In the
        /// first case the loop still saves the others: with three checked providers where the
        /// second has an empty username, the first and third are saved and updated, a warning shows
        /// for the second, and false keeps the dialog open.
        /// </summary>
        private bool SaveProviderSettings()
        {
            bool success = true;

            try
            {
                for (int i = 0; i < this.clbProviders.Items.Count; ++i)
                {
                    IProvider prov = ((this.clbProviders.Items[i].Value as ListBoxWrap).Obj as IProvider);
                    byte providerId = prov.Id;
                    bool isChecked = false;

                    if (this.clbProviders.Items[i].CheckState == CheckState.Checked)
                        isChecked = true;

                    // BOND's password and state are saved and the provider updated whatever its
                    // check state or credentials.
                    if (providerId == (byte)Alvero.Providers.ProviderIDs.BOND)
                    {
                        SingleLoginManager.SaveProviderPasswordAndState(providerId, prov.Password, isChecked);
                        ProviderManager.UpdateProvider(prov);
                    }
                    else
                    {
                        // An unchecked provider has its password and state stored but is not
                        // passed to UpdateProvider.
                        if (!isChecked)
                        {
                            SingleLoginManager.SaveProviderPasswordAndState(providerId, prov.Password, isChecked);
                        }
                        else
                        {
                            // Null and empty values both fail this test; whitespace-only values
                            // pass.
                            if (prov.Password != null && prov.Password.Length > 0 && prov.UserName != null && prov.UserName.Length > 0)
                            {
                                SingleLoginManager.SaveProviderPasswordAndState(providerId, prov.Password, isChecked);
                                ProviderManager.UpdateProvider(prov);
                            }
                            else
                            {
                                success = false;
                                DevExpress.XtraEditors.XtraMessageBox.Show(
                                    "You can only enable the \"" + prov.Name + "\" connection if it has a Password and Username"
                                    , "Warning: Empty Data");
                            }
                        }
                    }
                }

                return success;
            }
            catch
            {
                // An exception ends the loop, so providers after the failing one are not saved,
                // and the caller then skips writing the settings file and keeps the window open.
                return false;
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The flag changes made through the check boxes are already in DefaultAppSettings in
            // memory; they reach the file only here, after a successful save, and closing by
            // Cancel does not undo them.
            if (SaveProviderSettings())
            {
                SaveDefaultAppSettings();
                this.Close();
            }
        }

        private void btnChangeSCPassw_Click(object sender, EventArgs e)
        {
            frmChangeSingleLoginPassw frm = new frmChangeSingleLoginPassw();
            // Subscribed for this dialog instance only; a reset reaches SingleLoginManager through
            // frm_onResetSingleLoginPassw.
            frm.onResetSingleLoginPassw += frm_onResetSingleLoginPassw;
            frm.ShowDialog();
        }

        private void frm_onResetSingleLoginPassw()
        {
            // Overwrites the value stored under 99, the one the login dialog compares typed
            // passwords against, with a fixed literal.
            SingleLoginManager.SaveProviderPassword(99, "123456");
        }

        /// <summary>
        /// Wired to the Cancel button; closes without calling SaveProviderSettings or
        /// SaveDefaultAppSettings.
        /// </summary>
        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// e.State is the state about to be applied. When a provider other than BOND without a
        /// username or password is being checked, the handler shows a warning and forces it back to
        /// unchecked, so BOND alone can be ticked with empty credentials.
        /// </summary>
        private void clbProviders_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            IProvider prov = ((this.clbProviders.Items[e.Index].Value as ListBoxWrap).Obj as IProvider);

            if (prov.Id != (byte)ProviderIDs.BOND)
            {
                if (e.State == CheckState.Checked) //if going to check it, make sure its has data.
                {
                    if (string.IsNullOrEmpty(prov.UserName) || string.IsNullOrEmpty(prov.Password))
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(
                            "If you want to enable this connection, please fill in your password and username under the Login section"
                            , "Warning: Empty Data");

                        this.clbProviders.Items[e.Index].CheckState = CheckState.Unchecked;
                    }
                }
            }
        }

        /// <summary>
        /// Same write-only-on-change rule as the login dialog; the new value stays in memory until
        /// Save writes the file.
        /// </summary>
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

        private void cbLoginAtStartup_CheckStateChanged(object sender, EventArgs e)
        {
            if (cbLoginAtStartup.Checked && !DefaultAppSettings.ConnectAtStartup)
            {
                DefaultAppSettings.ConnectAtStartup = true;
            }

            if (!cbLoginAtStartup.Checked && DefaultAppSettings.ConnectAtStartup)
            {
                DefaultAppSettings.ConnectAtStartup = false;
            }
        }
    }


    /// <summary>
    /// Wraps a provider so the checked list shows a display name; Obj must hold an IProvider, since
    /// ToString casts it.
    /// </summary>
    public class ListBoxWrap
    {
        private object obj;

        public object Obj
        {
            get { return this.obj; }
            set { this.obj = value; }
        }

        public override string ToString()
        {
            return this.FriendlyProviderName(((IProvider)obj).Id);
        }

        public ListBoxWrap(IProvider prov)
        {
            this.Obj = prov;
        }

        /// <summary>
        /// Maps a provider ID to its display name; any ID without a case falls back to
        /// "Connection".
        /// </summary>
        private string FriendlyProviderName(byte providerId)
        {
            string name = "Connection";

            switch (providerId)
            {
                case (byte)ProviderIDs.BOND:
                    name = "ALMELIO and Syvirix Market Data";
                    break;
                case (byte)ProviderIDs.SYVIRIX_EQUITIES:
                    name = "Syvirix Equity Derivatives (FIN)";
                    break;
                case (byte)ProviderIDs.SYVIRIX_SINGLE_STOCK_FUTURES:
                    name = "Syvirix SSF Execution";
                    break;
                case (byte)ProviderIDs.SYVIRIX_AGRICULTURAL:
                    name = "Syvirix Agricultural";
                    break;
                case (byte)ProviderIDs.GARDEVEX:
                    name = "GardeVex Currencies";
                    break;
                default:
                    name = "Connection";
                    break;
            }

            return name;
        }
                
    }
}
