/*
 * Gives the order side in one byte; Buy is zero, so it is the default.
 */
using System;

namespace Alvero.GardeVex.Data
{
    [Serializable]
    public enum Side : byte
    {
        Buy = 0, Sell = 1
    }
}
