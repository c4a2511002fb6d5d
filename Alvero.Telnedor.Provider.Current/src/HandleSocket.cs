/*
 * Connect opens a TcpClient and starts a background thread running Receive until the stream ends
 * or fails. Each complete frame raises OnReceived and then OnData on that thread, so a slow
 * handler delays the next frame. Send writes raw bytes under a lock and adds no framing.
 * Disconnect and the receive loop share the tcp field: whichever clears it first closes the socket
 * and raises OnDisconnected, and the other then raises nothing.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Alvero.Telnedor.Provider.Current
{
    /// <summary>
    /// The TCP link to the trading server. Cuts the incoming stream into frames as MessageFactory
    /// writes them (message byte, Int32 length, payload, "#EOF#") and hands each payload on.
    /// </summary>
    public class HandleSocket
    {
        public delegate void RaiseOnData(byte[] data, byte msgnr, int length);
        public delegate void RaiseOnDisconnected();
        public delegate void RaiseOnError(string message);
        public delegate void RaiseOnSend(int length);
        public delegate void RaiseOnReceived(int length);

        public event RaiseOnData OnData;
        public event RaiseOnDisconnected OnDisconnected;
        public event RaiseOnError OnError;
        public event RaiseOnSend OnSend;
        public event RaiseOnReceived OnReceived;

        private static readonly byte[] eof = Encoding.ASCII.GetBytes("#EOF#");
        private string serverAddress;
        private int port;
        private TcpClient tcp;
        private NetworkStream stream;
        private Thread receiveThread;
        private readonly object sendLock = new object();

        public string ServerAddress
        {
            get { return serverAddress; }
            set { serverAddress = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        /// <summary>
        /// Opens the connection and starts the receive loop; throws when the server can't be reached.
        /// </summary>
        public void Connect()
        {
            tcp = new TcpClient();
            // If this throws, no receive thread has started yet.
            tcp.Connect(serverAddress, port);
            stream = tcp.GetStream();
            receiveThread = new Thread(Receive);
            receiveThread.IsBackground = true;
            receiveThread.Start();
        }

        /// <summary>
        /// Closes the connection and raises OnDisconnected once; the receive loop then ends without raising it again.
        /// </summary>
        public void Disconnect()
        {
            // Clearing tcp before the close lets Receive, which holds its own reference, tell this
            // close apart from a lost connection.
            TcpClient t = tcp;
            tcp = null;
            if (t != null)
            {
                t.Close();
                if (OnDisconnected != null)
                {
                    OnDisconnected();
                }
            }
        }

        public void Send(byte[] data)
        {
            lock (sendLock)
            {
                // Before Connect, stream is null, so this throws. OnSend is raised outside the
                // lock.
                stream.Write(data, 0, data.Length);
            }
            if (OnSend != null)
            {
                OnSend(data.Length);
            }
        }

        private void Receive()
        {
            TcpClient own = tcp;
            try
            {
                BinaryReader reader = new BinaryReader(stream);
                while (true)
                {
                    // A 10-byte payload makes a 20-byte frame: one message byte, four length
                    // bytes, the payload and five tail bytes.
                    byte msgnr = reader.ReadByte();
                    int length = reader.ReadInt32();
                    byte[] data = ReadExactly(reader, length);
                    byte[] tail = ReadExactly(reader, eof.Length);
                    // A wrong tail ends the loop and drops the connection, with OnError raised.
                    if (Encoding.ASCII.GetString(tail) != "#EOF#")
                    {
                        throw new IOException("Frame " + msgnr + " does not end with #EOF#");
                    }
                    if (OnReceived != null)
                    {
                        OnReceived(length);
                    }
                    if (OnData != null)
                    {
                        OnData(data, msgnr, length);
                    }
                }
            }
            catch (Exception ex)
            {
                // tcp no longer holds this loop's client, so Disconnect or a later Connect has
                // replaced it; nothing is raised.
                if (tcp != own)
                {
                    return;
                }
                // End of stream is a normal close and raises no error. Other failures raise
                // OnError before OnDisconnected.
                if (!(ex is EndOfStreamException) && OnError != null)
                {
                    OnError(ex.Message);
                }
                tcp = null;
                own.Close();
                if (OnDisconnected != null)
                {
                    OnDisconnected();
                }
            }
        }

        private static byte[] ReadExactly(BinaryReader reader, int count)
        {
            // ReadBytes returns fewer bytes only at end of stream, so a short array means the
            // stream ended mid-frame.
            byte[] data = reader.ReadBytes(count);
            if (data.Length < count)
            {
                throw new EndOfStreamException();
            }
            return data;
        }
    }
}
