/*
 * Declares an empty class; instances carry no data beyond their type.
 */
namespace Ralmedex.Telnedor
{
    public class RequestDeals
    {
    }
}
