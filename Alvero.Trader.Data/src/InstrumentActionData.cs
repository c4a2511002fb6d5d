/*
 * Pairs an instrument action code with its payload and stores both in a binary stream. Write emits
 * the code as a 32-bit integer and then lets the payload write itself. Read takes the code first,
 * creates the payload type that code selects, and then lets that payload read the rest. Both sides
 * depend on this code-then-payload order.
 */
using System.IO;

namespace Alvero.Trader.Data
{
    public class InstrumentActionData
    {
        private InstrumentAction action;
        private IInstrumentActionData data;

        public InstrumentAction Action
        {
            get { return action; }
            set { action = value; }
        }

        public IInstrumentActionData Data
        {
            get { return data; }
            set { data = value; }
        }

        public void Write(BinaryWriter bw)
        {
            /* must be first */
            bw.Write((int) action);
            // Data must be set before writing; the payload's own bytes follow the four-byte code.
            data.Write(bw);
        }

        public void Read(BinaryReader br)
        {
            action = (InstrumentAction) br.ReadInt32();
            // UpdateSector creates a NewSector payload. A code not listed here leaves data as it
            // was, either its previous value or null.
            switch (action)
            {
                case InstrumentAction.AllBars:
                    data = new AllBars();
                    break;

                case InstrumentAction.AllTicks:
                    data = new AllTicks();
                    break;

                case InstrumentAction.Delist:
                    data = new DelistInstrument();
                    break;

                case InstrumentAction.FixBar:
                    data = new FixBar();
                    break;

                case InstrumentAction.FixTick:
                    data = new FixTick();
                    break;

                case InstrumentAction.NewListing:
                    data = new NewListing();
                    break;

                case InstrumentAction.Rename:
                    data = new RenameInstrument();
                    break;

                case InstrumentAction.UpdateInstrumentSector:
                    data = new UpdateInstrumentSector();
                    break;

                case InstrumentAction.UpdateSector:
                    data = new NewSector();
                    break;
            }

            // The payload reads its own fields, so it must consume exactly what its Write produced
            // for the following record to line up.
            data.Read(br);
        }
    }
}
