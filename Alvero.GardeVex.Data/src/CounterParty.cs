/*
 * Enumerates counterparties, with NONE at zero as the default value.
 */
using System;

namespace Alvero.GardeVex.Data
{
    [Serializable]
    public enum CounterParty
    {
        NONE = 0, ABSA = 1, INV = 2, SBSA = 3, DSHE = 4, MAQ = 5, NED = 6, RMB = 7
    }
}
