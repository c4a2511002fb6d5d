// Stands in for Easychart.Finance.Win.SizeToolControl, the bar under the chart: zoom, connect, orders and panel buttons (with the delegates and event args of its events).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Easychart.Finance.Win
{
    public delegate void UserChartConnectEventDelegate(bool connected);

    public delegate void UserChartPropertiesShow(string showControl);

    public class ShowOrdersEventArgs : EventArgs
    {
        public bool ShowHide;

        public ShowOrdersEventArgs(bool showHide)
        {
            ShowHide = showHide;
        }
    }

    /// <summary>
    /// Buttons: zoom in and out (halve or double the chart's bars, back to DefaultBars on reset),
    /// connect (toggles and raises OnChartConnectEvent), orders (toggles and raises ShowOrders),
    /// and the draw-tools and property-grid panels (OnChartPropertiesEvent).
    /// </summary>
    public class SizeToolControl : XtraUserControl
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Margin = new Padding(0) };
        private readonly CheckBox connect = new CheckBox { Name = "connect", Text = "Connect", Appearance = System.Windows.Forms.Appearance.Button, AutoSize = true, Checked = true };
        private readonly CheckBox orders = new CheckBox { Name = "orders", Text = "Orders", Appearance = System.Windows.Forms.Appearance.Button, AutoSize = true };

        public event UserChartConnectEventDelegate OnChartConnectEvent;
        public event UserChartPropertiesShow OnChartPropertiesEvent;
        public event EventHandler<ShowOrdersEventArgs> ShowOrders;

        public ChartWinControl ChartControl { get; set; }
        public int DefaultBars { get; set; }
        /// <summary>The empty bars kept right of the last bar.</summary>
        public int ZoomFactor { get; set; }

        public SizeToolControl()
        {
            Button(panel, "+", () => Zoom(0.5));
            Button(panel, "-", () => Zoom(2));
            Button(panel, "Reset", () => { if (ChartControl != null) ChartControl.StockBars = DefaultBars; Zoom(1); });
            panel.Controls.Add(connect);
            panel.Controls.Add(orders);
            Button(panel, "Draw Tools", () => OnChartPropertiesEvent?.Invoke("DrawTools"));
            Button(panel, "Properties", () => OnChartPropertiesEvent?.Invoke("PropertyGrid"));
            connect.CheckedChanged += (s, e) => OnChartConnectEvent?.Invoke(connect.Checked);
            orders.CheckedChanged += (s, e) => ShowOrders?.Invoke(this, new ShowOrdersEventArgs(orders.Checked));
            Controls.Add(panel);
        }

        private static void Button(Control parent, string text, Action click)
        {
            Button b = new Button { Text = text, AutoSize = true, Name = text };
            b.Click += (s, e) => click();
            parent.Controls.Add(b);
        }

        private void Zoom(double factor)
        {
            if (ChartControl == null) return;
            ChartControl.StockBars = Math.Max(10, (int)(ChartControl.StockBars * factor));
            ChartControl.NeedRefresh();
        }

        /// <summary>Enables or disables the connect button.</summary>
        public void DisableEnableConnectButton(bool enable)
        {
            connect.Enabled = enable;
        }
    }
}
