/*
 * Sets up an order-entry panel and keeps it in step with one current instrument. The broker,
 * account and order-type lookups are filled from execution providers. When the instrument changes,
 * the panel rebuilds its trades and depth grids, seeds the price and quantity spinners from the
 * latest full quote, and selects or initialises the page for the instrument's exchange. Quote and
 * trade callbacks act only when their symbol equals the shared symbol field, and they write into
 * the tradetable and depthtable objects that were bound last. Drag-and-drop and layout save/load
 * round out the control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using Retlang.Channels;
using Retlang;
using DevExpress.XtraGrid.Views.Base;
using NLog;
using DevExpress.Data;
using System.Reflection;
using DevExpress.XtraTab;
using DevExpress.Data.Filtering;
using Alvero.Trader.Data;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.Base;
using Alvero.Trader.Managers;
using Alvero.Providers;

namespace Alvero.Trader.UserControls.QuotesTrading 
{
	public partial class OrderEntryControl : UserControlBase
	{
        #region Broker Initilisation

        private void AddSyvirixAgriBokers(IExecutionProvider defaultprovider, List<IExecutionProvider> supportedproviders)
        {
            // The providers are copied into a new list, so adding to or removing from
            // supportedproviders later does not change the lookup's rows; the provider objects
            // themselves are shared.
            IList brokerList = new ArrayList();
            foreach (IExecutionProvider provider in supportedproviders)
            {
                brokerList.Add(provider);
            }

            // The data source and the display and value members are reset on every call, so a
            // second call replaces the rows with the new provider list.
            lookupBrokerSyvirixAgri.Properties.DataSource = brokerList;
            lookupBrokerSyvirixAgri.Properties.DisplayMember = "DefaultBroker";
            lookupBrokerSyvirixAgri.Properties.ValueMember = "Id";


            // Columns exist only after the first call. Any later call returns here, so the popup
            // setup is not redone and defaultprovider is not selected again; the current EditValue
            // is kept.
            if (lookupBrokerSyvirixAgri.Properties.Columns.Count > 0) return;
            var cols = lookupBrokerSyvirixAgri.Properties.Columns;
            cols.Add(new LookUpColumnInfo("DefaultBroker", "Broker Name", 0));
            cols.Add(new LookUpColumnInfo("Name", "Provider Name", 0));
            cols.Add(new LookUpColumnInfo("Id", "Provider Id", 0));
            // Column 1 is the provider Name column. Auto-complete also searches that column, so
            // typing matches provider names rather than broker names or ids.
            lookupBrokerSyvirixAgri.Properties.Columns[1].Width = 50;
            lookupBrokerSyvirixAgri.Properties.BestFit();
            lookupBrokerSyvirixAgri.Properties.PopupWidth = 200;
            lookupBrokerSyvirixAgri.Properties.SearchMode = SearchMode.AutoComplete;
            lookupBrokerSyvirixAgri.Properties.AutoSearchColumnIndex = 1;

            if (defaultprovider != null)
            {
                // EditValue takes the provider Id because Id is the ValueMember; the lookup then
                // shows that row's DefaultBroker text.
                lookupBrokerSyvirixAgri.EditValue = defaultprovider.Id;
            }
        }


        /// <summary>
        /// Does the same as AddSyvirixAgriBokers for any lookup passed in, including the early
        /// return that skips column setup and default selection on later calls for the same
        /// control.
        /// </summary>
        private void AddProviderBokers(LookUpEdit cntrl, IExecutionProvider defaultprovider, List<IExecutionProvider> supportedproviders)
        {
            IList brokerList = new ArrayList();
            foreach (IExecutionProvider provider in supportedproviders)
            {
                brokerList.Add(provider);
            }

            cntrl.Properties.DataSource = brokerList;
            cntrl.Properties.DisplayMember = "DefaultBroker";
            cntrl.Properties.ValueMember = "Id";


            if (cntrl.Properties.Columns.Count > 0) return;
            var cols = cntrl.Properties.Columns;
            cols.Add(new LookUpColumnInfo("DefaultBroker", "Broker Name", 0));
            cols.Add(new LookUpColumnInfo("Name", "Provider Name", 0));
            cols.Add(new LookUpColumnInfo("Id", "Provider Id", 0));
            cntrl.Properties.Columns[1].Width = 50;
            cntrl.Properties.BestFit();
            cntrl.Properties.PopupWidth = 200;
            cntrl.Properties.SearchMode = SearchMode.AutoComplete;
            cntrl.Properties.AutoSearchColumnIndex = 1;

            if (defaultprovider != null)
            {
                cntrl.EditValue = defaultprovider.Id;
            }
        }
        #endregion Broker Initilisation

        #region Account Initilisation

        /// <summary>
        /// Acounts Initilisation 
        /// </summary>
        private void AddAccounts(IExecutionProvider provider)
        {
            // Every AccountInfo in provider.Accounts becomes a row. Code is both the shown text
            // and the value, so EditValue holds an account code string.
            IList accountList = new ArrayList();

            foreach (AccountInfo account in provider.Accounts)
            {
              accountList.Add(account);
            }
            lookUpSyvirixAccount.Properties.DataSource = accountList;
            lookUpSyvirixAccount.Properties.DisplayMember = "Code";
            lookUpSyvirixAccount.Properties.ValueMember = "Code";

            // As with the broker lookups, columns are built once. A later call only swaps the rows
            // and leaves the current selection as it is.
            if (lookUpSyvirixAccount.Properties.Columns.Count > 0) return;
            var cols = lookUpSyvirixAccount.Properties.Columns;
            cols.Add(new LookUpColumnInfo("Code", "Code", 0));
            cols.Add(new LookUpColumnInfo("Name", "Account Holder", 0));
            lookUpSyvirixAccount.Properties.Columns[1].Width = 40;
            lookUpSyvirixAccount.Properties.BestFit();
            lookUpSyvirixAccount.Properties.PopupWidth = 200;
            lookUpSyvirixAccount.Properties.SearchMode = SearchMode.AutoFilter;
            lookUpSyvirixAccount.Properties.SortColumnIndex = 0;
            // The popup is sorted ascending by Code, and AutoFilter searches that same column, so
            // typed text narrows the list by account code.
            lookUpSyvirixAccount.Properties.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            lookUpSyvirixAccount.Properties.AutoSearchColumnIndex = 0;
            // The first row is selected first, then replaced by the provider's default account
            // when one is set. This means the lookup always shows an account on the first call
            // when any account exists.
            lookUpSyvirixAccount.ItemIndex = 0;
            if (!string.IsNullOrEmpty(provider.DefaultAccount))
            {
                lookUpSyvirixAccount.EditValue = provider.DefaultAccount;
            }
        }

        /// <summary>
        /// Acounts Initilisation 
        /// </summary>
        private void AddYXAccounts(IExecutionProvider provider)
        {
            IList accountList = new ArrayList();

            foreach (AccountInfo account in provider.Accounts)
            {
                accountList.Add(account);
            }
            lookUpYXAccount.Properties.DataSource = accountList;
            lookUpYXAccount.Properties.DisplayMember = "Code";
            lookUpYXAccount.Properties.ValueMember = "Code";

            if (lookUpYXAccount.Properties.Columns.Count > 0) return;
            var cols = lookUpYXAccount.Properties.Columns;
            cols.Add(new LookUpColumnInfo("Code", "Code", 0));
            cols.Add(new LookUpColumnInfo("Name", "Account Holder", 0));
            lookUpYXAccount.Properties.Columns[1].Width = 40;
            lookUpYXAccount.Properties.BestFit();
            lookUpYXAccount.Properties.PopupWidth = 200;
            lookUpYXAccount.Properties.SearchMode = SearchMode.AutoFilter;
            lookUpYXAccount.Properties.SortColumnIndex = 0;
            lookUpYXAccount.Properties.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            lookUpYXAccount.Properties.AutoSearchColumnIndex = 0;
            // Unlike the SYVIRIX account lookup, no first row is chosen here, so the lookup stays
            // empty when the provider has no default account.
            if (!string.IsNullOrEmpty(provider.DefaultAccount))
            {
                lookUpYXAccount.EditValue = provider.DefaultAccount;
            }
        }

        /// <summary>
        /// A shared version of the account setup for any lookup. Like AddYXAccounts, it does not
        /// select the first row, so it shows an account only when provider.DefaultAccount is set.
        /// </summary>
        private void AddProviderAccounts(LookUpEdit cntrl, IExecutionProvider provider)
        {
            IList accountList = new ArrayList();

            foreach (AccountInfo account in provider.Accounts)
            {
                accountList.Add(account);
            }
            cntrl.Properties.DataSource = accountList;
            cntrl.Properties.DisplayMember = "Code";
            cntrl.Properties.ValueMember = "Code";

            if (cntrl.Properties.Columns.Count > 0) return;
            var cols = cntrl.Properties.Columns;
            cols.Add(new LookUpColumnInfo("Code", "Code", 0));
            cols.Add(new LookUpColumnInfo("Name", "Account Holder", 0));
            cntrl.Properties.Columns[1].Width = 40;
            cntrl.Properties.BestFit();
            cntrl.Properties.PopupWidth = 200;
            cntrl.Properties.SearchMode = SearchMode.AutoFilter;
            cntrl.Properties.SortColumnIndex = 0;
            cntrl.Properties.Columns[0].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            cntrl.Properties.AutoSearchColumnIndex = 0;
            if (!string.IsNullOrEmpty(provider.DefaultAccount))
            {
                cntrl.EditValue = provider.DefaultAccount;
            }
        }
        #endregion Account Initilisation

        #region OrderTypes Initilisation

        /// <summary>
        /// Rebuilt in full on every call, with no early return. Each supported OrderType becomes an
        /// OrderTypeDisplay whose Text is the enum name and whose Value is its integer.
        /// </summary>
        private void AddOrderTypes(IExecutionProvider defaultprovider)
        {
            IList orderTypeList = new ArrayList();

            foreach (OrderType order_type in defaultprovider.SupportedOrderTypes)
            {
                OrderTypeDisplay display = new OrderTypeDisplay();
                display.Text = order_type.ToString();
                display.Value = (int)order_type;
                orderTypeList.Add(display);

            }
            lookupOrderType.Properties.DataSource = orderTypeList;
            lookupOrderType.Properties.DisplayMember = "Text";
            lookupOrderType.Properties.ValueMember = "Value";
            // Limit is preselected by its integer value. If the provider's SupportedOrderTypes
            // lacks Limit, no row in the list matches this value.
            lookupOrderType.EditValue = (int)OrderType.Limit;
        }

        private void AddYXOrderTypes(IExecutionProvider defaultprovider)
        {
            IList orderTypeList = new ArrayList();

            foreach (OrderType order_type in defaultprovider.SupportedOrderTypes)
            {
                OrderTypeDisplay display = new OrderTypeDisplay();
                display.Text = order_type.ToString();
                display.Value = (int)order_type;
                orderTypeList.Add(display);

            }
            lookUpYXOrderType.Properties.DataSource = orderTypeList;
            lookUpYXOrderType.Properties.DisplayMember = "Text";
            lookUpYXOrderType.Properties.ValueMember = "Value";
            lookUpYXOrderType.EditValue = (int)OrderType.Limit;
        }

        /// <summary>
        /// The shared form of the order-type setup. It gives the passed lookup the same rows and
        /// the same Limit default.
        /// </summary>
        private void AddProviderOrderTypes(LookUpEdit cntrl, IExecutionProvider defaultprovider)
        {
            IList orderTypeList = new ArrayList();

            foreach (OrderType order_type in defaultprovider.SupportedOrderTypes)
            {
                OrderTypeDisplay display = new OrderTypeDisplay();
                display.Text = order_type.ToString();
                display.Value = (int)order_type;
                orderTypeList.Add(display);

            }
            cntrl.Properties.DataSource = orderTypeList;
            cntrl.Properties.DisplayMember = "Text";
            cntrl.Properties.ValueMember = "Value";
            cntrl.EditValue = (int)OrderType.Limit;
        }
        #endregion OrderTypes Initilisation

      
        /// <summary>
        /// Called with a typed symbol. An unknown symbol shows an error box and leaves the panel
        /// unchanged; a known one is added to the watch list before the panel switches to it.
        /// </summary>
        public void ChangeSymbol(string symbol)
        {
            Instrument ins = InstrumentManager.GetInstrument(symbol);
            if (ins == null)
            {
                XtraMessageBox.Show("Symbol : " + symbol + " could not be found!", "Invalid Symbol", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            AddToWatchList(symbol, ins.Name);   
            UpdateInstrument(ins);
        }

        void companyTradeInfo1_SymbolChanged(object sender, SymbolChangedEventArgs e)
        {
            // An unknown symbol gives null, and the panel stays on its instrument.
            Instrument ins = InstrumentManager.GetInstrument(e.Symbol);
            if (ins != null)
                UpdateInstrument(ins);
        }

        #region BarTick Events

        /// <summary>
        /// Exact string comparison with the current symbol field, so the match is case-sensitive
        /// and "abc" does not match "ABC".
        /// </summary>
        bool MatchQuote(string topic)
        {
            return topic == this.symbol;
        }

        /// <summary>
        /// Passes one full quote to the trade data panel, to the company info panel with an empty
        /// description, and to the depth grid, in that order.
        /// </summary>
        private void OnQuote(IMessageHeader header, FullQuote quote)
        {
            tradeDataControl1.UpdateData(quote);
            companyTradeInfo1.UpdateData(quote,"");
            UpdateDepths(quote);
        }

        void BarTickManager_NewQuote(object sender, FullQuoteEventArgs e)
        {
            // Quotes for other symbols are ignored. For the current symbol, the same three updates
            // as in OnQuote are made.
            if (e.FullQuote.Instrument.Symbol == this.symbol)
            {
                tradeDataControl1.UpdateData(e.FullQuote);
                companyTradeInfo1.UpdateData(e.FullQuote,"");
                UpdateDepths(e.FullQuote);
            }
        }

        void BarTickManager_RefreshTrades(object sender, TradeListEventArgs e)
        {
            if (e.Instrument.Symbol == this.symbol)
            {
                // BeginInvoke posts the reload to the control's UI thread and returns at once, so
                // the trades grid is rebuilt later on that thread rather than inside this handler.
                this.BeginInvoke(new MethodInvoker(delegate()
                {
                    LoadTrades(symbol, e.Trades);
                }));
            }
        }

        void BarTickManager_NewTrade(object sender, TradeEventArgs e)
        {
            if (e.Instrument.Symbol == this.symbol)
            {
                // The trade is appended to whichever TradeTable was bound by the most recent
                // LoadTrades. A replaced table gets no further trades.
                tradetable.AddData(e.Trade);
            }
        }
        #endregion BarTick Events

        /// <summary>
        /// Load Trades to the GridControl
        /// </summary>
        /// <param name="symbol"></param>
        public void LoadTrades(string symbol)
        {
            // Each call makes a fresh TradeTable and binds it through a RealTimeSource, so rows
            // from an earlier symbol are dropped rather than merged.
            this.symbol = symbol;
            tradetable = new TradeTable();

            this.gridTrades.DataSource = new RealTimeSource() { DataSource = tradetable };

            // The view is expected to expose a Time column once the source is bound. It is shown
            // as hours:minutes:seconds with the newest trade on top.
            gridviewTrades.Columns["Time"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridviewTrades.Columns["Time"].DisplayFormat.FormatString = "HH:mm:ss";
            gridviewTrades.Columns["Time"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            // Today's trades come from BarTickManager for this symbol. The header event then
            // retitles the host as "Order Entry : " followed by the symbol.
            tradetable.Load(BarTickManager.GetTradesToday(symbol));

            GridAppearances.SetViewStyle(gridviewTrades);
            FireActionRequestEvent(ControlActions.CHANGEHEADER, "Order Entry : " + symbol);
        }

        /// <summary>
        /// Synchronised: Load trades - Loads trades on the gridview.
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="trades"></param>
        public void LoadTrades(string symbol, List<Trade> trades)
        {
           // Same as the one-argument overload, except the trades come from the caller instead of
           // BarTickManager. This overload also reapplies the depth grid's column setup.
           this. symbol = symbol;
           tradetable = new TradeTable();

            this.gridTrades.DataSource = new RealTimeSource() { DataSource = tradetable };

            gridviewTrades.Columns["Time"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridviewTrades.Columns["Time"].DisplayFormat.FormatString = "HH:mm:ss";
            gridviewTrades.Columns["Time"].SortOrder = DevExpress.Data.ColumnSortOrder.Descending;
            tradetable.Load(trades);

            GridAppearances.SetViewStyle(gridviewTrades);
            // AdjustView works on gridviewDepth columns, so the depth grid must already have its
            // DepthTable bound when this overload runs.
            AdjustView();
            FireActionRequestEvent(ControlActions.CHANGEHEADER, "Order Entry : " + symbol);
        }
        
        public override void UpdateInstrument(Instrument instrument)
        {
            // Order matters here. The symbol is stored first, the trades grid is reloaded, and
            // then a new DepthTable is bound before AdjustView, because AdjustView needs the depth
            // columns to exist.
            this.instrument = instrument;
            this.symbol = instrument.Symbol;
            LoadTrades(instrument.Symbol);

            // The quote is used below without a null check, and LastTrade is read from it. So a
            // full quote with a last trade must exist for the symbol.
            FullQuote fullquote = BarTickManager.GetLatestFullQuote(instrument.Symbol);
            
            depthtable = new DepthTable(this.symbol);
            this.gridDepth.DataSource = new RealTimeSource() { DataSource = depthtable };

            GridAppearances.SetViewStyle(this.gridviewDepth);

            AdjustView();

            // The depth grid, the trade data panel and the company info panel are filled from one
            // quote. Only the company panel also gets the instrument's description.
            UpdateDepths(fullquote);
            tradeDataControl1.UpdateData(fullquote);
            companyTradeInfo1.UpdateData(fullquote, instrument.Description);

            // While qtySet is false, every instrument change resets the three price spinners to
            // the last trade price and the three quantity spinners to DefaultOrderQuantity.
            if (!qtySet)
            {
                this.spinPrice.Value = (decimal)fullquote.LastTrade.Price;
                this.spinQty.Value = (decimal)perFixAppSettings.DefaultOrderQuantity;
                this.spinSSFPrice.Value = (decimal)fullquote.LastTrade.Price;
                this.spinSSFQty.Value = (decimal)perFixAppSettings.DefaultOrderQuantity;
                this.spinCFDPrice.Value = (decimal)fullquote.LastTrade.Price;
                this.spinCFDQty.Value = (decimal)perFixAppSettings.DefaultOrderQuantity;
            }

            if (instrument.Exchange == Exchange.SYVIRIX)
            {
                // Exchange setup runs once, using the first instrument's symbol and last price;
                // later SYVIRIX instruments only select the page.
                if (!syvirixInitialized)
                {
                    InitSyvirix(symbol, fullquote.LastTrade.Price);
                }
                tpSyvirix.Select();
            }
            else if (instrument.Exchange == Exchange.GardeVexCurrencies)
            {
                if (!gardeVexInitialized)
                {
                    InitGardeVex(symbol, fullquote.LastTrade.Price);
                }
                // JBAF instruments are priced to 3 decimals with a 0.001 step; other GardeVex
                // instruments use 4 decimals with a 0.0001 step. Display format and edit mask must
                // match, so a price such as 12.3456 is not cut off while typing.
                if (instrument.Symbol.Contains("JBAF"))
                {
                    this.spinYXOrderPrice.Properties.Increment = 0.001M;
                    this.spinYXOrderPrice.Properties.DisplayFormat.FormatString = "F3";
                    this.spinYXOrderPrice.Properties.Mask.EditMask = "F3";
                }
                else
                {
                    this.spinYXOrderPrice.Properties.Increment = 0.0001M;
                    this.spinYXOrderPrice.Properties.DisplayFormat.FormatString = "F4";
                    this.spinYXOrderPrice.Properties.Mask.EditMask = "F4";
 
                }
                tpGardeVex.Select();
            }
            else if (instrument.Exchange == Exchange.SyvirixAgricultural)
            {
                // This branch only selects the page; no setup call is made for this exchange.
                tpSyvirixAgri.Select();
            }
            else SetInstrument(instrument.Symbol);

        }

        /// <summary>
        /// The watch list is touched only when the symbol is new to the subscription list. If the
        /// symbol is already subscribed, the first watch list is not checked or saved.
        /// </summary>
        private void AddToWatchList(string symbol, string name)
        {
            SubscriptionList subsList = BarTickManager.LoadSubscriptionList();
            if (!subsList.Symbols.Contains(symbol))
            {
                subsList.Symbols.Add(symbol);
                // The whole updated list is resubscribed under this control's ID, not just the new
                // symbol.
                BarTickManager.SubscribeControlSymbols(ID, subsList);

                // Only the first watch list gets the symbol, stored with that list's name, the
                // symbol and the instrument name, and it is saved only when it changed.
                Alvero.Trader.Data.WatchList.Watchlist watchlist = WatchListsManager.GetFirstWatchList();
                if (!InstrumentSymbolsContains(symbol, watchlist.InstrumentSymbols))
                {
                    watchlist.InstrumentSymbols.Add(new Alvero.Trader.Data.WatchList.InstrumentSymbol(watchlist.Name, symbol, name));
                    WatchListsManager.Save(watchlist);
                }
            }
        }

        /// <summary>
        /// A linear scan that compares each entry's Code to the symbol by exact string equality. It
        /// returns true at the first match and false for an empty list.
        /// </summary>
        bool InstrumentSymbolsContains(string symbol, List<Alvero.Trader.Data.WatchList.InstrumentSymbol> list)
        {
            foreach(Alvero.Trader.Data.WatchList.InstrumentSymbol insSymbol in list)
            {
                if (insSymbol.Code == symbol)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// BeginUpdate and EndUpdate wrap the changes so the grid applies them in one pass. The
        /// grid becomes read-only, the Symbol, Position and both source columns are hidden, and the
        /// bid and offer quantities and prices are right-aligned.
        /// </summary>
        void AdjustView()
        {
            gridviewDepth.BeginUpdate();
            gridviewDepth.OptionsBehavior.Editable = false;
            gridviewDepth.Columns["Symbol"].Visible = false;
            gridviewDepth.Columns["Position"].Visible = false;

            gridviewDepth.Columns["Bid Source"].Visible = false;

            gridviewDepth.Columns["Bid Qty"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            gridviewDepth.Columns["Bid"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

            gridviewDepth.Columns["Offer Source"].Visible = false;

            gridviewDepth.Columns["Offer Qty"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            gridviewDepth.Columns["Offer"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;

            gridviewDepth.EndUpdate();
        }

        /// <summary>
        /// Drag and drop events 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderEntryControl_DragEnter(object sender, DragEventArgs e)
        {
            // Cleared first, so a drag carrying no tree-list node leaves dragObject null and the
            // later drop does nothing.
            dragObject = null;
            String[] format = e.Data.GetFormats();

            for (int i = 0; i < format.Length; i++)
            {
                // The format name of a DevExpress TreeListNode is matched. The node's Tag must be
                // a DragObjectClass, or the cast throws.
                if (format[i].Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
                {
                    DragObjectClass obj = (DragObjectClass)((TreeListNode)e.Data.GetData(format[i])).Tag;
                    switch(obj.DragObjectType) 
                    {
                        case DragObjectTypes.Symbol:
                        case DragObjectTypes.QUOTEPAD:
                            // Symbol and QUOTEPAD drags are accepted as copies and remembered for
                            // the drop. Any other type is refused.
                            dragObject = obj;
                            e.Effect = DragDropEffects.Copy;
                            break;
                        default:
                            dragObject = null;
                            e.Effect = DragDropEffects.None;
                            break;
                    }
                    // Only the first tree-list node format is examined.
                    break;
                 }
             }
        }

        private void OrderEntry_DragDrop(object sender, DragEventArgs e)
        {
            if (dragObject != null)
            {
                switch (dragObject.DragObjectType)
                {
                    case DragObjectTypes.Symbol:
                        // A dropped symbol switches this panel to its Instrument, following the
                        // same path as any other instrument change.
                        this.UpdateInstrument((Instrument)dragObject.DragObject);
                        break;
                    default:
                        // QUOTEPAD drops, and anything else accepted at drag-enter, are passed to
                        // the base class drop event instead of being handled here.
                        FireBaseDragDropEvent(dragObject);
                        break;
                }
            }
        }

        private void OrderEntry_DragLeave(object sender, EventArgs e)
        {
            this.dragObject = null;
        }

        /// <summary>
        /// Save the properties of control
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="binaryformatter"></param>
        public override void SavePropertiesToFile(string filename, bool binaryformatter)
        {
             // Each grid's layout goes to its own file, named by replacing ".xbs". For example,
             // "desk.xbs" becomes "desk_oectc.xbs" for trades and "desk_oecdc.xbs" for depth. A
             // name without ".xbs" is left unchanged, so both layouts and the base properties
             // would target that same path.
             gridviewTrades.SaveLayoutToXml(filename.Replace(".xbs", "_oectc.xbs"));
             gridviewDepth.SaveLayoutToXml(filename.Replace(".xbs", "_oecdc.xbs"));
            base.SavePropertiesToFile(filename, binaryformatter);
        }

        /// <summary>
        /// Load the properties from the external file
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="binaryformatter"></param>
        public override void LoadProperties(string filename, bool binaryformatter)
        {
            try
            {
                // If the grid layouts fail to restore, the error is logged and the base properties
                // still load.
                gridviewTrades.RestoreLayoutFromXml(filename.Replace(".xbs", "_oectc.xbs"));
                gridviewDepth.RestoreLayoutFromXml(filename.Replace(".xbs", "_oecdc.xbs"));
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            // Base property errors are also logged by message only and not rethrown, so the caller
            // never sees a load failure.
            try
            {
                base.LoadProperties(filename, binaryformatter);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        private void SetInstrument(string ins)
        {
            // The chained assignment gives all four text boxes the same symbol string.
            tbCPInsBuy.Text = tbVPInsBuy.Text = tbTWIns.Text = tbVWIns.Text = ins;
        }
    }
}
