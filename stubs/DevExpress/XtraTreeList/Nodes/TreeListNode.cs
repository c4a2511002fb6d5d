// Stands in for DevExpress.XtraTreeList.Nodes.TreeListNode and TreeListNodes (DevExpress.XtraTreeList):
// a node of a tree list, shown by a Windows Forms TreeNode, with a value per column and its own Tag.
namespace DevExpress.XtraTreeList.Nodes
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// A tree list node.
    /// </summary>
    public class TreeListNode
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly TreeNode treeNode = new TreeNode();
        private readonly TreeListNodes nodes;
        private bool hasChildren;

        internal TreeListNode(TreeList treeList)
        {
            TreeList = treeList;
            treeNode.Tag = this;
            nodes = new TreeListNodes(treeList, this, treeNode.Nodes);
        }

        public TreeList TreeList { get; private set; }
        public object Tag { get; set; }

        public TreeListNodes Nodes
        {
            get { return nodes; }
        }

        public TreeListNode ParentNode
        {
            get { return treeNode.Parent == null ? null : (TreeListNode)treeNode.Parent.Tag; }
        }

        /// <summary>
        /// Whether the node has child nodes, or was marked as having them (to be loaded later).
        /// </summary>
        public bool HasChildren
        {
            get { return hasChildren || nodes.Count > 0; }
            set { hasChildren = value; }
        }

        public int Level
        {
            get { return treeNode.Level; }
        }

        public bool Expanded
        {
            get { return treeNode.IsExpanded; }
            set
            {
                if (value)
                    treeNode.Expand();
                else
                    treeNode.Collapse();
            }
        }

        public int ImageIndex
        {
            get { return treeNode.ImageIndex; }
            set { treeNode.ImageIndex = value; }
        }

        public int SelectImageIndex
        {
            get { return treeNode.SelectedImageIndex; }
            set { treeNode.SelectedImageIndex = value; }
        }

        internal int StateImageIndex
        {
            get { return treeNode.StateImageIndex; }
            set { treeNode.StateImageIndex = value; }
        }

        internal TreeNode TreeNode
        {
            get { return treeNode; }
        }

        /// <summary>
        /// The node's value in a column, given by field name, column or column index.
        /// </summary>
        internal object GetValue(object columnID)
        {
            object value;
            return values.TryGetValue(FieldOf(columnID), out value) ? value : null;
        }

        public void SetValue(object columnID, object value)
        {
            string field = FieldOf(columnID);
            values[field] = value;
            if (field == TreeList.TextColumn)
                treeNode.Text = value == null ? string.Empty : value.ToString();
        }

        private string FieldOf(object columnID)
        {
            Columns.TreeListColumn column = columnID as Columns.TreeListColumn;
            if (column != null)
                return column.FieldName;
            if (columnID is int)
            {
                int index = (int)columnID;
                return index < TreeList.Columns.Count ? TreeList.Columns[index].FieldName : index.ToString();
            }
            return columnID == null ? string.Empty : columnID.ToString();
        }
    }

    /// <summary>
    /// The child nodes of a node, or the root nodes of a tree list.
    /// </summary>
    public class TreeListNodes : IEnumerable
    {
        private readonly TreeList treeList;
        private readonly TreeListNode owner;
        private readonly TreeNodeCollection treeNodes;

        internal TreeListNodes(TreeList treeList, TreeListNode owner, TreeNodeCollection treeNodes)
        {
            this.treeList = treeList;
            this.owner = owner;
            this.treeNodes = treeNodes;
        }

        public int Count
        {
            get { return treeNodes.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return (TreeListNode)treeNodes[index].Tag; }
        }

        public TreeListNode ParentNode
        {
            get { return owner; }
        }

        internal void Add(TreeListNode node)
        {
            treeNodes.Add(node.TreeNode);
        }

        /// <summary>
        /// Removes the node if it is one of these nodes.
        /// </summary>
        public void Remove(TreeListNode node)
        {
            if (node != null && treeNodes.Contains(node.TreeNode))
                treeNodes.Remove(node.TreeNode);
        }

        public void Clear()
        {
            treeNodes.Clear();
        }

        public bool Contains(TreeListNode node)
        {
            return node != null && treeNodes.Contains(node.TreeNode);
        }

        public IEnumerator GetEnumerator()
        {
            List<TreeListNode> list = new List<TreeListNode>();
            foreach (TreeNode treeNode in treeNodes)
                list.Add((TreeListNode)treeNode.Tag);
            return list.GetEnumerator();
        }
    }
}
