// Stands in for DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider (DevExpress.XtraEditors):
// the error icon beside editors, here the Windows Forms ErrorProvider.
namespace DevExpress.XtraEditors.DXErrorProvider
{
    using System.Windows.Forms;

    /// <summary>
    /// Shows an error icon beside a control.
    /// </summary>
    public class DXErrorProvider : ErrorProvider
    {
    }
}
