/*
 * Inbound message carrying one key string: Read fills Key from the stream, and Write sends
 * nothing.
 */
using System.IO;


namespace Alvero.Syvirix.API
{
	public class LogInKey : IMessage
	{
		private SyvirixMessageNumber messagenumber;

        private string key;

        public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }


        public LogInKey()
		{
            messagenumber = SyvirixMessageNumber.LogInKey;
		}

        public string Key { get { return key; } set { key = value; } }
        public void Read(BinaryReader br)
        {
            // BinaryReader.ReadString expects a 7-bit encoded length prefix before the characters.
            key = br.ReadString();
        }

        public void Write(BinaryWriter bw)
        {
        }
    }
}
