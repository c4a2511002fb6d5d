/*
 * A plain window, 500 by 400 and resizable because no border style is set, whose only control is a
 * memo docked to fill it and holding the constructor's text.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Alvero.Trader.Framework
{
    /// <summary>
    /// Shows the text of one SENS announcement, read-only.
    /// </summary>
    public class frmSENSViewer : XtraForm
    {
        public frmSENSViewer(string message)
        {
            Text = "SENS";
            ClientSize = new Size(500, 400);
            MemoEdit meMessage = new MemoEdit();
            meMessage.Dock = DockStyle.Fill;
            meMessage.ReadOnly = true;
            meMessage.Text = message;
            Controls.Add(meMessage);
        }
    }
}
