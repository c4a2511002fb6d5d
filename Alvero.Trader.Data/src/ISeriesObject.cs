/*
 * Series objects can clone themselves, create fresh instances, and read or write themselves in
 * binary form; IDataObject only carries a settable timestamp.
 */
using System;
using System.IO;

namespace Alvero.Trader.Data {
    public interface ISeriesObject : ICloneable
    {
        ISeriesObject NewInstance();

        void ReadFrom(BinaryReader reader);

        void WriteTo(BinaryWriter writer);

        DateTime DateTime { get; }
    }

    public interface IDataObject
    {
        DateTime DateTime { get; set; }
    }
}
