/*
 * Holds order states as single characters cast to bytes, so each status byte is also a printable
 * code; None is the only value at zero.
 */
using System;

namespace Alvero.GardeVex.Data
{
    [Serializable]
    public enum OrderStatus : byte
    {
        None = 0,
        /// <summary>
        /// Values are character codes, not small numbers: New is '0', byte 48, and Filled is '2',
        /// byte 50.
        /// </summary>
        Submitting = (byte)'f',
        Unknown = (byte)'x', Cancelled = (byte)'4', Filled = (byte)'2', Expired = (byte)'C', New = (byte)'0',
        Placed = (byte)'y', PartiallyFilled = (byte)'1', PendingCancel = (byte)'6', PendingNew = (byte)'A',
        /// <summary>
        /// Letter case matters: Trade is 'F', byte 70, while Submitting is 'f', byte 102.
        /// </summary>
        Rejected = (byte)'8', Stopped = (byte)'7', Suspended = (byte)'9', Trade = (byte)'F', DoneForDay = (byte)'3',
        PendingReplace = (byte)'E', Replaced = (byte)'5', Calculated = (byte)'B', Reported = (byte)'Z', Dealt = (byte)'z',
        Error = (byte)'g', SubmittingCancel = (byte)'h'
    }
}
