/*
 * Carries the name of an instrument to delist, written and read as a single length-prefixed string
 * in BinaryWriter's string format.
 */
using System.IO;

namespace Alvero.Trader.Data
{
    public class DelistInstrument : IInstrumentActionData
    {
        private string instrumentName;

        public string InstrumentName { get { return instrumentName; } set { instrumentName = value; } }

        public void Write(System.IO.BinaryWriter bw)
        {
            bw.Write(instrumentName);
        }

        public void Read(System.IO.BinaryReader br)
        {
            instrumentName = br.ReadString();
        }

    } // EoF
}
