// Stands in for Easychart.Finance.Objects.LineObject, the straight-line drawing tools.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Easychart.Finance.Objects
{
    public class LineObject : BaseObject
    {
        private bool arrow, horizontal, vertical;

        public static ObjectInit[] RegObject()
        {
            return new ObjectInit[]
            {
                new ObjectInit("Line", typeof(LineObject), null, "Line", "Line1"),
                new ObjectInit("Arrow Line", typeof(LineObject), "InitArrow", "Line", "ArrowLine"),
                new ObjectInit("Horizontal Line", typeof(LineObject), "InitHLine", "Line", "HLine"),
                new ObjectInit("Vertical Line", typeof(LineObject), "InitVLine", "Line", "VLine")
            };
        }

        public void InitArrow() { arrow = true; }
        public void InitHLine() { horizontal = true; }
        public void InitVLine() { vertical = true; }

        /// <summary>A line through the first two points; a horizontal or vertical line crosses the whole area at the first point.</summary>
        public override void Draw(Graphics g, Pen pen, PointF[] points, RectangleF area)
        {
            if (horizontal)
                g.DrawLine(pen, area.Left, points[0].Y, area.Right, points[0].Y);
            else if (vertical)
                g.DrawLine(pen, points[0].X, area.Top, points[0].X, area.Bottom);
            else
            {
                using (Pen p = (Pen)pen.Clone())
                {
                    if (arrow) p.CustomEndCap = new AdjustableArrowCap(4, 4);
                    g.DrawLine(p, points[0], points[1]);
                }
            }
        }
    }
}
