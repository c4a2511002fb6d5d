/*
 * Binds the list box once, in the constructor, to whatever WatchListsManager.GetWatchLists
 * returns, and routes both a double click and the OK button to one handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Alvero.Trader.Managers;

namespace Alvero.Trader.Framework
{
    /// <summary>
    /// Lists the stored watch lists; OK (or a double click) raises OnWatchListSelected with the chosen
    /// Watchlist as sender and closes.
    /// </summary>
    public class frmSelectWatchlist : XtraForm
    {
        private ListBoxControl lbWatchlists = new ListBoxControl();

        public event EventHandler<EventArgs> OnWatchListSelected;

        public frmSelectWatchlist()
        {
            Text = "Select Watchlist";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(260, 260);
            lbWatchlists.SetBounds(10, 10, 240, 200);
            lbWatchlists.DataSource = WatchListsManager.GetWatchLists();
            lbWatchlists.DoubleClick += new EventHandler(btnOK_Click);
            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.Location = new Point(175, 222);
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.Add(lbWatchlists);
            Controls.Add(btnOK);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no item selected or no subscriber, nothing is raised but the form still closes.
            // The selected item is passed as sender, so a handler must take the choice from
            // sender; the event args are always empty.
            if (lbWatchlists.SelectedItem != null && OnWatchListSelected != null)
                OnWatchListSelected(lbWatchlists.SelectedItem, EventArgs.Empty);
            Close();
        }
    }
}
