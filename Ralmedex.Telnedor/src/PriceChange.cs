/*
 * Pairs an ID with an array of field indexes and an untyped value list.
 */
using System;
using System.Collections;

namespace Ralmedex.Telnedor
{
    [Serializable()]
    public class PriceChange
    {

        public short ID;
        public byte[] FieldIndexes;
        public ArrayList FieldValues;

    }
}
