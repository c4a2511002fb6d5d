using System;

namespace Alvero.Providers
{
    /// <summary>
    /// A provider that sends the futures accounts of its user.
    /// </summary>
    public interface IFuturesAccountProvider : IProvider
    {
        event EventHandler<AccountListEventArgs> NewAccountList;
    }
}
