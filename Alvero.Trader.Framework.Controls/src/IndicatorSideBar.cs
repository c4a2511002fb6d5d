/*
 * Shows the formulas of a plugin file as a tree of namespace folders and formula leaves, and
 * raises IndicatorAdded with the matching formula when a leaf is double-clicked. IniControl reads
 * the file, picks a drag type from the first namespace's name and fills the tree through
 * LoadToTree, which also records each leaf's formula in nodeFormulas for the double-click handler.
 * Each node's Tag holds a DragObjectClass whose CheckState SetCheckedNode toggles and cascades
 * down to children and up to parents; the check-state helpers also accept a bare CheckState or a
 * null Tag. Dragging is limited to tagged leaves, and drops onto the tree itself are refused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Easychart.Finance;

using Alvero.Trader.Managers;
using Alvero.Trader.Shared;

namespace Alvero.Trader.Framework.Controls
{
    /// <summary>
    /// 指标公式树形控件
    /// </summary>
    public partial class IndicatorSideBar : MenuSideBarBase
    {
        #region 事件
        /// <summary>
        /// Raised with the focused leaf's FormulaBase as sender and null event args.
        /// </summary>
        public event EventHandler IndicatorAdded;
        #endregion

        /// <summary>
        /// Maps each formula leaf to the formula looked up while loading; folder nodes have no
        /// entry, so they never raise IndicatorAdded.
        /// </summary>
        private readonly Dictionary<DevExpress.XtraTreeList.Nodes.TreeListNode, FormulaBase> nodeFormulas
            = new Dictionary<DevExpress.XtraTreeList.Nodes.TreeListNode, FormulaBase>();

        public IndicatorSideBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the designer layout through this() first, then loads the tree from the given
        /// plugin file.
        /// </summary>
        public IndicatorSideBar(string pluginFile)
            : this()
        {
            IniControl(pluginFile);
        }

        #region 方法
        /// <summary>
        /// Call once per instance: each call subscribes the handlers again and appends the file's
        /// nodes without clearing earlier ones.
        /// </summary>
        public void IniControl(string pluginFile)
        {
            try
            {
                tlIndicators.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(tlIndicators_BeforeDragNode);
                tlIndicators.DoubleClick += new EventHandler(tlIndicators_DoubleClick);
                tlIndicators.DragEnter += new DragEventHandler(tlIndicators_DragEnter);

                tlIndicators.SelectImageList = imageList1;

                FormulaSpace fs = FormulaSpace.Read(pluginFile);

                DevExpress.XtraTreeList.Nodes.TreeListNode tn = null;
                // The drag type defaults to Indicator and changes only when the first top-level
                // namespace is named exactly ScreenIndicator or SystemIndicator; any other name
                // keeps Indicator. Indexing Namespaces[0] throws when the file has no namespaces,
                // which lands in the catch below.
                DragObjectTypes dot = DragObjectTypes.Indicator;
                if (fs.Namespaces[0].Name == DragObjectTypes.Indicator.ToString())
                    dot = DragObjectTypes.Indicator;
                if (fs.Namespaces[0].Name == DragObjectTypes.ScreenIndicator.ToString())
                {
                    dot = DragObjectTypes.ScreenIndicator;
                }
                if (fs.Namespaces[0].Name == DragObjectTypes.SystemIndicator.ToString())
                    dot = DragObjectTypes.SystemIndicator;

                // The control's Name becomes the drag type name, e.g. "ScreenIndicator".
                this.Name = dot.ToString();

                // Starts at the root (null parent); the same top-level type name is passed down as
                // the formula prefix at every depth.
                LoadToTree(tn, fs, dot.ToString(), dot);

                tlIndicators.MoveFirst();
            }
            catch (Exception ex)
            {
                // Failures are only reported; the tree keeps whatever nodes were appended before
                // the error.
                MessageBox.Show(ex.Message, "Error(IniControl):");
            }
        }

        /// <summary>
        /// Recursively appends one folder node per namespace under tn, descending into each, and
        /// then one leaf per program at that level.
        /// </summary>
        private void LoadToTree(DevExpress.XtraTreeList.Nodes.TreeListNode tn, FormulaSpace fs, string ns, DragObjectTypes dragObjTypes)
        {
            // Each recursive call opens its own nested unbound-load block and closes it before
            // returning.
            tlIndicators.BeginUnboundLoad();
            foreach (FormulaSpace fsc in fs.Namespaces)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode stn
                    = tlIndicators.AppendNode(new object[] { fsc.Name }, tn);

                // Folder tags carry only the namespace's own name, not its full path.
                DragObjectClass doc = new DragObjectClass(dragObjTypes, ControlTypes.Panel, fsc.Name);
                doc.CheckState = CheckState.Unchecked;

                stn.Tag = doc;
                stn.ImageIndex = 0;
                LoadToTree(stn, fsc, ns, dragObjTypes);
            }

            foreach (FormulaProgram fp in fs.Programs)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode stn
                    = tlIndicators.AppendNode(new object[] { fp.FullName }, tn);

                // The lookup name is the top-level prefix plus the program name regardless of
                // nesting depth: with prefix "Indicator", a program "MA" in any sub-namespace is
                // looked up as "Indicator.MA".
                FormulaBase fb = FormulaBase.GetFormulaByName(ns + "." + fp.Name);
                nodeFormulas[stn] = fb;

                DragObjectClass doc = new DragObjectClass(dragObjTypes, ControlTypes.Panel, ns + "." + fp.Name);
                doc.CheckState = CheckState.Unchecked;

                stn.Tag = doc;
                // Image 0 marks folders and 1 marks formulas in imageList1, the list set as
                // SelectImageList.
                stn.ImageIndex = 1; ;
                stn.HasChildren = false;
            }
            tlIndicators.EndUnboundLoad();
        }

        /// <summary>
        /// Unboxes a stored check state, treating null as Unchecked; any other non-CheckState
        /// object throws InvalidCastException.
        /// </summary>
        private CheckState GetCheckState(object obj)
        {
            if (obj != null) return (CheckState)obj;
            else return CheckState.Unchecked;
        }

        private void SetCheckedNode(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            CheckState state;
            // 1.对传入的节点进行选项更改
            try
            {
                // Tag may be a DragObjectClass or a bare CheckState; when the cast fails, or a
                // null Tag makes the property access throw, the fallback reads Tag directly, so a
                // null Tag counts as Unchecked.
                state = GetCheckState(((DragObjectClass)node.Tag).CheckState);
            }
            catch
            {
                state = GetCheckState(node.Tag);

            }
            // 1.1.当为未选中或不确定状态时，改为选中状态
            if (state == CheckState.Indeterminate || state == CheckState.Unchecked)
                state = CheckState.Checked;
            // 1.2.当为选中状态时，改为未选中状态
            else
                state = CheckState.Unchecked;
            // 1.3.因为有级联改变，为防止重复处理，所以起用编辑
            tlIndicators.BeginUpdate();
            try
            {
                ((DragObjectClass)node.Tag).CheckState = state;
            }
            catch
            {
                // Nodes without a DragObjectClass tag keep the bare CheckState in Tag instead.
                node.Tag = state;
            }

            // 2.对与节点相关的节点进行选项更改
            // 2.1.子节点级联更改
            SetCheckedChildNodes(node, state);
            // 2.2.父节点级联更改
            SetCheckedParentNodes(node, state);
            // Repainting resumes only after both cascades, so the tree redraws once for the whole
            // change.
            tlIndicators.EndUpdate();
        }

        /// <summary>
        /// Sets every descendant, depth first, to the same state; it requires every descendant's
        /// Tag to be a DragObjectClass.
        /// </summary>
        private void SetCheckedChildNodes
            (DevExpress.XtraTreeList.Nodes.TreeListNode node, CheckState check)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                ((DragObjectClass)node.Nodes[i].Tag).CheckState = check;
                SetCheckedChildNodes(node.Nodes[i], check);
            }
        }

        /// <summary>
        /// Walks upward: a parent becomes check when all its children hold check, otherwise
        /// Indeterminate, and the test repeats one level higher with the original check. Example:
        /// checking A while sibling B is Unchecked makes the parent Indeterminate, and the
        /// grandparent also Indeterminate since that parent now differs from Checked.
        /// </summary>
        private void SetCheckedParentNodes
            (DevExpress.XtraTreeList.Nodes.TreeListNode node, CheckState check)
        {
            if (node.ParentNode != null)
            {
                bool b = false;
                CheckState state;
                for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
                {
                    if (node.ParentNode.Nodes[i].Tag == null)
                        state = CheckState.Unchecked;
                    else
                    {
                        try
                        {
                            state = (CheckState)((DragObjectClass)node.ParentNode.Nodes[i].Tag).CheckState;
                        }
                        catch
                        {
                            state = (CheckState)node.ParentNode.Nodes[i].Tag;
                        }

                    }
                    // The first sibling that differs is enough to mark the parent Indeterminate;
                    // the node itself is among the siblings and already holds check.
                    if (!check.Equals(state))
                    {
                        b = !b;
                        break;
                    }
                }
                try
                {
                    ((DragObjectClass)node.ParentNode.Tag).CheckState
                        = b ? CheckState.Indeterminate : check;

                }
                catch
                {
                    node.ParentNode.Tag
                        = b ? CheckState.Indeterminate : check;

                }
                SetCheckedParentNodes(node.ParentNode, check);
            }
        }
        #endregion

        #region 事件(Event handling)
        /// <summary>
        /// 双击两次添加到绘图区中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tlIndicators_DoubleClick(object sender, EventArgs e)
        {
            // 1.必须是叶子节点才添加
            if (!((DevExpress.XtraTreeList.TreeList)sender).FocusedNode.HasChildren)
            {
                // 1.事件触发
                // With no subscribers the double-click does nothing.
                FormulaBase fb;
                // Subscribers receive the formula itself as sender and must cast it to
                // FormulaBase.
                if (IndicatorAdded != null
                    && nodeFormulas.TryGetValue(((DevExpress.XtraTreeList.TreeList)sender).FocusedNode, out fb))
                {
                    IndicatorAdded(fb, null);

                }
            }
        }

        void tlIndicators_DragEnter(object sender, DragEventArgs e)
        {
            // A dragged node cannot be dropped back onto the tree itself.
            e.Effect = DragDropEffects.None;
        }

        void tlIndicators_BeforeDragNode(object sender, DevExpress.XtraTreeList.BeforeDragNodeEventArgs e)
        {
            // 1.只有子节点才能拖
            if (e.Node.HasChildren) e.CanDrag = false;
            // Folders and untagged nodes cannot be dragged.
            if (e.Node.Tag == null) e.CanDrag = false;
        }

        /// <summary>
        /// Chooses the state image index: 0 for Unchecked (including a null Tag), 1 for Checked, 2
        /// for Indeterminate.
        /// </summary>
        private void tlIndicators_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            CheckState cs;
            try
            {
                cs = GetCheckState(((DragObjectClass)e.Node.Tag).CheckState);
            }
            catch
            {
                cs = GetCheckState(e.Node.Tag);
            }
            if (cs == CheckState.Unchecked)
                e.NodeImageIndex = 0;
            else if (cs == CheckState.Checked)
                e.NodeImageIndex = 1;
            else
                e.NodeImageIndex = 2;
        }

        private void tlIndicators_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DevExpress.XtraTreeList.TreeListHitInfo hi = tlIndicators.CalcHitInfo(new Point(e.X, e.Y));
                // Only a left click on the state image toggles; clicks elsewhere on the node just
                // select it.
                if (hi.HitInfoType == DevExpress.XtraTreeList.HitInfoType.StateImage)
                    SetCheckedNode(hi.Node);
            }
        }

        private void tlIndicators_KeyDown(object sender, KeyEventArgs e)
        {
            // Space toggles the focused node the same way a click on its state image does.
            if (e.KeyData == Keys.Space)
                SetCheckedNode(tlIndicators.FocusedNode);
        }
        #endregion
    }
}
