using System.Windows.Forms;
using Easychart.Finance.Objects;
using Alvero.Trader.Shared;
using Alvero.Trader.Shared.Chart;

namespace Alvero.Trader.Framework.Controls
{
    /// <summary>
    /// Side bar listing the chart's drawing tools by category; a tool is dragged onto a chart as
    /// a DrawToolbox payload carrying its ObjectInit.
    /// </summary>
    public class DrawObjectSideBar : MenuSideBarBase
    {
        private TreeView tvTools;

        public DrawObjectSideBar()
        {
            tvTools = new TreeView();
            tvTools.Dock = DockStyle.Fill;
            tvTools.ItemDrag += new ItemDragEventHandler(tvTools_ItemDrag);
            Controls.Add(tvTools);
        }

        /// <summary>
        /// Fills the tree from ChartManager's tool categories.
        /// </summary>
        public void IniControl()
        {
            ChartManager.IniDrawTools();
            tvTools.ImageList = ChartManager.ilDraw;
            tvTools.BeginUpdate();
            tvTools.Nodes.Clear();
            foreach (ObjectCategory category in ChartManager.Categories)
            {
                TreeNode categoryNode = tvTools.Nodes.Add(category.CategoryName);
                foreach (ObjectInit objInit in category.ObjectList)
                {
                    TreeNode toolNode = categoryNode.Nodes.Add(objInit.Name, objInit.Name, objInit.Icon, objInit.Icon);
                    toolNode.Tag = new DragObjectClass(DragObjectTypes.DrawToolbox, ControlTypes.DrawTool, objInit);
                }
            }
            tvTools.EndUpdate();
        }

        private void tvTools_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = e.Item as TreeNode;
            if (node != null && node.Tag != null)
                DoDragDrop(node.Tag, DragDropEffects.Copy);
        }
    }
}
