/*
 * Tracks how far an update has progressed; UNKOWN is 0, the default value of an unset field.
 */
namespace Alvero.Trader.Data.Common
{
    public enum UpdateStates {

        UNKOWN,
        COMPLETE,
        INPROGRESS 

    }
}
