// Stands in for Easychart.Finance.Win's KeyMessageFilter and InputBox: keys for the chart under the mouse, and a one-line text prompt.
using System.Drawing;
using System.Windows.Forms;

namespace Easychart.Finance.Win
{
    /// <summary>Gives a chart the keyboard while the mouse is over it.</summary>
    public class KeyMessageFilter : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private readonly Control chart;

        private KeyMessageFilter(Control chart)
        {
            this.chart = chart;
        }

        public static void AddMessageFilter(Control chart)
        {
            KeyMessageFilter filter = new KeyMessageFilter(chart);
            Application.AddMessageFilter(filter);
            chart.MouseEnter += (s, e) => chart.Focus();
            chart.Disposed += (s, e) => Application.RemoveMessageFilter(filter);
        }

        /// <summary>A key pressed with the mouse over the chart but the focus elsewhere moves the focus to the chart; the key goes on.</summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_KEYDOWN && !chart.IsDisposed && !chart.Focused && chart.IsHandleCreated && chart.ClientRectangle.Contains(chart.PointToClient(Control.MousePosition)))
                chart.Focus();
            return false;
        }
    }

    public static class InputBox
    {
        /// <summary>Asks for a line of text; "" when cancelled.</summary>
        public static string ShowInputBox(string prompt, string title)
        {
            using (Form f = new Form { Text = title, ClientSize = new Size(300, 80), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                TextBox text = new TextBox { Location = new Point(10, 28), Width = 280 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(215, 52) };
                f.Controls.Add(new Label { Text = prompt, Location = new Point(10, 8), AutoSize = true });
                f.Controls.Add(text);
                f.Controls.Add(ok);
                f.AcceptButton = ok;
                return f.ShowDialog() == DialogResult.OK ? text.Text : "";
            }
        }
    }
}
