using System;
using System.IO;

namespace Alvero.Syvirix.API
{
	/// <summary>
	/// A completed/historical order
	/// </summary>
	public class CompletedOrder:SyvirixInstrument, IMessage
	{
		/// <summary>
		/// The message number
		/// </summary>
		[FieldTransient]
		private SyvirixMessageNumber messagenumber=SyvirixMessageNumber.RequestDataDownload;

		/// <summary>
		/// The message number
		/// </summary>
		public SyvirixMessageNumber MessageNumber{get{return messagenumber;}set{messagenumber=value;}}

		/// <summary>
		/// Initializes a new instance of the <see cref="CompletedOrder"/> class.
		/// </summary>
		public CompletedOrder()
		{
			messagenumber=SyvirixMessageNumber.RequestDataDownload;
		}

		/// <summary>
		/// Sequence number of the file.
		/// </summary>
		private int sequencenumber;
		private byte[] ordertime;
		private string usercode;
		private string userdealer;
		private string clearingmember;
		private string member;
		private string dealer;
		private string principal;
		private char buysell;
		private char state;
		private int qty;
		private string safexsymbol;
		private double price;
		private string referencecode;
		private short suffixcode;
		private string profitcentre;
		private string subaccount;
		private char principleagency;
		private string gash;
		private int originalQuantity;
		private double dealtRate;
		private double dealtPrice;
		private DateTime matchDate;
		private char origin;
		private char reason;
		private double spotPrice;
		private bool hitter;
		private char bookingFeeFlag;
		private double fee;
		private double feeDelta;
		private string exchangeReference;
		private string additionalReference;
		private DateTime tradeDate;
		private double orderPrice;

		/// <summary>
		/// Sequence number of the file.
		/// </summary>
		public int SequenceNumber{get{return sequencenumber;}set{sequencenumber = value;}}
		/// <summary>
		/// The time the order was entered
		/// </summary>
		public DateTime OrderTime
		{
			get
			{
				// When no record has been read, the time is built from the current clock. The
				// fresh order's time is then "now", taken to the millisecond.
				if(ordertime==null)
				{
					// The bytes are packed as millisecond, second, minute, hour. The line below
					// therefore reads them back from index 3 down to 0.
					byte[] tt=new byte[4]{(byte)DateTime.Now.Millisecond,(byte)DateTime.Now.Second,(byte)DateTime.Now.Minute,(byte)DateTime.Now.Hour};
					return new DateTime(DateTime.Today.Year,DateTime.Today.Month,DateTime.Today.Day,tt[3],tt[2],tt[1],tt[0]);
				}
				else
					return new DateTime(DateTime.Today.Year,DateTime.Today.Month,DateTime.Today.Day,ordertime[0],ordertime[1],ordertime[2],ordertime[3]);
			}
		}
		/// <summary>
		/// The user code used to enter the order
		/// </summary>
		public string UserCode{get{return usercode;}set{usercode = value;}}
		/// <summary>
		/// The dealer used if dealing with dealers
		/// </summary>
		public string UserDealer{get{return userdealer;}set{userdealer = value;}}
		/// <summary>
		/// The clearing member
		/// </summary>
		public string ClearingMember{get{return clearingmember;}set{clearingmember = value;}}
		/// <summary>
		/// The member on which the order is held
		/// </summary>
		public string Member{get{return member;}set{member = value;}}
		/// <summary>
		/// The dealer on which the order is held if dealing with dealers
		/// </summary>
		public string Dealer{get{return dealer;}set{dealer = value;}}
		/// <summary>
		/// The principal code
		/// </summary>
		public string Principal{get{return principal;}set{principal = value;}}
		/// <summary>
		/// B = Buy, S = Sell
		/// </summary>
		public char BuySell{get{return buysell;}set{buysell = value;}}
		/// <summary>
		/// A = Active, P = Placed, B = Bidding, C = Cancelled, D = Deleted, T = Traded
		/// </summary>
		public char State{get{return state;}set{state = value;}}
		/// <summary>
		/// The quantity remaining
		/// </summary>
		public int Qty{get{return qty;}set{qty = value;}}
		/// <summary>
		/// The SYVIRIX's symbol for the instrument
		/// </summary>
		public string SyvirixSymbol{get{return safexsymbol;}set{safexsymbol = value;}}
		/// <summary>
		/// The price
		/// </summary>
		public double Price{get{return price;}set{price = value;}}
		/// <summary>
		/// A reference code
		/// </summary>
		public string ReferenceCode{get{return referencecode;}set{referencecode = value;}}
		/// <summary>
		/// Suffix code
		/// </summary>
		public short SuffixCode{get{return suffixcode;}set{suffixcode = value;}}
		/// <summary>
		/// The profit centre
		/// </summary>
		public string ProfitCentre{get{return profitcentre;}set{profitcentre = value;}}
		/// <summary>
		/// The sub account
		/// </summary>
		public string SubAccount{get{return subaccount;}set{subaccount = value;}}
		/// <summary>
		/// A = Account, P = Principal
		/// </summary>
		public char PrincipleAgency{get{return principleagency;}set{principleagency = value;}}
		/// <summary>
		/// Not used
		/// </summary>
		public string Gash{get{return gash;}set{gash = value;}}
		/// <summary>
		/// The original order quantity
		/// </summary>
		public int OriginalQuantity{get{return originalQuantity;}set{originalQuantity = value;}}
		/// <summary>
		/// The average or dealt rate
		/// </summary>
		public double DealtRate{get{return dealtRate;}set{dealtRate = value;}}
		/// <summary>
		/// The average or dealt price
		/// </summary>
		public double DealtPrice{get{return dealtPrice;}set{dealtPrice = value;}}
		/// <summary>
		/// The match date
		/// </summary>
		public DateTime MatchDate{get{return matchDate;}set{matchDate = value;}}
		/// <summary>
		/// C = Convert, I = Immediate, M = InMarket, L = LastOrder, O = Order, A = Aggregation (On VAFCOM)
		/// </summary>
		public char Origin{get{return origin;}set{origin = value;}}
		/// <summary>
		/// Agression/Complete
		/// </summary>
		public char Reason{get{return reason;}set{reason = value;}}
		/// <summary>
		/// The spot price
		/// </summary>
		public double SpotPrice{get{return spotPrice;}set{spotPrice = value;}}
		/// <summary>
		/// An exchange reference field, e.g. TradeID
		/// </summary>
		public string ExchangeReference{get{return exchangeReference;}set{exchangeReference = value;}}
		/// <summary>
		/// An additional field made available by the exchange
		/// </summary>
		public string AdditionalReference{get{return additionalReference;}set{additionalReference = value;}}
		/// <summary>
		/// The trade date
		/// </summary>
		public DateTime TradeDate{get{return tradeDate;}set{tradeDate = value;}}
		/// <summary>
		/// The order price
		/// </summary>
		public double OrderPrice{get{return orderPrice;}set{orderPrice = value;}}

		#region IMessage Members
		/// <summary>
		/// Reads the specified BinaryReader.
		/// </summary>
		/// <param name="br">The br.</param>
		public void Read(System.IO.BinaryReader br)
		{
			// The sequence number is the key used by CompletedOrders. The 8 bytes after it are
			// skipped.
			sequencenumber=br.ReadInt32();
			br.ReadBytes(8);
			// The 4 time bytes are kept raw and turned into a DateTime only when OrderTime is
			// read.
			ordertime=br.ReadBytes(4);
			member=Helper.ReadString(br,6);
			userdealer=Helper.ReadString(br,4);
			clearingmember=Helper.ReadString(br,6);
			dealer=Helper.ReadString(br,4);
			principal=Helper.ReadString(br,8);
			// ReadChar consumes as many bytes as the reader's encoding needs for one character.
			// Under the default UTF-8 encoding, ASCII codes such as B, S or A take one byte.
			buysell=br.ReadChar();
			state=br.ReadChar();
			qty=br.ReadInt32();
			safexsymbol=Helper.ReadString(br,20);
			price=br.ReadDouble();
			// The reference code width switches between 10 and 25 bytes exactly as in
			// CancelActiveOrderByReference. A mismatch would shift every later field.
			if(Helper.Exchange!=OrionExchange.GardeVex)
				referencecode=Helper.ReadString(br,10);
			else
				referencecode=Helper.ReadString(br,25);
			suffixcode=br.ReadInt16();
			br.ReadBytes(8);
			profitcentre=Helper.ReadString(br,6);
			subaccount=Helper.ReadString(br,6);
			originalQuantity=br.ReadInt32();
			dealtRate=br.ReadDouble();
			dealtPrice=br.ReadDouble();
			br.ReadBytes(8);
			exchangeReference=Helper.ReadString(br,10);
			additionalReference=Helper.ReadString(br,10);
			br.ReadBytes(2);
			// A date is stored as an Int16 converted by Helper.GetDate. It is followed by one byte
			// each for hours, minutes, seconds and milliseconds, which are added on top.
			tradeDate=Helper.GetDate(br.ReadInt16());
			DateTime tmp=tradeDate.AddHours(br.ReadByte());
			tmp=tmp.AddMinutes(br.ReadByte());
			tmp=tmp.AddSeconds(br.ReadByte());
			tradeDate=tmp.AddMilliseconds(br.ReadByte());
			br.ReadBytes(46);
			// The match date uses the same layout: an Int16 date, then one byte each for hour,
			// minute, second and millisecond.
			tmp=Helper.GetDate(br.ReadInt16());
			tmp=tmp.AddHours(br.ReadByte());
			tmp=tmp.AddMinutes(br.ReadByte());
			tmp=tmp.AddSeconds(br.ReadByte());
			matchDate=tmp.AddMilliseconds(br.ReadByte());
			br.ReadBytes(18);
			orderPrice=br.ReadDouble();
			// The 90 skipped bytes keep origin, reason and the fee fields at their offsets.
			br.ReadBytes(90);
			origin=br.ReadChar();
			reason=br.ReadChar();
			principleagency=br.ReadChar();
			spotPrice=br.ReadDouble();
			hitter=br.ReadBoolean();
			bookingFeeFlag=br.ReadChar();
			fee=br.ReadDouble();
			feeDelta=br.ReadDouble();
			// The instrument properties are filled from the symbol lookup only when a symbol was
			// read. An empty symbol leaves the inherited instrument fields at their defaults.
			if(!string.IsNullOrEmpty(safexsymbol))
			{
				SyvirixInstrument si=Helper.GetSyvirixInstrument(safexsymbol);
				this.InstrumentClass=si.InstrumentClass;
				this.InstrumentType=si.InstrumentType;
				this.Symbol=si.Symbol;
				this.SyvirixName=si.SyvirixName;
			}
		}
		/// <summary>
		/// Not implemented
		/// </summary>
		/// <param name="bw"></param>
		public void Write(System.IO.BinaryWriter bw)
		{
		}
		#endregion
	}
}
