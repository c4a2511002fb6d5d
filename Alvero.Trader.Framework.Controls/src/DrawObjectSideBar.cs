using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Easychart.Finance.Objects;
using Alvero.Trader.Shared;
using Alvero.Trader.Shared.Chart;

namespace Alvero.Trader.Framework.Controls
{
    /// <summary>
    /// Side bar listing the chart's drawing tools by category in a tree list, as IndicatorSideBar
    /// lists the indicators; a tool node is dragged onto a chart and its Tag, a DrawToolbox
    /// DragObjectClass carrying the ObjectInit, starts that drawing.
    /// </summary>
    public class DrawObjectSideBar : MenuSideBarBase
    {
        private TreeList tlTools;
        private TreeListColumn treeListColumn1;

        public DrawObjectSideBar()
        {
            tlTools = new TreeList();
            treeListColumn1 = new TreeListColumn();
            treeListColumn1.Caption = "Tool";
            treeListColumn1.FieldName = "Tool";
            treeListColumn1.Visible = true;
            treeListColumn1.VisibleIndex = 0;
            tlTools.Columns.Add(treeListColumn1);
            tlTools.Dock = DockStyle.Fill;
            tlTools.OptionsBehavior.DragNodes = true;
            tlTools.OptionsBehavior.Editable = false;
            tlTools.OptionsView.ShowColumns = false;
            tlTools.OptionsView.ShowIndicator = false;
            tlTools.BeforeDragNode += new BeforeDragNodeEventHandler(tlTools_BeforeDragNode);
            Controls.Add(tlTools);
        }

        /// <summary>
        /// Fills the tree from ChartManager's tool categories.
        /// </summary>
        public void IniControl()
        {
            ChartManager.IniDrawTools();
            tlTools.SelectImageList = ChartManager.ilDraw;
            tlTools.BeginUnboundLoad();
            tlTools.ClearNodes();
            foreach (ObjectCategory category in ChartManager.Categories)
            {
                TreeListNode categoryNode = tlTools.AppendNode(new object[] { category.CategoryName }, null);
                foreach (ObjectInit objInit in category.ObjectList)
                {
                    TreeListNode toolNode = tlTools.AppendNode(new object[] { objInit.Name }, categoryNode);
                    toolNode.Tag = new DragObjectClass(DragObjectTypes.DrawToolbox, ControlTypes.DrawTool, objInit);
                    toolNode.ImageIndex = toolNode.SelectImageIndex = ChartManager.ilDraw.Images.IndexOfKey(objInit.Icon);
                }
            }
            tlTools.EndUnboundLoad();
        }

        void tlTools_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            // Only tool nodes carry a drag object; category nodes are not dragged.
            if (e.Node.Tag == null) e.CanDrag = false;
        }
    }
}
