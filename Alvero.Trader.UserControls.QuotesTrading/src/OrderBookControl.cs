/*
 * Shows an order book as two live grids on tabs: Orders (open orders) and Trades (execution
 * reports). Both are bound to OrderManager tables through RealTimeSource. IniUserControl must run
 * after construction, because it binds the data, sets up columns by name, adds colour rules and
 * subscribes to two static events that Dispose later removes. On the orders grid,
 * CustomRowCellEdit picks a cancel, edit, accept or blank editor for each row from its status. The
 * button handlers and double-click read the focused row's cells and call OrderManager or open edit
 * dialogs. Shared state ties handlers together: editing selects the Y editor, chi carries
 * MouseDown's hit test into DoubleClick, and dragObject carries DragEnter's accepted instrument
 * into DragDrop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Alvero.Trader.Managers;
using Retlang;
using NLog;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using Alvero.Trader.Data;
using Alvero.Trader.Shared.Imagelist;



namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// The Orders tab holds gridOpenOrders and is selected at start, and the Trades tab holds
    /// gridExecutionReports. Every action that reaches OrderManager starts from the open-orders
    /// view. The trades view is set non-editable in InitializeComponent.
    /// </summary>
    public class OrderBookControl : UserControlBase
    {
        /// <summary>
        /// Backing field for Title. It stays null until a caller sets it.
        /// </summary>
        private string title;
        /// <summary>
        /// Set by gridOpenOrders_MouseDown and read by gridviewOpenOrders_DoubleClick. It is null
        /// until the first MouseDown on gridOpenOrders.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo chi;
        /// <summary>
        /// The instrument accepted by the last DragEnter. DragEnter resets it first, DragLeave
        /// clears it, and DragDrop reads it.
        /// </summary>
        DragObjectClass dragObject = null;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraGrid.GridControl gridExecutionReports;
        private DevExpress.XtraGrid.Views.Grid.GridView gridviewExecutionReports;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraGrid.GridControl gridOpenOrders;
        private DevExpress.XtraGrid.Views.Grid.GridView gridviewOpenOrders;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        /// <summary>
        /// Its Click runs buttonCancel_Click. CustomRowCellEdit assigns it only to X cells of rows
        /// in a working status.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonCancel;
        /// <summary>
        /// Its single button is created disabled and hidden, so a cell using this editor shows
        /// nothing clickable.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonBlank;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressFill;
        /// <summary>
        /// Edit and accept are the two Y-column editors. The editing flag decides which one a
        /// qualifying row gets.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonAccept;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riICNotifications;
        /// <summary>
        /// Changed only by SetEditing. While true, qualifying rows show buttonAccept in the Y
        /// column, and the Qty and Price cells accept edits.
        /// </summary>
        private bool editing = false;
        /// <summary>
        /// Designer container, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;




        /// <summary>
        /// Only builds the controls. Nothing is bound to data until IniUserControl runs.
        /// </summary>
        public OrderBookControl()
        {
            InitializeComponent();
        }

        #region IUserControl Members 

        /// <summary>
        /// These overrides report the control's identity to the host: its type, display names, menu
        /// group and image key.
        /// </summary>
        public override ControlTypes ControlType
        {
            get { return ControlTypes.OrderControl; }
        }

        public override string Description
        {
            get { return "Order Book"; }
        }

        public override string FriendlyName
        {
            get { return "Order Book"; }
        }

        public override string Namespace
        {
            // Namespace and FullName come from the runtime type, so a subclass reports its own
            // names without overriding them.
            get { return this.GetType().Namespace; }
        }

        public override string FullName
        {
            get { return this.GetType().FullName; }
        }

        public override string MenuGroup
        {
            get { return "Prices & Trading"; }
        }

        public override string ImageKey
        {
            get { return "qoute"; }
        }

        /// <summary>
        /// A plain get and set over title, with no change notification.
        /// </summary>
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



        #endregion

        #region UserControlBase Overrides

        /// <summary>
        /// The steps run in this order: subscribe, bind both grids, set up columns by name, add the
        /// colour rules, then apply the shared grid style. It is meant to run once, after
        /// construction.
        /// </summary>
        public override void IniUserControl()
        {
            // Each call adds another handler to OrderResubmit, so calling this method twice would
            // ask the resubmit question twice.
            OrderManager.OrderResubmit += new EventHandler<OrderResubmitEventArgs>(OrderResubmit);

            // RealTimeSource wraps the table, so the grid follows the table's changes rather than
            // holding a snapshot.
            gridExecutionReports.DataSource = new RealTimeSource() { DataSource = OrderManager.ExecutionReportsTable };

            // The grids are bound through RealTimeSource, so their rows are RealTimeProxyForObject
            // wrappers, not the table rows. That is why the mouse and edit handlers look values up
            // by key name in Content. The column setup below indexes columns by name, so the data
            // sources must be assigned first. A name that is missing from the table makes
            // Columns[...] null and throws.
            gridOpenOrders.DataSource = new RealTimeSource() { DataSource = OrderManager.OrdersTable };
            
            // User modifiable section
            gridviewOpenOrders.Columns["X"].Caption = "";
            // X and Y are the button columns, so their headers carry no text.
            gridviewOpenOrders.Columns["Y"].Caption = "";
            // "HH:mm:ss" shows only the 24-hour time of day. The date part of the value is not
            // displayed.
            gridviewOpenOrders.Columns["Time"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridviewOpenOrders.Columns["Time"].DisplayFormat.FormatString = "HH:mm:ss";
            // Exp Date uses the DateTime format type with no custom pattern.
            gridviewOpenOrders.Columns["Exp Date"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;

            gridviewExecutionReports.Columns["Time"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridviewExecutionReports.Columns["Time"].DisplayFormat.FormatString = "HH:mm:ss";
            // The trades tab only shows rows whose Status text equals one of these values exactly,
            // including case and spacing.
            gridviewExecutionReports.ActiveFilterString = "[Status] = 'Filled' OR [Status] = 'PartiallyFilled' OR [Status] = 'Calculated' OR [Status] = 'New'";

            // Data formatting
            gridviewOpenOrders.Columns["Price"].DisplayFormat.FormatString = "#.#0";
            // The pattern keeps two decimals with no forced leading zero. For example, 1.5 formats
            // as 1.50 and 0.25 as .25.
            gridviewOpenOrders.Columns["Avg Price"].DisplayFormat.FormatString = "#.#0";

            // Col Edit for All
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gridviewOpenOrders.Columns)
            {
                // Every open-orders column starts read-only. X and Y are re-enabled below, Fill
                // stays read-only, and SetEditing toggles only Qty and Price.
                col.OptionsColumn.AllowEdit = false;
            }

            gridviewOpenOrders.Columns["Broker"].Visible = true;    
            gridviewOpenOrders.Columns["Counter Party"].Visible = true;
            gridviewOpenOrders.Columns["Order ID"].Visible = true; 

            // Hide Cols
            gridviewOpenOrders.Columns["ID"].Visible = false;
            gridviewOpenOrders.Columns["Comment"].Visible = false;
            gridviewExecutionReports.Columns["Report ID"].Visible = false;
            gridviewExecutionReports.Columns["Trader"].Visible = false;
            gridviewExecutionReports.Columns["Capacity"].Visible = false;


            gridviewExecutionReports.Columns["Broker"].Visible = true;
            // ID is hidden in both views, but buttonCancel_Click and the edit handlers still read
            // it with GetRowCellValue, which works on hidden columns.
            gridviewExecutionReports.Columns["ID"].Visible = false;


            // Add Cancel Button
            gridviewOpenOrders.Columns["X"].OptionsColumn.AllowEdit = true;
            // ShowAlways draws the button in every row, not only in the focused cell. AllowEdit
            // must stay true, or the button cannot be pressed.
            gridviewOpenOrders.Columns["X"].ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            gridviewOpenOrders.Columns["X"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            gridviewOpenOrders.Columns["X"].OptionsColumn.AllowMove = false;
            gridviewOpenOrders.Columns["X"].OptionsColumn.AllowSize = false;
            // Width is fixed at 60 because AllowSize is off for this column.
            gridviewOpenOrders.Columns["X"].Width = 60;
            // Both button columns start with the blank editor. CustomRowCellEdit swaps in the real
            // button per row, depending on the row's status.
            gridviewOpenOrders.Columns["X"].ColumnEdit = buttonBlank;

            // Add Edit Button
            gridviewOpenOrders.Columns["Y"].OptionsColumn.AllowEdit = true;
            gridviewOpenOrders.Columns["Y"].ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            gridviewOpenOrders.Columns["Y"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            gridviewOpenOrders.Columns["Y"].OptionsColumn.AllowMove = false;
            gridviewOpenOrders.Columns["Y"].OptionsColumn.AllowSize = false;
            gridviewOpenOrders.Columns["Y"].Width = 60;
            gridviewOpenOrders.Columns["Y"].ColumnEdit = buttonBlank;

            // Add Progress Bar
            gridviewOpenOrders.Columns["Fill"].OptionsColumn.AllowEdit = false;
            // The progress bar only displays the value, since the column is not editable.
            gridviewOpenOrders.Columns["Fill"].ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            gridviewOpenOrders.Columns["Fill"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            gridviewOpenOrders.Columns["Fill"].ColumnEdit = progressFill;

            // The image list must be set on the editor so that each item's image index resolves to
            // a glyph.
            riICNotifications.SmallImages = CustomImageList.Notifications;
            // Only the Calranor and IxbeZo flavours' orders table has the Info column.
            if (gridviewOpenOrders.Columns["Info"] != null)
            {
                gridviewOpenOrders.Columns["Info"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                gridviewOpenOrders.Columns["Info"].Caption = "";
                gridviewOpenOrders.Columns["Info"].OptionsColumn.AllowMove = false;
                gridviewOpenOrders.Columns["Info"].OptionsColumn.AllowSize = false;
                // The width of 24 fits the single notification glyph. Item values 0 to 2 map to the
                // image indexes of the same number.
                gridviewOpenOrders.Columns["Info"].Width = 24;
                gridviewOpenOrders.Columns["Info"].ColumnEdit = riICNotifications;
            }

            // The conditions look up the Status and Side columns by name, so they can only be
            // added after the data source has created those columns.
            AddStyleConditions();


            // A style change is reapplied to both views, so the two tabs stay consistent with each
            // other.
            GridAppearances.StyleChanged += new EventHandler<EventArgs>(GridAppearances_StyleChanged);
            // Applied here once as well as in the StyleChanged handler, so the grids are styled
            // before any change is raised.
            GridAppearances.SetViewStyle(gridviewOpenOrders);
            GridAppearances.SetViewStyle(gridviewExecutionReports);

        }

        /// <summary>
        /// Reached through a static event. Dispose removes it so that a disposed control is not
        /// restyled.
        /// </summary>
        private void GridAppearances_StyleChanged(object sender, EventArgs e)
        {
            GridAppearances.SetViewStyle(gridviewOpenOrders);
            GridAppearances.SetViewStyle(gridviewExecutionReports);
        }



        ~OrderBookControl()
        {
        }

        /// <summary>
        /// Adds seven equality rules on the open-orders Status cell and two Side rules shared by
        /// both views. gridviewOpenOrders_RowCellStyle sets the same back colours for most of these
        /// statuses, so a colour change has to be made in both places.
        /// </summary>
        private void AddStyleConditions()
        {
            // Status Conditions
            StyleFormatCondition cond2 = new StyleFormatCondition();
            // Purple background with white text marks Rejected.
            cond2.Appearance.BackColor = System.Drawing.Color.Purple;
            cond2.Appearance.ForeColor = System.Drawing.Color.White;
            cond2.Appearance.Options.UseForeColor = true;
            cond2.Appearance.Options.UseBackColor = true;
            cond2.ApplyToRow = false;
            cond2.Condition = FormatConditionEnum.Equal;
            // Status conditions compare the cell value with an exact string. Each status needs its
            // own condition.
            cond2.Value1 = "Rejected";
            cond2.Column = gridviewOpenOrders.Columns["Status"];
            gridviewOpenOrders.FormatConditions.Add(cond2);

            cond2 = new StyleFormatCondition();
            // Error is coloured only by this condition, because gridviewOpenOrders_RowCellStyle
            // has no Error branch.
            cond2.Appearance.BackColor = System.Drawing.Color.Red;
            cond2.Appearance.ForeColor = System.Drawing.Color.White;
            cond2.Appearance.Options.UseForeColor = true;
            cond2.Appearance.Options.UseBackColor = true;
            cond2.ApplyToRow = false;
            cond2.Condition = FormatConditionEnum.Equal;
            cond2.Value1 = "Error";
            cond2.Column = gridviewOpenOrders.Columns["Status"];
            gridviewOpenOrders.FormatConditions.Add(cond2);

            cond2 = new StyleFormatCondition();
            // Filled, Dealt, Done for Day and Reported all share the gray background with white
            // text.
            cond2.Appearance.BackColor = System.Drawing.Color.Gray;
            cond2.Appearance.ForeColor = System.Drawing.Color.White;
            cond2.Appearance.Options.UseForeColor = true;
            cond2.Appearance.Options.UseBackColor = true;
            cond2.ApplyToRow = false;
            cond2.Condition = FormatConditionEnum.Equal;
            cond2.Value1 = "Filled";
            cond2.Column = gridviewOpenOrders.Columns["Status"];
            gridviewOpenOrders.FormatConditions.Add(cond2);

            cond2 = new StyleFormatCondition();
            cond2.Appearance.BackColor = System.Drawing.Color.Gray;
            cond2.Appearance.ForeColor = System.Drawing.Color.White;
            cond2.Appearance.Options.UseForeColor = true;
            cond2.Appearance.Options.UseBackColor = true;
            cond2.ApplyToRow = false;
            cond2.Condition = FormatConditionEnum.Equal;
            cond2.Value1 = "Dealt";
            cond2.Column = gridviewOpenOrders.Columns["Status"];
            gridviewOpenOrders.FormatConditions.Add(cond2);

            cond2 = new StyleFormatCondition();
            cond2.Appearance.BackColor = System.Drawing.Color.Gray;
            cond2.Appearance.ForeColor = System.Drawing.Color.White;
            cond2.Appearance.Options.UseForeColor = true;
            cond2.Appearance.Options.UseBackColor = true;
            cond2.ApplyToRow = false;
            cond2.Condition = FormatConditionEnum.Equal;
            cond2.Value1 = "Done for Day";
            cond2.Column = gridviewOpenOrders.Columns["Status"];
            gridviewOpenOrders.FormatConditions.Add(cond2);

            cond2 = new StyleFormatCondition();
            cond2.Appearance.BackColor = System.Drawing.Color.Gray;
            cond2.Appearance.ForeColor = System.Drawing.Color.White;
            cond2.Appearance.Options.UseForeColor = true;
            cond2.Appearance.Options.UseBackColor = true;
            cond2.ApplyToRow = false;
            cond2.Condition = FormatConditionEnum.Equal;
            cond2.Value1 = "Reported";
            cond2.Column = gridviewOpenOrders.Columns["Status"];
            gridviewOpenOrders.FormatConditions.Add(cond2);

            cond2 = new StyleFormatCondition();
            // Salmon background marks Cancelled.
            cond2.Appearance.BackColor = System.Drawing.Color.Salmon;
            cond2.Appearance.ForeColor = System.Drawing.Color.White;
            cond2.Appearance.Options.UseForeColor = true;
            cond2.Appearance.Options.UseBackColor = true;
            cond2.ApplyToRow = false;
            cond2.Condition = FormatConditionEnum.Equal;
            cond2.Value1 = "Cancelled";
            cond2.Column = gridviewOpenOrders.Columns["Status"];
            gridviewOpenOrders.FormatConditions.Add(cond2);

            // Side Conditions
            cond2 = new StyleFormatCondition();
            // Only the text colour is set, so the status and row background colours still show
            // through on Buy rows.
            cond2.Appearance.ForeColor = System.Drawing.Color.LimeGreen;
            cond2.Appearance.Options.UseForeColor = true;
            cond2.ApplyToRow = true;
            // The side conditions use ApplyToRow, so they colour the whole row's text, while the
            // status conditions above colour only the Status cell. The same condition instance is
            // added to both views, and its Column belongs to the open-orders view.
            cond2.Condition = FormatConditionEnum.Equal;
            cond2.Value1 = "Buy";
            cond2.Column = gridviewOpenOrders.Columns["Side"];
            gridviewOpenOrders.FormatConditions.Add(cond2);
            gridviewExecutionReports.FormatConditions.Add(cond2);

            cond2 = new StyleFormatCondition();
            // Sell rows get red text across the row, in both views.
            cond2.Appearance.ForeColor = System.Drawing.Color.Red;
            cond2.Appearance.Options.UseForeColor = true;
            cond2.ApplyToRow = true;
            cond2.Condition = FormatConditionEnum.Equal;
            cond2.Value1 = "Sell";
            cond2.Column = gridviewOpenOrders.Columns["Side"];
            gridviewOpenOrders.FormatConditions.Add(cond2);
            gridviewExecutionReports.FormatConditions.Add(cond2);

        }

        /// <summary>
        /// Runs when the cancel button in an X cell is clicked. Pressing the cell focuses its row,
        /// so FocusedRowHandle points at that order.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The cancel acts on the focused row's ID. ToString throws if that cell is null.
                string OrderID = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["ID"]).ToString();
                // The ID text taken from the row is passed to OrderManager.Cancel as it stands.
                OrderManager.Cancel(OrderID);
                // Focus moves off the X button column to the column at index 2 after the request
                // is sent.
                gridviewOpenOrders.FocusedColumn = gridviewOpenOrders.Columns[2];
            }
            catch (Exception ex)
            {
                // The message box is owned by this control and shown before the rethrow, so the
                // user sees the error even though it keeps propagating.
                DevExpress.XtraEditors.XtraMessageBox.Show(this, ex.Message, "Order Cancel Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw ex;
            }



        }

        #endregion

        /// <summary>
        /// Wired to the open-orders view, so sender is that master view. e.RowHandle and
        /// e.RelationIndex identify which detail to fetch.
        /// </summary>
        private void gridview_MasterRowExpanded(object sender, DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventArgs e)
        {
            // The detail view exists only once the row has expanded, so it is fetched here rather
            // than when the master view is set up.
            GridView detailView = (sender as GridView).GetDetailView(e.RowHandle, e.RelationIndex) as GridView;

            if (detailView != null)
            {
                AdjustChildView(detailView);
            }
        }

        /// <summary>
        /// Prepares a newly expanded detail view. It hides the auto filter row, makes the view
        /// read-only and formats its Time column like the master.
        /// </summary>
        private void AdjustChildView(GridView childview)
        {
            // BeginUpdate and EndUpdate wrap the changes so the detail view repaints once. The
            // "Time" column must exist in the detail view, or the indexer returns null and the
            // next line throws.
            childview.BeginUpdate();
            childview.OptionsView.ShowAutoFilterRow = false;
            childview.OptionsBehavior.Editable = false;
            // This setting is on the master view, not the child. It keeps a single detail shown
            // without tabs.
            gridviewOpenOrders.OptionsDetail.ShowDetailTabs = false;
            childview.Columns["Time"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            childview.Columns["Time"].DisplayFormat.FormatString = "HH:mm:ss";
            childview.EndUpdate();
        }

        /// <summary>
        /// The grid calls this for each cell it shows or edits. Only X and Y get an editor chosen
        /// here, and every other column keeps its ColumnEdit.
        /// </summary>
        private void gridviewOpenOrders_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Negative handles are not data rows, for example group rows or the auto filter row.
            // There is no order to read from them.
            if (e.RowHandle < 0) return;

            if (e.Column.FieldName == "X")
            {
                GridView gridview = sender as GridView;
                    gridview = sender as GridView;
                    // A direct cast to bool throws if the OrderEditable cell holds null or DBNull.
                    bool editable = (bool)gridview.GetRowCellValue(e.RowHandle, gridview.Columns["OrderEditable"]);

                    // The status is read as text, so a DBNull cell gives an empty string and falls
                    // through to the blank editor.
                    string Status = (string)gridview.GetRowCellValue(e.RowHandle, gridview.Columns["Status"]).ToString();
                    // Only these exact status strings get a live cancel button. Every other
                    // status, including any spelling variant, gets the inert blank editor.
                    if (Status == "New" || Status == "Pending New" || Status == "Partially Filled" || Status == "Pending Replace" || Status == "Replaced" )
                    {
                        e.RepositoryItem = buttonCancel;
                    }
                    else
                    {
                        e.RepositoryItem = buttonBlank;
                        
                    }                
            }

            // The Y column chooses its editor by OrderEditable, the status and the editing flag.
            if (e.Column.FieldName == "Y")
            {
                GridView gridview2 = sender as GridView;
                gridview2 = sender as GridView;
                bool editable = (bool)gridview2.GetRowCellValue(e.RowHandle, gridview2.Columns["OrderEditable"]);
                string AlgoType = (string)gridview2.GetRowCellValue(e.RowHandle, gridview2.Columns["Name"]);

                string Status = (string)gridview2.GetRowCellValue(e.RowHandle, gridview2.Columns["Status"]).ToString();
                // The edit button needs OrderEditable to be true and a working status. Unlike the
                // cancel column, "Pending Replace" is not included here. The editing flag chooses
                // between the pencil (start edit) and the accept (send replace) editor.
                if (editable && (Status == "New" || Status == "Pending New" || Status == "Partially Filled" || Status == "Replaced"))
                {
                    if (!editing)
                    {
                        e.RepositoryItem = buttonEdit;
                    }
                    else
                    {
                        e.RepositoryItem = buttonAccept;
                    }
                }
                else
                {
                    e.RepositoryItem = buttonBlank; 
                }
            }
        }

        /// <summary>
        /// Opens an edit dialog for the focused order. The Algo Type cell chooses between the algo
        /// dialog and the plain order dialog.
        /// </summary>
        private void buttonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string AlgoType = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Algo Type"]).ToString();
            

            // These four algo types open the algo dialog with the order looked up by ID. Every
            // other order opens the plain edit dialog, which is built from the row's cell values.
            if (AlgoType == "C_PAIR" || AlgoType == "VOL_PAIR" || AlgoType == "VWAP" || AlgoType == "TWAP")
            {
                // The ID text is the key for the lookup in OrderManager.OrdersList, and it is
                // passed to the dialog together with the found order.
                string id = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["ID"]).ToString();
                Alvero.Trader.Data.SingleOrder ord = Alvero.Trader.Managers.OrderManager.OrdersList.Find(id);
                frmEditAlgoOrder frm = new frmEditAlgoOrder(ord, id);
                frm.ShowDialog(this);
            }else{

            // The plain dialog gets every value from the focused row's cells rather than from an
            // order object.
            string AccountID = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Account"]).ToString();
            string Symbol = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Symbol"]).ToString();
            string ID = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["ID"]).ToString();
            // int.Parse and double.Parse use the current culture, so a price shown as "1,5" or
            // "1.5" parses differently depending on the machine locale.
            int Qty = int.Parse(gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Qty"]).ToString());
            double Price = double.Parse(gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Price"]).ToString());
            string bside = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Side"]).ToString();
            // TriggerPrice must hold numeric text. An empty cell makes double.Parse throw.
            double trigger = double.Parse(gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["TriggerPrice"]).ToString());
            // Any Side text other than "Sell" is treated as Buy.
            Alvero.Trader.Data.Side MySide = Side.Buy;
            if (bside == "Sell")
            {
                MySide = Side.Sell;
            }

            // ShowDialog blocks until the dialog closes, so the focus change below runs only
            // afterwards.
            frmEditOrder frm = new frmEditOrder(ID, AccountID, Symbol, Qty, Price, MySide, trigger);
            frm.ShowDialog(this);
            }
            // Focus moves to the column at index 2 once the dialog closes. Reordering the columns
            // changes which column receives focus.
            gridviewOpenOrders.FocusedColumn = gridviewOpenOrders.Columns[2];
        }

        /// <summary>
        /// The flag and the Qty/Price edit permission always change together, so the Y column
        /// editor and the editable cells stay in step.
        /// </summary>
        private void SetEditing()
        {
            // The first call unlocks Qty and Price and sets editing. The next call locks them and
            // clears it.
            if (!editing)
            {
                gridviewOpenOrders.Columns["Qty"].OptionsColumn.AllowEdit = true;
                gridviewOpenOrders.Columns["Price"].OptionsColumn.AllowEdit = true;
                editing = true;
            }
            else
            {
                gridviewOpenOrders.Columns["Qty"].OptionsColumn.AllowEdit = false;
                gridviewOpenOrders.Columns["Price"].OptionsColumn.AllowEdit = false;
                editing = false;
            }
        }

        /// <summary>
        /// Sends a replace for the focused order built from its current Qty, Price and TriggerPrice
        /// cells.
        /// </summary>
        private void buttonAccept_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            SetEditing();
            // SetEditing runs before the values are read, so the cells are locked again by the
            // time the replace is sent. Qty must be integer text: "100" parses, while "100.0"
            // throws.
            string ID = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["ID"]).ToString();
            int Qty = int.Parse(gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Qty"]).ToString());
            double Price = double.Parse(gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Price"]).ToString());
            double trigger = double.Parse(gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["TriggerPrice"]).ToString());
            // For example, cells of "100", "1.25" and "0" send SendReplaceOrder(ID, 100, 1.25, 0),
            // in a culture that uses "." as the decimal separator.
            OrderManager.SendReplaceOrder(ID, Qty, Price, trigger);
        }

        /// <summary>
        /// Runs for each cell as it is painted and sets that cell's appearance. Negative handles
        /// are skipped because they are not order rows.
        /// </summary>
        private void gridviewOpenOrders_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0) return;

            GridView View = sender as GridView;
            if (e.Column.FieldName == "Status")
            {
                // The status is compared by its display text, so a display format on the Status
                // column would change which colours match.
                string Status = View.GetRowCellDisplayText(e.RowHandle, View.Columns["Status"]);
                if (Status == "Rejected")
                {
                    e.Appearance.BackColor = System.Drawing.Color.Purple;
                }
                if (Status == "Cancelled")
                {
                    e.Appearance.BackColor = System.Drawing.Color.Salmon;
                }
                if (Status == "Filled" || Status == "Dealt" || Status == "Reported" || Status == "Done for Day")
                {
                    e.Appearance.BackColor = System.Drawing.Color.Gray;
                }
            }


            // Fill cells always get white text, whatever the row's status.
            if (e.Column.FieldName == "Fill")
            {
                // The white text is for the progress bar title shown over the purple fill.
                e.Appearance.ForeColor = System.Drawing.Color.White;
            }
        }

        /// <summary>
        /// Handles OrderManager.OrderResubmit, which IniUserControl subscribes and Dispose removes.
        /// The message box has no owner window.
        /// </summary>
        private void OrderResubmit(object sender, OrderResubmitEventArgs args)
        {
            // The question is shown modally. On Yes, the same order object from the event is sent
            // again as a new single order. On No, nothing is sent.
            DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show("The Order submit failed, do you want to re-submit this order?",
                            "Order Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            if (result == DialogResult.Yes)
                OrderManager.SendNewOrderSingle(args.Order);

          

        }


        #region Drag Drop

        /// <summary>
        /// Decides on entry whether a drag can drop here. The previous object is cleared first so
        /// that an old acceptance cannot carry over.
        /// </summary>
        private void QuoteControl_DragEnter(object sender, DragEventArgs e)
        {
            dragObject = null;

            string[] formats = e.Data.GetFormats();

            string format;
            // Formats are checked in the order GetFormats returns them.
            for (int i = 0; i < formats.Length; i++)
            {
                format = formats[i];
                // Only the first TreeListNode format decides the drop. If no such format is
                // present, dragObject stays null and the effect is left unchanged. The node Tag
                // must be a DragObjectClass, or the cast throws.
                if (format.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode tn = (DevExpress.XtraTreeList.Nodes.TreeListNode)e.Data.GetData(format);
                    DragObjectClass obj = (DragObjectClass)tn.Tag;
                    DragObjectTypes type = obj.DragObjectType;
                    switch (type)
                    {
                        // Only instruments are accepted, and they are copied. Any other drag
                        // object type is refused and clears the pending object.
                        case DragObjectTypes.Instrument:
                            dragObject = obj;
                            e.Effect = DragDropEffects.Copy;
                            break;
                        default:
                            dragObject = null;
                            e.Effect = DragDropEffects.None;
                            break;
                    }
                    // The break stops the scan after the first TreeListNode format, whether it was
                    // accepted or refused.
                    break;

                }

            }

        }

        /// <summary>
        /// Wired to both grids. The drop itself carries no data to this handler, only the object
        /// chosen in DragEnter.
        /// </summary>
        private void QuoteControl_DragDrop(object sender, DragEventArgs e)
        {


            // Nothing is raised unless DragEnter accepted an instrument.
            if (dragObject != null)
            {
                // Passes the accepted instrument object to the base class.
                FireBaseDragDropEvent(dragObject);
            }
        }

        /// <summary>
        /// Wired on both grids.
        /// </summary>
        private void QuoteControl_DragLeave(object sender, EventArgs e)
        {

            // The pending object is cleared here so that a drop after the pointer has left and
            // re-entered is decided by a fresh DragEnter.
            dragObject = null;
        }



        #endregion

        #region Load & Save Layouts

        /// <summary>
        /// Saves each grid's layout as XML to a sibling file, then lets the base class write the
        /// main file under the original name.
        /// </summary>
        public override void SavePropertiesToFile(string filename, bool binaryformatter)
        {
            // The layout file names are derived from the base name. For example, "desk.xbs" gives
            // "desk_oo.xbs" for orders and "desk_of.xbs" for trades. If the name contains no
            // ".xbs", Replace changes nothing and all three writes use the same path.
            gridviewOpenOrders.SaveLayoutToXml(filename.Replace(".xbs", "_oo.xbs"));
            gridviewExecutionReports.SaveLayoutToXml(filename.Replace(".xbs", "_of.xbs"));
            // Base properties are saved after the two grid layouts.
            base.SavePropertiesToFile(filename, binaryformatter);
        }

        /// <summary>
        /// Mirrors SavePropertiesToFile: the same name rewrite finds the two layout files.
        /// </summary>
        public override void LoadProperties(string filename, bool binaryformatter)
        {
            try
            {
                // The grid layouts are restored before the base properties. If either restore
                // throws, the exception is ignored and base.LoadProperties still runs.
                gridviewOpenOrders.RestoreLayoutFromXml(filename.Replace(".xbs", "_oo.xbs"));
                gridviewExecutionReports.RestoreLayoutFromXml(filename.Replace(".xbs", "_of.xbs"));
            }
            catch (Exception)
            {
            }
            try
            {
                // Base failures are swallowed too, so LoadProperties never throws to its caller.
                base.LoadProperties(filename, binaryformatter);
            }
            catch (Exception)
            {
            }
        }

        #endregion


        /// <summary>
        /// Opens the edit dialog only when the last MouseDown hit a data cell, not a header or
        /// empty space.
        /// </summary>
        private void gridviewOpenOrders_DoubleClick(object sender, EventArgs e)
        {
            if (chi.InRowCell)
                CheckForEdit(chi.Column, chi.RowHandle, gridviewOpenOrders);
        }

        /// <summary>
        /// Records the hit test on each press. A press on an Info cell opens the notification
        /// dialog for that row's order.
        /// </summary>
        private void gridOpenOrders_MouseDown(object sender, MouseEventArgs e)
        {
            
            // chi holds the hit test from the most recent MouseDown. The double-click handler
            // reuses it rather than recomputing, so it depends on MouseDown having fired first for
            // the same click.
            chi = gridviewOpenOrders.CalcHitInfo(new Point(e.X, e.Y));

            if (chi.InRowCell)
            {
                if (chi.Column.FieldName == "Info")
                {
                    // The row object is the RealTimeSource proxy, so values are read from its
                    // Content pairs by key name. A non-proxy row ends the handler.
                    DevExpress.Data.RealTimeProxyForObject Order = gridviewOpenOrders.GetRow(chi.RowHandle) as DevExpress.Data.RealTimeProxyForObject;
                    if (Order == null) return;
                    // Content values are cast to string and parsed. A key that is absent makes
                    // FirstOrDefault return a default pair whose Value is null, and int.Parse then
                    // throws. A count of 0 opens no dialog.
                    int orderID = int.Parse((string)Order.Content.Where(x => x.Key.Name == "Order ID").FirstOrDefault().Value);
                    int notificationsCount = int.Parse((string)Order.Content.Where(x => x.Key.Name == "Info").FirstOrDefault().Value);
                    if (notificationsCount == 0) return;
                    
                    // Shown modally for the order number parsed above.
                    frmOrderNotification frm = new frmOrderNotification(orderID);
                    frm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Opens the plain edit dialog for a working order. Clicks on the X and Y button columns
        /// are ignored, so pressing a button never also opens this dialog.
        /// </summary>
        private void CheckForEdit(DevExpress.XtraGrid.Columns.GridColumn col, int rowhandle, GridView view)
        {
            try
            {
                if (col.FieldName != "X" && col.FieldName != "Y")
                {
                    DevExpress.Data.RealTimeProxyForObject Order = view.GetRow(rowhandle) as DevExpress.Data.RealTimeProxyForObject;
                    // The Status cast expects string content. A missing key makes Value null, so
                    // the status matches none of the values below and no dialog opens.
                    string status = (string)Order.Content.Where(x => x.Key.Name == "Status").FirstOrDefault().Value;
                    // Double-click editing uses the same working statuses as the edit button, but
                    // it does not check OrderEditable.
                    if (status == "New" || status == "Pending New" || status == "Partially Filled" || status == "Replaced")
                    {
                        string AccountID = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Account"]).ToString();
                        string Symbol = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Symbol"]).ToString();
                        string ID = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["ID"]).ToString();
                        int Qty = int.Parse(gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Qty"]).ToString());
                        double Price = double.Parse(gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Price"]).ToString());
                        string bside = gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["Side"]).ToString();
                        double trigger = double.Parse(gridviewOpenOrders.GetRowCellValue(gridviewOpenOrders.FocusedRowHandle, gridviewOpenOrders.Columns["TriggerPrice"]).ToString());
                        Alvero.Trader.Data.Side MySide = Side.Buy;
                        if (bside == "Sell")
                        {
                            MySide = Side.Sell;
                        }

                        frmEditOrder frm = new frmEditOrder(ID, AccountID, Symbol, Qty, Price, MySide, trigger);
                        frm.ShowDialog(this);
                        // After the dialog closes, focus moves to the column at index 2, as in the
                        // edit button path.
                        gridviewOpenOrders.FocusedColumn = gridviewOpenOrders.Columns[2];
                    }
                } 
            }
            catch (Exception ex) { MessageBox.Show(ex.ToString()); }
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Both events are static. Without removing the handlers, the order manager and grid
            // appearances would keep the control reachable and keep calling into its disposed
            // grids.
            if (disposing)
            {
                // Removing a new delegate works because delegates compare by target and method, so
                // this removes the handler that IniUserControl added.
                OrderManager.OrderResubmit -= new EventHandler<OrderResubmitEventArgs>(OrderResubmit);
                GridAppearances.StyleChanged -= GridAppearances_StyleChanged;
            }
            if (disposing && (components != null))
            {
                // The container is disposed only on an explicit dispose, not from the finalizer
                // path.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two tabs, their grids and views, and the repository items, and wires the grid
        /// events. The repository items are registered on gridOpenOrders so that its columns and
        /// CustomRowCellEdit can use them. BeginInit/EndInit and SuspendLayout/ResumeLayout bracket
        /// the setup so that each control applies its settings once.
        /// </summary>
        private void InitializeComponent()
        {
            xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            gridExecutionReports = new DevExpress.XtraGrid.GridControl();
            gridviewExecutionReports = new DevExpress.XtraGrid.Views.Grid.GridView();
            xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            gridOpenOrders = new DevExpress.XtraGrid.GridControl();
            gridviewOpenOrders = new DevExpress.XtraGrid.Views.Grid.GridView();
            buttonCancel = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            buttonBlank = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            progressFill = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            buttonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            buttonAccept = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            riICNotifications = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridExecutionReports)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridviewExecutionReports)).BeginInit();
            xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridOpenOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridviewOpenOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(buttonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(buttonBlank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(progressFill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(buttonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(buttonAccept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).BeginInit();
            xtraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(riICNotifications)).BeginInit();
            SuspendLayout();
            // 
            // xtraTabPage1
            // 
            xtraTabPage1.Controls.Add(gridExecutionReports);
            xtraTabPage1.Name = "xtraTabPage1";
            xtraTabPage1.Size = new System.Drawing.Size(804, 477);
            xtraTabPage1.Text = "Trades";
            // 
            // gridExecutionReports
            // 
            gridExecutionReports.Dock = System.Windows.Forms.DockStyle.Fill;
            gridExecutionReports.Location = new System.Drawing.Point(0, 0);
            gridExecutionReports.LookAndFeel.SkinName = "The Asphalt World";
            gridExecutionReports.MainView = gridviewExecutionReports;
            gridExecutionReports.Name = "gridExecutionReports";
            gridExecutionReports.Size = new System.Drawing.Size(804, 477);
            gridExecutionReports.TabIndex = 2;
            gridExecutionReports.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridviewExecutionReports });
            gridExecutionReports.DragLeave += new System.EventHandler(QuoteControl_DragLeave);
            gridExecutionReports.DragDrop += new System.Windows.Forms.DragEventHandler(QuoteControl_DragDrop);
            gridExecutionReports.DragEnter += new System.Windows.Forms.DragEventHandler(QuoteControl_DragEnter);
            // 
            // gridviewExecutionReports
            // 
            gridviewExecutionReports.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.FromArgb(20, 20, 20);
            gridviewExecutionReports.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Gray;
            gridviewExecutionReports.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            gridviewExecutionReports.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            gridviewExecutionReports.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(78, 78, 78);
            gridviewExecutionReports.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(20, 20, 20);
            gridviewExecutionReports.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Blue;
            gridviewExecutionReports.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            gridviewExecutionReports.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.Empty.BackColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.Empty.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
            gridviewExecutionReports.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.FromArgb(90, 90, 90);
            gridviewExecutionReports.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(212, 208, 200);
            gridviewExecutionReports.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            gridviewExecutionReports.Appearance.FilterCloseButton.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            gridviewExecutionReports.Appearance.FilterCloseButton.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.FilterPanel.BackColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(212, 208, 200);
            gridviewExecutionReports.Appearance.FilterPanel.ForeColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.FilterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            gridviewExecutionReports.Appearance.FilterPanel.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.FilterPanel.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(58, 58, 58);
            gridviewExecutionReports.Appearance.FixedLine.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.FocusedCell.BackColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.FocusedCell.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.FocusedCell.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.FocusedRow.BackColor = System.Drawing.Color.Purple;
            gridviewExecutionReports.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(178, 50, 178);
            gridviewExecutionReports.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.FocusedRow.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.FocusedRow.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.FooterPanel.BackColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.FooterPanel.BorderColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.FooterPanel.ForeColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.FooterPanel.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.FooterPanel.Options.UseBorderColor = true;
            gridviewExecutionReports.Appearance.FooterPanel.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.GroupButton.BackColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.GroupButton.BorderColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.GroupButton.ForeColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.GroupButton.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.GroupButton.Options.UseBorderColor = true;
            gridviewExecutionReports.Appearance.GroupButton.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(10, 10, 10);
            gridviewExecutionReports.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(10, 10, 10);
            gridviewExecutionReports.Appearance.GroupFooter.ForeColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.GroupFooter.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.GroupFooter.Options.UseBorderColor = true;
            gridviewExecutionReports.Appearance.GroupFooter.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.GroupPanel.BackColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            gridviewExecutionReports.Appearance.GroupPanel.ForeColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.GroupPanel.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.GroupPanel.Options.UseFont = true;
            gridviewExecutionReports.Appearance.GroupPanel.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.GroupRow.BackColor = System.Drawing.Color.Gray;
            gridviewExecutionReports.Appearance.GroupRow.ForeColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.GroupRow.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.GroupRow.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.HeaderPanel.BackColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            gridviewExecutionReports.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.HeaderPanel.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gridviewExecutionReports.Appearance.HeaderPanel.Options.UseFont = true;
            gridviewExecutionReports.Appearance.HeaderPanel.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
            gridviewExecutionReports.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(212, 208, 200);
            gridviewExecutionReports.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.HorzLine.BackColor = System.Drawing.Color.Yellow;
            gridviewExecutionReports.Appearance.HorzLine.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.Preview.BackColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.Preview.ForeColor = System.Drawing.Color.Purple;
            gridviewExecutionReports.Appearance.Preview.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.Preview.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.Row.BackColor = System.Drawing.Color.Black;
            gridviewExecutionReports.Appearance.Row.ForeColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.Row.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.Row.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.RowSeparator.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(138, 10, 138);
            gridviewExecutionReports.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            gridviewExecutionReports.Appearance.SelectedRow.Options.UseBackColor = true;
            gridviewExecutionReports.Appearance.SelectedRow.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.TopNewRow.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gridviewExecutionReports.Appearance.TopNewRow.Options.UseForeColor = true;
            gridviewExecutionReports.Appearance.VertLine.BackColor = System.Drawing.Color.Yellow;
            gridviewExecutionReports.Appearance.VertLine.Options.UseBackColor = true;
            gridviewExecutionReports.GridControl = gridExecutionReports;
            gridviewExecutionReports.Name = "gridviewExecutionReports";
            gridviewExecutionReports.OptionsBehavior.Editable = false;
            gridviewExecutionReports.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridviewExecutionReports.OptionsSelection.EnableAppearanceHideSelection = false;
            gridviewExecutionReports.OptionsView.ColumnAutoWidth = false;
            gridviewExecutionReports.OptionsView.ShowAutoFilterRow = true;
            gridviewExecutionReports.OptionsView.ShowGroupPanel = false;
            gridviewExecutionReports.OptionsView.ShowHorzLines = false;
            gridviewExecutionReports.OptionsView.ShowIndicator = false;
            gridviewExecutionReports.OptionsView.ShowVertLines = false;
            gridviewExecutionReports.PaintStyleName = "Skin";
            // 
            // xtraTabPage2
            // 
            xtraTabPage2.Controls.Add(gridOpenOrders);
            xtraTabPage2.Name = "xtraTabPage2";
            xtraTabPage2.Size = new System.Drawing.Size(804, 477);
            xtraTabPage2.Text = "Orders";
            // 
            // gridOpenOrders
            // 
            gridOpenOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            gridOpenOrders.Location = new System.Drawing.Point(0, 0);
            gridOpenOrders.LookAndFeel.SkinName = "The Asphalt World";
            gridOpenOrders.MainView = gridviewOpenOrders;
            gridOpenOrders.Name = "gridOpenOrders";
            gridOpenOrders.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { buttonCancel, buttonBlank, progressFill, buttonEdit, buttonAccept, riICNotifications });
            gridOpenOrders.Size = new System.Drawing.Size(804, 477);
            gridOpenOrders.TabIndex = 1;
            gridOpenOrders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridviewOpenOrders });
            gridOpenOrders.DragLeave += new System.EventHandler(QuoteControl_DragLeave);
            gridOpenOrders.DragDrop += new System.Windows.Forms.DragEventHandler(QuoteControl_DragDrop);
            gridOpenOrders.MouseDown += new System.Windows.Forms.MouseEventHandler(gridOpenOrders_MouseDown);
            gridOpenOrders.DragEnter += new System.Windows.Forms.DragEventHandler(QuoteControl_DragEnter);
            // 
            // gridviewOpenOrders
            // 
            gridviewOpenOrders.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.FromArgb(20, 20, 20);
            gridviewOpenOrders.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Gray;
            gridviewOpenOrders.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            gridviewOpenOrders.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
            gridviewOpenOrders.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(78, 78, 78);
            gridviewOpenOrders.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(20, 20, 20);
            gridviewOpenOrders.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Blue;
            gridviewOpenOrders.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            gridviewOpenOrders.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.Empty.BackColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.Empty.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
            gridviewOpenOrders.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.FromArgb(90, 90, 90);
            gridviewOpenOrders.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(212, 208, 200);
            gridviewOpenOrders.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            gridviewOpenOrders.Appearance.FilterCloseButton.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            gridviewOpenOrders.Appearance.FilterCloseButton.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.FilterPanel.BackColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(212, 208, 200);
            gridviewOpenOrders.Appearance.FilterPanel.ForeColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.FilterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            gridviewOpenOrders.Appearance.FilterPanel.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.FilterPanel.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(58, 58, 58);
            gridviewOpenOrders.Appearance.FixedLine.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.FocusedCell.BackColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.FocusedCell.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.FocusedCell.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.FocusedRow.BackColor = System.Drawing.Color.Purple;
            gridviewOpenOrders.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(178, 50, 178);
            gridviewOpenOrders.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.FocusedRow.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.FocusedRow.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.FooterPanel.BackColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.FooterPanel.BorderColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.FooterPanel.ForeColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.FooterPanel.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.FooterPanel.Options.UseBorderColor = true;
            gridviewOpenOrders.Appearance.FooterPanel.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.GroupButton.BackColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.GroupButton.BorderColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.GroupButton.ForeColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.GroupButton.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.GroupButton.Options.UseBorderColor = true;
            gridviewOpenOrders.Appearance.GroupButton.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(10, 10, 10);
            gridviewOpenOrders.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(10, 10, 10);
            gridviewOpenOrders.Appearance.GroupFooter.ForeColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.GroupFooter.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.GroupFooter.Options.UseBorderColor = true;
            gridviewOpenOrders.Appearance.GroupFooter.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.GroupPanel.BackColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            gridviewOpenOrders.Appearance.GroupPanel.ForeColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.GroupPanel.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.GroupPanel.Options.UseFont = true;
            gridviewOpenOrders.Appearance.GroupPanel.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.GroupRow.BackColor = System.Drawing.Color.Gray;
            gridviewOpenOrders.Appearance.GroupRow.ForeColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.GroupRow.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.GroupRow.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.HeaderPanel.BackColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            gridviewOpenOrders.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.HeaderPanel.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.HeaderPanel.Options.UseBorderColor = true;
            gridviewOpenOrders.Appearance.HeaderPanel.Options.UseFont = true;
            gridviewOpenOrders.Appearance.HeaderPanel.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
            gridviewOpenOrders.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(212, 208, 200);
            gridviewOpenOrders.Appearance.HideSelectionRow.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.HideSelectionRow.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.HorzLine.BackColor = System.Drawing.Color.Yellow;
            gridviewOpenOrders.Appearance.HorzLine.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.Preview.BackColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.Preview.ForeColor = System.Drawing.Color.Purple;
            gridviewOpenOrders.Appearance.Preview.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.Preview.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.Row.BackColor = System.Drawing.Color.Black;
            gridviewOpenOrders.Appearance.Row.ForeColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.Row.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.Row.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.RowSeparator.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(138, 10, 138);
            gridviewOpenOrders.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            gridviewOpenOrders.Appearance.SelectedRow.Options.UseBackColor = true;
            gridviewOpenOrders.Appearance.SelectedRow.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.TopNewRow.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            gridviewOpenOrders.Appearance.TopNewRow.Options.UseForeColor = true;
            gridviewOpenOrders.Appearance.VertLine.BackColor = System.Drawing.Color.Yellow;
            gridviewOpenOrders.Appearance.VertLine.Options.UseBackColor = true;
            gridviewOpenOrders.GridControl = gridOpenOrders;
            gridviewOpenOrders.Name = "gridviewOpenOrders";
            gridviewOpenOrders.OptionsDetail.ShowDetailTabs = false;
            gridviewOpenOrders.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridviewOpenOrders.OptionsSelection.EnableAppearanceHideSelection = false;
            gridviewOpenOrders.OptionsView.ColumnAutoWidth = false;
            gridviewOpenOrders.OptionsView.ShowAutoFilterRow = true;
            gridviewOpenOrders.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gridviewOpenOrders.OptionsView.ShowGroupPanel = false;
            gridviewOpenOrders.OptionsView.ShowHorzLines = false;
            gridviewOpenOrders.OptionsView.ShowPreviewLines = false;
            gridviewOpenOrders.OptionsView.ShowVertLines = false;
            gridviewOpenOrders.PaintStyleName = "Skin";
            gridviewOpenOrders.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(gridviewOpenOrders_CustomRowCellEdit);
            gridviewOpenOrders.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(gridview_MasterRowExpanded);
            gridviewOpenOrders.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(gridviewOpenOrders_RowCellStyle);
            // 
            // buttonCancel
            // 
            buttonCancel.AutoHeight = false;
            buttonCancel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Cancel Order") });
            buttonCancel.Name = "buttonCancel";
            buttonCancel.ReadOnly = true;
            buttonCancel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
            // 
            // buttonBlank
            // 
            buttonBlank.AutoHeight = false;
            buttonBlank.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel) });
            buttonBlank.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            buttonBlank.Name = "buttonBlank";
            buttonBlank.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // progressFill
            // 
            progressFill.EndColor = System.Drawing.Color.Purple;
            progressFill.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            progressFill.LookAndFeel.UseDefaultLookAndFeel = false;
            progressFill.Name = "progressFill";
            progressFill.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
            progressFill.ShowTitle = true;
            progressFill.StartColor = System.Drawing.Color.Purple;
            // 
            // buttonEdit
            // 
            buttonEdit.AutoHeight = false;
            buttonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.pencil, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Edit Order") });
            buttonEdit.Name = "buttonEdit";
            buttonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            buttonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(buttonEdit_ButtonClick);
            // 
            // buttonAccept
            // 
            buttonAccept.AutoHeight = false;
            buttonAccept.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.accept, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Send Edit Order") });
            buttonAccept.Name = "buttonAccept";
            buttonAccept.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // xtraTabControl1
            // 
            xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            xtraTabControl1.Name = "xtraTabControl1";
            xtraTabControl1.SelectedTabPage = xtraTabPage2;
            xtraTabControl1.Size = new System.Drawing.Size(813, 508);
            xtraTabControl1.TabIndex = 1;
            xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { xtraTabPage2, xtraTabPage1 });
            xtraTabControl1.Text = "xtraTabControl1";
            // 
            // riICNotifications
            // 
            riICNotifications.AutoHeight = false;
            riICNotifications.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            riICNotifications.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            riICNotifications.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] { new DevExpress.XtraEditors.Controls.ImageComboBoxItem("No Notifications", 0, 0), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("New Notification", 1, 1), new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Notifications Read", 2, 2) });
            riICNotifications.Name = "riICNotifications";
            // 
            // OrderBookControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(xtraTabControl1);
            Name = "OrderBookControl";
            Size = new System.Drawing.Size(813, 508);
            xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridExecutionReports)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridviewExecutionReports)).EndInit();
            xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridOpenOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridviewOpenOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(buttonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(buttonBlank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(progressFill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(buttonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(buttonAccept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xtraTabControl1)).EndInit();
            xtraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(riICNotifications)).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
