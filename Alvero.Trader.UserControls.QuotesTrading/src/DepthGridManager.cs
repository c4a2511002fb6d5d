namespace Alvero.Trader.UserControls.QuotesTrading
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using DevExpress.Data;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Alvero.Trader.Data;
    using Alvero.Trader.Managers;
    using global::Retlang;

    /// <summary>
    /// Manages the updates of the depths
    /// </summary>
    public class DepthGridManager
    {
        /// <summary>
        /// The view
        /// </summary>
        private GridView view;

        /// <summary> 
        /// The Quote Bus
        /// </summary>
        private IProcessBus quoteBus;

        /// <summary>
        /// The Depths
        /// </summary>
        private Dictionary<string, DepthTable> depths = new Dictionary<string, DepthTable>();

        /// <summary>
        /// The lock object
        /// </summary>
        private object lockobj = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="DepthGridManager"/> class.
        /// </summary>
        /// <param name="vw">The view.</param>
        public DepthGridManager(GridView vw)
        {
            view = vw;
            view.MasterRowCollapsed += view_MasterRowCollapsed;
            view.MasterRowGetRelationCount += view_MasterRowGetRelationCount;
            view.MasterRowEmpty += view_MasterRowEmpty;
            view.MasterRowGetChildList += view_MasterRowGetChildList;
            view.MasterRowGetRelationName += view_MasterRowGetRelationName;
            // The bus is started here and subscribed for the lifetime of the manager.
            quoteBus = BarTickManager.QuoteBusFactory.CreatePooledAndStart();
            quoteBus.Subscribe<FullQuote>(new TopicSelector<string>(MatchQuote), OnQuote);
        }

        #region EventHandlers

        /// <summary>
        /// Matches the quote.
        /// </summary>
        /// <param name="topic">The topic.</param>
        /// <returns>Indication if match found</returns>
        private bool MatchQuote(string topic)
        {
            // This runs as the bus filter. Only symbols whose row is currently expanded, and so
            // have a table, get their quotes through to OnQuote.
            return depths.ContainsKey(topic);
        }

        /// <summary>
        /// This is called on the pooled bus thread. The update is passed to the grid thread and,
        /// like the grid handlers, locks depths before changing the table.
        /// </summary>
        private void OnQuote(IMessageHeader header, FullQuote quote)
        {
            view.GridControl.BeginInvoke(new Action(() =>
            {
                lock (depths)
                {
                    if (depths.ContainsKey(quote.Instrument.Symbol))
                        UpdateDepths(quote, quote.Instrument.Symbol);
                }
            }));
        }

        /// <summary>
        /// Handles the NewQuote event of the BarTickManager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="FullQuoteEventArgs"/> instance containing the event data.</param>
        private void BarTickManager_NewQuote(object sender, Alvero.Providers.FullQuoteEventArgs e)
        {
            // The grid handlers use this same lock on depths. Expand, collapse and quote updates
            // therefore never change the dictionary at the same time within these paths.
            lock (depths)
            {
                if (depths.ContainsKey(e.FullQuote.Instrument.Symbol))
                {
                    try
                    {
                        UpdateDepths(e.FullQuote, e.FullQuote.Instrument.Symbol);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Handles the MasterRowGetRelationCount event of the view control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MasterRowGetRelationCountEventArgs"/> instance containing the event data.</param>
        private void view_MasterRowGetRelationCount(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventArgs e)
        {
            // Each master row has exactly one detail relation, its depth table.
            e.RelationCount = 1;
        }

        /// <summary>
        /// Handles the MasterRowEmpty event of the view control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MasterRowEmptyEventArgs"/> instance containing the event data.</param>
        private void view_MasterRowEmpty(object sender, MasterRowEmptyEventArgs e)
        {
            // int.MinValue is the grid's invalid row handle. Every other row reports itself as
            // having details, even before a table exists for it.
            e.IsEmpty = e.RowHandle == int.MinValue;
        }

        /// <summary>
        /// Handles the MasterRowGetChildList event of the view control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MasterRowGetChildListEventArgs"/> instance containing the event data.</param>
        private void view_MasterRowGetChildList(object sender, MasterRowGetChildListEventArgs e)
        {
            // Rows with the invalid handle get no child list.
            if (e.RowHandle == int.MinValue)
                return;
            RealTimeProxyForObject master = view.GetRow(e.RowHandle) as RealTimeProxyForObject;
            // The symbol is read from the proxy's "Symbol" property. This assumes the row is a
            // RealTimeProxyForObject that has that property.
            string symbol = (string)master.Content.Where(x => x.Key.Name == "Symbol").FirstOrDefault().Value;
            lock (depths)
            {
                // The table is built or refreshed from the latest quote before it is handed to the
                // grid, so a newly expanded row shows current depth without waiting for the next
                // quote.
                UpdateDepths(BarTickManager.GetLatestFullQuote(symbol), symbol);
                if (depths.ContainsKey(symbol))
                {
                    // The grid binds to the table's DefaultView. Later updates to the table show
                    // up in the expanded row through that view.
                    DataView dv = depths[symbol].DefaultView;
                    e.ChildList = dv;
                }
                else
                    return;
            }
        }

        /// <summary>
        /// Handles the MasterRowGetRelationName event of the view control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventArgs"/> instance containing the event data.</param>
        private void view_MasterRowGetRelationName(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventArgs e)
        {
            if (e != null)
            {
                if (e.RowHandle == int.MinValue)
                    e.RelationName = "";
                else
                {
                    RealTimeProxyForObject master = view.GetRow(e.RowHandle) as RealTimeProxyForObject;
                    if (master != null)
                    {
                        string symbol = (string)master.Content.Where(x => x.Key.Name == "Symbol").FirstOrDefault().Value;
                        // The relation is named after the symbol, so each row's detail is
                        // identified by its own instrument.
                        e.RelationName = symbol;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the MasterRowCollapsed event of the view control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CustomMasterRowEventArgs"/> instance containing the event data.</param>
        private void view_MasterRowCollapsed(object sender, CustomMasterRowEventArgs e)
        {
            if (e.RowHandle == int.MinValue) return;
            RealTimeProxyForObject master = view.GetRow(e.RowHandle) as RealTimeProxyForObject;
            string symbol = (string)master.Content.Where(x => x.Key.Name == "Symbol").FirstOrDefault().Value;
            lock (depths)
            {
                if (depths.ContainsKey(symbol))
                {
                    // Dropping the table here also stops MatchQuote from passing this symbol's
                    // quotes on. Expanding the row again rebuilds the table from the latest quote.
                    depths.Remove(symbol);
                }
            }
        }

        #endregion EventHandlers

        #region Methods

        /// <summary>
        /// Updates the depths.
        /// </summary>
        /// <param name="quote">The quote.</param>
        /// <param name="symbol">The symbol.</param>
        private void UpdateDepths(FullQuote quote, string symbol)
        {
            // A null quote, for example when no latest quote exists for the symbol yet, leaves the
            // depth table as it is, and creates none.
            if (quote == null)
                return;
            // An empty order book on both sides creates no table. A row whose instrument has no
            // depth then gets no child list when it is expanded.
            if (quote.OrderBook.BuyBook.Count == 0 && quote.OrderBook.SellBook.Count == 0)
            {
                return;
            }
            // The table for a symbol is created on first use. After that it is reused, so the
            // DataView handed to the grid stays the same object while quotes refresh it.
            if (!depths.ContainsKey(symbol))
            {
                depths.Add(symbol, new DepthTable(symbol));
            }
            try
            {
                depths[symbol].Update(quote);
            }
            catch
            {
                // If the first update throws, the rows are cleared and the table is rebuilt from
                // the same quote. A second failure is swallowed, which leaves the table empty
                // rather than half updated.
                if (depths.ContainsKey(symbol))
                {
                    try
                    {
                        depths[symbol].Rows.Clear();
                        depths[symbol].Update(quote);
                    }
                    catch (Exception) { }
                }
            }
        }


        #endregion Methods
    }
}
