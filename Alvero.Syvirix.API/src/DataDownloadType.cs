namespace Alvero.Syvirix.API
{
    /// <summary>
    /// The kind of data a file download carries.
    /// </summary>
    public enum DataDownloadType
    {
    }
}
