// Stands in for CDI.AlertPOP's PopupWindow: a borderless window shown without taking the focus.
using System.Windows.Forms;

namespace CDI.AlertPOP
{
    public class PopupWindow : Form
    {
        public PopupWindow()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>Closes the window; animate is ignored (the window closes at once).</summary>
        public void Close(bool animate)
        {
            Close();
        }
    }
}
