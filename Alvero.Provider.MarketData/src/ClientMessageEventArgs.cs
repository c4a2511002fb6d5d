using System;

namespace Alvero.Provider.MarketData
{
	// A class for providing recieved byte data
	public class ClientMessageEventArgs : EventArgs
	{
		private byte[] data;

		public byte[] Data
		{
			get { return data; }
			set { data = value; }
		}

		public ClientMessageEventArgs (byte[] data)
		{
			// Keeps the caller's array itself, not a copy; null is accepted.
			this.data = data;
		}
	}
}
