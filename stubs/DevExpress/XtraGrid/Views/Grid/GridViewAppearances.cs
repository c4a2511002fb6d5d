// Stands in for DevExpress.XtraGrid.Views.Grid.GridViewAppearances (DevExpress.XtraGrid): the
// appearance of each element of a grid view, by element name.
namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.Utils;

    /// <summary>
    /// One AppearanceObject per grid element.
    /// </summary>
    public class GridViewAppearances
    {
        private readonly AppearanceObject row = new AppearanceObject();
        private readonly AppearanceObject evenRow = new AppearanceObject();
        private readonly AppearanceObject oddRow = new AppearanceObject();
        private readonly AppearanceObject focusedRow = new AppearanceObject();
        private readonly AppearanceObject selectedRow = new AppearanceObject();
        private readonly AppearanceObject headerPanel = new AppearanceObject();
        private readonly AppearanceObject groupRow = new AppearanceObject();
        private readonly AppearanceObject footerPanel = new AppearanceObject();
        private readonly AppearanceObject empty = new AppearanceObject();

        public AppearanceObject Row { get { return row; } }
        public AppearanceObject EvenRow { get { return evenRow; } }
        public AppearanceObject OddRow { get { return oddRow; } }
        public AppearanceObject FocusedRow { get { return focusedRow; } }
        public AppearanceObject SelectedRow { get { return selectedRow; } }
        public AppearanceObject HeaderPanel { get { return headerPanel; } }
        public AppearanceObject GroupRow { get { return groupRow; } }
        public AppearanceObject FooterPanel { get { return footerPanel; } }
        public AppearanceObject Empty { get { return empty; } }
    }
}
