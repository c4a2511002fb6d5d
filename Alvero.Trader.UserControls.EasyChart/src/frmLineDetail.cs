/*
 * Builds a details list in the constructor with one row per line entry from two lists. Each row is
 * tagged "Before" or "Current" in its unnamed first column.
 */
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Alvero.Trader.UserControls.EasyChart
{
    /// <summary>
    /// Lists the chart's lines (pane, line, width, colour) as they were and as they are now.
    /// </summary>
    public class frmLineDetail : XtraForm
    {
        public frmLineDetail(ArrayList oldDetails, ArrayList currentDetails)
        {
            ListView lv = new ListView();
            lv.Name = "lvLines";
            lv.Dock = DockStyle.Fill;
            lv.View = View.Details;
            lv.Columns.Add("", 70);
            lv.Columns.Add("Pane", 50);
            lv.Columns.Add("Line", 50);
            lv.Columns.Add("Width", 50);
            lv.Columns.Add("Colour", 90);
            // The old entries are added first, so every "Before" row appears above the "Current"
            // rows. An empty list adds no rows.
            AddDetails(lv, "Before", oldDetails);
            AddDetails(lv, "Current", currentDetails);
            this.Text = "Line Details";
            this.Controls.Add(lv);
            this.ClientSize = new System.Drawing.Size(330, 240);
        }

        private static void AddDetails(ListView lv, string group, ArrayList details)
        {
            // The foreach casts each ArrayList element to LineDetail. Color.Name gives the
            // colour's name for known colours and a hex ARGB string for others.
            foreach (LineDetail d in details)
                lv.Items.Add(new ListViewItem(new string[] { group, d.AreaI.ToString(), d.LineI.ToString(), d.Linewidth.ToString(), d.LinePen.Color.Name }));
        }
    }
}
