/*
 * Array-based message form of a contract's depth, carrying the same fields as Depth but with
 * string, int and double arrays for the book instead of ArrayLists. Depth.InitFromDepthNew copies
 * it, taking level counts from the BidPrices and OfferPrices lengths rather than from NoOfBids or
 * NoOfOffers. Apart from CompareTo, which orders by Contract, each member only stores a value.
 */
using System;

namespace Ralmedex.Telnedor {
	/// <summary>
	/// Summary description for DepthNew.
	/// </summary>
	[Serializable] public class DepthNew : ContractBase, IComparable
	{
		/// <summary>
		/// Not read by Depth.InitFromDepthNew, which recomputes the counts from array lengths.
		/// </summary>
		private byte _NoOfBids;
		private byte _NoOfOffers;
		/// <summary>
		/// Arrays for each side are parallel by index; Depth.InitFromDepthNew copies the principle
		/// and quantity arrays whenever that side's price array is non-null, so they must then be
		/// non-null too.
		/// </summary>
		private string[] _BidPrinciples;
		private int[] _BidQtys;
		private double[] _BidPrices;
		private string[] _OfferPrinciples;
		private int[] _OfferQtys;
		private double[] _OfferPrices;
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
		/// Leaves all book arrays null, which Depth.InitFromDepthNew treats as no update for that
		/// side.
		/// </summary>
		public DepthNew()
		{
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

		public string[] BidPrinciples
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
		public int[] BidQtys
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
		public double[] BidPrices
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
		public string[] OfferPrinciples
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
		public int[] OfferQtys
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
		public double[] OfferPrices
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
		


		/// <summary>
		/// Orders by Contract; throws InvalidCastException for another type and
		/// NullReferenceException when this Contract is null.
		/// </summary>
		public int CompareTo(object obj)
		{
			DepthNew d2 = (DepthNew) obj;
			return this.Contract.CompareTo(d2.Contract);
		}

		public bool IsComplete
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Ignores its buffer; no field is filled by this call.
		/// </summary>
		public void Deserialize(byte[] buf)
		{
		
		}

		

	}

}
