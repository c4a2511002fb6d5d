// Stands in for DevExpress.XtraEditors.Container.EditorContainer (DevExpress.XtraEditors): the base
// of controls that host in-place editors, such as the grid control.
namespace DevExpress.XtraEditors.Container
{
    using System.Windows.Forms;

    /// <summary>
    /// A control that hosts in-place editors.
    /// </summary>
    public class EditorContainer : UserControl
    {
    }
}
