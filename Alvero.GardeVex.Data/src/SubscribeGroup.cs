using System;

namespace Alvero.GardeVex.Data
{
    [Serializable]
    public enum SubscribeGroup : byte
    {
        /// <summary>
        /// Zero is None, so a default value means no subscription group.
        /// </summary>
        None = 0, Option = 1, Spread = 2, Split = 3, DeltaOption = 4, Future = 5, EquityOption = 6, EquitySpread = 7, EquityDeltaOption = 8, EquityFuture = 9, SpotAgri = 10,
        // The provider's names: the same groups under other names, and the index and equity groups.
        NONE = None, IndexFutures = Future, IndexOptions = Option, EquityOptions = EquityOption, IndividualFutures = EquityFuture, Index = 11, Equities = 12
    }
}
