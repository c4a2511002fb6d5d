/*
 * A request message carrying one symbol. Write sends only that symbol through Helper.WriteString
 * with width 20, and Read consumes nothing. The constructor presets MessageNumber to
 * RequestDailyTrend, which is not part of the written bytes.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class RequestDailyTrend : IMessage
    {
        private SyvirixMessageNumber messagenumber;
        private string syvirixSymbol;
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

        public RequestDailyTrend()
        {
            messagenumber = SyvirixMessageNumber.RequestDailyTrend;
        }

        public string SyvirixSymbol
        {
            get
            {
                return syvirixSymbol;
            }
            set
            {
                syvirixSymbol = value;
            }
        }


        #region IMessage Members

        public void Read(BinaryReader br)
        {
            
        }

        public void Write(BinaryWriter bw)
        {
            // This single field is the whole body of the message.
            Helper.WriteString(bw, syvirixSymbol, 20);
        }

	
        #endregion
    }
}
