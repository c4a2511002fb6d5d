/*
 * Shows futures accounts in a DevExpress master-detail grid that is fed live from
 * FuturesAccountManager's accounts table through a RealTimeSource. InitializeComponent builds the
 * grid and its shared editors in the constructor, and IniUserControl must run afterwards to bind
 * the data and set formats, colour rules and footer totals on the master view. Each time a row is
 * expanded, the new detail view is configured by relation index and remembered in activeChildView.
 * In the orders detail, each row gets a cancel, edit or blank button, and the click handlers pass
 * the focused order to OrderManager.Cancel or to an edit dialog. A left click on an account row
 * stores that account in currentAccount for the per-account margin recalculation, and the grid
 * layout is saved and restored in a file beside the control's own property file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;

using Alvero.Trader.Managers;
using Alvero.Trader.Shared;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// Overrides the base control's metadata, initialisation, persistence and disposal members. The
    /// grid shows no rows until IniUserControl has bound the data source, and every column lookup
    /// in it depends on that binding.
    /// </summary>
    public class FuturesAccountViewer : Base.UserControlBase
    {
        /// <summary>
        /// An empty string means no account has been picked yet. In that state the single-account
        /// recalculation does nothing.
        /// </summary>
        private string currentAccount = "";
        /// <summary>
        /// Holds the detail view that was expanded most recently, or the focused detail view when a
        /// cancel or edit button is clicked. It stays null until the first expansion.
        /// </summary>
        private GridView activeChildView;
        /// <summary>
        /// Holds the hit info from the last left click on the accounts view.
        /// </summary>
        private GridHitInfo chi;
        DragObjectClass dragObject = null;

        /// <summary>
        /// Disposed in Dispose, but only when it is set and the control is disposed explicitly.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The only grid in the control, docked to fill it. It owns the repository editors, so
        /// every detail view created on expansion can use the same editor instances.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridAccounts;
        /// <summary>
        /// The master view, one row per account. Detail views created on expansion are separate
        /// GridView instances and do not inherit the settings made on this view.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAccounts;
        /// <summary>
        /// Given to the X cells of orders that are still live. Its Click event runs
        /// buttonCancel_Click, and the button carries a cancel glyph with the hint "Cancel Order".
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonCancel;
        /// <summary>
        /// Given to the X and Y cells of orders that are no longer live. Because a single editor
        /// stands in for both columns, a finished order shows two empty cells.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonBlank;
        /// <summary>
        /// Assigned to the Fill column of the orders detail view. Its look and feel style is
        /// overwritten in AdjustChildView because that column holds this same instance.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressFill;
        /// <summary>
        /// Given to the Y cells of live orders. Its ButtonClick event runs buttonEdit_ButtonClick,
        /// which opens the edit dialog.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit;
        /// <summary>
        /// Registered on the grid with an accept glyph and the hint "Send Edit Order".
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonAccept;

        /// <summary>
        /// Only the designer-built controls exist after this call. Data binding and column setup
        /// wait until IniUserControl is called.
        /// </summary>
        public FuturesAccountViewer()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The overrides from here down to ImageKey return fixed metadata to the base class: the
        /// control type, a description, a display name, a menu group and an image key.
        /// </summary>
        public override ControlTypes ControlType
        {
            get
            {
                return ControlTypes.FuturesAccounts;
            }
        }

        public override string Description
        {
            get { return "Futures Account Viewer Component"; }
        }

        public override string FriendlyName
        {
            get { return "Futures Accounts"; }
        }

        /// <summary>
        /// Both names come from the runtime type, so a subclass reports its own names.
        /// </summary>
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
            get { return "qoute"; }
        }

        /// <summary>
        /// Backing field for Title. It is null until something sets it, and setting it has no other
        /// effect.
        /// </summary>
        string title;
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

        /// <summary>
        /// Runs the setup that needs bound data. It subscribes to the manager's reload events,
        /// binds the live table, and then formats, colours and totals the master columns. Calling
        /// it a second time would add a second set of format conditions and a second StyleChanged
        /// subscription.
        /// </summary>
        public override void IniUserControl()
        {
            // Both handlers below have empty bodies, so a reload started or finished in the
            // manager triggers no work in this control.
            FuturesAccountManager.ReloadAccountsStarted += new EventHandler<EventArgs>(FuturesAccountManager_ReloadAccountsStarted);
            FuturesAccountManager.ReloadAccountsFinished += new EventHandler<EventArgs>(FuturesAccountManager_ReloadAccountsFinished);

            // Rows reach the grid through RealTimeSource, which wraps the manager's table and
            // applies its changes to the grid in batches on the UI thread. As a result, rows come
            // back as RealTimeProxyForObject rather than as table rows, which is why the mouse
            // handler reads the account through Content.
            DevExpress.Data.RealTimeSource rtSource = new DevExpress.Data.RealTimeSource();
            rtSource.DataSource = FuturesAccountManager.FuturesAccountsTable;
            // The grid is bound to the RealTimeSource and not to the table itself, so GetRow
            // returns proxy objects for every row of this view.
            gridAccounts.DataSource = rtSource;

            // Lets an account with no positions, orders or trades still be expanded.
            gridViewAccounts.OptionsDetail.AllowExpandEmptyDetails = true;

            // The columns come from the bound source, so this must follow the DataSource
            // assignment. Each name must match a field of FuturesAccountsTable exactly, because a
            // missing name returns null here and throws. "c0" is currency with no decimals in the
            // current culture, so under en-US 1234.56 shows as $1,235.
            gridViewAccounts.Columns["Open Margin"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewAccounts.Columns["Open Margin"].DisplayFormat.FormatString = "c0";
            gridViewAccounts.Columns["Open Cash"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewAccounts.Columns["Open Cash"].DisplayFormat.FormatString = "c0";
            gridViewAccounts.Columns["Current Margin"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewAccounts.Columns["Current Margin"].DisplayFormat.FormatString = "c0";
            gridViewAccounts.Columns["Current Cash"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewAccounts.Columns["Current Cash"].DisplayFormat.FormatString = "c0";
            gridViewAccounts.Columns["Open Total"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewAccounts.Columns["Open Total"].DisplayFormat.FormatString = "c0";
            gridViewAccounts.Columns["Current Total"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewAccounts.Columns["Current Total"].DisplayFormat.FormatString = "c0";
            gridViewAccounts.Columns["Gross P/L"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewAccounts.Columns["Gross P/L"].DisplayFormat.FormatString = "c0";
            gridViewAccounts.Columns["Trading Costs"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewAccounts.Columns["Trading Costs"].DisplayFormat.FormatString = "c0";
            gridViewAccounts.Columns["Nett P/L"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewAccounts.Columns["Nett P/L"].DisplayFormat.FormatString = "c0";

            // Negative values show red and positive values green, each on that cell only. An exact
            // zero matches neither condition and keeps the default colour.
            StyleFormatCondition styleFormatCondition1 = new StyleFormatCondition();
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Red;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.ApplyToRow = false;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
            styleFormatCondition1.Value1 = 0;
            styleFormatCondition1.Column = gridViewAccounts.Columns["Nett P/L"];
            gridViewAccounts.FormatConditions.Add(styleFormatCondition1);

            StyleFormatCondition styleFormatCondition2 = new StyleFormatCondition();
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.Red;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.ApplyToRow = false;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
            styleFormatCondition2.Value1 = 0;
            styleFormatCondition2.Column = gridViewAccounts.Columns["Current Total"];
            gridViewAccounts.FormatConditions.Add(styleFormatCondition2);

            StyleFormatCondition styleFormatCondition3 = new StyleFormatCondition();
            styleFormatCondition3.Appearance.ForeColor = System.Drawing.Color.Red;
            styleFormatCondition3.Appearance.Options.UseForeColor = true;
            styleFormatCondition3.ApplyToRow = false;
            styleFormatCondition3.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
            styleFormatCondition3.Value1 = 0;
            styleFormatCondition3.Column = gridViewAccounts.Columns["Gross P/L"];
            gridViewAccounts.FormatConditions.Add(styleFormatCondition3);

            // The green conditions mirror the three red ones above, giving each of Nett P/L,
            // Current Total and Gross P/L exactly one Less and one Greater rule.
            StyleFormatCondition styleFormatCondition11 = new StyleFormatCondition();
            styleFormatCondition11.Appearance.ForeColor = System.Drawing.Color.Green;
            styleFormatCondition11.Appearance.Options.UseForeColor = true;
            styleFormatCondition11.ApplyToRow = false;
            styleFormatCondition11.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            styleFormatCondition11.Value1 = 0;
            styleFormatCondition11.Column = gridViewAccounts.Columns["Nett P/L"];
            gridViewAccounts.FormatConditions.Add(styleFormatCondition11);

            StyleFormatCondition styleFormatCondition22 = new StyleFormatCondition();
            styleFormatCondition22.Appearance.ForeColor = System.Drawing.Color.Green;
            styleFormatCondition22.Appearance.Options.UseForeColor = true;
            styleFormatCondition22.ApplyToRow = false;
            styleFormatCondition22.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            styleFormatCondition22.Value1 = 0;
            styleFormatCondition22.Column = gridViewAccounts.Columns["Current Total"];
            gridViewAccounts.FormatConditions.Add(styleFormatCondition22);

            StyleFormatCondition styleFormatCondition33 = new StyleFormatCondition();
            styleFormatCondition33.Appearance.ForeColor = System.Drawing.Color.Green;
            styleFormatCondition33.Appearance.Options.UseForeColor = true;
            styleFormatCondition33.ApplyToRow = false;
            styleFormatCondition33.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            styleFormatCondition33.Value1 = 0;
            styleFormatCondition33.Column = gridViewAccounts.Columns["Gross P/L"];
            gridViewAccounts.FormatConditions.Add(styleFormatCondition33);

            // The footer, which the designer turns on, counts accounts under Account and sums
            // every money column. The summary format repeats "c0" so the totals match the cells.
            gridViewAccounts.Columns["Account"].SummaryItem.FieldName = "Account";
            // "n0" shows the count with group separators and no decimals, so 1234 accounts appear
            // as 1,234 under en-US.
            gridViewAccounts.Columns["Account"].SummaryItem.DisplayFormat = "{0:n0}";
            gridViewAccounts.Columns["Account"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            gridViewAccounts.Columns["Nett P/L"].SummaryItem.FieldName = "Nett P/L";
            gridViewAccounts.Columns["Nett P/L"].SummaryItem.DisplayFormat = "{0:c0}";
            gridViewAccounts.Columns["Nett P/L"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewAccounts.Columns["Trading Costs"].SummaryItem.FieldName = "Trading Costs";
            gridViewAccounts.Columns["Trading Costs"].SummaryItem.DisplayFormat = "{0:c0}";
            gridViewAccounts.Columns["Trading Costs"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewAccounts.Columns["Open Margin"].SummaryItem.FieldName = "Open Margin";
            gridViewAccounts.Columns["Open Margin"].SummaryItem.DisplayFormat = "{0:c0}";
            gridViewAccounts.Columns["Open Margin"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewAccounts.Columns["Open Cash"].SummaryItem.FieldName = "Open Cash";
            gridViewAccounts.Columns["Open Cash"].SummaryItem.DisplayFormat = "{0:c0}";
            gridViewAccounts.Columns["Open Cash"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewAccounts.Columns["Current Margin"].SummaryItem.FieldName = "Current Margin";
            gridViewAccounts.Columns["Current Margin"].SummaryItem.DisplayFormat = "{0:c0}";
            gridViewAccounts.Columns["Current Margin"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewAccounts.Columns["Open Total"].SummaryItem.FieldName = "Open Total";
            gridViewAccounts.Columns["Open Total"].SummaryItem.DisplayFormat = "{0:c0}";
            gridViewAccounts.Columns["Open Total"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewAccounts.Columns["Current Total"].SummaryItem.FieldName = "Current Total";
            gridViewAccounts.Columns["Current Total"].SummaryItem.DisplayFormat = "{0:c0}";
            gridViewAccounts.Columns["Current Total"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewAccounts.Columns["Current Cash"].SummaryItem.FieldName = "Current Cash";
            gridViewAccounts.Columns["Current Cash"].SummaryItem.DisplayFormat = "{0:c0}";
            gridViewAccounts.Columns["Current Cash"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            gridViewAccounts.Columns["Gross P/L"].SummaryItem.FieldName = "Gross P/L";
            gridViewAccounts.Columns["Gross P/L"].SummaryItem.DisplayFormat = "{0:c0}";
            gridViewAccounts.Columns["Gross P/L"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;

            // The event is static, so this control stays subscribed for as long as the manager
            // lives. The style is also applied once here rather than waiting for a change.
            GridAppearances.StyleChanged += new EventHandler<EventArgs>(GridAppearances_StyleChanged);
            GridAppearances.SetViewStyle(gridViewAccounts);
        }

        /// <summary>
        /// Runs on every StyleChanged raised by GridAppearances until Dispose unsubscribes it. It
        /// restyles only the master view field passed here.
        /// </summary>
        void GridAppearances_StyleChanged(object sender, EventArgs e)
        {
            GridAppearances.SetViewStyle(gridViewAccounts);
        }

        #region FUTURES ACCOUNT MANAGER

        /// <summary>
        /// Empty, so starting a reload leaves the grid and the stored account untouched.
        /// </summary>
        void FuturesAccountManager_ReloadAccountsStarted(object sender, EventArgs e)
        {
        }

        void FuturesAccountManager_ReloadAccountsFinished(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Each expansion creates its own detail view. GetDetailView can return null, in which case
        /// nothing is adjusted. The view that was configured becomes the one the cancel and edit
        /// buttons read from.
        /// </summary>
        private void gridViewAccounts_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            GridView masterView = sender as GridView;

            // Each pair of row handle and relation index has its own detail view. If the view is
            // not a GridView, the cast yields null and the check below skips it.
            GridView childView = masterView.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
            if (!object.ReferenceEquals(childView, null))
            {
                AdjustChildView(childView, e.RelationIndex);
                // Overwritten on every expansion, so with several rows open this points at the
                // last one expanded. The button handlers first replace it with the focused view.
                activeChildView = childView;
            }
        }

        /// <summary>
        /// Configures a freshly created detail view by its relation index: 0 holds positions with
        /// P/L, 1 holds orders with cancel and edit buttons, and 2 holds trades. Every named column
        /// must exist in that relation, or the lookup returns null and throws. Any other index only
        /// has its focused-row appearance turned off. BeginUpdate and EndUpdate keep the view from
        /// repainting for each change.
        /// </summary>
        void AdjustChildView(GridView childview, int index)
        {
            childview.BeginUpdate();

            // The focused row is drawn the same as the other rows, so its Status and Side colours
            // stay visible.
            childview.OptionsSelection.EnableAppearanceFocusedRow = false;

            // The index identifies which detail relation was expanded, so which case runs depends
            // on the order of the relations in the bound source.
            switch (index)
            {
                case 0:
                    // Positions colour only Nett P/L, while Gross P/L and Trading Costs are
                    // formatted as currency below without colour rules.
                    StyleFormatCondition styleFormatCondition1 = new StyleFormatCondition();
                    styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Red;
                    styleFormatCondition1.Appearance.Options.UseForeColor = true;
                    styleFormatCondition1.ApplyToRow = false;
                    styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
                    styleFormatCondition1.Value1 = 0;
                    styleFormatCondition1.Column = childview.Columns["Nett P/L"];
                    childview.FormatConditions.Add(styleFormatCondition1);

                    StyleFormatCondition styleFormatCondition11 = new StyleFormatCondition();
                    styleFormatCondition11.Appearance.ForeColor = System.Drawing.Color.Green;
                    styleFormatCondition11.Appearance.Options.UseForeColor = true;
                    styleFormatCondition11.ApplyToRow = false;
                    styleFormatCondition11.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
                    styleFormatCondition11.Value1 = 0;
                    styleFormatCondition11.Column = childview.Columns["Nett P/L"];
                    childview.FormatConditions.Add(styleFormatCondition11);

                    childview.Columns["Nett P/L"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    childview.Columns["Nett P/L"].DisplayFormat.FormatString = "c0";
                    childview.Columns["Gross P/L"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    childview.Columns["Gross P/L"].DisplayFormat.FormatString = "c0";
                    childview.Columns["Trading Costs"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    childview.Columns["Trading Costs"].DisplayFormat.FormatString = "c0";

                    // Exchange, Symbol and Account are hidden in this view.
                    childview.Columns["Exchange"].Visible = false;
                    childview.Columns["Symbol"].Visible = false;
                    childview.Columns["Account"].Visible = false;

                    // Called after all formats and visibility changes, so the widths are fitted to
                    // the final set of visible columns.
                    childview.BestFitColumns();
                    break;

                case 1:
                    // Adds the Status cell colours and the Side row colours that the orders view
                    // shares with nothing else here.
                    AddStyleConditions(childview);
                    // The view must be editable for the X and Y button editors to respond to
                    // clicks. The loop below then locks every column, and X and Y are re-enabled
                    // after it, so that order must be kept.
                    childview.OptionsBehavior.Editable = true;
                    // Chooses the cancel, edit or blank editor for each row.
                    childview.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(childview_CustomRowCellEdit);

                    // X holds the cancel button and Y the edit button. Both columns have a fixed
                    // 50-pixel width with no caption, grouping, resizing or filtering.
                    childview.Columns["X"].Caption = "";
                    childview.Columns["X"].Width = 50;
                    childview.Columns["X"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                    childview.Columns["X"].OptionsColumn.AllowSize = false;
                    childview.Columns["X"].OptionsColumn.FixedWidth = true;
                    childview.Columns["X"].OptionsFilter.AllowFilter = false;

                    childview.Columns["Y"].Caption = "";
                    childview.Columns["Y"].Width = 50;
                    childview.Columns["Y"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                    childview.Columns["Y"].OptionsColumn.AllowSize = false;
                    childview.Columns["Y"].OptionsColumn.FixedWidth = true;
                    childview.Columns["Y"].OptionsFilter.AllowFilter = false;

                    // HH is the 24-hour hour, so an order placed at 2:05:09 PM shows as 14:05:09.
                    childview.Columns["Time"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    childview.Columns["Time"].DisplayFormat.FormatString = "HH:mm:ss";

                    // Fill is configured as an always-visible progress bar even though it is
                    // hidden further down. Because ColumnEdit is the shared progressFill instance,
                    // setting UltraFlat here replaces the Flat style given in InitializeComponent
                    // for every view that uses it.
                    childview.Columns["Fill"].ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
                    childview.Columns["Fill"].OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
                    childview.Columns["Fill"].ColumnEdit = progressFill;
                    childview.Columns["Fill"].ColumnEdit.LookAndFeel.UseDefaultLookAndFeel = false;
                    childview.Columns["Fill"].ColumnEdit.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
                    childview.Columns["Fill"].OptionsColumn.AllowSize = false;
                    childview.Columns["Fill"].OptionsFilter.AllowFilter = false;

                    // Hides rows with this status. The filter panel is turned off, so the user
                    // cannot see or clear the filter.
                    childview.ActiveFilterString = "Status <> 'Done for Day'";
                    childview.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;

                    // Locks every column, hidden ones included, so that only the X and Y columns
                    // re-enabled below accept clicks.
                    foreach (GridColumn column in childview.Columns)
                    {
                        column.OptionsColumn.AllowEdit = false;
                    }

                    childview.Columns["X"].OptionsColumn.AllowEdit = true;
                    childview.Columns["Y"].OptionsColumn.AllowEdit = true;

                    // Hidden columns remain in the view and can still be read by name, which is
                    // how the button handlers get ID, Account and Symbol.
                    childview.Columns["Exchange"].Visible = false;
                    childview.Columns["Symbol"].Visible = false;
                    childview.Columns["Counter Party"].Visible = false;
                    childview.Columns["Fill"].Visible = false;
                    childview.Columns["Rem Qty"].Visible = false;
                    childview.Columns["ID"].Visible = false;
                    // Order ID stays visible while the other identifying columns are hidden.
                    childview.Columns["Order ID"].Visible = true;
                    childview.Columns["Avg Price"].Visible = false;
                    childview.Columns["Algo Type"].Visible = false;
                    childview.Columns["User"].Visible = false;
                    childview.Columns["Order Type"].Visible = false;
                    childview.Columns["Comment"].Visible = false;
                    childview.Columns["OrderEditable"].Visible = false;
                    childview.Columns["Exp Date"].Visible = false;

                    childview.BestFitColumns();
                    break;

                // Trades get no colour rules and no buttons, only the time format and column
                // visibility.
                case 2:
                    // Times are shown as 24-hour hours, minutes and seconds.
                    childview.Columns["Time"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    childview.Columns["Time"].DisplayFormat.FormatString = "HH:mm:ss";

                    childview.Columns["Order Qty"].Visible = false;
                    childview.Columns["Order Price"].Visible = false;

                    childview.Columns["Order ID"].Visible = true;

                    childview.Columns["Symbol"].Visible = false;
                    childview.Columns["Exchange"].Visible = false;

                    childview.BestFitColumns();
                    break;
            }

            // Releases the lock taken by BeginUpdate, so the view repaints once with all the
            // changes above applied.
            childview.EndUpdate();
        }

        /// <summary>
        /// Colours the Status cell by order state, matching exact strings, and any status not
        /// listed keeps the default look. The Side conditions apply to the whole row, turning text
        /// lime green for "Buy" and red for "Sell".
        /// </summary>
        void AddStyleConditions(GridView view)
        {
            // Rejected is the only status drawn purple. The four grey and two salmon statuses
            // below share their colours.
            StyleFormatCondition styleFormatCondition1 = new StyleFormatCondition();
            styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.Purple;
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.ApplyToRow = false;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = "Rejected";
            styleFormatCondition1.Column = view.Columns["Status"];
            view.FormatConditions.Add(styleFormatCondition1);

            StyleFormatCondition styleFormatCondition2 = new StyleFormatCondition();
            styleFormatCondition2.Appearance.BackColor = System.Drawing.Color.Gray;
            styleFormatCondition2.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition2.Appearance.Options.UseForeColor = true;
            styleFormatCondition2.Appearance.Options.UseBackColor = true;
            styleFormatCondition2.ApplyToRow = false;
            styleFormatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition2.Value1 = "Filled";
            styleFormatCondition2.Column = view.Columns["Status"];
            view.FormatConditions.Add(styleFormatCondition2);

            StyleFormatCondition styleFormatCondition3 = new StyleFormatCondition();
            styleFormatCondition3.Appearance.BackColor = System.Drawing.Color.Gray;
            styleFormatCondition3.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition3.Appearance.Options.UseForeColor = true;
            styleFormatCondition3.Appearance.Options.UseBackColor = true;
            styleFormatCondition3.ApplyToRow = false;
            styleFormatCondition3.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition3.Value1 = "Dealt";
            styleFormatCondition3.Column = view.Columns["Status"];
            view.FormatConditions.Add(styleFormatCondition3);

            // Rows with Status "Done for Day" are filtered out of the orders view in
            // AdjustChildView, so this rule shows only in views without that filter.
            StyleFormatCondition styleFormatCondition4 = new StyleFormatCondition();
            styleFormatCondition4.Appearance.BackColor = System.Drawing.Color.Gray;
            styleFormatCondition4.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition4.Appearance.Options.UseForeColor = true;
            styleFormatCondition4.Appearance.Options.UseBackColor = true;
            styleFormatCondition4.ApplyToRow = false;
            styleFormatCondition4.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition4.Value1 = "Done for Day";
            styleFormatCondition4.Column = view.Columns["Status"];
            view.FormatConditions.Add(styleFormatCondition4);

            StyleFormatCondition styleFormatCondition8 = new StyleFormatCondition();
            styleFormatCondition8.Appearance.BackColor = System.Drawing.Color.Gray;
            styleFormatCondition8.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition8.Appearance.Options.UseForeColor = true;
            styleFormatCondition8.Appearance.Options.UseBackColor = true;
            styleFormatCondition8.ApplyToRow = false;
            styleFormatCondition8.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition8.Value1 = "Reported";
            styleFormatCondition8.Column = view.Columns["Status"];
            view.FormatConditions.Add(styleFormatCondition8);

            // Cancelled and Suspended share salmon, setting inactive orders apart from the grey
            // finished ones.
            StyleFormatCondition styleFormatCondition5 = new StyleFormatCondition();
            styleFormatCondition5.Appearance.BackColor = System.Drawing.Color.Salmon;
            styleFormatCondition5.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition5.Appearance.Options.UseForeColor = true;
            styleFormatCondition5.Appearance.Options.UseBackColor = true;
            styleFormatCondition5.ApplyToRow = false;
            styleFormatCondition5.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition5.Value1 = "Cancelled";
            styleFormatCondition5.Column = view.Columns["Status"];
            view.FormatConditions.Add(styleFormatCondition5);

            StyleFormatCondition styleFormatCondition9 = new StyleFormatCondition();
            styleFormatCondition9.Appearance.BackColor = System.Drawing.Color.Salmon;
            styleFormatCondition9.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition9.Appearance.Options.UseForeColor = true;
            styleFormatCondition9.Appearance.Options.UseBackColor = true;
            styleFormatCondition9.ApplyToRow = false;
            styleFormatCondition9.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition9.Value1 = "Suspended";
            styleFormatCondition9.Column = view.Columns["Status"];
            view.FormatConditions.Add(styleFormatCondition9);

            // "New" is the only live status with a colour of its own. Other live statuses, such as
            // "Pending New", keep the default look.
            StyleFormatCondition styleFormatCondition6 = new StyleFormatCondition();
            styleFormatCondition6.Appearance.BackColor = System.Drawing.Color.Blue;
            styleFormatCondition6.Appearance.ForeColor = System.Drawing.Color.White;
            styleFormatCondition6.Appearance.Options.UseForeColor = true;
            styleFormatCondition6.Appearance.Options.UseBackColor = true;
            styleFormatCondition6.ApplyToRow = false;
            styleFormatCondition6.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition6.Value1 = "New";
            styleFormatCondition6.Column = view.Columns["Status"];
            view.FormatConditions.Add(styleFormatCondition6);

            StyleFormatCondition styleFormatCondition10 = new StyleFormatCondition();
            styleFormatCondition10.Appearance.ForeColor = System.Drawing.Color.LimeGreen;
            styleFormatCondition10.Appearance.Options.UseForeColor = true;
            styleFormatCondition10.ApplyToRow = true;
            styleFormatCondition10.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition10.Value1 = "Buy";
            styleFormatCondition10.Column = view.Columns["Side"];
            view.FormatConditions.Add(styleFormatCondition10);

            StyleFormatCondition styleFormatCondition12 = new StyleFormatCondition();
            styleFormatCondition12.Appearance.ForeColor = System.Drawing.Color.Red;
            styleFormatCondition12.Appearance.Options.UseForeColor = true;
            styleFormatCondition12.ApplyToRow = true;
            styleFormatCondition12.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition12.Value1 = "Sell";
            styleFormatCondition12.Column = view.Columns["Side"];
            view.FormatConditions.Add(styleFormatCondition12);
        }

        /// <summary>
        /// Picks the editor for each row of the X and Y columns in the orders view. Rows that are
        /// still live get a working cancel (X) or edit (Y) button. Every other row gets
        /// buttonBlank, whose only button is built disabled and hidden, so nothing can be clicked.
        /// Negative handles, such as the filter row and group rows, keep the default editor. Any
        /// exception, such as a null Status, is swallowed and that cell also keeps its default
        /// editor.
        /// </summary>
        void childview_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            try
            {
                if (e.RowHandle >= 0)
                {
                    // The column is matched by field name, so X and Y must keep those exact names
                    // in the orders relation for the buttons to appear.
                    if (e.Column.FieldName == "X")
                    {
                        GridView gridView = sender as GridView;
                        // Status is read through its column, which works even if the column is
                        // hidden. A null cell makes ToString throw, and the catch below then
                        // leaves the default editor.
                        string OrderStatus = gridView.GetRowCellValue(e.RowHandle, gridView.Columns["Status"]).ToString();

                        // This status list is repeated for the Y column below, so both lists must
                        // change together.
                        if (OrderStatus == "New" || OrderStatus == "Pending New" || OrderStatus == "Partially Filled" || OrderStatus == "Pending Replace" || OrderStatus == "Replaced")
                        {
                            // For example, a row with Status "Partially Filled" gets the cancel
                            // button here, while a row with "Filled" falls to buttonBlank.
                            e.RepositoryItem = buttonCancel;
                        }
                        else
                        {
                            // Otherwise, display a blank button.
                            e.RepositoryItem = buttonBlank;
                        }
                    }

                    // A separate check rather than an else branch. Both tests run for each cell,
                    // but a column can match only one of them.
                    if (e.Column.FieldName == "Y")
                    {
                        GridView gridView = sender as GridView;
                        string OrderStatus = gridView.GetRowCellValue(e.RowHandle, gridView.Columns["Status"]).ToString();

                        if (OrderStatus == "New" || OrderStatus == "Pending New" || OrderStatus == "Partially Filled" || OrderStatus == "Pending Replace" || OrderStatus == "Replaced")
                        {
                            e.RepositoryItem = buttonEdit;
                        }
                        else
                        {
                            // Otherwise, display a blank button.
                            e.RepositoryItem = buttonBlank;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Records the account of the row under a left click so that the single-account margin
        /// recalculation knows its target. Clicks outside data rows, including group rows and the
        /// filter row with negative handles, leave the previous account in place.
        /// </summary>
        private void gridViewAccounts_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Kept in the chi field after the handler returns. Only the row handle is used
                // here.
                chi = gridViewAccounts.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));

                if (chi.InRow)
                {
                    if (chi.RowHandle >= 0)
                    {
                        var row = (gridViewAccounts.GetRow(chi.RowHandle) as DevExpress.Data.RealTimeProxyForObject);

                        // The proxy exposes values by property name, so this looks for a property
                        // named "Account". If none exists, FirstOrDefault yields null.
                        currentAccount = (string)row.Content.Where(x => x.Key.Name == "Account").Select(z => z.Value).FirstOrDefault();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces activeChildView with the grid's focused view when that view is a detail
        /// GridView, so a button acts on the view the user is working in even if another row was
        /// expanded later. When the master view or a non-GridView has focus, the previous value
        /// stays.
        /// </summary>
        private void UseFocusedDetailView()
        {
            GridView view = gridAccounts.FocusedView as GridView;
            if (view != null && !object.ReferenceEquals(view, gridViewAccounts))
                activeChildView = view;
        }

        /// <summary>
        /// Acts on the focused row of the focused detail view. ID is hidden in that
        /// view but can still be read through its column.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            UseFocusedDetailView();
            if (activeChildView != null)
            {
                // The order is the one on the focused row of that view, read through the ID column
                // by name.
                string ID = ((activeChildView.GetRowCellValue(activeChildView.FocusedRowHandle, activeChildView.Columns["ID"])).ToString());

                // Only the ID string is passed on, and the cancellation itself is left to
                // OrderManager.
                OrderManager.Cancel(ID);
                // Columns[2] is an index into the column collection, not a visible position.
                activeChildView.FocusedColumn = activeChildView.Columns[2];
            }
        }

        /// <summary>
        /// Reads the focused order from the focused detail view and opens the edit
        /// dialog for it. The int and double parses use the current culture and throw on an empty
        /// or null cell. Any Side value other than "Sell" is sent as Buy.
        /// </summary>
        private void buttonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            UseFocusedDetailView();
            // Every value comes from the focused row by column name. Account and Symbol are hidden
            // in the orders view but can still be read.
            string account = ((activeChildView.GetRowCellValue(activeChildView.FocusedRowHandle, activeChildView.Columns["Account"])).ToString());
            string symbol = ((activeChildView.GetRowCellValue(activeChildView.FocusedRowHandle, activeChildView.Columns["Symbol"])).ToString());
            string ID = ((activeChildView.GetRowCellValue(activeChildView.FocusedRowHandle, activeChildView.Columns["ID"])).ToString());
            // int.Parse accepts only whole numbers, so a cell whose text is "5" gives 5, while
            // "5.0" throws.
            int qty = int.Parse((activeChildView.GetRowCellValue(activeChildView.FocusedRowHandle, activeChildView.Columns["Qty"])).ToString());
            double price = double.Parse((activeChildView.GetRowCellValue(activeChildView.FocusedRowHandle, activeChildView.Columns["Price"])).ToString());
            string bs = ((activeChildView.GetRowCellValue(activeChildView.FocusedRowHandle, activeChildView.Columns["Side"])).ToString());
            double stop = double.Parse((activeChildView.GetRowCellValue(activeChildView.FocusedRowHandle, activeChildView.Columns["TriggerPrice"])).ToString());

            Data.Side side = Data.Side.Buy;
            if (bs == "Sell")
                side = Data.Side.Sell;

            // Every value reaches the dialog as an argument, and nothing is read back from it
            // after it closes.
            frmEditOrder ord = new frmEditOrder(ID, account, symbol, qty, price, side, stop);
            // Passing this as owner keeps the dialog above this control, and ShowDialog blocks
            // until the dialog closes.
            ord.ShowDialog(this);

            // This runs only after the modal dialog closes.
            activeChildView.FocusedColumn = activeChildView.Columns[2];
        }

        private void barButtonRecalcMargins_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Recalculates margins for every account.
            FuturesAccountManager.RecalculateMargins();
        }

        /// <summary>
        /// Does nothing until a data row has been clicked.
        /// </summary>
        private void barButtonRecalcMarginForAccount_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the empty string is excluded, so any account value that MouseDown has stored is
            // passed on unchanged.
            if (currentAccount != "")
                FuturesAccountManager.RecalculateMargins(currentAccount);
        }

        /// <summary>
        /// The grid layout goes to a sibling file, so "desk.xbs" produces "desk_facc.xbs". Replace
        /// changes every ".xbs" in the path. A name without ".xbs" sends both this write and the
        /// base save to the same path.
        /// </summary>
        public override void SavePropertiesToFile(string filename, bool binaryformatter)
        {
            // The layout is written before the base save. Nothing catches an exception here, so a
            // failed layout write also skips base.SavePropertiesToFile.
            gridViewAccounts.SaveLayoutToXml(filename.Replace(".xbs", "_facc.xbs"));
            base.SavePropertiesToFile(filename, binaryformatter);
        }

        /// <summary>
        /// Any exception is swallowed. If restoring the grid layout throws, for example because the
        /// file is missing, the base properties are still loaded.
        /// </summary>
        public override void LoadProperties(string filename, bool binaryformatter)
        {
            try
            {
                // Builds the same path as SavePropertiesToFile, so the ".xbs" to "_facc.xbs"
                // replacement must stay identical in both methods for a saved layout to be found.
                gridViewAccounts.RestoreLayoutFromXml(filename.Replace(".xbs", "_facc.xbs"));
            }
            catch (Exception)
            {
            }
            try
            {
                base.LoadProperties(filename, binaryformatter);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unsubscribing from the static StyleChanged event on disposal removes the event's
        /// reference to this control, so the control can be garbage collected and the handler is
        /// not called on a disposed grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                GridAppearances.StyleChanged -= GridAppearances_StyleChanged;
            if (disposing && (components != null))
            {
                // Only reached when disposing is true, meaning Dispose was called explicitly and
                // not from a finalizer.
                components.Dispose();
            }
            // Called last, so the base class cleans up after this control's own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The repository editors are registered on the grid so that detail views can share them.
        /// The master view is not editable, and editing is switched on per detail view in
        /// AdjustChildView.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridAccounts = new DevExpress.XtraGrid.GridControl();
            this.gridViewAccounts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.buttonCancel = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.buttonBlank = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.progressFill = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.buttonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.buttonAccept = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAccounts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBlank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressFill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAccept)).BeginInit();
            this.SuspendLayout();
            // 
            // gridAccounts
            // 
            this.gridAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAccounts.Location = new System.Drawing.Point(0, 0);
            this.gridAccounts.MainView = this.gridViewAccounts;
            this.gridAccounts.Name = "gridAccounts";
            this.gridAccounts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonCancel,
            this.buttonBlank,
            this.progressFill,
            this.buttonEdit,
            this.buttonAccept});
            this.gridAccounts.Size = new System.Drawing.Size(752, 484);
            this.gridAccounts.TabIndex = 0;
            this.gridAccounts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAccounts});
            // 
            // gridViewAccounts
            // 
            this.gridViewAccounts.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Gray;
            this.gridViewAccounts.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridViewAccounts.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gridViewAccounts.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Blue;
            this.gridViewAccounts.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridViewAccounts.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(212, 212, 212);
            this.gridViewAccounts.Appearance.Empty.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(212, 208, 200);
            this.gridViewAccounts.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(212, 208, 200);
            this.gridViewAccounts.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.gridViewAccounts.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewAccounts.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridViewAccounts.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.gridViewAccounts.Appearance.FilterPanel.BackColor2 = System.Drawing.Color.FromArgb(212, 208, 200);
            this.gridViewAccounts.Appearance.FilterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewAccounts.Appearance.FilterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.gridViewAccounts.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(58, 58, 58);
            this.gridViewAccounts.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewAccounts.Appearance.FocusedCell.Options.UseFont = true;
            this.gridViewAccounts.Appearance.FocusedRow.BackColor = System.Drawing.Color.Black;
            this.gridViewAccounts.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(50, 50, 50);
            this.gridViewAccounts.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewAccounts.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.FocusedRow.Options.UseFont = true;
            this.gridViewAccounts.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.FooterPanel.BackColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.FooterPanel.BorderColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewAccounts.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewAccounts.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gridViewAccounts.Appearance.FooterPanel.Options.UseFont = true;
            this.gridViewAccounts.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.GroupButton.BackColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.GroupButton.BorderColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.gridViewAccounts.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridViewAccounts.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.GroupFooter.BackColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.GroupFooter.BorderColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.GroupFooter.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewAccounts.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.gridViewAccounts.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gridViewAccounts.Appearance.GroupFooter.Options.UseFont = true;
            this.gridViewAccounts.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.GroupPanel.BackColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.GroupPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewAccounts.Appearance.GroupPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewAccounts.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.GroupPanel.Options.UseFont = true;
            this.gridViewAccounts.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.GroupRow.BackColor = System.Drawing.Color.Gray;
            this.gridViewAccounts.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewAccounts.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewAccounts.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.GroupRow.Options.UseFont = true;
            this.gridViewAccounts.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.HeaderPanel.BackColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewAccounts.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gridViewAccounts.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridViewAccounts.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridViewAccounts.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
            this.gridViewAccounts.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewAccounts.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(212, 208, 200);
            this.gridViewAccounts.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gridViewAccounts.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.HorzLine.BackColor = System.Drawing.Color.Gray;
            this.gridViewAccounts.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(252, 252, 252);
            this.gridViewAccounts.Appearance.Preview.BackColor2 = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.Preview.ForeColor = System.Drawing.Color.Black;
            this.gridViewAccounts.Appearance.Preview.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.Preview.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewAccounts.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.gridViewAccounts.Appearance.Row.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.Row.Options.UseFont = true;
            this.gridViewAccounts.Appearance.Row.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.RowSeparator.BackColor2 = System.Drawing.Color.FromArgb(212, 212, 212);
            this.gridViewAccounts.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(10, 10, 10);
            this.gridViewAccounts.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewAccounts.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gridViewAccounts.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewAccounts.Appearance.SelectedRow.Options.UseFont = true;
            this.gridViewAccounts.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewAccounts.Appearance.TopNewRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridViewAccounts.Appearance.TopNewRow.Options.UseFont = true;
            this.gridViewAccounts.Appearance.VertLine.BackColor = System.Drawing.Color.Gray;
            this.gridViewAccounts.Appearance.VertLine.Options.UseBackColor = true;
            this.gridViewAccounts.GridControl = this.gridAccounts;
            this.gridViewAccounts.Name = "gridViewAccounts";
            this.gridViewAccounts.OptionsBehavior.Editable = false;
            this.gridViewAccounts.OptionsDetail.EnableDetailToolTip = true;
            this.gridViewAccounts.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewAccounts.OptionsView.ShowAutoFilterRow = true;
            this.gridViewAccounts.OptionsView.ShowChildrenInGroupPanel = true;
            this.gridViewAccounts.OptionsView.ShowFooter = true;
            this.gridViewAccounts.OptionsView.ShowHorzLines = false;
            this.gridViewAccounts.OptionsView.ShowVertLines = false;
            this.gridViewAccounts.PaintStyleName = "Skin";
            this.gridViewAccounts.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.gridViewAccounts_MasterRowExpanded);
            this.gridViewAccounts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewAccounts_MouseDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoHeight = false;
            this.buttonCancel.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Cancel Order")});
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.ReadOnly = true;
            this.buttonCancel.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonBlank
            // 
            this.buttonBlank.AutoHeight = false;
            this.buttonBlank.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, false, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cancel)});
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
            this.progressFill.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            this.progressFill.ShowTitle = true;
            this.progressFill.StartColor = System.Drawing.Color.Purple;
            // 
            // buttonEdit
            // 
            this.buttonEdit.AutoHeight = false;
            this.buttonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.pencil, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Edit Order")});
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.buttonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit_ButtonClick);
            // 
            // buttonAccept
            // 
            this.buttonAccept.AutoHeight = false;
            this.buttonAccept.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.accept, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), "Send Edit Order")});
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // FuturesAccountViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridAccounts);
            this.Name = "FuturesAccountViewer";
            this.Size = new System.Drawing.Size(752, 484);
            ((System.ComponentModel.ISupportInitialize)(this.gridAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAccounts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonBlank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressFill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonAccept)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
