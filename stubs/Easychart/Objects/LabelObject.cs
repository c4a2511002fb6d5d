// Stands in for Easychart.Finance.Objects.LabelObject (with StickAlignment, BrushMapper, FontMapper), a text label pinned to a bar and price.
using System.Drawing;

namespace Easychart.Finance.Objects
{
    public enum StickAlignment { Top, Bottom }

    /// <summary>A brush colour with its alpha.</summary>
    public class BrushMapper
    {
        public Color Color;
        public int Alpha = 255;

        public BrushMapper(Color color)
        {
            Color = color;
        }

        public Brush GetBrush()
        {
            return new SolidBrush(Color.FromArgb(Alpha, Color));
        }
    }

    /// <summary>The font of an object's text and its alignment.</summary>
    public class FontMapper
    {
        public Font Font = SystemFonts.DefaultFont;
        public StringAlignment Alignment = StringAlignment.Center;
    }

    /// <summary>Text in a box at the first control point, on a stick of StickHeight pixels.</summary>
    public class LabelObject : BaseObject
    {
        public string Text = "";
        public BrushMapper BackBrush = new BrushMapper(Color.White);
        public int RoundWidth;
        public int ShadowWidth;
        public StickAlignment StickAlignment = StickAlignment.Top;
        public int StickHeight;

        public static ObjectInit[] RegObject()
        {
            return new ObjectInit[] { new ObjectInit("Label", typeof(LabelObject), "InitLabel", "Text", "Text") };
        }

        public void InitLabel() { }

        /// <summary>Places the label at the bar date and price.</summary>
        public void InObject(int x, int y)
        {
            ControlPoints[0].X = x;
            ControlPoints[0].Y = y;
        }

        public override void Draw(Graphics g, Pen pen, PointF[] points, RectangleF area)
        {
            SizeF size = g.MeasureString(Text, SystemFonts.DefaultFont);
            float stick = StickAlignment == StickAlignment.Bottom ? StickHeight : -StickHeight;
            RectangleF box = new RectangleF(points[0].X - size.Width / 2, points[0].Y + stick + (stick < 0 ? -size.Height : 0), size.Width, size.Height);
            g.DrawLine(pen, points[0].X, points[0].Y, points[0].X, points[0].Y + stick);
            using (Brush b = BackBrush.GetBrush())
                g.FillRectangle(b, box);
            g.DrawString(Text, SystemFonts.DefaultFont, Brushes.Black, box.Location);
        }
    }

    /// <summary>A filled parallelogram through three control points.</summary>
    public class FillPolygonObject : BaseObject
    {
        public BrushMapper Brush = new BrushMapper(Color.Gray);

        public FillPolygonObject()
        {
            ControlPoints = new ObjectPoint[3];
        }

        public static ObjectInit[] RegObject()
        {
            return new ObjectInit[] { new ObjectInit("Filled Parallelogram", typeof(FillPolygonObject), null, "Polygon", "ParralleloGramF") };
        }

        public override void Draw(Graphics g, Pen pen, PointF[] points, RectangleF area)
        {
            PointF[] p = { points[0], points[1], points[2], new PointF(points[0].X + points[2].X - points[1].X, points[0].Y + points[2].Y - points[1].Y) };
            using (Brush b = Brush.GetBrush())
                g.FillPolygon(b, p);
            g.DrawPolygon(pen, p);
        }
    }

    /// <summary>Horizontal lines at the Split levels between the prices of two control points.</summary>
    public class FibonacciLineObject : BaseObject
    {
        public FontMapper ObjectFont = new FontMapper();
        public float[] Split = { 0, 0.236f, 0.382f, 0.5f, 0.618f, 1 };

        public static ObjectInit[] RegObject()
        {
            return new ObjectInit[]
            {
                new ObjectInit("Fibonacci Line", typeof(FibonacciLineObject), null, "Fibonacci", "FibLine"),
                new ObjectInit("Percent Line", typeof(FibonacciLineObject), "InitPercent", "Fibonacci", "PercentLine")
            };
        }

        public void InitPercent() { }

        public override void Draw(Graphics g, Pen pen, PointF[] points, RectangleF area)
        {
            using (StringFormat f = new StringFormat { Alignment = ObjectFont.Alignment })
                foreach (float s in Split)
                {
                    float y = points[0].Y + (points[1].Y - points[0].Y) * s;
                    g.DrawLine(pen, area.Left, y, area.Right, y);
                    g.DrawString(s.ToString("P1"), ObjectFont.Font, Brushes.Black, new RectangleF(area.Left, y - 13, area.Width, 13), f);
                }
        }
    }
}
