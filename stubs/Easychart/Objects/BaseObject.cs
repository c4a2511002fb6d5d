// Stands in for Easychart.Finance.Objects.BaseObject (with ObjectPoint), a drawing on the chart: its tool and the points that place it.
using System;
using System.Drawing;

namespace Easychart.Finance.Objects
{
    /// <summary>A point of a drawing: X the date in OLE Automation days, Y the price.</summary>
    [Serializable]
    public struct ObjectPoint
    {
        public double X;
        public double Y;
    }

    /// <summary>
    /// A drawing object. Each class lists its tools in a public static RegObject() returning
    /// ObjectInit[]; ObjectManager collects them.
    /// </summary>
    public abstract class BaseObject
    {
        public ObjectInit ObjectType;
        public string Name = "";
        public ObjectPoint[] ControlPoints = new ObjectPoint[2];
        /// <summary>The line's colour and width, shown and changed in the chart's property grid.</summary>
        public Color LineColor { get; set; } = Color.Black;
        public float LineWidth { get; set; } = 1;

        /// <summary>Draws the object through its control points, given in pixels, inside the chart area.</summary>
        public abstract void Draw(Graphics g, Pen pen, PointF[] points, RectangleF area);
    }
}
