// Stands in for DevExpress.XtraTreeList.Columns.TreeListColumn, TreeListColumnCollection and
// TreeListOptionsColumn (DevExpress.XtraTreeList): the columns of a tree list; a node's values are
// kept by the columns' field names.
namespace DevExpress.XtraTreeList.Columns
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;

    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
    }

    /// <summary>
    /// A column of a tree list.
    /// </summary>
    public class TreeListColumn : Component
    {
        private readonly TreeListOptionsColumn optionsColumn = new TreeListOptionsColumn();
        private readonly FormatInfo format = new FormatInfo();
        private SortOrder sortOrder;

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        /// <summary>
        /// Visible and VisibleIndex are separate here, so setting one leaves the other as it was,
        /// unlike DevExpress, where a column is visible exactly when its VisibleIndex is zero or
        /// more.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public UnboundColumnType UnboundType { get; set; }

        public SortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                if (TreeList != null)
                    TreeList.OnColumnsChanged();
            }
        }

        public TreeListOptionsColumn OptionsColumn
        {
            get { return optionsColumn; }
        }

        public FormatInfo Format
        {
            get { return format; }
        }

        internal TreeList TreeList { get; set; }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        private readonly TreeList treeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public TreeListColumn this[string fieldName]
        {
            get { return Find(c => c.FieldName == fieldName); }
        }

        public new void Add(TreeListColumn column)
        {
            base.Add(column);
            column.TreeList = treeList;
            treeList.OnColumnsChanged();
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
                Add(column);
        }
    }
}
