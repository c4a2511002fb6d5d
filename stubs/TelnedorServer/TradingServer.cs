// Stands in for the Telnedor trading server: a loopback TCP server that speaks the provider's
// framing and builds its messages from part 023's model types and part 020's DTOs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using Ralmedex.Telnedor;
using Xceed.Compression;
using Action = Ralmedex.Telnedor.Action;

namespace TelnedorServer
{
    /// <summary>
    /// Logs in the users of its users file (lines "user,password,first name,last name,broker,
    /// ACCOUNT=limit;ACCOUNT=limit"), sends them the contracts, their accounts and the current
    /// depths, acknowledges, cancels and rejects orders, replaces them (the order is deleted and
    /// entered again under its reference with a new number), fills them on command, merges and
    /// assigns deals, books, amends, accepts and deletes report-only deals and changes passwords;
    /// with the login it also sends the member, dealer and client lists built from the users file;
    /// a cancel of an order it does not hold is answered with an info message. Lines: "CONTRACT,name,description,instnum,nominal,imr,
    /// settlement yyyy-MM-dd", "DEPTH,contract,bid,bid qty,offer,offer qty,last,high,low,volume,
    /// change", "TRADE,contract,price,size", "MTM,contract,mark-to-market price,volatility" and
    /// "FILL,order seq[,qty[,price]]".
    /// </summary>
    public class TradingServer
    {
        private readonly TcpListener listener;
        private readonly string usersFile;
        private readonly Dictionary<string, string[]> users = new Dictionary<string, string[]>();
        private readonly Contracts contracts = new Contracts();
        private readonly Dictionary<string, Depth> depths = new Dictionary<string, Depth>();
        private readonly Dictionary<long, Order> orders = new Dictionary<long, Order>();
        private readonly Dictionary<long, Deal> deals = new Dictionary<long, Deal>();
        private readonly Dictionary<string, Position> positions = new Dictionary<string, Position>();
        private readonly Dictionary<int, Alvero.Syvirix.API.ReportOnlyDeal> reportOnlyDeals = new Dictionary<int, Alvero.Syvirix.API.ReportOnlyDeal>();
        private readonly List<Session> sessions = new List<Session>();
        private readonly object sync = new object();
        private long lastSeq;
        private long lastDealSeq;
        private int lastReportOnlySeq;

        /// <summary>
        /// Raised with every message a logged-in client sends, decoded.
        /// </summary>
        public event Action<byte, object> Received;

        private class Session
        {
            public TcpClient Client;
            public string User;
        }

        public TradingServer(int port, string usersFile)
        {
            this.usersFile = usersFile;
            foreach (string line in File.ReadAllLines(usersFile).Where(l => l.Trim() != ""))
            {
                string[] f = line.Split(',').Select(s => s.Trim()).ToArray();
                users[f[0]] = f;
            }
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
            lock (sync)
            {
                switch (f[0])
                {
                    case "CONTRACT":
                        Contract c = new Contract();
                        c.ContractName = f[1];
                        c.Description = f[2];
                        c.InstNum = short.Parse(f[3]);
                        c.Nominal = Parse(f[4]);
                        c.IMR = Parse(f[5]);
                        c.SettlementDate = DateTime.ParseExact(f[6], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        c.DivContracts = (short)(contracts.Count + 1);
                        contracts.Add(c);
                        break;
                    case "DEPTH":
                        Depth d = new Depth();
                        d.Contract = f[1];
                        d.SYVIRIXName = f[1];
                        d.ContractType = ContractTypes.Future;
                        d.Bid = (float)Parse(f[2]);
                        d.BidQty = short.Parse(f[3]);
                        d.Offer = (float)Parse(f[4]);
                        d.OfferQty = short.Parse(f[5]);
                        d.Last = (float)Parse(f[6]);
                        d.High = (float)Parse(f[7]);
                        d.Low = (float)Parse(f[8]);
                        d.Volume = int.Parse(f[9]);
                        d.Change = (float)Parse(f[10]);
                        d.LastTime = DateTime.Now.ToString("HH:mm");
                        d.DecimalPlaces = 2;
                        depths[d.Contract] = d;
                        SendToAll(121, DepthBytes(new[] { d }));
                        break;
                    case "TRADE":
                        SendToAll(191, Write(w =>
                        {
                            w.Write(f[1]);
                            w.Write(DateTime.Now.Ticks);
                            w.Write((float)Parse(f[2]));
                            w.Write(int.Parse(f[3]));
                        }));
                        break;
                    case "MTM":
                        SendToAll(130, Write(w =>
                        {
                            w.Write(f[1]);
                            w.Write(Parse(f[2]));
                            w.Write(Parse(f[3]));
                            for (int i = 0; i < 5; i++) w.Write(0.0);
                        }));
                        break;
                    case "FILL":
                        Order o = orders[long.Parse(f[1])];
                        Fill(o, f.Length > 2 ? int.Parse(f[2]) : o.Qty, f.Length > 3 ? Parse(f[3]) : o.Price);
                        break;
                }
            }
        }

        private static double Parse(string value)
        {
            return double.Parse(value, CultureInfo.InvariantCulture);
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    Session session = new Session { Client = listener.AcceptTcpClient() };
                    lock (sessions)
                    {
                        sessions.Add(session);
                    }
                    new Thread(() => Serve(session)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Serve(Session session)
        {
            try
            {
                BinaryReader reader = new BinaryReader(session.Client.GetStream());
                while (true)
                {
                    byte msgnr = reader.ReadByte();
                    byte[] data = reader.ReadBytes(reader.ReadInt32());
                    if (Encoding.ASCII.GetString(reader.ReadBytes(5)) != "#EOF#")
                    {
                        break;
                    }
                    data = QuickCompression.Decompress(data, CompressionMethod.Deflated);
                    lock (sync)
                    {
                        Handle(session, msgnr, data);
                    }
                }
            }
            catch (Exception)
            {
            }
            lock (sessions)
            {
                sessions.Remove(session);
            }
            session.Client.Close();
        }

        private void Handle(Session session, byte msgnr, byte[] data)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(data));
            if (msgnr == 1)
            {
                Login(session, reader.ReadString(), reader.ReadString());
                return;
            }
            if (session.User == null)
            {
                return;
            }
            object msg;
            switch (msgnr)
            {
                case 21:
                    msg = reader.ReadInt32();
                    Cancel(session, orders.Values.FirstOrDefault(o => o.Seq == (int)msg), msg);
                    break;
                case 25:
                    msg = reader.ReadString();
                    Cancel(session, orders.Values.FirstOrDefault(o => o.ReferenceCode == (string)msg), msg);
                    break;
                case 88:
                    msg = reader.ReadString();
                    foreach (var group in deals.Values.Where(d => d.Principle == (string)msg).GroupBy(d => d.Contract + d.BuySell).ToList())
                    {
                        Merge(session, group.ToList());
                    }
                    break;
                case 224:
                    Alvero.GardeVex.Data.TelnedorOrder t = new Alvero.GardeVex.Data.TelnedorOrder();
                    t.Decode(data);
                    msg = t;
                    NewOrder(session, t.Account, t.Symbol, t.Side == Alvero.GardeVex.Data.Side.Buy ? 'B' : 'S', t.Qty, t.Price, t.UserCode);
                    break;
                case 230:
                    Alvero.GardeVex.Data.Subscribe subscribe = new Alvero.GardeVex.Data.Subscribe();
                    subscribe.Decode(data);
                    msg = subscribe;
                    break;
                case 234:
                    Alvero.GardeVex.Data.CancelReplaceOrder c = new Alvero.GardeVex.Data.CancelReplaceOrder();
                    c.Decode(data);
                    msg = c;
                    Order order = orders.Values.FirstOrDefault(o => o.Seq.ToString() == c.OrderId || o.Seq.ToString() == c.OriginalClientOrderID);
                    if (!c.IsReplace || order == null)
                    {
                        Cancel(session, order, c.OrderId);
                    }
                    else
                    {
                        Cancel(session, order, c.OrderId);
                        NewOrder(session, order.Principle, order.Contract, order.BuySell, c.OrderQuantity, c.OrderPrice, order.ReferenceCode);
                    }
                    break;
                case 251:
                    Alvero.Syvirix.API.ReportOnlyDeal rod = new Alvero.Syvirix.API.ReportOnlyDeal();
                    rod.Read2(reader);
                    msg = rod;
                    ReportOnly(session, rod);
                    break;
                default:
                    msg = Deserialize(data);
                    Answer(session, msgnr, msg);
                    break;
            }
            if (Received != null)
            {
                Received(msgnr, msg);
            }
        }

        private void Answer(Session session, byte msgnr, object msg)
        {
            if (msg is Echo)
            {
                Echo echo = (Echo)msg;
                echo.ServerReceiveTime = echo.ServerSendTime = DateTime.Now;
                Send(session, 200, Serialize(echo));
            }
            else if (msg is PlaceOrder)
            {
                PlaceOrder p = (PlaceOrder)msg;
                NewOrder(session, p.SYVIRIXCode, p.Contract, p.BS, p.Qty, p.Price, p.ReferenceCode);
            }
            else if (msg is StoplossOrder)
            {
                StoplossOrder s = (StoplossOrder)msg;
                NewOrder(session, s.SYVIRIXCode, s.Contract, s.BuySell[0], s.Qty, s.Price, s.ReferenceCode);
            }
            else if (msg is Password)
            {
                Password p = (Password)msg;
                string[] user = users[session.User];
                if (p.UserName == session.User && p.PasswordError == user[1])
                {
                    user[1] = p.d;
                    File.WriteAllLines(usersFile, users.Values.Select(u => string.Join(",", u)));
                    p.PasswordError = "";
                }
                else
                {
                    p.PasswordError = "Old password is wrong";
                }
                Send(session, 89, Serialize(p));
            }
            else if (msg is ArrayList)
            {
                Merge(session, ((ArrayList)msg).Cast<int>().Where(s => deals.ContainsKey(s)).Select(s => deals[s]).ToList());
            }
            else if (msg is AssignDeal)
            {
                Assign(session, (AssignDeal)msg);
            }
        }

        private void Login(Session session, string name, string password)
        {
            string[] user;
            if (!users.TryGetValue(name, out user) || user[1] != password)
            {
                Send(session, 6, null);
                session.Client.Close();
                return;
            }
            session.User = name;
            Send(session, 240, Serialize(new LoginReplyNew { UserName = name, FirstName = user[2], LastName = user[3], Broker = user[4], SystemType = SystemType.FinancialFutures }));
            Send(session, 114, Serialize(contracts));
            Send(session, 45, Serialize(GetUser(user)));
            SendLists(session);
            if (depths.Count > 0)
            {
                Send(session, 121, DepthBytes(depths.Values));
            }
            Send(session, 61, null);
        }

        /// <summary>
        /// Sends the member, dealer and client lists of the users file: each broker is a member,
        /// each user a dealer of its broker and each of a user's accounts a client of that broker.
        /// Codes and names are cut to the width of their field (a dealer code holds 3 characters).
        /// </summary>
        private void SendLists(Session session)
        {
            List<string> brokers = users.Values.Select(u => u[4]).Distinct().ToList();
            Send(session, 42, Records(brokers.Select((b, i) => new Alvero.Syvirix.API.Member { SequenceNumber = i + 1, MemberCode = Cut(b, 5), Description = Cut(b, 50) })));
            Send(session, 96, Records(users.Values.Select((u, i) => new Alvero.Syvirix.API.Dealer { SequenceNumber = i + 1, MemberSequence = brokers.IndexOf(u[4]) + 1, DealerCode = Cut(u[0], 4), FullName = Cut(u[2] + " " + u[3], 32) })));
            Send(session, 43, Records(users.Values.SelectMany(u => u[5].Split(';').Select(a => new { User = u, Account = a.Split('=')[0] }))
                .Select((c, i) => new Alvero.Syvirix.API.ClientData { ClientSequence = i + 1, MemberSequence = brokers.IndexOf(c.User[4]) + 1, ClientCode = Cut(c.Account, 7), ClientName = Cut(c.User[2] + " " + c.User[3], 50), Verified = true })));
        }

        private static string Cut(string value, int width)
        {
            return value.Length < width ? value : value.Substring(0, width - 1);
        }

        private static byte[] Records<T>(IEnumerable<T> records) where T : Alvero.Syvirix.API.IMessage
        {
            List<T> list = records.ToList();
            return Write(w =>
            {
                w.Write(list.Count);
                list.ForEach(r => r.Write(w));
            });
        }

        private User GetUser(string[] fields)
        {
            User user = new User();
            user.UserName = fields[0];
            user.FirstName = fields[2];
            user.LastName = fields[3];
            user.PasswordExpiryDate = DateTime.Today.AddDays(90);
            foreach (string entry in fields[5].Split(';'))
            {
                Account account = new Account();
                account.UserName = fields[0];
                account.SYVIRIXCode = entry.Split('=')[0];
                account.FutureLimit = int.Parse(entry.Split('=')[1]);
                positions.Values.Where(p => p.Principle == account.SYVIRIXCode).ToList().ForEach(p => account.TodaysPositions.Add(p));
                deals.Values.Where(d => d.Principle == account.SYVIRIXCode).ToList().ForEach(d => account.TodaysDeals.Add(d));
                orders.Values.Where(o => o.Principle == account.SYVIRIXCode).ToList().ForEach(o => account.TodaysActiveOrders.Add(o));
                user.Accounts.Add(account);
            }
            return user;
        }

        private void NewOrder(Session session, string account, string contract, char side, int qty, double price, string reference)
        {
            string[] user = users[session.User];
            string reason = null;
            if (!user[5].Split(';').Any(a => a.Split('=')[0] == account))
            {
                reason = "Unknown account " + account;
            }
            else if (!contracts.Contains(contract))
            {
                reason = "Unknown contract " + contract;
            }
            else if (qty <= 0)
            {
                reason = "Quantity must be above 0";
            }
            if (reason != null)
            {
                Send(session, 24, Serialize(new FailedOrder { BS = side.ToString(), Contract = contract, Qty = qty, SYVIRIXCode = account, DealerCode = reference, FailReason = reason }));
                return;
            }
            Order order = new Order();
            order.Seq = ++lastSeq;
            order.Principle = account;
            order.Member = user[4];
            order.Dealer = session.User;
            order.BuySell = side;
            order.Contract = contract;
            order.SYVIRIXName = contract;
            order.Qty = qty;
            order.OrigQty = qty;
            order.Price = price;
            order.OrderTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            order.ReferenceCode = reference ?? "";
            order.State = 'A';
            orders[order.Seq] = order;
            Send(session, 214, Serialize(new OrderAction { MyAction = Action.Insert, OrderData = order }));
        }

        private void Cancel(Session session, Order order, object id)
        {
            if (order == null)
            {
                Send(session, 30, Serialize("Order " + id + " does not exist"));
                return;
            }
            orders.Remove(order.Seq);
            order.State = 'S';
            Send(session, 214, Serialize(new OrderAction { MyAction = Action.Delete, OrderData = order }));
        }

        /// <summary>
        /// Books a new report-only deal under the next sequence number (status 'P', pending the
        /// counterparty), amends or accepts (status 'A') a booked one, or deletes it; the deal goes
        /// back as added, edited or deleted. An unknown sequence number is answered with an info
        /// message.
        /// </summary>
        private void ReportOnly(Session session, Alvero.Syvirix.API.ReportOnlyDeal rod)
        {
            Alvero.Syvirix.API.ReportOnlyDeal booked;
            if (rod.MessageNumber == Alvero.Syvirix.API.SyvirixMessageNumber.InsertReportOnlyDeal || rod.MessageNumber == Alvero.Syvirix.API.SyvirixMessageNumber.AllocationCorrection)
            {
                rod.SequenceNumber = ++lastReportOnlySeq;
                rod.Action = Alvero.Syvirix.API.FileActions.Inst_Add;
                rod.Status = 'P';
                rod.UserDealer = session.User;
                rod.EnterDate = DateTime.Today;
                rod.EnterTime = DateTime.Now;
                reportOnlyDeals[rod.SequenceNumber] = rod;
            }
            else if (!reportOnlyDeals.TryGetValue(rod.SequenceNumber, out booked))
            {
                Send(session, 30, Serialize("Report only deal " + rod.SequenceNumber + " does not exist"));
                return;
            }
            else if (rod.MessageNumber == Alvero.Syvirix.API.SyvirixMessageNumber.DeleteReportOnlyDeal)
            {
                reportOnlyDeals.Remove(rod.SequenceNumber);
                rod.Action = Alvero.Syvirix.API.FileActions.Inst_Delete;
            }
            else
            {
                rod.Action = Alvero.Syvirix.API.FileActions.Inst_Edit;
                rod.Status = rod.MessageNumber == Alvero.Syvirix.API.SyvirixMessageNumber.AcceptReportOnlyDeal ? 'A' : booked.Status;
                reportOnlyDeals[rod.SequenceNumber] = rod;
            }
            Send(session, 251, Write(rod.Write2));
        }

        private void Fill(Order order, int qty, double price)
        {
            Deal deal = NewDeal(order.Principle, order.Member, order.Dealer, order.BuySell, order.Contract, order.ReferenceCode, qty, price);
            deal.Seq = order.Seq;
            SendToUser(order.Dealer, 210, Serialize(new DealAction { MyAction = Action.Insert, DealData = deal }));
            order.Qty -= qty;
            if (order.Qty <= 0)
            {
                order.State = 'D';
                orders.Remove(order.Seq);
            }
            SendToUser(order.Dealer, 214, Serialize(new OrderAction { MyAction = Action.Update, OrderData = order }));
            Position position;
            string key = order.Principle + ":" + order.Contract;
            Action action = positions.TryGetValue(key, out position) ? Action.Update : Action.Insert;
            if (position == null)
            {
                position = new Position { Principle = order.Principle, Member = order.Member, Contract = order.Contract, SYVIRIXName = order.Contract };
                positions[key] = position;
            }
            if (order.BuySell == 'B')
            {
                position.Bought += qty;
            }
            else
            {
                position.Sold += qty;
            }
            position.ClosePos = position.OpenPos + position.Bought - position.Sold;
            SendToUser(order.Dealer, 215, Serialize(new PositionAction { MyAction = action, PositionData = position }));
        }

        private Deal NewDeal(string principle, string member, string dealer, char side, string contract, string reference, int qty, double price)
        {
            Deal deal = new Deal();
            deal.DealSeq = ++lastDealSeq;
            deal.Principle = principle;
            deal.Member = member;
            deal.Dealer = dealer;
            deal.BuySell = side;
            deal.Contract = contract;
            deal.SYVIRIXName = contract;
            deal.ReferenceCode = reference;
            deal.Qty = qty;
            deal.Price = price;
            deal.Time = DateTime.Now;
            deal.ExchangeRef = "X" + deal.DealSeq;
            deals[deal.DealSeq] = deal;
            return deal;
        }

        /// <summary>
        /// Books the deals as one: the first takes their total quantity at the average price, the
        /// others are deleted.
        /// </summary>
        private void Merge(Session session, List<Deal> list)
        {
            if (list.Count < 2)
            {
                return;
            }
            Deal first = list[0];
            first.Price = list.Sum(d => d.Qty * d.Price) / list.Sum(d => d.Qty);
            first.Qty = list.Sum(d => d.Qty);
            foreach (Deal deal in list.Skip(1))
            {
                deals.Remove(deal.DealSeq);
                Send(session, 210, Serialize(new DealAction { MyAction = Action.Delete, DealData = deal }));
            }
            Send(session, 210, Serialize(new DealAction { MyAction = Action.Update, DealData = first }));
        }

        /// <summary>
        /// Moves the deal to another principal; with NewSeq 0 only the assigned quantity is split
        /// off into a new deal.
        /// </summary>
        private void Assign(Session session, AssignDeal assign)
        {
            Deal deal;
            if (!deals.TryGetValue(assign.DealSeq, out deal))
            {
                return;
            }
            if (assign.NewSeq == 0 && assign.Qty < deal.Qty)
            {
                deal.Qty -= assign.Qty;
                Send(session, 210, Serialize(new DealAction { MyAction = Action.Update, DealData = deal }));
                deal = NewDeal(assign.Principle, deal.Member, assign.Dealer, deal.BuySell, deal.Contract, deal.ReferenceCode, assign.Qty, assign.Price);
                deal.SubAcc = assign.SubAccount;
                Send(session, 210, Serialize(new DealAction { MyAction = Action.Insert, DealData = deal }));
                return;
            }
            deal.Principle = assign.Principle;
            deal.SubAcc = assign.SubAccount;
            deal.Price = assign.Price;
            Send(session, 210, Serialize(new DealAction { MyAction = Action.Update, DealData = deal }));
        }

        private static byte[] DepthBytes(IEnumerable<Depth> list)
        {
            return Write(w =>
            {
                foreach (Depth d in list)
                {
                    w.Write(d.SYVIRIXName);
                    w.Write((byte)(d.Bid > 0 ? 1 : 0));
                    w.Write((byte)(d.Offer > 0 ? 1 : 0));
                    w.Write(d.Contract);
                    w.Write((byte)d.ContractType);
                    if (d.Bid > 0)
                    {
                        w.Write("");
                        w.Write(d.BidQty);
                        w.Write(d.Bid);
                    }
                    if (d.Offer > 0)
                    {
                        w.Write("");
                        w.Write(d.OfferQty);
                        w.Write(d.Offer);
                    }
                    w.Write(d.Bid);
                    w.Write(d.BidQty);
                    w.Write(d.Offer);
                    w.Write(d.OfferQty);
                    w.Write(d.Last);
                    w.Write(d.LastTime);
                    w.Write(d.High);
                    w.Write(d.Low);
                    w.Write(d.Volume);
                    w.Write(d.Change);
                    w.Write(d.Volatility);
                    w.Write(d.Mid);
                    w.Write(d.DecimalPlaces);
                }
            });
        }

        private static byte[] Write(Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                write(writer);
            }
            return ms.ToArray();
        }

        private static BinaryFormatter Formatter()
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.TypeFormat = FormatterTypeStyle.TypesWhenNeeded;
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            return formatter;
        }

        private static byte[] Serialize(object msg)
        {
            MemoryStream ms = new MemoryStream();
            Formatter().Serialize(ms, msg);
            return ms.ToArray();
        }

        private static object Deserialize(byte[] data)
        {
            return Formatter().Deserialize(new MemoryStream(data));
        }

        private void SendToAll(byte msgnr, byte[] payload)
        {
            lock (sessions)
            {
                sessions.Where(s => s.User != null).ToList().ForEach(s => Send(s, msgnr, payload));
            }
        }

        private void SendToUser(string user, byte msgnr, byte[] payload)
        {
            lock (sessions)
            {
                sessions.Where(s => s.User == user).ToList().ForEach(s => Send(s, msgnr, payload));
            }
        }

        /// <summary>
        /// Frames a message: message byte, Int32 length, deflated payload (none when empty), "#EOF#".
        /// </summary>
        private static void Send(Session session, byte msgnr, byte[] payload)
        {
            byte[] data = payload == null ? new byte[0] : QuickCompression.Compress(payload, CompressionMethod.Deflated, CompressionLevel.Highest);
            byte[] frame = Write(w =>
            {
                w.Write(msgnr);
                w.Write(data.Length);
                w.Write(data);
                w.Write(Encoding.ASCII.GetBytes("#EOF#"));
            });
            try
            {
                lock (session)
                {
                    session.Client.GetStream().Write(frame, 0, frame.Length);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
