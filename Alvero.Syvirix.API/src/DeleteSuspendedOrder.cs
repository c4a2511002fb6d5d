/*
 * Implements IIncomingMessage with no fields or behaviour of its own.
 */
namespace Alvero.Syvirix.API
{
    public class DeleteSuspendedOrder: IIncomingMessage
    {
        public DeleteSuspendedOrder()
        {
        }

    }
}
