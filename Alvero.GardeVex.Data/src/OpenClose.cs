/*
 * Marks a position as opening or closing, with Unknown as the zero default.
 */
using System;

namespace Alvero.GardeVex.Data
{
    [Serializable]
    public enum OpenClose : byte
    {
        Unknown = 0, Open = 1, Close = 2
    }
}
