using System;

namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Summary description for Echo.
	/// </summary>
	[Serializable]
	public class Echo
	{
		/// <summary>
		/// Times of one round trip: user send, server receive, server send, user receive.
		/// </summary>
		public DateTime UserSendTime;
		public DateTime ServerReceiveTime;
		public DateTime ServerSendTime;
		public DateTime UserReceiveTime;

		public Echo()
		{
		}
	}
}
