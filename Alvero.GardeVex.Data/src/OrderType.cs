/*
 * Lists order types in one byte, with Unknown as the zero default value.
 */
using System;

namespace Alvero.GardeVex.Data
{
    [Serializable]
    public enum OrderType : byte
    {
        Unknown = 0, Market = 1, Limit = 2, FillOrKill = 3, TakeOrKill = 4, AllOrNothing = 5, StopLoss = 6, Iceberg = 7, HoldOver = 8, AtClose = 9, Disclosed = 10
    }
}
