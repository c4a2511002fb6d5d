/*
 * Runs a market-data session over an MDConnection on three background threads. One thread polls
 * the socket, reconnects on error and queues each received frame in responses. A second drains
 * responses in order and raises DataReceived, and a third sends queued requests in order, adding a
 * heartbeat after ten idle seconds. Login resets the queues and starts the threads when none are
 * running, then queues the login message; AddRequest queues further messages only while the
 * connection reports logged in. The threads loop while working is true; stopThreads clears it,
 * wakes both wait handles and aborts any thread still running.
 */
using System;
using System.Threading;
using System.Collections;
using System.Net.Sockets;
using Alvero.ALMELIO.API.Data;

namespace Alvero.Provider.MarketData
{
    public class MDClient
    {
        public MDClient()
        {
            // Connection events are forwarded through onStatusChanged and onError, so subscribers
            // of this client see them without holding the connection.
            connection.StatusChanged += new StatusChangedEvent(onStatusChanged);
            connection.Error += new ErrorEvent(onError);
        }
        public event StatusChangedEvent StatusChanged;
        public event ErrorEvent Error;
        /// <summary>
        /// Raised synchronously on the response-serving thread, so a slow handler delays every
        /// later frame.
        /// </summary>
        public event EventHandler<ClientMessageEventArgs> DataReceived;

        private MDConnection connection = new MDConnection();

        private Mutex lastIdMutex = new Mutex();
        /// <summary>
        /// Time of the last successful send of any message, not only heartbeats; serveRequests
        /// measures idle time from it.
        /// </summary>
        private DateTime lastHeartbeat = new DateTime(System.DateTime.Now.Ticks);

        /// <summary>
        /// FIFO queues shared between threads: callers and the heartbeat append to requests,
        /// receiveResponses appends to responses, and the serving threads remove from index 0 only
        /// after handling an item.
        /// </summary>
        private XList<byte[]> requests = new XList<byte[]>();
        private XList<byte[]> responses = new XList<byte[]>();
        /// <summary>
        /// Set on each append so the serving threads wake before their wait timeouts expire.
        /// </summary>
        private AutoResetEvent responseEvent = new AutoResetEvent(false);
        private AutoResetEvent requestEvent = new AutoResetEvent(false);

        private ArrayList dataEntityIndex = ArrayList.Synchronized(new ArrayList(100));

        private Thread receiveResponsesThread;
        private Thread serveResponsesThread;
        private Thread serveRequestsThread;
        /// <summary>
        /// Loop condition for all three worker threads; cleared by stopThreads and Logout.
        /// </summary>
        private bool working = false;

        private bool loggingIn = false;
        private bool loggedIn = false;
        private bool loggingOut = false;
        private bool loggedOut = false;
        private bool reconnecting = false;
        private String username = null;
        private String password = null;
        private String ipaddress = null;
        private int port = 0;
        /// <summary>
        /// The default DateTime is the minimum value, so the ten-second gate in Login is open until
        /// the first attempt.
        /// </summary>
        private DateTime lastLoginAttempt = new DateTime();


        /// <summary>
        /// Each subscriber is started separately with BeginInvoke, because BeginInvoke accepts only
        /// a single-target delegate; the calling thread does not wait for the handlers.
        /// </summary>
        private void onError(String error)
        {
            if (Error != null)
            {
                foreach (ErrorEvent handler in Error.GetInvocationList())
                    handler.BeginInvoke(error, null, null);
            }
        }

        /// <summary>
        /// Uses the same asynchronous fan-out as onError, one call per subscriber for each status
        /// value.
        /// </summary>
        private void onStatusChanged(int status)
        {
            if (StatusChanged != null)
            {
                foreach (StatusChangedEvent handler in StatusChanged.GetInvocationList())
                    handler.BeginInvoke(status, null, null);
            }
        }

        private void OnDataReceived(byte[] data)
        {
            if (DataReceived != null)
            {
                DataReceived(this, new ClientMessageEventArgs(data));
            }
        }

        /// <summary>
        /// The finalizer signals the worker loops to end through stopThreads.
        /// </summary>
        ~MDClient()
        {
            stopThreads();
        }

        private void addActiveRequest(byte[] request)
        {//Commit an active request for serving
            requests.Add(request);
            requestEvent.Set();
        }

        /// <summary>
        /// Suppresses the error during logout. If a login was pending, it clears that state and
        /// resets lastLoginAttempt to the minimum so that Login can run again at once instead of
        /// after ten seconds.
        /// </summary>
        private void connectionError(String error)
        {
            if (!loggingOut) onError(error);
            if (loggingIn)
            {
                loggingIn = false;
                lastLoginAttempt = new DateTime();
            }
        }

        /// <summary>
        /// On a socket error outside logout, the reader drops the socket, reconnects to the stored
        /// address and port, logs in again on success and pauses one second. Otherwise it polls for
        /// 50 microseconds and queues any complete frame that Receive returns.
        /// </summary>
        private void receiveResponses()
        {
            while (working)
            {
                if (connection.PollError() && !loggingOut)
                {
                    connection.disconnect();
                    if (connection.connectDirectlyIP(ipaddress, port))
                    {
                        Login(username, password);
                    }
                    Thread.Sleep(1000);
                }
                else if (connection.PollRead(50))
                {
                    byte[] d = connection.Receive();
                    if (d != null)
                    {
                        responses.Add(d);
                        responseEvent.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Takes frames from the front so they reach DataReceived in arrival order; a frame is
        /// removed only after its handler returns. With the queue empty, it waits up to 100 ms or
        /// until responseEvent is set.
        /// </summary>
        private void serveResponses()
        {
            while (working)
            {
                {
                    byte[] data = (byte[])responses[0];
                    if (data != null)
                    {
                        OnDataReceived(data);
                        responses.RemoveAt(0);
                        data = null;
                    }

                    if (responses.Count == 0)
                    {
                        responseEvent.WaitOne(100, false);
                    }
                }
            }
        }

        /// <summary>
        /// When idle, the sender waits out the rest of the ten seconds. For example, 7,500 ms since
        /// the last send gives a 2,500 ms wait, after which the next pass sees 10,000 ms or more
        /// and queues a heartbeat.
        /// </summary>
        private void serveRequests()
        {
            while (working)
            {
                if (requests.Count == 0)
                {//No requests? than send HeartBeat.
                    // Ticks are 100 ns each, so dividing by 10,000 gives milliseconds.
                    int heartbeattimediff = (int)((System.DateTime.Now.Ticks - lastHeartbeat.Ticks) / 10000);
                    if (heartbeattimediff >= 10000)
                    {
                        addActiveRequest(MessageFactory.GetBuffer(new MessageHearbeat()));
                    }
                    else
                        requestEvent.WaitOne(10000 - heartbeattimediff, false);
                }

                byte[] msg = (byte[])requests[0];
                if (msg != null)
                {
                    // A failed send keeps the message at the front and retries after 300 ms, so
                    // message order is preserved.
                    if (connection.Send(msg))
                    {
                        // Any successful send resets the idle clock, so heartbeats go out only
                        // after ten seconds without traffic.
                        lastHeartbeat = new DateTime(System.DateTime.Now.Ticks);
                        requests.RemoveAt(0);
                    }
                    else
                        Thread.Sleep(300);
                }
            }
        }

        /// <summary>
        /// Does nothing while working is set. Otherwise it waits in 300 ms steps until all previous
        /// worker threads have stopped, so two sets of loops do not share the queues.
        /// </summary>
        private void startThreads()
        {
            if (!working)
            {
                while (isActive())
                {
                    Thread.Sleep(300);
                }
                working = true;
                receiveResponsesThread = new Thread(new ThreadStart(receiveResponses));
                serveResponsesThread = new Thread(new ThreadStart(serveResponses));
                serveRequestsThread = new Thread(new ThreadStart(serveRequests));
                receiveResponsesThread.Priority = ThreadPriority.AboveNormal;
                serveRequestsThread.Priority = ThreadPriority.AboveNormal;
                receiveResponsesThread.Start();
                serveResponsesThread.Start();
                serveRequestsThread.Start();
                // Yields the rest of the time slice so the new threads can begin running.
                Thread.Sleep(0);
            }
        }

        /// <summary>
        /// True while any of the three threads exists and has not reached Stopped; a thread created
        /// but not yet started also counts as active.
        /// </summary>
        private bool isActive()
        {
            return
                ((receiveResponsesThread != null && (receiveResponsesThread.ThreadState != ThreadState.Stopped))
                || (serveRequestsThread != null && (serveRequestsThread.ThreadState != ThreadState.Stopped))
                || (serveResponsesThread != null && (serveResponsesThread.ThreadState != ThreadState.Stopped)));
        }

        /// <summary>
        /// Aborts the thread unless it has already stopped; a ThreadAbortException raised by the
        /// call is caught here.
        /// </summary>
        private void stopThreadSafe(Thread tread)
        {
            try
            {
                if (tread.ThreadState != ThreadState.Stopped)
                    tread.Abort();
            }
            catch (ThreadAbortException)
            {
            }
        }

        /// <summary>
        /// Each round clears working and sets both events so the waiting loops see the flag at
        /// once, then allows 300 ms. After the fifth round, about 1.5 s in, any thread still
        /// running is aborted.
        /// </summary>
        private void stopThreads()
        {
            int tentativei = 0;
            do
            {
                working = false;
                requestEvent.Set();
                responseEvent.Set();
                Thread.Sleep(300);
                if (++tentativei == 5)
                {
                    stopThreadSafe(receiveResponsesThread);
                    stopThreadSafe(serveRequestsThread);
                    stopThreadSafe(serveResponsesThread);
                    break;
                }
            }
            while (isActive());
        }

        public void Login(String username, String password)
        {
            // Ticks are 100 ns each. A call sooner than that after the last attempt, or while
            // loggingIn is set, does nothing, not even storing the credentials.
            if ((System.DateTime.Now.Ticks - lastLoginAttempt.Ticks > 100000000) /*10 seconds*/ && !loggingIn)
            {
                this.username = username;
                this.password = password;
                // With no threads running this is a fresh session, so flags, both queues and
                // dataEntityIndex are reset before the threads start. Otherwise the threads keep
                // running and only reconnecting is marked.
                if (!isActive())
                {
                    lastLoginAttempt = System.DateTime.Now;
                    reconnecting = false;
                    loggingOut = false;
                    loggingIn = true;
                    loggedIn = false;
                    responses.Clear();
                    requests.Clear();
                    dataEntityIndex.Clear();
                    startThreads();
                }
                else
                {
                    reconnecting = true;
                }
                // The login message is queued in both cases, so serveRequests sends it ahead of
                // anything added later.
                Login login = new Login();
                login.SerialNumber = username;
                login.Key = password;

                addActiveRequest(MessageFactory.GetBuffer(login));
            }
        }

        /// <summary>
        /// When logged in, queues a logout and waits up to ten one-second rounds for loggedOut. In
        /// every case it then clears working, closes the socket, stops the threads and clears the
        /// stored credentials.
        /// </summary>
        public void Logout()
        {
            if (connection.Status == MDConstants.MD_STATUS_LOGGED_IN)
            {
                loggedOut = false;
                loggingOut = true;
                {
                    MessageLogout logout = new MessageLogout();
                    addActiveRequest(MessageFactory.GetBuffer(logout));

                    int tentativei = 0;
                    while (!loggedOut && tentativei++ < 10)
                    {
                        Thread.Sleep(1000);
                    }
                }
            }
            working = false;
            connection.disconnect();
            stopThreads();
            username = null;
            password = null;
            // Resetting to the minimum lets the next Login run without the ten-second wait.
            lastLoginAttempt = new DateTime();
            loggingIn = false;
        }

        public bool IsLoggedIn
        {
            get { return connection.Status == MDConstants.MD_STATUS_LOGGED_IN; }
        }

        public int Status
        {
            get { return connection.Status; }
        }

        /// <summary>
        /// Requests made while not logged in are dropped, not held for later.
        /// </summary>
        public void AddRequest(byte[] request)
        {
            if (connection.Status == MDConstants.MD_STATUS_LOGGED_IN)
                addActiveRequest(request);
            else
                request = null;

        }
    }
}
