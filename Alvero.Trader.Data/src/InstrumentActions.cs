/*
 * Serialises a list of InstrumentActionData as a count followed by each entry, and reads it back
 * in the same order. Read discards the current list and creates one new entry per count, letting
 * each entry read its own bytes, so the stream must come from Write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Alvero.Trader.Data
{
    public class InstrumentActions
    {
        private System.Collections.Generic.List<Alvero.Trader.Data.InstrumentActionData> actions;

        public System.Collections.Generic.List<Alvero.Trader.Data.InstrumentActionData> Actions
        {
            get { return actions; }
            set { actions = value; }
        }

        public void Write(System.IO.BinaryWriter bw)
        {
            bw.Write(actions.Count);
            foreach (InstrumentActionData iad in actions)
                iad.Write(bw);
        }

        public void Read(System.IO.BinaryReader br)
        {
            int count = br.ReadInt32();
            actions = new List<InstrumentActionData>();
            for (int i = 0; i < count; i++)
            {
                InstrumentActionData iad = new InstrumentActionData();
                iad.Read(br);
                actions.Add(iad);
            }
        }

    } // EoF
}
