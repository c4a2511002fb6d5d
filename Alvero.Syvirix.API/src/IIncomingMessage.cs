namespace Alvero.Syvirix.API
{
    /// <summary>
    /// Marks a message that the exchange takes in: an order, a deal action or a request.
    /// </summary>
    public interface IIncomingMessage
    {
    }
}
