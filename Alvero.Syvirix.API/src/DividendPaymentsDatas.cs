/*
 * Reads consecutive dividend payment records until the stream ends and stores each one in the
 * FileMessage under its Sequence.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class DividendPaymentsDatas : FileMessage
    {

        public DividendPaymentsDatas()
        {
            MessageNumber = SyvirixMessageNumber.File;
        }

        public override void Read(BinaryReader br)
        {
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                DividendPaymentsData data = new DividendPaymentsData();
                data.Read(br);
                Add(data.Sequence, data);
            }
        }

        public override void Write(BinaryWriter bw)
        {
        }
    }
}
