/*
 * Carries an instrument symbol and the sector code it is to get, written as two strings in that
 * order; Read must take them back in the same order, since the strings carry no field names.
 */
using System.IO;

namespace Alvero.Trader.Data
{
    public class UpdateInstrumentSector : IInstrumentActionData
    {
        private string instrumentSymbol;
        private string newSectorCode;

        public string InstrumentSymbol 
        { 
            get { return instrumentSymbol; } 
            set { instrumentSymbol = value; } 
        }

        public string NewSectorCode 
        { 
            get { return newSectorCode; } 
            set { newSectorCode = value; } 
        }

        public void Write(System.IO.BinaryWriter bw)
        {
            bw.Write(instrumentSymbol);
            bw.Write(newSectorCode);
        }

        public void Read(System.IO.BinaryReader br)
        {
            instrumentSymbol = br.ReadString();
            newSectorCode = br.ReadString();
        }

    } // EoF
}
