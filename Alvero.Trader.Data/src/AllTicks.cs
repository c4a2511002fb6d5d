/*
 * An instrument action type without fields, taking part in the IInstrumentActionData Write and
 * Read pair over binary readers and writers.
 */
using System;
using System.IO;

namespace Alvero.Trader.Data
{
    public class AllTicks : IInstrumentActionData
    {
        public void Write(System.IO.BinaryWriter bw)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Read(System.IO.BinaryReader br)
        {
            throw new Exception("The method or operation is not implemented.");
        }

    } // EoF
}
