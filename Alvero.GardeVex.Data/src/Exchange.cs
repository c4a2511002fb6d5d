/*
 * Lists exchanges and venues in one byte; Unknown is zero, so an unset field reads as Unknown.
 */
using System;

namespace Alvero.GardeVex.Data
{
    [Serializable]
    public enum Exchange : byte
    {
        Unknown = 0, EDM = 1, APD = 2, GARDEVEX = 3, CURRENCYSPOT = 4, YIELDXFIX = 5, EDMFIX = 6, ALMELIO = 7, CFD = 8,
        DirectFutures = 9
    }
}
