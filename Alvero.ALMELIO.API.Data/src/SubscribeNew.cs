/*
 * Inherits Subscribe's fields and wire layout without change.
 */
using Alvero.Serialization.Fast;
using Alvero.Trader.Data;

namespace Alvero.ALMELIO.API.Data
{
    public class SubscribeNew : Subscribe
    {
        public SubscribeNew()
        {
        }
    }
}
