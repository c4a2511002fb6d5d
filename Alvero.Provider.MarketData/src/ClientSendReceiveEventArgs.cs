using System;

namespace Alvero.Provider.MarketData
{
	// A class for passing meta data about sended and received byte data
	public class ClientSendReceiveEventArgs : EventArgs
	{
		private int length;

		public int Length
		{
			get { return length; }
			set { length = value; }
		}

		public ClientSendReceiveEventArgs(int length)
		{
			// No range check; zero or negative lengths are stored unchanged.
			this.length = length;
		}
	}
}
