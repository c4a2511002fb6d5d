/*
 * Holds a flat copy of deal fields in SyvirixDeal and collects such copies in SyvirixDeals, a
 * ReaderWriterList. Adding a Deal builds a new SyvirixDeal from its fields and derives Date from
 * Time's calendar day. Adding a SyvirixDeal stores that instance itself. DealSeqComparer orders
 * Deal objects by DealSeq for sorting.
 */
using System;
using Bamboo.Prevalence.Collections;

namespace Ralmedex.Telnedor
{
    public class SyvirixDeal
    {


        private string _Contract;
        private long _Seq;
        private int _Qty;
        /// <summary>
        /// Date and Time are kept apart; SyvirixDeals.Add(Deal) sets Date to Time's day at
        /// midnight.
        /// </summary>
        private DateTime _Date;
        private DateTime _Time;
        private double _Price;
        private string _ExchangeRef;
        private long _DealSeq;
        private string _SubAcc;
        /// <summary>
        /// Held as a char, not as the BuySell enum, so the two are not interchangeable without a
        /// conversion.
        /// </summary>
        private char _BuySell;
        private string _Dealer;
        private string _ReferenceCode;
        private string _Member;
        private string _Principle;

        public SyvirixDeal() : base()
		{
		}

        public string Contract
        {
            get
            {
                return _Contract;
            }
            set
            {
                _Contract = value;
            }
        }

        public long Seq
        {
            get
            {
                return _Seq;
            }
            set
            {
                _Seq = value;
            }
        }

        public int Qty
        {
            get
            {
                return _Qty;
            }
            set
            {
                _Qty = value;
            }
        }

        public DateTime Time
        {
            get
            {
                return _Time;
            }
            set
            {
                _Time = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return _Date;
            }
            set
            {
                _Date = value;
            }
        }

        public double Price
        {
            get
            {
                return _Price;
            }
            set
            {
                _Price = value;
            }
        }

        public string ExchangeRef
        {
            get
            {
                return _ExchangeRef;
            }
            set
            {
                _ExchangeRef = value;
            }
        }

        public long DealSeq
        {
            get
            {
                return _DealSeq;
            }
            set
            {
                _DealSeq = value;
            }
        }

        public string SubAcc
        {
            get
            {
                return _SubAcc;
            }
            set
            {
                _SubAcc = value;
            }
        }

        public char BuySell
        {
            get
            {
                return _BuySell;
            }
            set
            {
                _BuySell = value;
            }
        }

        public string Dealer
        {
            get
            {
                return _Dealer;
            }
            set
            {
                _Dealer = value;
            }
        }

        public string ReferenceCode
        {
            get
            {
                return _ReferenceCode;
            }
            set
            {
                _ReferenceCode = value;
            }
        }

        public string Member
        {
            get
            {
                return _Member;
            }
            set
            {
                _Member = value;
            }
        }

        public string Principle
        {
            get
            {
                return _Principle;
            }
            set
            {
                _Principle = value;
            }
        }
    }

    public class SyvirixDeals : ReaderWriterList
    {
        public SyvirixDeals() : base()
        {
        }

        public SyvirixDeal Add(Deal dl)
        {
            // Builds a separate copy: the Deal itself is not kept, and later changes to dl do not
            // reach the stored entry.
            SyvirixDeal sdl = new SyvirixDeal();
                       
            sdl.BuySell = dl.BuySell;                                
            sdl.Contract = dl.Contract;            
            sdl.Dealer = dl.Dealer;            
            sdl.DealSeq = dl.DealSeq;            
            sdl.ExchangeRef = dl.ExchangeRef;            
            sdl.Member = dl.Member;            
            sdl.Price = dl.Price;            
            sdl.Principle = dl.Principle;            
            sdl.Qty = dl.Qty;            
            sdl.ReferenceCode = dl.ReferenceCode;            
            sdl.Seq = dl.Seq;            
            sdl.SubAcc = dl.SubAcc;            
            sdl.Time = dl.Time;
            // Drops the time of day, so a Time of 14:32:10 on a given day gives that day at
            // 00:00:00; the new value's Kind is Unspecified whatever Time's Kind was.
            sdl.Date = new DateTime(sdl.Time.Year, sdl.Time.Month, sdl.Time.Day);

            base.Add(sdl);

            return sdl;
        }

        public SyvirixDeal Add(SyvirixDeal dl)
        {
            // Stores the caller's instance itself, so later changes to it show in the list.
            base.Add(dl);

            return dl;
        }
    }

    /// <summary>
    /// Implements the non-generic IComparer, so it fits the object-based sorting of ArrayList.Sort
    /// and Array.Sort.
    /// </summary>
    public class DealSeqComparer : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            Deal one = (Deal)x;
            Deal two = (Deal)y;

            // An item that is not a Deal throws InvalidCastException, and a null item throws
            // NullReferenceException when DealSeq is read. Example: DealSeq 12 against 9 gives a
            // positive result, so 9 sorts first.
            return one.DealSeq.CompareTo(two.DealSeq);
        }
    }
}
