namespace Alvero.Provider.MarketData
{
    /// <summary>
    /// Statuses rise as the session progresses; MDConnection treats any decrease as a broken
    /// connection, so the order matters.
    /// </summary>
    public class MDConstants
    {
        /// <summary>
        /// Disconnected.
        /// </summary>
        public const int MD_STATUS_DISCONNECTED = 1;
        /// <summary>
        /// Trying to connect.
        /// </summary>
        public const int MD_STATUS_CONNECTING = 2;
        /// <summary>
        /// Connected socket with no authorisation.
        /// </summary>
        public const int MD_STATUS_CONNECTED = 3;
        /// <summary>
        /// Connected, logged in, ok to send messages.
        /// </summary>
        public const int MD_STATUS_LOGGED_IN = 4;
    }
}
