namespace Alvero.Telnedor.Provider.Current
{
	using System;
	using System.ComponentModel;
	using System.Threading;
	using System.Collections.Generic;
	using Alvero.Providers;
	using Alvero.Trader.Data;
	using Alvero.Syvirix.API;
	using Alvero.Trader.Framework.LoginForm;
	using Ralmedex.Telnedor;
	using Xceed.Compression;
	using Action = Ralmedex.Telnedor.Action;
	using Subscribe = Alvero.GardeVex.Data.Subscribe;
	using SubscribeGroup = Alvero.GardeVex.Data.SubscribeGroup;
	using HoldingPosition = Alvero.GardeVex.Data.HoldingPosition;
	using ExecutionReports = Alvero.GardeVex.Data.ExecutionReports;
	using FieldTransient = Alvero.Trader.Data.FieldTransient;
	using Instrument = Alvero.Trader.Data.Instrument;
	using FutureInstrument = Alvero.Trader.Data.FutureInstrument;
	using Trade = Alvero.Trader.Data.Trade;
	using OrderType = Alvero.Trader.Data.OrderType;
	using OrderStatus = Alvero.Trader.Data.OrderStatus;
	using Exchange = Alvero.Trader.Data.Exchange;
	using Order = Ralmedex.Telnedor.Order;
	using Orders = Ralmedex.Telnedor.Orders;
	using Deal = Ralmedex.Telnedor.Deal;
	using Position = Ralmedex.Telnedor.Position;
	using Member = Alvero.Syvirix.API.Member;
	using AssignDeal = Ralmedex.Telnedor.AssignDeal;
	using MarkToMarket = Ralmedex.Telnedor.MarkToMarket;
	using MarkToMarkets = Ralmedex.Telnedor.MarkToMarkets;
	using TradeHistoryList = Ralmedex.Telnedor.TradeHistoryList;


	/// <summary>
	/// Connects to the exchange trading server, turns its messages into provider events and sends
	/// orders, cancels, deal assignments and password changes. Fields marked [FieldTransient] are
	/// left out of the persisted provider state. Only the credentials, server, port, exchange and
	/// defaults are kept between runs.
	/// </summary>
	public class TelnedorProvider : IMarketDataProvider, IProvider, ITelnedorProvider, IExecutionProvider, IInstrumentProvider, IFuturesAccountProvider
	{
		/// <summary>
		/// Contract definitions keyed by symbol, replaced wholesale on each Contracts message.
		/// GetOtherInstrument also adds option and other derived instruments here once it finds
		/// their underlying, so later depths for those contracts count as known.
		/// </summary>
		[FieldTransient]
		Dictionary<string, Instrument> instruments;
		/// <summary>
		/// Instruments built from depths whose contract was not in instruments. The field is
		/// replaced each time a Depths list brings new ones, and CheckLimit also consults it for
		/// individual futures.
		/// </summary>
		[FieldTransient]
		Dictionary<string, Instrument> otherinstruments;

		/// <summary>
		/// The live socket. Connect discards it and Init builds a fresh one, while Disconnect sets
		/// it to null. Methods that call client.Send directly throw while it is null, until the
		/// next Connect.
		/// </summary>
		[FieldTransient]
		private HandleSocket client;

		/// <summary>
		/// Background keepalive loop for the current socket. Init restarts it each time it creates
		/// a new client.
		/// </summary>
		[FieldTransient]
		private Thread echoThread;
		/// <summary>
		/// Replaced by an empty collection on every login reply. Only
		/// ChangeSuspendOrderToExecutionReport reads it, to recover a reference code from a
		/// sequence number.
		/// </summary>
		[FieldTransient]
		private Orders activeOrders;
		/// <summary>
		/// Orders keyed by ClientOrderID, filled by OrderAction and read by CancelOrder. It is
		/// created on each login reply, so before the first login it is null and anything that
		/// reaches OrderAction or CancelOrder throws.
		/// </summary>
		[FieldTransient]
		private Dictionary<string, SingleOrder> ordersData;
        /// <summary>
        /// Gets or sets the orders data.
        /// </summary>
        /// <value>The orders data.</value>
        public Dictionary<string, SingleOrder> OrdersData
        {
            get
            {
                return ordersData;
            }
            set
            {
                ordersData = value;
            }
        }

		/// <summary>
		/// Gets or sets the exchange.
		/// </summary>
		/// <value>The exchange.</value>
		[
		Category("Login"),
		Description("Exchange"),
		DisplayName("Exchange"),
		Browsable(false)
		]
		public Exchange Exchange
		{
			get
			{
				return exchange;
			}
			set
			{
				// Only ALMELIO, SYVIRIX and CFX are accepted. Any other exchange is stored as SYVIRIX.
				if ((value == Exchange.ALMELIO) || (value == Exchange.SYVIRIX) || (value == Exchange.CFX))
				{
					exchange = value;
				}
				else
				{
					exchange = Exchange.SYVIRIX;
				}
			}
		}

		/// <summary>
		/// Watchdog thread started by OnLoggedIn after each login. It reconnects when the server
		/// has been silent too long during market hours.
		/// </summary>
		[FieldTransient]
		private Thread thdReconnect;
		/// <summary>
		/// Keeps the watchdog loop running and tells Connect to skip the login dialog. Disconnect
		/// clears it, which is why the watchdog sets it back to true after calling Disconnect.
		/// </summary>
		[FieldTransient]
		private bool okreconnect = false;


		/// <summary>
		/// Persisted, and it drives Id, Name, ShortName, decimal-place rules, asset sub classes,
		/// value per point and the supported exchange list. The Exchange setter maps any value
		/// other than ALMELIO, SYVIRIX or CFX to SYVIRIX.
		/// </summary>
		private Exchange exchange = Exchange.ALMELIO;

		/// <summary>
		/// Last full quote per symbol, created on login. A new depth for the symbol takes over the
		/// LastTrade held here, and a TradeMessage updates it.
		/// </summary>
		[FieldTransient]
		private Dictionary<string, FullQuote> currentQuotes;
		[FieldTransient]
		private Dictionary<string, Depth> currentDepths;
		/// <summary>
		/// Running VWAP per symbol. A trade history message rebuilds it, and live trades extend it;
		/// ChangeDepthToFullQuote copies its price into each quote.
		/// </summary>
		[FieldTransient]
		private Dictionary<string, VWAP> vwaps;
		/// <summary>
		/// Opening price per symbol: the first history trade, or the first live trade seen when no
		/// history came. Quotes use it as the daily bar's open and fall back to 0 when it is
		/// missing.
		/// </summary>
		[FieldTransient]
		private Dictionary<string, double> opens;

		/// <summary>
		/// Set by a User message. CheckLimit also fills it briefly while looking up one account's
		/// limit and then clears it again.
		/// </summary>
		[FieldTransient]
		private User currentUser;
		/// <summary>
		/// Set by a Users message, which also clears currentUser. Account messages index it by user
		/// name to build the account's display name.
		/// </summary>
		[FieldTransient]
		private Users currentUsers;

		[FieldTransient]
		private ExecutionReports myreports;
		/// <summary>
		/// Holding positions keyed by Holding.Key or by "account:symbol". It is created lazily by
		/// either UpdateHolding overload.
		/// </summary>
		[FieldTransient]
		private Dictionary<string, HoldingPosition> myholdings;
		/// <summary>
		/// Last new-style login reply. Its Broker gates broker deals in SendNewOrderSingle and
		/// decides whether NFX appears in SupportedExchanges.
		/// </summary>
		[FieldTransient]
		private LoginReplyNew loginReply;

		/// <summary>
		/// Encodes outgoing payloads into buffers by message number and decodes incoming ones. It
		/// is created once and kept across reconnects.
		/// </summary>
		[FieldTransient]
		private MessageFactory messageFactory;

		[FieldTransient]
		private ProviderStatus status;

		/// <summary>
		/// Set true only by a login reply. It is cleared by socket disconnection, by a failed echo
		/// send, and by the echo loop whenever isconnected is false.
		/// </summary>
		[FieldTransient]
		private bool isauthenticated;
		/// <summary>
		/// Set true by Connect once the socket opens. It is cleared by Connect's failure path, by
		/// OnSocketDisconnected and by a failed echo send.
		/// </summary>
		[FieldTransient]
		private bool isconnected;

		private string username;
		private string password;
		private string serveraddress;
		private int port;
		/// <summary>
		/// Base value for Id, which adds the exchange's enum value to it.
		/// </summary>
		private byte id = 100;

		[FieldTransient]
		private string name = "Telnedor";
		[FieldTransient]
		private string title = "Provider for Telnedor version 1";
		[FieldTransient]
		private string url = "www.tradingvendor.example";
		private string version = "2.1.1.702";
		private string defaultBroker = "";
		private bool autoreconnect = true;
		/// <summary>
		/// When true, Connect shows the login dialog before connecting, unless the watchdog is
		/// reconnecting.
		/// </summary>
		[FieldTransient]
		private bool needsLogin = true;
		/// <summary>
		/// Stamped on every incoming message. The watchdog compares it with the clock to detect
		/// silence.
		/// </summary>
		[FieldTransient]
		private DateTime lastservermsgtime;
		[FieldTransient]
		List<OrderType> supportedOrderTypes;
		[FieldTransient]
		List<AssetClass> supportedAssetClasses;
		[FieldTransient]
		List<AssetSubClass> supportedAssetSubClasses;
		string defaultAccount;
		int defaultOrderQuantity;
		[FieldTransient]
		List<string> brokers;
		[FieldTransient]
		List<CounterParty> counterParties;
		string defaultCounterParty;
        /// <summary>
        /// When true, SendSubscribeRequest sends nothing and the trade, quote and market-data
        /// raisers stay silent. The caches behind them are still updated.
        /// </summary>
        private bool doNotUseMarketData = false;
        private bool showTradeAlerts = true;
		/// <summary>
		/// When true, the constructor starts a one-shot thread that connects after 30 seconds, if
		/// within market hours.
		/// </summary>
		private bool autoconnect = false;
        /// <summary>
        /// This constructor-free default is 0. The parameterless constructor replaces it with 10,
        /// while the autoconnect constructor leaves it at 0.
        /// </summary>
        private double ssfborrowingrate = (double)0;
		/// <summary>
		/// Copied from whichever login reply arrives.
		/// </summary>
		[FieldTransient]
		private bool isDealer = false;


		/// <summary>
		/// Initializes a new instance of the <see cref="TelnedorProvider"/> class.
		/// </summary>
		public TelnedorProvider()
		{
			// Field initializers have already run here, so autoconnect is still false when it is
			// tested below. This constructor therefore starts no connect thread; only the other
			// constructor can.
			this.needsLogin = true;
            this.ssfborrowingrate = (double)10;
			this.Init();
			if (this.autoconnect)
			{
				this.StartConnectThread();
			}
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="TelnedorProvider"/> class.
		/// </summary>
		/// <param name="autoconnect">if set to <c>true</c> [autoconnect].</param>
		public TelnedorProvider(bool autoconnect)
		{
			this.needsLogin = true;
			// Stored before Init so the test below sees the caller's choice.
			this.autoconnect = autoconnect;
			this.Init();
			if (this.autoconnect)
			{
				this.StartConnectThread();
			}
		}

		
		/// <summary>
		/// Inits this instance.
		/// </summary>
		public void Init()
		{
			if (messageFactory == null)
			{
				messageFactory = new MessageFactory();
			}

			if (client == null)
			{
				client = new HandleSocket();
client.OnData += new HandleSocket.RaiseOnData(OnData);
client.OnDisconnected += new HandleSocket.RaiseOnDisconnected(OnSocketDisconnected);
client.OnError += new HandleSocket.RaiseOnError(OnError);
client.OnSend += new HandleSocket.RaiseOnSend(OnSend);
client.OnReceived += new HandleSocket.RaiseOnReceived(OnReceived);

				status = ProviderStatus.Disconnected;
				isconnected = false;
				isauthenticated = false;

				// Stopping first keeps a single echo loop per socket.
				StopEchoThread();
				StartEchoThread();
			}
		}

		void OnReceived(int length)
		{
		}
		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
		/// </returns>
		public override string ToString()
		{
			// defaultBroker is empty until a new-style login reply fills it, so this reads
			// "Telnedor - " before that.
			return "Telnedor - " + defaultBroker;
		}

		/// <summary>
		/// Occurs when [connected].
		/// </summary>
		public event EventHandler<EventArgs> Connected;
		/// <summary>
		/// Occurs when [logged in].
		/// </summary>
		public event EventHandler<EventArgs> LoggedIn;
		/// <summary>
		/// Occurs when [disconnected].
		/// </summary>
		public event EventHandler<EventArgs> Disconnected;
		/// <summary>
		/// Occurs when [error].
		/// </summary>
		public event EventHandler<ProviderInfoErrorEventArgs> Error;
		/// <summary>
		/// Occurs when [info].
		/// </summary>
		public event EventHandler<ProviderInfoErrorEventArgs> Info;
		/// <summary>
		/// Occurs when [status changed].
		/// </summary>
		public event EventHandler<StatusChangedEventArgs> StatusChanged;

		/// <summary>
		/// Occurs when [other data].
		/// </summary>
		public event EventHandler<OtherEventArgs> OtherData;
		/// <summary>
		/// Connects this instance.
		/// </summary>
		public void Connect()
		{
			try
			{
				// During a watchdog reconnect okreconnect is true, so stored credentials are
				// reused without showing a dialog.
				if (!okreconnect)
				{
					if (NeedsLogin)
					{
						// ShowLogin overwrites the stored user name and password. A cancelled
						// dialog leaves the provider Disconnected and returns without throwing.
						bool b = ShowLogin();
						if (!b)
						{
							this.status = ProviderStatus.Disconnected;
							this.OnStatusChanged();
							return;
						}
					}
				}
				if (client != null)
				{
// The old socket is dropped without calling Disconnect, so Init builds a new one and wires the
// handlers again.
client=null;
				}
				Init();
				status = ProviderStatus.Connecting;
				OnStatusChanged();

				client.ServerAddress = this.serveraddress;
				client.Port = this.port;
				client.Connect();
				// Connected is raised before status moves to Connected, so handlers still see
				// Connecting.
				OnConnected();
				status = ProviderStatus.Connected; 
				isconnected = true;
				OnStatusChanged();
				System.Threading.Thread.Sleep(100);
				// LogIn only sends the request. IsAuthenticated becomes true later, when OnData
				// handles the login reply.
				LogIn();
			}
			catch (Exception ex)
			{
				// The status is reset and Error is raised with code 1. The wrapped exception is
				// then rethrown; the connect and watchdog threads swallow it.
				isconnected = false;
				this.status = ProviderStatus.Disconnected;
				this.OnStatusChanged();
				Exception ex2 = new Exception(this.Name + " Error : " + ex.Message, ex);
				OnError(1, ex2.ToString());
				throw ex2;
			}
		}
		private void StartEchoThread()
		{
			ThreadStart method = new ThreadStart(RunEchoThread);
			echoThread = new Thread(method);
			echoThread.IsBackground = true;
			echoThread.Start();
		}
		/// <summary>
		/// Waits up to 100 ms and then aborts. The echo loop sleeps 30 seconds between sends, so
		/// the join normally times out and Abort ends it; any exception here is ignored.
		/// </summary>
		private void StopEchoThread()
		{
			if (echoThread != null)
			{
				try
				{
					echoThread.Join(new TimeSpan(0, 0, 0, 0, 100));
					echoThread.Abort();
					echoThread = null;
				}
				catch
				{
				}
			}

		}
		/// <summary>
		/// Stops a previous watchdog by clearing okreconnect, waiting up to 5 seconds and aborting
		/// it, then starts a new one. Since each login reply calls this, every successful login,
		/// including a watchdog reconnect, replaces the watchdog thread.
		/// </summary>
		private void StartReconnectThread()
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
					catch
					{
					}
				}
			}
			// Set before the new thread starts so its loop condition is true on the first test.
			okreconnect = true;
			ThreadStart method = new ThreadStart(RunReconnectThread);
			thdReconnect = new Thread(method);
			thdReconnect.IsBackground = true;
			thdReconnect.Start();
		}
		/// <summary>
		/// Fire-and-forget: no reference is kept, so this thread cannot be stopped from here.
		/// </summary>
		private void StartConnectThread()
		{
			ThreadStart method = new ThreadStart(RunConnectThread);
			Thread t = new Thread(method);
			t.IsBackground = true;
			t.Start();
		}
		private void RunReconnectThread()
		{
			// The first check comes 90 seconds after start, which leaves time for login and the
			// first messages to arrive.
			System.Threading.Thread.Sleep(new TimeSpan(0, 1, 30));
			while (this.okreconnect)
			{
				TimeSpan ts = (TimeSpan)(System.DateTime.Now - this.lastservermsgtime);
				// 62 seconds
				if (ts.TotalSeconds >= 62)
				{
					if (IsWithinMarketHours())
					{
						try
						{
							if (this.isconnected)
							{
								Disconnect();
								// Disconnect cleared the flag. Setting it again keeps this loop
								// alive and makes the following Connect skip the login dialog.
								this.okreconnect = true;
							}
							// Failures are swallowed. lastservermsgtime stays old, so the next
							// check 10 seconds later tries again.
							Connect();
						}
						catch
						{
						}
					}
					else
					{
						if (this.isconnected)
						{
							try
							{
								Disconnect();
								// Outside market hours the link is dropped but the loop keeps
								// running. It reconnects on the first check inside the window
								// while the silence persists.
								this.okreconnect = true;
							}
							catch
							{
							}
						}
					}
				}
				System.Threading.Thread.Sleep(new TimeSpan(0, 0, 10));
			}
		}
		private void RunConnectThread()
		{
			// Runs once, 30 seconds after construction, with the same market-hours rule as the
			// watchdog.
			System.Threading.Thread.Sleep(new TimeSpan(0, 0, 30));
			if (IsWithinMarketHours())
			{
				try
				{
					if (this.isconnected)
					{
						Disconnect();
					}
					Connect();
				}
				catch
				{
				}
			}
			else
			{
				if (this.isconnected)
				{
					try
					{
						Disconnect();
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Returns true on weekdays from 08:00 inclusive to 19:30 exclusive, local time. Both
		/// exchange branches use the same window. Example: Friday 19:29 gives true, Friday 19:30
		/// gives false, and any Saturday or Sunday gives false.
		/// </summary>
		bool IsWithinMarketHours()
		{
			if (System.DateTime.Today.DayOfWeek == System.DayOfWeek.Saturday)
			{
				return false;
			}
			if (System.DateTime.Today.DayOfWeek == System.DayOfWeek.Sunday)
			{
				return false;
			}
			if (exchange == Exchange.ALMELIO)
			{
				// between 8 AM and 7:30 PM on trading days
				System.DateTime start = new DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, System.DateTime.Today.Day, 8, 0, 0);
				System.DateTime end = new DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, System.DateTime.Today.Day, 19, 30, 0);
				if ((System.DateTime.Now >= start) && (System.DateTime.Now < end))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				// between 8 AM and 7:30 PM on trading days
				System.DateTime start = new DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, System.DateTime.Today.Day, 8, 0, 0);
				System.DateTime end = new DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, System.DateTime.Today.Day, 19, 30, 0);
				if ((System.DateTime.Now >= start) && (System.DateTime.Now < end))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		/// <summary>
		/// Rebuilds a fixed table of days on every call. ContainsKey compares the whole DateTime,
		/// so only a midnight value such as DateTime.Today can match; a date carrying a time of day
		/// never does.
		/// </summary>
		bool IsPublicHoliday(DateTime dt)
		{
			Dictionary<System.DateTime, int> dict = new Dictionary<DateTime, int>();
			dict.Add(new System.DateTime(2008, 6, 16), 0);
			dict.Add(new System.DateTime(2008, 8, 9), 0);
			dict.Add(new System.DateTime(2008, 9, 24), 0);
			dict.Add(new System.DateTime(2008, 12, 16), 0);
			dict.Add(new System.DateTime(2008, 12, 25), 0);
			dict.Add(new System.DateTime(2008, 12, 26), 0);

dict.Add(new System.DateTime(2009, 1, 1), 0);
dict.Add(new System.DateTime(2009, 3, 21), 0);
dict.Add(new System.DateTime(2009, 4, 10), 0);
dict.Add(new System.DateTime(2009, 5, 1), 0);
dict.Add(new System.DateTime(2009, 6, 16), 0);
dict.Add(new System.DateTime(2009, 8, 9), 0);
dict.Add(new System.DateTime(2009, 9, 24), 0);
dict.Add(new System.DateTime(2009, 12, 16), 0);
dict.Add(new System.DateTime(2009, 12, 25), 0);
dict.Add(new System.DateTime(2009, 12, 26), 0);
			return dict.ContainsKey(dt);
		}
		/// <summary>
		/// Never leaves the loop on its own; StopEchoThread's abort or process exit ends it. Every
		/// 30 seconds it sends message 200 with no payload while connected, and otherwise clears
		/// isauthenticated.
		/// </summary>
		private void RunEchoThread()
		{
			while (true)
			{
				Thread.Sleep(30000);
				try
				{
if (isconnected)
{
					// send the echo message
					client.Send(messageFactory.GetBuffer(200, null));
}
else
{
this.isauthenticated = false;
}
				}
				catch
				{
// Any send failure, including a null client after Disconnect, clears both flags. No StatusChanged
// or Disconnected event is raised.
isconnected = false;
					isauthenticated = false;
				}
			}
		}

		/// <summary>
		/// Connects the specified timeout.
		/// </summary>
		/// <param name="timeout">The timeout.</param>
		public void Connect(int timeout)
		{
			// The timeout argument is not used; this behaves exactly like Connect().
			Connect();
		}
		/// <summary>
		/// Disconnects this instance.
		/// </summary>
		public void Disconnect()
		{
			if (client != null)
			{
				this.okreconnect = false;
client.Disconnect();
client = null;
			}
		}

		/// <summary>
		/// Gets the id.
		/// </summary>
		/// <value>The id.</value>
		[Browsable(false)]
		public byte Id
		{
			get
			{
				// The sum is cast to byte, so it wraps modulo 256. For example, if the exchange's
				// enum value is 2, Id is 102.
				return (byte)(id + (byte)exchange);
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is connected.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is connected; otherwise, <c>false</c>.
		/// </value>
		[Browsable(false)]
		public bool IsConnected
		{
			get
			{
				return isconnected;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this instance is authenticated.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance is authenticated; otherwise, <c>false</c>.
		/// </value>
		[Browsable(false)]
		public bool IsAuthenticated
		{
			get
			{
				return isauthenticated;
			}
		}
		/// <summary>
		/// Gets the name.
		/// </summary>
		/// <value>The name.</value>
		[Browsable(false)]
		public string Name
		{
			get
			{
				// Changes after a new-style login reply sets defaultBroker. Orders and reports
				// copy Name when they are built, so older ones keep the earlier text.
				return this.name + " - " + exchange.ToString() + " " + this.defaultBroker;
			}
		}
		/// <summary>
		/// Gets the status.
		/// </summary>
		/// <value>The status.</value>
		[Browsable(false)]
		public ProviderStatus Status
		{
			get
			{
				return status;
			}
		}
		/// <summary>
		/// Gets the title.
		/// </summary>
		/// <value>The title.</value>
		[Browsable(false)]
		public string Title
		{
			get
			{
				return title;
			}
		}
		/// <summary>
		/// Gets the URL.
		/// </summary>
		/// <value>The URL.</value>
		[Browsable(false)]
		public string URL
		{
			get
			{
				return url;
			}
		}
		/// <summary>
		/// Gets or sets the version.
		/// </summary>
		/// <value>The version.</value>
		[Browsable(false)]
		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				this.version = value;
			}
		}



		/// <summary>
		/// Gets or sets the user name.
		/// </summary>
		/// <value>The user name.</value>
		[
		Category("Login"),
		Description("User Name"),
		DisplayName("User Name")
		]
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
		/// <summary>
		/// Gets or sets the password.
		/// </summary>
		/// <value>The password.</value>
		[
		Category("Login"),
		Description("Password"),
		DisplayName("Password"),
		PasswordPropertyText(true)
		]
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
		/// <summary>
		/// Gets or sets the server address.
		/// </summary>
		/// <value>The server address.</value>
		[
		Category("Connection"),
		Description("Server Address (IP or DNS name)"),
		DisplayName("Server Address")
		]
		public string ServerAddress
		{
			get
			{
				return serveraddress;
			}
			set
			{
				this.serveraddress = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the port.
		/// </summary>
		/// <value>The port.</value>
		[
		Category("Connection"),
		Description("Port"),
		DisplayName("Port")
		]
		public int Port
		{
			get
			{
				return port;
			}
			set
			{
				this.port = value;
			}
		}



		/// <summary>
		/// Occurs when [instrument definition].
		/// </summary>
		public event EventHandler<InstrumentDefinitionEventArgs> InstrumentDefinition;

		/// <summary>
		/// Sends the instrument definition request.
		/// </summary>
		/// <param name="request">The request.</param>
		public void SendInstrumentDefinitionRequest(InstrumentDefinitionRequest request)
		{
		}


		/// <summary>
		/// Occurs when [new bar].
		/// </summary>
		public event EventHandler<BarEventArgs> NewBar;

		/// <summary>
		/// Occurs when [new quote].
		/// </summary>
		/// <value></value>
		public event EventHandler<QuoteEventArgs> NewQuote;

		/// <summary>
		/// Occurs when [new order book].
		/// </summary>
		public event EventHandler<OrderBookEventArgs> NewOrderBook;
		/// <summary>
		/// Occurs when [new full quote].
		/// </summary>
		public event EventHandler<FullQuoteEventArgs> NewFullQuote;
	    /// <summary>
		/// Occurs when [new full quote snapshot].
		/// </summary>
		public event EventHandler<FullQuoteSnapshotEventArgs> NewFullQuoteSnapshot;

		/// <summary>
		/// Occurs when [market data snapshot].
		/// </summary>
		public event EventHandler<MarketDataSnapshotEventArgs> MarketDataSnapshot;
		/// <summary>
		/// Occurs when [new market data].
		/// </summary>
		public event EventHandler<MarketDataEventArgs> NewMarketData;
		/// <summary>
		/// Occurs when [new trade].
		/// </summary>
		public event EventHandler<TradeEventArgs> NewTrade;

		/// <summary>
		/// Occurs when [new heartbeat].
		/// </summary>
		public event EventHandler<HeartbeatEventArgs> NewHeartbeat;

		/// <summary>
		/// Sends the subscribe request.
		/// </summary>
		/// <param name="request">The request.</param>
		public void SendSubscribeRequest(SubscribeRequest request)
		{
			// When market data is switched off, the request is dropped without any message.
			if (doNotUseMarketData)
			{
			}
			else
			{
				GardeVex.Data.Subscribe subs = new Subscribe();
				subs.Subscriptions = new List<string>();
				foreach (SubscriptionInstrument ins in request.Subscriptions)
				{
					subs.Subscriptions.Add(ins.Symbol);
				}

				// Keyed by group, so each group is sent once. Asset classes with no mapping become
				// NONE and are left out.
				subs.SubscriptionGroups = new Dictionary<SubscribeGroup, SubscribeGroup>();
				foreach (AssetClass ac in request.SubscriptionGroups.Keys)
				{
					SubscribeGroup group = GetSubscribeGroup(ac);
					if (group != SubscribeGroup.NONE)
					{
						subs.SubscriptionGroups.Add(group, group);
					}
				}
				// With no socket the request is silently dropped. Otherwise it goes out as message
				// 230.
				if (client != null)
				{
					client.Send(messageFactory.GetBuffer(230, subs));
				}
			}
		}

		/// <summary>
		/// Maps six asset classes to server groups; note that ContractForDifference maps to
		/// IndexFutures. Every other class gives NONE.
		/// </summary>
		SubscribeGroup GetSubscribeGroup(AssetClass ac)
		{
			switch (ac)
			{
				case AssetClass.Index:
					{
						return SubscribeGroup.Index;
					}
				case AssetClass.Stock:
					{
						return SubscribeGroup.Equities;
					}
				case AssetClass.EquityFuture:
					{
						return SubscribeGroup.IndividualFutures;
					}
				case AssetClass.ContractForDifference:
					{
						return SubscribeGroup.IndexFutures;
					}
				case AssetClass.IndexOption:
					{
						return SubscribeGroup.IndexOptions;
					}
				case AssetClass.Option:
					{
						return SubscribeGroup.EquityOptions;
					}
				default:
					{
						return SubscribeGroup.NONE;
					}
			}
		}

		// does not do anything in Telnedor so far
		/// <summary>
		/// Sends the subscribe request on logon.
		/// </summary>
		/// <param name="request">The request.</param>
		public void SendSubscribeRequestOnLogon(SubscribeRequest request)
		{
		}
		/// <summary>
		/// Sends the unsubscribe request.
		/// </summary>
		/// <param name="request">The request.</param>
		public void SendUnsubscribeRequest(SubscribeRequest request)
		{
		}

		/// <summary>
		/// Occurs when [execution report].
		/// </summary>
		public event EventHandler<ExecutionReportEventArgs> ExecutionReport;
		/// <summary>
		/// Occurs when [order cancel reject].
		/// </summary>
		public event EventHandler<OrderCancelRejectEventArgs> OrderCancelReject;

		/// <summary>
		/// Sends the report only deal.
		/// </summary>
		/// <param name="deal">The deal.</param>
		public void SendReportOnlyDeal(ReportOnlyDeal deal)
		{
			// Sent as message 251 straight through the socket, without the connected or
			// authenticated checks. It throws if client is null.
			client.Send(messageFactory.GetBuffer(251, deal));
		}
		/// <summary>
		/// Sends the new order single.
		/// </summary>
		/// <param name="order">The order.</param>
		public void SendNewOrderSingle(SingleOrder order)
		{
			byte transtype = (byte)155;
			if (order.OrderType == OrderType.Limit)
			{
				transtype = (byte)20;
			}
			if (CheckLimit(order))
			{
				if (order.DealType == DealType.Broker)
				{
					if (loginReply != null)
					{
						// After a new-style login, broker deals go out only when the broker text
						// contains "TEE", so "TEE" and "TEEM" both pass. Others are dropped
						// without any event. Before such a login, loginReply is null and the deal
						// is sent.
						if (!loginReply.Broker.Contains("TEE"))
						{
							return;
						}
					}
					transtype = 218;
					client.Send(messageFactory.GetBuffer(transtype, ChangeOrder(order)));
				}
				else
				client.Send(messageFactory.GetBuffer(transtype, order));
			}
			else
			{
				// Example: account limit 50 and quantity 60 give a reject with this reason.
				// DealerCode is not set here, so the rejected order's ids are FailedOrder's
				// default. If that is null or empty, OrderAction gives the order a new GUID.
				FailedOrder fl = new FailedOrder();
				fl.BS = this.FromSide(order.Side);
				fl.Contract = order.Symbol;
				fl.FailReason = "Order Quantity Exceeds Limit!";
				fl.Qty = order.OrderQty;
				fl.SYVIRIXCode = order.Account;
				// OnOrder raises NewOrder with Reject and stores the order in ordersData. This
				// needs a prior login reply, because ordersData is created there.
				this.OnOrder(ChangeOrder(fl), ActionEnum.Reject);
			}
		}

		private GardeVex.Data.SingleOrder ChangeOrder(SingleOrder order)
		{
			// Broker deals go out in GardeVex form, fixed to DirectFutures and fill-or-kill.
			GardeVex.Data.SingleOrder ord = new GardeVex.Data.SingleOrder();
			ord.Account = order.Account;
			ord.Broker = order.Broker;
			ord.Exchange = GardeVex.Data.Exchange.DirectFutures;
			// ClientOrderID fills both ID and OrderID. The GardeVex-to-SingleOrder conversion
			// reads ID back into ClientOrderID.
			ord.ID = order.ClientOrderID;
			ord.OrderID = order.ClientOrderID;
			ord.OrderType = this.Change(order.OrderType);
			ord.Price = order.OrderPrice;
			ord.Quantity = order.OrderQty;
			ord.SecurityType = GardeVex.Data.SecurityType.CommonStock;
			ord.Side = this.Change(order.Side);
			ord.Symbol = order.Symbol;
			ord.TimeInForce = GardeVex.Data.TimeInForce.FillOrKill;
			ord.TransactTime = System.DateTime.Now;
			ord.ExpiryDate = order.ExpiryDate;
			// StoplossSlipTicks travels in TriggerPrice. The reverse conversion puts TriggerPrice
			// back into StoplossSlipTicks.
			ord.TriggerPrice = order.StoplossSlipTicks;
			return ord;
		}
		/// <summary>
		/// Any side other than Buy becomes Sell.
		/// </summary>
		private Alvero.GardeVex.Data.Side Change(Alvero.Trader.Data.Side side)
		{
			if (side == Alvero.Trader.Data.Side.Buy)
			{
				return GardeVex.Data.Side.Buy;
			}
			else
			return GardeVex.Data.Side.Sell;
		}
		/// <summary>
		/// Limit and StopLoss keep their meaning; every other order type is sent as Market.
		/// </summary>
		private Alvero.GardeVex.Data.OrderType Change(Alvero.Trader.Data.OrderType change)
		{
			if (change == Alvero.Trader.Data.OrderType.Limit)
			{
				return GardeVex.Data.OrderType.Limit;
			}
			else if (change == Alvero.Trader.Data.OrderType.StopLoss)
			{
				return GardeVex.Data.OrderType.StopLoss;
			}
			else
			return Alvero.GardeVex.Data.OrderType.Market;
		}
		/// <summary>
		/// Produces the "B" or "S" code. The order conversions test the same field against
		/// lowercase "b" after ToLower.
		/// </summary>
		private string FromSide(Alvero.Trader.Data.Side side)
		{
			if (side == Alvero.Trader.Data.Side.Buy)
			{
				return "B";
			}
			else
			{
				return "S";
			}
		}
		/// <summary>
		/// Gets the account limit.
		/// </summary>
		/// <param name="account">The account.</param>
		/// <returns></returns>
		private int GetAccountLimit(string account)
		{
			foreach (Account acc in currentUser.Accounts)
			{
				if (acc.SYVIRIXCode == account)
				{
					return acc.FutureLimit;
				}
			}
			return 0;
		}
		/// <summary>
		/// Checks the limit.
		/// </summary>
		/// <param name="order">The order.</param>
		/// <returns></returns>
		private bool CheckLimit(SingleOrder order)
		{
			if (instruments != null)
			{
				Instrument ins;
				if (instruments.TryGetValue(order.Symbol, out ins))
				{
					if (ins.AssetSubClass == AssetSubClass.IndividualFuture)
					{
						return true;
					}
				}
			}

			if (order.DealType == DealType.Broker)
			{
				return true;
			}
			if (otherinstruments != null)
			{
				Instrument ins;
				if (otherinstruments.TryGetValue(order.Symbol, out ins))
				{
					if (ins.AssetSubClass == AssetSubClass.IndividualFuture)
					{
						return true;
					}
				}
			}
			if (currentUser != null)
			{
				int limit = GetAccountLimit(order.Account);
				// The limit is inclusive. Example: with limit 100, a quantity of 100 passes and
				// 101 fails.
				if (order.OrderQty > limit)
				{
					return false;
				}
				else
					return true;
			}
			else if (currentUsers != null)
			{
				// Borrows currentUser just for GetAccountLimit and then clears it. Later calls
				// therefore still take the currentUsers branch, and a single-user snapshot is not
				// faked.
				currentUser = GetCurrentUser(order.Account);
				if (currentUser == null)
				{
					// could be broker order
					return true;
				}
				int limit = GetAccountLimit(order.Account);
				currentUser = null;
				if (order.OrderQty > limit)
				{
					return false;
				}
				else
					return true;
			}
			return true;
		}
		/// <summary>
		/// Gets the current user.
		/// </summary>
		/// <param name="account">The account.</param>
		/// <returns></returns>
		private User GetCurrentUser(string account)
		{
			foreach (User u in currentUsers)
			{
				foreach (Account acc in u.Accounts)
				{
					if (acc.SYVIRIXCode == account)
					{
						return u;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Sends the order cancel request.
		/// </summary>
		/// <param name="request">The request.</param>
		public void SendOrderCancelRequest(OrderCancelRequest request)
		{
			try
			{
				// Client deals are cancelled with message 21 and broker deals with 234. Any
				// exception, including a null socket, becomes an Error event with code 100 instead
				// of being thrown.
				if (!(request.DealType == DealType.Broker))
				{
					client.Send(messageFactory.GetBuffer(21, request));
				}
				else
				{
					client.Send(messageFactory.GetBuffer(234, request));
				}
			}
			catch (Exception ex)
			{
				this.OnError(ex.ToString());
			}
		}
		/// <summary>
		/// Sends the order status request.
		/// </summary>
		/// <param name="request">The request.</param>
		public void SendOrderStatusRequest(OrderStatusRequest request)
		{
			throw new Exception("The method or operation is not implemented.");
		}


		/// <summary>
		/// Each decoded object is tested against every type below in sequence rather than with
		/// else-if. Only the two login replies return early, which also skips the timing report.
		/// Any exception ends handling of this message and is raised as Error, with the message
		/// number as the code.
		/// </summary>
		private void OnData(byte[] data, byte messagenumber, int messagelength)
		{
			try
			{
				StopWatch.Start();
				OnInfo(messagenumber, "Message received : " + data.Length.ToString());
				// Stamped before decoding, so even a message that fails to decode keeps the
				// watchdog from reconnecting.
				this.lastservermsgtime = System.DateTime.Now;
				
				object obj = messageFactory.GetMessage(data, messagenumber, (int)messagelength);
				if (obj != null)
				{
					OnInfo(messagenumber, "Message received : " + obj.GetType().Name);
				}
				if (obj is UnknownData)
				{
					UnknownData unknown = obj as UnknownData;
					OnOtherData(unknown.Data);
				}

				// Raises Initialized once the server reports that the login sequence has finished
				// sending.
				if (obj is FinishedLogin)
				{
					this.OnInitialized();
				}
				if (obj is Echo)
				{
					Echo echo = obj as Echo;
					OnNewHeartbeat(echo.ServerSendTime);
				}
				if (obj is LoginReply)
				{
					// Older login reply. It leaves the default broker and any existing account list
					// as they are.
					this.status = ProviderStatus.Authenticated;
					LoginReply login = obj as LoginReply;
					this.isDealer = login.IsDealer;
					// Creates an empty account list only when none exists, so accounts from an
					// earlier session stay.
					if (this.accountList == null)
					{
						this.accountList = new FuturesAccounts();
					}
					// LoggedIn is raised synchronously before isauthenticated is set and before
					// the caches below are created. Handlers that read IsAuthenticated therefore
					// see false, and OnLoggedIn also restarts the watchdog.
					this.OnLoggedIn();
					this.isauthenticated = true;
					this.OnStatusChanged();
					// Every session cache is replaced. Quotes, VWAPs and opens from a previous
					// session are lost, and CancelOrder can only find orders reported after this
					// login.
					activeOrders = new Orders();
					ordersData = new Dictionary<string,SingleOrder>();

					currentQuotes = new Dictionary<string, FullQuote>();
					currentDepths = new Dictionary<string, Depth>();
					vwaps = new Dictionary<string, VWAP>();
					opens = new Dictionary<string, double>();
					return;
				}
				if (obj is LoginReplyNew)
				{
					this.status = ProviderStatus.Authenticated;
					loginReply = obj as LoginReplyNew;
					this.isDealer = loginReply.IsDealer;
					// Unlike the older reply, this one sets defaultBroker, which changes Name and
					// ShortName. It also replaces the account list with an empty one.
					this.defaultBroker = this.loginReply.Broker;
					OnLoggedIn();
					isauthenticated = true;
					OnStatusChanged();
					activeOrders = new Orders();
					ordersData = new Dictionary<string, SingleOrder>();

					currentQuotes = new Dictionary<string, FullQuote>();
					currentDepths = new Dictionary<string, Depth>();
					vwaps = new Dictionary<string, VWAP>();
					opens = new Dictionary<string, double>();
					this.accountList = new FuturesAccounts();
					return;
				}
				if (obj is Password)
				{
					Password password = obj as Password;
					// A non-empty PasswordError on the reply means failure and carries the reason.
					// An empty one means the change took effect, and PasswordChanged reports the
					// user and the new password from d.
					if (password.PasswordError != "")
					{
						OnShowMessage("Could not change password! " + password.PasswordError);
					}
					else
					{
						OnPasswordChanged(password.UserName, password.d);
						OnShowMessage("Password changed successfully!");
					}
				}
				// new executions - do an execution report, not trade
				if (obj is GardeVex.Data.ExecutionReport)
				{
					GardeVex.Data.ExecutionReport ld = obj as GardeVex.Data.ExecutionReport;
					// Each execution is raised as a new deal and then folded into the holdings
					// cache, which may also raise NewPosition.
					ExecutionReport er = ChangeExecutionReport(ld);
					OnDeal(er, ActionEnum.New);
					this.UpdateHolding(ld);
				}
				if (obj is GardeVex.Data.ExecutionReports)
				{
					GardeVex.Data.ExecutionReports ld = obj as GardeVex.Data.ExecutionReports;
					if (ld.Reports != null)
					{
						foreach (GardeVex.Data.ExecutionReport ld2 in ld.Reports.Values)
						{
							ExecutionReport er = ChangeExecutionReport(ld2);
							OnDeal(er, ActionEnum.New);
							this.UpdateHolding(ld2);
						}
					}
				}
				// GardeVex orders
				if (obj is GardeVex.Data.SingleOrder)
				{
					GardeVex.Data.SingleOrder order = obj as GardeVex.Data.SingleOrder;
					// These go out through the OrderReport event, not NewOrder, and do not touch
					// ordersData.
					OnOrderReport(ChangeOrder(order));
				}
				if (obj is GardeVex.Data.SingleOrders)
				{
					GardeVex.Data.SingleOrders orders = obj as GardeVex.Data.SingleOrders;
					if (orders.Orders != null)
					{
						foreach (GardeVex.Data.SingleOrder order in orders.Orders.Values)
						{
							OnOrderReport(ChangeOrder(order));
						}
					}
				}

				if (obj is GardeVex.Data.Holding)
				{
					GardeVex.Data.Holding holding = obj as GardeVex.Data.Holding;
					// A holding resets the opening holding for its key. UpdateHolding raises
					// NewPosition only when there was trading or a close.
					this.UpdateHolding(holding);
				}
				if (obj is GardeVex.Data.Holdings)
				{
					GardeVex.Data.Holdings holdings = obj as GardeVex.Data.Holdings;
					if (holdings.Data != null)
					{
						foreach (GardeVex.Data.Holding holding in holdings.Data.Values)
						{
							this.UpdateHolding(holding);
						}
					}
				}
				if (obj is GardeVex.Data.Account)
				{
					GardeVex.Data.Account ac = obj as GardeVex.Data.Account;
					FuturesAccount fa = this.ChangeAccount(ac);
					// The display name comes from the Users snapshot when there is one, then from
					// the single User, and otherwise is the bare user name.
					if (this.currentUsers != null)
					{
						User user = this.currentUsers[ac.UserName];
						fa.Name = user.FirstName + " " + user.LastName;
					}
					else if (this.currentUser != null)
					{
						fa.Name = this.currentUser.FirstName + " " + this.currentUser.LastName;
					}
					else
					{
						fa.Name = ac.UserName;
					}
// An account with the same number is removed before the new one is added, so repeated messages
// update rather than duplicate. accountList must exist here; a login reply or the Accounts getters
// create it.
if (accountList.Contains(fa.Account))
{
accountList.Remove(fa.Account);
}
					this.accountList.Add(fa);
					this.OnAccount(fa, ActionEnum.New);
				}
				if (obj is GardeVex.Data.Accounts)
				{
					GardeVex.Data.Accounts ac = obj as GardeVex.Data.Accounts;
					// Each account is merged the same way as a single Account message, but one
					// NewAccountList event replaces the per-account events.
					foreach (GardeVex.Data.Account acc in ac.AccountList.Values)
					{
						FuturesAccount fa = this.ChangeAccount(acc);
						if (this.currentUsers != null)
						{
							User user = this.currentUsers[acc.UserName];
							fa.Name = user.FirstName + " " + user.LastName;
						}
						else if (this.currentUser != null)
						{
							fa.Name = this.currentUser.FirstName + " " + this.currentUser.LastName;
						}
						else
						{
							fa.Name = acc.UserName;
						}
if (accountList.Contains(fa.Account))
{
accountList.Remove(fa.Account);
}
						this.accountList.Add(fa);
					}
					this.OnAccountList(this.accountList);
				}

				if (obj is TradeHistoryList)
				{
					// The instrument passed with the history carries only the symbol, plus one
					// decimal place on ALMELIO. It is not taken from instruments.
					Instrument ins = new Instrument();
					ins.Symbol = (obj as TradeHistoryList).Symbol;

					// ALMELIO history prices use one decimal place, as in ChangeDepthToFullQuote.
					if (exchange == Exchange.ALMELIO)
					{
						ins.DecimalPlaces = 1;
					}

					List<Trade> trades = GetTrades(obj as TradeHistoryList);
					this.OnNewTradeList(trades, ins);

					// they come in order, so add sequentially
					VWAP vw = new VWAP();
					// The VWAP is rebuilt from the full history and replaces any VWAP built from
					// live trades.
					vw.AddTrades(trades);
					if (this.vwaps.ContainsKey(ins.Symbol))
					{
						this.vwaps[ins.Symbol] = vw;
					}
					else
					{
						this.vwaps.Add(ins.Symbol, vw);
					}

					if (this.opens.ContainsKey(ins.Symbol))
					{
						// The first history trade becomes the open. An empty history makes
						// trades[0] throw after NewTradeList and the VWAP update have already
						// happened, and the catch reports it.
						this.opens[ins.Symbol] = trades[0].Price;
					}
					else
					{
						this.opens.Add(ins.Symbol, trades[0].Price);
					}
				}
				// instruments
				if (obj is Contracts)
				{
					// Replaces all instruments, including derived ones added earlier by
					// GetOtherInstrument, and then publishes the full list.
					this.instruments = this.GetInstruments(obj as Contracts);
					this.OnInstrumentDefinition(this.GetInstrumentsFromDictionary(instruments));
				}
				// mtm
				if (obj is MarkToMarkets)
				{
					// MTMReceived is raised before the marks are applied, so its handlers still
					// see the old values.
					this.OnMTMReceived();
					MarkToMarkets mtms = obj as MarkToMarkets;
					if (instruments != null)
					{
						foreach (MarkToMarket m2m in mtms)
						{
							if (instruments.ContainsKey(m2m.Contract))
							{
								// Every entry put in instruments by GetInstruments or
								// GetOtherInstrument is a FutureInstrument, so this cast holds for
								// them. Marks for unknown contracts are skipped.
								FutureInstrument fi = (FutureInstrument)instruments[m2m.Contract];
								fi.MarkToMarket = m2m.MarkTo;
								fi.Volatility = m2m.Volatility;
							}
						}
						this.OnInstrumentDefinition(this.GetInstrumentsFromDictionary(instruments));
					}
				}
				// trades
				if (obj is TradeMessage)
				{
					TradeMessage trade = obj as TradeMessage;
					// Needs instruments and currentQuotes from earlier messages; if either is
					// null, the exception is reported through Error. Only known symbols raise
					// NewTrade and update the cached quote's last trade.
					if (instruments.ContainsKey(trade.Symbol))
					{
						Instrument inst = instruments[trade.Symbol];
						OnNewTrade(trade.Trade, inst);
						if (currentQuotes.ContainsKey(trade.Symbol))
						{
							FullQuote fq = currentQuotes[trade.Symbol];
							fq.LastTrade = trade.Trade;
						}
					}

					// VWAP and open are kept for every symbol, known or not.
					if (this.vwaps.ContainsKey(trade.Symbol))
					{
						this.vwaps[trade.Symbol].AddTrade(trade.Trade);
					}
					else
					{
						// they come in order, so add sequentially
						VWAP vw = new VWAP();
						vw.AddTrade(trade.Trade);
						this.vwaps.Add(trade.Symbol, vw);
					}
					// A live trade sets the open only when neither history nor an earlier trade
					// has set one.
					if (!this.opens.ContainsKey(trade.Symbol))
					{
						this.opens.Add(trade.Symbol, trade.Trade.Price);
					}
				}

				if (obj is GardeVex.Data.SiloAuctionFiles)
				{
					GardeVex.Data.SiloAuctionFiles auctionlist = obj as GardeVex.Data.SiloAuctionFiles;
					this.OnSiloAuctionList(new List<GardeVex.Data.SiloAuction>(auctionlist.SiloAuctions));
					this.OnSiloAuctionOrderList(new List<GardeVex.Data.SiloAuctionOrder>(auctionlist.SiloAuctionOrders));
				}
				if (obj is GardeVex.Data.SiloAuctionAction)
				{
					GardeVex.Data.SiloAuctionAction auctionaction = obj as GardeVex.Data.SiloAuctionAction;
					this.OnSiloAuctionAction(auctionaction.MyAction, auctionaction.AuctionData);
				}
				if (obj is GardeVex.Data.SiloAuctionOrderAction)
				{
					GardeVex.Data.SiloAuctionOrderAction auctionaction = obj as GardeVex.Data.SiloAuctionOrderAction;
					this.OnSiloAuctionOrderAction(auctionaction.MyAction, auctionaction.OrderData);
				}
				if (obj is Ralmedex.Telnedor.Depths)
				{
					List<FullQuote> list = new List<FullQuote>();
					List<Depth> newdepths = new List<Depth>();
					Depths depths = obj as Depths;
OnInfo(messagenumber, "Depth List received : " + depths.Count.ToString());
					// First pass: depths for contracts not yet in instruments are collected so
					// they can be defined before quotes are built.
					foreach (Depth depth in depths)
					{
						if (!instruments.ContainsKey(depth.Contract))
						{
							newdepths.Add(depth);
						}
					}
					if( newdepths.Count > 0)
					{
// otherinstruments is replaced by just this batch. GetOtherInstrument may also add contracts with
// a known underlying to instruments, and a contract repeated in the batch makes dict.Add throw.
otherinstruments = GetOtherInstruments(newdepths);
						this.OnOtherInstrumentDefinition(this.GetInstrumentsFromDictionary(this.otherinstruments));
					}
					// Second pass runs after the definitions, so contracts that just gained an
					// underlying now produce quotes. Those still unknown give null and are left
					// out of the snapshot.
					foreach (Depth depth in depths)
					{
						FullQuote fq = this.ChangeDepthToFullQuote(depth);
						if (fq != null)
						{
							if (currentQuotes.ContainsKey(fq.Instrument.Symbol))
							{
								// The new quote takes over the previous LastTrade, which may hold
								// a real trade size from a TradeMessage, in place of the zero-size
								// trade built from the depth.
								fq.LastTrade = currentQuotes[fq.Instrument.Symbol].LastTrade;
								currentQuotes[fq.Instrument.Symbol] = fq;
							}
							else
							{
								currentQuotes.Add(fq.Instrument.Symbol, fq);
							}
							list.Add(fq);
						}
					}
					// One snapshot event carries every quote from this list.
					this.OnNewFullQuoteSnapshot(list);
				}
				if (obj is Depth)
				{
					Depth depth = obj as Depth;
					OnInfo(messagenumber, "Depth received : " + depth.Contract);
					// An unknown contract is announced on every depth until GetOtherInstrument
					// finds its underlying and stores it in instruments. otherinstruments is not
					// updated here.
					if (!instruments.ContainsKey(depth.Contract))
					{
						List<Instrument> ins = new List<Instrument>();
						ins.Add(GetOtherInstrument(depth));
						this.OnOtherInstrumentDefinition(ins);
					}
					FullQuote fq = ChangeDepthToFullQuote(depth);
					if (fq != null)
						{
						if (currentQuotes.ContainsKey(fq.Instrument.Symbol))
						{
							fq.LastTrade = currentQuotes[fq.Instrument.Symbol].LastTrade;
							currentQuotes[fq.Instrument.Symbol] = fq;
						}
						else
						{
							currentQuotes.Add(fq.Instrument.Symbol, fq);
						}
						OnNewFullQuote(fq);
					}
				}
				if (obj is StoplossOrder)
				{
					// Stop-loss orders from the server arrive as new orders.
					OnOrder(ChangeOrder(obj as StoplossOrder), ActionEnum.New);
				}
				if (obj is SuspendStoplossOrder)
				{
					SuspendStoplossOrder sorder = obj as SuspendStoplossOrder;
					// A suspended stop-loss is passed on with the Reject action and Suspended
					// status. OrderAction then updates only the trader, status, type and comment
					// of a stored order with that reference.
					OnOrder(ChangeOrder(sorder), ActionEnum.Reject);
				}

				if (obj is FailedOrder)
				{
					FailedOrder forder = obj as FailedOrder;
					OnOrder(ChangeOrder(forder), ActionEnum.Reject);
				}
				if (obj is PositionAction)
				{
					PositionAction posact = obj as PositionAction;
					FuturesPosition pos = ChangePosition(posact.PositionData);
					// Server actions map through GetAction. An unmapped action becomes None, which
					// OrderAction ignores and NewPosition still receives.
					OnPosition(pos, GetAction(posact.MyAction));
				}

				if (obj is Position)
				{
					Position posact = obj as Position;
					FuturesPosition pos = ChangePosition(posact);
					OnPosition(pos, ActionEnum.New);
				}
				if (obj is OrderAction)
				{
					OrderAction oact = obj as OrderAction;
					ActionEnum action = GetAction(oact.MyAction);
					// OnOrder raises NewOrder and then updates ordersData according to the action.
					SingleOrder order = ChangeOrder(oact.OrderData);
					OnOrder(order, action);
				}
				if (obj is DealAction)
				{
					DealAction dact = obj as DealAction;
					// Deals raise NewDeal only. Unlike GardeVex executions, they do not update the
					// holdings cache.
					ExecutionReport deal = ChangeDealToExecutionReport(dact.DealData);
					this.OnDeal(deal, GetAction(dact.MyAction));
				}

				if (obj is Users)
				{
					Users users = obj as Users;
					// A multi-user snapshot clears currentUser and rebuilds the position, deal and
					// order lists from scratch. Accounts are merged into the existing list.
					this.currentUser = null;
					this.currentUsers = users;
					this.postionsList = new FuturesPositions();
					this.executionReportList = new FuturesDeals();
					this.orderList = new FuturesOrders();
					foreach (User user in users)
					{
						foreach (Account account in user.Accounts)
						{
							FuturesAccount acc = this.ChangeAccount(account);
							acc.Name = user.FirstName + " " + user.LastName;
if (accountList.Contains(acc.Account))
{
accountList.Remove(acc.Account);
}
							this.accountList.Add(acc);
							foreach (Position pos in account.YesterdaysPositions)
							{
								// Yesterday's positions are kept only when something was closed.
								if (pos.ClosePos != 0)
								{
									FuturesPosition fp = this.ChangePosition(pos);
if (postionsList.Contains(fp.Key))
{
postionsList[postionsList.IndexOf(fp)] = fp;
}
else
{
									this.postionsList.Add(fp);
}
								}
							}
							foreach (Position pos in account.TodaysPositions)
							{
								FuturesPosition fp = this.ChangePosition(pos);
								// Today's positions are kept when any of open, bought, sold or
								// close is nonzero. A position whose Key is already present, for
								// example from yesterday, is overwritten in place.
								if ((pos.OpenPos != 0) || (pos.Bought != 0) || (pos.Sold != 0) || (pos.ClosePos != 0))
								{
if (postionsList.Contains(fp.Key))
{
postionsList[postionsList.IndexOf(fp)] = fp;
}
else
{
postionsList.Add(fp);
}
								}
							}
							foreach (Deal deal in account.TodaysDeals)
							{
								ExecutionReport ex = this.ChangeDealToExecutionReport(deal);
								// Deals are deduplicated by ExecID, which is the deal sequence
								// number.
								if (!this.executionReportList.Contains(ex.ExecID))
								{
									this.executionReportList.Add(ex);
								}
							}
							// Active, suspended and stop-loss orders are appended without
							// deduplication.
							foreach (Order order in account.TodaysActiveOrders)
							{
								this.orderList.Add(this.ChangeOrder(order));
							}
							foreach (Order order in account.TodaysSuspendedOrders)
							{
								this.orderList.Add(this.ChangeOrder(order));
							}
							foreach (StoplossOrder order in account.TodaysStoplossOrders)
							{
								this.orderList.Add(this.ChangeOrder(order));
							}
						}
					}
					this.OnAccountList(this.accountList);
					this.OnPositionList(this.postionsList);
					// OnOrderList also feeds every order into ordersData as New.
					this.OnOrderList(this.orderList);
					this.OnExecutionReportList(this.executionReportList);
				}
				if (obj is ReportOnlyDeal)
				{
					OnReportOnlyDeal(obj as ReportOnlyDeal);
				}

				if (obj is List<ReportOnlyDeal>)
				{
					OnReportOnlyDealList(obj as List<ReportOnlyDeal>);
				}
				if (obj is List<Member>)
				{
					OnMemberList(obj as List<Member>);
				}
				if (obj is List<Dealer>)
				{
					List<Dealer> dl = obj as List<Dealer>;
					this.OnDealerList(dl);
				}
				if (obj is List<ClientData>)
				{
					OnClientList(obj as List<ClientData>);
				}
				if (obj is InfoMessage)
				{
					this.OnShowMessage((obj as InfoMessage).Message);
				}
				if (obj is User)
				{
					User user = obj as User;
					// A single-user snapshot leaves currentUsers as it was, so Account messages
					// still prefer a Users snapshot if one came earlier.
					this.currentUser = user;
					this.postionsList = new FuturesPositions();
					this.executionReportList = new FuturesDeals();
					this.orderList = new FuturesOrders();
					bool mustchangepassword = false;
					// Example: if expiry is Thursday, checking on Monday gives Monday plus 3 days,
					// which is Thursday and at least the expiry, so the warning is shown; checking
					// on Sunday does not show it.
					if (DateTime.Today.AddDays(3) >= user.PasswordExpiryDate)
					{
						mustchangepassword = true;
					}
					foreach (Account account in user.Accounts)
					{
						FuturesAccount acc = this.ChangeAccount(account);
						acc.Name = user.FirstName + " " + user.LastName;
						// Unlike the Users branch, accounts are added without removing an existing
						// entry with the same number.
						this.accountList.Add(acc);
						foreach (Position pos in account.YesterdaysPositions)
						{
							if (pos.ClosePos != 0)
								this.postionsList.Add(this.ChangePosition(pos));
						}
						foreach (Position pos in account.TodaysPositions)
						{
							// Today's positions are all kept here, including fully flat ones, and
							// each replaces an entry with the same Key.
							FuturesPosition fp = this.ChangePosition(pos);
							if (this.postionsList.Contains(fp.Key))
							{
								this.postionsList[this.postionsList.IndexOf(fp)] = fp;
							}
							else
							{
								this.postionsList.Add(fp);
							}
						}
						foreach (Deal deal in account.TodaysDeals)
						{
							ExecutionReport ex = this.ChangeDealToExecutionReport(deal);
							if (!this.executionReportList.Contains(ex.ExecID))
							{
								this.executionReportList.Add(ex);
							}
						}
						foreach (Order order in account.TodaysActiveOrders)
						{
							this.orderList.Add(this.ChangeOrder(order));
						}
						foreach (Order order in account.TodaysSuspendedOrders)
						{
							this.orderList.Add(this.ChangeOrder(order));
						}
						foreach (StoplossOrder order in account.TodaysStoplossOrders)
						{
							this.orderList.Add(this.ChangeOrder(order));
						}
					}
					this.OnAccountList(this.accountList);
					this.OnPositionList(this.postionsList);
					this.OnExecutionReportList(this.executionReportList);
					this.OnOrderList(this.orderList);
					if (mustchangepassword)
					{
						OnMustChangePassword();
					}
				}
				// The time is reported through Info under this message's number.
				float i = StopWatch.Finish();
				OnInfo(messagenumber, "Time taken : " + i.ToString());
			}
			catch (Exception ex)
			{
				OnError((int)messagenumber, ex.ToString());
			}
		}

		/// <summary>
		/// The key comes from Holding.Key. It meets entries made from executions only if that key
		/// has the same "account:symbol" form.
		/// </summary>
		private void UpdateHolding(GardeVex.Data.Holding holding)
		{
			if (this.myholdings == null)
				this.myholdings = new Dictionary<string, HoldingPosition>();
			string s = holding.Key;
			if (this.myholdings.ContainsKey(s))
			{
				this.myholdings[s].OpeningHolding = holding;
			}
			else
			{
				this.myholdings.Add(s, new GardeVex.Data.HoldingPosition(holding));
			}
			FuturesPosition fp = this.ChangePosition(this.myholdings[s]);
			// NewPosition is raised only when there was buying, selling or a close. Example: open
			// 5 with the other three at 0 raises nothing.
			if ((fp.Bought != 0) || (fp.Sold != 0) || (fp.Close != 0))
				this.OnPosition(fp, ActionEnum.New);
		}
		private void UpdateHolding(GardeVex.Data.ExecutionReport report)
		{
			if (this.myholdings == null)
				this.myholdings = new Dictionary<string, HoldingPosition>();
			// Example: account "A1" and symbol "XYZ" give key "A1:XYZ".
			string s = report.Account + ":" + report.Symbol;
			// The incoming report object itself is changed to New before it is added to the
			// holding.
			report.Status = GardeVex.Data.OrderStatus.New;
			if (this.myholdings.ContainsKey(s))
			{
				this.myholdings[s].AddExecutionReport(report);
			}
			else
			{
				// With no holding yet, an empty one dated today is created so the execution has
				// something to add to.
				GardeVex.Data.Holding h = new GardeVex.Data.Holding();
				h.Account = report.Account;
				h.Symbol = report.Symbol;
				h.HoldingDate = DateTime.Today;
				this.myholdings.Add(s, new GardeVex.Data.HoldingPosition(h));
				this.myholdings[s].AddExecutionReport(report);
			}
			FuturesPosition fp = this.ChangePosition(this.myholdings[s]);
			if ((fp.Bought != 0) || (fp.Sold != 0) || (fp.Close != 0))
				this.OnPosition(fp, ActionEnum.New);
		}

		/// <summary>
		/// Converts a GardeVex order into the trading framework's form, always as a client deal on
		/// NFX. The enum casts below convert by numeric value, so they match only where both enums
		/// number their members alike.
		/// </summary>
		private SingleOrder ChangeOrder(GardeVex.Data.SingleOrder inorder)
		{
			SingleOrder order = new SingleOrder();
			order.AverageFillPrice = inorder.AverageTradePrice;
			order.Broker = inorder.Broker;

			order.Account = inorder.Account;
			order.CounterParty.Name = order.Broker;
			order.ClientOrderID = inorder.ID;
			order.Comment = inorder.Comment;
			order.DealType = DealType.Client;
			order.Exchange = Exchange.NFX;
			order.OrderID = inorder.OrderID;
			order.OrderPrice = inorder.Price;
			order.OrderQty = inorder.Quantity;
			order.OrderStatus = (OrderStatus)inorder.OrderStatus;
			order.OrderType = (OrderType)inorder.OrderType;
			order.Trader = inorder.Trader;
			order.ProviderId = this.Id;
			order.ProviderName = this.Name;
			order.RemainingQty = inorder.RemainingQuantity;
			order.Side = (Side)inorder.Side;
			order.Symbol = inorder.Symbol;
			order.TransactTime = inorder.TransactTime;
			order.ExpiryDate = inorder.ExpiryDate;
			order.StoplossSlipTicks = inorder.TriggerPrice;

			return order;
		}
		/// <summary>
		/// Converts a GardeVex fill. Whatever the fill carries, Status always ends as New and
		/// OrderType as Limit, because each cast value is immediately overwritten; Trader and
		/// Exchange are fixed.
		/// </summary>
		private ExecutionReport ChangeExecutionReport(GardeVex.Data.ExecutionReport fill)
		{
			ExecutionReport report = new ExecutionReport();
			report.ExecID = fill.ReportID;
			report.ClientOrderID = fill.ID;
			report.CounterParty = fill.CounterParty.ToString();
			report.LastPrice = fill.TradePrice;
			report.LastQty = fill.TradeQuantity;
			report.TransactTime = fill.TransactTime;
			report.Status = (OrderStatus)fill.Status;
			report.Status = OrderStatus.New;
			report.OrigClientOrderId = fill.OriginalID;
			report.Account = fill.Account;
			report.Broker = fill.Broker;
			report.Symbol = fill.Symbol;
			report.SymbolName = fill.Symbol;
			report.Side = (Side)fill.Side;
			report.OrderType = (OrderType)fill.OrderType;
			report.OrderType = OrderType.Limit;
			report.OrderPrice = fill.OrderPrice;
			report.OrderQty = fill.OrderQuantity;
			report.OrderID = fill.OrderID;
			report.Trader = "CFDAPI";
			report.Exchange = Exchange.CFX;
			report.ProviderId = this.Id;
			report.ProviderName = this.Name;
			return report;
		}

		private void OnOrderReport(SingleOrder msg)
		{
			if (this.OrderReport != null)
			{
				this.OrderReport(this, new OrderReportEventArgs(msg));
			}
		}
		private void OnExecutionReport(ExecutionReport msg)
		{
			if (this.ExecutionReport != null)
			{
				this.ExecutionReport(this, new ExecutionReportEventArgs(msg));
			}
		}

		/// <summary>
		/// Delete, New and Update map directly; any other server action gives None.
		/// </summary>
		private ActionEnum GetAction(Action action)
		{
			switch (action)
			{
				case Action.Delete:
					return ActionEnum.Delete;
				case Action.New:
					return ActionEnum.New;
				case Action.Update:
					return ActionEnum.Update;
			}
			return ActionEnum.None;
		}
		/// <summary>
		/// Copies the values into a new list, so later additions to the dictionary do not change an
		/// event's list. The instrument objects themselves are shared.
		/// </summary>
		private List<Instrument> GetInstrumentsFromDictionary(Dictionary<string, Instrument> dict)
		{
			Instrument[] ins = new Instrument[dict.Count];
			dict.Values.CopyTo(ins, 0);
			return new List<Instrument>(ins);
		}
		/// <summary>
		/// Clears both flags and raises StatusChanged, then Disconnected. The watchdog is not
		/// stopped, so within market hours it reconnects once the silence reaches 62 seconds.
		/// </summary>
		private void OnSocketDisconnected()
		{
			this.status = ProviderStatus.Disconnected;
			this.isauthenticated = false;
			isconnected = false;
			this.OnStatusChanged();
			this.OnDisconnected();
		}
		private void OnError(string msg)
		{
			this.OnError(100, msg);
		}
		private void OnSend(int length)
		{
		}
		/// <summary>
		/// Guarded send that raises Error 100 instead of sending when not connected or not
		/// authenticated. The public send methods call client.Send directly instead.
		/// </summary>
		private void Send(byte[] data)
		{
			if (!this.isconnected)
			{
				OnError(100, "Provider is not connected, can not send data!");
			}
			else if (!this.isauthenticated)
			{
				OnError(100, "Provider is not authenticated, can not send data, please check your user name and/or password!");
			}
			else
				client.Send(data);
		}
		/// <summary>
		/// Sends message 1 with the stored credentials and a fixed version string, after moving
		/// status to Authenticating.
		/// </summary>
		private void LogIn()
		{
			LoginArgs login = new LoginArgs();
			login.UserName = username;
			login.Password = password;
login.Version = "2.1.1.702";
			status = ProviderStatus.Authenticating;
			OnStatusChanged();
			// Send Login info to connected client
			client.Send(messageFactory.GetBuffer(1, login));
		}
		private ExecutionReport ChangeOrderToExecutionReport(Order msg)
		{
			ExecutionReport report = new ExecutionReport();
			report.Account = msg.Principle;
			if (msg.BuySell.ToString().ToLower() == "b")
			{
				report.Side = Side.Buy;
			}
			else
			{
				report.Side = Side.Sell;
			}
			// The client order id prefers the reference code and falls back to the sequence number
			// when the reference is empty.
			if (msg.ReferenceCode != "")
			{
				report.ClientOrderID = msg.ReferenceCode;
			}
			else
			{
				report.ClientOrderID = msg.Seq.ToString();
			}
			report.Symbol = msg.Contract;
			report.Trader = msg.Dealer;
			report.Exchange = exchange;
			report.ExecID = msg.Seq.ToString();
			report.Broker = msg.Member;
			report.OrderQty = msg.OrigQty;
			report.OrderType = OrderType.Limit;
			report.OrderPrice = msg.Price;
			report.Capacity = 'P';
			// DateTime.Parse uses the current culture and throws FormatException on unreadable
			// text. The catch in OnData turns that into an Error event.
			report.TransactTime = System.DateTime.Parse(msg.OrderTime);
			report.OrderID = msg.Seq.ToString();
			report.ProviderId = this.Id;
			report.ProviderName = this.Name;
			return report;
		}
		/// <summary>
		/// 'A' gives New, 'S' gives Cancelled and 'D' gives Filled. Any other state is treated as
		/// New.
		/// </summary>
		private OrderStatus GetOrderStatus(char orderstate)
		{
			switch (orderstate)
			{
				case 'A':
					{
						return OrderStatus.New;
					}
				case 'S':
					{
						return OrderStatus.Cancelled;
					}
				case 'D':
					{
						return OrderStatus.Filled;
					}
				default:
					{
						return OrderStatus.New;
					}
			}
		}
		private SingleOrder ChangeOrder(Order msg)
		{
			SingleOrder order = new SingleOrder();
			order.Account = msg.Principle;
			if (msg.BuySell.ToString().ToLower() == "b")
			{
				order.Side = Side.Buy;
			}
			else
			{
				order.Side = Side.Sell;
			}
			// Here the sequence number becomes ClientOrderID and the reference code becomes
			// OrderID. This is the reverse of ChangeOrderToExecutionReport's preference.
			order.ClientOrderID = msg.Seq.ToString();
			order.OrderStatus = GetOrderStatus(msg.State);
			order.Symbol = msg.Contract;
			order.SymbolName = msg.Contract;
			order.Trader = msg.Dealer;
			order.Exchange = exchange;
			order.Broker = msg.Member;
			order.OrderQty = msg.Qty;
			order.OrderType = OrderType.Limit;
			order.OrderPrice = msg.Price;
			order.Capacity = 'P';
			order.TransactTime = System.DateTime.Parse(msg.OrderTime);
			order.OrderID = msg.ReferenceCode;
			order.ProviderId = this.Id;
			order.ProviderName = this.Name;
			order.RemainingQty = msg.Qty;
order.ExpiryDate = DateTime.Today;
order.StoplossSlipTicks = 0;
			return order;
		}
		private SingleOrder ChangeOrder(StoplossOrder msg)
		{
			SingleOrder order = new SingleOrder();
			order.Account = msg.SYVIRIXCode;
			if (msg.BuySell.ToString().ToLower() == "b")
			{
				order.Side = Side.Buy;
			}
			else
			{
				order.Side = Side.Sell;
			}
			order.Symbol = msg.Contract;
			order.SymbolName = msg.Contract;
			order.Trader = "Telnedor";
			order.Exchange = exchange;
			order.Broker = defaultBroker;
			order.OrderQty = msg.Qty;
			order.OrderType = OrderType.StopLoss;
			order.OrderStatus = OrderStatus.New;
			// Example: trigger 100 and slip 2 give a buy limit of 102 or a sell limit of 98. In
			// both cases StoplossSlipTicks holds the trigger price, 100, not the slip.
			if (order.Side == Side.Buy)
			{
				order.OrderPrice = (double)(msg.Price + msg.SlipPoints);
				order.StoplossSlipTicks = (double)msg.Price;
			}
			else
			{
				order.OrderPrice = (double)(msg.Price - msg.SlipPoints);
				order.StoplossSlipTicks = (double)msg.Price;
			}
			order.Capacity = 'P';
			order.TransactTime = msg.EntryDateTime;
			order.OrderID = msg.ReferenceCode;
			order.ClientOrderID = msg.ReferenceCode;
			order.ProviderId = this.Id;
			// These conversions use the plain name field, not Name, so the exchange and broker are
			// not in ProviderName.
			order.ProviderName = this.name;
order.ExpiryDate = DateTime.Today;
order.RemainingQty = order.OrderQty;
			return order;
		}
		/// <summary>
		/// Builds a rejected limit order with price 0, using DealerCode for both ids and the
		/// failure reason as the comment.
		/// </summary>
		private SingleOrder ChangeOrder(FailedOrder msg)
		{
			SingleOrder order = new SingleOrder();
			order.Account = msg.SYVIRIXCode;
			if (msg.BS.ToString().ToLower() == "b")
			{
				order.Side = Side.Buy;
			}
			else
			{
				order.Side = Side.Sell;
			}
			order.Symbol = msg.Contract;
			order.SymbolName = msg.Contract;
			order.Trader = msg.DealerCode;
			order.Exchange = exchange;
			order.Broker = defaultBroker;
			order.OrderQty = msg.Qty;
			order.OrderType = OrderType.Limit;
			order.OrderStatus = OrderStatus.Rejected;
			order.OrderPrice = 0;
			order.Capacity = 'P';
			order.TransactTime = System.DateTime.Now;
			string s = msg.DealerCode;
			order.OrderID = s;
			order.ClientOrderID = s;
			order.ProviderId = this.Id;
			order.ProviderName = this.name;
			order.Comment = msg.FailReason;
			return order;
		}
		/// <summary>
		/// Only account, reference and status are known. Symbol, side and quantity stay at their
		/// defaults.
		/// </summary>
		private SingleOrder ChangeOrder(SuspendStoplossOrder msg)
		{
			SingleOrder order = new SingleOrder();
			order.Account = msg.Account;
			order.Trader = "Telnedor";
			order.Broker = defaultBroker;
			order.OrderType = OrderType.StopLoss;
			order.OrderStatus = OrderStatus.Suspended;
			order.TransactTime = System.DateTime.Now;
			order.OrderID = msg.ReferenceCode;
			order.ClientOrderID = msg.ReferenceCode;
			order.ProviderId = this.Id;
			order.ProviderName = this.name;
			order.Comment = "Suspended Stoploss";
			return order;
		}
		/// <summary>
		/// Unlike the stop-loss order conversion, this one keeps the raw price as OrderPrice and
		/// the slip points in StoplossSlipTicks.
		/// </summary>
		private ExecutionReport ChangeStoplossOrderToExecutionReport(StoplossOrder msg)
		{
			ExecutionReport report = new ExecutionReport();
			report.Account = msg.SYVIRIXCode;
			if (msg.BuySell.ToString().ToLower() == "b")
			{
				report.Side = Side.Buy;
			}
			else
			{
				report.Side = Side.Sell;
			}
			report.Symbol = msg.Contract;
			report.Trader = "Telnedor";
			report.Exchange = exchange;
			report.ExecID = msg.ReferenceCode;
			report.Broker = defaultBroker;
			report.OrderQty = msg.Qty;
			report.OrderType = OrderType.StopLoss;
			report.OrderPrice = (double)msg.Price;
			report.StoplossSlipTicks = (double)msg.SlipPoints;
			report.Capacity = 'P';
			report.TransactTime = msg.EntryDateTime;
			report.OrderID = msg.ReferenceCode;
			report.ClientOrderID = msg.ReferenceCode;
			report.ProviderId = this.Id;
			report.ProviderName = this.name;
			return report;
		}
		private ExecutionReport ChangeSuspendStoplossOrderToExecutionReport(SuspendStoplossOrder msg)
		{
			ExecutionReport report = new ExecutionReport();
			report.Trader = "Telnedor";
			report.Exchange = exchange;
			report.ExecID = msg.ReferenceCode;
			report.Broker = defaultBroker;
			report.OrderType = OrderType.StopLoss;
			report.Capacity = 'P';
			report.TransactTime = System.DateTime.Now;
			report.OrderID = msg.ReferenceCode;
			report.ClientOrderID = msg.ReferenceCode;
			report.ProviderId = this.Id;
			report.ProviderName = this.name;
			return report;
		}
		private ExecutionReport ChangeFailedOrderToExecutionReport(FailedOrder msg)
		{
			ExecutionReport report = new ExecutionReport();
			report.Trader = "Telnedor";
			report.Exchange = exchange;
			report.ExecID = msg.DealerCode;
			report.Broker = defaultBroker;
			report.Account = msg.SYVIRIXCode;
			report.OrderQty = msg.Qty;
			if (msg.BS.ToString().ToLower() == "b")
			{
				report.Side = Side.Buy;
			}
			else
			{
				report.Side = Side.Sell;
			}
			report.Capacity = 'P';
			report.TransactTime = System.DateTime.Now;
			report.OrderID = "NONE";
			report.ClientOrderID = msg.DealerCode;
			report.ProviderId = this.Id;
			report.ProviderName = this.name;
			return report;
		}
		private ExecutionReport ChangeSuspendOrderToExecutionReport(SuspendOrder msg)
		{
			ExecutionReport report = new ExecutionReport();
			report.Trader = "Telnedor";
			report.Exchange = exchange;
			report.ExecID = msg.Seq.ToString();
			report.Broker = defaultBroker;
			report.OrderType = OrderType.Limit;
			report.Capacity = 'P';
			report.TransactTime = System.DateTime.Now;
			report.OrderID = msg.Seq.ToString();
			Order o = null;
			// The client order id comes from the active order with the same sequence number. When
			// that reference is empty, the sequence number text is used.
			if (this.activeOrders.Contains(msg.Seq))
			{
				o = this.activeOrders[msg.Seq];
			}
			if (o != null)
			{
				report.ClientOrderID = o.ReferenceCode;
			}
			if (report.ClientOrderID == "")
			{
				report.ClientOrderID = msg.Seq.ToString();
			}
			report.ProviderId = this.Id;
			report.ProviderName = this.name;
			return report;
		}
		/// <summary>
		/// Converts a deal into an execution report. ExecID holds the deal sequence number, which
		/// AssignDeal later parses back with long.Parse.
		/// </summary>
		private ExecutionReport ChangeDealToExecutionReport(Deal msg)
		{
			ExecutionReport report = new ExecutionReport();
			report.Account = msg.Principle;
			report.Broker = msg.Member;
			// For the broker's own book, the sub account becomes the account when it is set.
			// Example: Principle "TEE", Member "TEE" and SubAcc "C12" give Account "C12".
			if (msg.Principle == report.Broker)
			{
				report.Account = (string.IsNullOrEmpty(msg.SubAcc) ? msg.Principle : msg.SubAcc);
			}
			if (msg.BuySell.ToString().ToLower() == "b")
			{
				report.Side = Side.Buy;
			}
			else
			{
				report.Side = Side.Sell;
			}
			report.ClientOrderID = msg.ReferenceCode;
			report.Symbol = msg.Contract;
				report.Trader = msg.Dealer;
			report.Exchange = exchange;
			report.SymbolName = msg.Contract;
			report.Status = OrderStatus.New;
			report.ExecID = msg.DealSeq.ToString();
			report.LastQty = msg.Qty;
			report.OrderType = OrderType.Limit;
			report.LastPrice = msg.Price;
			report.Capacity = 'P';
			report.TransactTime = msg.Time;
			report.OrderID = msg.Seq.ToString();
			report.ProviderId = this.Id;
			report.ProviderName = this.name;
			report.ExchangeRef = msg.ExchangeRef;
			report.SubAccount = msg.SubAcc;
			return report;
		}
		private ExecutionReport ChangeERToExecutionReport(GardeVex.Data.ExecutionReport msg)
		{
			ExecutionReport report = new ExecutionReport();
			report.Account = msg.Account;
			report.Broker = msg.Broker;
			if (msg.Side == GardeVex.Data.Side.Buy)
			{
				report.Side = Side.Buy;
			}
			else
			{
				report.Side = Side.Sell;
			}
			// Both ClientOrderID and ExecID take the message's ID.
			report.ClientOrderID = msg.ID;
			report.Symbol = msg.Symbol;
			report.Trader = msg.Trader;
			report.Exchange = exchange;
			report.SymbolName = msg.Name;
			report.Status = OrderStatus.New;
			report.ExecID = msg.ID;
			report.LastQty = msg.TradeQuantity;
			report.OrderType = OrderType.Limit;
			report.LastPrice = msg.TradePrice;
			report.Capacity = 'P';
			report.TransactTime = msg.TransactTime;
			report.OrderID = msg.OrderID;
			report.ProviderId = this.Id;
			report.ProviderName = this.name;
			return report;
		}
		private MarketData ChangePriceUpdateToMarketData(Depth msg)
		{
			MarketData data = new MarketData();
			data.Change = (double)msg.Change;
			data.Exchange = exchange;
			data.HighPrice = (double)msg.High;
			data.LastPrice = (double)msg.Last;
			data.LowPrice = (double)msg.Low;
			data.OpenInterest = 0;
			data.ProviderId = this.Id;
			data.Symbol = msg.Contract;
			data.Volume = msg.Volume;
			return data;
		}
		/// <summary>
		/// Builds a quote only for contracts already in instruments. Every price is rounded to the
		/// contract's decimal places, and unknown contracts give null with Info code 3333.
		/// </summary>
		private FullQuote ChangeDepthToFullQuote(Depth depth)
		{
			FullQuote quote = new FullQuote();
			if (instruments.ContainsKey(depth.Contract))
			{
				Instrument ins = instruments[depth.Contract];
				// ALMELIO depths with two decimal places are cut to one. The incoming depth object is
				// changed as well.
				if ((depth.DecimalPlaces == 2) && (exchange == Exchange.ALMELIO))
				{
					depth.DecimalPlaces = 1;
				}
				// The quote's own instrument gets the symbol and decimal places here; the stored
				// instrument is not attached.
				quote.Instrument.DecimalPlaces = (byte)depth.DecimalPlaces;
				int d = quote.Instrument.DecimalPlaces;
				quote.Instrument.Symbol = depth.Contract;
				double open = 0.0;
				if (opens.ContainsKey(depth.Contract))
				{
					open = opens[depth.Contract];
				}
				quote.Bar = new Daily(System.DateTime.Today, open, Math.Round((double)depth.High, d), Math.Round((double)depth.Low, d), Math.Round((double)depth.Last, d), depth.Volume, 0, 0, 0, 0);
				quote.Change = Math.Round((double)depth.Change, d);
				quote.Exchange = exchange;
				// LastTime is split on ':' and the first two parts are taken as hour and minute
				// for today. Example: "14:05" gives today 14:05:00, while text that does not parse
				// gives the current time.
				string[] times = depth.LastTime.Split(char.Parse(":"));
				System.DateTime dt;
				try
				{
					dt = new DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, System.DateTime.Today.Day, int.Parse(times[0]), int.Parse(times[1]), 0);
				}
				catch
				{
					dt = System.DateTime.Now;
				}
				quote.LastTrade = new Trade(dt, Math.Round((double)depth.Last, d), 0);
				quote.ProviderId = this.Id;
				quote.ProviderName = this.name;
				// Example: last 101.5 and change 1.2 at one decimal place give a previous close of
				// 100.3.
				quote.PreviousClose = Math.Round(quote.LastTrade.Price - quote.Change, d);
				quote.Quote = new Quote(dt, Math.Round((double)depth.Bid, d), (int)depth.BidQty, Math.Round((double)depth.Offer, d), (int)depth.OfferQty);
				quote.OrderBook = new OrderBook();
				// The principal, price and quantity lists are read in parallel, so each must be at
				// least as long as the price list. Each level's position becomes its depth index.
				for (int i = 0; i < depth.BidPrices.Count; i++)
				{
					string pn = (string)depth.BidPrinciples[i];
					double price = Math.Round(System.Convert.ToDouble(depth.BidPrices[i]), d);
					int qty = System.Convert.ToInt32(depth.BidQtys[i]);
					quote.OrderBook.BuyBook.Add(new MarketDepth(dt, pn, i, Side.Buy, price, qty));
				}
				for (int i = 0; i < depth.OfferPrices.Count; i++)
				{
					string pn = (string)depth.OfferPrinciples[i];
					double price = Math.Round(System.Convert.ToDouble(depth.OfferPrices[i]), d);
					int qty = System.Convert.ToInt32(depth.OfferQtys[i]);
					quote.OrderBook.SellBook.Add(new MarketDepth(dt, pn, i, Side.Sell, price, qty));
				}
				if (vwaps.ContainsKey(depth.Contract))
				{
					quote.VWAP = vwaps[depth.Contract].Price;
				}
				else
				{
					quote.VWAP = 0.0;
				}
				return quote;
			}
			else
			{
				OnInfo(3333, "Unknown Instrument Received : " + depth.Contract);
				return null;
			}
		}
		/// <summary>
		/// Unlike the depth conversion, this attaches the stored instrument object. With Change
		/// fixed at 0, the previous close equals the last price and the order book stays empty.
		/// </summary>
		private FullQuote ChangeCurrencyFutureQuoteToFullQuote(Alvero.GardeVex.Data.CurrencyFutureQuote depth)
		{
			FullQuote quote = new FullQuote();
			if (instruments.ContainsKey(depth.Name))
			{
				quote.Instrument = instruments[depth.Name];
				int d = quote.Instrument.DecimalPlaces;
				double open = 0.0;
				if (opens.ContainsKey(depth.Name))
				{
					open = opens[depth.Name];
				}
				quote.Bar = new Daily(System.DateTime.Today, open, 0, 0, Math.Round(depth.LastPrice, d), 0, 0, 0, 0, 0);
				quote.Change = 0;
				quote.Exchange = exchange;
				quote.LastTrade = new Trade(depth.Time, Math.Round(depth.LastPrice, d), 0);
				quote.ProviderId = this.Id;
				quote.ProviderName = this.name;
				quote.PreviousClose = Math.Round(quote.LastTrade.Price - quote.Change, d);
				quote.Quote = new Quote(depth.Time, Math.Round(depth.BuyPrice, d), depth.BuyQty, Math.Round(depth.SellPrice, d), depth.SellQty);
				quote.OrderBook = new OrderBook();
				quote.VWAP = 0;
				return quote;
			}
			else
			{
				OnInfo(3333, "Unknown Instrument Received : " + depth.Symbol);
				return null;
			}
		}
		/// <summary>
		/// Holdings are treated as equities worth 1 per point and are booked to the default broker.
		/// Prices are left at 0.
		/// </summary>
		private FuturesPosition ChangePosition(GardeVex.Data.HoldingPosition msg)
		{
			FuturesPosition fp = new FuturesPosition();
			fp.Account = msg.Account;
			fp.Bought = msg.Bought;
			fp.Open = msg.Open;
			fp.Close = msg.Close;
			fp.Sold = msg.Sold;
			fp.Symbol = msg.Symbol;
			fp.SyvirixSymbol = msg.Symbol;
			fp.Exchange = exchange;
			fp.IsEquity = true;
			fp.ValuePerPoint = 1;
			fp.OpenPrice = 0;
			fp.CurrentPrice = 0;
			fp.Broker = defaultBroker;

			return fp;
		}
		private FuturesPosition ChangePosition(Position msg)
		{
			FuturesPosition fp = new FuturesPosition();
			fp.Account = msg.Principle;
			fp.Bought = msg.Bought;
			fp.Open = msg.OpenPos;
			fp.Close = msg.ClosePos;
			fp.Sold = msg.Sold;
			fp.Symbol = msg.Contract;
			fp.SyvirixSymbol = msg.SYVIRIXName;
			fp.Exchange = exchange;
// SYVIRIX contracts are worth 10 per point, except those containing "ALMI" and equity futures, which
// are worth 1. Every other exchange uses 100.
if (exchange == Exchange.SYVIRIX)
{
fp.IsEDMFuture = true;
if (msg.IsEquityFuture)
{
fp.IsEquityFuture = true;
}
			fp.ValuePerPoint = 10;

			if (fp.Symbol.Contains("ALMI"))
			{
				fp.ValuePerPoint = 1;
			}
			if (msg.IsEquityFuture)
			{
fp.ValuePerPoint = 1;
}
}
else
{
	fp.ValuePerPoint = 100;
}
			fp.OpenPrice = 0;
			fp.CurrentPrice = 0;
			// The position's broker comes from the message's member rather than the default
			// broker.
			fp.Broker = msg.Member;

			return fp;
		}
		private FuturesAccount ChangeAccount(Account msg)
		{
			FuturesAccount account = new FuturesAccount();
			account.OpenCashBalance = msg.OpenCashBalance;
			account.OpenMarginBalance = msg.OpenMarginBalance;
			account.Account = msg.SYVIRIXCode;
			account.Broker = defaultBroker;
			account.Exchange = exchange;
			account.BrokeragePoints = System.Convert.ToDouble(msg.CommsPoints);
			return account;
		}
		/// <summary>
		/// GardeVex accounts are always marked as CFD accounts on NFX with no brokerage points.
		/// </summary>
		private FuturesAccount ChangeAccount(GardeVex.Data.Account msg)
		{
			FuturesAccount account = new FuturesAccount();
			account.OpenCashBalance = msg.CashBalance;
			account.OpenMarginBalance = msg.MarginBalance;
			account.Account = msg.AccountNumber;
			account.Broker = defaultBroker;
			account.Exchange = Exchange.NFX;
			account.IsCFD = true;
			account.BrokeragePoints = 0;
			return account;
		}
		private List<Trade> GetTrades(TradeHistoryList trades)
		{
			List<Trade> list = new List<Trade>();
			foreach (TradeHistory th in trades)
			{
				Trade t = new Trade();
				// Prices are rounded to four places; for example, 12.345678 becomes 12.3457.
				t.Price = Math.Round((double)th.Price, 4);
				t.Size = th.Qty;
				t.Time = th.Time;
				list.Add(t);
			}
			return list;
		}
		private Dictionary<string, Instrument> GetInstruments(Contracts contracts)
		{
			Dictionary<string, Instrument> dict = new Dictionary<string, Instrument>();
			foreach (Contract contract in contracts)
			{
				FutureInstrument inst = new FutureInstrument();
				inst.Symbol = contract.ContractName;
				// Contract names must have at least two space-separated words. The second word is
				// both the sector code and the group used for the SYVIRIX sub class, and a
				// one-word name throws, losing the whole Contracts message.
				string[] s = inst.Symbol.Split(char.Parse(" "));
				inst.AssetClass = AssetClass.Index;
				inst.CompanyName = contract.ContractName;
				inst.ContractSize = contract.Nominal;
				inst.OptionType = OptionType.NONE;
				inst.Currency = "ZAR";
				inst.Description = contract.Description;
				inst.DisplayFormat = contract.RateFormat;
				inst.Exchange = exchange;
				inst.ExpiryDate = contract.SettlementDate;
				// Contracts start as Index, and only FUTURE types become Future.
				if (contract.FutureType == ContractTypes.FUTURE)
				{
					inst.AssetClass = AssetClass.Future;
				}
				if (exchange == Exchange.SYVIRIX)
				{
					inst.AssetSubClass = GetAssetSubClass(contract.InstNum, s[1]);
				}
				else if (exchange == Exchange.ALMELIO)
				{
					inst.AssetSubClass = AssetSubClass.Agricultural;
				}
				else if (exchange == Exchange.CFX)
				{
					inst.AssetSubClass = AssetSubClass.CFD;
				}
				inst.SectorCode = s[1];
				inst.Margin = contract.IMR;
				inst.VSR = contract.VSR;
				inst.NE = System.Convert.ToInt32(contract.NE);
				inst.CSMR = contract.CSMR;
				inst.SSMR = contract.SSMR;
				inst.Name = contract.ContractName;
				// A description with a ':' supplies the tick size from the text after the first
				// colon. Example: "Some future:0.5" with nominal 10 gives tick size 0.5 and tick
				// value 5.
				if(contract.Description.Contains(":"))
				{
					string[] stickvalue = contract.Description.Split(char.Parse(":"));
					double ticksize = double.Parse(stickvalue[1]);
					inst.TickSize = ticksize;
					inst.TickValue = inst.TickSize * contract.Nominal;
				}
				else
				{
					// Without such text, the tick size comes from the sub class defaults.
					inst.TickSize = GetTickSize (inst.AssetSubClass);
					inst.TickValue = inst.TickSize * contract.Nominal;
				}
				inst.StrikeInterval = contract.StrikeInterval;
				inst.ProviderId = this.Id;
				inst.ProviderName = this.name;
				inst.DefaultExecutionProviderID = this.Id;
				inst.DefaultMarketDataProviderID = this.Id;
				// A repeated contract name makes Add throw, and the catch in OnData reports it.
				dict.Add(inst.Symbol, inst);
			}
			return dict;
		}
		private Dictionary<string, Instrument> GetOtherInstruments(List<Depth> depths)
		{
			Dictionary<string, Instrument> dict = new Dictionary<string, Instrument>();
			foreach (Depth depth in depths)
			{
				Instrument inst = GetOtherInstrument(depth);
				dict.Add(inst.Symbol, inst);
			}
			return dict;
		}
		/// <summary>
		/// Builds an instrument for a contract the server quoted but never defined. It copies the
		/// details from an underlying found by UnderlyingName and stores the result in instruments
		/// only when that underlying exists.
		/// </summary>
		private Instrument GetOtherInstrument(Depth depth)
		{
			FutureInstrument inst = new FutureInstrument();
			inst.Symbol = depth.Contract;
			if (depth.ContractType == ContractTypes.FUTURE)
			{
				System.Console.WriteLine(depth.ContractType);
			}
			inst.AssetClass = GetAssetClass(depth);
			inst.CompanyName = depth.Contract;
			inst.Name = depth.Contract;
			// get contract details
			FutureInstrument baseinst = null;

			if ((inst.AssetClass == AssetClass.Option) || (inst.AssetClass == AssetClass.IndexOption))
			{
				if (instruments.ContainsKey(depth.UnderlyingName))
				{
					baseinst = (FutureInstrument)instruments[depth.UnderlyingName];
				}
			}
			else
			{
				if (instruments.ContainsKey(depth.UnderlyingName))
				{
					baseinst = (FutureInstrument)instruments[depth.UnderlyingName];
				}
			}
			if (inst.AssetClass == AssetClass.IndexOption)
			{
				// Index options without a named underlying fall back to the symbol's first and
				// third words, joined by a space, as the underlying's name.
				if (baseinst == null)
				{
					string[] strs = inst.Symbol.Split(char.Parse(" "));
					string name = strs[0] + " " + strs[2];
					if (instruments.ContainsKey(name))
					{
						baseinst = (FutureInstrument)instruments[name];
					}
				}
			}
			if (baseinst != null)
			{
				inst.ContractSize = baseinst.ContractSize;
				inst.OptionType = OptionType.NONE;
				if ((inst.AssetClass == AssetClass.Option) || (inst.AssetClass == AssetClass.IndexOption))
				{
					inst.OptionType = OptionType.CALL;
					// Options are calls unless the symbol ends in "P".
					if (inst.Symbol.EndsWith("P"))
					{
						inst.OptionType = OptionType.PUT;
					}
					// A strike of 0 is read from the symbol instead: the fourth word for index
					// options and the third for equity options.
					if (depth.Strike == 0)
					{
						string[] strs = inst.Symbol.Split(char.Parse(" "));
						if (inst.AssetClass == AssetClass.IndexOption)
						{
							inst.StrikePrice = double.Parse(strs[3]);
						}
						else
						{
							inst.StrikePrice = double.Parse(strs[2]);
						}
					}
					else
					{
						inst.StrikePrice = depth.Strike;
					}
				}
				// Equity options on individual futures get two decimal places.
				if (inst.AssetClass == AssetClass.Option)
				{
					if (baseinst.AssetSubClass == AssetSubClass.IndividualFuture)
					{
						inst.DecimalPlaces = 2;
					}
				}

				inst.Currency = "ZAR";
				inst.Description = baseinst.Description + " " + inst.AssetClass.ToString();
				inst.DisplayFormat = baseinst.DisplayFormat;
				inst.Exchange = exchange;
				inst.ExpiryDate = baseinst.ExpiryDate;
				inst.AssetSubClass = baseinst.AssetSubClass;
				inst.SectorCode = baseinst.SectorCode;
				inst.Margin = baseinst.Margin;
				inst.VSR = baseinst.VSR;
				inst.NE = baseinst.NE;
				inst.CSMR = baseinst.CSMR;
				inst.SSMR = baseinst.SSMR;
				inst.TickSize = baseinst.TickSize;
				inst.TickValue = baseinst.TickValue;
				inst.ProviderId = this.Id;
				inst.ProviderName = this.name;
				inst.DefaultExecutionProviderID = this.Id;
				inst.DefaultMarketDataProviderID = this.Id;
				inst.Underlying = baseinst;
				inst.StrikeInterval = baseinst.StrikeInterval;
				inst.MarkToMarket = baseinst.MarkToMarket;
				inst.Volatility = baseinst.Volatility;
				// Once stored, later depths for this contract count as known and produce quotes.
				if (!instruments.ContainsKey(inst.Symbol))
				{
					instruments.Add(inst.Symbol, inst);
				}
			}
			// Without an underlying, the instrument returned has only its symbol, class and names,
			// and it is not stored.
			return inst;
		}
		private FutureInstrument GetOtherInstrument(Alvero.GardeVex.Data.CurrencyFutureQuote depth)
		{
			FutureInstrument inst = new FutureInstrument();
			inst.Symbol = depth.Name;
			inst.AssetClass = AssetClass.Index;
			inst.CompanyName = depth.Name;
			inst.Name = depth.Name;
			// get contract details
			string basename = "";
			// Names longer than six characters are treated as futures whose underlying is named by
			// their first two words. Shorter names are spot rates with no expiry and four decimal
			// places.
			if (depth.Name.Length > 6)
			{
				string[] strs = depth.Name.Split(char.Parse(" "));
				basename = strs[0] + " " + strs[1];
			}
			else
			{
				inst.AssetClass = AssetClass.Forex;
				inst.ExpiryDate = DateTime.MaxValue;
				inst.Description = depth.Name + " Spot Price";
				inst.AssetSubClass = AssetSubClass.CFD;
				inst.SectorCode = depth.Name;
				inst.DecimalPlaces = 4;
			}
			FutureInstrument baseinst = null;
			if (instruments.ContainsKey(basename))
			{
				baseinst = (FutureInstrument)instruments[basename];

				inst.Description = baseinst.Description + " " + inst.AssetClass.ToString();
				inst.ExpiryDate = baseinst.ExpiryDate;
				inst.AssetSubClass = baseinst.AssetSubClass;
				inst.SectorCode = baseinst.SectorCode;
				inst.Margin = baseinst.Margin;
				inst.VSR = baseinst.VSR;
				inst.NE = baseinst.NE;
				inst.CSMR = baseinst.CSMR;
				inst.SSMR = baseinst.SSMR;
				inst.TickSize = baseinst.TickSize;
				inst.TickValue = baseinst.TickValue;
				inst.Underlying = baseinst;
				inst.StrikeInterval = baseinst.StrikeInterval;
				inst.DecimalPlaces = 4;
			}
			inst.Currency = "ZAR";
			inst.DisplayFormat = "#.###0";
			inst.Exchange = exchange;
			inst.ProviderId = this.Id;
			inst.ProviderName = this.name;
			inst.DefaultExecutionProviderID = this.Id;
			inst.DefaultMarketDataProviderID = this.Id;
			return inst;
		}
		private Dictionary<string, Instrument> GetOtherInstruments(List<Alvero.GardeVex.Data.CurrencyFutureQuote> depths)
		{
			Dictionary<string, Instrument> dict = new Dictionary<string, Instrument>();
			foreach (Alvero.GardeVex.Data.CurrencyFutureQuote depth in depths)
			{
				Instrument inst = GetOtherInstrument(depth);
				dict.Add(inst.Symbol, inst);
				// Each instrument also goes straight into instruments, where a symbol that is
				// already present makes Add throw.
				instruments.Add(inst.Symbol, inst);
			}
			return dict;
		}
		/// <summary>
		/// Index and equity options, call strips and equity futures get their own classes. Every
		/// other contract type is treated as an Index.
		/// </summary>
		private AssetClass GetAssetClass(Depth depth)
		{
			switch (depth.ContractType)
			{
				case ContractTypes.INDOPT:
				case ContractTypes.INDOPTC:
					{
						return AssetClass.IndexOption;
					}
				case ContractTypes.EQUITYOPTION:
				case ContractTypes.EQUITYOPTIONC:
					{
						return AssetClass.Option;
					}
				case ContractTypes.CALLSTRIP:
					{
						return AssetClass.ContractForDifference;
					}
				case ContractTypes.EQUITYFUTURE:
				case ContractTypes.EQUITYFUTUREC:
					{
						return AssetClass.EquityFuture;
					}
			}
			return AssetClass.Index;
		}
		/// <summary>
		/// Default tick sizes: 0.2 for Agricultural, 1.0 for deliverable and Currency, 0.01 for individual
		/// futures and volatility, 1 for everything else.
		/// </summary>
		private double GetTickSize(Alvero.Trader.Data.AssetSubClass subclass)
		{
			switch (subclass)
			{
				case AssetSubClass.Agricultural:
					{
						return 0.2;
					}
				case AssetSubClass.DeliverableFuture:
				case AssetSubClass.Currency:
					{
						return 1.0;
					}
				case AssetSubClass.IndividualFuture:
				case AssetSubClass.Volatility:
					{
						return 0.01;
					}
			}
			return 1;
		}
		/// <summary>
		/// Classifies SYVIRIX contracts from the instrument number and the second word of the
		/// contract name. Example: number 12 with a group ending in "V" gives Volatility, and
		/// number 3 with a group starting "CD" gives Currency.
		/// </summary>
		private AssetSubClass GetAssetSubClass(int instnum, string group)
		{
			switch (instnum)
			{
				case 12:
				case 14:
				case 64:
					{
						string sub = group.Substring(group.Length - 1, 1);
						if (sub == "V")
						{
							return AssetSubClass.Volatility;
						}
						else
							return AssetSubClass.IndividualFuture;
					}
				case 0:
				case 1:
				case 3:
				case 4:
				case 5:
				case 6:
					{
						// A group shorter than two characters makes Substring throw.
						if (group.Substring(0, 2) == "CD")
						{
							return AssetSubClass.Currency;
						}
						string sub = group.Substring(group.Length - 1, 1);
						if ((sub == "Q") || (sub == "F") || (sub == "N"))
						{
							return AssetSubClass.IndividualFuture;
						}
						else
							return AssetSubClass.DeliverableFuture;
					}
				default:
					{
						return AssetSubClass.DeliverableFuture;
					}
			}
		}

		private void OnConnected()
		{
			if (this.Connected != null)
			{
				// Handlers receive null in place of an EventArgs.
				this.Connected(this, null);
			}
		}
		private void OnLoggedIn()
		{
			if (this.LoggedIn != null)
			{
				this.LoggedIn(this, null);
			}
			// Every login, including one made by the watchdog itself, replaces the watchdog
			// thread.
			StartReconnectThread();
		}
		private void OnDisconnected()
		{
			if (this.Disconnected != null)
			{
				this.Disconnected(this, null);
			}
		}
		private void OnError(int code, string message)
		{
			if (this.Error != null)
			{
				this.Error(this, new ProviderInfoErrorEventArgs(new ProviderInfoError(code, message)));
			}
		}
		private void OnInfo(int code, string message)
		{
			if (Info != null)
			{
				Info(this, new ProviderInfoErrorEventArgs(new ProviderInfoError(code, message)));
			}
		}
		private void OnStatusChanged()
		{
			if (this.StatusChanged != null)
			{
				this.StatusChanged(this, new StatusChangedEventArgs(status));
			}
		}

		private void OnOtherData(object other)
		{
			if (this.OtherData != null)
			{
				this.OtherData(this, new OtherEventArgs(other));
			}
		}
		private void OnInstrumentDefinition(List<Instrument> list)
		{
			if (this.InstrumentDefinition != null)
			{
				this.InstrumentDefinition(this, new InstrumentDefinitionEventArgs(list));
			}
		}
		private void OnNewTrade(Trade trade, Instrument instrument)
		{
			// With market data switched off, this raiser and the other market-data raisers below
			// send nothing, although the caches are still updated.
			if (!doNotUseMarketData)
			{
				if (this.NewTrade != null)
				{
					this.NewTrade(this, new TradeEventArgs(trade, instrument));
				}
			}
		}
		private void OnNewHeartbeat(System.DateTime dt)
		{
			if (this.NewHeartbeat != null)
			{
				this.NewHeartbeat(this, new HeartbeatEventArgs(dt));
			}
		}
		private void OnNewFullQuote(FullQuote msg)
		{
			if (!doNotUseMarketData)
			{
				if (this.NewFullQuote != null)
				{
					this.NewFullQuote(this, new FullQuoteEventArgs(msg));
				}
			}
		}
		private void OnNewFullQuoteSnapshot(List<FullQuote> msg)
		{
			if (!doNotUseMarketData)
			{
				if (this.NewFullQuoteSnapshot != null)
				{
					this.NewFullQuoteSnapshot(this, new FullQuoteSnapshotEventArgs(msg));
				}
			}
		}
		private void OnMarketDataSnapshot(List<MarketDataInstrument> list)
		{
			if (!doNotUseMarketData)
			{
				if (this.MarketDataSnapshot != null)
				{
					this.MarketDataSnapshot(this, new MarketDataSnapshotEventArgs(list));
				}
			}
		}
		private void OnNewMarketData(MarketData msg, Instrument inst)
		{
			if (!doNotUseMarketData)
			{
				if (this.NewMarketData != null)
				{
					this.NewMarketData(this, new MarketDataEventArgs(msg, inst));
				}
			}
		}
		private void OnNewTradeList(List<Trade> trades, Instrument instrument)
		{
			if (!doNotUseMarketData)
			{
				if (this.NewTradeList != null)
				{
					this.NewTradeList(this, new TradeListEventArgs(trades, instrument));
				}
			}
		}
		/// <summary>
		/// Gets the supported order types.
		/// </summary>
		/// <value>The supported order types.</value>
		[Browsable(false)]
		public List<OrderType> SupportedOrderTypes
		{
			get
			{
				if (supportedOrderTypes == null)
				{
					supportedOrderTypes = new List<OrderType>();
					supportedOrderTypes.Add(OrderType.Limit);
					supportedOrderTypes.Add(OrderType.StopLoss);
				}

				return supportedOrderTypes;
			}
		}
		/// <summary>
		/// Gets the supported asset classes.
		/// </summary>
		/// <value>The supported asset classes.</value>
		[Browsable(false)]
		public List<AssetClass> SupportedAssetClasses
		{
			get
			{
				if (supportedAssetClasses == null)
				{
					supportedAssetClasses = new List<AssetClass>();
					supportedAssetClasses.Add(AssetClass.Index);
					supportedAssetClasses.Add(AssetClass.IndexOption);
					supportedAssetClasses.Add(AssetClass.Option);
					supportedAssetClasses.Add(AssetClass.ContractForDifference);
					supportedAssetClasses.Add(AssetClass.EquityFuture);
				}
				return supportedAssetClasses;
			}
		}
		/// <summary>
		/// Gets the supported asset sub classes.
		/// </summary>
		/// <value>The supported asset sub classes.</value>
		[Browsable(false)]
		public List<AssetSubClass> SupportedAssetSubClasses
		{
			get
			{
				// Built once, from the exchange at the first read. Changing Exchange afterwards
				// does not rebuild the list.
				if (supportedAssetSubClasses == null)
				{
					supportedAssetSubClasses = new List<AssetSubClass>();
					if (exchange == Exchange.ALMELIO)
					{
						supportedAssetSubClasses.Add(AssetSubClass.Agricultural);
					}
					else if (exchange == Exchange.SYVIRIX)
					{
			supportedAssetSubClasses.Add(AssetSubClass.InterestRate);
			supportedAssetSubClasses.Add(AssetSubClass.Currency);
			supportedAssetSubClasses.Add(AssetSubClass.Stink);
								supportedAssetSubClasses.Add(AssetSubClass.Volatility);
					supportedAssetSubClasses.Add(AssetSubClass.DeliverableFuture);
					supportedAssetSubClasses.Add(AssetSubClass.IndividualFuture);
					}
					else if (exchange == Exchange.CFX)
					{
						supportedAssetSubClasses.Add(AssetSubClass.CFD);
					}
				}
				return supportedAssetSubClasses;
			}
		}
		/// <summary>
		/// Gets the supported exchanges.
		/// </summary>
		/// <value>The supported exchanges.</value>
		[Browsable(false)]
		public List<Exchange> SupportedExchanges
		{
			get
			{
				// Rebuilt on every read. Unlike the Contains test in SendNewOrderSingle, NFX needs
				// an exact broker match with "TEEM" or "TEE".
				List<Exchange> exchangelist = new List<Exchange>();
				if (exchange == Exchange.SYVIRIX)
				{
					exchangelist.Add(Exchange.SYVIRIX);
					if (loginReply != null)
					{
						// NFX is offered only to the TEEM and TEE brokers on SYVIRIX.
						if ((loginReply.Broker == "TEEM") || (loginReply.Broker == "TEE"))
						{
							exchangelist.Add(Exchange.NFX);
						}
					}
				}
				else if (exchange == Exchange.ALMELIO)
				{
					exchangelist.Add(Exchange.ALMELIO);
				}
				else if (exchange == Exchange.CFX)
				{
					exchangelist.Add(Exchange.CFX);
				}
				return exchangelist;
			}
		}
		/// <summary>
		/// Gets or sets the default account.
		/// </summary>
		/// <value>The default account.</value>
		public string DefaultAccount
		{
			get
			{
				return defaultAccount;
			}
			set
			{
				defaultAccount = value;
			}
		}
		/// <summary>
		/// Gets or sets the default order quantity.
		/// </summary>
		/// <value>The default order quantity.</value>
		public int DefaultOrderQuantity
		{
			get
			{
				return defaultOrderQuantity;
			}
			set
			{
				defaultOrderQuantity = value;
			}
		}

		/// <summary>
		/// Occurs when [new end of day].
		/// </summary>
		public event EventHandler<DailyEventArgs> NewEndOfDay;
		/// <summary>
		/// Occurs when [new trade list].
		/// </summary>
		public event EventHandler<TradeListEventArgs> NewTradeList;
		/// <summary>
		/// Occurs when [order report].
		/// </summary>
		public event EventHandler<OrderReportEventArgs> OrderReport;

		/// <summary>
		/// Gets the brokers.
		/// </summary>
		/// <value>The brokers.</value>
		[Browsable(false)]
		public List<string> Brokers
		{
			get
			{
				if (this.brokers == null)
				{
					this.brokers = new List<string>();
				}
				return brokers;
			}
		}

		/// <summary>
		/// Gets the counter parties.
		/// </summary>
		/// <value>The counter parties.</value>
		[Browsable(false)]
		public List<CounterParty> CounterParties
		{
			get
			{
				return counterParties;
			}
		}
		/// <summary>
		/// Gets or sets the default broker.
		/// </summary>
		/// <value>The default broker.</value>
		[Browsable(false)]
		public string DefaultBroker
		{
			get
			{
				return defaultBroker;
			}
			set
			{
				defaultBroker = value;
			}
		}
		/// <summary>
		/// Gets or sets the default counter party.
		/// </summary>
		/// <value>The default counter party.</value>
		[Browsable(false)]
		public string DefaultCounterParty
		{
			get
			{
				return defaultCounterParty;
			}
			set
			{
				defaultCounterParty = value;
			}
		}

		/// <summary>
		/// Sends the order replace request.
		/// </summary>
		/// <param name="request">The request.</param>
		public void SendOrderReplaceRequest(OrderReplaceRequest request)
		{
			// Sent as message 234, the same number used for broker-deal cancels. There is no
			// try/catch, so a null socket throws to the caller.
			client.Send(messageFactory.GetBuffer(234, request));
		}

		/// <summary>
		/// Occurs when [show message].
		/// </summary>
		public event EventHandler<ProviderInfoErrorEventArgs> ShowMessage;
		private void OnShowMessage(string msg)
		{
			if (this.ShowMessage != null)
			{
				this.ShowMessage(this, new ProviderInfoErrorEventArgs(new ProviderInfoError(100, msg)));
			}
		}
		/// <summary>
		/// Gets or sets the auto connect.
		/// </summary>
		/// <value>The auto connect.</value>
		[Browsable(false)]
		public bool AutoConnect
		{
			get
			{
				return autoconnect;
			}
			set
			{
				this.autoconnect = value;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether [auto reconnect].
		/// </summary>
		/// <value><c>true</c> if [auto reconnect]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public bool AutoReconnect
		{
			get
			{
				return autoreconnect;
			}
			set
			{
				this.autoreconnect = value;
			}
		}
		/// <summary>
		/// Gets the short name.
		/// </summary>
		/// <value>The short name.</value>
		[Browsable(false)]
		public string ShortName
		{
			get
			{
				// The short name is FIN by default, AGRI for ALMELIO and YX for CFX.
				string s = "FIN";
				if (exchange == Exchange.ALMELIO)
				{
					s = "AGRI";
				}
				if (exchange == Exchange.CFX)
				{
					s = "YX";
				}
				// Example: CFX with broker "TEE" gives "Telnedor-YX:TEE".
				return "Telnedor-" +  s + ":" + this.defaultBroker;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [needs login].
		/// </summary>
		/// <value><c>true</c> if [needs login]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public bool NeedsLogin
		{
			get
			{
				return needsLogin;
			}
			set
			{
				needsLogin = value;
			}
		}

		/// <summary>
		/// Shows the login.
		/// </summary>
		/// <returns></returns>
		public bool ShowLogin()
		{
			LoginFactory lg = new LoginFactory();
			LoginEventArgs er = lg.Login(username, this.Name);
			// The stored credentials are replaced with whatever the dialog returns, even when it
			// was cancelled.
			username = er.Username;
			password = er.Password;
			lg = null;
			return er.Ok;
		}


		[FieldTransient]
		FuturesAccounts accountList;

		/// <summary>
		/// Gets or sets the accounts.
		/// </summary>
		/// <value>The accounts.</value>
		[Browsable(false)]
		public List<AccountInfo> Accounts
		{
			get
			{
				if (accountList == null)
				{
					accountList = new FuturesAccounts();
				}
				// Each read builds a fresh projection of the account list; the setter ignores its
				// value.
				List<AccountInfo> infos = new List<AccountInfo>();
				foreach (FuturesAccount fut in accountList)
				{
					infos.Add(new AccountInfo(fut.Account, fut.Name, fut.Exchange));
				}

				return infos;
			}
			set
			{
			}
		}
		/// <summary>
		/// Gets or sets the account list.
		/// </summary>
		/// <value>The account list.</value>
		[Browsable(false)]
		public FuturesAccounts AccountList
		{
			get
			{
				if (accountList == null)
				{
					accountList = new FuturesAccounts();
				}
				return accountList;
			}
			set
			{
				accountList = value;
			}
		}

		[FieldTransient]
		FuturesPositions postionsList;
		/// <summary>
		/// Gets or sets the positions list.
		/// </summary>
		/// <value>The positions list.</value>
		[Browsable(false)]
		public FuturesPositions PositionsList
		{
			get
			{
				if (postionsList == null)
				{
					postionsList = new FuturesPositions();
				}
				return postionsList;
			}
			set
			{
				postionsList = value;
			}
		}

		/// <summary>
		/// Occurs when [new position].
		/// </summary>
		public event EventHandler<PositionEventArgs> NewPosition;
		/// <summary>
		/// Occurs when [new position list].
		/// </summary>
		public event EventHandler<PositionListEventArgs> NewPositionList;
		/// <summary>
		/// Occurs when [new report only deal list].
		/// </summary>
		public event EventHandler<ReportOnlyDealListEventArgs> NewReportOnlyDealList;
		/// <summary>
		/// Occurs when [new report only deal].
		/// </summary>
		public event EventHandler<ReportOnlyDealEventArgs> NewReportOnlyDeal;
		/// <summary>
		/// Occurs when [new member list].
		/// </summary>
		public event EventHandler<MemberListEventArgs> NewMemberList;
		/// <summary>
		/// Occurs when [new dealer list].
		/// </summary>
		public event EventHandler<DealerListEventArgs> NewDealerList;
		/// <summary>
		/// Occurs when [new client list].
		/// </summary>
		public event EventHandler<ClientListEventArgs> NewClientList;
		/// <summary>
		/// Occurs when [new account].
		/// </summary>
		public event EventHandler<AccountEventArgs> NewAccount;
		/// <summary>
		/// Occurs when [new account list].
		/// </summary>
		public event EventHandler<AccountListEventArgs> NewAccountList;

		private void OnPositionList(FuturesPositions msg)
		{
			if (this.NewPositionList != null)
			{
				this.NewPositionList(this, new PositionListEventArgs(msg));
			}
		}
		private void OnPosition(FuturesPosition msg, ActionEnum action)
		{
			if (this.NewPosition != null)
			{
				this.NewPosition(this, new PositionEventArgs(msg, action));
			}
		}
		private void OnReportOnlyDealList(List<ReportOnlyDeal> msg)
		{
			if (this.NewReportOnlyDealList != null)
			{
				this.NewReportOnlyDealList(this, new ReportOnlyDealListEventArgs() { ReportOnlyDeals = msg });
			}
		}

		private void OnMemberList(List<Member> msg)
		{
			if (this.NewMemberList != null)
			{
				this.NewMemberList(this, new MemberListEventArgs() { Members = msg });
			}
		}
		private void OnDealerList(List<Dealer> msg)
		{
			if (this.NewDealerList != null)
			{
				this.NewDealerList(this, new DealerListEventArgs() { Dealers = msg });
			}
		}
		private void OnClientList(List<ClientData> msg)
		{
			if (this.NewClientList != null)
			{
				this.NewClientList(this, new ClientListEventArgs() { Clients = msg });
			}
		}
		private void OnReportOnlyDeal(ReportOnlyDeal msg)
		{
			if (this.NewReportOnlyDeal != null)
			{
				this.NewReportOnlyDeal(this, new ReportOnlyDealEventArgs() { ReportOnlyDeal = msg });
			}
		}
		private void OnAccountList(FuturesAccounts msg)
		{
			if (this.NewAccountList != null)
			{
				this.NewAccountList(this, new AccountListEventArgs(msg));
			}
		}
		private void OnAccount(FuturesAccount msg, ActionEnum action)
		{
			if (this.NewAccount != null)
			{
				this.NewAccount(this, new AccountEventArgs(msg, action));
			}
		}
		[FieldTransient]
		private FuturesDeals executionReportList;

		private void OnExecutionReportList(FuturesDeals msg)
		{
			if (this.NewExecutionReportList != null)
			{
				this.NewExecutionReportList(this, new ExecutionReportListEventArgs(msg));
			}
        }

        private void OnOrderList(FuturesOrders msg)
        {
            if (this.NewOrderList != null)
            {
                this.NewOrderList(this, new OrderListEventArgs(msg));
            }
            // Each listed order is also stored in ordersData as New, which needs a prior login
            // reply to have created the dictionary.
            foreach (SingleOrder msgOrder in msg)
            {
                OrderAction(msgOrder, ActionEnum.New);
            }
        }
		/// <summary>
		/// Gets or sets the execution report list.
		/// </summary>
		/// <value>The execution report list.</value>
		[Browsable(false)]
		public FuturesDeals ExecutionReportList
		{
			get
			{
				return executionReportList;
			}
			set
			{
				executionReportList = value;
			}
		}

		[FieldTransient]
		FuturesOrders orderList;
		/// <summary>
		/// Gets or sets the order list.
		/// </summary>
		/// <value>The order list.</value>
		[Browsable(false)]
		public FuturesOrders OrderList
		{
			get
			{
				return orderList;
			}
			set
			{
				orderList = value;
			}
		}
		/// <summary>
		/// Occurs when [new execution report list].
		/// </summary>
		public event EventHandler<ExecutionReportListEventArgs> NewExecutionReportList;
		/// <summary>
		/// Occurs when [new order list].
		/// </summary>
		public event EventHandler<OrderListEventArgs> NewOrderList;

		/// <summary>
		/// Occurs when [MTM received].
		/// </summary>
		public event EventHandler<EventArgs> MTMReceived;
		private void OnMTMReceived()
		{
			if (this.MTMReceived != null)
			{
				this.MTMReceived(this, new EventArgs());
			}
		}
		/// <summary>
		/// Occurs when [new order].
		/// </summary>
		public event EventHandler<OrderEventArgs> NewOrder;
		/// <summary>
		/// Occurs when [new deal].
		/// </summary>
		public event EventHandler<DealEventArgs> NewDeal;
		private void OnOrder(SingleOrder msg, ActionEnum action)
		{
			if (this.NewOrder != null)
			{
				this.NewOrder(this, new OrderEventArgs(msg, action));
			}
			// The event is raised before ordersData is updated, so handlers see an order whose
			// empty ClientOrderID is only replaced by a GUID afterwards.
			this.OrderAction(msg, action);
		}
		/// <summary>
		/// Keeps ordersData in step with order events. Delete removes the entry, New and Update
		/// insert or replace it, Reject merges into a stored order, and None is ignored.
		/// </summary>
		private void OrderAction(SingleOrder order, ActionEnum action)
		{

			switch (action)
			{
				case ActionEnum.Delete:
					{
						if (ordersData.ContainsKey(order.ClientOrderID))
						{
							ordersData.Remove(order.ClientOrderID);
						}
						break;
					}
				case ActionEnum.New:
					{
						if (ordersData.ContainsKey(order.ClientOrderID))
						{
							ordersData[order.ClientOrderID] = order;
						}
						else
						{
							ordersData.Add(order.ClientOrderID, order);
						}
						break;
					}
				case ActionEnum.Update:
					{
						if (ordersData.ContainsKey(order.ClientOrderID))
						{
							ordersData[order.ClientOrderID] = order;
						}
						else
						{
							ordersData.Add(order.ClientOrderID, order);
						}
						break;
					}
				case ActionEnum.Reject:
					{
						// The GUID is written onto the same order object that NewOrder handlers
						// already received.
						if (string.IsNullOrEmpty(order.ClientOrderID))
                            //Just in Case client order reference is missing
                            order.ClientOrderID = Guid.NewGuid().ToString();
                        if (ordersData.ContainsKey(order.ClientOrderID))
						{
							// Only trader, status, type and comment are updated. Price, quantity
							// and ids of the stored order stay as they were.
							SingleOrder inorder = ordersData[order.ClientOrderID];

							inorder.Trader = order.Trader;
							inorder.OrderStatus = order.OrderStatus;
							inorder.OrderType = order.OrderType;
							inorder.Comment = order.Comment;
						}
						else
						{
							ordersData.Add(order.ClientOrderID, order);
						}
						break;
					}
			}
		}
		private void OnDeal(ExecutionReport msg, ActionEnum action)
		{
			if (this.NewDeal != null)
			{
				this.NewDeal(this, new DealEventArgs(msg, action));
			}
		}
		/// <summary>
		/// Occurs when [other instrument definition].
		/// </summary>
		public event EventHandler<InstrumentDefinitionEventArgs> OtherInstrumentDefinition;
		private void OnOtherInstrumentDefinition(List<Instrument> instruments)
		{
			if (this.OtherInstrumentDefinition != null)
			{
				this.OtherInstrumentDefinition(this, new InstrumentDefinitionEventArgs(instruments));
			}
		}
		/// <summary>
		/// Occurs when [must change password].
		/// </summary>
		public event EventHandler<EventArgs> MustChangePassword;
		private void OnMustChangePassword()
		{
			// The expiry warning goes out through ShowMessage with code 100; the
			// MustChangePassword event is not raised here.
			if (this.ShowMessage != null)
			{
				string s = "Your password will expire soon, please click on the provider, and then change password, to change it!";
				this.ShowMessage(this, new ProviderInfoErrorEventArgs(new ProviderInfoError(100, s)));
			}
		}

		/// <summary>
		/// Changes the password.
		/// </summary>
		/// <param name="username">The username.</param>
		/// <param name="oldpassword">The oldpassword.</param>
		/// <param name="newpassword">The newpassword.</param>
		public void ChangePassword(string username, string oldpassword, string newpassword)
		{
			// Sent as message 89. The old password travels in the PasswordError field and the new
			// one in d; the reply reuses PasswordError for the failure text.
			Password pass = new Password();
			pass.UserName = username;
			pass.d = newpassword;
			pass.PasswordError = oldpassword;
			client.Send(messageFactory.GetBuffer(89, pass));
		}

		/// <summary>
		/// Gets or sets a value indicating whether [can change password].
		/// </summary>
		/// <value><c>true</c> if [can change password]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public bool CanChangePassword
		{
			get
			{
				return true;
			}
			set
			{
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether [do not use market data].
		/// </summary>
		/// <value><c>true</c> if [do not use market data]; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public bool DoNotUseMarketData
		{
			get
			{
				return doNotUseMarketData;
			}
			set
			{
				this.doNotUseMarketData = value;
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether [show trade alerts].
		/// </summary>
		/// <value><c>true</c> if [show trade alerts]; otherwise, <c>false</c>.</value>
		public bool ShowTradeAlerts
		{
			get
			{
				return showTradeAlerts;
			}
			set
			{
				this.showTradeAlerts = value;
			}
		}
		/// <summary>
		/// Adds the deals.
		/// </summary>
		/// <param name="account">The account.</param>
		public void AddDeals(string account)
		{
			// Message 88 carries only the account code. The list overload below sends message 18
			// with deal numbers.
			client.Send(this.messageFactory.GetBuffer(88, account));
		}
		/// <summary>
		/// Adds the deals.
		/// </summary>
		/// <param name="deals">The deals.</param>
		public void AddDeals(List<int> deals)
		{
			client.Send(this.messageFactory.GetBuffer(18, deals));
		}

		/// <summary>
		/// Gets or sets the SSF borrowing rate.
		/// </summary>
		/// <value>The SSF borrowing rate.</value>
		[
		Category("Other"),
		Description("Single Stock Futures Borrowing Rate"),
		DisplayName("SSF Borrowing Rate")
		]
		public double SSFBorrowingRate
		{
			get
			{
				return ssfborrowingrate;
			}
			set
			{
				ssfborrowingrate = value;
			}
		}

		/// <summary>
		/// Assigns the deal.
		/// </summary>
		/// <param name="er">The er.</param>
		/// <param name="toaccount">The toaccount.</param>
		/// <param name="qty">The qty.</param>
		/// <param name="price">The price.</param>
		/// <param name="subaccount">The subaccount.</param>
		public void AssignDeal(ExecutionReport er, string toaccount, int qty, double price, string subaccount)
		{
	AssignDeal assign = new AssignDeal();
	assign.Dealer = er.Trader;
	// ExecID must be a number, as the reports from ChangeDealToExecutionReport provide; otherwise
	// long.Parse throws to the caller.
	assign.DealSeq = long.Parse(er.ExecID);
	assign.ExchangeRef = er.ExchangeRef;
	assign.Price = price;
	assign.Qty = qty;
	assign.Principle = toaccount;
	assign.SubAccount = subaccount;
	// A null subaccount also enters this block. A subaccount that differs from the deal's routes
	// the assignment to the broker's account. A non-broker principal then loses the subaccount.
	// Example: sub "C1", deal sub "C2" and broker "TEE" give principal "TEE" with sub "C1".
	if (subaccount != "")
	{
		if (subaccount != er.SubAccount)
		{
			assign.Principle = er.Broker;
		}
		if (assign.Principle != er.Broker)
		{
			assign.SubAccount = "";
		}
	}
	// A partial assignment gets NewSeq 0, while a full one keeps the deal sequence. Example:
	// LastQty 10 and qty 4 give 0; qty 10 gives the ExecID.
	if (qty < er.LastQty)
	{
		assign.NewSeq = 0;
	}
	else
	{
		assign.NewSeq = long.Parse(er.ExecID);
	}
	client.Send(messageFactory.GetBuffer(37, assign));
		}

		/// <summary>
		/// Gets a value indicating whether this instance is dealer.
		/// </summary>
		/// <value><c>true</c> if this instance is dealer; otherwise, <c>false</c>.</value>
		[Browsable(false)]
		public bool IsDealer
		{
			get
			{
				return this.isDealer;
			}
		}

		/// <summary>
		/// Sends the get deals.
		/// </summary>
		/// <param name="request">The request.</param>
		public void SendGetDeals(ReportParams request)
		{
			try
			{
				// Sent as message 126; failures are raised as Error instead of thrown.
				client.Send(this.messageFactory.GetBuffer(126, request));
			}
			catch (Exception ex)
			{
				this.OnError(ex.ToString());
			}
		}


		/// <summary>
		/// Occurs when [new uncrossing price].
		/// </summary>
		public event EventHandler<UncrossingPriceEventArgs> NewUncrossingPrice;
		/// <summary>
		/// Occurs when [initialized].
		/// </summary>
		public event EventHandler<EventArgs> Initialized;
		private void OnInitialized()
		{
			if (this.Initialized != null)
			{
				this.Initialized(this, new EventArgs());
			}
		}
		/// <summary>
		/// Occurs when [silo auction list].
		/// </summary>
		public event EventHandler<SiloAuctionListEventArgs> SiloAuctionList;
		private void OnSiloAuctionList(List<GardeVex.Data.SiloAuction> list)
		{
			if (this.SiloAuctionList != null)
			{
				this.SiloAuctionList(this, new SiloAuctionListEventArgs(list));
			}
		}
		/// <summary>
		/// Occurs when [silo auction order list].
		/// </summary>
		public event EventHandler<SiloAuctionOrderListEventArgs> SiloAuctionOrderList;
		private void OnSiloAuctionOrderList(List<GardeVex.Data.SiloAuctionOrder> list)
		{
			if (this.SiloAuctionOrderList != null)
			{
				this.SiloAuctionOrderList(this, new SiloAuctionOrderListEventArgs(list));
			}
		}
		/// <summary>
		/// Occurs when [silo auction action].
		/// </summary>
		public event EventHandler<SiloAuctionActionEventArgs> SiloAuctionAction;
		private void OnSiloAuctionAction(GardeVex.Data.Action action, GardeVex.Data.SiloAuction auction)
		{
			if (this.SiloAuctionAction != null)
			{
				this.SiloAuctionAction(this, new SiloAuctionActionEventArgs(action, auction));
			}
		}
		/// <summary>
		/// Occurs when [silo auction order action].
		/// </summary>
		public event EventHandler<SiloAuctionOrderActionEventArgs> SiloAuctionOrderAction;
		private void OnSiloAuctionOrderAction(GardeVex.Data.Action action, GardeVex.Data.SiloAuctionOrder order)
		{
			if (this.SiloAuctionOrderAction != null)
			{
				this.SiloAuctionOrderAction(this, new SiloAuctionOrderActionEventArgs(action, order));
			}
		}
		/// <summary>
		/// Occurs when [password changed].
		/// </summary>
		public event EventHandler<PasswordChangedEventArgs> PasswordChanged;
		private void OnPasswordChanged(string username, string newpassword)
		{
			if (this.PasswordChanged != null)
			{
				this.PasswordChanged(this, new PasswordChangedEventArgs { ProviderId = this.Id, UserName = username, NewPassword = newpassword });
			}
		}


		/// <summary>
		/// Places the order.
		/// </summary>
		/// <param name="symbol">The symbol.</param>
		/// <param name="side">The side.</param>
		/// <param name="price">The price.</param>
		/// <param name="qty">The qty.</param>
		/// <param name="account">The account.</param>
		/// <param name="type">The type.</param>
		/// <param name="slip">The slip.</param>
		public void PlaceOrder(string symbol, Alvero.Trader.Data.Side side, double price, int qty, string account, OrderType type, double slip)
		{
			// Builds a pending order with an empty ClientOrderID and the default deal type. It
			// then goes through the same limit check and routing as any other new order.
			SingleOrder sor = new SingleOrder();
			sor.StoplossSlipTicks = slip;
			sor.Symbol = symbol;
			sor.OrderPrice = price;
			sor.ProviderId = this.Id;
			sor.OrderType = type;
			sor.Side = side;
			sor.Account = account;
			sor.OrderQty = qty;
			sor.Broker = this.DefaultBroker;
			sor.ClientOrderID = "";
			sor.OrderStatus = OrderStatus.PendingNew;
			sor.TransactTime = System.DateTime.Now;
			sor.ProviderName = this.Name;
			SendNewOrderSingle(sor);
		}

		/// <summary>
		/// Cancels the order.
		/// </summary>
		/// <param name="ClientOrderID">The client order ID.</param>
		public void CancelOrder(string ClientOrderID)
		{
			SingleOrder orig = null;
			// Only orders reported since the last login can be cancelled. Before any login,
			// ordersData is null and this throws.
			if (!ordersData.ContainsKey(ClientOrderID))
			{
	throw new Exception("Order does not exist!");
			}

			orig = ordersData[ClientOrderID];

			OrderCancelRequest ocr = new OrderCancelRequest();
			ocr.ClientID = orig.Account;
			// The cancel's own client id is always "GN". The original order is identified by its
			// ClientOrderID and OrderID, and its DealType picks message 21 or 234.
			ocr.ClientOrderID = "GN";
			ocr.OriginalClientOrderID = orig.ClientOrderID;
			ocr.OrderId = orig.OrderID;
			ocr.OrderQuantity = orig.OrderQty;
			ocr.Side = orig.Side;
			ocr.Symbol = orig.Symbol;
			ocr.OrderType = orig.OrderType;
			ocr.TransactTime = System.DateTime.Now;
			ocr.Account = orig.Account;
			ocr.DealType = orig.DealType;
			ocr.Broker = orig.Broker;
			SendOrderCancelRequest(ocr);
		}
	}
}
