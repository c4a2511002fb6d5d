/*
 * Declares a store for Financials records and their StatementLineItem entries, used between Open,
 * with or without a database name, and Close. Adds and removes of Financials come in single-item
 * and list forms, and loads return everything or filter by symbol, line id or an updated DateTime.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface IFinancialsFinancialServer
    {
        void Open();

        void Open(string database);

        void Close();


        void AddFinancials(Financials financials);

        void AddFinancials(List<Financials> financials);

        void UpdateFinancials(Financials financials);

        /// <summary>
        /// Line items can be updated and removed through this interface, but adding them is
        /// declared only on IFinancialsLineItemFinancialServer.
        /// </summary>
        void UpdateFinancialsLineItem(StatementLineItem financialsLineItem);

        void RemoveFinancials(Financials financials);

        void RemoveFinancials(List<Financials> financials);

        void RemoveFinancialsLineItem(StatementLineItem financialsLineItem);

        void RemoveFinancialsLineItems(List<StatementLineItem> financialsLineItems);

        void Defragment();

        List<Financials> LoadFinancials();

        List<Financials> LoadFinancials(string symbol);

        List<Financials> LoadFinancialsUpdate(DateTime updatedDate);

        List<StatementLineItem> LoadFinancialsLineItems();

        List<StatementLineItem> LoadFinancialsLineItems(string lineId);

        List<StatementLineItem> LoadFinancialsLineItemsUpdate(DateTime updatedDate);
    }

}
