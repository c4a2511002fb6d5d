// Stands in for Easychart.Finance.Objects.PriceLineObject, CloseLineObject and OrderLineObject: horizontal lines at a price (a level, the last trade, an open order).
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Easychart.Finance.Objects
{
    /// <summary>A horizontal line across the area at the price of the first control point, with the price written at its right end.</summary>
    public class PriceLineObject : BaseObject
    {
        public DashStyle LineStyle = DashStyle.Solid;

        public static ObjectInit[] RegObject()
        {
            return new ObjectInit[] { new ObjectInit("Price Line", typeof(PriceLineObject), null, "Line", "PriceLine") };
        }

        /// <summary>The text drawn at the right end of the line.</summary>
        protected virtual string Label
        {
            get { return ControlPoints[0].Y.ToString("0.####"); }
        }

        public override void Draw(Graphics g, Pen pen, PointF[] points, RectangleF area)
        {
            using (Pen p = new Pen(LineColor, LineWidth) { DashStyle = LineStyle })
                g.DrawLine(p, area.Left, points[0].Y, area.Right, points[0].Y);
            using (Brush b = new SolidBrush(LineColor))
                g.DrawString(Label, SystemFonts.DefaultFont, b, area.Right - g.MeasureString(Label, SystemFonts.DefaultFont).Width, points[0].Y - 13);
        }
    }

    /// <summary>The line at the last trade's price.</summary>
    public class CloseLineObject : PriceLineObject
    {
        public CloseLineObject(Color color, int width, double price)
        {
            LineColor = color;
            LineWidth = width;
            ControlPoints[0].Y = price;
        }
    }

    /// <summary>An open order's line at its price; dragging it asks for a new price.</summary>
    public class OrderLineObject : PriceLineObject
    {
        public string Symbol;
        public string Account;
        public double OrderPrice;
        public double TriggerPrice;
        public string OrderID;
        public string Side;
        public string OrderType;
        public int Qty;
        /// <summary>Set while the order's edit dialog is open.</summary>
        public bool Editing;

        public OrderLineObject(string symbol, string account, double price, double triggerPrice, string id, Color color, DashStyle style, string side, string type, int qty, int width)
        {
            Symbol = symbol;
            Account = account;
            OrderPrice = price;
            TriggerPrice = triggerPrice;
            OrderID = id;
            LineColor = color;
            LineStyle = style;
            Side = side;
            OrderType = type;
            Qty = qty;
            LineWidth = width;
            ControlPoints[0].Y = price;
            Name = side + " " + qty + " @ " + price;
        }

        protected override string Label
        {
            get { return Side + " " + OrderType + " " + Qty + " @ " + ControlPoints[0].Y.ToString("0.####"); }
        }
    }
}
