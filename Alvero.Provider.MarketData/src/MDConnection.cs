/*
 * Wraps one blocking TCP socket for the market-data link and reports a numeric status from
 * MDConstants. connectDirectly resolves a host name and tries each address in turn, while
 * connectDirectlyIP parses a literal address; both go through connect, which sets the status to
 * connecting and then to connected or disconnected. Receive reads one frame made of a four-byte
 * length followed by that many bytes, and Send writes a whole buffer. PollRead and PollError let a
 * caller check the socket with little or no blocking. The Status setter raises StatusChanged on
 * each change and Error whenever the status drops to a lower value.
 */
using System;

using System.Net;
using System.Net.Sockets;
using Alvero.ALMELIO.API.Data;

namespace Alvero.Provider.MarketData
{
    public class MDConnection
    {
        public event StatusChangedEvent StatusChanged;
        public event ErrorEvent Error;

        private Socket socket = null;

        private int status = MDConstants.MD_STATUS_DISCONNECTED;

        public MDConnection()
        {

        }

        ~MDConnection()
        {
            disconnect();
        }

        public int Status
        {
            get { return status; }
            // Raises StatusChanged only when the value changes, and Error whenever the new value
            // is below the old one, since the statuses rise from disconnected to logged in. For
            // example, connected (3) to disconnected (1) reports a broken connection, and so does
            // a failed attempt going from connecting (2) to disconnected (1). Setting disconnected
            // while already disconnected raises neither.
            set
            {
                int oldstatus = status;
                if (status != value)
                {
                    status = value;
                    OnStatusChanged(status);
                }
                if (oldstatus > value)
                {
                    String error = "The connection has been broken";
                    OnError(error);
                }
            }
        }

        /// <summary>
        /// Both events are raised synchronously on the thread that changed the status or hit the
        /// error.
        /// </summary>
        private void OnError(String error)
        {
            if (Error != null)
            {
                Error(error);
            }
        }

        private void OnStatusChanged(int status)
        {
            if (StatusChanged != null)
            {
                StatusChanged(status);
            }
        }

        /// <summary>
        /// If a socket is already connected, nothing is done and true is returned. A DNS failure is
        /// swallowed and leaves ipHE null, giving false; otherwise the addresses are tried in order
        /// and the first that connects is kept.
        /// </summary>
        public bool connectDirectly(String hostName, int port)
        {
            if ((socket == null || !socket.Connected))
            {
                socket = null;
                IPHostEntry ipHE = null;
                try
                {
                    ipHE = Dns.GetHostEntry(hostName);
                }
                catch (Exception) { }
                if (ipHE != null)
                {
                    foreach (IPAddress ipA in ipHE.AddressList)
                    {
                        IPEndPoint ipe = new IPEndPoint(ipA, port);
                        socket = connect(ipe);
                        if (socket != null && socket.Connected)
                        {
                            break;
                        }
                        socket = null;
                    }
                }
            }
            return socket != null && socket.Connected;
        }

        /// <summary>
        /// Same contract as connectDirectly for a literal address; a string that IPAddress.Parse
        /// rejects gives false without any status change.
        /// </summary>
        public bool connectDirectlyIP(String ipaddress, int port)
        {
            if ((socket == null || !socket.Connected))
            {
                socket = null;
                IPAddress ipAdd = null;
                try
                {
                    ipAdd = IPAddress.Parse(ipaddress);
                }
                catch (Exception) { }
                if (ipAdd != null)
                {
                    IPEndPoint ipe = new IPEndPoint(ipAdd, port);
                    socket = connect(ipe);
                }
            }
            return socket != null && socket.Connected;
        }

        /// <summary>
        /// A refused or unreachable address gives null and puts the status back to disconnected,
        /// so a caller can go on to its next address.
        /// </summary>
        private Socket connect(IPEndPoint ipe)
        {
            Socket result = null;
            if (ipe != null)
            {
                Status = MDConstants.MD_STATUS_CONNECTING;
                // The socket is created for the endpoint's address family, so IPv4 and IPv6
                // endpoints are both handled.
                Socket s = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    s.Connect(ipe);
                }
                catch (SocketException)
                {
                    // Only SocketException is caught; other exception types from Connect reach the
                    // caller.
                    s.Close();
                    Status = MDConstants.MD_STATUS_DISCONNECTED;
                    return null;
                }
                if (s.Connected)
                {
                    // Uses 10 KB buffers each way. The ReceiveTimeout of 1,200,000 ms (20 minutes)
                    // and SendTimeout of 50,000 ms (50 s) bound a single blocking call.
                    s.ReceiveBufferSize = 10240;
                    s.ReceiveTimeout = 1200000;
                    s.SendBufferSize = 10240;
                    s.SendTimeout = 50000;
                    s.Blocking = true;
                    s.DontFragment = true;
                    result = s;
                    Status = MDConstants.MD_STATUS_CONNECTED;
                }
            }
            return result;
        }

        public void disconnect()
        {
            // Errors while shutting down are ignored. The socket is cleared and the status set to
            // disconnected in every case, which raises Error if the previous status was higher.
            if (socket != null && socket.Connected)
            {
                try
                {
                    socket.Shutdown(SocketShutdown.Both);
                    socket.Disconnect(false);
                    socket.Close();
                }
                catch (Exception) { }
            }
            socket = null;
            Status = MDConstants.MD_STATUS_DISCONNECTED;
        }

        public bool PollRead(int wait)
        {
            bool result = false;
            try
            {
                // wait is in microseconds, as Socket.Poll expects; any exception counts as nothing
                // to read.
                result = IsConnected && socket.Poll(wait, SelectMode.SelectRead);
            }
            catch (Exception) { }
            if (!result)
            {
                // The 1 ms sleep on a false result keeps a caller looping on this method from
                // spinning.
                System.Threading.Thread.Sleep(1);
            }
            return result;
        }

        public bool IsConnected
        {
            get { return socket != null && socket.Connected; }
        }

        public bool PollError()
        {
            // Starts as true, so a missing socket or an exception from Poll both report an error;
            // with a live socket it checks the error state without waiting.
            bool result = true;
            try
            {
                result = !IsConnected || socket.Poll(0, SelectMode.SelectError);
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// Loops until exactly length bytes arrive, the socket drops or a receive returns zero
        /// bytes.
        /// </summary>
        private bool Read(ref byte[] buffer, int length)
        {
            int bytesRead = 0;
            int currentBytes = 0;
            while (bytesRead < length && (IsConnected))
            {
                currentBytes = socket.Receive(buffer, bytesRead, length - bytesRead, SocketFlags.None);
                if (currentBytes > 0)
                {
                    bytesRead += currentBytes;
                }
                else
                {
                    break;
                }
            }
            // A partial read returns false, leaving whatever bytes arrived in buffer.
            return bytesRead == length;
        }

        public byte[] Receive()
        {
            // Returns null on any failure.
            byte[] buf = null;
            try
            {
                if (socket != null && socket.Connected)
                {
                    byte[] lenbytes = new byte[4];
                    if (Read(ref lenbytes, 4))
                    {
                        // The length is decoded with BitConverter in the machine's byte order;
                        // only values from 1 to 66,559 lead to a payload read.
                        int len = BitConverter.ToInt32(lenbytes, 0);
                        if (len < 66560 && len > 0)
                        {

                            buf = new byte[len];
                            int offs = 0;
                            bool crcchecked = true;
                            int last = 0;
                            // Once more than four bytes have arrived, each further chunk is
                            // followed by a call to MessageFactory.Validate with the buffer and
                            // the declared length; a false result stops the loop.
                            while (offs < len & crcchecked && (IsConnected))
                            {
                                last = socket.Receive(buf, offs, len - offs, SocketFlags.None);
                                if (last > 0)
                                {
                                    offs += last;
                                    if (offs > 4)
                                    {
                                        crcchecked = MessageFactory.Validate(ref buf, len);
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // A short payload or a failed check discards the frame; the error is
                            // reported only while the socket is still connected.
                            if (offs != len || !crcchecked)
                            {
                                buf = null;
                                if (socket.Connected)
                                {
                                    String error = "Network Error : Error occurred while receiving: probably, connection too slow";
                                    OnError(error);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (socket.Connected)
                        {
                            String error = "Network Error : Error occurred while receiving: probably, connection too slow";
                            OnError(error);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, such as a receive timeout, closes the connection, which lowers
                // the status and raises Error.
                disconnect();
                buf = null;
            }
            return buf;
        }

        /// <summary>
        /// Loops because Socket.Send may accept fewer bytes than requested, and stops early if
        /// PollError reports a problem. Exceptions are swallowed, and the result is true only when
        /// every byte was accepted; for example, 3 of 10 bytes gives false.
        /// </summary>
        public bool Send(byte[] message)
        {
            int num = 0;
            if (socket != null && socket.Connected)
            {
                try
                {
                    do
                    {
                        int acceptedbytes = socket.Send(message, num, message.Length - num, SocketFlags.None);
                        if (acceptedbytes < 0)
                        {
                            break;
                        }
                        num += acceptedbytes;
                    }
                    while (num < message.Length && !PollError());
                }
                catch (Exception)
                {
                }
            }
            return num == message.Length;
        }
    }
}
