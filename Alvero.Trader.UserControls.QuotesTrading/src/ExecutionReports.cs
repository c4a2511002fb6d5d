/*
 * Shows execution reports in a read-only DevExpress grid that stays bound to
 * OrderManager.ExecutionReportsTable through a RealTimeSource, and lets the user act on deals from
 * a context menu. IniUserControl binds the data, sets up the columns and subscribes to the shared
 * style event, which Dispose unsubscribes. The mouse-down handler stores the clicked data row in
 * ghi, and the menu actions built in the popup handler read that field when clicked, so they act
 * on the row last clicked. The drag handlers accept only futures account tree nodes and hand them
 * to the base class on drop. Saving and loading keep the grid layout in a separate "_ers" file,
 * and the base class handles the rest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Nodes;
using Alvero.Syvirix.API;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.Base;
using Alvero.Trader.UserControls.QuotesTrading.Properties;
using NLog;

namespace Alvero.Trader.UserControls.QuotesTrading
{
	/// <summary>
	/// Deals grid bound live to the shared execution reports table. Right-click actions pick deals
	/// by their "Report ID" value. The grid layout is stored beside the workspace file.
	/// </summary>
	public class ExecutionReports : UserControlBase
	{
		#region Declarations

		/// <summary>
		/// Backing field for Title. It stays null until something sets Title.
		/// </summary>
		private string title;
		/// <summary>
		/// Set by DragEnter, read by DragDrop and cleared by DragLeave. It is non-null only while
		/// an accepted futures account object is being dragged over the control.
		/// </summary>
		private DragObjectClass dragObject = null;
		/// <summary>
		/// The last left- or right-click that hit a data row, or null. Every row-based menu action
		/// checks it before doing anything.
		/// </summary>
		private GridHitInfo ghi;
		private GridControl gridExecutionReports;
		private GridView gridViewExecutionReports;
		private System.ComponentModel.IContainer components = null;
		private RepositoryItemButtonEdit buttonCancel;
		private RepositoryItemButtonEdit buttonBlank;
		private RepositoryItemProgressBar progressFill;
		private RepositoryItemButtonEdit buttonEdit;
		private RepositoryItemButtonEdit buttonAccept;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarButtonItem bbiAddDealsAccount;
		private DevExpress.XtraBars.BarButtonItem bbiAddDealsSelected;
		private DevExpress.XtraBars.BarButtonItem bbiAssignDeal;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;

		#endregion Declarations

		#region Constructors

		public ExecutionReports()
		{
			// Builds the controls only. No data is bound until IniUserControl runs.
			InitializeComponent();
		}

		#endregion Constructors

		#region Properties

		public override ControlTypes ControlType
		{
			get { return ControlTypes.Deals; }
		}

		public override string Description
		{
			get { return "Deals Viewer"; }
		}

		public override string FriendlyName
		{
			get { return "Deals"; }
		}

		public override string Namespace
		{
			// Taken from the runtime type, so a subclass reports its own namespace rather than
			// this one.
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
			get { return "qoute"; }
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

		#endregion Properties

		#region Methods

		/// <summary>
		/// Must run once before the grid shows data. Each call adds another StyleChanged
		/// subscription, and Dispose removes only one of them.
		/// </summary>
		public override void IniUserControl()
		{
			// set datasources
			gridExecutionReports.DataSource = new RealTimeSource { DataSource = OrderManager.ExecutionReportsTable };

			// hide unnecessary columns
			gridViewExecutionReports.Columns["Time"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			// A 24-hour time with no date, so a deal at 2:05:09 pm shows as 14:05:09.
			gridViewExecutionReports.Columns["Time"].DisplayFormat.FormatString = "HH:mm:ss";
			// Columns are looked up by field name, so each of these names must exist in the bound
			// table.
			gridViewExecutionReports.Columns["Order Qty"].Visible = false;
			gridViewExecutionReports.Columns["Order Price"].Visible = false;
			gridViewExecutionReports.Columns["Order ID"].Visible = false;
			gridViewExecutionReports.Columns["Symbol"].Visible = false;
			gridViewExecutionReports.Columns["Name"].Caption = "Contract";

			// make grids readonly
			gridViewExecutionReports.OptionsBehavior.Editable = false;

			// make grids single-cell-select
			gridViewExecutionReports.OptionsSelection.EnableAppearanceFocusedCell = false;
			gridViewExecutionReports.FocusRectStyle = DrawFocusRectStyle.CellFocus;
			// Runs after the hiding above, so only the visible columns are sized. Widths fit the
			// rows present at this moment.
			gridViewExecutionReports.BestFitColumns();

			GridAppearances.StyleChanged += GridAppearances_StyleChanged;
			// Applied once here so the view is styled before any later style change is raised.
			GridAppearances.SetViewStyle(gridViewExecutionReports);
		}

		private void GridAppearances_StyleChanged(object sender, EventArgs e)
		{
			// Reapplies the shared style to this view whenever the style is changed.
			GridAppearances.SetViewStyle(gridViewExecutionReports);
		}

		private void QuoteControl_DragEnter(object sender, DragEventArgs e)
		{
			// Cleared on each enter so an object from an earlier drag can never be dropped here.
			dragObject = null;

			// determine which drag object this is
			String[] formats = e.Data.GetFormats();
			// Scans every format the drag offers. The loop ends at the first tree-node format,
			// whether or not that node is accepted.
			foreach (String format in formats)
			{
				// Only the first tree-node format is examined. Only a futures account node is
				// accepted, as a copy.
				if (format.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
				{
					TreeListNode node = (TreeListNode)e.Data.GetData(format);
					// The node's Tag must be a DragObjectClass. Any other type throws an
					// InvalidCastException here.
					var tmpDragObject = (DragObjectClass)node.Tag;
					switch(tmpDragObject.DragObjectType)
					{
						case DragObjectTypes.FuturesAccount:
							dragObject = tmpDragObject;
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
				// Forwards the drop only when DragEnter accepted the object.
				FireBaseDragDropEvent(dragObject);
			}
		}

		private void QuoteControl_DragLeave(object sender, EventArgs e)
		{
			// Clearing here means a drop that follows without a new DragEnter forwards nothing.
			dragObject = null;
		}

		/// <summary>
		/// Writes the grid layout first and then lets the base class save its own properties to the
		/// given file.
		/// </summary>
		public override void SavePropertiesToFile(string filename, bool binaryformatter)
		{
			// Replace swaps every ".xbs" in the path, so "desk.xbs" gives "desk_ers.xbs". Save and
			// load must build this name the same way.
			gridViewExecutionReports.SaveLayoutToXml(filename.Replace(".xbs", "_ers.xbs"));

			// call base
			base.SavePropertiesToFile(filename, binaryformatter);
		}

		/// <summary>
		/// Both steps swallow every exception, so the caller never learns that a load failed.
		/// </summary>
		public override void LoadProperties(string filename, bool binaryformatter)
		{
			try
			{
				// The restore runs before the base load. A missing or unreadable layout file is
				// swallowed, and the base properties still load.
				gridViewExecutionReports.RestoreLayoutFromXml(filename.Replace(".xbs", "_ers.xbs"));
			}
			catch (Exception)
			{ }
			// Kept in its own try block so the base properties still load when the layout restore
			// has thrown.
			try
			{
				// call base
				base.LoadProperties(filename, binaryformatter);
			}
			catch (Exception)
			{ }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Unsubscribes from the shared style event so that it no longer calls into this
			// disposed control.
			if (disposing)
				GridAppearances.StyleChanged -= GridAppearances_StyleChanged;
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Methods

		#region Event Handlers

		private void gridViewExecutionReports_MouseDown(object sender, MouseEventArgs e)
		{
			// Other buttons leave ghi unchanged, so the last left or right click in a data row
			// still decides the target.
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				// Only a left or right click inside a data row is remembered. The menu actions read
				// ghi, so they act on the row last clicked. They do nothing if that click landed
				// outside a data row.
				ghi = gridViewExecutionReports.CalcHitInfo(new Point(e.X, e.Y));
				if (!ghi.InRow || !gridViewExecutionReports.IsDataRow(ghi.RowHandle))
				{
					ghi = null;
				}
			}
		}

		private void gridControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Forwards the Ctrl state and the key code. The grid itself is passed as the printable
			// control.
			PrintPreview(e.Control, e.KeyCode, gridExecutionReports);
		}

		private void PrintPreview(bool cntrlKey, Keys key, IPrintable cntrl)
		{
			// Ctrl+E or Ctrl+P only shows this message; nothing is printed or exported.
			if (cntrlKey && (key == Keys.E || key == Keys.P))
				MessageBox.Show("Printing Library is not found...", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Adds five deal actions to the column and row menus. Other menu types are left alone.
		/// </summary>
		private void gridViewExecutionReports_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			if (e.MenuType == GridMenuType.Column || e.MenuType == GridMenuType.Row)
			{
				// A menu is built only when the grid supplies none for the clicked area. New items
				// are added on every showing.
				if (e.Menu == null)
					e.Menu = new GridViewMenu(gridViewExecutionReports);

				DXMenuItem mnuAddDealsAccount = new DXMenuItem("Add Deals for Account");
				mnuAddDealsAccount.Image = Resources.user_edit;

				SuperToolTip superToolTip = new SuperToolTip();
				ToolTipTitleItem toolTipTitleItem = new ToolTipTitleItem();
				toolTipTitleItem.Text = "Add Deals for Account";
				ToolTipItem toolTipItem = new ToolTipItem();
				toolTipItem.Image = Resources.user_edit;
				toolTipItem.Text = "Add all Deals by selecting a deal for an account, and then clicking on this button will add all deals for the selected deals account.";

				superToolTip.Items.Add(toolTipTitleItem);
				superToolTip.Items.Add(toolTipItem);

				mnuAddDealsAccount.SuperTip = superToolTip;

				// The handler reads ghi when the item is clicked, not when the menu is built. A
				// click that follows a mouse-down outside any row therefore does nothing.
				mnuAddDealsAccount.Click += (o, args) =>
												{
													if (ghi != null)
													{
														// get reportid of the given row
														var row = gridViewExecutionReports.GetRow(ghi.RowHandle) as RealTimeProxyForObject;
														// The field is looked up by its key name and cast to
														// string. A row without "Report ID" throws here.
														var reportId = (string)row.Content.Where(x => x.Key.Name == "Report ID").FirstOrDefault().Value;

														// Passes the id as the raw string. The multi-select
														// action passes a list of parsed integers.
														FuturesAccountManager.AddDeals(reportId);
													}
												};

				e.Menu.Items.Add(mnuAddDealsAccount);

				DXMenuItem mnuAddDealsSelected = new DXMenuItem("Add Selected Deals");
				mnuAddDealsSelected.Image = Resources.style_edit;

				// Works from the grid's current selection rather than from ghi, so it does not
				// depend on where the right-click landed.
				mnuAddDealsSelected.Click += (o, args) =>
				{
					// get all selected rows
					var selectedRows = gridViewExecutionReports.GetSelectedRows();
					var reportIds = new List<int>();
					foreach (var selectedRow in selectedRows)
					{
						// get reportid of the given row
						var row = gridViewExecutionReports.GetRow(selectedRow) as RealTimeProxyForObject;
						// Each selected row must contain a "Report ID" field. A row without one
						// throws before any deals are added.
						var reportId = (string)row.Content.Where(x => x.Key.Name == "Report ID").FirstOrDefault().Value;

						// The report id must be an integer string, or int.Parse throws and no
						// deals are added.
						reportIds.Add(int.Parse(reportId));
					}

					// A single selected deal is refused with a warning; multi-select is enabled in
					// the designer. For example, 3 selected rows send 3 ids in one call.
					if (reportIds.Count > 1)
					{
						FuturesAccountManager.AddDeals(reportIds);
					}
					else
					{
						// Zero or one selected rows land here.
						AlertMessageManager.AddMessageToShow("Deal Warning", "You must select at least two, or more deals to add!", AlertIcon.Warning);
					}
				};

				e.Menu.Items.Add(mnuAddDealsSelected);

				DXMenuItem mnuAssignDeal = new DXMenuItem("Assign Deal");
				mnuAssignDeal.Image = Resources.user_suit;

				// Like the account action, it uses the row from ghi and does nothing when ghi is
				// null.
				mnuAssignDeal.Click += (o, args) =>
												{
													if (ghi != null)
													{
														// get reportid of the given row
														var row = gridViewExecutionReports.GetRow(ghi.RowHandle) as RealTimeProxyForObject;
														var reportId = (string)row.Content.Where(x => x.Key.Name == "Report ID").FirstOrDefault().Value;

														// Looks up the full execution report by its id
														// string and opens the assign form on it. The form
														// is modeless and owned by this control.
														var frmAssignDealWnd = new frmAssignDeal(FuturesAccountManager.GetExecutionReport(reportId));
														frmAssignDealWnd.Show(this);
													}
												};

				e.Menu.Items.Add(mnuAssignDeal);

				// Opens the report-only deal form with the allocation-correction message number
				// and origin.
				DXMenuItem mnuCorrectAllocation = new DXMenuItem("Correct Allocation");
				// Starts a separator, setting the exchange messages apart from the account actions
				// above.
				mnuCorrectAllocation.BeginGroup = true;
				mnuCorrectAllocation.Click += (o, args) =>
											{
												if (ghi != null)
												{
													// The row lookup still throws when the clicked row
													// has no "Report ID" field, even though the form
													// receives only cRef.
													var row = gridViewExecutionReports.GetRow(ghi.RowHandle) as RealTimeProxyForObject;
													var reportId = (string)row.Content.Where(x => x.Key.Name == "Report ID").FirstOrDefault().Value;
													// The reference is taken from the focused row. ghi
													// only decides whether the action runs.
													var cRef = gridViewExecutionReports.GetRowCellValue(gridViewExecutionReports.FocusedRowHandle, this.gridViewExecutionReports.Columns["Report ID"]).ToString();

													// TopMost and CenterParent keep the form in front
													// and centred on the owner, which is this control.
													var frmReportOnlyDeal = new frmReportOnlyDeal(cRef, SyvirixMessageNumber.AllocationCorrection, Origin.Allocation_Correction) { TopMost = true, StartPosition = FormStartPosition.CenterParent };
													frmReportOnlyDeal.Show(this);
												}
											};
				e.Menu.Items.Add(mnuCorrectAllocation);

				DXMenuItem mnuCancelDeal = new DXMenuItem("Cancel Deal");
				// Opens the same form as Correct Allocation, but with the delete message number
				// and the cancellation origin.
				mnuCancelDeal.Click += (o, args) =>
											{
												if (ghi != null)
												{
													// Same as above: ghi gates the action, and the
													// reference comes from the focused row.
													var cRef = gridViewExecutionReports.GetRowCellValue(gridViewExecutionReports.FocusedRowHandle, this.gridViewExecutionReports.Columns["Report ID"]).ToString();

													// TopMost and CenterParent behave as in Correct
													// Allocation. The form is shown modeless, so the
													// grid stays usable while it is open.
													var frmReportOnlyDeal = new frmReportOnlyDeal(cRef, SyvirixMessageNumber.DeleteReportOnlyDeal, Origin.Report_Only_Cancellation) { TopMost = true, StartPosition = FormStartPosition.CenterParent };
													frmReportOnlyDeal.Show(this);
												}
											};
				e.Menu.Items.Add(mnuCancelDeal);
			}
		}

		#endregion Event Handlers

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			this.gridExecutionReports = new DevExpress.XtraGrid.GridControl();
			this.gridViewExecutionReports = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.buttonCancel = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.buttonBlank = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.progressFill = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.buttonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.buttonAccept = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bbiAddDealsAccount = new DevExpress.XtraBars.BarButtonItem();
			this.bbiAddDealsSelected = new DevExpress.XtraBars.BarButtonItem();
			this.bbiAssignDeal = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this.gridExecutionReports)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewExecutionReports)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonBlank)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.progressFill)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonAccept)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridExecutionReports
			// 
			this.gridExecutionReports.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridExecutionReports.Location = new System.Drawing.Point(0, 0);
			this.gridExecutionReports.MainView = this.gridViewExecutionReports;
			this.gridExecutionReports.Name = "gridExecutionReports";
			this.gridExecutionReports.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonCancel,
            this.buttonBlank,
            this.progressFill,
            this.buttonEdit,
            this.buttonAccept});
			this.gridExecutionReports.Size = new System.Drawing.Size(717, 375);
			this.gridExecutionReports.TabIndex = 1;
			this.gridExecutionReports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewExecutionReports});
			this.gridExecutionReports.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_KeyDown);
			// 
			// gridViewExecutionReports
			// 
			this.gridViewExecutionReports.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Gray;
			this.gridViewExecutionReports.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
			this.gridViewExecutionReports.Appearance.ColumnFilterButton.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.gridViewExecutionReports.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Blue;
			this.gridViewExecutionReports.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			this.gridViewExecutionReports.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
			this.gridViewExecutionReports.Appearance.Empty.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
			this.gridViewExecutionReports.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
			this.gridViewExecutionReports.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
			this.gridViewExecutionReports.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.gridViewExecutionReports.Appearance.FilterCloseButton.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			this.gridViewExecutionReports.Appearance.FilterCloseButton.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(225)))));
			this.gridViewExecutionReports.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
			this.gridViewExecutionReports.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewExecutionReports.Appearance.FilterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
			this.gridViewExecutionReports.Appearance.FilterPanel.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.FilterPanel.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
			this.gridViewExecutionReports.Appearance.FixedLine.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridViewExecutionReports.Appearance.FocusedCell.Options.UseFont = true;
			this.gridViewExecutionReports.Appearance.FocusedRow.BackColor = System.Drawing.Color.Black;
			this.gridViewExecutionReports.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
			this.gridViewExecutionReports.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridViewExecutionReports.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.FocusedRow.Options.UseFont = true;
			this.gridViewExecutionReports.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.FooterPanel.BackColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.FooterPanel.BorderColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridViewExecutionReports.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewExecutionReports.Appearance.FooterPanel.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.gridViewExecutionReports.Appearance.FooterPanel.Options.UseFont = true;
			this.gridViewExecutionReports.Appearance.FooterPanel.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.GroupButton.BackColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.GroupButton.BorderColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
			this.gridViewExecutionReports.Appearance.GroupButton.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.GroupButton.Options.UseBorderColor = true;
			this.gridViewExecutionReports.Appearance.GroupButton.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.GroupFooter.BackColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.GroupFooter.BorderColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.GroupFooter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridViewExecutionReports.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
			this.gridViewExecutionReports.Appearance.GroupFooter.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.gridViewExecutionReports.Appearance.GroupFooter.Options.UseFont = true;
			this.gridViewExecutionReports.Appearance.GroupFooter.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.GroupPanel.BackColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridViewExecutionReports.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewExecutionReports.Appearance.GroupPanel.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.GroupPanel.Options.UseFont = true;
			this.gridViewExecutionReports.Appearance.GroupPanel.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.GroupRow.BackColor = System.Drawing.Color.Gray;
			this.gridViewExecutionReports.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridViewExecutionReports.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
			this.gridViewExecutionReports.Appearance.GroupRow.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.GroupRow.Options.UseFont = true;
			this.gridViewExecutionReports.Appearance.GroupRow.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridViewExecutionReports.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
			this.gridViewExecutionReports.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.gridViewExecutionReports.Appearance.HeaderPanel.Options.UseFont = true;
			this.gridViewExecutionReports.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
			this.gridViewExecutionReports.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridViewExecutionReports.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
			this.gridViewExecutionReports.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.HideSelectionRow.Options.UseFont = true;
			this.gridViewExecutionReports.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.HorzLine.BackColor = System.Drawing.Color.Gray;
			this.gridViewExecutionReports.Appearance.HorzLine.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
			this.gridViewExecutionReports.Appearance.Preview.BackColor2 = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.Preview.ForeColor = System.Drawing.Color.Black;
			this.gridViewExecutionReports.Appearance.Preview.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.Preview.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.Row.BackColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridViewExecutionReports.Appearance.Row.ForeColor = System.Drawing.Color.Black;
			this.gridViewExecutionReports.Appearance.Row.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.Row.Options.UseFont = true;
			this.gridViewExecutionReports.Appearance.Row.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(212)))), ((int)(((byte)(212)))));
			this.gridViewExecutionReports.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
			this.gridViewExecutionReports.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridViewExecutionReports.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
			this.gridViewExecutionReports.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridViewExecutionReports.Appearance.SelectedRow.Options.UseFont = true;
			this.gridViewExecutionReports.Appearance.SelectedRow.Options.UseForeColor = true;
			this.gridViewExecutionReports.Appearance.TopNewRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.gridViewExecutionReports.Appearance.TopNewRow.Options.UseFont = true;
			this.gridViewExecutionReports.Appearance.VertLine.BackColor = System.Drawing.Color.Gray;
			this.gridViewExecutionReports.Appearance.VertLine.Options.UseBackColor = true;
			this.gridViewExecutionReports.GridControl = this.gridExecutionReports;
			this.gridViewExecutionReports.Name = "gridViewExecutionReports";
			this.gridViewExecutionReports.OptionsBehavior.Editable = false;
			this.gridViewExecutionReports.OptionsDetail.EnableDetailToolTip = true;
			this.gridViewExecutionReports.OptionsFilter.UseNewCustomFilterDialog = true;
			this.gridViewExecutionReports.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewExecutionReports.OptionsSelection.MultiSelect = true;
			this.gridViewExecutionReports.OptionsView.ShowAutoFilterRow = true;
			this.gridViewExecutionReports.OptionsView.ShowChildrenInGroupPanel = true;
			this.gridViewExecutionReports.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewExecutionReports.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewExecutionReports.PaintStyleName = "Skin";
			this.gridViewExecutionReports.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewExecutionReports_PopupMenuShowing);
			this.gridViewExecutionReports.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewExecutionReports_MouseDown);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AutoHeight = false;
			this.buttonCancel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Cancel Order", null, null, false)});
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.ReadOnly = true;
			this.buttonCancel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// buttonBlank
			// 
			this.buttonBlank.AutoHeight = false;
			this.buttonBlank.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, false)});
			this.buttonBlank.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.buttonBlank.Name = "buttonBlank";
			this.buttonBlank.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// progressFill
			// 
			this.progressFill.EndColor = System.Drawing.Color.Purple;
			this.progressFill.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.progressFill.LookAndFeel.UseDefaultLookAndFeel = false;
			this.progressFill.Name = "progressFill";
			this.progressFill.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
			this.progressFill.ShowTitle = true;
			this.progressFill.StartColor = System.Drawing.Color.Purple;
			// 
			// buttonEdit
			// 
			this.buttonEdit.AutoHeight = false;
			this.buttonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.pencil, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject3, "Edit Order", null, null, false)});
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// buttonAccept
			// 
			this.buttonAccept.AutoHeight = false;
			this.buttonAccept.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.accept, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject4, "Send Edit Order", null, null, false)});
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// barManager1
			// 
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiAddDealsAccount,
            this.bbiAssignDeal,
            this.bbiAddDealsSelected});
			this.barManager1.MaxItemId = 4;
			// 
			// bbiAddDealsAccount
			// 
			this.bbiAddDealsAccount.Border = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.bbiAddDealsAccount.Caption = "Add Deals for Account";
			this.bbiAddDealsAccount.Description = "Add Deals for Account";
			this.bbiAddDealsAccount.Glyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_edit;
			this.bbiAddDealsAccount.Hint = "Add Deals for Selected Account";
			this.bbiAddDealsAccount.Id = 0;
			this.bbiAddDealsAccount.LargeGlyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_edit;
			this.bbiAddDealsAccount.Name = "bbiAddDealsAccount";
			this.bbiAddDealsAccount.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.bbiAddDealsAccount.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
			toolTipTitleItem1.Appearance.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_edit;
			toolTipTitleItem1.Appearance.Options.UseImage = true;
			toolTipTitleItem1.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_edit;
			toolTipTitleItem1.Text = "Add Deals";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Add all Deals by selecting a deal for an account, and then clicking on this button" +
    " will add all deals for the selected deals account.";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.bbiAddDealsAccount.SuperTip = superToolTip1;
			// 
			// bbiAddDealsSelected
			// 
			this.bbiAddDealsSelected.Border = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.bbiAddDealsSelected.Caption = "Add Selected Deals";
			this.bbiAddDealsSelected.Description = "Add Selected Deals";
			this.bbiAddDealsSelected.Glyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.style_edit;
			this.bbiAddDealsSelected.Hint = "Add all Selected Deals";
			this.bbiAddDealsSelected.Id = 2;
			this.bbiAddDealsSelected.LargeGlyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.style_edit;
			this.bbiAddDealsSelected.Name = "bbiAddDealsSelected";
			this.bbiAddDealsSelected.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			toolTipTitleItem2.Appearance.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.style_edit;
			toolTipTitleItem2.Appearance.Options.UseImage = true;
			toolTipTitleItem2.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.style_edit;
			toolTipTitleItem2.Text = "Add Deals";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "Add Selected Deals by holding Ctrl key and selecting more than one, or by holding S" +
    "hift key and selecting more than one";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem2);
			this.bbiAddDealsSelected.SuperTip = superToolTip2;
			// 
			// bbiAssignDeal
			// 
			this.bbiAssignDeal.Border = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
			this.bbiAssignDeal.Caption = "Assign Deal";
			this.bbiAssignDeal.Description = "Assign Deal";
			this.bbiAssignDeal.Glyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_suit;
			this.bbiAssignDeal.Hint = "Assign Deal to another Account";
			this.bbiAssignDeal.Id = 1;
			this.bbiAssignDeal.LargeGlyph = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_suit;
			this.bbiAssignDeal.Name = "bbiAssignDeal";
			this.bbiAssignDeal.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			toolTipTitleItem3.Appearance.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_suit;
			toolTipTitleItem3.Appearance.Options.UseImage = true;
			toolTipTitleItem3.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.user_suit;
			toolTipTitleItem3.Text = "Assign Deal";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "Assign Deal to another Account";
			superToolTip3.Items.Add(toolTipTitleItem3);
			superToolTip3.Items.Add(toolTipItem3);
			this.bbiAssignDeal.SuperTip = superToolTip3;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(717, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 375);
			this.barDockControlBottom.Size = new System.Drawing.Size(717, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 375);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(717, 0);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 375);
			// 
			// ExecutionReports
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridExecutionReports);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ExecutionReports";
			this.Size = new System.Drawing.Size(717, 375);
			((System.ComponentModel.ISupportInitialize)(this.gridExecutionReports)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewExecutionReports)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonBlank)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.progressFill)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonAccept)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
