/*
 * Gives order duration codes in one byte, with None as the zero default.
 */
using System;

namespace Alvero.GardeVex.Data
{
    [Serializable]
    public enum TimeInForce : byte
    {
        None = 0, Day = 1, TillCancelled = 2, Month = 3,
        FillOrKill = 4
    }
}
