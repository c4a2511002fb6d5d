/*
 * Keeps an IPv4 TCP connection to a host and port, and splits the incoming byte stream into
 * messages that each start with a 4-byte little-endian length. Connect resets the framing state,
 * connects synchronously and starts an asynchronous receive loop. Each completed read is passed to
 * OnReceive, which carries a partial length prefix or partial payload over to the next read in
 * shared fields. Complete payloads, without their prefix, are raised through DataReceived on the
 * receive thread. Connect, SendData and the send and receive callbacks report exceptions through
 * Error instead of throwing them.
 */
using System;
using Alvero.ALMELIO.API.Data;
using System.Net.Sockets;
using System.Net;
using System.IO;

namespace Alvero.Provider.MarketData
{
    public delegate void ErrorEvent(string error);
    public delegate void StatusChangedEvent(int status);

    public class SocketClient
    {
        /// <summary>
        /// One read returns at most 4096 bytes, so a message can span several reads.
        /// </summary>
        const int packetsize = (1024 * 4);
        private IPEndPoint _ipendpoint;
        private Socket socket;
        private string _key;
        /// <summary>
        /// Collects the payload of a message that spans reads, until _remainingbyte reaches the
        /// end.
        /// </summary>
        private MemoryStream _ms;
        /// <summary>
        /// Holds the fewer than 4 bytes left at the end of a read, too short for a length prefix;
        /// they are put in front of the next read.
        /// </summary>
        private MemoryStream _msrem;
        /// <summary>
        /// Payload bytes of the current message still missing while _newmsg is false.
        /// </summary>
        private int _remainingbyte;
        private int _msglength;
        private string ipaddress;
        private int port;
        private DateTime createdTime;
       
        private string serialNumber;
        IPEndPoint remoteep;

        public DateTime CreatedTime
        {
            get { return createdTime; }
            set { createdTime = value; }
        }
        
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public event EventHandler<ClientMessageEventArgs> DataReceived;
        public event EventHandler<EventArgs> Disconnected;
        public event EventHandler<ErrorEventArgs> Error;
        public event EventHandler<ClientSendReceiveEventArgs> Send;
        public event EventHandler<ClientSendReceiveEventArgs> Received;

        byte[] receivedata = new byte[packetsize];
        /// <summary>
        /// True when the next byte starts a length prefix, false while a payload is being collected
        /// in _ms.
        /// </summary>
        private bool _newmsg = true;
        private bool isauthenticated = false;
        
        public SocketClient(string ip,int port,string key)
        {
            _key = key;
            ipaddress = ip;
            this.port = port;
        }

        public SocketClient()
        {
        }

        public string ServerAddress
        {
            get
            {
                return ipaddress;
            }
            set
            {
                ipaddress = value;
            }
        }

        public int Port
        {
            get
            {
                return port;
            }
            set
            {
                port = value;
            }
        }

        /// <summary>
        /// Connected only reflects the last operation, so a peer that closed quietly is found by
        /// the poll below; any exception also yields false.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                try
                {
                    if (socket == null)
                        return false;
                    bool ok = socket.Connected;
                    if (!ok)
                        return false;
                    // A 1-microsecond read poll that is ready while nothing is available means the
                    // peer has closed the connection.
                    if (socket.Poll(1, SelectMode.SelectRead) && socket.Available == 0)
                        return false;

                }
                catch
                {
                    return false;
                }
                return true;
            }
        }
      
        public void Connect()
        {
            try
            {
                if (IsConnected)
                {
                    Disconnect();
                }
                socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);

                // Clears framing state so partial data from an earlier connection is not joined to
                // the new stream.
                _ms = null;
                _msrem = null;
                _remainingbyte = 0;
                _msglength = 0;
                _newmsg = true;
                receivedata = new byte[packetsize];
                IPAddress address = null;
                try
                {
                    // Falls back to a DNS lookup when the text is not an IP address.
                    address = IPAddress.Parse(ipaddress);
                }
                catch
                {
                    // The socket is IPv4, so the name's first IPv4 address is used.
                    address = Array.Find(Dns.GetHostEntry(ipaddress).AddressList, a => a.AddressFamily == AddressFamily.InterNetwork);
                }
                remoteep = new IPEndPoint(address, port);
                socket.Connect(remoteep);
                _ipendpoint = (IPEndPoint)socket.RemoteEndPoint;
                lock (socket)
                {
                    // Starts the receive loop; ReceiveDelegate re-arms it after each read.
                    socket.BeginReceive(receivedata, 0, packetsize, SocketFlags.None, ReceiveDelegate, null);
                }
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        public bool IsAuthenticated
        {
            get { return isauthenticated; }
            set { isauthenticated = value; }
        }

        void ReceiveDelegate(IAsyncResult ar)
        {
            try
            {
                int buff;
                lock (socket)
                {
                    buff = socket.EndReceive(ar);
                }
                // A read of zero bytes means the peer closed the connection.
                if (buff < 1)
                {
                    OnDisconnected();
                    return;
                }
                // OnReceive treats the array length as the end of the data, so the buffer is
                // trimmed to the bytes actually read.
                Array.Resize(ref receivedata, buff);
                OnReceive(receivedata, 0);
                // The trimmed array is shorter than packetsize, and BeginReceive with that count
                // would fail, so a full-size buffer is made.
                receivedata = new byte[packetsize];
                lock (socket)
                {
                    socket.BeginReceive(receivedata, 0, packetsize, SocketFlags.None, ReceiveDelegate, null);
                }
            }
            catch (Exception ex)
            {
                OnError(ex);
                OnDisconnected();
            }
        }

        /// <summary>
        /// Reads a 16-bit value from bytes 1 and 2 in the platform's byte order.
        /// </summary>
        short FromBytes(byte[] b)
        {
            short val = BitConverter.ToInt16(b, 1);
            return val;
        }

        /// <summary>
        /// Runs inside the receive callback, so DataReceived handlers run before the next read
        /// starts. Example: a 10-byte read holding length 3, three payload bytes and three more
        /// bytes raises one 3-byte message, then recurses at offset 7, where the 3 leftover bytes
        /// go to _msrem.
        /// </summary>
        public void OnReceive(byte[] recvbyte, int offset)
        {
            if (offset >= recvbyte.Length)
            {
                return;
            }
            if (_newmsg)
            {
                if (_msrem != null)
                {
                    _msrem.Write(recvbyte, 0, recvbyte.Length);
                    // The stored prefix bytes come first, so parsing restarts at offset 0 of the
                    // joined array.
                    recvbyte = _msrem.ToArray();
                    _msrem.Close();
                    _msrem = null;
                }
                BinaryReader reader = new BinaryReader(new MemoryStream(recvbyte));
                reader.BaseStream.Position = offset;
                int remlen = recvbyte.Length - offset;
                // The length prefix is incomplete, so the bytes are kept for the next read.
                if (remlen < 4)
                {
                    _newmsg = true;
                    _msrem = new MemoryStream();
                    _msrem.Write(recvbyte, offset, (recvbyte.Length - offset));
                }
                else
                {
                    _msglength = reader.ReadInt32();
                    offset = offset + 4;
                    // Example: length 10 with 6 bytes after the prefix stores those 6 in _ms and
                    // sets _remainingbyte to 4.
                    if (_msglength > (recvbyte.Length - offset))
                    {
                        _newmsg = false;
                        _remainingbyte = _msglength - (recvbyte.Length - offset);
                        _ms = new MemoryStream();
                        _ms.Write(recvbyte, offset, (recvbyte.Length - offset));
                    }
                    else
                    {
                        byte[] buf = new byte[_msglength];
                        Array.Copy(recvbyte, offset, buf, 0, _msglength);
                        OnDataReceived(buf);
                        // Handles any further messages in the same read.
                        OnReceive(recvbyte, (offset + _msglength));
                    }
                }
            }
            else
            {
                // The whole read belongs to the current payload and still does not finish it.
                if (_remainingbyte > recvbyte.Length)
                {
                    _ms.Write(recvbyte, 0, recvbyte.Length);
                    _remainingbyte = _remainingbyte - recvbyte.Length;
                    _newmsg = false;
                }
                else
                {
                    // Example: with 4 bytes missing and a 5-byte read, 4 bytes complete the
                    // message and parsing resumes at offset 4 with 1 byte.
                    _ms.Write(recvbyte, offset, _remainingbyte);
                    byte[] buf = new byte[_msglength];
                    _ms.Seek(0, SeekOrigin.Begin);
                    _ms.Read(buf, 0, _msglength);
                    _ms.Close();
                    OnDataReceived(buf);
                    _newmsg = true;
                    OnReceive(recvbyte, (offset + _remainingbyte));
                }
            }
        }

        /// <summary>
        /// Sending is asynchronous; OnSent reports the byte count through Send once it completes.
        /// </summary>
        public void SendData(byte[] sendData)
        {
            try
            {
                lock (socket)
                {
                    SocketError error;
                    socket.BeginSend(sendData, 0, sendData.Length, SocketFlags.None, out error, OnSent, null);
                    // A failure to start the send is treated as a lost connection.
                    if (error != SocketError.Success)
                    {
                        OnDisconnected();
                    }
                }
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        private void OnSent(IAsyncResult ar)
        {
            try
            {
                int bytesSent;
                lock (socket)
                {
                    bytesSent = socket.EndSend(ar);
                }
                OnSend(bytesSent);
            }
            catch (Exception ex)
            {
                OnError(ex);
            }
        }

        /// <summary>
        /// Exceptions are ignored, so calling this on a closed socket has no visible effect.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                socket.Shutdown(SocketShutdown.Both);
                socket.Close();
            }
            catch (Exception ex)
            {
            }
        }

        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        private void OnSend(int length)
        {
            if (Send != null)
            {
                Send(this, new ClientSendReceiveEventArgs(length));
            }
        }

        private void OnReceived(int length)
        {
            if (Received != null)
            {
                Received(this, new ClientSendReceiveEventArgs(length));
            }
        }

        private void OnError(Exception ex)
        {
            if (Error != null)
            {
                Error(this, new ErrorEventArgs(ex));
            }
        }

        /// <summary>
        /// Closes the socket if it is still open before telling listeners, so handlers see a closed
        /// client.
        /// </summary>
        private void OnDisconnected()
        {
            if (IsConnected)
                Disconnect();
            if (Disconnected != null)
            {
                Disconnected(this, new EventArgs());
            }
        }

        /// <summary>
        /// Receives one payload without its 4-byte length prefix.
        /// </summary>
        private void OnDataReceived(byte[] data)
        {
            if (DataReceived != null)
                DataReceived(this, new ClientMessageEventArgs(data));
        }
    }
   
}
