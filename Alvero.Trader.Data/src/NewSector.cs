/*
 * Carries a Sector as an action and leaves its bytes to the Sector; Read creates a new Sector and
 * fills it from the stream.
 */
using System.IO;

namespace Alvero.Trader.Data
{
    public class NewSector : IInstrumentActionData
    {
        private Sector sector;

        public Sector Sector 
        { 
            get { return sector; } 
            set { sector = value; } 
        }

        public void Write(System.IO.BinaryWriter bw)
        {
            sector.Write(bw);
        }

        public void Read(System.IO.BinaryReader br)
        {
            sector = new Sector();
            sector.Read(br);
        }

    } // EoF
}
