/*
 * Dialog for building and sending a limit order on a put or call strike of a future or index. Init
 * fills the future lookup and runs InitInstrumentStuff, which loads the brokers and accounts that
 * support the instrument's exchange, resets strike, price and quantity, and seeds either
 * volatility or price; picking another future reruns that setup. Price and volatility are two
 * views of one value: editing either recomputes the other through MarginCalculator, and the
 * busycalculating flag stops the two ValueChanged handlers from feeding each other. OK turns the
 * selections into a SingleOrder, hands it to OrderManager and closes the form.
 */
namespace Alvero.Trader.UserControls.QuotesTrading
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Shared;
    using Providers;
    using Data;
    using Managers;

    public class frmAddStrikeOSS : XtraForm
    {
        /// <summary>
        /// Created at the end of InitInstrumentStuff; while it is null both Calculate methods
        /// return without doing anything, so ValueChanged events raised during the first setup
        /// compute nothing.
        /// </summary>
        private MarginCalculator calculator;
        /// <summary>
        /// Expiry passed to both calculations; refreshed by GetExpiryDate each time a future is set
        /// up.
        /// </summary>
        private DateTime expiryDate;
        private SpinEdit spinOrderPrice;
        private SpinEdit spinOrderQty;
        private SimpleButton btnPlaceOrder;
        private SimpleButton btnCancel;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl5;
        private LabelControl labelControl6;
        private LabelControl labelControl8;
        private LookUpEdit lookupBroker;
        private RadioGroup radioBuySell;
        private LookUpEdit lookUpAccount;
        private LabelControl lblMaturity;
        private SpinEdit spinVolatility;
        private LabelControl labelControl4;
        private LabelControl labelControl7;
        private RadioGroup radioGroup1;
        private SpinEdit spinStrike;
        private LookUpEdit lookupFuture;
        /// <summary>
        /// Re-entrancy guard: each Calculate method writes a spin edit whose ValueChanged handler
        /// calls the other method, so without it price and volatility would keep recomputing each
        /// other.
        /// </summary>
        private bool busycalculating = false;
        /// <summary>
        /// Selects the symbol format, which value is derived during setup, and where the order
        /// price is read from; stays FuturesOption until Init sets it.
        /// </summary>
        private AssetClass assetclass = AssetClass.FuturesOption;
        /// <summary>
        /// Currently selected underlying; GetExpiryDate falls back to its expiry and
        /// GetOptionSymbol builds from its symbol.
        /// </summary>
        private Instrument future = null;
        /// <summary>
        /// Put or call side of the option, set by radioGroup1; Put matches that group's initial "P"
        /// value.
        /// </summary>
        private OptionType ot = OptionType.Put;
        private IContainer components = null;

        public frmAddStrikeOSS()
        {
            this.InitializeComponent();
        }

        #region OrderTypeDisplay
        /// <summary> Display item for an order type supported by the execution provider
        /// </summary>
        private class OrderTypeDisplay
        {
            private string text;
            private int value;

            /// <summary>This is the text shown for the order type</summary>
            public string Text
            {
                get
                {
                    return this.text;
                }
                set
                {
                    this.text = value;
                }
            }

            /// <summary>
            /// The OrderType enum member as an int, filled in by AddOrderTypes.
            /// </summary>
            public int Value
            {
                get
                {
                    return this.value;
                }
                set
                {
                    this.value = value;
                }
            }
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Sets the asset class first because InitInstrumentStuff and GetOptionSymbol branch on it,
        /// then binds the futures and sets up the one AddFutures selected, the first in the list.
        /// </summary>
        public void Init(AssetClass ac)
        {
            this.assetclass = ac;
            this.AddFutures(InstrumentManager.GetFutures());
            Instrument instrument = InstrumentManager.GetInstrument((string) this.lookupFuture.EditValue);
            this.InitInstrumentStuff(instrument);
        }

        #region Initialize gui and ordervalues for NewOrderSingle
        private void InitInstrumentStuff(Instrument instrument)
        {
            // Assigned before GetExpiryDate runs, because that method falls back to
            // this.future.ExpiryDate when the future has no options.
            this.future = instrument;

            this.expiryDate = this.GetExpiryDate(instrument.Symbol);

            // Use the IExecutionProvider of the XSymbol and make it the default for the forms
            IExecutionProvider xefiledefault = OrderManager.GetProvider(instrument.DefaultExecutionProviderID);
            List<IExecutionProvider> xefileecs = OrderManager.GetSupportedProviders(instrument.Exchange);

            // With no supporting provider the form closes at once and the rest of the setup,
            // including creating the calculator, is skipped.
            if (xefileecs.Count == 0)
            {
                MessageBox.Show("No execution providers support this instrument!", "Unsupported", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            // assume that the broker set up is correct
            if (xefiledefault == null)
            {
                // No configured default, so the first supported provider is used and the broker,
                // account and quantity fields still get values.
                xefiledefault = xefileecs[0];
            }

            this.AddProviders(xefiledefault, xefileecs);

            if (xefiledefault != null)
            {
                this.AddOrderTypes(xefiledefault);

                this.AddAccounts(xefiledefault);

                // defaults for this provider
                this.spinOrderQty.Value = xefiledefault.DefaultOrderQuantity;
            }

            this.spinStrike.Value = 0.0M;
            this.spinStrike.Properties.MinValue = 0.0M;

            // Throws InvalidCastException unless the instrument is a FutureInstrument; the strike
            // then steps by its strike interval, e.g. an interval of 25 moves 1000 to 1025.
            double increment = ((FutureInstrument) instrument).StrikeInterval;
            this.spinStrike.Properties.Increment = (decimal) increment;

            this.spinOrderPrice.Value = 0.0M;

            // order qty min&increment
            this.spinOrderQty.Properties.MinValue = 0.0M;

            this.spinVolatility.Properties.MinValue = 0.0M;
            // decimal(1, 0, 0, false, 2) is 1 with scale 2, so volatility steps by 0.01.
            this.spinVolatility.Properties.Increment = new decimal(1, 0, 0, false, 2);
            this.spinVolatility.Enabled = true;

            this.calculator = new MarginCalculator();

            // For Index, volatility starts at 0 and the price is derived from it; for
            // FuturesOption the volatility is derived from the price, which was just reset to 0.
            if (this.assetclass == AssetClass.Index)
            {
                this.spinVolatility.Value = 0.0M;
                this.CalculateOptionPrice();
            }

            if (this.assetclass == AssetClass.FuturesOption)
            {
                // Calculate initial values
                this.CalculateOptionVolatility();
            }
        }
        #endregion

        #region GetExpiryDate
        private DateTime GetExpiryDate(string symbol)
        {
            // Uses the expiry of the first option found on the future; only when there is none
            // does it use the future's own expiry.
            Instrument opt = InstrumentManager.GetFirstOptionOnFuture(symbol);
            if (opt != null)
            {
                return opt.ExpiryDate;
            }
            else
            {
                return this.future.ExpiryDate;
            }
        }
        #endregion

        #region GetOptionSymbol
        /// <summary>
        /// Builds the order symbol from the current future, strike and put/call choice. The "#"
        /// format rounds the strike to a whole number, e.g. 1250.0 gives "1250". For FuturesOption
        /// a future "AB CD" with a 1250 call gives "AB CD 1250 C"; otherwise the symbol is split on
        /// spaces and its first two parts give "AB D CD 1250 C", so it needs at least one space or
        /// indexing throws.
        /// </summary>
        private string GetOptionSymbol()
        {
            string putcall = this.ot == OptionType.Call ? "C" : "P";
            string strikeprice = ((double) this.spinStrike.Value).ToString("#");
            if (this.assetclass == AssetClass.FuturesOption)
            {
                return this.future.Symbol + " " + strikeprice + " " + putcall;
            }
            else
            {
                string[] getRootSymbol = this.future.Symbol.Split((' '));
                return getRootSymbol[0] + " D " + getRootSymbol[1] + " " + strikeprice + " " + putcall;
            }
        }
        #endregion

        #region Getting the default values into the edit boxes
        /// <summary>
        /// Selecting the whole value on entry makes typing replace it rather than insert into it.
        /// </summary>
        private void spinOrderQty_Enter(object sender, EventArgs e)
        {
            this.spinOrderQty.SelectAll();
        }

        private void spinOrderPrice_Enter(object sender, EventArgs e)
        {
            this.spinOrderPrice.SelectAll();
        }
        #endregion
        #endregion

        #region Private Members

        #region AddProviders
        /// <summary>On the new order form, populate the execution provider combo with the received providers and default the drop down to the parameter passed through</summary>
        /// <param name="defaultprovider"> This is the default execution provider for the selected instrument the form was initialised with. </param>
        private void AddProviders(IExecutionProvider defaultprovider, List<IExecutionProvider> supportedproviders)
        {
            IList xlProviders = new ArrayList();
            foreach (IExecutionProvider prov in supportedproviders)
            {
                xlProviders.Add(prov);
            }

            // Ok, populate the combo box with the refactored list
            // set the display to DefaultBroker and make the id available
            this.lookupBroker.Properties.DataSource = xlProviders;
            this.lookupBroker.Properties.DisplayMember = "DefaultBroker";
            this.lookupBroker.Properties.ValueMember = "Id";
            LookUpColumnInfoCollection columns = this.lookupBroker.Properties.Columns;
            // Columns are added only on the first call, so rerunning setup for another future does
            // not duplicate them.
            if (columns.Count == 0)
            {
                columns.Add(new LookUpColumnInfo("DefaultBroker", "Broker Name", 0));
                columns.Add(new LookUpColumnInfo("Name", "Provider Name", 0));
                columns.Add(new LookUpColumnInfo("Id", "Provider Id", 0));
            }

            // Column 1 is Provider Name, which is also the column autocomplete searches.
            this.lookupBroker.Properties.Columns[1].Width = 50;
            this.lookupBroker.Properties.BestFit();
            this.lookupBroker.Properties.PopupWidth = 200;

            this.lookupBroker.Properties.SearchMode = SearchMode.AutoComplete;
            this.lookupBroker.Properties.AutoSearchColumnIndex = 1;

            if (defaultprovider != null)
            {
                // The value set is the provider Id, which lookupBroker_EditValueChanged and
                // SendNewOrderSingle unbox as byte, so Id must be a byte.
                this.lookupBroker.EditValue = defaultprovider.Id;
            }
        }
        #endregion

        #region AddFutures
        /// <summary>On the new order form, populate the future combo with the received futures and default the drop down to the first one</summary>
        /// <param name="futures"> The futures the user can choose from. </param>
        private void AddFutures(List<FutureInstrument> futures)
        {
            IList xlFutures = new ArrayList();
            foreach (FutureInstrument future in futures)
            {
                xlFutures.Add(future);
            }

            this.lookupFuture.Properties.DataSource = xlFutures;
            this.lookupFuture.Properties.DisplayMember = "Symbol";
            this.lookupFuture.Properties.ValueMember = "Symbol";
            LookUpColumnInfoCollection columns = this.lookupFuture.Properties.Columns;
            columns.Add(new LookUpColumnInfo("SectorName", "Sector", 0));
            columns.Add(new LookUpColumnInfo("ExpiryDate", "Expiry", 0, FormatType.Custom, "MMMyy", true, HorzAlignment.Near));
            columns.Add(new LookUpColumnInfo("Symbol", "Symbol", 0));
            this.lookupFuture.Properties.Columns[0].Width = 20;
            this.lookupFuture.Properties.PopupWidth = 200;
            this.lookupFuture.Properties.BestFit();
            this.lookupFuture.Properties.SearchMode = SearchMode.AutoFilter;
            this.lookupFuture.Properties.AutoSearchColumnIndex = 0;
            this.lookupFuture.Properties.SortColumnIndex = 0;
            this.lookupFuture.Properties.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            this.lookupFuture.Properties.Columns[1].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            // Selects the first future; an empty list throws here. Init then reads this value to
            // choose the instrument to set up.
            this.lookupFuture.EditValue = futures[0].Symbol;
        }
        #endregion

        #region AddAccounts
        /// <summary>
        /// Populate the combo box with the accounts this execution provider can use to send trades for
        /// </summary>
        /// <param name="provider">The selected Execution Provider for the trade</param>
        private void AddAccounts(IExecutionProvider provider)
        {
            IList xlAccounts = new ArrayList();
            foreach (AccountInfo accs in provider.Accounts)
            {
                xlAccounts.Add(accs);
            }

            this.lookUpAccount.Properties.DataSource = xlAccounts;
            this.lookUpAccount.Properties.DisplayMember = "Code";
            this.lookUpAccount.Properties.ValueMember = "Code";
            LookUpColumnInfoCollection xcBrokerAccounts = this.lookUpAccount.Properties.Columns;
            if (xcBrokerAccounts.Count == 0)
            {
                xcBrokerAccounts.Add(new LookUpColumnInfo("Code", "Code", 0));
                xcBrokerAccounts.Add(new LookUpColumnInfo("Name", "Account Holder", 0));
            }

            this.lookUpAccount.Properties.Columns[1].Width = 40;

            this.lookUpAccount.Properties.BestFit();
            this.lookUpAccount.Properties.PopupWidth = 200;
            this.lookUpAccount.Properties.SearchMode = SearchMode.AutoFilter;
            this.lookUpAccount.Properties.SortColumnIndex = 0;
            this.lookUpAccount.Properties.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            this.lookUpAccount.Properties.AutoSearchColumnIndex = 0;

            // if there is a default account for the execution provider make it default
            if (!string.IsNullOrEmpty(provider.DefaultAccount))
            {
                this.lookUpAccount.EditValue = provider.DefaultAccount;
            }
        }
        #endregion

        #region AddOrderTypes
        private void AddOrderTypes(IExecutionProvider defaultprovider)
        {
            // Wraps each supported order type in an OrderTypeDisplay carrying its name and integer
            // value.
            IList xlBs = new ArrayList();
            foreach (OrderType ordertype in defaultprovider.SupportedOrderTypes)
            {
                OrderTypeDisplay spDisplay = new OrderTypeDisplay();
                spDisplay.Text = ordertype.ToString();
                spDisplay.Value = (int) ordertype;
                xlBs.Add(spDisplay);
            }
        }
        #endregion

        #region SendNewOrderSingle

        private void SendNewOrderSingle()
        {
            SingleOrder o = new SingleOrder();
            o.Symbol = this.GetOptionSymbol();
            // Null when no account is selected.
            o.Account = (string) this.lookUpAccount.EditValue;
            // Reads the selected item's value (0 Buy, 1 Sell) and converts it to a byte before
            // casting to Side.
            o.Side = (Side) Convert.ToByte(this.radioBuySell.Properties.Items[this.radioBuySell.SelectedIndex].Value);
            // Unboxing throws if no broker is selected or Id is not a byte; btnPlaceOrder_Click
            // reports that as an alert.
            o.ProviderId = (byte) this.lookupBroker.EditValue;
            // Every order from this form is a limit order.
            o.OrderType = OrderType.Limit;

            o.OrderPrice = (double) this.spinOrderPrice.Value;

            // For Index the volatility edit's value is sent as the order price in place of
            // spinOrderPrice.
            if (this.assetclass == AssetClass.Index)
            {
                o.OrderPrice = (double) this.spinVolatility.Value;
            }

            // The quantity is truncated to an int.
            o.OrderQty = (int) this.spinOrderQty.Value;

            OrderManager.SendNewOrderSingle(o);
        }
        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPlaceOrder_Click(object sender, EventArgs e)
        {
            // Validate and Set the NewOrderSingle details as the user wants them
            try
            {
                this.SendNewOrderSingle();
            }
            catch (Exception excpt)
            {
                // Failures are reported through the alert manager instead of being rethrown.
                string msg = "Could not Send Order! - Reason : " + excpt.Message;

                AlertMessageManager.AddMessageToShow("Send Order", msg, AlertIcon.None, null);
            }

            // Runs after both success and failure, so the dialog closes either way.
            this.Close();
        }
        #endregion 

        private void lookupBroker_EditValueChanged(object sender, EventArgs e)
        {
            // Provider id 232 makes the quantity step by 100; every other provider steps by 1. The
            // unbox throws if EditValue is null.
            byte broker = (byte) this.lookupBroker.EditValue;
            if (broker == 232)
            {
                this.spinOrderQty.Properties.Increment = 100;
            }
            else
            {
                this.spinOrderQty.Properties.Increment = 1;
            }
        }

        private void spinVolatility_Enter(object sender, EventArgs e)
        {
            this.spinVolatility.SelectAll();
        }

        /// <summary>
        /// Editing the price recomputes volatility; CalculateOptionPrice's own write to the price
        /// also lands here, where busycalculating makes it return at once.
        /// </summary>
        private void spinOrderPrice_ValueChanged(object sender, EventArgs e)
        {
            this.CalculateOptionVolatility();
        }

        private void spinVolatility_ValueChanged(object sender, EventArgs e)
        {
            this.CalculateOptionPrice();
        }

        /// <summary>
        /// Prices the option from the entered volatility, the underlying's last trade price,
        /// strike, expiry and contract size, valued at today's date. Nothing happens before the
        /// calculator exists, while another calculation is running, or with no future selected. The
        /// flag stays set across the write to spinOrderPrice so the resulting call into
        /// CalculateOptionVolatility does nothing.
        /// </summary>
        private void CalculateOptionPrice()
        {
            if (this.calculator != null)
            {
                if (!this.busycalculating)
                {
                    this.busycalculating = true;

                    if (this.future != null)
                    {
                        string putcall = this.ot == OptionType.Call ? "C" : "P";
                        DateTime timenow = DateTime.Today;
                        double underlyingPrice = BarTickManager.GetLatestFullQuote(this.future.Symbol).LastTrade.Price;
                        this.spinOrderPrice.Value = (decimal) this.calculator.CalcOptionPrice(this.future.Symbol, timenow, (double) this.spinVolatility.Value, putcall, underlyingPrice, (double) this.spinStrike.Value, this.expiryDate, (int) this.future.ContractSize);
                    }

                    this.busycalculating = false;
                }
            }
        }

        /// <summary>
        /// Mirror of CalculateOptionPrice: solves for volatility from the current order price and
        /// writes it to spinVolatility, whose ValueChanged call back into CalculateOptionPrice is
        /// blocked by the same flag.
        /// </summary>
        private void CalculateOptionVolatility()
        {
            if (this.calculator != null)
            {
                if (!this.busycalculating)
                {
                    this.busycalculating = true;

                    if (this.future != null)
                    {
                        string putcall = this.ot == OptionType.Call ? "C" : "P";
                        DateTime timenow = DateTime.Today;
                        double underlyingPrice = BarTickManager.GetLatestFullQuote(this.future.Symbol).LastTrade.Price;
                        this.spinVolatility.Value = (decimal) this.calculator.CalcOptionVolatility(this.future.Symbol, timenow, 20, (double) this.spinOrderPrice.Value, putcall, underlyingPrice, (double) this.spinStrike.Value, this.expiryDate, (int) this.future.ContractSize);
                    }

                    this.busycalculating = false;
                }
            }
        }

        /// <summary>
        /// Index 0 is Put and anything else Call; only ot changes, so price and volatility are not
        /// recomputed until one of them is edited, while the symbol picks up the new letter at send
        /// time.
        /// </summary>
        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.radioGroup1.SelectedIndex == 0)
            {
                this.ot = OptionType.Put;
            }
            else
            {
                this.ot = OptionType.Call;
            }
        }

        /// <summary>
        /// Choosing another future reruns the whole setup: strike and price go back to 0 and
        /// providers and accounts are reloaded for its exchange.
        /// </summary>
        private void lookupFuture_EditValueChanged(object sender, EventArgs e)
        {
            Instrument xeFile = InstrumentManager.GetInstrument((string) this.lookupFuture.EditValue);
           this.InitInstrumentStuff(xeFile);
        }

        /// <summary>
        /// Disposes the designer component container, if any, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Volatility starts disabled until InitInstrumentStuff enables it, side
        /// starts at item 0 (Buy) and put/call at "P", and quantity starts at 1 with a minimum of 1
        /// that InitInstrumentStuff lowers to 0. Volatility steps by 0.01 and is capped at 100000.
        /// </summary>
        private void InitializeComponent()
        {
            this.spinOrderPrice = new SpinEdit();
            this.spinOrderQty = new SpinEdit();
            this.btnPlaceOrder = new SimpleButton();
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.labelControl3 = new LabelControl();
            this.labelControl5 = new LabelControl();
            this.labelControl6 = new LabelControl();
            this.labelControl8 = new LabelControl();
            this.lookupBroker = new LookUpEdit();
            this.radioBuySell = new RadioGroup();
            this.btnCancel = new SimpleButton();
            this.lookUpAccount = new LookUpEdit();
            this.lblMaturity = new LabelControl();
            this.spinVolatility = new SpinEdit();
            this.labelControl4 = new LabelControl();
            this.labelControl7 = new LabelControl();
            this.radioGroup1 = new RadioGroup();
            this.spinStrike = new SpinEdit();
            this.lookupFuture = new LookUpEdit();
            ((ISupportInitialize) this.spinOrderPrice.Properties).BeginInit();
            ((ISupportInitialize) this.spinOrderQty.Properties).BeginInit();
            ((ISupportInitialize) this.lookupBroker.Properties).BeginInit();
            ((ISupportInitialize) this.radioBuySell.Properties).BeginInit();
            ((ISupportInitialize) this.lookUpAccount.Properties).BeginInit();
            ((ISupportInitialize) this.spinVolatility.Properties).BeginInit();
            ((ISupportInitialize) this.radioGroup1.Properties).BeginInit();
            ((ISupportInitialize) this.spinStrike.Properties).BeginInit();
            ((ISupportInitialize) this.lookupFuture.Properties).BeginInit();
            this.SuspendLayout();

            // spinOrderPrice
            this.spinOrderPrice.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinOrderPrice.Location = new Point(82, 173);
            this.spinOrderPrice.Name = "spinOrderPrice";
            this.spinOrderPrice.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinOrderPrice.Properties.Mask.EditMask = "d";
            this.spinOrderPrice.Properties.Enter += new EventHandler(this.spinOrderPrice_Enter);
            this.spinOrderPrice.Size = new Size(136, 20);
            this.spinOrderPrice.TabIndex = 6;
            this.spinOrderPrice.ValueChanged += new EventHandler(this.spinOrderPrice_ValueChanged);

            // spinOrderQty
            this.spinOrderQty.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinOrderQty.Location = new Point(82, 199);
            this.spinOrderQty.Name = "spinOrderQty";
            this.spinOrderQty.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinOrderQty.Properties.IsFloatValue = false;
            this.spinOrderQty.Properties.Mask.EditMask = "d";
            this.spinOrderQty.Properties.MaxValue = new decimal(new int[] { 1410065408, 2, 0, 0 });
            this.spinOrderQty.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinOrderQty.Properties.Enter += new EventHandler(this.spinOrderQty_Enter);
            this.spinOrderQty.Size = new Size(136, 20);
            this.spinOrderQty.TabIndex = 7;

            // btnPlaceOrder
            this.btnPlaceOrder.Image = Properties.Resources.tick;
            this.btnPlaceOrder.Location = new Point(62, 249);
            this.btnPlaceOrder.Name = "btnPlaceOrder";
            this.btnPlaceOrder.Size = new Size(75, 23);
            this.btnPlaceOrder.TabIndex = 9;
            this.btnPlaceOrder.Text = "OK";
            this.btnPlaceOrder.Click += new EventHandler(this.btnPlaceOrder_Click);

            // labelControl1
            this.labelControl1.Location = new Point(13, 41);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(43, 13);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "Account:";

            // labelControl2
            this.labelControl2.Location = new Point(13, 93);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(31, 13);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "Strike:";

            // labelControl3
            this.labelControl3.Location = new Point(12, 154);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(24, 13);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "Side:";

            // labelControl5
            this.labelControl5.Location = new Point(13, 176);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new Size(58, 13);
            this.labelControl5.TabIndex = 13;
            this.labelControl5.Text = "Order Price:";

            // labelControl6
            this.labelControl6.Location = new Point(13, 202);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new Size(53, 13);
            this.labelControl6.TabIndex = 14;
            this.labelControl6.Text = "Order Qty:";

            // labelControl8
            this.labelControl8.Location = new Point(13, 13);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new Size(35, 13);
            this.labelControl8.TabIndex = 17;
            this.labelControl8.Text = "Broker:";

            // lookupBroker
            this.lookupBroker.Location = new Point(82, 10);
            this.lookupBroker.Name = "lookupBroker";
            this.lookupBroker.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.lookupBroker.Size = new Size(136, 20);
            this.lookupBroker.TabIndex = 0;
            this.lookupBroker.EditValueChanged += new EventHandler(this.lookupBroker_EditValueChanged);

            // radioBuySell
            this.radioBuySell.EditValue = 0;
            this.radioBuySell.Location = new Point(82, 145);
            this.radioBuySell.Name = "radioBuySell";
            this.radioBuySell.Properties.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.radioBuySell.Properties.Appearance.ForeColor = Color.Black;
            this.radioBuySell.Properties.Appearance.Options.UseFont = true;
            this.radioBuySell.Properties.Appearance.Options.UseForeColor = true;
            this.radioBuySell.Properties.Columns = 2;
            this.radioBuySell.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem(0, "Buy"),
                new RadioGroupItem(1, "Sell")
            });
            this.radioBuySell.Size = new Size(136, 22);
            this.radioBuySell.TabIndex = 5;

            // btnCancel
            this.btnCancel.Image = Properties.Resources.cross;
            this.btnCancel.Location = new Point(143, 249);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            // lookUpAccount
            this.lookUpAccount.Location = new Point(82, 38);
            this.lookUpAccount.Name = "lookUpAccount";
            this.lookUpAccount.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.lookUpAccount.Size = new Size(136, 20);
            this.lookUpAccount.TabIndex = 1;

            // lblMaturity
            this.lblMaturity.Location = new Point(13, 226);
            this.lblMaturity.Name = "lblMaturity";
            this.lblMaturity.Size = new Size(44, 13);
            this.lblMaturity.TabIndex = 20;
            this.lblMaturity.Text = "Volatility:";

            // spinVolatility
            this.spinVolatility.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinVolatility.Enabled = false;
            this.spinVolatility.Location = new Point(82, 223);
            this.spinVolatility.Name = "spinVolatility";
            this.spinVolatility.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinVolatility.Properties.DisplayFormat.FormatString = "F2";
            this.spinVolatility.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.spinVolatility.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.spinVolatility.Properties.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.spinVolatility.Properties.Mask.EditMask = "F2";
            this.spinVolatility.Properties.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
            this.spinVolatility.Properties.Enter += new EventHandler(this.spinOrderQty_Enter);
            this.spinVolatility.Size = new Size(136, 20);
            this.spinVolatility.TabIndex = 8;
            this.spinVolatility.ValueChanged += new EventHandler(this.spinVolatility_ValueChanged);
            this.spinVolatility.Enter += new EventHandler(this.spinVolatility_Enter);

            // labelControl4
            this.labelControl4.Location = new Point(12, 125);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(41, 13);
            this.labelControl4.TabIndex = 22;
            this.labelControl4.Text = "Put/Call:";

            // labelControl7
            this.labelControl7.Location = new Point(12, 67);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new Size(36, 13);
            this.labelControl7.TabIndex = 23;
            this.labelControl7.Text = "Future:";

            // radioGroup1
            this.radioGroup1.EditValue = "P";
            this.radioGroup1.Location = new Point(82, 116);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
            this.radioGroup1.Properties.Appearance.ForeColor = Color.Black;
            this.radioGroup1.Properties.Appearance.Options.UseFont = true;
            this.radioGroup1.Properties.Appearance.Options.UseForeColor = true;
            this.radioGroup1.Properties.Columns = 2;
            this.radioGroup1.Properties.Items.AddRange(new RadioGroupItem[]
            {
                new RadioGroupItem("P", "Put"),
                new RadioGroupItem("C", "Call")
            });
            this.radioGroup1.Size = new Size(136, 22);
            this.radioGroup1.TabIndex = 4;
            this.radioGroup1.SelectedIndexChanged += new EventHandler(this.radioGroup1_SelectedIndexChanged);

            // spinStrike
            this.spinStrike.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinStrike.Location = new Point(82, 90);
            this.spinStrike.Name = "spinStrike";
            this.spinStrike.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinStrike.Properties.IsFloatValue = false;
            this.spinStrike.Properties.Mask.EditMask = "d";
            this.spinStrike.Properties.Enter += new EventHandler(this.spinOrderPrice_Enter);
            this.spinStrike.Size = new Size(136, 20);
            this.spinStrike.TabIndex = 3;

            // lookupFuture
            this.lookupFuture.Location = new Point(82, 64);
            this.lookupFuture.Name = "lookupFuture";
            this.lookupFuture.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.lookupFuture.Size = new Size(136, 20);
            this.lookupFuture.TabIndex = 2;
            this.lookupFuture.EditValueChanged += new EventHandler(this.lookupFuture_EditValueChanged);

            // frmAddStrikeOSS
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(224, 278);
            this.Controls.Add(this.lookupFuture);
            this.Controls.Add(this.spinStrike);
            this.Controls.Add(this.radioGroup1);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.spinVolatility);
            this.Controls.Add(this.lblMaturity);
            this.Controls.Add(this.lookUpAccount);
            this.Controls.Add(this.radioBuySell);
            this.Controls.Add(this.lookupBroker);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPlaceOrder);
            this.Controls.Add(this.spinOrderQty);
            this.Controls.Add(this.spinOrderPrice);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmAddStrikeOSS";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add Strike";
            this.TopMost = true;
            ((ISupportInitialize) this.spinOrderPrice.Properties).EndInit();
            ((ISupportInitialize) this.spinOrderQty.Properties).EndInit();
            ((ISupportInitialize) this.lookupBroker.Properties).EndInit();
            ((ISupportInitialize) this.radioBuySell.Properties).EndInit();
            ((ISupportInitialize) this.lookUpAccount.Properties).EndInit();
            ((ISupportInitialize) this.spinVolatility.Properties).EndInit();
            ((ISupportInitialize) this.radioGroup1.Properties).EndInit();
            ((ISupportInitialize) this.spinStrike.Properties).EndInit();
            ((ISupportInitialize) this.lookupFuture.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
