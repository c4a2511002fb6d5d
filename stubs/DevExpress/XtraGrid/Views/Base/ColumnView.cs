// Stands in for DevExpress.XtraGrid.Views.Base.ColumnView (DevExpress.XtraGrid): a view with
// columns over its grid control's data source. It reads the rows of a DataTable, DataView,
// RealTimeSource, IListSource or IList, keeps the ones its filter lets through in its sort order,
// and addresses them by row handle (the position among those rows). Layouts save to XML.
namespace DevExpress.XtraGrid.Views.Base
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using DevExpress.Data;
    using DevExpress.Data.Filtering;
    using DevExpress.XtraGrid.Columns;

    /// <summary>
    /// A view of rows and columns.
    /// </summary>
    public abstract partial class ColumnView : BaseView
    {
        private readonly GridColumnCollection columns;
        private readonly GridColumnSortInfoCollection sortInfo = new GridColumnSortInfoCollection();
        private readonly StyleFormatConditionCollection formatConditions = new StyleFormatConditionCollection();
        private readonly ColumnViewOptionsBehavior optionsBehavior = new ColumnViewOptionsBehavior();
        private readonly List<int> selectedRows = new List<int>();
        private List<object> rows = new List<object>();
        private IList source;
        private IBindingList boundList;
        private System.Collections.Specialized.INotifyCollectionChanged boundCollection;
        private PropertyDescriptorCollection properties = PropertyDescriptorCollection.Empty;
        private CriteriaOperator filterCriteria;
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn focusedColumn;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        protected ColumnView()
        {
            columns = new GridColumnCollection(this);
        }

        public GridColumnCollection Columns
        {
            get { return columns; }
        }

        public GridColumnSortInfoCollection SortInfo
        {
            get { return sortInfo; }
        }

        public StyleFormatConditionCollection FormatConditions
        {
            get { return formatConditions; }
        }

        public ColumnViewOptionsBehavior OptionsBehavior
        {
            get { return optionsBehavior; }
        }

        /// <summary>
        /// The number of rows the filter lets through.
        /// </summary>
        public int RowCount
        {
            get { return rows.Count; }
        }

        internal int VisibleColumnCount
        {
            get { return columns.Count(c => c.Visible); }
        }

        /// <summary>
        /// The visible columns in their visible order.
        /// </summary>
        internal List<GridColumn> VisibleColumns
        {
            get { return columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); }
        }

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set
            {
                int handle = IsValidRowHandle(value) ? value : GridControl.InvalidRowHandle;
                if (handle == focusedRowHandle)
                    return;
                focusedRowHandle = handle;
                if (GridControl != null)
                    GridControl.OnFocusedRowChanged(this);
                if (FocusedRowChanged != null)
                    FocusedRowChanged(this, new FocusedRowChangedEventArgs(handle));
            }
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            // Setting the focused column raises no event in this stub, unlike DevExpress, whose
            // ColumnView raises FocusedColumnChanged.
            set { focusedColumn = value; }
        }

        public CriteriaOperator ActiveFilterCriteria
        {
            get { return filterCriteria; }
            set
            {
                filterCriteria = value;
                RefreshData();
            }
        }

        /// <summary>
        /// The filter as text; setting it reads the text into ActiveFilterCriteria.
        /// </summary>
        public string ActiveFilterString
        {
            get { return ReferenceEquals(filterCriteria, null) ? string.Empty : filterCriteria.ToString(); }
            set { ActiveFilterCriteria = CriteriaParser.Parse(value); }
        }

        public ViewFilter ActiveFilter
        {
            get { return new ViewFilter(this); }
        }

        internal bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < rows.Count;
        }

        public bool IsDataRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle);
        }

        /// <summary>
        /// The row object of a handle: a DataRowView for tables, a RealTimeProxyForObject for a
        /// RealTimeSource, otherwise the list item; null for an invalid handle.
        /// </summary>
        public object GetRow(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? rows[rowHandle] : null;
        }

        public DataRow GetDataRow(int rowHandle)
        {
            DataRowView view = GetRow(rowHandle) as DataRowView;
            return view == null ? null : view.Row;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return ValueOf(GetRow(rowHandle), fieldName);
        }

        /// <summary>
        /// Writes a cell's value into the data source.
        /// </summary>
        internal void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null)
                return;
            RealTimeProxyForObject proxy = row as RealTimeProxyForObject;
            if (proxy != null)
                row = proxy.Row;
            PropertyDescriptor property = PropertyOf(row, column.FieldName);
            if (property == null || property.IsReadOnly)
                return;
            if (value != null && value != DBNull.Value && !property.PropertyType.IsInstanceOfType(value))
            {
                Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                value = Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
            }
            property.SetValue(row, value);
            DataRowView view = row as DataRowView;
            if (view != null && view.IsEdit)
                view.EndEdit();
            RefreshData();
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null)
                return string.Empty;
            object value = GetRowCellValue(rowHandle, column);
            string text = column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value) : column.DisplayFormat.GetDisplayText(value);
            if (CustomColumnDisplayText != null)
            {
                CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(column, value, text, rowHandle);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName)
        {
            return GetRowCellDisplayText(rowHandle, columns.ColumnByFieldName(fieldName));
        }

        /// <summary>
        /// The position in the data source of the row with this handle, or -1.
        /// </summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null || source == null)
                return -1;
            RealTimeProxyForObject proxy = row as RealTimeProxyForObject;
            return source.IndexOf(proxy != null ? proxy.Row : row);
        }

        /// <summary>
        /// The handle of the row at this position of the data source, or InvalidRowHandle.
        /// </summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            if (source == null || dataSourceIndex < 0 || dataSourceIndex >= source.Count)
                return GridControl.InvalidRowHandle;
            object item = source[dataSourceIndex];
            for (int i = 0; i < rows.Count; i++)
            {
                RealTimeProxyForObject proxy = rows[i] as RealTimeProxyForObject;
                if (Equals(proxy != null ? proxy.Row : rows[i], item))
                    return i;
            }
            return GridControl.InvalidRowHandle;
        }

        /// <summary>
        /// The handle of the row shown above this one, or InvalidRowHandle.
        /// </summary>
        public int GetPrevVisibleRow(int rowHandle)
        {
            return rowHandle > 0 && IsValidRowHandle(rowHandle - 1) ? rowHandle - 1 : GridControl.InvalidRowHandle;
        }

        public int[] GetSelectedRows()
        {
            if (selectedRows.Count == 0 && IsValidRowHandle(focusedRowHandle))
                return new[] { focusedRowHandle };
            return selectedRows.Where(IsValidRowHandle).ToArray();
        }

        internal void SetSelectedRows(IEnumerable<int> handles)
        {
            selectedRows.Clear();
            selectedRows.AddRange(handles);
        }

        /// <summary>
        /// Makes one visible column per field of the data source, in place of the columns there were.
        /// </summary>
        public void PopulateColumns()
        {
            columns.Clear();
            foreach (PropertyDescriptor property in properties)
            {
                if (!property.IsBrowsable)
                    continue;
                GridColumn column = columns.AddField(property.Name);
                column.Caption = property.DisplayName;
            }
        }

        /// <summary>
        /// Fits every visible column to its caption and texts.
        /// </summary>
        public void BestFitColumns()
        {
            foreach (GridColumn column in VisibleColumns)
                BestFitColumn(column);
        }

        internal void BestFitColumn(GridColumn column)
        {
            System.Drawing.Font font = GridControl != null ? GridControl.Font : System.Windows.Forms.Control.DefaultFont;
            int width = System.Windows.Forms.TextRenderer.MeasureText(column.Caption ?? string.Empty, font).Width;
            for (int i = 0; i < rows.Count && i < 1000; i++)
                width = Math.Max(width, System.Windows.Forms.TextRenderer.MeasureText(GetRowCellDisplayText(i, column), font).Width);
            column.Width = width + 12;
        }

        /// <summary>
        /// Takes the grid control's data source.
        /// </summary>
        internal void SetDataSource(object dataSource)
        {
            if (boundList != null)
                boundList.ListChanged -= OnListChanged;
            if (boundCollection != null)
                boundCollection.CollectionChanged -= OnCollectionChanged;
            boundList = null;
            boundCollection = null;
            object resolved = dataSource;
            DataSet set = dataSource as DataSet;
            if (set != null)
                resolved = set.Tables.Count > 0 ? set.Tables[0] : null;
            RealTimeSource realTime = resolved as RealTimeSource;
            source = realTime != null ? RealTimeSource.ListOf(realTime.DataSource) : RealTimeSource.ListOf(resolved);
            properties = realTime != null ? realTime.GetItemProperties()
                : source == null ? PropertyDescriptorCollection.Empty : RealTimeSource.PropertiesOf(source);
            boundList = source as IBindingList;
            if (boundList != null)
                boundList.ListChanged += OnListChanged;
            // An observable collection (not a binding list) tells of its changes this way.
            boundCollection = boundList == null ? source as System.Collections.Specialized.INotifyCollectionChanged : null;
            if (boundCollection != null)
                boundCollection.CollectionChanged += OnCollectionChanged;
            if (columns.Count == 0 && source != null)
                PopulateColumns();
            RefreshData();
        }

        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnListChanged(sender, new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted
                || e.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                properties = RealTimeSource.PropertiesOf(source);
            GridControl grid = GridControl;
            if (grid != null && grid.IsHandleCreated && grid.InvokeRequired)
                grid.BeginInvoke(new System.Windows.Forms.MethodInvoker(RefreshData));
            else
                RefreshData();
        }

        /// <summary>
        /// Reads the rows again, filters and sorts them, and keeps the focused row where it can.
        /// </summary>
        public override void RefreshData()
        {
            if (IsUpdateLocked)
                return;
            object focused = GetRow(focusedRowHandle);
            List<object> read = new List<object>();
            if (source != null)
            {
                IList items = source;
                RealTimeSource realTime = GridControl == null ? null : GridControl.DataSource as RealTimeSource;
                if (realTime != null)
                    items = realTime.GetList();
                lock (source.SyncRoot)
                {
                    foreach (object item in items)
                        read.Add(item);
                }
            }
            if (!ReferenceEquals(filterCriteria, null))
                read = read.Where(row => filterCriteria.Fit(name => ValueOf(row, name))).ToList();
            // Grouped columns only sort the rows here, ahead of the sorted columns. No group rows
            // are made, so every handle is a data row and RowCount counts data rows only. In
            // DevExpress, grouping adds group rows with negative handles.
            List<GridColumn> sortColumns = columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex)
                .Concat(columns.Where(c => c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex)).ToList();
            if (sortColumns.Count > 0)
            {
                List<object> sorted = read.ToList();
                sorted.Sort((a, b) =>
                {
                    foreach (GridColumn column in sortColumns)
                    {
                        int order = BinaryOperator.Compare(ValueOf(a, column.FieldName), ValueOf(b, column.FieldName)) ?? 0;
                        if (order != 0)
                            return column.SortOrder == ColumnSortOrder.Descending ? -order : order;
                    }
                    return read.IndexOf(a).CompareTo(read.IndexOf(b));
                });
                read = sorted;
            }
            rows = read;
            selectedRows.RemoveAll(h => h >= rows.Count);
            int handle = rows.Count == 0 ? GridControl.InvalidRowHandle : 0;
            if (focused != null)
            {
                int index = IndexOfRow(focused);
                if (index >= 0)
                    handle = index;
                else if (focusedRowHandle >= 0)
                    handle = Math.Min(focusedRowHandle, rows.Count - 1);
            }
            if (GridControl != null)
                GridControl.OnViewDataChanged(this);
            FocusedRowHandle = handle;
        }

        private int IndexOfRow(object row)
        {
            RealTimeProxyForObject proxy = row as RealTimeProxyForObject;
            object item = proxy != null ? proxy.Row : row;
            for (int i = 0; i < rows.Count; i++)
            {
                RealTimeProxyForObject other = rows[i] as RealTimeProxyForObject;
                if (Equals(other != null ? other.Row : rows[i], item))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The value of a field of a row object.
        /// </summary>
        internal object ValueOf(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return null;
            RealTimeProxyForObject proxy = row as RealTimeProxyForObject;
            if (proxy != null)
                return proxy[fieldName];
            PropertyDescriptor property = PropertyOf(row, fieldName);
            return property == null ? null : property.GetValue(row);
        }

        private PropertyDescriptor PropertyOf(object row, string fieldName)
        {
            PropertyDescriptor property = properties.Find(fieldName, false);
            if (property == null || !(row is DataRowView || property.ComponentType.IsInstanceOfType(row)))
                property = TypeDescriptor.GetProperties(row).Find(fieldName, false);
            return property;
        }

        internal virtual void OnColumnsChanged()
        {
            if (GridControl != null)
                GridControl.OnViewLayoutChanged(this);
        }

        internal virtual void OnColumnChanged(GridColumn column)
        {
            if (GridControl != null)
                GridControl.OnViewLayoutChanged(this);
        }

        /// <summary>
        /// Keeps visible indexes distinct after one column moved.
        /// </summary>
        internal void OnColumnMoved(GridColumn moved)
        {
            if (!moved.Visible)
                return;
            List<GridColumn> others = columns.Where(c => c != moved && c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            others.Insert(Math.Min(moved.VisibleIndex, others.Count), moved);
            for (int i = 0; i < others.Count; i++)
                SetVisibleIndexQuietly(others[i], i);
        }

        private static void SetVisibleIndexQuietly(GridColumn column, int index)
        {
            if (column.VisibleIndex == index)
                return;
            ColumnView view = column.View;
            column.View = null;
            column.VisibleIndex = index;
            column.View = view;
        }

        /// <summary>
        /// Writes each column's name, field, caption, width, visible index, sort and group to XML.
        /// </summary>
        public override void SaveLayoutToXml(Stream stream)
        {
            // This stub writes only each column's name, field, caption, width, visible index, sort
            // and group. DevExpress also stores the view's options and data settings, such as the
            // filter, in its layout.
            if (GridControl != null)
                GridControl.PullLayout(this);
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("XtraSerializer");
                writer.WriteAttributeString("application", "View");
                writer.WriteStartElement("Columns");
                foreach (GridColumn column in columns)
                {
                    writer.WriteStartElement("Column");
                    writer.WriteAttributeString("Name", column.Name ?? string.Empty);
                    writer.WriteAttributeString("FieldName", column.FieldName);
                    writer.WriteAttributeString("Caption", column.Caption ?? string.Empty);
                    writer.WriteAttributeString("Width", column.Width.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("VisibleIndex", column.VisibleIndex.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("SortOrder", column.SortOrder.ToString());
                    writer.WriteAttributeString("SortIndex", column.SortIndex.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("GroupIndex", column.GroupIndex.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Sets the columns named in the XML (by Name, else by FieldName) as it says; a column
        /// the XML names but the view lacks is added.
        /// </summary>
        public override void RestoreLayoutFromXml(Stream stream)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            BeginUpdate();
            try
            {
                List<KeyValuePair<GridColumn, int>> order = new List<KeyValuePair<GridColumn, int>>();
                foreach (XmlElement item in doc.SelectNodes("/XtraSerializer/Columns/Column"))
                {
                    string name = item.GetAttribute("Name");
                    string fieldName = item.GetAttribute("FieldName");
                    GridColumn column = (name.Length > 0 ? columns.ColumnByName(name) : null) ?? columns.ColumnByFieldName(fieldName);
                    if (column == null)
                    {
                        column = new GridColumn { Name = name.Length > 0 ? name : null, FieldName = fieldName };
                        columns.Add(column);
                    }
                    column.Caption = item.GetAttribute("Caption");
                    column.Width = int.Parse(item.GetAttribute("Width"), CultureInfo.InvariantCulture);
                    column.SortIndex = int.Parse(item.GetAttribute("SortIndex"), CultureInfo.InvariantCulture);
                    column.SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), item.GetAttribute("SortOrder"));
                    column.GroupIndex = int.Parse(item.GetAttribute("GroupIndex"), CultureInfo.InvariantCulture);
                    order.Add(new KeyValuePair<GridColumn, int>(column, int.Parse(item.GetAttribute("VisibleIndex"), CultureInfo.InvariantCulture)));
                }
                foreach (KeyValuePair<GridColumn, int> pair in order)
                    SetVisibleIndexQuietly(pair.Key, pair.Value);
            }
            finally
            {
                EndUpdate();
            }
            OnColumnsChanged();
        }
    }
}
