// Stands in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress.XtraGrid): the table view of a
// grid control, with its appearances, options, cell styling, editors, context menu, hit testing,
// group summaries and the master-detail events.
namespace DevExpress.XtraGrid.Views.Grid
{
    using System.Drawing;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    /// <summary>
    /// A grid view: how a grid control shows its rows.
    /// </summary>
    public class GridView : ColumnView
    {
        private readonly GridViewAppearances appearance = new GridViewAppearances();
        private readonly GridOptionsView optionsView = new GridOptionsView();
        private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
        private readonly GridOptionsFilter optionsFilter = new GridOptionsFilter();
        private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
        private readonly GridOptionsNavigation optionsNavigation = new GridOptionsNavigation();
        private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
        private readonly GridOptionsPrint optionsPrint = new GridOptionsPrint();
        private readonly GridOptionsDetail optionsDetail = new GridOptionsDetail();
        private readonly GridGroupSummaryItemCollection groupSummary = new GridGroupSummaryItemCollection();

        public event RowCellStyleEventHandler RowCellStyle;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event CustomSummaryEventHandler CustomSummaryCalculate;
        public event MasterRowGetRelationCountEventHandler MasterRowGetRelationCount;
        public event MasterRowGetRelationNameEventHandler MasterRowGetRelationName;
        public event MasterRowGetChildListEventHandler MasterRowGetChildList;
        public event MasterRowEmptyEventHandler MasterRowEmpty;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event CustomMasterRowEventHandler MasterRowCollapsed;

        public GridView()
        {
        }

        public GridView(GridControl grid)
        {
            GridControl = grid;
        }

        public GridViewAppearances Appearance
        {
            get { return appearance; }
        }

        public GridOptionsView OptionsView { get { return optionsView; } }
        public GridOptionsSelection OptionsSelection { get { return optionsSelection; } }
        public GridOptionsFilter OptionsFilter { get { return optionsFilter; } }
        public GridOptionsCustomization OptionsCustomization { get { return optionsCustomization; } }
        public GridOptionsNavigation OptionsNavigation { get { return optionsNavigation; } }
        public GridOptionsMenu OptionsMenu { get { return optionsMenu; } }
        public GridOptionsPrint OptionsPrint { get { return optionsPrint; } }
        public GridOptionsDetail OptionsDetail { get { return optionsDetail; } }

        /// <summary>
        /// This starts at None because no initial value is given, whereas DevExpress starts a grid
        /// view at CellFocus.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public bool DisableCurrencyManager { get; set; }

        /// <summary>
        /// Writes the view's rows as an Excel XML spreadsheet.
        /// </summary>
        public void ExportToXls(string filePath)
        {
            if (GridControl != null)
                GridControl.ExportToXls(filePath);
        }

        public GridGroupSummaryItemCollection GroupSummary
        {
            get { return groupSummary; }
        }

        /// <summary>
        /// The number of columns the rows are grouped by.
        /// </summary>
        public int GroupCount
        {
            get
            {
                int count = 0;
                foreach (GridColumn column in Columns)
                    if (column.GroupIndex >= 0)
                        count++;
                return count;
            }
        }

        /// <summary>
        /// The row and column under a point of the grid control.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            return GridControl == null ? new GridHitInfo(GridHitTest.None, GridControl.InvalidRowHandle, null) : GridControl.CalcHitInfo(this, point);
        }

        public GridHitInfo CalcHitInfo(int x, int y)
        {
            return CalcHitInfo(new Point(x, y));
        }

        /// <summary>
        /// The detail view open under a master row, or null when that row's details are closed.
        /// </summary>
        public BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            return GridControl == null ? null : GridControl.GetDetailView(rowHandle, relationIndex);
        }

        public void InvalidateRowCell(int rowHandle, GridColumn column)
        {
            if (GridControl != null)
                GridControl.InvalidateCell(this, rowHandle, column);
        }

        /// <summary>
        /// The appearance of one cell: the column's, the format conditions that fit, then the
        /// RowCellStyle handlers.
        /// </summary>
        internal AppearanceObject GetCellAppearance(int rowHandle, GridColumn column)
        {
            AppearanceObject result = new AppearanceObject();
            Copy(appearance.Row, result);
            Copy(column.AppearanceCell, result);
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                GridColumn tested = condition.Column ?? column;
                if (!condition.ApplyToRow && condition.Column != null && condition.Column != column)
                    continue;
                if (condition.Fits(GetRowCellValue(rowHandle, tested)))
                    Copy(condition.Appearance, result);
            }
            if (RowCellStyle != null)
                RowCellStyle(this, new RowCellStyleEventArgs(rowHandle, column, result));
            return result;
        }

        private static void Copy(AppearanceObject from, AppearanceObject to)
        {
            if (!from.BackColor.IsEmpty)
                to.BackColor = from.BackColor;
            if (!from.ForeColor.IsEmpty)
                to.ForeColor = from.ForeColor;
            if (from.Font != null)
                to.Font = from.Font;
        }

        /// <summary>
        /// The editor of a cell: the column's, or the one a CustomRowCellEdit handler sets.
        /// </summary>
        internal RepositoryItem GetCellEditor(int rowHandle, GridColumn column)
        {
            CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            if (CustomRowCellEdit != null)
                CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        internal bool RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            if (PopupMenuShowing != null)
                PopupMenuShowing(this, e);
            return e.Allow;
        }

        internal bool RaiseCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e)
        {
            if (CustomDrawColumnHeader != null)
                CustomDrawColumnHeader(this, e);
            return e.Handled;
        }

        /// <summary>
        /// The total of a summary item over all rows: Sum, Min, Max, Count, Average, or what the
        /// CustomSummaryCalculate handlers set.
        /// </summary>
        internal object CalculateSummary(GridSummaryItem item)
        {
            // This is raised once per item with no rows in the arguments, unlike DevExpress, which
            // raises CustomSummaryCalculate at the start, once for each row and at the end. A
            // handler here must work out the total on its own and set TotalValue; with no handler
            // the total is null.
            if (item.SummaryType == SummaryItemType.Custom)
            {
                CustomSummaryEventArgs e = new CustomSummaryEventArgs(item);
                if (CustomSummaryCalculate != null)
                    CustomSummaryCalculate(this, e);
                return e.TotalValue;
            }
            decimal sum = 0;
            decimal? min = null;
            decimal? max = null;
            int count = 0;
            // Each row handle from 0 to RowCount - 1 is read and parsed as a decimal in the
            // invariant culture. Unlike DevExpress, which takes Min and Max of dates or text, such
            // a value here is counted but adds nothing to Sum, Min or Max. For 2, "x" and 4 this
            // gives Count 3, Sum 6, Min 2, Max 4 and Average 2.
            for (int i = 0; i < RowCount; i++)
            {
                object value = GetRowCellValue(i, item.FieldName);
                if (value == null || value == System.DBNull.Value)
                    continue;
                count++;
                decimal number;
                if (!decimal.TryParse(System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture),
                    System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out number))
                    continue;
                sum += number;
                min = min == null || number < min ? number : min;
                max = max == null || number > max ? number : max;
            }
            switch (item.SummaryType)
            {
                case SummaryItemType.Sum: return sum;
                case SummaryItemType.Min: return min;
                case SummaryItemType.Max: return max;
                case SummaryItemType.Count: return count;
                case SummaryItemType.Average: return count == 0 ? (decimal?)null : sum / count;
                default: return null;
            }
        }

        internal int RaiseMasterRowGetRelationCount(int rowHandle)
        {
            MasterRowGetRelationCountEventArgs e = new MasterRowGetRelationCountEventArgs(rowHandle);
            if (MasterRowGetRelationCount != null)
                MasterRowGetRelationCount(this, e);
            return e.RelationCount;
        }

        internal string RaiseMasterRowGetRelationName(int rowHandle, int relationIndex)
        {
            MasterRowGetRelationNameEventArgs e = new MasterRowGetRelationNameEventArgs(rowHandle, relationIndex);
            if (MasterRowGetRelationName != null)
                MasterRowGetRelationName(this, e);
            return e.RelationName;
        }

        internal System.Collections.IList RaiseMasterRowGetChildList(int rowHandle, int relationIndex)
        {
            MasterRowEmptyEventArgs empty = new MasterRowEmptyEventArgs(rowHandle, relationIndex);
            if (MasterRowEmpty != null)
                MasterRowEmpty(this, empty);
            if (empty.IsEmpty && !optionsDetail.AllowExpandEmptyDetails)
                return null;
            MasterRowGetChildListEventArgs e = new MasterRowGetChildListEventArgs(rowHandle, relationIndex);
            if (MasterRowGetChildList != null)
                MasterRowGetChildList(this, e);
            return e.ChildList;
        }

        internal void RaiseMasterRowExpanded(int rowHandle, int relationIndex)
        {
            if (MasterRowExpanded != null)
                MasterRowExpanded(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
        }

        internal void RaiseMasterRowCollapsed(int rowHandle, int relationIndex)
        {
            if (MasterRowCollapsed != null)
                MasterRowCollapsed(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
        }
    }
}
