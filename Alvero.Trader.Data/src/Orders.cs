/*
 * Declares binary read and write for instrument action data, the algorithm kinds (with CPAIR and
 * VPAIR as short aliases) and a single fee type.
 */
using System.IO;
using System.Xml.Serialization;

namespace Alvero.Trader.Data {
    public interface IInstrumentActionData
    {
        void Write(BinaryWriter bw);

        void Read(BinaryReader br);
    }

    public enum AlgoType
    {
        ConsiderationPair,
        VolumePair,
        VWAP,
        TWAP,
        ABS_PAIR,
        HIDDEN,
        PARTICIPATION,
        STOPLOSS,
        CPAIR = ConsiderationPair,
        VPAIR = VolumePair,
    }

    public enum FeeType
    {
        BookingFee,
    }
}
