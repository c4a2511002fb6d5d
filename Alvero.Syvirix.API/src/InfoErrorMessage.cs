/*
 * Holds an information or error message that is filled from a binary stream, with the error
 * number, flag, text and user reference also exposed as plain settable properties.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class InfoErrorMessage : IMessage
    {
        private SyvirixMessageNumber messagenumber;
        private int errornumber;
        private string message;
        private bool infoError;
        /// <summary>
        /// Starts as an empty string rather than null, and Read never sets it, so it keeps this
        /// value unless a caller assigns it.
        /// </summary>
        private string userReference = "";

        public SyvirixMessageNumber MessageNumber
        {
            get { return messagenumber; }
            set { messagenumber = value; }
        }

        public InfoErrorMessage()
        {
            // Each new instance carries the InformationError message number until a caller sets
            // MessageNumber.
            messagenumber = SyvirixMessageNumber.InformationError;
        }

        public int ErrorNumber
        {
            get { return errornumber; }
            set { errornumber = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public bool InfoError
        {
            get { return infoError; }
            set { infoError = value; }
        }

        public string UserReference
        {
            get { return userReference; }
            set { userReference = value; }
        }

        public int MarketShardNumber { get; set; }

        public void Read(BinaryReader br)
        {
            // The fields must be read in this order (error number, flag, text, shard number)
            // because each read advances the stream, so reordering would misalign every later
            // value.
            errornumber = br.ReadInt32();                //4
            infoError = br.ReadBoolean();                //1   
            message = Helper.ReadString(br, 250);     //250
            MarketShardNumber = br.ReadInt32();
        }

        public void Write(BinaryWriter bw)
        {
        }
    }
}
