/*
 * Carries a whole Instrument as a listing action; Write and Read hand the stream straight to the
 * Instrument, and Read builds a fresh one first.
 */
using System.IO;

namespace Alvero.Trader.Data
{
    public class NewListing : IInstrumentActionData
    {
        private Alvero.Trader.Data.Instrument instrument;

        public Alvero.Trader.Data.Instrument Instrument 
        { 
            get { return instrument; } 
            set { instrument = value; } 
        }

        public void Write(System.IO.BinaryWriter bw)
        {
            instrument.Write(bw);
        }

        public void Read(System.IO.BinaryReader br)
        {
            instrument = new Instrument();
            instrument.Read(br);
        }

    } // EoF
}
