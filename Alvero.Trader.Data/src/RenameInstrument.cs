/*
 * Carries an instrument's old name together with its renamed Instrument. The old name is written
 * first as a string and then the Instrument writes itself; Read follows the same order and builds
 * a fresh Instrument.
 */
using System.IO;

namespace Alvero.Trader.Data
{
    public class RenameInstrument : IInstrumentActionData
    {

        private string oldName;
        private Alvero.Trader.Data.Instrument instrument;

        public string OldName 
        { 
            get { return oldName; } 
            set { oldName = value; } 
        }

        public Alvero.Trader.Data.Instrument Instrument 
        { 
            get { return instrument; } 
            set { instrument = value; } 
        }

        public void Write(System.IO.BinaryWriter bw)
        {
            bw.Write(oldName);
            instrument.Write(bw);
        }

        public void Read(System.IO.BinaryReader br)
        {
            oldName = br.ReadString();
            instrument = new Instrument();
            instrument.Read(br);
        }

    } // EoF
}
