/*
 * Holds the drawing settings for one chart line, paired with an area index and a line index, as a
 * plain mutable record with no logic.
 */
namespace Alvero.Trader.UserControls.EasyChart
{
    /// <summary>
    /// Each instance keeps exactly the four values the constructor receives; nothing checks them,
    /// so negative indices or a null pen are stored as given.
    /// </summary>
    internal class LineDetail
    {
        private int areaI;
        private int lineI;
        private int linewidth;
        /// <summary>
        /// Pen is a reference type, so changes made to this pen elsewhere show through this object
        /// too.
        /// </summary>
        private System.Drawing.Pen linePen;

        public LineDetail(int area, int line, int _lineWidth, System.Drawing.Pen _linePen)
        {
            areaI = area;
            lineI = line;
            linewidth = _lineWidth;
            linePen = _linePen;
        }

        public int AreaI
        {
            get
            {
                return areaI;
            }
            set
            {
                areaI = value;
            }
        }

        public int LineI
        {
            get
            {
                return lineI;
            }
            set
            {
                lineI = value;
            }
        }

        /// <summary>
        /// Stored apart from the pen; nothing here keeps it equal to the pen's own Width.
        /// </summary>
        public int Linewidth
        {
            get
            {
                return linewidth;
            }
            set
            {
                linewidth = value;
            }
        }

        public System.Drawing.Pen LinePen
        {
            get
            {
                return linePen;
            }
            set
            {
                linePen = value;
            }
        }
    }
}
