namespace Alvero.Syvirix.API
{
    /// <summary>
    /// Marks a price message.
    /// </summary>
    public interface IPriceMessage
    {
    }
}
