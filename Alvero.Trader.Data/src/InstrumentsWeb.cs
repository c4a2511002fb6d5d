using System;
using System.Collections.Generic;
using System.IO;

namespace Alvero.Trader.Data
{
    public class InstrumentsWeb
    {
        private System.Collections.Generic.List<Alvero.Trader.Data.Instrument> instruments;

        /// <summary>
        /// Creates the list on first access, so Read can add to it even when nothing has been set.
        /// </summary>
        public System.Collections.Generic.List<Alvero.Trader.Data.Instrument> Instruments
        {
            get
            {
                if (instruments == null)
                    instruments = new List<Alvero.Trader.Data.Instrument>();

                return instruments;
            }
            set { instruments = value; }
        }

        /// <summary>
        /// Writes the count first and then each instrument, the same order Read expects; a list
        /// that was never created is written as empty.
        /// </summary>
        public void Write(System.IO.BinaryWriter bw)
        {
            bw.Write(Instruments.Count);
            foreach (Instrument i in instruments)
                i.Write(bw);
        }

        /// <summary>
        /// Appends to any instruments already held rather than replacing them.
        /// </summary>
        public void Read(System.IO.BinaryReader br)
        {
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                Instrument ins = new Instrument();
                ins.Read(br);
                Instruments.Add(ins);
            }
        }

    } // EoF
}
