/*
 * Carries the socket of a newly connected client to event handlers; the constructor and the
 * settable Client property share one field.
 */
using System;
using System.Net.Sockets;
namespace Alvero.Provider.MarketData
{
    public class ClientConnectedEventArgs : EventArgs
    {
        private Socket client;

        public Socket Client
        {
            get { return client; }
            set { client = value; }
        }
        public ClientConnectedEventArgs(System.Net.Sockets.Socket client)
        {
            this.client = client;
        }
    }
}
