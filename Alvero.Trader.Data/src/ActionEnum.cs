/*
 * Numbers record change actions; New and Add equal Insert, and Reject equals UpdateMessage.
 */
namespace Alvero.Trader.Data
{
    public enum ActionEnum
    {
        None = 0,
        Insert = 1,
        Update = 2,
        Delete = 3,
        UpdateData = 4,
        New = Insert,
        Add = Insert,
        UpdateMessage = 5,
        Reject = UpdateMessage
    }
}
