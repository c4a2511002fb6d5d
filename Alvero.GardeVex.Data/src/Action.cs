/*
 * Lists edit operations; Add and Edit reuse Insert's and Update's values, so they compare equal.
 */
using ProtoBuf;

namespace Alvero.GardeVex.Data
{
    [ProtoContract]
    public enum Action
    {
        File = 0, Insert = 1, Update = 2, Delete = 3, Add = Insert, Edit = Update, Copy = 4
    }
}
