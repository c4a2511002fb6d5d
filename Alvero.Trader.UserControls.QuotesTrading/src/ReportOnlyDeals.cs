/*
 * A user control that lists report-only deals in a read-only grid and routes the user's actions on
 * them to FuturesAccountManager. IniUserControl rebinds the grid to a RealTimeSource over
 * FuturesAccountManager.ReportOnlyDeals, so each row is a RealTimeProxyForObject whose Content is
 * searched by key name, such as "Report ID". A left mouse-down records which row was hit, and the
 * Assign Deal button reads that row. The row context menu instead reads the focused row's
 * SequenceNumber. The grid layout is stored in its own "_rods.xbs" file alongside the base
 * control's properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Alvero.Syvirix.API;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using DevExpress.XtraEditors;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    public partial class ReportOnlyDeals : Base.UserControlBase
    {
        /// <summary>
        /// Backing field for Title; it stays null until the setter is called.
        /// </summary>
        private string title;
        /// <summary>
        /// Hit info from the last left mouse-down, kept only when that click landed in a row and
        /// set to null otherwise; bbiAssignDeal_ItemClick depends on it.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo ghi;

        public ReportOnlyDeals()
        {
            // The designer binding to ReportOnlyDeal is only a schema; live data arrives once
            // IniUserControl runs.
            InitializeComponent();
        }

        public override ControlTypes ControlType
        {
            get { return ControlTypes.ReportOnlyDeals; }
        }

        public override string Description
        {
            get { return "Report Only Deals Viewer"; }
        }

        public override string FriendlyName
        {
            get { return "Report Only Deals"; }
        }
                        
        public override string Namespace
        {
            get { return GetType().Namespace; }
        }
        
        public override string FullName
        {
            get { return GetType().FullName; }
        }

        public override string MenuGroup
        {
            get { return "Prices & Trading"; }
        }
        
        public override string ImageKey
        {
            get { return "reportonly"; }
        }
        
        public override string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        public override void IniUserControl()
        {
            // Replaces the designer BindingSource, so rows become real-time proxies rather than
            // ReportOnlyDeal objects, which is why the handlers below read values through proxy
            // Content.
            gridReportOnlyDeals.DataSource = new RealTimeSource { DataSource = FuturesAccountManager.ReportOnlyDeals };
            // Overrides the designer's MultiSelect = true, leaving single-row selection.
            gridViewReportOnlyDeals.OptionsSelection.MultiSelect = false;
            gridViewReportOnlyDeals.OptionsBehavior.Editable = false;
            gridViewReportOnlyDeals.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridViewReportOnlyDeals.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            gridViewReportOnlyDeals.BestFitColumns();
            // The Dispose override in the designer partial removes this handler again; each call
            // to this method adds one more subscription.
            GridAppearances.StyleChanged += new EventHandler<EventArgs>(GridAppearances_StyleChanged);
            // Applies the current style now, because the event only reports later changes.
            GridAppearances.SetViewStyle(gridViewReportOnlyDeals);
        }

        /// <summary>
        /// Holds the instrument accepted by the last DragEnter; it is cleared on leave or
        /// rejection, and DragDrop forwards it only when it is non-null.
        /// </summary>
        DragObjectClass dragObject = null;

        void GridAppearances_StyleChanged(object sender, EventArgs e)
        {
            GridAppearances.SetViewStyle(gridViewReportOnlyDeals);
        }

        /// <summary>
        /// Only the first tree-list-node format is examined, because of the break. If no format
        /// matches, dragObject stays null and e.Effect is left untouched.
        /// </summary>
        private void QuoteControl_DragEnter(object sender, DragEventArgs e)
        {
            dragObject = null;
            string[] xx = e.Data.GetFormats();

            foreach (string format in xx)
            {
                if (format.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = (DevExpress.XtraTreeList.Nodes.TreeListNode)e.Data.GetData(format);
                    // The node's Tag is cast directly, so a tag that is not a DragObjectClass
                    // throws here.
                    DragObjectClass dragObjectTemp = (DragObjectClass)node.Tag;

                    switch (dragObjectTemp.DragObjectType)
                    {
                        case DragObjectTypes.Instrument:
                            dragObject = dragObjectTemp;
                            e.Effect = DragDropEffects.Copy;
                            break;
                        default:
                            dragObject = null;
                            e.Effect = DragDropEffects.None;
                            break;
                    }
                    break;
                }
            }
        }

        private void QuoteControl_DragDrop(object sender, DragEventArgs e)
        {
            if (dragObject != null)
            {
                FireBaseDragDropEvent(dragObject);
            }
        }

        private void QuoteControl_DragLeave(object sender, EventArgs e)
        {
            dragObject = null;
        }

        /// <summary>
        /// The layout file name comes from the properties file name, for example "deals.xbs"
        /// becomes "deals_rods.xbs"; every ".xbs" in the path is replaced. Because there is no try,
        /// a layout save error stops base.SavePropertiesToFile from running.
        /// </summary>
        public override void SavePropertiesToFile(string filename, bool binaryformatter)
        {
            gridViewReportOnlyDeals.SaveLayoutToXml(filename.Replace(".xbs", "_rods.xbs"));
            base.SavePropertiesToFile(filename, binaryformatter);
        }

        public override void LoadProperties(string filename, bool binaryformatter)
        {
            // Any exception is swallowed, so a missing or bad layout leaves the designer layout.
            // A layout failure does not skip base.LoadProperties.
            try
            {
                gridViewReportOnlyDeals.RestoreLayoutFromXml(filename.Replace(".xbs", "_rods.xbs"));
            }
            catch (Exception)
            {
            }
            // Kept in a separate try so a base load failure is also swallowed; the caller never
            // sees an error from either step.
            try
            {
                base.LoadProperties(filename, binaryformatter);
            }
            catch (Exception)
            {
            }
        }

        void bbiAssignDeal_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Uses the row under the last left click, not the focused row; it does nothing if that
            // click missed every row.
            if (ghi == null)
                return;
            RealTimeProxyForObject proxyobject = gridViewReportOnlyDeals.GetRow(ghi.RowHandle) as RealTimeProxyForObject;
            string reportid = (string)proxyobject.Content.Where(x => x.Key.Name == "Report ID").FirstOrDefault().Value;
            // Looks up the execution report by the row's "Report ID" and shows the assign form
            // without blocking, owned by this control.
            frmAssignDeal form = new frmAssignDeal(FuturesAccountManager.GetExecutionReport(reportid));
            form.Show(this);
        }

        void bbiAddDealsSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            int[] handles = gridViewReportOnlyDeals.GetSelectedRows();

            List<int> seqnos = new List<int>();
            foreach (int handle in handles)
            {
                RealTimeProxyForObject proxyobject = gridViewReportOnlyDeals.GetRow(handle) as RealTimeProxyForObject;
                string reportid = (string)proxyobject.Content.Where(x => x.Key.Name == "Report ID").FirstOrDefault().Value;
                // Int32.Parse throws if a Report ID is not numeric.
                seqnos.Add(Int32.Parse(reportid));
            }

            // Needs at least two IDs. For example, selected IDs "17", "18" and "20" become
            // AddDeals([17, 18, 20]), while a single row only raises the warning alert.
            if (seqnos.Count > 1)
            {
                FuturesAccountManager.AddDeals(seqnos);
            }
            else
            {
                AlertMessageManager.AddMessageToShow("Deal Warning",
                    "You must select at least two, or more deals to add!", AlertIcon.Warning, null);
            }
        }

        void bbiAddDealsAccount_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Ignores the grid selection and passes the object from CreateTest together with 101.
            FuturesAccountManager.AddEditReportOnlyDeal(FuturesAccountManager.CreateTest(), 101);
        }

        private void gridViewReportOnlyDeals_MouseDown(object sender, MouseEventArgs e)
        {
            // Right clicks leave ghi unchanged, so it keeps pointing at the last left-clicked row.
            if (e.Button == MouseButtons.Left)
            {
                ghi = gridViewReportOnlyDeals.CalcHitInfo(new Point(e.X, e.Y));
                if (!ghi.InRow)
                    ghi = null;
            }
        }

        private void gridControl_KeyDown(object sender, KeyEventArgs e)
        {
            PrintPreview(e.Control, e.KeyCode, gridReportOnlyDeals);
        }

        private void PrintPreview(bool cntrlKey, Keys key, DevExpress.XtraPrinting.IPrintable cntrl)
        {
            // Ctrl+E or Ctrl+P only shows a message box and nothing is printed; all other keys are
            // ignored.
            if (cntrlKey)
                if (key == Keys.E || key == Keys.P)
                    MessageBox.Show("Printing Library is not found...", "Information",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void gridViewReportOnlyDeals_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Adds four items for row menus and user menus, creating a menu when the click found
            // none. Each item acts on the focused row at the moment it is clicked.
            if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.User)
            {
                if (e.Menu == null)
                    e.Menu = new DevExpress.XtraGrid.Menu.GridViewMenu(gridViewReportOnlyDeals);

                DXMenuItem itemInsertGroup = new DXMenuItem("Insert");
                itemInsertGroup.Click += delegate
                {
                    frmReportOnlyDeal form = new frmReportOnlyDeal()
                    {
                        TopMost = true,
                        StartPosition = FormStartPosition.CenterScreen
                    };
                    form.Show(this);
                };
                e.Menu.Items.Add(itemInsertGroup);

                DXMenuItem itemGroup = new DXMenuItem("Edit");
                itemGroup.Click += delegate
                {
                    // GetRowCellValue gives null when no row is focused or when the cell is empty,
                    // so the method returns before the form opens; the value is parsed from its
                    // string form.
                    object seqvalue = gridViewReportOnlyDeals.GetRowCellValue(gridViewReportOnlyDeals.FocusedRowHandle, gridViewReportOnlyDeals.Columns["SequenceNumber"]);
                    if (seqvalue == null)
                        return;
                    int seqno = System.Int32.Parse(seqvalue.ToString());
                    frmReportOnlyDeal form = new frmReportOnlyDeal(seqno)
                    {
                        TopMost = true,
                        StartPosition = FormStartPosition.CenterScreen
                    };
                    form.Show(this);
                };
                e.Menu.Items.Add(itemGroup);

                DXMenuItem itemAcceptGroup = new DXMenuItem("Accept");
                itemAcceptGroup.Click += delegate
                {
                    object seqvalue = gridViewReportOnlyDeals.GetRowCellValue(gridViewReportOnlyDeals.FocusedRowHandle, gridViewReportOnlyDeals.Columns["SequenceNumber"]);
                    if (seqvalue == null)
                        return;
                    int seqno = System.Int32.Parse(seqvalue.ToString());

                    BuySellReportOnly bso = (BuySellReportOnly)gridViewReportOnlyDeals.GetRowCellValue(gridViewReportOnlyDeals.FocusedRowHandle, gridViewReportOnlyDeals.Columns["BuySell"]);
                    // Both and Sell are refused with a message, and any other BuySellReportOnly
                    // value goes on to AcceptReportOnlyDeal.
                    if (bso == BuySellReportOnly.Both || bso == BuySellReportOnly.Sell)
                    {
                        XtraMessageBox.Show("Can only accept a report with Buy Sell = 'b' or 's'");
                        return;
                    }

                    FuturesAccountManager.AcceptReportOnlyDeal(seqno);
                };
                e.Menu.Items.Add(itemAcceptGroup);

                DXMenuItem itemRejectGroup = new DXMenuItem("Cancel/Reject");
                itemRejectGroup.Click += delegate
                {
                    object seqvalue = gridViewReportOnlyDeals.GetRowCellValue(gridViewReportOnlyDeals.FocusedRowHandle, gridViewReportOnlyDeals.Columns["SequenceNumber"]);
                    if (seqvalue == null)
                        return;
                    int seqno = System.Int32.Parse(seqvalue.ToString());

                    // Deletes right away, with no confirmation step.
                    FuturesAccountManager.DeleteReportOnlyDeal(seqno);
                };
                e.Menu.Items.Add(itemRejectGroup);
            }
        }
    }
}
