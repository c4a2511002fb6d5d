// Stands in for DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo (DevExpress.XtraEditors): how an
// editor is drawn; the product names its namespace only.
namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>
    /// The drawing information of an editor.
    /// </summary>
    public class BaseEditViewInfo
    {
    }
}
