/*
 * Builds and submits one order for one symbol. Init must run after construction: it resolves the
 * instrument, picks a provider (its default execution provider, else the first supported for its
 * exchange), loads the broker list plus that provider's order types and accounts, and preselects
 * Limit, side, quantity and price. The Place Order click reads every control back into a
 * SingleOrder and passes it to OrderManager.SendNewOrderSingle, closing on success and showing the
 * error otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Alvero.Providers;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// Order ticket for one symbol opened from a quote grid: broker, account, order type, side,
    /// quantity and price, sent through OrderManager.
    /// </summary>
    public class frmNewSingleOrder : XtraForm
    {
        private LookUpEdit lookupBroker;
        private LookUpEdit lookUpAccount;
        private LookUpEdit lookupOrderType;
        private RadioGroup radioBuySell;
        private SpinEdit spinOrderQty;
        private SpinEdit spinOrderPrice;
        private SimpleButton btnPlaceOrder;
        private SimpleButton btnCancel;
        /// <summary>
        /// Set by Init and read back at placement; without Init the order is built with a null
        /// symbol.
        /// </summary>
        private string symbol;

        public frmNewSingleOrder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the ticket from the symbol's default execution provider, or the first provider of
        /// its exchange.
        /// </summary>
        public void Init(string symbol, double price, Side side, int qty)
        {
            this.symbol = symbol;
            Text = "New Order : " + symbol;
            Instrument instrument = InstrumentManager.GetInstrument(symbol);
            if (instrument != null)
            {
                IExecutionProvider defaultprovider = OrderManager.GetProvider(instrument.DefaultExecutionProviderID);
                List<IExecutionProvider> providers = OrderManager.GetSupportedProviders(instrument.Exchange);
                // Example: if the default provider ID does not resolve and the exchange has two
                // providers, the first is chosen; with none, no broker, order type or account is
                // preselected.
                if (defaultprovider == null && providers.Count > 0)
                {
                    defaultprovider = providers[0];
                }
                lookupBroker.Properties.DataSource = new ArrayList(providers);
                if (defaultprovider != null)
                {
                    lookupBroker.EditValue = defaultprovider.Id;
                    IList types = new ArrayList();
                    foreach (OrderType type in defaultprovider.SupportedOrderTypes)
                    {
                        types.Add(new OrderTypeDisplay { Text = type.ToString(), Value = (int)type });
                    }
                    lookupOrderType.Properties.DataSource = types;
                    lookUpAccount.Properties.DataSource = new ArrayList(defaultprovider.Accounts);
                    lookUpAccount.EditValue = defaultprovider.DefaultAccount;
                }
            }
            // Set outside the provider branch so Limit is preselected even without an instrument
            // or provider; the int matches the Value member of the order-type items.
            lookupOrderType.EditValue = (int)OrderType.Limit;
            radioBuySell.EditValue = side;
            spinOrderQty.Value = qty;
            spinOrderPrice.Value = (decimal)price;
        }

        private void btnPlaceOrder_Click(object sender, EventArgs e)
        {
            try
            {
                SingleOrder order = new SingleOrder();
                order.Symbol = symbol;
                // These unboxing casts need each EditValue to hold exactly the boxed type; a null
                // or other type throws, the catch reports it and nothing is sent.
                order.ProviderId = (byte)lookupBroker.EditValue;
                order.Account = (string)lookUpAccount.EditValue;
                order.OrderType = (OrderType)(int)lookupOrderType.EditValue;
                order.Side = (Side)radioBuySell.EditValue;
                order.OrderQty = (int)spinOrderQty.Value;
                order.OrderPrice = (double)spinOrderPrice.Value;
                OrderManager.SendNewOrderSingle(order);
                // Reached only if SendNewOrderSingle returned without throwing; on failure the
                // form stays open for another try.
                Close();
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(this, ex.Message, "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lookupBroker = new LookUpEdit();
            this.lookUpAccount = new LookUpEdit();
            this.lookupOrderType = new LookUpEdit();
            this.radioBuySell = new RadioGroup();
            this.spinOrderQty = new SpinEdit();
            this.spinOrderPrice = new SpinEdit();
            this.btnPlaceOrder = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            // 
            // lookupBroker
            // 
            this.lookupBroker.Location = new System.Drawing.Point(12, 12);
            this.lookupBroker.Name = "lookupBroker";
            this.lookupBroker.Properties.DisplayMember = "DefaultBroker";
            this.lookupBroker.Properties.ValueMember = "Id";
            this.lookupBroker.Size = new System.Drawing.Size(200, 20);
            // 
            // lookUpAccount
            // 
            this.lookUpAccount.Location = new System.Drawing.Point(12, 38);
            this.lookUpAccount.Name = "lookUpAccount";
            this.lookUpAccount.Properties.DisplayMember = "Code";
            this.lookUpAccount.Properties.ValueMember = "Code";
            this.lookUpAccount.Size = new System.Drawing.Size(200, 20);
            // 
            // lookupOrderType
            // 
            this.lookupOrderType.Location = new System.Drawing.Point(12, 64);
            this.lookupOrderType.Name = "lookupOrderType";
            this.lookupOrderType.Properties.DisplayMember = "Text";
            this.lookupOrderType.Properties.ValueMember = "Value";
            this.lookupOrderType.Size = new System.Drawing.Size(200, 20);
            // 
            // radioBuySell
            // 
            this.radioBuySell.Location = new System.Drawing.Point(12, 90);
            this.radioBuySell.Name = "radioBuySell";
            this.radioBuySell.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(Side.Buy, "Buy"),
            new RadioGroupItem(Side.Sell, "Sell")});
            this.radioBuySell.Size = new System.Drawing.Size(200, 25);
            // 
            // spinOrderQty
            // 
            this.spinOrderQty.Location = new System.Drawing.Point(12, 121);
            this.spinOrderQty.Name = "spinOrderQty";
            this.spinOrderQty.Properties.MaxValue = 1000000000M;
            this.spinOrderQty.Size = new System.Drawing.Size(95, 20);
            // 
            // spinOrderPrice
            // 
            this.spinOrderPrice.Location = new System.Drawing.Point(117, 121);
            this.spinOrderPrice.Name = "spinOrderPrice";
            this.spinOrderPrice.Properties.MaxValue = 1000000000M;
            this.spinOrderPrice.Size = new System.Drawing.Size(95, 20);
            // 
            // btnPlaceOrder
            // 
            this.btnPlaceOrder.Location = new System.Drawing.Point(12, 150);
            this.btnPlaceOrder.Name = "btnPlaceOrder";
            this.btnPlaceOrder.Size = new System.Drawing.Size(95, 23);
            this.btnPlaceOrder.Text = "Place Order";
            this.btnPlaceOrder.Click += new EventHandler(this.btnPlaceOrder_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(117, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmNewSingleOrder
            // 
            this.ClientSize = new System.Drawing.Size(224, 185);
            this.Controls.Add(this.lookupBroker);
            this.Controls.Add(this.lookUpAccount);
            this.Controls.Add(this.lookupOrderType);
            this.Controls.Add(this.radioBuySell);
            this.Controls.Add(this.spinOrderQty);
            this.Controls.Add(this.spinOrderPrice);
            this.Controls.Add(this.btnPlaceOrder);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "frmNewSingleOrder";
            this.ShowInTaskbar = false;
            this.Text = "New Order";
            this.ResumeLayout(false);
        }
    }
}
