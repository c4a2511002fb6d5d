using System;
using System.Collections.Generic;
using Alvero.Trader.Data;

namespace Alvero.Providers
{
    /// <summary>
    /// A PerFIX execution link: its clients, algo permissions and default order tab, and errors on
    /// order submission.
    /// </summary>
    public interface IPerFIXProvider : IExecutionProvider
    {
        Dictionary<int, List<string>> AlgoPermissions { get; }

        List<PerFixClient> GetClients();
        DefaultOrderTab GetDefaultOrderTab();

        event EventHandler<OrderSubmitErrorEventArgs> OrderSubmitError;
        event EventHandler<OrderSubmitErrorEventArgs> OrderCancelSubmitError;
        event EventHandler<OrderNotificationEventArgs> OrderNotificationReport;
    }

    /// <summary>
    /// A FIX execution link; the order manager only tests for it.
    /// </summary>
    public interface IFIXProvider : IExecutionProvider
    {
    }

    /// <summary>
    /// A Syvirix execution link; the order manager only tests for it.
    /// </summary>
    public interface ISyvirixProvider : IExecutionProvider
    {
    }

    /// <summary>
    /// A provider of company financials; the financials update manager keeps them by id.
    /// </summary>
    public interface IFinancialProvider : IProvider
    {
    }
}
