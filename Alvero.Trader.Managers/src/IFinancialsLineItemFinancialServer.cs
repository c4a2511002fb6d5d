/*
 * Declares a store for StatementLineItem records on their own, opened with or without a database
 * name and closed afterwards. It offers add and remove in single and list forms, a single-item
 * update, and loads of all items, of the items for one line id, or of items by an updated
 * DateTime.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface IFinancialsLineItemFinancialServer
    {
        void Open();

        void Open(string database);

        void Close();

        void AddFinancialsLineItem(StatementLineItem financialsLineItem);

        void AddFinancialsLineItems(List<StatementLineItem> financialsLineItems);

        void UpdateFinancialsLineItem(StatementLineItem financialsLineItem);

        void RemoveFinancialsLineItem(StatementLineItem financialsLineItem);

        void RemoveFinancialsLineItems(List<StatementLineItem> financialsLineItems);

        List<StatementLineItem> LoadFinancialsLineItems();

        List<StatementLineItem> LoadFinancialsLineItems(string lineId);

        List<StatementLineItem> LoadFinancialsLineItemsUpdate(DateTime updatedDate);
    }
}
