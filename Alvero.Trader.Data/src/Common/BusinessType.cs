namespace Alvero.Trader.Data.Common
{
    /// <summary>
    /// How an update was received; stored as the update's state.
    /// </summary>
    public enum BusinessType
    {
        Realtime = 1
    }
}
