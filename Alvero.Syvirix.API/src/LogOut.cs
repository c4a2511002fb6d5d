using System.IO;


namespace Alvero.Syvirix.API
{
	/// <summary>
	/// Carries no payload; the message number alone signals logout.
	/// </summary>
	public class LogOut : IMessage
	{
		private SyvirixMessageNumber messagenumber;

        public SyvirixMessageNumber MessageNumber { get { return messagenumber; } set { messagenumber = value; } }

        
        public LogOut()
		{
            messagenumber = SyvirixMessageNumber.LogOut;
        }

		public void Write(BinaryWriter bw)
		{
		}

		public void Read(BinaryReader br)
		{
			// Empty block, not expecting any structured message from syvirix server
		}
	}
}
