/*
 * Declares Spot as an empty class with no members or base type.
 */
namespace Alvero.Syvirix.API
{
    public class Spot
    {
    }
}
