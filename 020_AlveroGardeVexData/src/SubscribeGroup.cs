using System;

namespace Alvero.GardeVex.Data
{
    [Serializable]
    public enum SubscribeGroup : byte
    {
        /// <summary>
        /// Zero is None, so a default value means no subscription group.
        /// </summary>
        None = 0, Option = 1, Spread = 2, Split = 3, DeltaOption = 4, Future = 5, EquityOption = 6, EquitySpread = 7, EquityDeltaOption = 8, EquityFuture = 9, SpotAgri = 10
    }
}
