/*
 * Describes one tradable contract and, through Contracts, keeps a list of them looked up by name.
 * Most properties only store values, but two setters derive others: ContractCode picks SSMR from a
 * fixed code table, and InstNum picks FutureType. Depth and MarkToMarket are built on first read
 * and copy FutureType and ContractName as they are at that moment, so InstNum and ContractName
 * should be set before either is first read. SettlementDate is kept as DateTime ticks.
 */
using System;

namespace Ralmedex.Telnedor
{
	[Serializable] public class Contract : IComparable
	{
		private string _ContractCode;
		private char _FutOption;
		private string _ExpiryDate;
		private double _StrikeRate;
		private short _CheckSum;
		private string _Group;
		private string _ExpiryMonthYear;
		/// <summary>
		/// Stored as ticks; the SettlementDate property converts both ways, so an unset value of 0
		/// reads back as DateTime.MinValue.
		/// </summary>
		private long _SettlementDate;
		private string _Description;
		private double _Nominal;
		private double _IMR;
		private double _TransFee;
		private double _BookingFee;
		private double _SuppTransFee;
		private double _SuppContractFee;
		private string _ClearDate;
		private double _StrikePrice;
		private double _StrikeInterval;
		private short _DivContracts;
		private string _RateFormat;
		private short _InstNum;
		private string _ComCode;
		private double _VSR;
		private double _SSMR;
		private double _NE;
		private double _CSMR;
		private double _MaxGap;
		private short _LotSize;
		private string _PriceFormat;
		private string _ContractName;
		private char _PriceRate;
		private ContractTypes _FutureType;
		private Depth _Depth;
		private MarkToMarket _MarkToMarket;
		public Contract()
		{
			
		}
		public ContractTypes FutureType
		{
			get{ return _FutureType; }
			set { _FutureType = value; }
		}
		public MarkToMarket MarkToMarket
		{
			get
			{
				// Created lazily with the contract name current at first access; a later
				// ContractName change does not reach an already built MarkToMarket.
				if (_MarkToMarket == null)
				{
					_MarkToMarket = new MarkToMarket();
					_MarkToMarket.Contract = this.ContractName;
				}
				return _MarkToMarket;
			}
			set
			{
				_MarkToMarket = value;
				
			}
		}
		public Depth Depth
		{
			get
			{
				// Created lazily and stamped with _FutureType as it stands then; changing InstNum
				// afterwards leaves an existing Depth with the old type.
				if (_Depth == null)
				{
					_Depth = new Depth();
					_Depth.ContractType = _FutureType;
				}
				return _Depth;
			}
			set
			{
				_Depth = value;
			}
		}
		public string ContractCode
		{
			get{ return _ContractCode; }
			set
			{ 
				_ContractCode = value;
				// Exact, case-sensitive match: ALSI gives 3000, INDI 2000, ALMI 300, WMAZ or YMAZ
				// 2250, and any other code, including null or lower-case alsi, resets SSMR to 0. A
				// value set through SSMR before ContractCode is lost, since this overwrites it.
				if (_ContractCode == "ALSI")
					_SSMR = 3000;
				else
					if (_ContractCode == "INDI")
					_SSMR = 2000;
				else
					if (_ContractCode == "ALMI")
					_SSMR = 300;
				else
					if (_ContractCode == "WMAZ" || _ContractCode == "YMAZ")
					_SSMR = 2250;
				else
					_SSMR = 0;
			}
		}
		public char FutOption
		{
			get{ return _FutOption; }
			set { _FutOption = value; }
		}
		public string ExpiryDate
		{
			get{ return _ExpiryDate; }
			set { _ExpiryDate = value; }
		}
		public double StrikeRate
		{
			get{ return _StrikeRate; }
			set { _StrikeRate = value; }
		}
		public short CheckSum
		{
			get{ return _CheckSum; }
			set { _CheckSum = value; }
		}
		public string Group
		{
			get{ return _Group; }
			set { _Group = value; }
		}
		public string ExpiryMonthYear
		{
			get{ return _ExpiryMonthYear; }
			set { _ExpiryMonthYear = value; }
		}
		public DateTime SettlementDate
		{
			get{ return new DateTime(this._SettlementDate); }
			set { _SettlementDate = value.Ticks; }
		}
		public string Description
		{
			get{ return _Description; }
			set { _Description = value; }
		}
		public double Nominal
		{
			get{ return _Nominal; }
			set { _Nominal = value; }
		}
		public double IMR
		{
			get{ return _IMR; }
			set { _IMR = value; }
		}
		public double TransFee
		{
			get{ return _TransFee; }
			set { _TransFee = value; }
		}
		public double BookingFee
		{
			get{ return _BookingFee; }
			set { _BookingFee = value; }
		}
		public double SuppTransFee
		{
			get{ return _SuppTransFee; }
			set { _SuppTransFee = value; }
		}
		public double SuppContractFee
		{
			get{ return _SuppContractFee; }
			set { _SuppContractFee = value; }
		}
		public string ClearDate
		{
			get{ return _ClearDate; }
			set { _ClearDate = value; }
		}
		public double StrikePrice
		{
			get{ return _StrikePrice; }
			set { _StrikePrice = value; }
		}
		public double StrikeInterval
		{
			// Rounded to two places only on read; the stored value keeps full precision, so
			// 0.12345 is kept but reads back as 0.12.
			get{ return Math.Round(_StrikeInterval,2); }
			set { _StrikeInterval = value; }
		}
		public short DivContracts
		{
			get{ return _DivContracts; }
			set { _DivContracts = value; }
		}
		public string RateFormat
		{
			get{ return _RateFormat; }
			set { _RateFormat = value; }
		}
		public short InstNum
		{
			get
			{ 

				return _InstNum;
			}
			set
			{ 
				_InstNum = value;
				// Instrument numbers 0, 12, 14 and 64 mark an EquityFuture; every other value,
				// negative ones included, gives Future.
				if (_InstNum == 0 || InstNum == 12 || _InstNum == 14 || InstNum ==64 )
				{
					this._FutureType = ContractTypes.EquityFuture;
				}
				else
				{
					this._FutureType = ContractTypes.Future;
				}
			}
		}
		public string ComCode
		{
			get{ return _ComCode; }
			set { _ComCode = value; }
		}
		public double VSR
		{
			get{ return _VSR; }
			set { _VSR = value; }
		}
		public double SSMR
		{
			get{ return _SSMR; }
			set { _SSMR = value; }
		}
		public double NE
		{
			get{ return _NE; }
			set { _NE = value; }
		}
		public double CSMR
		{
			get{ return _CSMR; }
			set { _CSMR = value; }
		}
		public double MaxGap
		{
			get{ return _MaxGap; }
			set { _MaxGap = value; }
		}
		public short LotSize
		{
			get{ return _LotSize; }
			set { _LotSize = value; }
		}		
		public string PriceFormat
		{
			get{ return _PriceFormat; }
			set { _PriceFormat = value; }
		}		
		public string ContractName
		{
			get{ return _ContractName; }
			set { _ContractName = value; }
		}		
		public char PriceRate
		{
			get{ return _PriceRate; }
			set { _PriceRate = value; }
		}
		/// <summary>
		/// Returns 0 for any argument, so every pair of contracts compares as equal and sorting
		/// gives no order by contract.
		/// </summary>
		public int CompareTo(object obj)
		{
  			int result = 0;
			return result;
		}
		public bool IsComplete
		{
			// Always true; no field is checked.
			get { return true;}
		}
	}
	/// <summary>
	/// Contract objects found by ContractName through a linear, case-sensitive scan; Add does not
	/// prevent duplicate names, so lookup and removal act on the first match.
	/// </summary>
	[Serializable] public class Contracts : Bamboo.Prevalence.Collections.ReaderWriterList
	{
		
		public Contracts()
		{
		}
		
		public Contract Add(Contract value)
		{
			base.Add(value);
			return value;
		}
		
		public bool Contains(string ContractName)
		{
			int nIndex=0;

			for(; nIndex <= this.Count-1; nIndex++)
				if (((Contract) this[nIndex]).ContractName == ContractName)
					return true;
			return false;
		}
		
		/// <summary>
		/// Removes only the first contract with this name and does nothing if none matches.
		/// </summary>
		public void Remove(string ContractName)
		{
			int nIndex=0;

			for(; nIndex <= this.Count-1; nIndex++)
			{
				Contract balance = (Contract) this[nIndex];

				if (balance.ContractName == ContractName)
				{
					base.Remove(balance);
					break;
				}
			}
		}
		
		/// <summary>
		/// Get returns null when no contract has the name; set replaces the first match in place
		/// and adds nothing when the name is absent.
		/// </summary>
		public Contract this[string ContractName]
		{
			get
			{
				int nIndex=0;

				for(; nIndex <= this.Count-1; nIndex++)
					if (((Contract) this[nIndex]).ContractName == ContractName)
						return ((Contract) this[nIndex]);
				return null;
			}
			set
			{
				int nIndex;

				for(nIndex=0; nIndex <= this.Count-1; nIndex++)
					if (((Contract) this[nIndex]).ContractName == ContractName)
					{
						this[nIndex] = value;
						break;
					}
			}
		}
	}
}
