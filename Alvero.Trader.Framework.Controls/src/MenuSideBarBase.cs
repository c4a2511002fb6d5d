using DevExpress.XtraEditors;

namespace Alvero.Trader.Framework.Controls
{
    /// <summary>
    /// Base of the side bars docked beside the pages (indicators, instruments, draw tools).
    /// </summary>
    public class MenuSideBarBase : XtraUserControl
    {
    }
}
