// Stands in for DevExpress.XtraGrid.Menu.GridViewMenu (DevExpress.XtraGrid): the context menu of
// a grid view, a DXPopupMenu the grid shows at the mouse.
namespace DevExpress.XtraGrid.Menu
{
    using DevExpress.Utils.Menu;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// A grid view's context menu.
    /// </summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view)
        {
            View = view;
        }

        public GridView View { get; private set; }
    }
}
