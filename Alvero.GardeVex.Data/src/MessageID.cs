/*
 * Gives each message kind a one-byte code, from Quote at 0 to Account at 5.
 */
namespace Alvero.GardeVex.Data
{
    public enum MessageID : byte
    {
        Quote = 0, Report = 1, SingleOrder = 2, CancelReplaceOrder = 3, Holding = 4, Account = 5
    }
}
