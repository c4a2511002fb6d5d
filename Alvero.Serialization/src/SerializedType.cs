namespace Alvero.Serialization.Fast
{
    /// <summary>
    /// The type-code byte written ahead of a string. Change detection (ObjectComparer) compares
    /// serialized bytes and reads these codes, so their values must not change.
    /// </summary>
    internal enum SerializedType : byte
    {
        NullType = 0,
        StringType = 1,
        EmptyStringType = 13
    }
}
