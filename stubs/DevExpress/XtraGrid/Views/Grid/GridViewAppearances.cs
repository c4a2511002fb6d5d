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
        /// <summary>
        /// Of these appearances, GetCellAppearance reads only Row when styling a cell. Setting
        /// FocusedRow or SelectedRow therefore changes nothing drawn through that method, unlike
        /// DevExpress, which paints focused and selected rows with them.
        /// </summary>
        private readonly AppearanceObject row = new AppearanceObject();
        private readonly AppearanceObject evenRow = new AppearanceObject();
        private readonly AppearanceObject oddRow = new AppearanceObject();
        private readonly AppearanceObject focusedRow = new AppearanceObject();
        private readonly AppearanceObject focusedCell = new AppearanceObject();
        private readonly AppearanceObject selectedRow = new AppearanceObject();
        private readonly AppearanceObject hideSelectionRow = new AppearanceObject();
        private readonly AppearanceObject headerPanel = new AppearanceObject();
        private readonly AppearanceObject groupRow = new AppearanceObject();
        private readonly AppearanceObject groupPanel = new AppearanceObject();
        private readonly AppearanceObject groupButton = new AppearanceObject();
        private readonly AppearanceObject groupFooter = new AppearanceObject();
        private readonly AppearanceObject footerPanel = new AppearanceObject();
        private readonly AppearanceObject filterPanel = new AppearanceObject();
        private readonly AppearanceObject filterCloseButton = new AppearanceObject();
        private readonly AppearanceObject columnFilterButton = new AppearanceObject();
        private readonly AppearanceObject columnFilterButtonActive = new AppearanceObject();
        private readonly AppearanceObject preview = new AppearanceObject();
        private readonly AppearanceObject rowSeparator = new AppearanceObject();
        private readonly AppearanceObject vertLine = new AppearanceObject();
        private readonly AppearanceObject horzLine = new AppearanceObject();
        private readonly AppearanceObject topNewRow = new AppearanceObject();
        private readonly AppearanceObject fixedLine = new AppearanceObject();
        private readonly AppearanceObject empty = new AppearanceObject();

        public AppearanceObject Row { get { return row; } }
        public AppearanceObject EvenRow { get { return evenRow; } }
        public AppearanceObject OddRow { get { return oddRow; } }
        public AppearanceObject FocusedRow { get { return focusedRow; } }
        public AppearanceObject FocusedCell { get { return focusedCell; } }
        public AppearanceObject SelectedRow { get { return selectedRow; } }
        public AppearanceObject HideSelectionRow { get { return hideSelectionRow; } }
        public AppearanceObject HeaderPanel { get { return headerPanel; } }
        public AppearanceObject GroupRow { get { return groupRow; } }
        public AppearanceObject GroupPanel { get { return groupPanel; } }
        public AppearanceObject GroupButton { get { return groupButton; } }
        public AppearanceObject GroupFooter { get { return groupFooter; } }
        public AppearanceObject FooterPanel { get { return footerPanel; } }
        public AppearanceObject FilterPanel { get { return filterPanel; } }
        public AppearanceObject FilterCloseButton { get { return filterCloseButton; } }
        public AppearanceObject ColumnFilterButton { get { return columnFilterButton; } }
        public AppearanceObject ColumnFilterButtonActive { get { return columnFilterButtonActive; } }
        public AppearanceObject Preview { get { return preview; } }
        public AppearanceObject RowSeparator { get { return rowSeparator; } }
        public AppearanceObject VertLine { get { return vertLine; } }
        public AppearanceObject HorzLine { get { return horzLine; } }
        public AppearanceObject TopNewRow { get { return topNewRow; } }
        public AppearanceObject FixedLine { get { return fixedLine; } }
        public AppearanceObject Empty { get { return empty; } }
    }
}
