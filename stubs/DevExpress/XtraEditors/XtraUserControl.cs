// Stands in for DevExpress.XtraEditors.XtraUserControl (DevExpress.XtraEditors): the skinned user
// control, here a plain Windows Forms UserControl.
namespace DevExpress.XtraEditors
{
    using System.Windows.Forms;

    /// <summary>
    /// A user control; the base of the product's dockable panels.
    /// </summary>
    public class XtraUserControl : UserControl
    {
    }
}
