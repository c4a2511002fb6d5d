/*
 * A ReportOnlyDeal with its own MessageNumber, preset to PositionRollForward. Read and Write pass
 * straight to the ReportOnlyDeal versions, so its bytes use the base layout unchanged.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class PositionRollForward : ReportOnlyDeal, IMessage, IIncomingMessage
    {
        private SyvirixMessageNumber messagenumber;

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return messagenumber;
            }
            set
            {
                messagenumber = value;
            }
        }

        public PositionRollForward()
        {
            this.messagenumber = SyvirixMessageNumber.PositionRollForward;
        }

        #region IMessage Members

        public void Read(BinaryReader br)
        {
            base.Read(br);
        }

        public void Write(BinaryWriter bw)
        {
            base.Write(bw);
        }

        #endregion
    }
}
