// Stands in for DevExpress.Utils.AppearanceObject (DevExpress.Utils): the colours of one visual
// element of a control.
namespace DevExpress.Utils
{
    using System.Drawing;

    /// <summary>
    /// Back and fore colour of one element; Color.Empty means the control's default.
    /// </summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }
    }
}
