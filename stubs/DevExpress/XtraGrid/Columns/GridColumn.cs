// Stands in for DevExpress.XtraGrid.Columns.GridColumn, GridColumnCollection, OptionsColumn,
// OptionsColumnFilter, GridColumnSortInfo, GridColumnSortInfoCollection and FixedStyle
// (DevExpress.XtraGrid): a column of a grid view, bound to a field of the rows by FieldName.
namespace DevExpress.XtraGrid.Columns
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// This stub has no Right member, while DevExpress's FixedStyle also has Right, which fixes a
    /// column to the right edge of the view.
    /// </summary>
    public enum FixedStyle
    {
        None,
        Left
    }

    /// <summary>
    /// A grid column: the field it shows, its caption, place, width, sort order and format.
    /// A column is visible while its VisibleIndex is 0 or more.
    /// </summary>
    public class GridColumn : Component
    {
        private readonly AppearanceObject appearanceCell = new AppearanceObject();
        private readonly AppearanceObject appearanceHeader = new AppearanceObject();
        private readonly FormatInfo displayFormat = new FormatInfo();
        private readonly OptionsColumn optionsColumn = new OptionsColumn();
        private readonly OptionsColumnFilter optionsFilter = new OptionsColumnFilter();
        private readonly GridColumnSummaryItem summaryItem = new GridColumnSummaryItem();
        private string fieldName = string.Empty;
        private string caption;
        private int visibleIndex = -1;
        private int width = 75;
        private ColumnSortOrder sortOrder;
        private int groupIndex = -1;

        public GridColumn()
        {
            summaryItem.Column = this;
        }

        /// <summary>
        /// The view that holds the column.
        /// </summary>
        public ColumnView View { get; internal set; }

        public string Name { get; set; }

        public string FieldName
        {
            get { return fieldName; }
            set
            {
                fieldName = value ?? string.Empty;
                Changed();
            }
        }

        public string Caption
        {
            get { return caption ?? fieldName; }
            set
            {
                caption = value;
                Changed();
            }
        }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible)
                    return;
                VisibleIndex = value ? (View == null ? 0 : View.VisibleColumnCount) : -1;
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value < 0 ? -1 : value;
                if (View != null)
                    View.OnColumnMoved(this);
                Changed();
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = value;
                Changed();
            }
        }

        public int MinWidth { get; set; }

        /// <summary>
        /// The width the column is shown with; 0 while hidden.
        /// </summary>
        public int VisibleWidth
        {
            get
            {
                if (!Visible)
                    return 0;
                return View != null && View.GridControl != null ? View.GridControl.ShownWidth(this) : width;
            }
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                if (View != null)
                    View.RefreshData();
            }
        }

        /// <summary>
        /// SortIndex and GroupIndex are internal in this stub, while DevExpress makes both public,
        /// so code outside this library can neither read nor set them here.
        /// </summary>
        internal int SortIndex { get; set; }

        internal int GroupIndex
        {
            get { return groupIndex; }
            set
            {
                groupIndex = value;
                if (View != null)
                    View.RefreshData();
            }
        }

        public FormatInfo DisplayFormat
        {
            get { return displayFormat; }
        }

        public RepositoryItem ColumnEdit { get; set; }
        public FixedStyle Fixed { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public string ToolTip { get; set; }
        public int ImageIndex { get; set; }

        public AppearanceObject AppearanceCell
        {
            get { return appearanceCell; }
        }

        public AppearanceObject AppearanceHeader
        {
            get { return appearanceHeader; }
        }

        public OptionsColumn OptionsColumn
        {
            get { return optionsColumn; }
        }

        public OptionsColumnFilter OptionsFilter
        {
            get { return optionsFilter; }
        }

        public GridColumnSummaryItem SummaryItem
        {
            get { return summaryItem; }
        }

        /// <summary>
        /// The footer text of the column's summary over the view's rows; empty without a summary.
        /// </summary>
        public string SummaryText
        {
            get
            {
                GridView view = View as GridView;
                if (view == null || summaryItem.SummaryType == SummaryItemType.None)
                    return string.Empty;
                if (string.IsNullOrEmpty(summaryItem.FieldName))
                    summaryItem.FieldName = fieldName;
                object total = view.CalculateSummary(summaryItem);
                string format = summaryItem.DisplayFormat;
                if (string.IsNullOrEmpty(format))
                    return Convert.ToString(total);
                if (format.Contains("{0"))
                    return string.Format(format, total);
                IFormattable formattable = total as IFormattable;
                return formattable == null ? Convert.ToString(total) : formattable.ToString(format, null);
            }
        }

        /// <summary>
        /// Fits the width to the column's caption and the texts of the visible rows.
        /// </summary>
        public void BestFit()
        {
            if (View != null)
                View.BestFitColumn(this);
        }

        private void Changed()
        {
            if (View != null)
                View.OnColumnChanged(this);
        }
    }

    /// <summary>
    /// What the user may do with a column.
    /// </summary>
    public class OptionsColumn
    {
        public OptionsColumn()
        {
            AllowEdit = true;
            AllowSort = DefaultBoolean.Default;
            AllowMove = true;
            AllowSize = true;
            ShowInCustomizationForm = true;
        }

        public bool AllowEdit { get; set; }
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowSize { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; }
    }

    /// <summary>
    /// How a column may be filtered.
    /// </summary>
    public class OptionsColumnFilter
    {
        /// <summary>
        /// Both options start false in this stub, while in DevExpress a column's AllowFilter and
        /// AllowAutoFilter start true.
        /// </summary>
        public bool AllowFilter { get; set; }
        public bool AllowAutoFilter { get; set; }
    }

    /// <summary>
    /// The columns of a view; a column is found by position, by FieldName, or by Name.
    /// </summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;

        public GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn column in this)
                if (column.FieldName == fieldName)
                    return column;
            return null;
        }

        /// <summary>
        /// ColumnByName and AddField are internal in this stub, while DevExpress's
        /// GridColumnCollection makes both public.
        /// </summary>
        internal GridColumn ColumnByName(string name)
        {
            foreach (GridColumn column in this)
                if (column.Name == name)
                    return column;
            return null;
        }

        /// <summary>
        /// Adds a visible column bound to the field.
        /// </summary>
        internal GridColumn AddField(string fieldName)
        {
            GridColumn column = new GridColumn();
            column.FieldName = fieldName;
            Add(column);
            column.Visible = true;
            return column;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
                Add(column);
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn column in this)
                column.View = null;
            base.ClearItems();
            view.OnColumnsChanged();
        }
    }

    /// <summary>
    /// A column and the order to sort it in.
    /// </summary>
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>
    /// The sort columns of a view, first sort first; adding one sorts its column.
    /// </summary>
    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (GridColumnSortInfo info in infos)
                Add(info);
        }

        /// <summary>
        /// Only insertion and clearing touch the columns here: removing a single entry leaves its
        /// column sorted, while in DevExpress removing a sort info stops sorting by that column.
        /// </summary>
        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            base.InsertItem(index, item);
            item.Column.SortIndex = index;
            item.Column.SortOrder = item.SortOrder;
        }

        protected override void ClearItems()
        {
            foreach (GridColumnSortInfo info in this)
                info.Column.SortOrder = ColumnSortOrder.None;
            base.ClearItems();
        }
    }
}
