/*
 * IRequest type with no data; only its type distinguishes it.
 */
namespace Alvero.Syvirix.API
{
    public class RefreshSyvirixFiles : IRequest 
    {
        public RefreshSyvirixFiles()
        {
        }
    }
}
