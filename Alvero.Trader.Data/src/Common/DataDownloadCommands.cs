namespace Alvero.Trader.Data.Common
{
    /// <summary>
    /// What to do with a downloaded update after it was installed. Stored as an int.
    /// </summary>
    public enum DataDownloadCommands
    {
        NoAction,
        ReinstallOnStart
    }
}
