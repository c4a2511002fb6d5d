/*
 * Gives a named list type for Leg items, with no added members.
 */
using System.Collections.Generic;

namespace Alvero.Trader.Data
{
    public class Legs : List<Leg>
    {
    }
}
