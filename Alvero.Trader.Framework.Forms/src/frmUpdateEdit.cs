/*
 * Shows the list returned by UpdatesManager in a read-only grid, filled once in the constructor;
 * on closing, the user is told that changes cannot be saved and the grid's data source is cleared.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Alvero.Trader.Framework.Forms
{
    public partial class frmUpdateEdit : DevExpress.XtraEditors.XtraForm
    {
        public frmUpdateEdit()
        {
            InitializeComponent();
            PopulateGrid();
        }

        private void PopulateGrid()
        {
            gcUpdate.DataSource = Alvero.Trader.Managers.UpdatesManager.GetUpdateList();
        }

        private void frmUpdateEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            XtraMessageBox.Show("Saving of changes to the Update database is currently not permitted!",
                "Save changes to Update Database", MessageBoxButtons.OK, MessageBoxIcon.Information);
            gcUpdate.DataSource = null;
        }
    }
}
