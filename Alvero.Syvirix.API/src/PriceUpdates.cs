/*
 * Collects PriceUpdate records from one stream and stamps each with a shared counter value. Each
 * Read call raises MilliSeconds by one, wraps it to 0 at 250, then reads PriceUpdate records until
 * the stream ends. Write emits nothing.
 */
using System.Collections.Generic;
using System.IO;

namespace Alvero.Syvirix.API
{
    public class PriceUpdates : List<PriceUpdate>, IMessage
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
        private byte milliSeconds = 0;
        
        public PriceUpdates()
        {
            messagenumber = SyvirixMessageNumber.PriceUpdate;
        }

        public byte MilliSeconds
        {
            get
            {
                return milliSeconds;
            }
            set
            {
                milliSeconds = value;
            }
        }


        #region IMessage Members


        public void Read(BinaryReader br)
        {
            // Example: from the initial 0, the first Read stamps 1. The 250th Read reaches 250 and
            // stamps 0, so values stay in 0 to 249.
            milliSeconds++;
            if (milliSeconds >= 250)
            {
                milliSeconds = 0;
            }
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                PriceUpdate pu = new PriceUpdate();
                pu.MilliSeconds = milliSeconds;
                pu.Read(br);
                this.Add(pu);
            }
        }

        public void Write(BinaryWriter bw)
        {
        }
	
        #endregion
    }
}
