/*
 * Carries an array of Deal objects as one message.
 */
namespace Ralmedex.Telnedor
{
    public class DealFileMessage
    {
        public Deal[] Deals;

    }
}
