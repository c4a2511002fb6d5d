// Stands in for DevExpress.XtraEditors.XtraUserControl (DevExpress.XtraEditors): the skinned user
// control, here a plain Windows Forms UserControl with an appearance.
namespace DevExpress.XtraEditors
{
    using System.Windows.Forms;
    using DevExpress.Utils;

    /// <summary>
    /// A user control; the base of the product's dockable panels.
    /// </summary>
    public class XtraUserControl : UserControl
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }
    }
}
