/*
 * Defines two protobuf-marked byte enums, trigger comparisons and user groups, each with its zero
 * value as default.
 */
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
	[ProtoContract]
    public enum TriggerType : byte
    {
        Equal = 0,
        Above = 1,
        Below = 2,
        /// <summary>
        /// AboveEqual and BelowEqual are the inclusive forms of Above and Below.
        /// </summary>
        AboveEqual = 3,
        BelowEqual = 4
    }

	[ProtoContract]
    public enum UserGroup : byte
    {
        User = 0,
        Dealer = 1,
        Admin = 2
    }
}
