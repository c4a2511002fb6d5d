namespace Alvero.Syvirix.API
{
    /// <summary>
    /// Marks a trade message.
    /// </summary>
    public interface ITradeMessage
    {
    }
}
