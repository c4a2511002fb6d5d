/*
 * Declares ResubmitBid, an InsertOrder also marked IIncomingMessage, adding no members.
 */
namespace Alvero.Syvirix.API
{
    public class ResubmitBid : InsertOrder, IIncomingMessage
    {
    }
}
