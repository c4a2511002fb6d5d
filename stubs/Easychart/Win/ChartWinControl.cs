// Stands in for Easychart.Finance.Win.ChartWinControl, the chart control: it takes a symbol's bars from its data manager, computes the formulas of its panes and draws bars and lines with GDI+.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Easychart.Finance.DataProvider;
using Easychart.Finance.Objects;

namespace Easychart.Finance.Win
{
    public delegate void UserDrawControlEventDelegate(object sender, EventArgs e);

    /// <summary>
    /// A chart. DefaultFormulas lists the panes separated by ';' and each pane's formulas by '#'
    /// ("MAIN" is the price pane); AreaPercent their relative heights ("3;1"). The last StockBars
    /// bars are shown.
    /// </summary>
    public class ChartWinControl : Control
    {
        private DataManagerBase dataManager;
        private string symbol = "";
        private string defaultFormulas = "MAIN#";
        private DataCycle currentDataCycle = new DataCycle(DataCycleBase.DAY, 1);
        private readonly FormulaChart chart = new FormulaChart();
        private Scale main;
        private int first, shown;

        public event EventHandler BeforeCycleChange;
        public event EventHandler AfterCycleChange;
        /// <summary>Raised with a null sender when the drawings change, or with a menu command name.</summary>
        public event UserDrawControlEventDelegate OnDrawMenuEvent;

        public ChartWinControl()
        {
            DoubleBuffered = true;
        }

        public MouseAction CrossCursorMouseMode { get; set; }
        public MouseAction SelectFormulaMouseMode { get; set; }
        public bool ShowCrossCursor { get; set; }
        public bool ShowCursorLabel { get; set; }
        public LatestValueType LatestValueType { get; set; }
        public ScaleType ScaleType { get; set; }
        public bool ShowIndicatorValues { get; set; }
        public bool ShowOverlayValues { get; set; }
        public StickRenderType StickRenderType { get; set; }
        public MouseWheelMode MouseWheelMode { get; set; }
        public MouseZoomMode MouseZoomMode { get; set; }
        public ChartDragMode ChartDragMode { get; set; }
        public ShowLineMode ShowHorizontalGrid { get; set; }
        public ShowLineMode ShowVerticalGrid { get; set; }
        public ValueTextMode ValueTextMode { get; set; }
        public ZoomCenterPosition ZoomPosition { get; set; }
        public ExchangeIntraday IntradayInfo { get; set; }
        public string[] AvailableSkins { get; set; }
        public string Skin { get; set; }
        public ToolStripMenuItem DrawMenu { get; set; }
        public ToolStripMenuItem ChartObjectsMenu { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public string FavoriteCycles { get; set; }
        public string FavoriteFormulas { get; set; }
        public string PriceLabelFormat { get; set; }
        public string AreaPercent { get; set; }
        public bool AdjustData { get; set; }
        public bool ShowStatistic { get; set; }
        public bool Designing { get; set; }
        public bool ResetYAfterXChanged { get; set; }
        public double ColumnWidth { get; set; }
        public double MaxColumnWidth { get; set; }
        public double MinColumnWidth { get; set; }
        public double MaxPrice { get; set; }
        public double MinPrice { get; set; }
        public double AfterBars { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public StockRenderType StockRenderType { get; set; }
        public int StockBars { get; set; }

        /// <summary>The bar period; setting it rebinds.</summary>
        public DataCycle CurrentDataCycle
        {
            get { return currentDataCycle; }
            set { currentDataCycle = value; Bind(); }
        }

        public DataManagerBase DataManager
        {
            get { return dataManager; }
            set { dataManager = value; Bind(); }
        }

        /// <summary>The manager the bars come from (live trades are merged into it).</summary>
        public DataManagerBase HistoryDataManager
        {
            get { return dataManager; }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; Bind(); }
        }

        public string DefaultFormulas
        {
            get { return defaultFormulas; }
            set { defaultFormulas = value; Bind(); }
        }

        public FormulaChart Chart
        {
            get { return chart; }
        }

        public AreaCollection Areas
        {
            get { return chart.Areas; }
        }

        public int AreaCount
        {
            get { return chart.Areas.Count; }
        }

        /// <summary>The symbol and cycle, e.g. "ABC DAY1".</summary>
        public string Caption
        {
            get { return symbol + " " + currentDataCycle; }
        }

        /// <summary>The price pane as last drawn.</summary>
        internal RectangleF MainArea
        {
            get { return main.Rect; }
        }

        /// <summary>Recomputes the formulas and redraws.</summary>
        public void NeedRefresh()
        {
            Bind();
        }

        /// <summary>Reads the bars again from the data manager (after a trade was merged), recomputes and redraws.</summary>
        public void NeedRebind(bool keepPosition, bool refresh)
        {
            Bind();
        }

        public void AutoScaleAxisY()
        {
            Invalidate();
        }

        /// <summary>Leaves that many empty bars at the right.</summary>
        public void MakeChartSpace(int bars)
        {
            AfterBars = bars;
            Invalidate();
        }

        /// <summary>
        /// A right click opens the chart menu: the favourite cycles (raising the cycle events
        /// around the change), the draw tools, the chart objects, and the template, notes and
        /// clear commands, which OnDrawMenuEvent receives by name.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right) return;
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (string cycle in (FavoriteCycles ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                menu.Items.Add(cycle, null, (s, a) =>
                {
                    BeforeCycleChange?.Invoke(this, EventArgs.Empty);
                    CurrentDataCycle = DataCycle.Parse(cycle);
                    AfterCycleChange?.Invoke(this, EventArgs.Empty);
                });
            if (DrawMenu != null) menu.Items.Add(DrawMenu);
            if (ChartObjectsMenu != null) menu.Items.Add(ChartObjectsMenu);
            foreach (string command in new[] { "LOADCHART", "SAVECHART", "NOTES", "CLEARDRAWOBJ" })
                menu.Items.Add(command, null, (s, a) => OnDrawMenuEvent?.Invoke(command, EventArgs.Empty));
            menu.Show(this, e.Location);
        }

        /// <summary>Tells the owner the drawings changed (OnDrawMenuEvent with a null sender).</summary>
        internal void ObjectsChanged()
        {
            OnDrawMenuEvent?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Takes the symbol's bars from the data manager and runs the formulas of each pane on
        /// them; nothing is shown without a manager or symbol.
        /// </summary>
        private void Bind()
        {
            chart.Areas.Clear();
            chart.DataProvider = dataManager == null || string.IsNullOrEmpty(symbol) ? null : Aggregate(dataManager.GetData(symbol, StockBars));
            if (chart.DataProvider != null && defaultFormulas != null)
            {
                foreach (string pane in defaultFormulas.Split(';'))
                {
                    string[] formulas = pane.Split('#').Select(f => f.Trim()).Where(f => f != "").ToArray();
                    FormulaArea area = new FormulaArea(formulas.Length == 0 ? "" : formulas[0]);
                    foreach (string f in formulas)
                        area.Run(f, chart.DataProvider);
                    chart.Areas.Add(area);
                }
            }
            Invalidate();
        }

        /// <summary>
        /// The bars joined into bars of the current cycle (first open, highest high, lowest low,
        /// last close, summed volume); tick, aggregate and any-time cycles show them as they are.
        /// </summary>
        private IDataProvider Aggregate(IDataProvider raw)
        {
            if (raw == null || currentDataCycle == null || currentDataCycle.CycleBase == DataCycleBase.TICK || currentDataCycle.CycleBase >= DataCycleBase.Aggregate)
                return raw;
            double[] o = raw["OPEN"], h = raw["HIGH"], l = raw["LOW"], c = raw["CLOSE"], v = raw["VOLUME"], d = raw["DATE"];
            var bars = new System.Collections.Generic.List<double[]>();
            for (int i = 0; i < d.Length; i++)
            {
                double start = currentDataCycle.Start(DateTime.FromOADate(d[i])).ToOADate();
                double[] last = bars.Count == 0 ? null : bars[bars.Count - 1];
                if (last != null && last[5] == start)
                {
                    last[1] = Math.Max(last[1], h[i]);
                    last[2] = Math.Min(last[2], l[i]);
                    last[3] = c[i];
                    last[4] += v[i];
                }
                else
                    bars.Add(new[] { o[i], h[i], l[i], c[i], v[i], start });
            }
            CommonDataProvider joined = new CommonDataProvider(dataManager);
            joined.LoadBinary(Enumerable.Range(0, 6).Select(k => bars.Select(b => b[k]).ToArray()).ToArray());
            return joined;
        }

        /// <summary>A pane as drawn: its rectangle and the value range of its height.</summary>
        private struct Scale
        {
            public RectangleF Rect;
            public double Min, Max;

            public float Y(double value)
            {
                return Max == Min ? Rect.Top + Rect.Height / 2 : (float)(Rect.Top + (Max - value) / (Max - Min) * Rect.Height);
            }
        }

        /// <summary>The pixel of a date and price in the price pane.</summary>
        internal PointF ToPixel(ObjectPoint p)
        {
            double[] dates = chart.DataProvider == null ? new double[0] : chart.DataProvider["DATE"];
            int bar = Array.FindIndex(dates, d => d >= p.X);
            if (bar < 0) bar = dates.Length - 1;
            return new PointF(BarX(bar), main.Y(p.Y));
        }

        /// <summary>The date and price at a pixel of the price pane.</summary>
        internal ObjectPoint FromPixel(Point p)
        {
            double[] dates = chart.DataProvider == null ? new double[0] : chart.DataProvider["DATE"];
            int bar = first + (int)((p.X - main.Rect.Left) / BarWidth);
            double price = main.Rect.Height <= 0 ? 0 : main.Max - (p.Y - main.Rect.Top) / main.Rect.Height * (main.Max - main.Min);
            return new ObjectPoint { X = dates.Length == 0 ? 0 : dates[Math.Max(0, Math.Min(dates.Length - 1, bar))], Y = price };
        }

        private float BarWidth
        {
            get { return main.Rect.Width / Math.Max(1, shown + (int)AfterBars); }
        }

        private float BarX(int bar)
        {
            return main.Rect.Left + (bar - first + 0.5f) * BarWidth;
        }

        /// <summary>
        /// Draws each pane scaled to the values it shows: the price pane its bars (a close line
        /// for the Line and Curve types), every pane its formula lines, and the range at the right.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            IDataProvider dp = chart.DataProvider;
            if (dp != null && chart.Areas.Count > 0)
                DrawPanes(g, dp);
            // The drawings (ObjectManager) are painted over the panes.
            base.OnPaint(e);
        }

        private void DrawPanes(Graphics g, IDataProvider dp)
        {
            double[] o = dp["OPEN"], h = dp["HIGH"], l = dp["LOW"], c = dp["CLOSE"];
            shown = Math.Min(c.Length, StockBars > 0 ? StockBars : c.Length);
            first = c.Length - shown;
            double[] weights = chart.Areas.Select((a, i) => Weight(i, a)).ToArray();
            float top = 0, height = ClientSize.Height - 20;
            for (int i = 0; i < chart.Areas.Count; i++)
            {
                FormulaArea area = chart.Areas[i];
                Scale pane = new Scale { Rect = new RectangleF(0, top, ClientSize.Width - 50, (float)(height * weights[i] / weights.Sum())) };
                top += pane.Rect.Height;
                double[] values = area.FormulaDataArray.SelectMany(f => f.Data.Skip(first)).Concat(area.IsMain ? h.Skip(first).Concat(l.Skip(first)) : new double[0]).Where(v => !double.IsNaN(v) && !double.IsInfinity(v)).ToArray();
                if (values.Length == 0) continue;
                pane.Min = values.Min();
                pane.Max = values.Max();
                if (area.IsMain) main = pane;
                g.DrawRectangle(Pens.Gray, pane.Rect.X, pane.Rect.Y, pane.Rect.Width, pane.Rect.Height);
                g.DrawString(pane.Max.ToString("0.##"), Font, Brushes.Black, pane.Rect.Right + 2, pane.Rect.Top);
                g.DrawString(pane.Min.ToString("0.##"), Font, Brushes.Black, pane.Rect.Right + 2, pane.Rect.Bottom - 13);
                if (area.IsMain && (StockRenderType == StockRenderType.Line || StockRenderType == StockRenderType.Curve))
                    DrawLine(g, Pens.Black, c, pane);
                else if (area.IsMain)
                    for (int b = first; b < c.Length; b++)
                    {
                        float x = BarX(b), w = Math.Max(1, BarWidth / 3);
                        Pen pen = c[b] >= o[b] ? Pens.Green : Pens.Red;
                        g.DrawLine(pen, x, pane.Y(h[b]), x, pane.Y(l[b]));
                        g.DrawLine(pen, x - w, pane.Y(o[b]), x, pane.Y(o[b]));
                        g.DrawLine(pen, x, pane.Y(c[b]), x + w, pane.Y(c[b]));
                    }
                foreach (FormulaData f in area.FormulaDataArray)
                    DrawLine(g, f.LinePen, f.Data, pane);
            }
        }

        /// <summary>The pane's share of the height: its AreaPercent entry, else 3 for the price pane and 1 for the others.</summary>
        private double Weight(int i, FormulaArea area)
        {
            string[] p = (AreaPercent ?? "").Split(';');
            double w;
            if (i < p.Length && double.TryParse(p[i], NumberStyles.Float, CultureInfo.InvariantCulture, out w) && w > 0) return w;
            return area.IsMain ? 3 : 1;
        }

        private void DrawLine(Graphics g, Pen pen, double[] data, Scale pane)
        {
            PointF? last = null;
            for (int b = first; b < data.Length; b++)
            {
                if (double.IsNaN(data[b])) { last = null; continue; }
                PointF p = new PointF(BarX(b), pane.Y(data[b]));
                if (last != null) g.DrawLine(pen, last.Value, p);
                last = p;
            }
        }
    }
}
