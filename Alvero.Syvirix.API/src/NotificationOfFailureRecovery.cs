/*
 * Carries a market failure or recovery notice. Read takes three 32-bit integers: the notice
 * identifier, the market number cast to the MarketNumber enum, and the shard number. Message turns
 * the first two into readable text. Write emits nothing.
 */
using System.Linq;
using System.Text;
using System.IO;

namespace Alvero.Syvirix.API
{
    public class NotificationOfFailureRecovery : IMessage
    {
        private SyvirixMessageNumber messagenumber;

        private int failureNoticeIdentifier;
        private MarketNumber marketNumber;
        private int marketShardNumber;

        public SyvirixMessageNumber MessageNumber
        {
            get { return messagenumber; }
            set { messagenumber = value; }
        }


        public NotificationOfFailureRecovery()
        {
            messagenumber = SyvirixMessageNumber.NotificationOfFailureRecovery;
        }

       

       

        public int FailureNoticeIdentifier
        {
            get { return failureNoticeIdentifier; }
            set { failureNoticeIdentifier = value; }
        }

        public MarketNumber MarketNumber
        {
            get { return marketNumber; }
            set { marketNumber = value; }
        }

        public int MarketShardNumber
        {
            get { return marketShardNumber; }
            set { marketShardNumber = value; }
        }

        public string Message
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("The Syvirix " + marketNumber.ToString() + " market has ");
                // Only identifier 1 means failure; any other value, including 0 or 2, produces the
                // recovery text. For example, identifier 1 gives "The Syvirix <market> market has
                // failed!".
                if (failureNoticeIdentifier == 1)
                {
                    sb.Append("failed!");
                }
                else
                {
                    sb.Append("been recovered, normal operations will resume shortly");
                }
                return sb.ToString();
            }
        }

        #region IMessage Members

        public void Read(BinaryReader br)
        {
            failureNoticeIdentifier = br.ReadInt32();
            // The cast does no range check, so a number with no enum member is kept as is and
            // ToString prints it as a plain number.
            marketNumber = (MarketNumber)br.ReadInt32();
            marketShardNumber = br.ReadInt32();
        }

        public void Write(BinaryWriter bw)
        {

        }

        #endregion 
    }
}
