/*
 * Shows the order manager's orders table in a DevExpress grid and turns its X and Y columns into
 * per-row cancel and edit buttons. The constructor builds only the designer parts. IniUserControl
 * must run next, because it binds the data source and then sets up columns by their field names.
 * It also adds status and side colouring, hides rows marked Done for Day and subscribes to the
 * shared grid style. Button clicks read values from the focused row and either call
 * OrderManager.Cancel or open a modal edit form. The drag handlers share dragObject between enter,
 * drop and leave, and Dispose removes the style subscription.
 */
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Alvero.Trader.Shared;

namespace Alvero.Trader.UserControls.QuotesTrading {
    /// <summary>
    /// This panel lists the day's orders, with cancel and edit buttons on working ones. It accepts
    /// dragged instruments and saves its grid layout beside the base settings.
    /// </summary>
    public class OpenOrders : Alvero.Trader.UserControls.Base.UserControlBase {

        /// <summary>
        /// Backing store for Title. Only the Title setter writes it, so it is null until something
        /// assigns a title.
        /// </summary>
        private string title;
        /// <summary>
        /// Hosts the single view below. Its DataSource is set in IniUserControl, not in the
        /// designer.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridOpenOrder;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewOpenOrders;
        /// <summary>
        /// Editor handed to X cells of working orders. Its ButtonClick is wired to
        /// buttonCancel_ButtonClick in InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonCancel;
        /// <summary>
        /// Editor for X and Y cells whose status is not a working one. Its one button is created
        /// disabled and hidden, so the cell shows nothing to click.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonBlank;
        /// <summary>
        /// Progress-bar editor given to the Fill column. IniUserControl switches its look from the
        /// designer's flat style to 3D.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressFill;
        /// <summary>
        /// Editor handed to Y cells of working orders. Its ButtonClick opens the edit form through
        /// buttonEdit_ButtonClick.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonAccept;
        /// <summary>
        /// This is the instrument accepted by the current drag, and it is null whenever no
        /// acceptable drag is over the control.
        /// </summary>
        private DragObjectClass dragObject = null;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// After this only the designer-built parts exist. Grid columns are created by the data
        /// binding, so column setup cannot happen until IniUserControl runs.
        /// </summary>
        public OpenOrders() {
            InitializeComponent();
        }

        /// <summary>
        /// Fixed value for every instance. Description and FriendlyName below both return the same
        /// "Open Orders" text.
        /// </summary>
        public override ControlTypes ControlType {
            get {
                return ControlTypes.DESTINATION_OPENORDERS;
            }
        }

        public override string Description {
            get {
                return "Open Orders";
            }
        }

        public override string FriendlyName {
            get {
                return "Open Orders";
            }
        }

        /// <summary>
        /// The value comes from the runtime type, so a derived control reports its own namespace
        /// and full name.
        /// </summary>
        public override string Namespace {
            get {
                return this.GetType().Namespace;
            }
        }

        /// <summary>
        /// For this class itself the value is
        /// "Alvero.Trader.UserControls.QuotesTrading.OpenOrders", and a subclass reports its own
        /// name instead.
        /// </summary>
        public override string FullName {
            get {
                return this.GetType().FullName;
            }
        }

        public override string MenuGroup {
            get {
                return "Prices & Trading";
            }
        }

        /// <summary>
        /// The key is returned exactly as written, so any image lookup against it must use the same
        /// spelling.
        /// </summary>
        public override string ImageKey {
            get {
                return "qoute";
            }
        }

        /// <summary>
        /// Plain get and set on the title field, with no validation or change notification.
        /// </summary>
        public override string Title {
            get {
                return this.title;
            }
            set {
                title = value;
            }
        }

        /// <summary>
        /// Designer defaults are overridden here. Editable is turned back on even though
        /// InitializeComponent sets it to false.
        /// </summary>
        public override void IniUserControl() {
            // The grid is bound through a RealTimeSource rather than to the orders table directly.
            // All the column lookups below depend on this binding having created columns named
            // after the table's fields. A name that is missing returns null and throws.
            this.gridOpenOrder.DataSource = new DevExpress.Data.RealTimeSource() { DataSource = Alvero.Trader.Managers.OrderManager.OrdersTable };
            // The designer sets this too. Repeating it here keeps the black focused-row appearance
            // from being drawn.
            this.gridViewOpenOrders.OptionsSelection.EnableAppearanceFocusedRow = false;
            // The group panel is shown so columns can be grouped by dragging headers. X, Y and
            // Fill have grouping allowed explicitly below.
            this.gridViewOpenOrders.OptionsView.ShowGroupPanel = true;

            // The conditions look up Status and Side by name, so this call needs the binding above
            // to have run first.
            AddStyleConditions(this.gridViewOpenOrders);

            // Allow editing to support button edits
            gridViewOpenOrders.OptionsBehavior.Editable = true;

            // The handler is called for each cell and picks which button editor X and Y get from
            // that row's Status.
            gridViewOpenOrders.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(childview_CustomRowCellEdit);

            // X carries the cancel button, with no caption, a fixed 50-pixel width the user cannot
            // resize, and no filter. Y below gets the same settings for the edit button.
            gridViewOpenOrders.Columns["X"].Caption = "";
            gridViewOpenOrders.Columns["X"].Width = 50;
            gridViewOpenOrders.Columns["X"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            gridViewOpenOrders.Columns["X"].OptionsColumn.AllowSize = false;
            gridViewOpenOrders.Columns["X"].OptionsColumn.FixedWidth = true;
            gridViewOpenOrders.Columns["X"].OptionsFilter.AllowFilter = false;

            gridViewOpenOrders.Columns["Y"].Caption = "";
            gridViewOpenOrders.Columns["Y"].Width = 50;
            gridViewOpenOrders.Columns["Y"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            gridViewOpenOrders.Columns["Y"].OptionsColumn.AllowSize = false;
            gridViewOpenOrders.Columns["Y"].OptionsColumn.FixedWidth = true;
            gridViewOpenOrders.Columns["Y"].OptionsFilter.AllowFilter = false;

            // Only the time of day is shown, as 24-hour time such as 14:05:09. The date is
            // dropped.
            gridViewOpenOrders.Columns["Time"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            gridViewOpenOrders.Columns["Time"].DisplayFormat.FormatString = "HH:mm:ss";
            
            // ShowAlways draws Fill's editor in every row, not just in the focused cell.
            gridViewOpenOrders.Columns["Fill"].ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            gridViewOpenOrders.Columns["Fill"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            // Fill is hidden below but keeps its progress-bar editor, so it renders as a bar if a
            // saved layout shows it again.
            gridViewOpenOrders.Columns["Fill"].ColumnEdit = this.progressFill;
            // ColumnEdit is the shared progressFill item, so these two lines change that item
            // itself. They replace the Flat style set in the designer with Style3D.
            gridViewOpenOrders.Columns["Fill"].ColumnEdit.LookAndFeel.UseDefaultLookAndFeel = false;
            gridViewOpenOrders.Columns["Fill"].ColumnEdit.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            gridViewOpenOrders.Columns["Fill"].OptionsColumn.AllowSize = false;
            gridViewOpenOrders.Columns["Fill"].OptionsFilter.AllowFilter = false;

            // Every column is made read-only first, and then only X and Y are re-enabled. The loop
            // must stay before those two lines, or it would switch the cancel and edit buttons off
            // again.
            foreach (DevExpress.XtraGrid.Columns.GridColumn c in gridViewOpenOrders.Columns)
                c.OptionsColumn.AllowEdit = false;

            gridViewOpenOrders.Columns["X"].OptionsColumn.AllowEdit = true;
            gridViewOpenOrders.Columns["Y"].OptionsColumn.AllowEdit = true;

            // Of the columns named here, only Trader is left visible. Columns not named keep the
            // visibility the binding gave them.
            gridViewOpenOrders.Columns["Symbol"].Visible = false;
            gridViewOpenOrders.Columns["Counter Party"].Visible = false;
            gridViewOpenOrders.Columns["Fill"].Visible = false;
            gridViewOpenOrders.Columns["Rem Qty"].Visible = false;
            gridViewOpenOrders.Columns["ID"].Visible = false;
            gridViewOpenOrders.Columns["Algo Type"].Visible = false;
            gridViewOpenOrders.Columns["User"].Visible = false;
            gridViewOpenOrders.Columns["Trader"].Visible = true;
            gridViewOpenOrders.Columns["Order Type"].Visible = false;
            gridViewOpenOrders.Columns["Order ID"].Visible = false;
            gridViewOpenOrders.Columns["Avg Price"].Visible = false;
            gridViewOpenOrders.Columns["OrderEditable"].Visible = false;

            // This runs after the visibility changes, so widths are fitted to the columns actually
            // shown.
            this.gridViewOpenOrders.BestFitColumns();

            // Rows whose Status equals this text are hidden. Any other status, including a null
            // one, stays listed.
            this.gridViewOpenOrders.ActiveFilterString = "Status <> 'Done for Day'";
            // The current shared style is applied now and again on every later change. Colours set
            // in the designer are overridden by it.
            GridAppearances.StyleChanged += new EventHandler<EventArgs>(GridAppearances_StyleChanged);
            // StyleChanged is reached through the type name, so it is a static event. It holds a
            // reference to this control until Dispose removes the handler.
            GridAppearances.SetViewStyle(this.gridViewOpenOrders);
        }

        /// <summary>
        /// Reapplies the current shared style to the view each time the shared style changes.
        /// </summary>
        private void GridAppearances_StyleChanged(object sender, EventArgs e) {
            GridAppearances.SetViewStyle(this.gridViewOpenOrders);
        }

        /// <summary>
        /// Adds ten conditions to the view. Eight colour the Status cell by exact status text, and
        /// two colour the row text by Side. A status with no entry, such as "Partially Filled",
        /// keeps the normal cell colours.
        /// </summary>
        private void AddStyleConditions(DevExpress.XtraGrid.Views.Grid.GridView view) {

            DevExpress.XtraGrid.StyleFormatCondition condition;

            // Status - Rejected
            condition = new DevExpress.XtraGrid.StyleFormatCondition();
            condition.Appearance.BackColor = (System.Drawing.Color.Purple);
            condition.Appearance.ForeColor = (System.Drawing.Color.White);
            condition.Appearance.Options.UseForeColor = true;
            condition.Appearance.Options.UseBackColor = true;
            // Status colours paint only the Status cell. The Side conditions below colour the
            // whole row's text, green for Buy and red for Sell.
            condition.ApplyToRow = false;
            condition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            // Equal needs the exact status text, so a value with different case or spacing gets no
            // colour.
            condition.Value1 = "Rejected";
            condition.Column = view.Columns["Status"];
            view.FormatConditions.Add(condition);


            // Status - Filled
            condition = new DevExpress.XtraGrid.StyleFormatCondition();
            // Filled, Dealt, Done for Day and Reported all share white on gray, so those statuses
            // look alike in the grid.
            condition.Appearance.BackColor = (System.Drawing.Color.Gray);
            condition.Appearance.ForeColor = (System.Drawing.Color.White);
            condition.Appearance.Options.UseForeColor = true;
            condition.Appearance.Options.UseBackColor = true;
            condition.ApplyToRow = false;
            condition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            condition.Value1 = "Filled";
            condition.Column = view.Columns["Status"];
            view.FormatConditions.Add(condition);

            // Status - Dealt
            condition = new DevExpress.XtraGrid.StyleFormatCondition();
            condition.Appearance.BackColor = (System.Drawing.Color.Gray);
            condition.Appearance.ForeColor = (System.Drawing.Color.White);
            condition.Appearance.Options.UseForeColor = true;
            condition.Appearance.Options.UseBackColor = true;
            condition.ApplyToRow = false;
            condition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            condition.Value1 = "Dealt";
            condition.Column = view.Columns["Status"];
            view.FormatConditions.Add(condition);

            // Status - Done For Day
            condition = new DevExpress.XtraGrid.StyleFormatCondition();
            condition.Appearance.BackColor = (System.Drawing.Color.Gray);
            condition.Appearance.ForeColor = (System.Drawing.Color.White);
            condition.Appearance.Options.UseForeColor = true;
            condition.Appearance.Options.UseBackColor = true;
            condition.ApplyToRow = false;
            condition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            // Rows with this status are also removed by the active filter set in IniUserControl,
            // so this colour shows only while that filter is cleared.
            condition.Value1 = "Done for Day";
            condition.Column = view.Columns["Status"];
            view.FormatConditions.Add(condition);

            // Status - Reported
            condition = new DevExpress.XtraGrid.StyleFormatCondition();
            condition.Appearance.BackColor = (System.Drawing.Color.Gray);
            condition.Appearance.ForeColor = (System.Drawing.Color.White);
            condition.Appearance.Options.UseForeColor = true;
            condition.Appearance.Options.UseBackColor = true;
            condition.ApplyToRow = false;
            condition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            condition.Value1 = "Reported";
            condition.Column = view.Columns["Status"];
            view.FormatConditions.Add(condition);

            // Status - Cancelled
            condition = new DevExpress.XtraGrid.StyleFormatCondition();
            // Cancelled and Suspended share white on salmon.
            condition.Appearance.BackColor = (System.Drawing.Color.Salmon);
            condition.Appearance.ForeColor = (System.Drawing.Color.White);
            condition.Appearance.Options.UseForeColor = true;
            condition.Appearance.Options.UseBackColor = true;
            condition.ApplyToRow = false;
            condition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            condition.Value1 = "Cancelled";
            condition.Column = view.Columns["Status"];
            view.FormatConditions.Add(condition);

            // Status - Suspended
            condition = new DevExpress.XtraGrid.StyleFormatCondition();
            condition.Appearance.BackColor = (System.Drawing.Color.Salmon);
            condition.Appearance.ForeColor = (System.Drawing.Color.White);
            condition.Appearance.Options.UseForeColor = true;
            condition.Appearance.Options.UseBackColor = true;
            condition.ApplyToRow = false;
            condition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            condition.Value1 = "Suspended";
            condition.Column = view.Columns["Status"];
            view.FormatConditions.Add(condition);

            // Status - New
            condition = new DevExpress.XtraGrid.StyleFormatCondition();
            // New is the only working status given a colour here. "Pending New", "Partially
            // Filled", "Pending Replace" and "Replaced" get none, though they still get buttons in
            // X and Y.
            condition.Appearance.BackColor = (System.Drawing.Color.Blue);
            condition.Appearance.ForeColor = (System.Drawing.Color.White);
            condition.Appearance.Options.UseForeColor = true;
            condition.Appearance.Options.UseBackColor = true;
            condition.ApplyToRow = false;
            condition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            condition.Value1 = "New";
            condition.Column = view.Columns["Status"];
            view.FormatConditions.Add(condition);

            // Side - Buy
            condition = new DevExpress.XtraGrid.StyleFormatCondition();
            // Only the foreground is set, so row backgrounds are left as they were.
            condition.Appearance.ForeColor = (System.Drawing.Color.LimeGreen);
            condition.Appearance.Options.UseForeColor = true;
            condition.ApplyToRow = true;
            condition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            condition.Value1 = "Buy";
            condition.Column = view.Columns["Side"];
            view.FormatConditions.Add(condition);

            // Side - Sell
            condition = new DevExpress.XtraGrid.StyleFormatCondition();
            condition.Appearance.ForeColor = (System.Drawing.Color.Red);
            condition.Appearance.Options.UseForeColor = true;
            condition.ApplyToRow = true;
            condition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            condition.Value1 = "Sell";
            condition.Column = view.Columns["Side"];
            view.FormatConditions.Add(condition);
        }

        /// <summary>
        /// For example, a row with Status "Partially Filled" gets buttonCancel in X and buttonEdit
        /// in Y, while "Filled" gets buttonBlank in both. A null Status makes ToString throw. The
        /// empty catch swallows the exception, and the cell keeps the column's default editor.
        /// </summary>
        private void childview_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e) {
            try {
                // Negative handles are group rows and the auto-filter row, so only data rows get
                // buttons. X and Y test the same status list, so the cancel and edit buttons
                // always appear or vanish together.
                if (e.RowHandle >= 0) {
                    // Cancel Button
                    if (e.Column.FieldName == "X") {
                        var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                        // The test is exact and case-sensitive. "partially filled", or any status
                        // not in the list, gets the blank editor.
                        string status = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]).ToString();

                        if (status == "New" || status == "Pending New" || status == "Partially Filled" || status == "Pending Replace" || status == "Replaced")
                            e.RepositoryItem = buttonCancel;
                        else
                            e.RepositoryItem = buttonBlank;
                    }

                    // Edit Button
                    if (e.Column.FieldName == "Y") {
                        var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                        string status = view.GetRowCellValue(e.RowHandle, view.Columns["Status"]).ToString();

                        if (status == "New" || status == "Pending New" || status == "Partially Filled" || status == "Pending Replace" || status == "Replaced")
                            e.RepositoryItem = buttonEdit;
                        else
                            e.RepositoryItem = buttonBlank;
                    }
                }
            }
            catch { }
        }

        private void QuoteControl_DragEnter(object sender, DragEventArgs e) {
            // Cleared on enter and leave, so a drop forwards only an instrument accepted during
            // the current drag.
            this.dragObject = null;
            // When none of the formats is the tree-node type, dragObject stays null, so a later
            // drop forwards nothing.
            var formats = e.Data.GetFormats();

            foreach(var format in formats) {
                if(format.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode")) {
                    // Only the first tree-node format is examined. Only instrument payloads are
                    // accepted, and every other drag shows no drop effect.
                    var dataObject = (DragObjectClass)((DevExpress.XtraTreeList.Nodes.TreeListNode)e.Data.GetData(format)).Tag;
                    // For example, dragging an instrument node sets dragObject and shows the copy
                    // cursor. Any other object type clears it and refuses the drop.
                    switch(dataObject.DragObjectType) {
                        case DragObjectTypes.INSTRUMENT:
                            this.dragObject = dataObject;
                            e.Effect = DragDropEffects.Copy;
                            break;
                        default:
                            this.dragObject = null;
                            e.Effect = DragDropEffects.None;
                            break;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// The stored instrument is passed unchanged to the base event. dragObject is not cleared
        /// here, but the next DragEnter resets it.
        /// </summary>
        private void QuoteControl_DragDrop(object sender, DragEventArgs e) {
            if(this.dragObject != null)
                this.FireBaseDragDropEvent(this.dragObject);
        }

        private void QuoteControl_DragLeave(object sender, EventArgs e) {
            this.dragObject = null;
        }
        
        public override void SavePropertiesToFile(string filename, bool binaryformatter) {
            // The grid layout goes to a sibling file, so "desk.xbs" becomes "desk_oo.xbs". If the
            // name has no ".xbs", both writes use the same path, and the base save runs second and
            // overwrites it.
            this.gridViewOpenOrders.SaveLayoutToXml(filename.Replace(".xbs", "_oo.xbs"));
            base.SavePropertiesToFile(filename, binaryformatter);
        }

        public override void LoadProperties(string filename, bool binaryformatter) {
            // The layout name is derived with the same Replace as in SavePropertiesToFile, so a
            // layout saved there is found here for the same settings name.
            try {
                // If this restore throws, for instance because the layout file does not exist yet,
                // the catch below silences the error and the base properties still load.
                this.gridViewOpenOrders.RestoreLayoutFromXml(filename.Replace(".xbs", "_oo.xbs"));
            }
            catch (Exception) { }
            // The base load has its own try, so a failure there is silenced as well. The caller
            // gets no sign that either read failed.
            try {
                base.LoadProperties(filename, binaryformatter);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The cancel request goes out with the order's ID, read as text from the hidden ID column.
        /// No confirmation is asked before OrderManager.Cancel runs.
        /// </summary>
        private void buttonCancel_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // This acts on the focused row, so it relies on the click having focused the row whose
            // button was pressed.
            var orderID = gridViewOpenOrders.GetRowCellValue(gridViewOpenOrders.FocusedRowHandle, gridViewOpenOrders.Columns["ID"]).ToString();
            Alvero.Trader.Managers.OrderManager.Cancel(orderID);
            // Columns[2] is the third column in the collection, not the third visible one, so
            // reordering the columns in a saved layout does not change which one this is.
            gridViewOpenOrders.FocusedColumn = gridViewOpenOrders.Columns[2];
        }

        private void buttonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // All seven values are read and parsed before any lookup, so a bad number stops the
            // method before the instrument check is reached.
            var account = gridViewOpenOrders.GetRowCellValue(gridViewOpenOrders.FocusedRowHandle, gridViewOpenOrders.Columns["Account"]).ToString();
            // Symbol and ID are hidden columns, but hidden columns stay in Columns, so their
            // values can still be read.
            var symbol = gridViewOpenOrders.GetRowCellValue(gridViewOpenOrders.FocusedRowHandle, gridViewOpenOrders.Columns["Symbol"]).ToString();
            var orderID = gridViewOpenOrders.GetRowCellValue(gridViewOpenOrders.FocusedRowHandle, gridViewOpenOrders.Columns["ID"]).ToString();
            // Parsing uses the current culture. "100" parses, but "100.0" in Qty, or an empty
            // TriggerPrice, throws FormatException and the edit form never opens.
            var quantity = Int32.Parse(gridViewOpenOrders.GetRowCellValue(gridViewOpenOrders.FocusedRowHandle, gridViewOpenOrders.Columns["Qty"]).ToString());
            // For example, Qty "100", Price "1.2345", Side "Sell" and TriggerPrice "0", in a
            // culture with a dot decimal, give quantity 100, price 1.2345, side Sell and trigger
            // 0.
            var price = double.Parse(gridViewOpenOrders.GetRowCellValue(gridViewOpenOrders.FocusedRowHandle, gridViewOpenOrders.Columns["Price"]).ToString());
            var side = gridViewOpenOrders.GetRowCellValue(gridViewOpenOrders.FocusedRowHandle, gridViewOpenOrders.Columns["Side"]).ToString();
            var trigger = double.Parse(gridViewOpenOrders.GetRowCellValue(gridViewOpenOrders.FocusedRowHandle, gridViewOpenOrders.Columns["TriggerPrice"]).ToString());

            // Any side text other than exactly "Sell" is sent as a buy.
            Data.Side s = Alvero.Trader.Data.Side.Buy;
            if (side == "Sell") s = Alvero.Trader.Data.Side.Sell;
                        
            // The instrument is looked up by the row's symbol. If it is not found, or no venue
            // supports its exchange, the user gets a message and no form opens.
            var inst = Managers.InstrumentManager.GetInstrument(symbol);
            // The lookup key is the text from the hidden Symbol column. A null result shows the
            // error box and returns before any provider lookup.
            if (inst == null) {
                DevExpress.XtraEditors.XtraMessageBox.Show("Could not find instrument in database!", "Not Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var execprovider = Managers.OrderManager.GetProvider(inst.DefaultExecutionProviderID);
            // Providers are matched on the instrument's exchange. An empty list ends the method
            // with an error message.
            var providers = Managers.OrderManager.GetSupportedProviders(inst.Exchange);

            if (providers.Count == 0) {
                DevExpress.XtraEditors.XtraMessageBox.Show("No execution providers support this instrument!", "Unsupported", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            // The order form gets the row's values as read. The venue check above only confirms
            // that at least one provider exists.
            var edit = new Alvero.Trader.Managers.frmEditOrder(orderID, account, symbol, quantity, price, s, trigger);
            // ShowDialog with this control as owner makes the form modal, and it returns only when
            // the form closes.
            edit.ShowDialog(this);
            // This runs only after the modal form has closed.
            gridViewOpenOrders.FocusedColumn = gridViewOpenOrders.Columns[2];
        }

        /// <summary>
        /// Unsubscribing from the static style event when disposing lets the control be released.
        /// base.Dispose runs last in both cases.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing)
                GridAppearances.StyleChanged -= GridAppearances_StyleChanged;
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup. The five repository items are added to the grid's
        /// RepositoryItems so that CustomRowCellEdit can hand them to cells. The cancel and edit
        /// editors are read-only and hide their text box, so a cell shows only the glyph button and
        /// its value is not edited.
        /// </summary>
        private void InitializeComponent() {
            this.gridOpenOrder = new DevExpress.XtraGrid.GridControl();
            this.gridViewOpenOrders = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonCancel = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.buttonBlank = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.progressFill = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.buttonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.buttonAccept = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridOpenOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOpenOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBlank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressFill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAccept)).BeginInit();
            this.SuspendLayout();
            // 
            // gridOpenOrder
            // 
            this.gridOpenOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOpenOrder.Location = new System.Drawing.Point(0, 0);
            this.gridOpenOrder.MainView = this.gridViewOpenOrders;
            this.gridOpenOrder.Name = "gridOpenOrder";
            this.gridOpenOrder.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonCancel,
            this.buttonBlank,
            this.progressFill,
            this.buttonEdit,
            this.buttonAccept});
            this.gridOpenOrder.Size = new System.Drawing.Size(788, 288);
            this.gridOpenOrder.TabIndex = 1;
            this.gridOpenOrder.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewOpenOrders});
            // 
            // gridViewOpenOrders
            // 
            this.gridViewOpenOrders.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Gray;
            this.gridViewOpenOrders.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridViewOpenOrders.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gridViewOpenOrders.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Blue;
            this.gridViewOpenOrders.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewOpenOrders.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.gridViewOpenOrders.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
            this.gridViewOpenOrders.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(212, 208, 200);
            this.gridViewOpenOrders.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.gridViewOpenOrders.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewOpenOrders.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewOpenOrders.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridViewOpenOrders.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(212, 208, 200);
            this.gridViewOpenOrders.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewOpenOrders.Appearance.FilterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewOpenOrders.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(58, 58, 58);
            this.gridViewOpenOrders.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewOpenOrders.Appearance.FocusedCell.Options.UseFont = true;
            this.gridViewOpenOrders.Appearance.FocusedRow.BackColor = System.Drawing.Color.Black;
            this.gridViewOpenOrders.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(50, 50, 50);
            this.gridViewOpenOrders.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewOpenOrders.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.FocusedRow.Options.UseFont = true;
            this.gridViewOpenOrders.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.FooterPanel.BackColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.FooterPanel.BorderColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewOpenOrders.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewOpenOrders.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewOpenOrders.Appearance.FooterPanel.Options.UseFont = true;
            this.gridViewOpenOrders.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.GroupButton.BackColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.GroupButton.BorderColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.gridViewOpenOrders.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewOpenOrders.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.GroupFooter.BackColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.GroupFooter.BorderColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.GroupFooter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewOpenOrders.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.gridViewOpenOrders.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewOpenOrders.Appearance.GroupFooter.Options.UseFont = true;
            this.gridViewOpenOrders.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.GroupPanel.BackColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewOpenOrders.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewOpenOrders.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.GroupPanel.Options.UseFont = true;
            this.gridViewOpenOrders.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.GroupRow.BackColor = System.Drawing.Color.Gray;
            this.gridViewOpenOrders.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewOpenOrders.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewOpenOrders.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewOpenOrders.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewOpenOrders.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewOpenOrders.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewOpenOrders.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewOpenOrders.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
            this.gridViewOpenOrders.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewOpenOrders.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(212, 208, 200);
            this.gridViewOpenOrders.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gridViewOpenOrders.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.HorzLine.BackColor = System.Drawing.Color.Gray;
            this.gridViewOpenOrders.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.gridViewOpenOrders.Appearance.Preview.BackColor2 = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.Preview.ForeColor = System.Drawing.Color.Black;
            this.gridViewOpenOrders.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewOpenOrders.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.gridViewOpenOrders.Appearance.Row.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.Row.Options.UseFont = true;
            this.gridViewOpenOrders.Appearance.Row.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.FromArgb(212, 212, 212);
            this.gridViewOpenOrders.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(10, 10, 10);
            this.gridViewOpenOrders.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewOpenOrders.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewOpenOrders.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewOpenOrders.Appearance.SelectedRow.Options.UseFont = true;
            this.gridViewOpenOrders.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewOpenOrders.Appearance.TopNewRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewOpenOrders.Appearance.TopNewRow.Options.UseFont = true;
            this.gridViewOpenOrders.Appearance.VertLine.BackColor = System.Drawing.Color.Gray;
            this.gridViewOpenOrders.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewOpenOrders.GridControl = this.gridOpenOrder;
            this.gridViewOpenOrders.Name = "gridViewOpenOrders";
            this.gridViewOpenOrders.OptionsBehavior.Editable = false;
            this.gridViewOpenOrders.OptionsDetail.EnableDetailToolTip = true;
            this.gridViewOpenOrders.OptionsFilter.UseNewCustomFilterDialog = true;
            this.gridViewOpenOrders.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewOpenOrders.OptionsView.ShowAutoFilterRow = true;
            this.gridViewOpenOrders.OptionsView.ShowChildrenInGroupPanel = true;
            this.gridViewOpenOrders.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.gridViewOpenOrders.OptionsView.ShowHorzLines = false;
            this.gridViewOpenOrders.OptionsView.ShowVertLines = false;
            this.gridViewOpenOrders.PaintStyleName = "Skin";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoHeight = false;
            this.buttonCancel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Cancel Order")});
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.ReadOnly = true;
            this.buttonCancel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonCancel.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonCancel_ButtonClick);
            // 
            // buttonBlank
            // 
            this.buttonBlank.AutoHeight = false;
            this.buttonBlank.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel)});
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
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.pencil, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Edit Order")});
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.ReadOnly = true;
            this.buttonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit_ButtonClick);
            // 
            // buttonAccept
            // 
            this.buttonAccept.AutoHeight = false;
            this.buttonAccept.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.accept, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Send Edit Order")});
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // OpenOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridOpenOrder);
            this.Name = "OpenOrders";
            this.Size = new System.Drawing.Size(788, 288);
            ((System.ComponentModel.ISupportInitialize)(this.gridOpenOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOpenOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBlank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressFill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAccept)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
