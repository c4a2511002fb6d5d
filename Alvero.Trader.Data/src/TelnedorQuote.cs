/*
 * Holds one row of quote data as independent properties covering prices, quantities, change
 * figures, instrument classification and option terms, for binding to views. Every setter compares
 * the new value with the stored one and, only when they differ, stores it and then raises
 * PropertyChanged with the property's name, so repeated identical updates are silent. Nothing
 * derives one field from another or validates them; callers fill each property on their own.
 */
using System;
using System.ComponentModel;

namespace Alvero.Trader.Data
{
    public class TelnedorQuote: INotifyPropertyChanged
    {

        /// <summary>
        /// Backing fields written only by their property setters; until set, strings are null,
        /// numbers zero and dates DateTime.MinValue.
        /// </summary>
        private string _Name;
        private string _B;
        private int _BidQty;
        private double _Bid;
        private double _Offer;
        private int _OfferQty;
        private string _S;
        private double _Last;
        private int _LastQty;
        private DateTime _Time;
        private double _Change;
        private double _PercChange;
        private double _Open;
        private double _High;
        private double _Low;
        private double _VWAP;
        private double _PrevClose;
        private int _Volume;
        private double _UnXPrice;
        private string _UnXStatus;
        private int _OpenInterest;
        private string _Symbol;
        private string _Exchange;
        private string _Provider;
        private string _Class;
        private string _SubClass;
        private string _Sector;
        private string _OptionType;
        private double _OptionStrike;
        private DateTime _ExpiryDate;
        /// <summary>
        /// String != compares contents, so assigning an equal but separate string raises nothing,
        /// while null against any non-null value counts as a change.
        /// </summary>
        public string Name
        {
            get { return this._Name; }
            set
            {
                if (value != this._Name)
                {
                    this._Name = value;
                    this.NotifyPropertyChanged("Name");
                }
            }
        }



        /// <summary>
        /// Same compare-store-notify pattern; the notified name is a literal string, which has to
        /// match the property name for bindings to refresh.
        /// </summary>
        public string B
        {
            get { return this._B; }
            set
            {
                if (value != this._B)
                {
                    this._B = value;
                    this.NotifyPropertyChanged("B");
                }
            }
        }



        /// <summary>
        /// Quantity setters compare ints, so assigning 100, 100, then 200 raises two events, not
        /// three.
        /// </summary>
        public int BidQty
        {
            get { return this._BidQty; }
            set
            {
                if (value != this._BidQty)
                {
                    this._BidQty = value;
                    this.NotifyPropertyChanged("BidQty");
                }
            }
        }



        /// <summary>
        /// Double != treats NaN as unequal to itself, so each NaN assignment raises an event, while
        /// 0.0 and -0.0 compare equal and raise nothing.
        /// </summary>
        public double Bid
        {
            get { return this._Bid; }
            set
            {
                if (value != this._Bid)
                {
                    this._Bid = value;
                    this.NotifyPropertyChanged("Bid");
                }
            }
        }



        /// <summary>
        /// Stored independently of Bid; nothing here keeps Offer at or above Bid.
        /// </summary>
        public double Offer
        {
            get { return this._Offer; }
            set
            {
                if (value != this._Offer)
                {
                    this._Offer = value;
                    this.NotifyPropertyChanged("Offer");
                }
            }
        }



        /// <summary>
        /// Checked separately from Offer, so a price change with an unchanged quantity raises only
        /// the Offer event.
        /// </summary>
        public int OfferQty
        {
            get { return this._OfferQty; }
            set
            {
                if (value != this._OfferQty)
                {
                    this._OfferQty = value;
                    this.NotifyPropertyChanged("OfferQty");
                }
            }
        }



        public string S
        {
            get { return this._S; }
            set
            {
                if (value != this._S)
                {
                    this._S = value;
                    this.NotifyPropertyChanged("S");
                }
            }
        }



        /// <summary>
        /// The event fires after the field is updated, so a handler reading Last inside it sees the
        /// new price.
        /// </summary>
        public double Last
        {
            get { return this._Last; }
            set
            {
                if (value != this._Last)
                {
                    this._Last = value;
                    this.NotifyPropertyChanged("Last");
                }
            }
        }



        public int LastQty
        {
            get { return this._LastQty; }
            set
            {
                if (value != this._LastQty)
                {
                    this._LastQty = value;
                    this.NotifyPropertyChanged("LastQty");
                }
            }
        }



        /// <summary>
        /// DateTime != compares ticks only, so a value with the same ticks but a different Kind is
        /// treated as unchanged and the old Kind is kept.
        /// </summary>
        public DateTime Time
        {
            get { return this._Time; }
            set
            {
                if (value != this._Time)
                {
                    this._Time = value;
                    this.NotifyPropertyChanged("Time");
                }
            }
        }



        /// <summary>
        /// Set directly; this class does not compute it from Last and PrevClose.
        /// </summary>
        public double Change
        {
            get { return this._Change; }
            set
            {
                if (value != this._Change)
                {
                    this._Change = value;
                    this.NotifyPropertyChanged("Change");
                }
            }
        }



        /// <summary>
        /// Set directly like Change, with no scaling applied, so whatever unit the caller supplies
        /// is kept.
        /// </summary>
        public double PercChange
        {
            get { return this._PercChange; }
            set
            {
                if (value != this._PercChange)
                {
                    this._PercChange = value;
                    this.NotifyPropertyChanged("PercChange");
                }
            }
        }



        public double Open
        {
            get { return this._Open; }
            set
            {
                if (value != this._Open)
                {
                    this._Open = value;
                    this.NotifyPropertyChanged("Open");
                }
            }
        }



        /// <summary>
        /// High and Low are not checked against each other or against Last.
        /// </summary>
        public double High
        {
            get { return this._High; }
            set
            {
                if (value != this._High)
                {
                    this._High = value;
                    this.NotifyPropertyChanged("High");
                }
            }
        }



        public double Low
        {
            get { return this._Low; }
            set
            {
                if (value != this._Low)
                {
                    this._Low = value;
                    this.NotifyPropertyChanged("Low");
                }
            }
        }



        /// <summary>
        /// Not computed here from trades or volume; it holds exactly what was assigned.
        /// </summary>
        public double VWAP
        {
            get { return this._VWAP; }
            set
            {
                if (value != this._VWAP)
                {
                    this._VWAP = value;
                    this.NotifyPropertyChanged("VWAP");
                }
            }
        }



        /// <summary>
        /// Not rolled over from Last by this class; it changes only when assigned.
        /// </summary>
        public double PrevClose
        {
            get { return this._PrevClose; }
            set
            {
                if (value != this._PrevClose)
                {
                    this._PrevClose = value;
                    this.NotifyPropertyChanged("PrevClose");
                }
            }
        }



        /// <summary>
        /// Held as an int, so it tops out at 2,147,483,647.
        /// </summary>
        public int Volume
        {
            get { return this._Volume; }
            set
            {
                if (value != this._Volume)
                {
                    this._Volume = value;
                    this.NotifyPropertyChanged("Volume");
                }
            }
        }



        /// <summary>
        /// UnXPrice and UnXStatus are set independently; updating one does not touch the other.
        /// </summary>
        public double UnXPrice
        {
            get { return this._UnXPrice; }
            set
            {
                if (value != this._UnXPrice)
                {
                    this._UnXPrice = value;
                    this.NotifyPropertyChanged("UnXPrice");
                }
            }
        }



        public string UnXStatus
        {
            get { return this._UnXStatus; }
            set
            {
                if (value != this._UnXStatus)
                {
                    this._UnXStatus = value;
                    this.NotifyPropertyChanged("UnXStatus");
                }
            }
        }



        /// <summary>
        /// Shares the int limit noted for Volume.
        /// </summary>
        public int OpenInterest
        {
            get { return this._OpenInterest; }
            set
            {
                if (value != this._OpenInterest)
                {
                    this._OpenInterest = value;
                    this.NotifyPropertyChanged("OpenInterest");
                }
            }
        }



        /// <summary>
        /// Symbol has no link to Name; each is set separately, and changing one raises only its own
        /// event.
        /// </summary>
        public string Symbol
        {
            get { return this._Symbol; }
            set
            {
                if (value != this._Symbol)
                {
                    this._Symbol = value;
                    this.NotifyPropertyChanged("Symbol");
                }
            }
        }



        /// <summary>
        /// A plain string here, unlike the Exchange enum on Entity. TelnedorQuote does not derive from
        /// Entity, so the two are not interchangeable.
        /// </summary>
        public string Exchange
        {
            get { return this._Exchange; }
            set
            {
                if (value != this._Exchange)
                {
                    this._Exchange = value;
                    this.NotifyPropertyChanged("Exchange");
                }
            }
        }



        /// <summary>
        /// A string here, while Entity exposes a numeric provider id and a name; no conversion
        /// links the two.
        /// </summary>
        public string Provider
        {
            get { return this._Provider; }
            set
            {
                if (value != this._Provider)
                {
                    this._Provider = value;
                    this.NotifyPropertyChanged("Provider");
                }
            }
        }



        /// <summary>
        /// Class and SubClass are free-form strings with no check that one belongs to the other.
        /// </summary>
        public string Class
        {
            get { return this._Class; }
            set
            {
                if (value != this._Class)
                {
                    this._Class = value;
                    this.NotifyPropertyChanged("Class");
                }
            }
        }



        public string SubClass
        {
            get { return this._SubClass; }
            set
            {
                if (value != this._SubClass)
                {
                    this._SubClass = value;
                    this.NotifyPropertyChanged("SubClass");
                }
            }
        }



        /// <summary>
        /// Matches the string Sector held on Alert, but nothing in this class copies between them.
        /// </summary>
        public string Sector
        {
            get { return this._Sector; }
            set
            {
                if (value != this._Sector)
                {
                    this._Sector = value;
                    this.NotifyPropertyChanged("Sector");
                }
            }
        }



        /// <summary>
        /// OptionType, OptionStrike and ExpiryDate keep their defaults until a caller sets them.
        /// </summary>
        public string OptionType
        {
            get { return this._OptionType; }
            set
            {
                if (value != this._OptionType)
                {
                    this._OptionType = value;
                    this.NotifyPropertyChanged("OptionType");
                }
            }
        }



        public double OptionStrike
        {
            get { return this._OptionStrike; }
            set
            {
                if (value != this._OptionStrike)
                {
                    this._OptionStrike = value;
                    this.NotifyPropertyChanged("OptionStrike");
                }
            }
        }



        /// <summary>
        /// Uses the same tick comparison as Time, so only the instant, not the Kind, decides
        /// whether an event fires.
        /// </summary>
        public DateTime ExpiryDate
        {
            get { return this._ExpiryDate; }
            set
            {
                if (value != this._ExpiryDate)
                {
                    this._ExpiryDate = value;
                    this.NotifyPropertyChanged("ExpiryDate");
                }
            }
        }


        /// <summary>
        /// Null while nobody has subscribed; handlers receive this instance as the sender.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks for subscribers first, so a quote with no listeners can be updated without a
        /// NullReferenceException.
        /// </summary>
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
