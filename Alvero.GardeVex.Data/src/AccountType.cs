/*
 * Defines byte-sized account categories marked for protobuf serialization; Normal is the zero
 * default.
 */
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    [ProtoContract]
    public enum AccountType : byte
    {
        Normal = 0, Staff = 1, Discount = 2
    }
}
