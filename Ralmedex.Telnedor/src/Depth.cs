/*
 * Holds the order book and price summary for one contract, with six parallel ArrayLists for bid
 * and offer principles, quantities and prices. It is filled either by InitFromDepthNew, which
 * copies an array-based DepthNew message, or by ReadBST, which parses a fixed binary record of
 * nine levels per side. Neither path sets every field: ReadBST touches only the name, the six book
 * lists and DecimalPlaces. CompareTo orders depths by contract.
 */
using System;
using System.Collections;
namespace Ralmedex.Telnedor {
	
	/// <summary>
	/// Summary description for Depth.
	/// </summary>
	[Serializable] public class Depth : ContractBase, IComparable
	{
		/// <summary>
		/// Set by InitFromDepthNew from array lengths; ReadBST leaves them as they were, so they
		/// can disagree with the list sizes after a binary read.
		/// </summary>
		private byte _NoOfBids;
		private byte _NoOfOffers;
		private ArrayList _BidPrinciples;
		private ArrayList _BidQtys;
		private ArrayList _BidPrices;
		private ArrayList _OfferPrinciples;
		private ArrayList _OfferQtys;
		private ArrayList _OfferPrices;
		private float _Bid;
		private short _BidQty;
		private float _Offer;
		private short _OfferQty;
		private float _Last;
		private string _LastTime;
		private float _High;
		private float _Low;
		private int _Volume;
		private float _Change;
		private float _Volatility;
		private float _Mid;
		private short _DecimalPlaces;



		/// <summary>
		/// All six lists start empty, so ReadBST can clear and fill them on a freshly built Depth.
		/// </summary>
		public Depth()
		{
			this._BidPrinciples = new ArrayList();
			this._BidQtys = new ArrayList();
			this._BidPrices = new ArrayList();
			this._OfferPrinciples = new ArrayList();
			this._OfferQtys = new ArrayList();
			this._OfferPrices = new ArrayList();
		}
		public override string ToString()
		{
			return this.Contract +" "+ this._LastTime +" "+ this._Last.ToString() + " type="+ this.ContractType.ToString();
		}
		public byte NoOfBids
		{
			get
			{
				return this._NoOfBids;
			}
			set
			{
				this._NoOfBids = value;
			}
		}
		public byte NoOfOffers
		{
			get
			{
				return this._NoOfOffers;
			}
			set
			{
				this._NoOfOffers = value;
			}
		}

		public ArrayList BidPrinciples
		{
			get
			{
				return this._BidPrinciples;
			}
			set
			{
				this._BidPrinciples = value;
			}
		}
		public ArrayList BidQtys
		{
			get
			{
				return this._BidQtys;
			}
			set
			{
				this._BidQtys = value;
			}
		}
		public ArrayList BidPrices
		{
			get
			{
				return this._BidPrices;
			}
			set
			{
				this._BidPrices = value;
			}
		}
		public ArrayList OfferPrinciples
		{
			get
			{
				return this._OfferPrinciples;
			}
			set
			{
				this._OfferPrinciples = value;
			}
		}
		public ArrayList OfferQtys
		{
			get
			{
				return this._OfferQtys;
			}
			set
			{
				this._OfferQtys = value;
			}
		}
		public ArrayList OfferPrices
		{
			get
			{
				return this._OfferPrices;
			}
			set
			{
				this._OfferPrices = value;
			}
		}
		public float Bid
		{
			get
			{
				return this._Bid;
			}
			set
			{
				this._Bid = value;
			}
		}
		public short BidQty
		{
			get
			{
				return this._BidQty;
			}
			set
			{
				this._BidQty = value;
			}
		}
		public float Offer
		{
			get
			{
				return this._Offer;
			}
			set
			{
				this._Offer = value;
			}
		}
		public short OfferQty
		{
			get
			{
				return this._OfferQty;
			}
			set
			{
				this._OfferQty = value;
			}
		}
		public float Last
		{
			get
			{
				return this._Last;
			}
			set
			{
				this._Last = value;
			}
		}
		public string LastTime
		{
			get
			{
				return this._LastTime;
			}
			set
			{
				this._LastTime = value;
			}
		}
		public float High
		{
			get
			{
				return this._High;
			}
			set
			{
				this._High = value;
			}
		}
		public float Low
		{
			get
			{
				return this._Low;
			}
			set
			{
				this._Low = value;
			}
		}
		public int Volume
		{
			get
			{
				return this._Volume;
			}
			set
			{
				this._Volume = value;
			}
		}
		public float Change
		{
			get
			{
				return this._Change;
			}
			set
			{
				this._Change = value;
			}
		}
		public float Volatility
		{
			get
			{
				return this._Volatility;
			}
			set
			{
				this._Volatility = value;
			}
		}
		public float Mid
		{
			get
			{
				return this._Mid;
			}
			set
			{
				this._Mid = value;
			}
		}
		public short DecimalPlaces
		{
			get
			{
				return this._DecimalPlaces;
			}
			set
			{
				this._DecimalPlaces = value;
			}
		}
		


		public int CompareTo(object obj)
		{
			// Throws InvalidCastException for a non-Depth argument and NullReferenceException when
			// this Contract is null; the string comparison is culture-sensitive.
			Depth d2 = (Depth) obj;
			return this.Contract.CompareTo(d2.Contract);
		}

		public bool IsComplete
		{
			get
			{
				return true;
			}
		}

		public void InitFromDepthNew(DepthNew msg)
		{
			this.Bid = msg.Bid;
			// A side whose price array is null keeps its existing lists and count. Principles and
			// quantities are copied only together with prices, and the ArrayList copy throws if
			// either is null while prices are present. The checked byte cast throws
			// OverflowException above 255 levels.
			if (msg.BidPrices != null)
			{
				// Copies into new ArrayLists, so later edits to the message arrays do not change
				// this depth.
				this.BidPrices = new ArrayList(msg.BidPrices);
				this.BidPrinciples = new ArrayList(msg.BidPrinciples);
				this.BidQtys = new ArrayList(msg.BidQtys);
				this.NoOfBids = checked((byte)msg.BidPrices.Length);
			}
			if (msg.OfferPrices != null)
			{
				this.OfferPrices = new ArrayList(msg.OfferPrices);
				this.OfferPrinciples = new ArrayList(msg.OfferPrinciples);
				this.OfferQtys = new ArrayList(msg.OfferQtys);
				this.NoOfOffers = checked((byte)msg.OfferPrices.Length);
			}
			this.BidQty = msg.BidQty;
			this.Change = msg.Change;
			this.ContractType = msg.ContractType;
			this.Contract = msg.Contract;
			this.DecimalPlaces = msg.DecimalPlaces;
			this.Group = msg.Group;
			this.High = msg.High;
			this.Last = msg.Last;
			this.LastTime = msg.LastTime;
			this.Low = msg.Low;
			this.Offer = msg.Offer;
			this.OfferQty = msg.OfferQty;
			this.Volatility = msg.Volatility;
			this.Volume = msg.Volume;
			this.Mid = msg.Mid;
		}

		public void Deserialize(byte[] buf)
		{
		
		}

		public void ReadBST(System.IO.BinaryReader br)
		{
			// The name is a 19-character field, trimmed of padding.
			this.SYVIRIXName = Helper.ReadSyvirixString(br, 19).Trim();

			
			// Cleared first so a reused Depth holds only the levels from this read.
			this.BidQtys.Clear();
			this.BidPrices.Clear();
			this.BidPrinciples.Clear();
			this.OfferQtys.Clear();
			this.OfferPrices.Clear();
			this.OfferPrinciples.Clear();

			int cindex;
			int nobids = 0;
			int noofers = 0;

			// Nine bid quantity slots, each an Int32 narrowed with overflow checking, so a value
			// above 32767 throws OverflowException. Only positive quantities are kept and counted
			// in nobids.
			for(cindex=0; cindex <= 8 ; cindex++)
			{
				Int16 iQty = checked((Int16)br.ReadInt32());
				if (iQty > 0)
				{
					this.BidQtys.Add(iQty);
					nobids++;
				}
			}

			for(cindex=0; cindex <= 8 ; cindex++)
			{
				double iPrice = br.ReadDouble();
				// All nine prices are read to keep the stream position right, but only the first
				// nobids are kept, pairing by slot. Example: quantities 10, 5, 0 and six more
				// zeros give nobids 2, so the prices from slots 0 and 1 are added.
				if (cindex < nobids)
					this.BidPrices.Add(iPrice);
			}

			for(cindex=0; cindex <= 8 ; cindex++)
			{
				Int16 iQty = checked((Int16) br.ReadInt32());
				if (iQty > 0)
				{
					this.OfferQtys.Add(iQty);
					noofers++;
				}
			}

			for(cindex=0; cindex <= 8 ; cindex++)
			{
				double fOffer = br.ReadDouble();
				if (cindex < noofers)
					this.OfferPrices.Add(fOffer);
			}

			// Nine fixed 5-character principle fields per side; empty ones are skipped, so these
			// lists can differ in length from the quantity lists.
			for(cindex=0; cindex <= 8 ; cindex++)
			{
				string sBid = Helper.ReadSyvirixString(br, 5);
				if (sBid != "")
					this.BidPrinciples.Add(sBid);
			}

			for(cindex=0; cindex <= 8 ; cindex++)
			{
				string sOffer = Helper.ReadSyvirixString(br, 5);
				if (sOffer != "")
					this.OfferPrinciples.Add(sOffer);
			}

			// Last field of the record; the reader is left just past it.
			this.DecimalPlaces = br.ReadInt16();
		}		

	}

}
