/*
 * The base contract for every server link. Credentials, address and port are settable, and Init,
 * Connect and Disconnect drive the link. Progress comes back through events rather than return
 * values: Connected, LoggedIn, Initialized, Disconnected and StatusChanged, with Error, Info and
 * ShowMessage carrying numbered messages.
 */
using System;

namespace Alvero.Providers
{
    /// <summary>
    /// A link to a server that the provider manager stores, connects and watches.
    /// </summary>
    public interface IProvider
    {
        /// <summary>
        /// A byte, so a provider's Id can be one of the ProviderIDs values.
        /// </summary>
        byte Id { get; }
        string Name { get; }
        string Title { get; }
        string Version { get; }
        string ShortName { get; }
        string UserName { get; set; }
        string Password { get; set; }
        string ServerAddress { get; set; }
        int Port { get; set; }
        ProviderStatus Status { get; }
        bool IsConnected { get; }
        bool IsAuthenticated { get; }
        bool AutoConnect { get; set; }
        bool NeedsLogin { get; set; }
        bool CanChangePassword { get; }

        void Init();
        void Connect();
        void Disconnect();
        /// <summary>
        /// Returns nothing; acceptance by the server is reported through PasswordChanged, whose
        /// args carry the new password so that a stored one can be updated.
        /// </summary>
        void ChangePassword(string username, string oldpassword, string newpassword);

        event EventHandler<EventArgs> Connected;
        event EventHandler<EventArgs> LoggedIn;
        event EventHandler<EventArgs> Initialized;
        event EventHandler<EventArgs> Disconnected;
        event EventHandler<ProviderInfoErrorEventArgs> Error;
        event EventHandler<ProviderInfoErrorEventArgs> Info;
        event EventHandler<ProviderInfoErrorEventArgs> ShowMessage;
        event EventHandler<StatusChangedEventArgs> StatusChanged;
        event EventHandler<PasswordChangedEventArgs> PasswordChanged;
    }
}
