// Stands in for DevExpress.XtraTreeList.TreeList, TreeListHitInfo, HitInfoType,
// TreeListOptionsBehavior, TreeListOptionsView, GetStateImageEventArgs/Handler and
// BeforeDragNodeEventArgs/Handler (DevExpress.XtraTreeList): a tree of unbound nodes on the Windows
// Forms TreeView. Each node holds a value per column, the key column (KeyFieldName) finds nodes,
// GetStateImage handlers choose the state image, and dragging a node drags the TreeListNode itself.
namespace DevExpress.XtraTreeList
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;

    public enum HitInfoType
    {
        None,
        Cell,
        Button,
        StateImage,
        SelectImage,
        Empty
    }

    /// <summary>
    /// What lies under a point of a tree list.
    /// </summary>
    public class TreeListHitInfo
    {
        public TreeListHitInfo(TreeListNode node, HitInfoType hitInfoType)
        {
            Node = node;
            HitInfoType = hitInfoType;
        }

        public TreeListNode Node { get; private set; }
        public HitInfoType HitInfoType { get; private set; }
        public TreeListColumn Column { get; internal set; }
    }

    public class GetStateImageEventArgs : EventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int nodeImageIndex)
        {
            Node = node;
            NodeImageIndex = nodeImageIndex;
        }

        public TreeListNode Node { get; private set; }
        public int NodeImageIndex { get; set; }
    }

    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class BeforeDragNodeEventArgs : EventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node)
        {
            Node = node;
            CanDrag = true;
        }

        public TreeListNode Node { get; private set; }
        public bool CanDrag { get; set; }
    }

    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

    /// <summary>
    /// Of these options, only DragNodes has any effect in this stub, where it lets OnItemDrag start
    /// a drag. The rest are only stored, unlike DevExpress, where for example Editable governs
    /// in-place editing.
    /// </summary>
    public class TreeListOptionsBehavior
    {
        public bool AutoChangeParent { get; set; } = true;
        public bool AutoNodeHeight { get; set; } = true;
        public bool CloseEditorOnLostFocus { get; set; } = true;
        public bool DragNodes { get; set; }
        public bool Editable { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool SmartMouseHover { get; set; } = true;
    }

    /// <summary>
    /// These are only stored in this stub, which draws no column headers, indicator or cell lines,
    /// unlike DevExpress, where they show or hide those parts.
    /// </summary>
    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
    }

    /// <summary>
    /// A tree of nodes with a value per column; the first visible column's value is the node's text.
    /// </summary>
    public class TreeList : TreeView, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        private readonly TreeListColumnCollection columns;
        private readonly TreeListNodes nodes;
        private readonly TreeListOptionsBehavior optionsBehavior = new TreeListOptionsBehavior();
        private readonly TreeListOptionsView optionsView = new TreeListOptionsView();
        private ImageList selectImageList;
        private int unboundLoadCount;

        public event GetStateImageEventHandler GetStateImage;
        public event BeforeDragNodeEventHandler BeforeDragNode;

        public TreeList()
        {
            columns = new TreeListColumnCollection(this);
            nodes = new TreeListNodes(this, null, base.Nodes);
            HideSelection = false;
        }

        public TreeListColumnCollection Columns
        {
            get { return columns; }
        }

        public new TreeListNodes Nodes
        {
            get { return nodes; }
        }

        public string KeyFieldName { get; set; }

        public TreeListOptionsBehavior OptionsBehavior
        {
            get { return optionsBehavior; }
        }

        public TreeListOptionsView OptionsView
        {
            get { return optionsView; }
        }

        /// <summary>
        /// The images of nodes (ImageIndex and SelectImageIndex).
        /// </summary>
        public object SelectImageList
        {
            get { return selectImageList; }
            set
            {
                selectImageList = value as ImageList;
                ImageList = selectImageList;
            }
        }

        public TreeListNode FocusedNode
        {
            get { return SelectedNode == null ? null : (TreeListNode)SelectedNode.Tag; }
            set { SelectedNode = value == null ? null : value.TreeNode; }
        }

        public void SetFocusedNode(TreeListNode node)
        {
            FocusedNode = node;
            if (node != null)
                node.TreeNode.EnsureVisible();
        }

        public void MoveFirst()
        {
            if (nodes.Count > 0)
                FocusedNode = nodes[0];
        }

        /// <summary>
        /// Adds a node under parent (or at the root) with one value per column, in column order.
        /// </summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode node = new TreeListNode(this);
            object[] values = nodeData as object[];
            if (values != null)
                for (int i = 0; i < values.Length; i++)
                    node.SetValue(i < columns.Count ? columns[i].FieldName : i.ToString(), values[i]);
            (parentNode == null ? nodes : parentNode.Nodes).Add(node);
            return node;
        }

        public void DeleteNode(TreeListNode node)
        {
            if (node != null)
                (node.ParentNode == null ? nodes : node.ParentNode.Nodes).Remove(node);
        }

        public void ClearNodes()
        {
            nodes.Clear();
        }

        public void BeginUnboundLoad()
        {
            unboundLoadCount++;
            BeginUpdate();
        }

        public void EndUnboundLoad()
        {
            if (unboundLoadCount > 0)
                unboundLoadCount--;
            EndUpdate();
            RefreshStateImages(nodes);
        }

        /// <summary>
        /// The node whose key column value equals the key, or null.
        /// </summary>
        public TreeListNode FindNodeByKeyID(object keyID)
        {
            return string.IsNullOrEmpty(KeyFieldName) ? null : FindNodeByFieldValue(KeyFieldName, keyID);
        }

        /// <summary>
        /// The first node, depth first, whose value in the field equals the value, or null.
        /// </summary>
        public TreeListNode FindNodeByFieldValue(string fieldName, object value)
        {
            return Find(nodes, fieldName, value);
        }

        private static TreeListNode Find(TreeListNodes list, string fieldName, object value)
        {
            foreach (TreeListNode node in list)
            {
                if (Equals(node.GetValue(fieldName), value))
                    return node;
                TreeListNode found = Find(node.Nodes, fieldName, value);
                if (found != null)
                    return found;
            }
            return null;
        }

        public TreeListHitInfo CalcHitInfo(Point point)
        {
            TreeViewHitTestInfo hit = HitTest(point);
            TreeListNode node = hit.Node == null ? null : (TreeListNode)hit.Node.Tag;
            HitInfoType type;
            switch (hit.Location)
            {
                case TreeViewHitTestLocations.StateImage: type = HitInfoType.StateImage; break;
                case TreeViewHitTestLocations.Image: type = HitInfoType.SelectImage; break;
                case TreeViewHitTestLocations.PlusMinus: type = HitInfoType.Button; break;
                case TreeViewHitTestLocations.Label: type = HitInfoType.Cell; break;
                default: type = node == null ? HitInfoType.Empty : HitInfoType.None; break;
            }
            TreeListHitInfo info = new TreeListHitInfo(node, type);
            // A cell hit always reports the first column here, because the TreeView has one label
            // per node, whereas DevExpress reports the column under the point.
            if (type == HitInfoType.Cell && columns.Count > 0)
                info.Column = columns[0];
            return info;
        }

        public new void EndUpdate()
        {
            base.EndUpdate();
            RefreshStateImages(nodes);
        }

        /// <summary>
        /// Asks the GetStateImage handlers for each node's state image.
        /// </summary>
        internal void RefreshStateImages(TreeListNodes list)
        {
            // This stub asks for state images only after EndUpdate, EndUnboundLoad or a change of
            // selection, so a handler's answer stays until one of these runs again, unlike
            // DevExpress, which raises GetStateImage as it draws the nodes.
            if (GetStateImage == null || unboundLoadCount > 0)
                return;
            foreach (TreeListNode node in list)
            {
                GetStateImageEventArgs e = new GetStateImageEventArgs(node, node.StateImageIndex);
                GetStateImage(this, e);
                node.StateImageIndex = e.NodeImageIndex;
                RefreshStateImages(node.Nodes);
            }
        }

        /// <summary>
        /// Shows the first visible column's value as each node's text and sorts as that column says.
        /// </summary>
        internal void OnColumnsChanged()
        {
            // Sorting here only switches TreeView.Sorted, which orders nodes by their text,
            // ascending, whatever the column or its SortOrder, unlike DevExpress, which sorts by
            // the chosen column's values in the chosen direction.
            TreeListColumn sortColumn = columns.Find(c => c.SortOrder != SortOrder.None);
            Sorted = sortColumn != null;
        }

        internal string TextColumn
        {
            get
            {
                TreeListColumn first = null;
                foreach (TreeListColumn column in columns)
                    if (column.Visible && (first == null || column.VisibleIndex < first.VisibleIndex))
                        first = column;
                // In this stub only this column's value appears, as each node's text, unlike
                // DevExpress, which shows every visible column as its own cell.
                return first != null ? first.FieldName : columns.Count > 0 ? columns[0].FieldName : "0";
            }
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            TreeNode treeNode = e.Item as TreeNode;
            if (treeNode == null || !optionsBehavior.DragNodes)
                return;
            TreeListNode node = (TreeListNode)treeNode.Tag;
            BeforeDragNodeEventArgs args = new BeforeDragNodeEventArgs(node);
            if (BeforeDragNode != null)
                BeforeDragNode(this, args);
            if (args.CanDrag)
                DoDragDrop(node, DragDropEffects.Copy | DragDropEffects.Move);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            RefreshStateImages(nodes);
        }
    }
}
