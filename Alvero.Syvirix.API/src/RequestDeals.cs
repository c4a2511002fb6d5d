/*
 * Parameterless IRequest type carrying no data beyond its own type.
 */
namespace Alvero.Syvirix.API
{
    public class RequestDeals : IRequest
    {
        public RequestDeals()
        {
        }
    }
}
