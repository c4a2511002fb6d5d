/*
 * Binds the provider object itself to a PropertyGrid, so each edit changes the live provider as
 * soon as it is made. Save passes that same object to ProviderManager.UpdateProvider and closes
 * the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Alvero.Providers;
using Alvero.Trader.Managers;

namespace Alvero.Trader.Framework.Forms
{
    /// <summary>
    /// Edits one provider's settings (user, password, host …) in a property grid; Save stores
    /// the provider through ProviderManager.
    /// </summary>
    public class frmProviderSettings : XtraForm
    {
        private IProvider provider;
        private PropertyGrid pgProvider;

        public frmProviderSettings(IProvider provider)
        {
            this.provider = provider;
            // The provider must not be null; its Name goes into the caption.
            Text = provider.Name + " Settings";
            ClientSize = new Size(360, 400);
            pgProvider = new PropertyGrid();
            pgProvider.Dock = DockStyle.Fill;
            pgProvider.SelectedObject = provider;
            SimpleButton btnSave = new SimpleButton();
            btnSave.Text = "Save";
            btnSave.Dock = DockStyle.Bottom;
            btnSave.Click += new EventHandler(btnSave_Click);
            // The Fill grid is added before the bottom-docked button, so the button takes the
            // bottom strip.
            Controls.Add(pgProvider);
            Controls.Add(btnSave);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            ProviderManager.UpdateProvider(provider);
            Close();
        }
    }
}
