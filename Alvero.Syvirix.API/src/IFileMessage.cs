namespace Alvero.Syvirix.API
{
    /// <summary>
    /// Marks a message of the file download.
    /// </summary>
    public interface IFileMessage
    {
    }
}
