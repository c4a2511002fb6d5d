namespace Alvero.Providers
{
    /// <summary>
    /// The state of a provider's link, shown on its status-bar button.
    /// </summary>
    public enum ProviderStatus
    {
        Disconnected,
        Connecting,
        Connected,
        Authenticating,
        Authenticated,
        LoggedIn,
        Error,
        Failed,
        Running,
        ConnectedPrice,
        ConnectedTrades
    }
}
