namespace Alvero.Syvirix.API
{
    /// <summary>
    /// Marks a request for files or a bundle sent in answer to one.
    /// </summary>
    public interface IRequest
    {
    }
}
