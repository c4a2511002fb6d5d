// Stands in for Easychart.Finance.Objects.BaseObject, a drawing on the chart: its tool and the points that place it.
using System.Drawing;

namespace Easychart.Finance.Objects
{
    /// <summary>
    /// A drawing object. Each class lists its tools in a public static RegObject() returning
    /// ObjectInit[]; ObjectManager collects them.
    /// </summary>
    public abstract class BaseObject
    {
        public ObjectInit ObjectType;

        /// <summary>Draws the object through its control points, given in pixels, inside the chart area.</summary>
        public abstract void Draw(Graphics g, Pen pen, PointF[] points, RectangleF area);
    }
}
