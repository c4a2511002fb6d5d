/*
 * Fills the order entry control's broker combos, account lookups, tab states and algorithm choices
 * from OrderManager data, and ties each exchange-specific order tab to an execution provider.
 * SetupProviderData loads counterparties and PerFixClient entries into the counterParties and
 * clients fields, which AddAccounts and cbCFDBroker_SelectedIndexChanged read later, so it runs
 * before those. Exchange tabs are prepared directly by InitSyvirix and InitGardeVex, or by
 * StartUpdateTelnedorProviderData, which polls on a background thread until accounts exist and
 * then queues InitTelnedorProviderOrderFields onto the UI thread with BeginInvoke. SetUpDecimals
 * shapes price spinners by asset subclass, and UpdateDepths forwards quotes to the depth table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Alvero.Providers;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.Base;
using Retlang.Core;
using System.Threading;
using Alvero.Trader.UserControls.EasyChart;
using Instrument = Alvero.Trader.Data.Instrument;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    public partial class OrderEntryControl : UserControlBase
    {
        /// <summary>
        /// Rebuilds the four broker combos from the deal types each counterparty supports, enables
        /// the tabs that some client may trade, fills the account lookups, picks the default tab
        /// and resets the algo panel. One counterparty can land in several combos; for example, one
        /// supporting both SSF and CFD appears in both. This method only switches tab pages on,
        /// never off.
        /// </summary>
        private void SetupProviderData()
        {
            // Clearing first keeps a repeated call from adding every counterparty a second time.
            cbSSFBroker.Properties.Items.Clear();
            cbCFDBroker.Properties.Items.Clear();
            cbEquityBroker.Properties.Items.Clear();
            cbAlgoBroker.Properties.Items.Clear();

            // Both lists are kept in fields; clients is read again by AddAccounts and by the CFD
            // broker selection handler.
            counterParties = OrderManager.GetCounterParties();
            clients = OrderManager.GetPerFixClients();
            DefaultOrderTab defaultOrderTab = OrderManager.GetDefaultOrderTab();

            if (counterParties != null)
            {
                foreach (CounterParty stc in counterParties)
                {
                    if (stc.SupportedDealTypes.Contains(DealType.SSF))
                    {
                        cbSSFBroker.Properties.Items.Add(stc);
                        // Selection is reset to index 0 after each add, so after the loop the
                        // first matching counterparty is the selected one.
                        cbSSFBroker.SelectedIndex = 0;
                    }

                    if (stc.SupportedDealTypes.Contains(DealType.CFD))
                    {
                        cbCFDBroker.Properties.Items.Add(stc);
                        cbCFDBroker.SelectedIndex = 0;
                    }

                    // Any one of the three equity deal types qualifies a counterparty for both the
                    // equity and the algo combo, so here those two combos receive the same
                    // counterparties.
                    if ((stc.SupportedDealTypes.Contains(DealType.Nfsa) || stc.SupportedDealTypes.Contains(DealType.Nfsp)) ||
                        stc.SupportedDealTypes.Contains(DealType.NFSO))
                    {
                        cbEquityBroker.Properties.Items.Add(stc);
                        cbEquityBroker.SelectedIndex = 0;

                        cbAlgoBroker.Properties.Items.Add(stc);
                        cbAlgoBroker.SelectedIndex = 0;
                    }
                }
            }

            // When GetPerFixClients returns null, everything below is skipped, including default
            // tab selection and algo setup.
            if (clients != null)
            {
                if (clients.Count >= 1)
                {
                    // A tab is enabled if at least one client holds the matching permission; for
                    // example, one client with only CanTradeCFD and another with only CanTradeSSF
                    // together enable both the CFD and SSF tabs.
                    foreach (PerFixClient perfix in clients)
                    {
                        if (perfix.CanTradeEquity)
                        {
                            tpEquityOrder.PageEnabled = true;
                        }

                        if (perfix.CanTradeSSF)
                        {
                            tpSSF.PageEnabled = true;
                        }

                        if (perfix.CanTradeCFD)
                        {
                            tpCFD.PageEnabled = true;
                        }

                        if (perfix.CanTradeAlgo)
                        {
                            tpAlgo.PageEnabled = true;
                        }
                    }
                }

                // Each lookup receives only the clients permitted for its instrument type;
                // AddAccounts iterates the clients field.
                if (clients.Count > 0)
                {
                    AddAccounts(InstrType.Equity, lookUpAccount);
                    AddAccounts(InstrType.CFD, lookUpCFDAccount);
                    AddAccounts(InstrType.SSF, lookUpSSFAccount);
                    AddAccounts(InstrType.Algo, lookUpAlgoAccount);
                }

                // Any DefaultOrderTab value not listed here falls back to the equity tab.
                switch (defaultOrderTab)
                {
                    case DefaultOrderTab.CFD:
                        tcTabOrderTypes.SelectedTabPage = tpCFD;
                        break;
                    case DefaultOrderTab.Equity:
                        tcTabOrderTypes.SelectedTabPage = tpEquityOrder;
                        break;
                    case DefaultOrderTab.SSF:
                        tcTabOrderTypes.SelectedTabPage = tpSSF;
                        break;
                    case DefaultOrderTab.Algo:
                        tcTabOrderTypes.SelectedTabPage = tpAlgo;
                        break;
                    default:
                        tcTabOrderTypes.SelectedTabPage = tpEquityOrder;
                        break;
                }

                // algoPermissions is keyed by broker id and holds permission strings;
                // SetupAvailableAlgoTypes and the algo broker handler both read it.
                algoPermissions = OrderManager.GetAlgoPermissions();

                // All algo parameter groups start hidden and disabled; this method does not show
                // any of them.
                gcCPair.Visible = gcCPair.Enabled = false;
                gcVPair.Visible = gcVPair.Enabled = false;
                gcVWap.Visible = gcVWap.Enabled = false;
                gcTWap.Visible = gcTWap.Enabled = false;
                gcAbsolutePairs.Visible = gcAbsolutePairs.Enabled = false;
                gcTakeProfit.Visible = gcTakeProfit.Enabled = false;
                gcMarketParticipation.Visible = gcMarketParticipation.Enabled = false;
                gcStopLoss.Visible = gcStopLoss.Enabled = false;

                cbAlgos.Properties.Items.Clear();

                // The algo list is built only for the broker selected in cbAlgoBroker, which is
                // the first equity-capable counterparty; with no permissions or no broker, cbAlgos
                // stays empty.
                if (algoPermissions != null && cbAlgoBroker.SelectedItem != null)
                {
                    SetupAvailableAlgoTypes(((CounterParty)cbAlgoBroker.SelectedItem).Id);
                }
            }
        }

        /// <summary>
        /// Lists display names for the algorithms the given broker is permitted, in the order its
        /// permission strings arrive, and preselects the first. algoPermissions must not be null.
        /// Unknown permission strings are ignored, and a broker id that is not a key leaves the
        /// list empty with nothing selected. Example: permissions VWAP then HIDDEN give the entries
        /// VWAP and Take Profit, with VWAP selected.
        /// </summary>
        private void SetupAvailableAlgoTypes(int brokerId)
        {
            cbAlgos.Properties.Items.Clear();
            // Text is cleared too, so the previous broker's algorithm name does not remain in the
            // editor.
            cbAlgos.Text = "";

            // Hiding every parameter group here stops a group shown for the previous selection
            // from staying visible after the broker changes.
            gcCPair.Visible = gcCPair.Enabled = false;
            gcVPair.Visible = gcVPair.Enabled = false;
            gcVWap.Visible = gcVWap.Enabled = false;
            gcTWap.Visible = gcTWap.Enabled = false;
            gcAbsolutePairs.Visible = gcAbsolutePairs.Enabled = false;
            gcTakeProfit.Visible = gcTakeProfit.Enabled = false;
            gcMarketParticipation.Visible = gcMarketParticipation.Enabled = false;
            gcStopLoss.Visible = gcStopLoss.Enabled = false;

            if (algoPermissions.ContainsKey(brokerId))
            {
                foreach (string permission in algoPermissions[brokerId])
                {
                    switch (permission)
                    {
                        case "C_PAIR":
                            cbAlgos.Properties.Items.Add("Consideration Pair");
                            break;
                        case "VOL_PAIR":
                            cbAlgos.Properties.Items.Add("Volume Pair");
                            break;
                        case "VWAP":
                            cbAlgos.Properties.Items.Add("VWAP");
                            break;
                        case "TWAP":
                            cbAlgos.Properties.Items.Add("TWAP");
                            break;
                        case "ABS_PAIR":
                            cbAlgos.Properties.Items.Add("Absolute Pairs");
                            break;
                        // The HIDDEN permission is offered under the name Take Profit.
                        case "HIDDEN":
                            cbAlgos.Properties.Items.Add("Take Profit");
                            break;
                        case "PARTICIPATION":
                            cbAlgos.Properties.Items.Add("Market Participation");
                            break;
                        case "STOPLOSS":
                            cbAlgos.Properties.Items.Add("Stop Loss");
                            break;
                    }
                }
            }

            // Index 0 is selected only when at least one entry was added.
            if (cbAlgos.Properties.Items.Count != 0)
            {
                cbAlgos.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The account poll runs on a below-normal-priority background thread so the UI thread is
        /// not blocked, and IsBackground lets the process exit while the loop is still running.
        /// </summary>
        private void StartUpdateTelnedorProviderData(Exchange exch)
        {
            ParameterizedThreadStart rdp = RunUpdateTelnedorProviderData;
            Thread t = new Thread(rdp) {IsBackground = true, Priority = ThreadPriority.BelowNormal};

            t.Start(exch);
        }

        /// <summary>
        /// Polls every 200 ms on a background thread until a Telnedor provider for this exchange
        /// reports at least one account, then hands off to the UI thread once. Any exception is
        /// swallowed and polling goes on, so the loop ends only when accounts appear.
        /// </summary>
        private void RunUpdateTelnedorProviderData(object obj)
        {
            var exch = (Exchange) obj;
            bool doInit = true;
            while (doInit)
            {
                // The sleep comes before the first check, so setup starts at least 200 ms after
                // the thread begins, even if accounts already exist.
                Thread.Sleep(200);

                try
                {
                    // cnt ends as the account count of the last provider in the list that is an
                    // ITelnedorProvider for this exchange; earlier matches are overwritten, not
                    // added together.
                    int cnt = 0;
                    List<IExecutionProvider> providers = OrderManager.GetAllProviders();
                    foreach (IExecutionProvider ep in providers)
                    {
                        if (ep is ITelnedorProvider)
                        {
                            var dp = ep as ITelnedorProvider;
                            if (dp.Exchange == exch)
                                cnt = ep.Accounts.Count;
                        }
                    }

                    if(cnt == 0)
                    {
                        doInit = true;
                    }
                    else
                    {
                        doInit = false;
                        // The setup touches lookups and tab pages, so it is queued on the
                        // control's UI thread without waiting. doInit is already false, so the
                        // loop ends after this pass even if BeginInvoke throws and the catch
                        // swallows it.
                        this.BeginInvoke(new MethodInvoker(() => InitTelnedorProviderOrderFields(exch)));
                    }

                }
                catch { }
            }
        }

        /// <summary>
        /// Collects every ITelnedorProvider whose Exchange equals exch and fills that exchange's
        /// tab with the broker list, order types, accounts, default quantity and spinner limits. It
        /// then enables the tab and sets its initialized flag. An exchange other than the three
        /// handled here collects no providers and gets the Unsupported message.
        /// </summary>
        public void InitTelnedorProviderOrderFields(Exchange exch)
        {
            IExecutionProvider ep = null;
            var dirps = new List<IExecutionProvider>();

            List<IExecutionProvider> providers = OrderManager.GetAllProviders();
            foreach (var provider in providers)
            {
                if (provider is ITelnedorProvider)
                {
                    var dp = provider as ITelnedorProvider;
                    switch (exch)
                    {
                        case Exchange.SYVIRIX:
                            if (dp.Exchange == Exchange.SYVIRIX)
                                dirps.Add(provider);
                            break;
                        case Exchange.GardeVexCurrencies:
                            if (dp.Exchange == Exchange.GardeVexCurrencies)
                                dirps.Add(provider);
                            break;
                        case Exchange.SyvirixAgricultural:
                            if (dp.Exchange == Exchange.SyvirixAgricultural)
                                dirps.Add(provider);
                            break;
                    }
                }
            }

            if (dirps.Count == 0)
            {
                MessageBox.Show("No execution providers support this Exchange: " + exch + " !", "Unsupported",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                if (ep == null)
                {
                    // ep is still null at this point, so the first matching provider, in
                    // GetAllProviders order, becomes the default.
                    ep = dirps[0];
                }

                switch (exch)
                {
                    case Exchange.SYVIRIX:
                        // The broker lookup receives every matching provider, with ep as the
                        // default.
                        AddProviderBokers(lookupBroker, ep, dirps);
                        if (ep != null)
                        {
                            AddProviderOrderTypes(lookupOrderType, ep);
                            AddProviderAccounts(lookUpSyvirixAccount, ep);
                            spinOrderQty.Value = ep.DefaultOrderQuantity;
                        }
                        // These limits are applied whether or not a provider was found: quantity
                        // and slippage cannot go below zero, and quantity steps in whole units.
                        spinOrderQty.Properties.MinValue = 0.0M;
                        spinSlip.Properties.MinValue = 0.0M;
                        spinOrderQty.Properties.Increment = 1.0M;

                        tpSyvirix.PageEnabled = true;
                        // InitSyvirix sets the same flag, so either path marks this tab as
                        // prepared.
                        syvirixInitialized = true;
                        break;
                    case Exchange.GardeVexCurrencies:
                        AddProviderBokers(lookupYXBroker, ep, dirps);
                        if (ep != null)
                        {
                            AddProviderOrderTypes(lookUpYXOrderType, ep);
                            AddProviderAccounts(lookUpYXAccount, ep);
                            spinYXOrderQty.Value = ep.DefaultOrderQuantity;
                        }
                        spinYXOrderQty.Properties.MinValue = 0.0M;
                        spinYXSlip.Properties.MinValue = 0.0M;
                        spinYXOrderQty.Properties.Increment = 1.0M;

                        tpGardeVex.PageEnabled = true;
                        gardeVexInitialized = true;
                        break;
                    case Exchange.SyvirixAgricultural:
                        AddProviderBokers(lookupBrokerSyvirixAgri, ep, dirps);
                        if (ep != null)
                        {
                            AddProviderOrderTypes(lookupOrderTypeSyvirixAgri, ep);
                            AddProviderAccounts(lookUpSyvirixAgriAccount, ep);
                            spinOrderQtySyvirixAgri.Value = ep.DefaultOrderQuantity;
                        }
                        spinOrderQtySyvirixAgri.Properties.MinValue = 0.0M;
                        spinSlipSyvirixAgri.Properties.MinValue = 0.0M;
                        spinOrderQtySyvirixAgri.Properties.Increment = 1.0M;

                        tpSyvirixAgri.PageEnabled = true;
                        syvirixAgriInitialized = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a ClientInfo list for one instrument type from the clients field and binds it to
        /// the lookup, which shows Name and stores Account as its value. Equity and Algo both use
        /// PELNETIXAccount, SSF uses SyvirixAccount, and CFD chooses between two account fields.
        /// clients must not be null; both callers check this first.
        /// </summary>
        private void AddAccounts(InstrType type, LookUpEdit editor)
        {
            IList ass = new ArrayList();

            foreach (PerFixClient perfix in clients)
            {
                if (type == InstrType.Equity)
                {
                    if (perfix.CanTradeEquity)
                    {
                        var client = new ClientInfo(perfix.PELNETIXAccount, perfix.Name);
                        ass.Add(client);
                    }
                }
                if (type == InstrType.CFD)
                {
                    if (perfix.CanTradeCFD)
                    {
                        // The name is compared upper-cased, so case does not matter. Clients of
                        // that counterparty, and clients flagged IxbezoDefaultCounterparty, get
                        // IxbezoCFDAccount; everyone else gets CFDAccount. With no CFD broker
                        // selected, the name comparison is skipped.
                        if (cbCFDBroker.SelectedItem != null && ((CounterParty) cbCFDBroker.SelectedItem).Name.ToUpper() == "SELSAVIK SECURITIES")
                        {
                            var client = new ClientInfo(perfix.IxbezoCFDAccount, perfix.Name);
                            ass.Add(client);
                        }
                        else if (perfix.IxbezoDefaultCounterparty)
                        {
                            var client = new ClientInfo(perfix.IxbezoCFDAccount, perfix.Name);
                            ass.Add(client);
                        }
                        else
                        {
                            var client = new ClientInfo(perfix.CFDAccount, perfix.Name);
                            ass.Add(client);
                        }
                    }
                }
                if (type == InstrType.SSF)
                {
                    if (perfix.CanTradeSSF)
                    {
                        var client = new ClientInfo(perfix.SyvirixAccount, perfix.Name);
                        ass.Add(client);
                    }
                }
                if (type == InstrType.Algo)
                {
                    if (perfix.CanTradeAlgo)
                    {
                        var client = new ClientInfo(perfix.PELNETIXAccount, perfix.Name);
                        ass.Add(client);
                    }
                }
            }

            // Assigning a new DataSource replaces the previous list, which is how the CFD broker
            // handler refreshes the accounts.
            editor.Properties.DataSource = ass;
            editor.Properties.DisplayMember = "Name";
            editor.Properties.ValueMember = "Account";

            // Columns are added only on the first call, so later calls do not stack duplicates;
            // the settings below are applied again on every call.
            var coll = editor.Properties.Columns;
            if (coll.Count == 0)
            {
                coll.Add(new LookUpColumnInfo("Name", "Account Holder", 0));
                coll.Add(new LookUpColumnInfo("Account", "Account", 0));
            }

            // Columns[1] is the Account column.
            editor.Properties.Columns[1].Width = 120;

            editor.Properties.BestFit();
            editor.Properties.PopupWidth = 200;
            editor.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            // Rows are sorted ascending by holder name, while typed search filters on the Account
            // column at index 1.
            editor.Properties.SortColumnIndex = 0;
            coll[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            editor.Properties.AutoSearchColumnIndex = 1;
            // A single permitted account is preselected. With none, or with several, EditValue is
            // left unchanged.
            if (ass.Count == 1)
            {
                ClientInfo ci = (ClientInfo)ass[0];
                // The Account value is assigned because it matches ValueMember.
                editor.EditValue = ci.Account;
            }
        }

        /// <summary>
        /// Rebuilds the CFD accounts, because the account field used for each client depends on the
        /// selected broker. Then, unless the application flavour is Selsavik, it shows the strategy
        /// code controls only when the selected counterparty has the name compared in AddAccounts.
        /// </summary>
        private void cbCFDBroker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // clients stays null until SetupProviderData has run, so before that the account
            // refresh is skipped.
            if (clients != null && clients.Count > 0)
            {
                AddAccounts(InstrType.CFD, lookUpCFDAccount);
            }

            // For the Selsavik flavour the strategy code controls keep their current state.
            if (LicenseManagerV2.ApplicationFlavour != AppFlavour.Selsavik)
            {
                var cp = cbCFDBroker.SelectedItem as CounterParty;
                // The name is upper-cased before comparing, as in AddAccounts, so any casing
                // matches.
                if (cp.Name.ToUpper() == "SELSAVIK SECURITIES")
                {
                    lbStrategyCodeCFD.Visible = ceStrategyCodeCFD.Visible = ceStrategyCodeCFD.Enabled = true;
                }
                else
                {
                    lbStrategyCodeCFD.Visible = ceStrategyCodeCFD.Visible = ceStrategyCodeCFD.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the algo list for the newly selected broker. It returns early while permissions
        /// are unloaded, because SetupAvailableAlgoTypes indexes algoPermissions directly.
        /// </summary>
        private void cbAlgoBroker_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (algoPermissions == null) return;

            SetupAvailableAlgoTypes(((CounterParty)cbAlgoBroker.SelectedItem).Id);
        }

        /// <summary>
        /// Passes each quote to depthtable when one exists. On any exception it logs the error,
        /// stops quoteBus and logs that the handler is unhooked.
        /// </summary>
        void UpdateDepths(FullQuote quote)
        {
            try
            {

                if (depthtable != null)
                {
                    depthtable.Update(quote);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                quoteBus.Stop();
                log.Error("Event Hander(OrderEntryControl): UnHooked: BarTickManager_NewQuote");
            }
        }

        /// <summary>
        /// Switches the control to a symbol and sets price and quantity on the equity, SSF and CFD
        /// tabs. If the instrument field is not null, it then selects the tab for that exchange and
        /// applies price decimals for it. Other exchanges go to the equity tab; when instrument is
        /// null, the selected tab is left as it is.
        /// </summary>
        public void Init(string symbol, double price, int qty)
        {
            ChangeSymbol(symbol);

            companyTradeInfo1.Init(symbol);

            // The double price is cast to decimal for the spinner; for example, 12.5 becomes
            // 12.5M.
            spinPrice.Value = (decimal)price;
            spinQty.Value = qty;

            spinSSFPrice.Value = (decimal)price;
            spinSSFQty.Value = qty;

            spinCFDPrice.Value = (decimal)price;
            spinCFDQty.Value = qty;

            //right the instrument is set this is a good time to select the order tab for TELNEDOR
            qtySet = true;
            if (instrument != null)
            {
                switch (instrument.Exchange)
                {
                    case Exchange.SYVIRIX:
                        tcTabOrderTypes.SelectedTabPage = tpSyvirix;
                        SetUpDecimals(spinOrderPrice, instrument);
                        break;
                    case Exchange.GardeVexCurrencies:
                        tcTabOrderTypes.SelectedTabPage = tpGardeVex;
                        SetUpDecimals(spinYXOrderPrice, instrument);
                        break;
                    case Exchange.SyvirixAgricultural:
                        tcTabOrderTypes.SelectedTabPage = tpSyvirixAgri;
                        SetUpDecimals(spinOrderPriceSyvirixAgri, instrument);
                        break;
                    default:
                        tcTabOrderTypes.SelectedTabPage = tpEquityOrder;
                        break;
                }
            }

        }

        /// <summary>
        /// Looks up the instrument and uses its default execution provider, or otherwise the first
        /// provider that supports its exchange. That provider's brokers, order types, accounts and
        /// default quantity go into the GardeVex tab. The price is written before SetUpDecimals
        /// sets the spinner's step and format. A missing instrument or no supporting provider shows
        /// a message and changes nothing, not even the instrument field.
        /// </summary>
        public void InitGardeVex(string symbol, double price)
        {
            Instrument instr = InstrumentManager.GetInstrument(symbol);
            if (instr == null)
            {
                MessageBox.Show("Could not find instrument in database!", "Not Found", MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
            }
            else
            {
                // GetProvider can return null for the default id, and in that case providers[0] is
                // used instead.
                IExecutionProvider ep = OrderManager.GetProvider(instr.DefaultExecutionProviderID);
                List<IExecutionProvider> providers = OrderManager.GetSupportedProviders(instr.Exchange);

                if (providers.Count == 0)
                {
                    MessageBox.Show("No execution providers support this instrument!", "Unsupported",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    if (ep == null)
                    {
                        ep = providers[0];
                    }

                    AddYXBokers(ep, providers);
                    if (ep != null)
                    {
                        AddYXOrderTypes(ep);
                        AddYXAccounts(ep);
                        spinYXOrderQty.Value = ep.DefaultOrderQuantity;
                    }

                    // instrument is replaced only after a provider was found, so a failed call
                    // keeps the previous instrument.
                    instrument = instr;
                    spinYXOrderPrice.Value = (decimal) price;

                    spinYXOrderQty.Properties.MinValue = 0.0M;
                    spinYXSlip.Properties.MinValue = 0.0M;
                    spinYXOrderQty.Properties.Increment = 1.0M;

                    SetUpDecimals(spinYXOrderPrice, instr);

                    gardeVexInitialized = true;
                }
            }
        }

        /// <summary>
        /// Follows the same steps as InitGardeVex for the Syvirix tab, using AddSyvirixBrokers and
        /// the AddOrderTypes and AddAccounts overloads that take a provider.
        /// </summary>
        public void InitSyvirix(string symbol, double price)
        {
            Instrument instr = InstrumentManager.GetInstrument(symbol);
            if (instr == null)
            {
                MessageBox.Show("Could not find instrument in database!", "Not Found", MessageBoxButtons.OK,
                                MessageBoxIcon.Hand);
            }
            else
            {
                IExecutionProvider ep = OrderManager.GetProvider(instr.DefaultExecutionProviderID);
                List<IExecutionProvider> providers = OrderManager.GetSupportedProviders(instr.Exchange);

                if(providers.Count == 0)
                {
                    MessageBox.Show("No execution providers support this instrument!", "Unsupported",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    if (ep == null)
                    {
                        ep = providers[0];
                    }

                    AddSyvirixBrokers(ep, providers);
                    if (ep != null)
                    {
                        AddOrderTypes(ep);
                        AddAccounts(ep);
                        spinOrderQty.Value = ep.DefaultOrderQuantity;
                    }

                    instrument = instr;
                    spinOrderPrice.Value = (decimal) price;

                    spinOrderQty.Properties.MinValue = 0.0M;
                    spinSlip.Properties.MinValue = 0.0M;
                    spinOrderQty.Properties.Increment = 1.0M;

                    SetUpDecimals(spinOrderPrice, instr);

                    syvirixInitialized = true;
                }
            }
        }

        /// <summary>
        /// Sets the price step, display format and edit mask from AssetSubClass. MiniIndex steps by
        /// 0.2 with one decimal, Stock by 0.01 with two, and Warrant by 0.0001 with four. Any other
        /// subclass leaves the spinner's current settings untouched, so formatting from an earlier
        /// instrument can remain. The three checks are separate ifs, but a given subclass matches
        /// at most one.
        /// </summary>
        void SetUpDecimals(SpinEdit se, Instrument instrument)
        {
            if (instrument.AssetSubClass == AssetSubClass.MiniIndex)
            {
                se.Properties.Increment = 0.2M;
                se.Properties.DisplayFormat.FormatString = "F1";
                se.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                se.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                se.Properties.Mask.EditMask = "F1";
            }
            if (instrument.AssetSubClass == AssetSubClass.Stock)
            {
                se.Properties.Increment = 0.01M;
                se.Properties.DisplayFormat.FormatString = "F2";
                se.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                se.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                se.Properties.Mask.EditMask = "F2";
            }
            if (instrument.AssetSubClass == AssetSubClass.Warrant)
            {
                se.Properties.Increment = 0.0001M;
                se.Properties.DisplayFormat.FormatString = "F4";
                se.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                se.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                se.Properties.Mask.EditMask = "F4";
            }
        }

        /// <summary>
        /// Binds the supported providers to lookupBroker, which shows DefaultBroker and stores Id.
        /// Columns and popup settings are configured only while the column list is empty. The
        /// default selection comes after the early return, so it runs only on that first
        /// configuring call; later calls only rebind the list.
        /// </summary>
        private void AddSyvirixBrokers(IExecutionProvider defaultprovider, List<IExecutionProvider> supportedproviders)
        {
            IList ass = new ArrayList();

            foreach (IExecutionProvider p in supportedproviders)
            {
                ass.Add(p);
            }

            lookupBroker.Properties.DataSource = ass;
            lookupBroker.Properties.DisplayMember = "DefaultBroker";
            lookupBroker.Properties.ValueMember = "Id";

            if (lookupBroker.Properties.Columns.Count > 0)
                return;

            var coll = lookupBroker.Properties.Columns;
            coll.Add(new LookUpColumnInfo("DefaultBroker", "Broker Name", 0));
            coll.Add(new LookUpColumnInfo("Name", "Provider Name", 0));
            coll.Add(new LookUpColumnInfo("Id", "Provider Id", 0));

            // Columns[1] is the Provider Name column.
            lookupBroker.Properties.Columns[1].Width = 50;

            lookupBroker.Properties.BestFit();
            lookupBroker.Properties.PopupWidth = 200;
            lookupBroker.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            // Typed text auto-completes against the provider name column at index 1.
            lookupBroker.Properties.AutoSearchColumnIndex = 1;

            if (defaultprovider != null)
            {
                lookupBroker.EditValue = defaultprovider.Id;
            }
        }

        /// <summary>
        /// Performs the same binding and one-time column setup as AddSyvirixBrokers, applied to
        /// lookupYXBroker; here too the default provider is selected only when the columns are
        /// first created.
        /// </summary>
        private void AddYXBokers(IExecutionProvider defaultprovider, List<IExecutionProvider> supportedproviders)
        {
            IList ass = new ArrayList();

            foreach (IExecutionProvider p in supportedproviders)
            {
                ass.Add(p);
            }

            lookupYXBroker.Properties.DataSource = ass;
            lookupYXBroker.Properties.DisplayMember = "DefaultBroker";
            lookupYXBroker.Properties.ValueMember = "Id";

            if (lookupYXBroker.Properties.Columns.Count > 0)
                return;

            var coll = lookupYXBroker.Properties.Columns;
            coll.Add(new LookUpColumnInfo("DefaultBroker", "Broker Name", 0));
            coll.Add(new LookUpColumnInfo("Name", "Provider Name", 0));
            coll.Add(new LookUpColumnInfo("Id", "Provider Id", 0));

            lookupYXBroker.Properties.Columns[1].Width = 50;

            lookupYXBroker.Properties.BestFit();
            lookupYXBroker.Properties.PopupWidth = 200;
            lookupYXBroker.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            lookupYXBroker.Properties.AutoSearchColumnIndex = 1;

            if (defaultprovider != null)
            {
                lookupYXBroker.EditValue = defaultprovider.Id;
            }
        }

    }


}
