/*
 * Provides an order ticket as a vertical grid whose editor rows hold the order fields.
 * IniUserControl fills the combo lists from the first execution provider OrderManager returns, and
 * it runs again whenever an execution provider connects or disconnects. The combo EditValueChanged
 * handlers keep dependent rows in step: counterparty rebuilds deal types, deal type shows or hides
 * the SSF rows, and order type shows or hides Disclosed. The Ok button reads the rows into a
 * SingleOrder, applies the SSF checks, passes the order to OrderManager, clears price, quantity
 * and disclosed, and raises OrderSubmitted. Tree-node drops can fill the symbol, and the grid
 * layout is saved and restored next to the base properties.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Alvero.Syvirix.API;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.Base;
using Alvero.Trader.Data;
using DevExpress.XtraTreeList.Nodes;
using Alvero.Providers;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraVerticalGrid;
using Instrument = Alvero.Trader.Data.Instrument;
using OrderType = Alvero.Trader.Data.OrderType;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// Dockable order ticket shown as a single-record vertical grid. The rows' Properties.Value
    /// fields hold the ticket state, and SendNewOrderSingle reads them back by cast, so every row
    /// value must keep the type its cast expects.
    /// </summary>
    public class OrderTicketGrid : UserControlBase
    {
        /// <summary>
        /// Backing field for Title. Nothing else in this class writes it.
        /// </summary>
        private string title;
        /// <summary>
        /// Picked once by IniUserControl and kept afterwards. The order type, counterparty, broker
        /// and deal type lists come from this field, while SendNewOrderSingle takes the account and
        /// provider id from the Provider row value.
        /// </summary>
        private IExecutionProvider defaultprovider = null;
        /// <summary>
        /// True until the first IniUserControl call has subscribed the provider events and added
        /// the symbol lookup columns.
        /// </summary>
        private bool firsttime = true;
        /// <summary>
        /// Written by DragEnter, read by DragDrop and reset by DragLeave. It carries the accepted
        /// object from the enter step to the drop step.
        /// </summary>
        private DragObjectClass dragObject = null;

        /// <summary>
        /// Raised by btnPlaceOrder_Click only when SendNewOrderSingle returns true.
        /// </summary>
        public event EventHandler<EventArgs> OrderSubmitted;

        public OrderTicketGrid()
        {
            // This builds the rows and editors and wires their handlers. The combo lists stay
            // empty and Side keeps its initial string value until IniUserControl runs, and the
            // constructor does not call it.
            InitializeComponent();
        }

        /// <summary>
        /// The values are written as given. The symbol is not checked against the lookup table.
        /// </summary>
        public void SetParameters(string symbol, double price, Side side)
        {
            rowSymbol.Properties.Value = symbol;
            // A double is accepted here because SendNewOrderSingle reads the price back through
            // ToString and double.Parse, not through a cast.
            rowOrderPrice.Properties.Value = price;
            // Stored as the Side enum, which is the type the cast in SendNewOrderSingle expects.
            rowSide.Properties.Value = side;
        }

        /// <summary>
        /// An execution provider connecting or disconnecting rebuilds the ticket. Other provider
        /// kinds are ignored.
        /// </summary>
        void ProviderManager_ProviderDisconnectedEvent(object sender, ProviderEventArgs e)
        {
            IProvider check = e.Provider;
            if (check is IExecutionProvider)
            {
                // Re-running resets Side to Buy in every case. While the provider is connected it
                // also resets order type, counterparty, deal type, broker and quantity, so those
                // choices on a half-filled ticket are lost. Symbol and price are kept.
                IniUserControl();
            }
        }

        void ProviderManager_ProviderConnectedEvent(object sender, ProviderEventArgs e)
        {
            IProvider check = e.Provider;
            if (check is IExecutionProvider)
            {
                IniUserControl();
            }
        }

        #region UserControlBase Overrides

        public override ControlTypes ControlType
        {
            get { return ControlTypes.OrderTicket; }
        }

        public override string Description
        {
            get { return "Order Ticket"; }
        }

        public override string FriendlyName
        {
            get { return "Order Ticket"; }
        }

        public override string Namespace
        {
            // The value is read from the runtime type, so a subclass reports its own namespace,
            // and FullName below works the same way.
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

        public override string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        /// <summary>
        /// Only the symbol is taken from the instrument.
        /// </summary>
        public override void UpdateInstrument(Instrument instrument)
        {
            // The rest of the ticket, including price and side, is left as it is.
            rowSymbol.Properties.Value = instrument.Symbol;
        }

        public override void IniUserControl()
        {
            // IniUserControl runs again on every execution provider connect or disconnect. This
            // guard keeps the two handlers from being subscribed twice and the three lookup
            // columns from being added again.
            if (firsttime)
            {
                ProviderManager.ProviderConnectedEvent += new EventHandler<ProviderEventArgs>(ProviderManager_ProviderConnectedEvent);
                ProviderManager.ProviderDisconnectedEvent += new EventHandler<ProviderEventArgs>(ProviderManager_ProviderDisconnectedEvent);
                firsttime = false;

                AddInstruments();
            }

            // This drops any "Order successfully sent!" text left from an earlier send.
            lblStatus.Text = "";

            List<IExecutionProvider> supportedproviders = OrderManager.GetAllProviders();
            // The provider is picked from the list on the first call that finds one and then kept
            // across later calls.
            if (defaultprovider == null && supportedproviders.Count > 0)
            {
                defaultprovider = supportedproviders[0];
            }

            AddProviders(defaultprovider, supportedproviders);

            // The provider-dependent lists are rebuilt only while the provider is connected.
            // Otherwise they keep whatever they held before.
            if (defaultprovider != null && defaultprovider.IsConnected)
            {
                AddOrderTypes(defaultprovider);
                AddCounterParties(defaultprovider);
                AddPrimeBrokers(defaultprovider);
                // This must follow AddCounterParties, because the deal types come from the
                // counterparty that call just selected.
                AddDealTypes((string)rowCounterParty.Properties.Value, defaultprovider);
                AddSSFDealTypes();
                // This replaces any quantity already typed with the provider's default.
                rowOrderQty.Properties.Value = defaultprovider.DefaultOrderQuantity;
            }

            // This runs whether or not a provider is connected, so the maturity list is never left
            // with stale items.
            LoadSSFMaturityDates();

            // This runs on every call. It replaces the initial string "Buy" with Side.Buy, which
            // the (Side) cast in SendNewOrderSingle needs.
            AddSides();

            // The SSF rows start hidden. They appear only after Deal Type is changed to SSF in
            // cbDealType_EditValueChanged.
            HideShowSSF(false);

            // Disclosed is shown only for Stop and Iceberg, through cbOrderType_EditValueChanged.
            rowDisclosed.Visible = false;
        }

        private void cbDealType_EditValueChanged(object sender, EventArgs e)
        {
            // The combo items are DealType values added by AddDealTypes, so the edit value can be
            // cast directly.
            DealType dtypes = (DealType)((ComboBoxEdit)sender).EditValue;
            if (dtypes == DealType.SSF)
            {
                HideShowSSF(true);
            }
            else
            {
                HideShowSSF(false);
            }
            // SendNewOrderSingle reads the row value, not the editor, so the choice is copied
            // here.
            rowDealType.Properties.Value = dtypes;
        }

        /// <summary>
        /// Changing counterparty rebuilds the deal type list. This resets Deal Type to the
        /// counterparty's first supported type, or to None.
        /// </summary>
        private void cbCounterParty_EditValueChanged(object sender, EventArgs e)
        {
            // The items are counterparty names or the "None" placeholder. "None" matches no
            // counterparty and leads to DealType.UNKNOWN.
            string cparty = (string)((ComboBoxEdit)sender).EditValue;
            // The lookup uses the kept defaultprovider, not the provider shown in the Provider
            // row.
            AddDealTypes(cparty, defaultprovider);

            rowCounterParty.Properties.Value = cparty;
        }

        /// <summary>
        /// Only visibility changes here. The SSF row values are kept, and SendNewOrderSingle reads
        /// them only when the deal type is SSF.
        /// </summary>
        private void HideShowSSF(bool val)
        {
            rowSSFClientCode.Visible = val;
            rowSSFDealType.Visible = val;
            rowMaturityDate.Visible = val;
            catSSF.Visible = val;         
        }

        /// <summary>
        /// The list items are provider objects, not names. SendNewOrderSingle casts the row value
        /// to IProvider to read its Id.
        /// </summary>
        private void AddProviders(IExecutionProvider defaultprovider, List<IExecutionProvider> supportedproviders)
        {
            // The list is cleared first so repeated IniUserControl calls do not add the same
            // providers again.
            cbEditProvider.Items.Clear();
            foreach (IExecutionProvider ie in supportedproviders)
            {
                cbEditProvider.Items.Add(ie);
            }

            cbEditProvider.CreateEditor();
            if (supportedproviders.Count > 0)
            {
                // The row takes the first provider of the current list on each call. With an empty
                // list, the previous row value stays in place.
                rowProvider.Properties.Value = supportedproviders[0];
            }
        }

        private void AddInstruments()
        {
            // Symbol is both the display and value member, so the row value is the symbol string
            // that SendNewOrderSingle casts to string.
            lookupSymbol.DataSource = InstrumentManager.InstrumentTable;
            lookupSymbol.DisplayMember = "Symbol";
            lookupSymbol.ValueMember = "Symbol";

            // Column order matters. Index 1 is Name, which the width, auto-search and sort
            // settings below refer to.
            var parent = lookupSymbol.Columns;
            parent.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Symbol", "Symbol", 0));
            parent.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 0));
            parent.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SectorName", "Sector", 0));

            lookupSymbol.Columns[1].Width = 100;//Name
            lookupSymbol.BestFit();
            lookupSymbol.PopupWidth = 300;

            lookupSymbol.SearchMode = SearchMode.AutoFilter;
            lookupSymbol.AutoSearchColumnIndex = 1;
            lookupSymbol.SortColumnIndex = 1;
        }

        private void AddOrderTypes(IExecutionProvider defaultprovider)
        {
            // Cleared and refilled on each connected IniUserControl call, so the list matches the
            // provider's current SupportedOrderTypes.
            cbOrderType.Items.Clear();
            foreach (OrderType val in defaultprovider.SupportedOrderTypes)
            {
                cbOrderType.Items.Add(val);
            }
            // Limit is set as the selection whether or not the provider's list contains it.
            rowOrderType.Properties.Value = OrderType.Limit;
        }

        private void AddSSFDealTypes()
        {
            cbSSFDealType.Items.Clear();
            // A fixed two-item list. It does not depend on the provider and is rebuilt only while
            // a provider is connected.
            cbSSFDealType.Items.Add(OpenClose.Open);
            cbSSFDealType.Items.Add(OpenClose.Close);

            // An OpenClose value, which matches the cast in SendNewOrderSingle.
            rowSSFDealType.Properties.Value = OpenClose.Open;
        }

        private void AddPrimeBrokers(IExecutionProvider defaultprovider)
        {
            cbPrimeBroker.Items.Clear();

            // Broker names are added in the provider's order. The first one becomes the default
            // below.
            foreach (string val in defaultprovider.Brokers)
            {
                cbPrimeBroker.Items.Add(val);
            }

            // With no brokers, a "None" entry is added so the row never stays empty. The order
            // then carries "None" as its broker.
            if (defaultprovider.Brokers.Count > 0)
            {
                rowPrimeBroker.Properties.Value = defaultprovider.Brokers[0];
            }
            else
            {
                cbPrimeBroker.Items.Add("None");
                rowPrimeBroker.Properties.Value = "None";
            }
        }

        private void AddSides()
        {
            // Rebuilt on every IniUserControl call, with the same two enum values.
            cbBuySell.Items.Clear();
            cbBuySell.Items.Add(Side.Buy);
            cbBuySell.Items.Add(Side.Sell);
            rowSide.Properties.Value = Side.Buy;
        }

        private void AddDealTypes(string cp, IExecutionProvider defaultprovider)
        {
            cbDealType.Items.Clear();

            // The list is only read here. Its items are copied into the combo.
            List<DealType> dealTypes = GetCounterPartyDealTypes(cp, defaultprovider);
            // A counterparty with no deal types, or one not found, gets the single entry None.
            if (dealTypes.Count > 0)
            {
                foreach (DealType val in dealTypes)
                {
                    cbDealType.Items.Add(val);
                }

                // The first supported type becomes the selection. For example, a counterparty
                // listing [SSF, X] would select SSF.
                rowDealType.Properties.Value = dealTypes[0];
            }
            else
            {
                cbDealType.Items.Add(DealType.UNKNOWN);
                rowDealType.Properties.Value = DealType.UNKNOWN;
            }
        }

        /// <summary>
        /// Returns the deal types of the first counterparty whose Name matches. An unknown name,
        /// including the "None" placeholder, gives an empty list.
        /// </summary>
        private List<DealType> GetCounterPartyDealTypes(string name, IExecutionProvider defaultprovider)
        {
            // A provider without a counterparty list yields no deal types, so AddDealTypes falls
            // back to UNKNOWN.
            if (defaultprovider.CounterParties == null) return new List<DealType>();
            foreach (CounterParty cp in defaultprovider.CounterParties)
            {
                // This is an exact, case-sensitive string match. With duplicate names, the first
                // counterparty in the list wins.
                if (cp.Name == name)
                {
                    return cp.SupportedDealTypes;
                }
            }
            return new List<DealType>();
        }

        private void AddCounterParties(IExecutionProvider defaultprovider)
        {
            // Cleared even when the provider has no list, so an old provider's names do not
            // remain.
            cbCounterParty.Items.Clear();
            // A null counterparty list leaves the combo empty and the row value unchanged.
            if (defaultprovider.CounterParties == null) return;
            foreach (CounterParty cp in defaultprovider.CounterParties)
            {
                // Names are added as they come, so duplicate names appear twice.
                cbCounterParty.Items.Add(cp.Name);
            }

            if (defaultprovider.CounterParties.Count > 0)
            {
                // The first counterparty is selected, and IniUserControl then builds its deal
                // types.
                rowCounterParty.Properties.Value = defaultprovider.CounterParties[0].Name;
            }
            else
            {
                cbCounterParty.Items.Add("None");
                rowCounterParty.Properties.Value = "None"; ;
            }
        }

        /// <summary>
        /// Builds the order from the row values and sends it. Returns false only when an SSF
        /// check fails. Cast or parse errors are not caught here. After a send, only
        /// price, quantity and disclosed are cleared.
        /// </summary>
        private bool SendNewOrderSingle()
        {
            SingleOrder singleOrder = new SingleOrder();

            singleOrder.Symbol = (string)rowSymbol.Properties.Value;
            // The account is the provider's default account; the counterparty name fills CounterParty.Name.
            singleOrder.Account = ((IExecutionProvider)rowProvider.Properties.Value).DefaultAccount;
            singleOrder.CounterParty.Name = (string)rowCounterParty.Properties.Value;
            // This cast needs a Side value in the row. The initial "Buy" string is replaced by
            // AddSides during IniUserControl.
            singleOrder.Side = (Side)rowSide.Properties.Value;
            // The Provider row holds provider objects placed there by AddProviders, not names.
            singleOrder.ProviderId = ((IProvider)rowProvider.Properties.Value).Id;
            singleOrder.OrderType = (OrderType)rowOrderType.Properties.Value;
            // The value may be the int 0 set at start and by ClearValues, or a decimal from the
            // spin editor. Going through text handles both: decimal 12 gives "12" and then 12.0,
            // under the current culture.
            singleOrder.OrderPrice = double.Parse(rowOrderPrice.Properties.Value.ToString());
            // Convert.ToInt32 accepts both the int 0 from ClearValues and a decimal from the spin
            // editor. For example, decimal 300 gives 300.
            singleOrder.OrderQty = Convert.ToInt32(rowOrderQty.Properties.Value);
            // DealType.UNKNOWN comes through here when the counterparty offers no deal types.
            singleOrder.DealType = (DealType)rowDealType.Properties.Value;
            singleOrder.Comment = (string)rowComment.Properties.Value;
            // This is sent even when the row is hidden. The order type handler and ClearValues
            // keep it at 0 in that case.
            singleOrder.DisclosedQty = Convert.ToInt32(rowDisclosed.Properties.Value);
            // This may be the "None" placeholder added by AddPrimeBrokers.
            singleOrder.Broker = (string)rowPrimeBroker.Properties.Value;

            if (singleOrder.DealType == DealType.SSF)
            {
                // SSF quantities must be whole multiples of 100. For example, 250 / 100.0 = 2.5,
                // which truncates to 2 and leaves 0.5 > 0, so it is rejected; 300 gives 3.0 and
                // passes. On rejection the quantity is zeroed and nothing is sent.
                double multiples = singleOrder.OrderQty / 100.0;
                double truncateMultiples = Math.Truncate(multiples);
                if ((multiples - truncateMultiples) > 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("SSF Order Quantity must be in multiples of 100", "Quantity Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Only quantity is reset on this path. Price and the other rows are kept for
                    // correction.
                    rowOrderQty.Properties.Value = 0;
                    return false;
                }
                // The date is parsed from the "MMMyy" text held by the maturity combo.
                if (rowMaturityDate.Properties.Value == null)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("SSF Maturity Date must be selected", "Maturity Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                // The maturity items were written with ToString("MMMyy") under the current
                // culture, and they are parsed back with the same format and culture. For example,
                // under an English culture "Dec07" gives 1 December 2007, with the day defaulting
                // to 1.
                singleOrder.MaturityMonthYear = DateTime.ParseExact(rowMaturityDate.Properties.Value.ToString(), "MMMyy", CultureInfo.CurrentCulture);
                singleOrder.OpenClose = (OpenClose)rowSSFDealType.Properties.Value;
                // A client code that was never typed is passed through as whatever the row holds,
                // which may be null.
                singleOrder.ClientAccount = (string)rowSSFClientCode.Properties.Value;
            }

            // Cast or parse errors in the lines above throw before this call, so no partly built
            // order is sent.
            OrderManager.SendNewOrderSingle(singleOrder);
            // Symbol, side, provider, order type, counterparty and the SSF rows are kept, so the
            // next order only needs a new price and quantity.
            ClearValues();
            return true;
        }

        private void ClearValues()
        {
            // Int zeros are used here, and both read paths in SendNewOrderSingle accept them.
            rowOrderPrice.Properties.Value = 0;
            rowOrderQty.Properties.Value = 0;
            rowDisclosed.Properties.Value = 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clear resets only the three numeric rows and leaves the rest of the ticket
            // unchanged.
            ClearValues();
        }

        private void btnPlaceOrder_Click(object sender, EventArgs e)
        {
            // The status text and OrderSubmitted happen only after the order has been passed to
            // OrderManager.
            if (!SendNewOrderSingle())
            {
                return;
            }
            // This stays until IniUserControl clears it. A later rejected send does not remove it.
            lblStatus.Text = "Order successfully sent!";
            OnOrderSubmitted();
        }

        private void cbOrderType_EditValueChanged(object sender, EventArgs e)
        {
            // The items are the provider's OrderType values added by AddOrderTypes.
            OrderType orderType = (OrderType)((ComboBoxEdit)sender).EditValue;
            // Disclosed is zeroed on every order type change, so a value typed for Stop or Iceberg
            // is not carried into another type.
            if (orderType == OrderType.Stop || orderType == OrderType.Iceberg)
            {
                rowDisclosed.Properties.Value = 0;
                rowDisclosed.Visible = true;
            }
            else
            {
                rowDisclosed.Properties.Value = 0;
                rowDisclosed.Visible = false;
            }
            // Copied to the row because SendNewOrderSingle reads the row value.
            rowOrderType.Properties.Value = orderType;
        }

        private void LoadSSFMaturityDates()
        {
            cbMaturityDate.Items.Clear();
            // Items are sorted as text, not as dates. For example, "Dec07" sorts before "Mar08"
            // because D comes before M.
            cbMaturityDate.Sorted = true;

            // The items are strings, not DateTime values. The row value is one of these strings,
            // and SendNewOrderSingle parses it with the same format.
            cbMaturityDate.Items.Add(new DateTime(2007, 12, 1).ToString("MMMyy"));
            cbMaturityDate.Items.Add(new DateTime(2008, 3, 1).ToString("MMMyy"));
        }

        /// <summary>
        /// Subscribers receive this control as sender and null as the event args.
        /// </summary>
        private void OnOrderSubmitted()
        {
            // With no subscribers, nothing is raised.
            if (OrderSubmitted != null)
            {
                OrderSubmitted(this, null);
            }
        }

        /// <summary>
        /// Only tree-node drags carrying an Instrument or FuturesSSF are accepted, with the Copy
        /// effect. Any other drag leaves dragObject null, so a drop does nothing.
        /// </summary>
        private void QuoteControl_DragEnter(object sender, DragEventArgs e)
        {
            // This is reset at the start of every drag so that nothing from a previous drag
            // carries over.
            dragObject = null;
            // Only the TreeListNode format is handled. Other formats leave dragObject null and the
            // effect unchanged.
            string[] formats = e.Data.GetFormats();

            foreach (string format in formats)
            {
                switch (format)
                {
                    case "DevExpress.XtraTreeList.Nodes.TreeListNode":
                        TreeListNode tnode = (TreeListNode)e.Data.GetData(format);
                        // The node's Tag must be a DragObjectClass for this cast to succeed.
                        DragObjectClass dragmenus = (DragObjectClass)tnode.Tag;
                        switch (dragmenus.DragObjectType)
                        {
                            case DragObjectTypes.Symbol:
                            case DragObjectTypes.FuturesSSF:
                                // Copy is the only effect this control accepts.
                                dragObject = dragmenus;
                                e.Effect = DragDropEffects.Copy;
                                break;
                            case DragObjectTypes.ExecutionProvider:
                            case DragObjectTypes.PriceProvider:
                            case DragObjectTypes.FullQuote:
                            case DragObjectTypes.InstrumentSearch:
                            case DragObjectTypes.ExecutionVenue:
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
            // This is null when the drag was rejected or has left the grid, and then the drop does
            // nothing.
            if (dragObject != null)
            {
                // An Instrument fills the symbol. Any other accepted object, which can only be
                // FuturesSSF, is passed to the base drag-drop event.
                switch (dragObject.DragObjectType)
                {
                    case DragObjectTypes.Symbol:
                        // For a Symbol drag, DragObject must be an Instrument.
                        rowSymbol.Properties.Value = ((Instrument)dragObject.DragObject).Symbol;
                        break;
                    default:
                        // FuturesSSF objects are not handled here. They are passed to the base
                        // class's drag-drop event.
                        this.FireBaseDragDropEvent(dragObject);
                        break;
                }
            }
        }

        /// <summary>
        /// Cleared on leave, so a later drop cannot reuse an object from an earlier drag.
        /// </summary>
        private void QuoteControl_DragLeave(object sender, EventArgs e)
        {
            dragObject = null;
        }

        /// <summary>
        /// The grid layout goes to a sibling file, for example "ticket.xbs" becomes
        /// "ticket_vc.xbs". Replace affects every ".xbs" in the path.
        /// </summary>
        public override void SavePropertiesToFile(string filename, bool binaryformatter)
        {
            // The layout is written before the base properties. A name without ".xbs", such as
            // "ticket.dat", is left unchanged, so both writes go to the same path and the base
            // write comes last.
            this.vGridControl1.SaveLayoutToXml(filename.Replace(".xbs", "_vc.xbs"));
            base.SavePropertiesToFile(filename, binaryformatter);
        }

        /// <summary>
        /// Any exception is swallowed. If the grid layout fails to restore, base.LoadProperties
        /// still runs.
        /// </summary>
        public override void LoadProperties(string filename, bool binaryformatter)
        {
            try
            {
                // This reads the same "_vc.xbs" sibling path that SavePropertiesToFile writes. A
                // missing file ends up in the empty catch.
                this.vGridControl1.RestoreLayoutFromXml(filename.Replace(".xbs", "_vc.xbs"));
            }
            catch (Exception)
            {
            }
            try
            {
                // This is wrapped separately, so a base failure is also swallowed and leaves
                // whatever the grid restore has already done.
                base.LoadProperties(filename, binaryformatter);
            }
            catch (Exception)
            {

            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Holds defaultLookAndFeel1, which is created with this container, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnPlaceOrder;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbEditProvider;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbOrderType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbDealType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbCounterParty;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinOrderQty;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinOrderPrice;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinDisclosed;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbSSFDealType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbMaturityDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtSSFClientCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbBuySell;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtComment;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowProvider;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowSide;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowSymbol;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowOrderType;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDealType;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowCounterParty;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowOrderQty;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowOrderPrice;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowDisclosed;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowComment;
        /// <summary>
        /// Hidden and shown together with the three SSF rows by HideShowSSF.
        /// </summary>
        private DevExpress.XtraVerticalGrid.Rows.CategoryRow catSSF;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowSSFDealType;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowMaturityDate;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowSSFClientCode;
        private DevExpress.XtraVerticalGrid.VGridControl vGridControl1;
        /// <summary>
        /// Its columns are added at run time by AddInstruments, not here.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupSymbol;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox cbPrimeBroker;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowPrimeBroker;

        protected override void Dispose(bool disposing)
        {
            // Only the container's components are disposed here. The rest is left to base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the rows and editors and links each row to its editor through RowEdit. The order
        /// of Rows.AddRange sets the display order. It gives quantity, price and disclosed an
        /// initial int 0 and Side the string "Buy". It also wires the three combo EditValueChanged
        /// handlers, the two button clicks and the grid's drag events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnPlaceOrder = new DevExpress.XtraEditors.SimpleButton();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.cbEditProvider = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbOrderType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbDealType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbCounterParty = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.spinOrderQty = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.spinOrderPrice = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.spinDisclosed = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.cbSSFDealType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cbMaturityDate = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.txtSSFClientCode = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.cbBuySell = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.txtComment = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rowProvider = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowSide = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowSymbol = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.lookupSymbol = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.rowOrderType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowDealType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowCounterParty = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowOrderQty = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowOrderPrice = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowDisclosed = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowComment = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.catSSF = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            this.rowSSFDealType = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowMaturityDate = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowSSFClientCode = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.vGridControl1 = new DevExpress.XtraVerticalGrid.VGridControl();
            this.cbPrimeBroker = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.rowPrimeBroker = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOrderType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDealType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCounterParty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOrderQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOrderPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDisclosed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSSFDealType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMaturityDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSSFClientCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBuySell)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrimeBroker)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lblStatus);
            this.panelControl1.Controls.Add(this.btnCancel);
            this.panelControl1.Controls.Add(this.btnPlaceOrder);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 378);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(304, 33);
            this.panelControl1.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblStatus.Appearance.Options.UseForeColor = true;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblStatus.Location = new System.Drawing.Point(2, 18);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 13);
            this.lblStatus.TabIndex = 35;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.cross;
            this.btnCancel.Location = new System.Drawing.Point(224, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.Text = "Clear";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPlaceOrder
            // 
            this.btnPlaceOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPlaceOrder.Image = global::Alvero.Trader.UserControls.QuotesTrading.Properties.Resources.tick;
            this.btnPlaceOrder.Location = new System.Drawing.Point(143, 5);
            this.btnPlaceOrder.Name = "btnPlaceOrder";
            this.btnPlaceOrder.Size = new System.Drawing.Size(75, 23);
            this.btnPlaceOrder.TabIndex = 33;
            this.btnPlaceOrder.Text = "Ok";
            this.btnPlaceOrder.Click += new System.EventHandler(this.btnPlaceOrder_Click);
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Black";
            // 
            // cbEditProvider
            // 
            this.cbEditProvider.AutoHeight = false;
            this.cbEditProvider.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbEditProvider.Name = "cbEditProvider";
            this.cbEditProvider.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbOrderType
            // 
            this.cbOrderType.AutoHeight = false;
            this.cbOrderType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbOrderType.Name = "cbOrderType";
            this.cbOrderType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbOrderType.EditValueChanged += new System.EventHandler(this.cbOrderType_EditValueChanged);
            // 
            // cbDealType
            // 
            this.cbDealType.AutoHeight = false;
            this.cbDealType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbDealType.Name = "cbDealType";
            this.cbDealType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDealType.EditValueChanged += new System.EventHandler(this.cbDealType_EditValueChanged);
            // 
            // cbCounterParty
            // 
            this.cbCounterParty.AutoHeight = false;
            this.cbCounterParty.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbCounterParty.Name = "cbCounterParty";
            this.cbCounterParty.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCounterParty.EditValueChanged += new System.EventHandler(this.cbCounterParty_EditValueChanged);
            // 
            // spinOrderQty
            // 
            this.spinOrderQty.AutoHeight = false;
            this.spinOrderQty.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinOrderQty.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinOrderQty.IsFloatValue = false;
            this.spinOrderQty.Mask.EditMask = "N00";
            this.spinOrderQty.MaxValue = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.spinOrderQty.Name = "spinOrderQty";
            // 
            // spinOrderPrice
            // 
            this.spinOrderPrice.AutoHeight = false;
            this.spinOrderPrice.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinOrderPrice.IsFloatValue = false;
            this.spinOrderPrice.Mask.EditMask = "N00";
            this.spinOrderPrice.MaxValue = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.spinOrderPrice.Name = "spinOrderPrice";
            // 
            // spinDisclosed
            // 
            this.spinDisclosed.AutoHeight = false;
            this.spinDisclosed.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinDisclosed.IsFloatValue = false;
            this.spinDisclosed.Mask.EditMask = "N00";
            this.spinDisclosed.MaxValue = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.spinDisclosed.Name = "spinDisclosed";
            // 
            // cbSSFDealType
            // 
            this.cbSSFDealType.AutoHeight = false;
            this.cbSSFDealType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbSSFDealType.Name = "cbSSFDealType";
            this.cbSSFDealType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbMaturityDate
            // 
            this.cbMaturityDate.AutoHeight = false;
            this.cbMaturityDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbMaturityDate.DisplayFormat.FormatString = "MMMyy";
            this.cbMaturityDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.cbMaturityDate.EditFormat.FormatString = "MMMyy";
            this.cbMaturityDate.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.cbMaturityDate.Name = "cbMaturityDate";
            this.cbMaturityDate.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // txtSSFClientCode
            // 
            this.txtSSFClientCode.AutoHeight = false;
            this.txtSSFClientCode.Name = "txtSSFClientCode";
            // 
            // cbBuySell
            // 
            this.cbBuySell.AutoHeight = false;
            this.cbBuySell.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbBuySell.Name = "cbBuySell";
            this.cbBuySell.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // txtComment
            // 
            this.txtComment.AutoHeight = false;
            this.txtComment.Name = "txtComment";
            // 
            // rowProvider
            // 
            this.rowProvider.Name = "rowProvider";
            this.rowProvider.Properties.Caption = "Provider";
            this.rowProvider.Properties.RowEdit = this.cbEditProvider;
            // 
            // rowSide
            // 
            this.rowSide.Name = "rowSide";
            this.rowSide.Properties.Caption = "Side";
            this.rowSide.Properties.RowEdit = this.cbBuySell;
            this.rowSide.Properties.Value = "Buy";
            // 
            // rowSymbol
            // 
            this.rowSymbol.Name = "rowSymbol";
            this.rowSymbol.Properties.Caption = "Symbol";
            this.rowSymbol.Properties.RowEdit = this.lookupSymbol;
            // 
            // lookupSymbol
            // 
            this.lookupSymbol.AutoHeight = false;
            this.lookupSymbol.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupSymbol.Name = "lookupSymbol";
            this.lookupSymbol.NullText = "[Select Symbol]";
            // 
            // rowOrderType
            // 
            this.rowOrderType.Name = "rowOrderType";
            this.rowOrderType.Properties.Caption = "Order Type";
            this.rowOrderType.Properties.RowEdit = this.cbOrderType;
            // 
            // rowDealType
            // 
            this.rowDealType.Name = "rowDealType";
            this.rowDealType.Properties.Caption = "Deal Type";
            this.rowDealType.Properties.RowEdit = this.cbDealType;
            // 
            // rowCounterParty
            // 
            this.rowCounterParty.Name = "rowCounterParty";
            this.rowCounterParty.Properties.Caption = "Counter Party";
            this.rowCounterParty.Properties.RowEdit = this.cbCounterParty;
            // 
            // rowOrderQty
            // 
            this.rowOrderQty.Name = "rowOrderQty";
            this.rowOrderQty.Properties.Caption = "Order Qty";
            this.rowOrderQty.Properties.RowEdit = this.spinOrderQty;
            this.rowOrderQty.Properties.Value = 0;
            // 
            // rowOrderPrice
            // 
            this.rowOrderPrice.Name = "rowOrderPrice";
            this.rowOrderPrice.Properties.Caption = "Order Price";
            this.rowOrderPrice.Properties.RowEdit = this.spinOrderPrice;
            this.rowOrderPrice.Properties.Value = 0;
            // 
            // rowDisclosed
            // 
            this.rowDisclosed.Name = "rowDisclosed";
            this.rowDisclosed.Properties.Caption = "Disclosed";
            this.rowDisclosed.Properties.RowEdit = this.spinDisclosed;
            this.rowDisclosed.Properties.Value = 0;
            // 
            // rowComment
            // 
            this.rowComment.Name = "rowComment";
            this.rowComment.Properties.Caption = "Comment";
            this.rowComment.Properties.RowEdit = this.txtComment;
            // 
            // catSSF
            // 
            this.catSSF.Expanded = false;
            this.catSSF.Name = "catSSF";
            this.catSSF.Properties.Caption = "SSF Data";
            // 
            // rowSSFDealType
            // 
            this.rowSSFDealType.Name = "rowSSFDealType";
            this.rowSSFDealType.Properties.Caption = "SSF Deal Type";
            this.rowSSFDealType.Properties.RowEdit = this.cbSSFDealType;
            // 
            // rowMaturityDate
            // 
            this.rowMaturityDate.Height = 19;
            this.rowMaturityDate.Name = "rowMaturityDate";
            this.rowMaturityDate.Properties.Caption = "Maturity Date";
            this.rowMaturityDate.Properties.RowEdit = this.cbMaturityDate;
            // 
            // rowSSFClientCode
            // 
            this.rowSSFClientCode.Name = "rowSSFClientCode";
            this.rowSSFClientCode.Properties.Caption = "SSF Client Code";
            this.rowSSFClientCode.Properties.RowEdit = this.txtSSFClientCode;
            // 
            // vGridControl1
            // 
            this.vGridControl1.Appearance.Category.BackColor = System.Drawing.Color.DimGray;
            this.vGridControl1.Appearance.Category.BorderColor = System.Drawing.Color.Black;
            this.vGridControl1.Appearance.Category.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.vGridControl1.Appearance.Category.ForeColor = System.Drawing.Color.White;
            this.vGridControl1.Appearance.Category.Options.UseBackColor = true;
            this.vGridControl1.Appearance.Category.Options.UseBorderColor = true;
            this.vGridControl1.Appearance.Category.Options.UseFont = true;
            this.vGridControl1.Appearance.Category.Options.UseForeColor = true;
            this.vGridControl1.Appearance.CategoryExpandButton.BackColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.vGridControl1.Appearance.CategoryExpandButton.BorderColor = System.Drawing.Color.FromArgb(138, 138, 138);
            this.vGridControl1.Appearance.CategoryExpandButton.ForeColor = System.Drawing.Color.Black;
            this.vGridControl1.Appearance.CategoryExpandButton.Options.UseBackColor = true;
            this.vGridControl1.Appearance.CategoryExpandButton.Options.UseBorderColor = true;
            this.vGridControl1.Appearance.CategoryExpandButton.Options.UseForeColor = true;
            this.vGridControl1.Appearance.Empty.BackColor = System.Drawing.Color.Black;
            this.vGridControl1.Appearance.Empty.Options.UseBackColor = true;
            this.vGridControl1.Appearance.ExpandButton.BackColor = System.Drawing.Color.FromArgb(166, 166, 166);
            this.vGridControl1.Appearance.ExpandButton.BorderColor = System.Drawing.Color.FromArgb(166, 166, 166);
            this.vGridControl1.Appearance.ExpandButton.ForeColor = System.Drawing.Color.Black;
            this.vGridControl1.Appearance.ExpandButton.Options.UseBackColor = true;
            this.vGridControl1.Appearance.ExpandButton.Options.UseBorderColor = true;
            this.vGridControl1.Appearance.ExpandButton.Options.UseForeColor = true;
            this.vGridControl1.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.vGridControl1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.vGridControl1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.vGridControl1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.vGridControl1.Appearance.FocusedRecord.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.vGridControl1.Appearance.FocusedRecord.Options.UseBackColor = true;
            this.vGridControl1.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.vGridControl1.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.Black;
            this.vGridControl1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.vGridControl1.Appearance.FocusedRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.vGridControl1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.vGridControl1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.vGridControl1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
            this.vGridControl1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(212, 208, 200);
            this.vGridControl1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.vGridControl1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.vGridControl1.Appearance.HorzLine.BackColor = System.Drawing.Color.Gray;
            this.vGridControl1.Appearance.HorzLine.Options.UseBackColor = true;
            this.vGridControl1.Appearance.RecordValue.BackColor = System.Drawing.Color.White;
            this.vGridControl1.Appearance.RecordValue.ForeColor = System.Drawing.Color.Black;
            this.vGridControl1.Appearance.RecordValue.Options.UseBackColor = true;
            this.vGridControl1.Appearance.RecordValue.Options.UseForeColor = true;
            this.vGridControl1.Appearance.RowHeaderPanel.BackColor = System.Drawing.Color.Gray;
            this.vGridControl1.Appearance.RowHeaderPanel.ForeColor = System.Drawing.Color.White;
            this.vGridControl1.Appearance.RowHeaderPanel.Options.UseBackColor = true;
            this.vGridControl1.Appearance.RowHeaderPanel.Options.UseForeColor = true;
            this.vGridControl1.Appearance.VertLine.BackColor = System.Drawing.Color.Black;
            this.vGridControl1.Appearance.VertLine.Options.UseBackColor = true;
            this.vGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGridControl1.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.vGridControl1.Location = new System.Drawing.Point(0, 0);
            this.vGridControl1.Name = "vGridControl1";
            this.vGridControl1.OptionsView.ShowVertLines = false;
            this.vGridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.cbEditProvider,
            this.cbOrderType,
            this.cbDealType,
            this.cbCounterParty,
            this.spinOrderQty,
            this.spinOrderPrice,
            this.spinDisclosed,
            this.cbSSFDealType,
            this.cbMaturityDate,
            this.txtSSFClientCode,
            this.cbBuySell,
            this.txtComment,
            this.lookupSymbol,
            this.cbPrimeBroker});
            this.vGridControl1.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.rowProvider,
            this.rowSide,
            this.rowSymbol,
            this.rowOrderType,
            this.rowCounterParty,
            this.rowDealType,
            this.rowPrimeBroker,
            this.rowOrderQty,
            this.rowOrderPrice,
            this.rowDisclosed,
            this.rowComment,
            this.catSSF,
            this.rowSSFDealType,
            this.rowMaturityDate,
            this.rowSSFClientCode});
            this.vGridControl1.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowAlways;
            this.vGridControl1.Size = new System.Drawing.Size(304, 411);
            this.vGridControl1.TabIndex = 0;
            this.vGridControl1.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.TreeView;
            this.vGridControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.QuoteControl_DragDrop);
            this.vGridControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.QuoteControl_DragEnter);
            this.vGridControl1.DragLeave += new System.EventHandler(this.QuoteControl_DragLeave);
            // 
            // cbPrimeBroker
            // 
            this.cbPrimeBroker.AutoHeight = false;
            this.cbPrimeBroker.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPrimeBroker.Name = "cbPrimeBroker";
            this.cbPrimeBroker.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // rowPrimeBroker
            // 
            this.rowPrimeBroker.Name = "rowPrimeBroker";
            this.rowPrimeBroker.Properties.Caption = "Prime Broker";
            this.rowPrimeBroker.Properties.RowEdit = this.cbPrimeBroker;
            // 
            // OrderTicketGrid
            // 
            this.Appearance.BackColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.vGridControl1);
            this.Name = "OrderTicketGrid";
            this.Size = new System.Drawing.Size(304, 411);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbEditProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOrderType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDealType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCounterParty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOrderQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinOrderPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinDisclosed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSSFDealType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMaturityDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSSFClientCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbBuySell)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrimeBroker)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
