// Stands in for DevExpress.Utils.DXMouseEventArgs (DevExpress.Utils): mouse event data that a
// handler can mark handled.
namespace DevExpress.Utils
{
    using System.Windows.Forms;

    /// <summary>
    /// Mouse event arguments with a Handled flag.
    /// </summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base(buttons, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }
    }
}
