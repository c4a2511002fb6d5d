namespace Alvero.Syvirix.API
{
    /// <summary>
    /// Marks an order, deal or position record, or a file of them.
    /// </summary>
    public interface IOrderMessage
    {
    }
}
