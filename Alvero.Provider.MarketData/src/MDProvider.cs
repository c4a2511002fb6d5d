/*
 * Connects to a market data server through a SocketClient, logs in, and turns the decoded messages
 * it receives into typed events for quotes, trades, uncrossing prices, trade lists and SENS items.
 * Connect creates the client on first use through Init and sends a Login. The LoginReply, handled
 * in client_DataReceived, then starts two background threads: a heartbeat sender and a reconnect
 * watchdog. Both threads compare the current time against lastmsgtime, which every received
 * message refreshes, to decide whether the link has gone silent. The status field is shared state:
 * OnStatusChanged writes it, and the heartbeat loop runs only while it stays LoggedIn.
 */
using System;
using Alvero.Providers;
using System.Collections.Generic;
using Alvero.Trader.Data;
using System.Drawing.Design;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace Alvero.Provider.MarketData
{
    /// <summary>
    /// One socket connection serves both the market data and the SENS interfaces. ServerAddress and
    /// Port are read on every Connect, and the heartbeat intervals on every pass of the heartbeat
    /// loop, so they can be changed between connections.
    /// </summary>
    public class MDProvider : IMarketDataProvider, IProvider, ISENSProvider
    {
        [FieldTransient]
        SocketClient client;
        [FieldTransient]
        private string username = string.Empty;
        private string password = string.Empty;
        /// <summary>
        /// Local time of the last decoded message of any type. The heartbeat and reconnect threads
        /// measure silence from this value.
        /// </summary>
        [FieldTransient]
        private DateTime lastmsgtime;
        /// <summary>
        /// Seconds between heartbeat sends. Init replaces 0 with 20.
        /// </summary>
        int heartBeatInterval = 20;
        /// <summary>
        /// Seconds of silence, measured from lastmsgtime, after which the heartbeat thread closes
        /// the socket. Init replaces 0 with 60.
        /// </summary>
        int heartBeatDisconnectInterval = 60;
        [FieldTransient]
        Thread thdReconnect;
        /// <summary>
        /// Loop flag for the reconnect thread. Disconnect clears it, which is why the reconnect
        /// thread sets it back after its own Disconnect calls.
        /// </summary>
        [FieldTransient]
        bool okreconnect;
        private bool autoconnect = false;
        private bool autoreconnect = true;
        /// <summary>
        /// One-shot flag. When it is set, OnError drops the next error and clears the flag.
        /// Disconnect sets it, so the first error reported after a deliberate disconnect is
        /// dropped.
        /// </summary>
        private bool ignoreError = false;
        [FieldTransient]
        private bool isauthenticated = false;

        [FieldTransient]
        ProviderStatus status;

        public MDProvider()
        {
        }

        public void Init()
        {
            // The client is built with the address and port known at this moment. Connect copies
            // the current values into it again before each attempt, so later changes to
            // ServerAddress or Port still take effect.
            client = new SocketClient(serveraddress, port, "Hello");
            client.DataReceived += new EventHandler<ClientMessageEventArgs>(client_DataReceived);
            client.Error += new EventHandler<ErrorEventArgs>(client_Error);
            client.Received += new EventHandler<ClientSendReceiveEventArgs>(client_Received);
            client.Send += new EventHandler<ClientSendReceiveEventArgs>(client_Send);
            client.Disconnected += new EventHandler<EventArgs>(client_Disconnected);

            // A zero interval would make the heartbeat loop sleep for no time at all, or
            // disconnect on its first pass. So zero falls back to the default for each setting.
            if (heartBeatInterval == 0)
            {
                heartBeatInterval = 20;
            }
            if(heartBeatDisconnectInterval==0)
            {
                heartBeatDisconnectInterval = 60;
            }
        }

        #region IProvider Members
        public event EventHandler<MarketDataSnapshotEventArgs> MarketDataSnapshot;

        public event EventHandler<MarketDataEventArgs> NewMarketData;

        public event EventHandler<TradeEventArgs> NewTrade;

        public event EventHandler<UncrossingPriceEventArgs> NewUncrossingPrice;

        public event EventHandler<TradeListEventArgs> NewTradeList;

        public event EventHandler<BarEventArgs> NewBar;

        public event EventHandler<DailyEventArgs> NewEndOfDay;

        public event EventHandler<QuoteEventArgs> NewQuote;

        public event EventHandler<OrderBookEventArgs> NewOrderBook;

        public event EventHandler<FullQuoteEventArgs> NewFullQuote;

        public event EventHandler<FullQuoteSnapshotEventArgs> NewFullQuoteSnapshot;

        /// <summary>
        /// Sends a subscription change on a session that is already open. When the socket is not
        /// connected, the request is dropped without any error or event.
        /// </summary>
        public void SendSubscribeRequest(SubscribeRequest request)
        {
            ALMELIO.API.Data.Subscribe subscribeMessage = new ALMELIO.API.Data.Subscribe();
            subscribeMessage.Subscriptions = request.Subscriptions;
            subscribeMessage.SerialNumber = username;
            if (client.IsConnected)
            {
                client.SendData(ALMELIO.API.Data.MessageFactory.GetBuffer(subscribeMessage));
            }
        }
        /// <summary>
        /// Used for the first subscription of a session. The subscriptions travel inside a Logon
        /// message, and the request's HighestSENSNumber is sent as LastSENSNumber.
        /// </summary>
        public void SendSubscribeRequestOnLogon(SubscribeRequest request)
        {
            SendLogon(request.Subscriptions, request.HighestSENSNumber);
        }

        private void SendLogon(List<SubscriptionInstrument> subscriptions, int lastsens)
        {
           ALMELIO.API.Data.Logon subscribeMessage = new ALMELIO.API.Data.Logon(username);
            subscribeMessage.Subscriptions = subscriptions;
            subscribeMessage.LastSENSNumber = lastsens;
            if (client.IsConnected)
            {
                client.SendData(ALMELIO.API.Data.MessageFactory.GetBuffer(subscribeMessage));
            }
        }
		public void SendUnsubscribeRequest(SubscribeRequest request)
		{
		  throw new Exception("The method or operation is not implemented.");
		}
        public event EventHandler<EventArgs> Connected;

        public event EventHandler<EventArgs> LoggedIn;

        public event EventHandler<EventArgs> Disconnected;

        public event EventHandler<ProviderInfoErrorEventArgs> Error;

        public event EventHandler<ProviderInfoErrorEventArgs> Info;

        public event EventHandler<StatusChangedEventArgs> StatusChanged;


        /// <summary>
        /// Does nothing while the socket is already connected. Otherwise the status moves to
        /// Connecting, and then to Connected or Disconnected depending on the socket state after
        /// client.Connect returns.
        /// </summary>
        public void Connect()

        {
            // Init runs lazily here, so the client and its event wiring are created once per
            // provider instance.
            if (client == null)
            {
                Init();
            }
            if (!client.IsConnected)
            {
                client.ServerAddress = serveraddress;
                client.Port = port;
                OnStatusChanged(ProviderStatus.Connecting);
                // Success is judged by reading IsConnected right after this call, not by any
                // return value.
                client.Connect();
                try
                {
                    if (client.IsConnected)
                    {
                        OnConnected();
                        OnStatusChanged(ProviderStatus.Connected);
                        // The login reply is not awaited here. It arrives later in
                        // client_DataReceived, which moves the status to LoggedIn and starts the
                        // heartbeat and reconnect threads.
                        ALMELIO.API.Data.Login loginMessage = new ALMELIO.API.Data.Login();
                        loginMessage.SerialNumber = username;
                        loginMessage.Key = username;
                        client.SendData(Alvero.ALMELIO.API.Data.MessageFactory.GetBuffer(loginMessage));
                    }
                    else
                    {
                        OnStatusChanged(ProviderStatus.Disconnected);
                    }
                }
                catch (Exception ex)
                {
                    // Code 100 marks socket-level failures, here and in client_Error.
                    OnError(100, ex.Message + " " + ex.StackTrace);
                }
            }
        }
        /// <summary>
        /// Called when the client reports that the socket closed. It clears authentication, so
        /// IsAuthenticated stays false until the next LoginOK. The status change also ends the
        /// heartbeat loop when that thread next wakes.
        /// </summary>
        void client_Disconnected(object sender, EventArgs e)
        {
            isauthenticated = false;
            OnStatusChanged(ProviderStatus.Disconnected);
            OnDisconnected();
        }
        void client_Send(object sender, ClientSendReceiveEventArgs e)
        {
        }

        void client_Received(object sender, ClientSendReceiveEventArgs e)
        {
        }
        void client_Error(object sender, ErrorEventArgs e)
        {
            OnError(100, e.Ex.Message);
        }

        /// <summary>
        /// Decodes each received buffer and dispatches it by message type. The checks are separate
        /// if statements rather than else-if, so each message passes through all of them.
        /// lastmsgtime is set before dispatch, so every message, including replies, counts as
        /// activity for the heartbeat and reconnect threads.
        /// </summary>
        void client_DataReceived(object sender, ClientMessageEventArgs e)
        {
            byte[] msg = e.Data;
            ALMELIO.API.Data.IMessage message = ALMELIO.API.Data.MessageFactory.GetMessage(msg);
            lastmsgtime = DateTime.Now;
            if (message is ALMELIO.API.Data.LoginReply)
            {
                ALMELIO.API.Data.LoginReply lr = message as ALMELIO.API.Data.LoginReply;
                // Order on LoginOK: LoggedIn handlers run before isauthenticated is set, so
                // IsAuthenticated still reads false inside them. The status must already be
                // LoggedIn when the heartbeat thread starts, or its loop condition fails and it
                // exits at once.
                if (lr.LoginStatus == Alvero.ALMELIO.API.Data.LoginStatus.LoginOK)
                {
                    OnLoggedIn();
                    isauthenticated = true;
                    OnStatusChanged(ProviderStatus.LoggedIn);
                    StartHeartbeatThread();
                    StartReconnectThread();
                }
                else
                {
                    // A rejected login closes the socket and reports Disconnected. No threads are
                    // started.
                    isauthenticated = false;
                    client.Disconnect();
                    OnDisconnected();
                    OnStatusChanged(ProviderStatus.Disconnected);
                }
            }
            if (message is ALMELIO.API.Data.FullQuoteMessage)
            {
                ALMELIO.API.Data.FullQuoteMessage fqm = message as ALMELIO.API.Data.FullQuoteMessage;
                // Each full quote is stamped with this provider's Title and Id (always 0) before
                // handlers see it.
                fqm.Quote.ProviderName = Title;
                fqm.Quote.ProviderId = Id;
                fqm.Quote.Exchange = Exchange.ALMELIO;
                OnNewFullQuote(fqm.Quote);
            }
            if (message is ALMELIO.API.Data.TradeMessage)
            {
                ALMELIO.API.Data.TradeMessage tm = message as ALMELIO.API.Data.TradeMessage;
                // Trade messages carry only a symbol, so handlers get a new Instrument with
                // nothing but Symbol set. The same applies to uncrossing prices and trade lists
                // below.
                Instrument i = new Instrument();

                i.Symbol = tm.Symbol;
                OnNewTrade(tm.Trade, i);
            }
            if (message is ALMELIO.API.Data.UncrossingPriceMessage)
            {
                ALMELIO.API.Data.UncrossingPriceMessage um = message as ALMELIO.API.Data.UncrossingPriceMessage;
                Instrument i = new Instrument();

                i.Symbol = um.Uncrossing.Symbol;
                OnNewUncrossingPrice(um.Uncrossing, i);
            }
            if (message is ALMELIO.API.Data.SubscribeReply)
            {
                ALMELIO.API.Data.SubscribeReply sr = message as ALMELIO.API.Data.SubscribeReply;
                // A SubscribeReply first raises one snapshot of all latest quotes, then one
                // NewTradeList for each entry in TodaysTrades, in list order.
                OnNewFullQuoteSnapshot(sr.LatestQuotes);
                StopWatch.Start();
                foreach (TradeList list in sr.TodaysTrades)
                {
                    Instrument i = new Instrument();
                    i.Symbol = list.Symbol;
                    OnNewTradeList(list.Trades, i);
                }
                float totaltime = StopWatch.Finish();
            }
            if (message is ALMELIO.API.Data.TradeListMessage)
            {
                ALMELIO.API.Data.TradeListMessage trl = message as ALMELIO.API.Data.TradeListMessage;
                Instrument i = new Instrument();
                i.Symbol = trl.Trades.Symbol;
                OnNewTradeList(trl.Trades.Trades, i);
            }
            if(message is ALMELIO.API.Data.SENSMessage)
            {
                ALMELIO.API.Data.SENSMessage sm=message as ALMELIO.API.Data.SENSMessage;
                // OnSENS has no try/catch. A handler exception here propagates out of this method,
                // and the remaining checks and the Info report for this message are skipped. The
                // same holds for OnSENSList.
                OnSENS(sm.Sens);
            }
             if(message is ALMELIO.API.Data.SENSListMessage)
            {
                ALMELIO.API.Data.SENSListMessage sm=message as ALMELIO.API.Data.SENSListMessage;
                OnSENSList(sm.List);
            }
            // Every message, whatever its type, is also reported through Info with code 10 and its
            // ToString text.
            OnInfo(10, "Message received : " + message.ToString());
        }

        public void Connect(int timeout)
        {
            Connect();
        }

        /// <summary>
        /// Clears okreconnect so the reconnect loop ends after its current pass, and arms
        /// ignoreError to drop the next error. The Disconnected event is not raised here, only the
        /// status change. Requires a prior Connect, because client is created there.
        /// </summary>
        public void Disconnect()
        {
            okreconnect = false;
            ignoreError = true;
            client.Disconnect();
            isauthenticated = false;
            OnStatusChanged(ProviderStatus.Disconnected);
        }

        [Browsable(false)]
        public bool IsConnected
        {
            get
            {
                // False before the first Connect, when no client exists yet.
                if (client == null)
                    return false;
                return client.IsConnected;
            }
        }


        [Browsable(false)]
        public bool IsAuthenticated
        {
            get
            {
                return isauthenticated;
            }
        }
        [Browsable(false)]
        public byte Id
        {
            // The same value is written into every FullQuote as ProviderId.
            get { return 0; }
        }

        [Browsable(false)]
        public string Name
        {
            get { return "ALMELIO and Syvirix Market Data Provider"; }
        }

        [Browsable(false)]
        public ProviderStatus Status
        {
            get { return status; }
        }

        [Browsable(false)]
        public string Title
        {
            get { return "ALVERO Fast"; }
        }

        [Browsable(false)]
        public string URL
        {
            get { return "www.marketfeed.example"; }
        }

        [Browsable(false)]
        public string Version
        {
            get { return "1.0.0.1"; }
        }

        [Browsable(false)]
        public string UserName
        {
            get
            {
                return username;
            }
            set
            {
                username = value;
            }
        }

        [Browsable(false)]
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }
        #endregion

       /// <summary>
       /// Read by Init and copied into the client again on each Connect.
       /// </summary>
       string serveraddress;
        [Category("Connection")]
        public string ServerAddress
        {
            get
            {
                return serveraddress;
            }
            set
            {
                serveraddress = value;
            }
        }
        int port;
        [Category("Connection")]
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

        #region Events

        void OnConnected()
        {
            if (Connected != null)
            {
                try
                {
                    Connected(this, null);
                }
                catch (Exception ex)
                {
                    OnError(0, ex.ToString());
                }
            }
        }

        void OnLoggedIn()
        {
            if (LoggedIn != null)
            {
                try
                {
                    LoggedIn(this, null);
                }
                catch (Exception ex)
                {
                    OnError(0, ex.ToString());
                }
            }
        }

        /// <summary>
        /// Runs as a background thread at below-normal priority, so it does not keep the process
        /// alive. It ends by itself as described in RunHeartbeat.
        /// </summary>
        void StartHeartbeatThread()
        {
            ThreadStart start = new ThreadStart(RunHeartbeat);
            Thread t = new Thread(start);
            t.IsBackground = true;
            t.Priority = ThreadPriority.BelowNormal;
            t.Name = "Heartbeater";
            t.Start();
        }
        #region IMarketDataProvider Members


        public int HeartBeatInterval
        {
            get
            {
                return heartBeatInterval;
            }
            set
            {
                heartBeatInterval = value;
            }
        }
        public int HeartBeatDisconnectInterval
        {
            get
            {
                return heartBeatDisconnectInterval;
            }
            set
            {
                heartBeatDisconnectInterval = value;
            }
        }
        #endregion

        /// <summary>
        /// Sleeps one interval, then checks for silence before sending a heartbeat. With the
        /// defaults of 20 and 60 and a last message at 10:00:00, the checks at 10:00:20 and
        /// 10:00:40 send heartbeats. The check at 10:01:00 finds 60 seconds elapsed and closes the
        /// socket. Any message received in between moves lastmsgtime forward and resets this count.
        /// </summary>
        void RunHeartbeat()
        {
            ALMELIO.API.Data.MessageHearbeat heartbeat = new ALMELIO.API.Data.MessageHearbeat();
            
            // The loop ends as soon as status leaves LoggedIn, which happens through any
            // Disconnected or Connecting status change.
            while (status == ProviderStatus.LoggedIn)
            {
                System.Threading.Thread.Sleep(new TimeSpan(0, 0, heartBeatInterval));
                TimeSpan ts = DateTime.Now.Subtract(lastmsgtime);
                if (ts.TotalSeconds >= heartBeatDisconnectInterval)
                {
                        client.Disconnect();
                        return;
                }
                if (client.IsConnected)
                {

                    client.SendData(Alvero.ALMELIO.API.Data.MessageFactory.GetBuffer(heartbeat));

                }
                else
                {
                    // If the socket is gone without a status change, the loop also ends, leaving
                    // reconnection to the reconnect thread.
                    return;
                }
            }
        }

        /// <summary>
        /// Keeps only one reconnect thread. An existing one is asked to stop through okreconnect,
        /// given up to five seconds to finish, then aborted before a new one starts.
        /// </summary>
        void StartReconnectThread()
        {
            if (thdReconnect != null)
            {
                try
                {
                    okreconnect = false;
                    thdReconnect.Join(new TimeSpan(0, 0, 5));
                    thdReconnect.Abort();
                }
                finally
                {
                    try
                    {
                        thdReconnect = null;
                    }
                    catch { }
                }
            }
            // Must be true before Start, or the new loop would see the value cleared above and
            // exit at once.
            okreconnect = true;
            ThreadStart d = new ThreadStart(RunReconnectThread);
            thdReconnect = new Thread(d);
            thdReconnect.IsBackground = true;
            thdReconnect.Start();
        }

        void RunReconnectThread()
        {
            // Waits 1 minute 30 seconds before the first check. After that it checks every 10
            // seconds until okreconnect is cleared.
            System.Threading.Thread.Sleep(new TimeSpan(0, 1, 30));
            while (okreconnect)
            {
                TimeSpan ts = DateTime.Now.Subtract(lastmsgtime);
                // Example: with the last message at 09:00:00, the first pass at or after 09:01:02
                // acts.
                if (ts.TotalSeconds >= 62)
                {
                    // Inside market hours a silent link is rebuilt: an open socket is closed
                    // first, then Connect runs. Disconnect clears okreconnect, so the flag is set
                    // back to keep this loop alive. Exceptions are swallowed so that one failed
                    // attempt does not end the thread.
                    if (IsWithinMarketHours())
                    {
                        try
                        {
                            if (IsConnected)
                            {
                                Disconnect();
                                okreconnect = true;
                            }

                            Connect();

                        }
                        catch
                        {

                        }
                    }
                    else
                    {
                        // Outside market hours a silent link is only closed. Because lastmsgtime
                        // stays old while disconnected, the first pass after hours begin finds the
                        // silence limit exceeded and calls Connect.
                        if (IsConnected)
                        {
                            try
                            {
                                Disconnect();
                                okreconnect = true;
                            }
                            catch { }
                        }
                    }
                }
                System.Threading.Thread.Sleep(new TimeSpan(0, 0, 10));
            }
        }

        /// <summary>
        /// Weekdays from 08:00 inclusive to 18:00 exclusive, in the machine's local time. Example:
        /// a Friday at 17:59:59 gives true and at 18:00:00 gives false, and any time on Saturday or
        /// Sunday gives false.
        /// </summary>
        bool IsWithinMarketHours()
        {
            if (DateTime.Today.DayOfWeek == DayOfWeek.Saturday)
                return false;
            if (DateTime.Today.DayOfWeek == DayOfWeek.Sunday)
                return false;
            DateTime open = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 08, 00, 00);
            DateTime close = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 18, 00, 00);
            if ((DateTime.Now >= open) && (DateTime.Now < close))
            {
                return true;
            }
            return false;
        }

        void OnDisconnected()
        {
            if (Disconnected != null)
            {
                try
                {
                    Disconnected(this, null);
                }
                catch (Exception ex)
                {
                    OnError(0, ex.ToString());
                }
            }
        }

        /// <summary>
        /// Most other raisers send handler failures here, so exceptions thrown by Error handlers
        /// are swallowed instead of being reported again. When ignoreError is set, exactly one call
        /// is dropped and reporting is re-armed.
        /// </summary>
        void OnError(int code, string message)
        {
            if (!ignoreError)
            {
                if (Error != null)
                {
                    try
                    {
                        Error(this, new ProviderInfoErrorEventArgs(new ProviderInfoError(code, message)));
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                ignoreError = false;
            }
        }

        void OnInfo(int code, string message)
        {
            if (Info != null)
            {
                try
                {
                    Info(this, new ProviderInfoErrorEventArgs(new ProviderInfoError(code, message)));
                }
                catch (Exception ex)
                {
                    OnError(0, ex.ToString());
                }
            }
        }

        /// <summary>
        /// Raises only on change, so setting the same status twice raises StatusChanged once. The
        /// field is written before handlers run, so Status already returns the new value inside
        /// them, and RunHeartbeat reads it on its next wake.
        /// </summary>
        void OnStatusChanged(ProviderStatus status)
        {
            if (this.status != status)
            {
                this.status = status;
                if (StatusChanged != null)
                {
                    try
                    {
                        StatusChanged(this, new StatusChangedEventArgs(this.status));
                    }
                    catch (Exception ex)
                    {
                        OnError(0, ex.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Like the other raisers below, it does nothing without subscribers and sends a handler
        /// exception to OnError with code 0, so dispatch of the current message continues.
        /// </summary>
        void OnNewTrade(Alvero.Trader.Data.Trade trade,Instrument instrument)
        {
            if (NewTrade != null)
            {
                try
                {
                    NewTrade(this, new TradeEventArgs(trade, instrument));
                }
                catch (Exception ex)
                {
                    OnError(0, ex.ToString());
                }
            }
        }
        void OnNewUncrossingPrice(UncrossingPrice msg, Instrument instrument)
        {
            if (NewUncrossingPrice != null)
            {
                try
                {
                    NewUncrossingPrice(this, new UncrossingPriceEventArgs(msg, instrument));
                }
                catch (Exception ex)
                {
                    OnError(0, ex.ToString());
                }
            }
        }
        void OnNewFullQuote(FullQuote msg)
        {
            if (NewFullQuote != null)
            {
                try
                {
                    NewFullQuote(this, new FullQuoteEventArgs(msg));
                }
                catch (Exception ex)
                {
                    OnError(0, ex.ToString());
                }
            }
        }
        void OnNewFullQuoteSnapshot(List<FullQuote> msg)
        {
            if (NewFullQuoteSnapshot != null)
            {
                try
                {
                    NewFullQuoteSnapshot(this, new FullQuoteSnapshotEventArgs(msg));
                }
                catch (Exception ex)
                {
                    OnError(0, ex.ToString());
                }
            }
        }

        void OnNewTradeList(List<Trade> trades, Instrument instrument)
        {
            if (NewTradeList != null)
            {
                try
                {
                    NewTradeList(this, new TradeListEventArgs(trades, instrument));
                }
                catch (Exception ex)
                {
                    OnError(0, ex.ToString());
                }
            }
        }

        public override string ToString()
        {
            return "ALVERO Fast";
        }
		#endregion

        #region IMarketDataProvider Members


        public event EventHandler<ProviderInfoErrorEventArgs> ShowMessage;

        #endregion

        #region IMarketDataProvider Members

        [Browsable(false)]
        public bool AutoConnect
        {
            get
            {
                return autoconnect;
            }
            set
            {
                autoconnect = value;
            }
        }
        [Browsable(false)]
        public bool AutoReconnect
        {
            get
            {
                return autoreconnect;
            }
            set
            {
                autoreconnect = value;
            }
        }

        #endregion

        #region IProvider Members


        [Browsable(false)]
        public string ShortName
        {
            get { return "Market Data" ; }
        }

        #endregion


        #region ISENSProvider Members

        public event EventHandler<SENSEventArgs> SENS;

        public event EventHandler<SENSListEventArgs> SENSList;

        #endregion

        void OnSENS(SENS msg)
        {
            if(SENS!=null)
            SENS(this, new SENSEventArgs(msg));
        }
        /// <summary>
        /// Raised for SENSListMessage with the whole list in one event, without the try/catch used
        /// by the market data raisers.
        /// </summary>
        void OnSENSList(List<SENS> list)
        {
            if (SENSList != null)
                SENSList(this, new SENSListEventArgs(list));
        }

        #region IProvider Members


        [Browsable(false)]
        public bool NeedsLogin
        {
            get
            {
                return false;
                
            }
            set
            {
               
            }
        }

        /// <summary>
        /// Returns true without any further action, the same for every call.
        /// </summary>
        public bool ShowLogin()
        {
            return true;
        }

        #endregion

        #region IProvider Members

        [Browsable(false)]
        public bool CanChangePassword
        {
            get
            {
                return false;
            }
            set
            {

            }
        }


        public void ChangePassword(string username, string oldpassword, string newpassword)
        {
            
        }

        #endregion

        #region IProvider Members


        public event EventHandler<EventArgs> Initialized;

        #endregion

        #region IProvider Members


        public event EventHandler<PasswordChangedEventArgs> PasswordChanged;

        #endregion
    }
}
