// Stands in for the "ALVERO Fast" market-data feed server: a loopback TCP server that speaks the
// feed protocol through part 003's MessageFactory and message classes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Alvero.ALMELIO.API.Data;
using Alvero.Trader.Data;

namespace FeedServer
{
    /// <summary>
    /// Accepts the serials of its users file, answers Subscribe and Logon with its current quotes
    /// and publishes what each fed line makes of them. Lines: "symbol,bid,ask,last,volume" (a
    /// volume above 0 is a trade at last; a crossed book gives an uncrossing price),
    /// "TRADES,symbol" (the day's trade list) and "SENS,symbol,number,text" (\n breaks lines).
    /// </summary>
    public class MarketDataServer
    {
        private readonly TcpListener listener;
        private readonly HashSet<string> serials;
        private readonly Dictionary<string, FullQuote> quotes = new Dictionary<string, FullQuote>();
        private readonly Dictionary<string, TradeList> trades = new Dictionary<string, TradeList>();
        private readonly List<Session> sessions = new List<Session>();

        public MarketDataServer(int port, string usersFile)
        {
            serials = new HashSet<string>(File.ReadAllLines(usersFile).Select(s => s.Trim()));
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (sessions)
            {
                sessions.ForEach(s => s.Client.Close());
            }
        }

        public void Process(string line)
        {
            string[] f = line.Split(',').Select(s => s.Trim()).ToArray();
            if (f.Length < 2)
            {
                return;
            }
            lock (quotes)
            {
                if (f[0] == "SENS")
                {
                    string text = line.Split(new[] { ',' }, 4)[3].Replace("\\n", "\n");
                    Publish(new SENSMessage(f[1], f[2], text), null);
                }
                else if (f[0] == "TRADES")
                {
                    Publish(new TradeListMessage(GetTrades(f[1])), f[1]);
                }
                else
                {
                    Quote(f[0], Parse(f[1]), Parse(f[2]), Parse(f[3]), int.Parse(f[4], CultureInfo.InvariantCulture));
                }
            }
        }

        private static double Parse(string value)
        {
            return double.Parse(value, CultureInfo.InvariantCulture);
        }

        private void Quote(string symbol, double bid, double ask, double last, int volume)
        {
            FullQuote quote;
            if (!quotes.TryGetValue(symbol, out quote))
            {
                quote = new FullQuote();
                quote.Instrument.Symbol = symbol;
                quotes[symbol] = quote;
            }
            quote.OrderBook.BuyBook.Clear();
            quote.OrderBook.SellBook.Clear();
            if (bid > 0)
            {
                quote.OrderBook.BuyBook.Add(new MarketDepth(DateTime.Now, 0, Side.Buy, bid, 0));
            }
            if (ask > 0)
            {
                quote.OrderBook.SellBook.Add(new MarketDepth(DateTime.Now, 0, Side.Sell, ask, 0));
            }
            if (ask > 0 && bid >= ask)
            {
                UncrossingPrice uncrossing = new UncrossingPrice();
                uncrossing.Symbol = symbol;
                uncrossing.Price = (decimal)((bid + ask) / 2);
                Publish(new UncrossingPriceMessage(uncrossing), symbol);
            }
            if (volume > 0)
            {
                Trade trade = new Trade(DateTime.Now, last, volume);
                Daily bar = quote.Bar;
                if (bar.Volume == 0)
                {
                    bar.Open = bar.High = bar.Low = last;
                }
                bar.High = Math.Max(bar.High, last);
                bar.Low = Math.Min(bar.Low, last);
                bar.Close = last;
                quote.VWAP = (quote.VWAP * bar.Volume + last * volume) / (bar.Volume + volume);
                bar.Volume += volume;
                quote.LastTrade = trade;
                GetTrades(symbol).Trades.Add(trade);
                Publish(new TradeMessage(symbol, trade), symbol);
            }
            Publish(new FullQuoteMessage(quote), symbol);
        }

        private TradeList GetTrades(string symbol)
        {
            TradeList list;
            if (!trades.TryGetValue(symbol, out list))
            {
                list = new TradeList();
                list.Symbol = symbol;
                list.Date = DateTime.Today;
                trades[symbol] = list;
            }
            return list;
        }

        /// <summary>
        /// Sends to the logged-in sessions subscribed to the symbol, or to all of them when the
        /// symbol is null.
        /// </summary>
        private void Publish(IMessage message, string symbol)
        {
            lock (sessions)
            {
                foreach (Session session in sessions)
                {
                    if (session.LoggedIn && (symbol == null || (session.Symbols != null && session.Symbols.Contains(symbol))))
                    {
                        session.Send(message);
                    }
                }
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    Session session = new Session(listener.AcceptTcpClient());
                    lock (sessions)
                    {
                        sessions.Add(session);
                    }
                    new Thread(() => Receive(session)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // the listener was stopped
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Reads the client's frames (int32 length, then header and body) until it goes.
        /// </summary>
        private void Receive(Session session)
        {
            try
            {
                BinaryReader reader = new BinaryReader(session.Client.GetStream());
                while (true)
                {
                    int length = reader.ReadInt32();
                    Handle(session, MessageFactory.GetMessage(reader.ReadBytes(length)));
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                lock (sessions)
                {
                    sessions.Remove(session);
                }
                session.Client.Close();
            }
        }

        private void Handle(Session session, IMessage message)
        {
            if (message is Login)
            {
                LoginReply reply = new LoginReply();
                reply.ServerTime = DateTime.Now;
                session.LoggedIn = serials.Contains(((Login)message).SerialNumber ?? "");
                reply.LoginStatus = session.LoggedIn ? LoginStatus.LoginOK : LoginStatus.LoginFailedInvalidLicense;
                session.Send(reply);
            }
            else if (!session.LoggedIn)
            {
                return;
            }
            else if (message is Subscribe)
            {
                Snapshot(session, ((Subscribe)message).Subscriptions);
            }
            else if (message is Logon)
            {
                Snapshot(session, ((Logon)message).Subscriptions);
            }
            else if (message is MessageHearbeat)
            {
                session.Send(message);
            }
        }

        /// <summary>
        /// Answers a subscription with the current quotes of its symbols and their trades since
        /// the time the client last had.
        /// </summary>
        private void Snapshot(Session session, List<SubscriptionInstrument> subscriptions)
        {
            SubscribeReply reply = new SubscribeReply();
            reply.LatestQuotes = new List<FullQuote>();
            reply.TodaysTrades = new List<TradeList>();
            lock (quotes)
            {
                foreach (SubscriptionInstrument item in subscriptions)
                {
                    FullQuote quote;
                    TradeList list;
                    if (quotes.TryGetValue(item.Symbol, out quote))
                    {
                        reply.LatestQuotes.Add(quote);
                    }
                    if (trades.TryGetValue(item.Symbol, out list))
                    {
                        TradeList since = new TradeList();
                        since.Symbol = list.Symbol;
                        since.Date = list.Date;
                        since.Trades = list.Trades.Where(t => t.Time > item.LastUpdateTime).ToList();
                        reply.TodaysTrades.Add(since);
                    }
                }
                session.Symbols = new HashSet<string>(subscriptions.Select(s => s.Symbol));
                session.Send(reply);
            }
        }

        private class Session
        {
            public readonly TcpClient Client;
            public bool LoggedIn;
            public HashSet<string> Symbols;

            public Session(TcpClient client)
            {
                Client = client;
            }

            public void Send(IMessage message)
            {
                byte[] buffer = MessageFactory.GetBuffer(message);
                try
                {
                    lock (this)
                    {
                        Client.GetStream().Write(buffer, 0, buffer.Length);
                    }
                }
                catch (Exception)
                {
                    Client.Close();
                }
            }
        }
    }
}
