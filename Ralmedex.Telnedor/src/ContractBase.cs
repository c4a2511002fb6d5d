/*
 * Holds one exchange contract (future, option, delta, spread or split) under two linked names: a
 * readable contract name such as "MAR20 WEAT 3500 C" and a compact coded SYVIRIXName. It also
 * prices options on the contract with a Black-style model. Setting either name, or the Underlying,
 * lazily fills the other through GetContractNameFromSYVIRIXName or GetSYVIRIXNameFromContractName.
 * Those converters also write the contract type, strike, put/call, group and underlying names as
 * side effects. Conversion depends on ContractType, so set it, or let a coded name infer it,
 * before assigning a contract name.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Ralmedex.Telnedor
{
    /// <summary>
    /// Serializable marks every private field below, including the linked Underlying contracts, for
    /// runtime serialization.
    /// </summary>
    [Serializable]
    public class ContractBase
    {
        #region Fields

        /// <summary>
        /// Product group such as "WEAT". The name parsers write it as a side effect as well as the
        /// Group setter.
        /// </summary>
        private string _Group;
        /// <summary>
        /// Settlement date kept as DateTime ticks. The default 0 reads as DateTime.MinValue, which
        /// GetSYVIRIXNameFromContractName treats as having no date.
        /// </summary>
        private long _SettlementDate;
        /// <summary>
        /// Set directly or filled by the option and delta parsers from the strike text of a name.
        /// </summary>
        private double _Strike;
        private string _PutCall;
        private ContractTypes _ContractType;
        /// <summary>
        /// Coded name. Null and empty both count as unset, and the getter then re-derives it from
        /// _Contract on each read.
        /// </summary>
        private string _SYVIRIXName;
        /// <summary>
        /// Readable contract name. Null and empty both count as unset, and the getter then
        /// re-derives it from _SYVIRIXName.
        /// </summary>
        private string _Contract;
        /// <summary>
        /// Cached "MMMYY PRODUCT" name, derived lazily from _Contract when empty and overwritten by
        /// the Underlying setter and the name parsers.
        /// </summary>
        private string _UnderlyingName;
        private string _SecondUnderlyingName;

        /// <summary>
        /// Linked future contract. Its Depth supplies last price, volatility and decimal places,
        /// and its FutureType steers the choice of Equity contract types.
        /// </summary>
        private Contract _Underlying;
        private Contract _SecondUnderlying;

        private double[] _ContractResidualExposures;

        #endregion

        #region 	Constructor

        /// <summary>
        /// Creates a blank contract. Names, type and links are filled later through the setters,
        /// and their order matters as described on Contract.
        /// </summary>
        public ContractBase()
        {
        }

        #endregion

        /// <summary>
        /// Keeps the caller's array itself, because arrays are reference types, so later changes
        /// made through the caller's reference show here too.
        /// </summary>
        public void SetContractResidualExposures(double[] CRE)
        {
            _ContractResidualExposures = CRE;
        }

        #region Relationships

        public Contract Underlying
        {
            get { return _Underlying; }
            // The underlying is stored before any derivation so that
            // GetContractNameFromSYVIRIXName can read Underlying.FutureType and choose an Equity
            // type. A null value unlinks the contract but leaves the stored underlying name
            // unchanged.
            set
            {
                _Underlying = value;

                if (_Underlying != null)
                {
                    _UnderlyingName = _Underlying.ContractName;
                    // The contract name is derived only while still empty. An existing contract
                    // name is never replaced here.
                    if (string.IsNullOrEmpty(_Contract) & !string.IsNullOrEmpty(_SYVIRIXName))
                    {
                        _Contract = GetContractNameFromSYVIRIXName(_SYVIRIXName);
                    }
                }

            }
        }

        public Contract SecondUnderlying
        {
            get { return _SecondUnderlying; }
            set
            {
                // Works like the Underlying setter but never derives a contract name. Assigning
                // null keeps the previous second underlying name.
                _SecondUnderlying = value;

                if (_SecondUnderlying != null)
                {
                    _SecondUnderlyingName = _SecondUnderlying.ContractName;
                }
            }
        }

        #endregion

        #region Properties

        #region Contract Type

        /// <summary>
        /// Reads only ContractType, so this is false while the type is NotSet and for every option,
        /// delta, spread or split type.
        /// </summary>
        public bool IsFuture
        {
            get
            {
                if (_ContractType == ContractTypes.EquityFuture | _ContractType == ContractTypes.Future)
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
        /// Judges by the stored contract name, not ContractType. A name longer than 10 characters
        /// ending in P or C counts, which includes both "MAR20 WEAT 3500 C" and the delta form
        /// "MAR20 D WEAT 3500 C".
        /// </summary>
        public bool IsOption
        {
            get
            {
                if (_Contract == null)
                {
                    return true;
                }
                else if (_Contract.Length > 10)
                {
                    if (_Contract.Substring(_Contract.Length - 1, 1) == "P" | (_Contract.Substring(_Contract.Length - 1, 1) == "C"))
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
                    return false;
                }
            }
        }

        /// <summary>
        /// True only for a coded name exactly 10 characters long whose last character is Q, V or N.
        /// Reading SYVIRIXName here may derive and cache it first.
        /// </summary>
        public bool IsEquityFuture
        {
            get
            {
                if (SYVIRIXName.Length == 10)
                {
                    if (SYVIRIXName.Substring(9, 1) == "Q" | SYVIRIXName.Substring(9, 1) == "V" | SYVIRIXName.Substring(9, 1) == "N")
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
                    return false;
                }
            }
        }

        /// <summary>
        /// Spread codes built by GetSpreadSyvirixName start with Z, such as "ZHKMK WEAT". An empty
        /// or one-character name is never a spread.
        /// </summary>
        public bool IsSpread
        {
            get
            {
                if (SYVIRIXName.Length > 1)
                {
                    if (SYVIRIXName.Substring(0, 1) == "Z")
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
                    return false;
                }
            }
        }

        /// <summary>
        /// Split codes built by GetSplitSyvirixName start with X, such as "XHKHK WECR". An empty or
        /// one-character name is never a split.
        /// </summary>
        public bool IsSplit
        {
            get
            {
                if (SYVIRIXName.Length > 1)
                {
                    if (SYVIRIXName.Substring(0, 1) == "X")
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
                    return false;
                }
            }
        }

        /// <summary>
        /// Built option and delta codes are padded to 18 characters before the put/call letter, so
        /// they are at least 19 long. The delta form also carries D at index 5.
        /// </summary>
        public bool IsDelta
        {
            get
            {
                string _Name = SYVIRIXName;
                if (_Name.Length >= 19)
                {
                    if (_Name.Substring(_Name.Length - 1, 1) == "P" | (_Name.Substring(_Name.Length - 1, 1) == "C"))
                    {
                        if (_Name.Substring(5, 1) == "D")
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Uses the same 19-character minimum as IsDelta, so any built option or delta code ending
        /// in P counts as a put.
        /// </summary>
        public bool IsPut
        {
            get
            {
                string _Name = SYVIRIXName;
                if (_Name.Length >= 19)
                {
                    if (_Name.Substring((_Name.Length - 1), 1) == "P")
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        #endregion


        #region Underlying Names

        public string UnderlyingName
        {
            get
            {
                // Both null and "" trigger derivation. With no contract name the empty value is
                // returned as it is. Once non-empty, the value is cached and is not recomputed
                // when Contract or ContractType later change.
                if ((_UnderlyingName == null | _UnderlyingName == "") && !string.IsNullOrEmpty(_Contract))
                {
                    _UnderlyingName = GetUnderlyingName(_Contract);
                }
                return _UnderlyingName;
            }
            set { _UnderlyingName = value; }
        }

        public string SecondUnderlyingName
        {
            get
            {
                // For types other than spread and split, GetSecondUnderlyingName returns "", so
                // this derivation runs again on every read.
                if ((_SecondUnderlyingName == null | _SecondUnderlyingName == "") && !string.IsNullOrEmpty(_Contract))
                {
                    _SecondUnderlyingName = GetSecondUnderlyingName(_Contract);
                }
                return _SecondUnderlyingName;
            }
            set { _SecondUnderlyingName = value; }
        }

        #endregion

        #region Basic Properties

        public string Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        public DateTime SettlementDate
        {
            get
            {
                // Recomputed from UnderlyingName on every read and written back to
                // _SettlementDate, so a value given to the setter survives only while
                // UnderlyingName is empty. The first token gives the month and two-digit year, and
                // TradingDay gives the expiry day.
                try
                {
                    if (!string.IsNullOrEmpty(UnderlyingName))
                    {
                        TradingDay tradingDay = new TradingDay();
                        int _Day = tradingDay.GetOptionExpiryDay(UnderlyingName);
                        var _NameParts = UnderlyingName.Split(' ');
                        string _Month = _NameParts[0].Substring(0, 3);
                        // Two characters after the month form the year, so "MAR20" becomes 2020
                        // through the "20" prefix below. Only years 2000 to 2099 can result.
                        string _YearCode = _NameParts[0].Substring(3, 2);

                        // Starting on the first of the month lets the listed products step back
                        // one day into the previous month.
                        DateTime _Date = new DateTime(Conversions.ToInteger("20" + _YearCode), GetMonthNumber(_Month), 1);
                        string _ProductCode = _NameParts[1];
                        // For these product codes, one day before the first is the last day of the
                        // previous month. For example "MAR20 WEAT" settles in February 2020 on the
                        // TradingDay day, while other products settle in the named month itself.
                        switch (_ProductCode)
                        {
                            case "YMS":
                            case "WMS":
                            case "CORN":
                            case "SOYA":
                            case "YMAZ":
                            case "WMAZ":
                            case "WEAT":
                            case "SUNS":
                                _Date = _Date.AddDays(-1);
                                break;
                        }
                        
                        // An expiry day beyond the month's length, or an unknown month where
                        // GetMonthNumber returns 0, makes this constructor throw.
                        _SettlementDate = new DateTime(_Date.Year, _Date.Month, _Day).Ticks;
                    }
                    return new DateTime(_SettlementDate);
                }
                catch (Exception)
                {
                    // Any failure returns today's date. This includes a one-token name or a first
                    // token shorter than five characters. A failure before the assignment above
                    // leaves _SettlementDate unchanged.
                    return DateTime.Today;
                }
            }
            set { _SettlementDate = value.Ticks; }
        }

        public double Strike
        {
            get { return _Strike; }
            set { _Strike = value; }
        }

        public string PutCall
        {
            get { return _PutCall; }
            set { _PutCall = value; }
        }

        public ContractTypes ContractType
        {
            get { return _ContractType; }
            set { _ContractType = value; }
        }

        public string SYVIRIXName
        {
            get
            {
                // SYVIRIXName and Contract fill each other lazily. Whichever is set first wins, and
                // the other is never re-derived while it is non-empty.
                if (!string.IsNullOrEmpty(_SYVIRIXName))
                {
                    return _SYVIRIXName;
                }
                else if (!string.IsNullOrEmpty(_Contract))
                {
                    // The conversion depends on ContractType. When it yields "" (for example for a
                    // type with no case), the field stays empty and the next read tries again.
                    _SYVIRIXName = GetSYVIRIXNameFromContractName(_Contract);
                    return _SYVIRIXName;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // Setting the coded name can also change ContractType, because
                // GetContractNameFromSYVIRIXName refines NotSet, Future or EquityFuture from the
                // shape of the name.
                _SYVIRIXName = value;
                if (string.IsNullOrEmpty(_Contract) && !string.IsNullOrEmpty(_SYVIRIXName))
                {
                    _Contract = GetContractNameFromSYVIRIXName(_SYVIRIXName);
                }
            }
        }

        public string Contract
        {
            get
            {
                // Null and "" take the same route: derive from the coded name, or return "" if
                // there is none.
                if (_Contract == null)
                {
                    if (!string.IsNullOrEmpty(_SYVIRIXName))
                    {
                        _Contract = GetContractNameFromSYVIRIXName(_SYVIRIXName);
                        return _Contract;
                    }
                    else
                    {
                        return "";
                    }
                }
                else if (_Contract != "")
                {
                    return _Contract;
                }
                else if (!string.IsNullOrEmpty(_SYVIRIXName))
                {
                    _Contract = GetContractNameFromSYVIRIXName(_SYVIRIXName);
                    return _Contract;
                }
                else
                {
                    return "";
                }
            }
            set
            {
                // A coded name already present is kept even when the new contract name would
                // encode differently.
                _Contract = value;
                if (string.IsNullOrEmpty(_SYVIRIXName) && !string.IsNullOrEmpty(_Contract))
                {
                    // This conversion reads ContractType, and for options and deltas also Strike,
                    // PutCall, UnderlyingName and SettlementDate. Set those first, or a later
                    // SYVIRIXName read will derive the coded name again.
                    _SYVIRIXName = GetSYVIRIXNameFromContractName(_Contract);
                }
            }
        }

        /// <summary>
        /// Price step for quoting. It is 1 with no underlying or for options. Otherwise it is
        /// chosen from the depth's decimal places and the underlying's StrikeInterval.
        /// </summary>
        public float Increment
        {
            get
            {
                float _Inc = default(float);

                if (_Underlying == null)
                {
                    _Inc = 1;
                }
                else
                {
                    if (_Underlying.Depth == null)
                    {
                        // Without depth, the interval is divided by 100 and formatted with no
                        // decimals, so a StrikeInterval of 500 gives 5.
                        _Inc = Conversions.ToSingle((_Underlying.StrikeInterval / 100).ToString("#######"));
                    }
                    else
                    {

                        if (IsOption)
                        {
                            _Inc = 1;
                        }
                        else
                        {
                            int _DecPlaces = _Underlying.Depth.DecimalPlaces;
                            // Decimal places other than 0, 1, 2 and 4 match no case and leave the
                            // increment at its default of 0.
                            switch (_DecPlaces)
                            {
                                case 0:
                                    _Inc = 1;
                                    break;
                                case 1:
                                    if (_Underlying.StrikeInterval == 0) _Inc = (float)0.01;
                                    else if (_Underlying.StrikeInterval == 0.1) _Inc = (float)0.1;
                                    else _Inc = Conversions.ToSingle((_Underlying.StrikeInterval / 100).ToString("#.######"));
                                    break;
                                case 2:
                                    if (_Underlying.StrikeInterval == 0) _Inc = (float)0.01;
                                    else if (_Underlying.StrikeInterval == 0.01) _Inc = (float)0.01;
                                    else _Inc = Conversions.ToSingle((_Underlying.StrikeInterval / 100).ToString("#.######"));
                                    break;
                                case 4:
                                    // Four decimal places always step by 0.0001, whatever the
                                    // interval.
                                    _Inc = (float)0.0001;
                                    break;

                            }
                        }
                    }
                }
                return _Inc;

            }
        }

        /// <summary>
        /// Returns 0 when there is no underlying or no depth, and otherwise the depth's
        /// DecimalPlaces.
        /// </summary>
        public short DecPlaces
        {
            get
            {

                if (_Underlying == null)
                {
                    return 0;
                }
                else
                {
                    if (_Underlying.Depth == null)
                    {
                        return 0;
                    }
                    else
                    {
                        return _Underlying.Depth.DecimalPlaces;
                    }
                }
            }
        }

        #endregion

        #region Complicated Properties

        private string GetUnderlyingName(string pContract)
        {
            // Splits _Contract on single spaces and picks tokens by ContractType. "MAR20-JUN20
            // WEAT" gives "MAR20 WEAT", and the split "MAR20 WEAT-CORN" also gives "MAR20 WEAT".
            if (_ContractType == ContractTypes.EquitySpread | _ContractType == ContractTypes.Spread)
            {
                string[] _Items = _Contract.Split(' ');
                string[] _Contracts = _Items[0].Split('-');

                return _Contracts[0] + " " + _Items[1];

            }
            else if (_ContractType == ContractTypes.Split)
            {
                string[] _Items = _Contract.Split(' ');
                string[] _Contracts = _Items[1].Split('-');

                return _Items[0] + " " + _Contracts[0];
            }
            else if (_ContractType == ContractTypes.EquityDelta | _ContractType == ContractTypes.Delta)
            {
                // Delta names carry a D as the second token, so "MAR20 D WEAT 3500 C" skips it and
                // gives "MAR20 WEAT".
                string[] _Items = _Contract.Split(' ');
                return _Items[0] + " " + _Items[2];
            }
            else
            {
                // Futures and options use their first two tokens. A one-token name makes the index
                // throw IndexOutOfRangeException to the caller.
                string[] _Items = _Contract.Split(' ');
                return _Items[0] + " " + _Items[1];
            }
        }

        private string GetSecondUnderlyingName(string pContract)
        {
            // Second leg of a spread or split: "JUN20 WEAT" from "MAR20-JUN20 WEAT" and "MAR20
            // CORN" from "MAR20 WEAT-CORN". Other types have no second leg and get "".
            if (_ContractType == ContractTypes.EquitySpread | _ContractType == ContractTypes.Spread)
            {
                string[] _Items = _Contract.Split(' ');
                string[] _Contracts = _Items[0].Split('-');

                return _Contracts[1] + " " + _Items[1];

            }
            else if (_ContractType == ContractTypes.Split)
            {
                string[] _Items = _Contract.Split(' ');
                string[] _Contracts = _Items[1].Split('-');

                return _Items[0] + " " + _Contracts[1];
            }
            else
            {
                return "";
            }
        }

        #endregion

        #region SYVIRIX/Common Property Linkage

        public void GetSYVIRIXNameFromProperties()
        {
            // Builds the coded name from the stored underlying name, strike and put/call, not from
            // the contract name. Futures, spreads, splits and NotSet fall to the default and reuse
            // the underlying name unchanged.
            switch (_ContractType)
            {
                case ContractTypes.Delta:
                case ContractTypes.EquityDelta:
                    // This goes through the SYVIRIXName setter, which may fill the contract name if
                    // it is still empty.
                    SYVIRIXName = GetDeltaSyvirixName(_UnderlyingName, _Strike, _PutCall);
                    break;

                case ContractTypes.Option:
                case ContractTypes.EquityOption:
                    SYVIRIXName = GetOptionSyvirixName(_UnderlyingName, _Strike, _PutCall);
                    break;

                default:
                    SYVIRIXName = _UnderlyingName;
                    break;

            }
        }

        private string GetSYVIRIXNameFromContractName(string pName)
        {
            string _SyvirixName = default(string);
            // Maps a contract name to its coded form by ContractType. For options and deltas, the
            // separately stored strike, put/call and underlying name are preferred. When any of
            // them is missing, the name itself is parsed, which also writes those fields.
            switch (_ContractType)
            {
                case ContractTypes.Delta:
                case ContractTypes.EquityDelta:
                    if (_Strike != 0 & !string.IsNullOrEmpty(_PutCall) & !string.IsNullOrEmpty(_UnderlyingName))
                    {
                        _SyvirixName = GetDeltaSyvirixName(_UnderlyingName, _Strike, _PutCall);
                    }
                    else if (DateTime.Compare(SettlementDate, DateTime.MinValue) != 0)
                    {
                        _SyvirixName = GetDeltaSyvirixName(pName);
                    }
                    break;
                case ContractTypes.Option:
                case ContractTypes.EquityOption:
                    if (_Strike != 0 & !string.IsNullOrEmpty(_PutCall) & !string.IsNullOrEmpty(_UnderlyingName))
                    {
                        _SyvirixName = GetOptionSyvirixName(_UnderlyingName, _Strike, _PutCall);
                    }
                    else if (DateTime.Compare(SettlementDate, DateTime.MinValue) != 0)
                    {
                        _SyvirixName = GetOptionSyvirixName(pName);
                    }
                    break;
                case ContractTypes.Future:
                case ContractTypes.EquityFuture:
                    // A future's contract name serves unchanged as its coded name.
                    _SyvirixName = pName;
                    break;
                case ContractTypes.Spread:
                case ContractTypes.EquitySpread:
                    _SyvirixName = GetSpreadSyvirixName(pName);
                    break;
                case ContractTypes.Split:
                    _SyvirixName = GetSplitSyvirixName(pName);
                    break;
                // Types with no case, such as NotSet, get "", which makes the SYVIRIXName getter
                // retry on its next read.
                default:
                    _SyvirixName = "";
                    break;
            }
            return _SyvirixName;
        }

        /// <summary>
        /// Maps a two-digit year to one character at offset 7 in the table: 7 gives "7", 10 gives
        /// "A" and 20 gives "K". Years below 7 or beyond the table make Substring throw inside the
        /// try, which yields "".
        /// </summary>
        private string GetYearCharacter(int year)
        {
            string _Characters = "789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            try
            {
                int _Year = Convert.ToInt32(year - 7);
                return _Characters.Substring(_Year, 1);
            }
            catch (Exception)
            {
                return "";
            }
        }

        public string GetSpreadSyvirixName(string pName)
        {
            // Encodes "MAR20-JUN20 WEAT" as Z, then month letter and year character for each leg,
            // then the product. H, K, M, K gives "ZHKMK WEAT". An unknown month contributes
            // nothing, because a null string concatenates as empty.
            var _Items = pName.Split(' ');
            var _Contracts = _Items[0].Split('-');
            string _Year1 = _Contracts[0].Substring(3, 2);
            string _Year2 = _Contracts[1].Substring(3, 2);

            string _Month1 = SpreadShortCodeFromMonth(_Contracts[0].Substring(0, 3));
            string _Month2= SpreadShortCodeFromMonth(_Contracts[1].Substring(0, 3));

            return "Z" + _Month1 +  GetYearCharacter(Convert.ToInt32(_Year1)) + _Month2 + GetYearCharacter(Convert.ToInt32(_Year2)) + " " + _Items[1];
        }

        public string GetSplitSyvirixName(string pName)
        {
            // Both legs of a split share one month, so the month and year pair is written twice.
            // "MAR20 WEAT-CORN" becomes "XHKHK WECR" using the two-letter product codes.
            var _Items = pName.Split(' ');
            var _Contracts = _Items[1].Split('-');
            string _Year1 = _Items[0].Substring(3, 2);

            _Year1 = GetYearCharacter(Convert.ToInt32(_Year1));
            string _Month1 = SpreadShortCodeFromMonth(_Items[0].Substring(0, 3));
            string _ItemOne = "";
            string _ItemTwo = "";

            _ItemOne = GetSplitInstrumentShortCode(_Contracts[0]);
            _ItemTwo = GetSplitInstrumentShortCode(_Contracts[1]);

            return "X" + _Month1 + _Year1 + _Month1 + _Year1 + " " + _ItemOne + _ItemTwo;
        }

        private string GetOptionSyvirixName(string pName)
        {
            string Code = default(string);
            // Parses a contract name such as "MAR20 WEAT 3500 C" by token position. Besides
            // returning the code, it overwrites Strike, PutCall, Group and UnderlyingName.
            var _Items = pName.Split(' ');
            string _Month;
            string _Year;
            _Month = _Items[0].Substring(0, 3);
            // The round trip through Convert.ToInt32 drops a leading zero, so "07" becomes "7".
            // GetYearChar parses it again, so the year character is unaffected.
            _Year = Convert.ToInt32(_Items[0].Substring(3, 2)).ToString();
            string _GroupName = _Items[1];
            string _StrikeText = _Items[2];
            string _PutCallText = _Items[3];
            // Option and delta month letters sit one month behind the spread table in
            // SpreadShortCodeFromMonth: FEB is F here but G there, and JAN is Z.
            // GetOptionDeltaFriendlyName decodes with this same shifted table.
            switch (_Month)
            {
                case "FEB":
                    Code = "F";
                    break;
                case "MAR":
                    Code = "G";
                    break;
                case "APR":
                    Code = "H";
                    break;
                case "MAY":
                    Code = "J";
                    break;
                case "JUN":
                    Code = "K";
                    break;
                case "JUL":
                    Code = "M";
                    break;
                case "AUG":
                    Code = "N";
                    break;
                case "SEP":
                    Code = "O";
                    break;
                case "OCT":
                    Code = "U";
                    break;
                case "NOV":
                    Code = "V";
                    break;
                case "DEC":
                    Code = "X";
                    break;
                case "JAN":
                    Code = "Z";
                    break;
            }
            _Strike = Conversions.ToSingle(_StrikeText);
            _PutCall = _PutCallText;
            _Group = _GroupName;

            _UnderlyingName = _Items[0] + " " + _GroupName;
            TradingDay tradingDay = new TradingDay();
            int _Day = tradingDay.GetOptionExpiryDay(_UnderlyingName);
            // For example "MAR20 WEAT 3500 C" with an expiry day of 19 gives "YGK19 WEAT 3500"
            // before padding.
            string _SyvirixName = "Y" + Code + GetYearChar(_Year) + _Day + " " + _GroupName + " " + _StrikeText;
            // Padding to 18 and then appending the put/call letter gives the 19-character layout
            // that IsDelta, IsPut and GetOptionDeltaFriendlyName read. A longer prefix is not
            // trimmed, so the letter then lands beyond index 18.
            while (_SyvirixName.Length < 18)
                _SyvirixName = _SyvirixName + " ";
            _SyvirixName = _SyvirixName + _PutCallText;
            return _SyvirixName;
        }

        private string GetYearChar(string sYear)
        {
            // Same offset-7 mapping as GetYearCharacter over a longer table, but with no try:
            // years below 7 or beyond the table make Substring throw to the caller.
            int iYear = Convert.ToInt32(sYear);

            string _Year = "789ABCDEFGHIJKLMNOPQRSTUVWXYZ" +
             "[\\]^_?abcdefghijklmnopqrstuvwxyz";
            int iPos = Convert.ToInt32(iYear - 7);
            return _Year.Substring(iPos, 1);
        }

        private string GetDeltaSyvirixName(string pName)
        {
            string __month = default(string);
            // Delta contract names carry a D token second, as in "MAR20 D WEAT 3500 C", so group,
            // strike and put/call sit one token later than for options. Like the option parser, it
            // overwrites Strike, PutCall, Group and UnderlyingName.
            var Items = pName.Split(' ');
            string _Month;
            string _Year;
            string _GroupName = "";
            _Month = Items[0].Substring(0, 3);
            _Year = Convert.ToInt32(Items[0].Substring(3, 2)).ToString();
            _GroupName = Items[2];
            string _StrikeText = Items[3];
            string _PutCallText = Items[4];
            switch (_Month)
            {
                case ("FEB"):
                    __month = ("F");
                    break;
                case ("MAR"):
                    __month = ("G");
                    break;
                case ("APR"):
                    __month = ("H");
                    break;
                case ("MAY"):
                    __month = ("J");
                    break;
                case ("JUN"):
                    __month = ("K");
                    break;
                case ("JUL"):
                    __month = ("M");
                    break;
                case ("AUG"):
                    __month = ("N");
                    break;
                case ("SEP"):
                    __month = ("O");
                    break;
                case ("OCT"):
                    __month = ("U");
                    break;
                case ("NOV"):
                    __month = ("V");
                    break;
                case ("DEC"):
                    __month = ("X");
                    break;
                case ("JAN"):
                    __month = ("Z");
                    break;
            }
            _Strike = Conversions.ToSingle(_StrikeText);
            _PutCall = _PutCallText;
            _Group = _GroupName;
            _UnderlyingName = Items[0] + " " + Items[2];
            TradingDay tradingDay = new TradingDay();
            int _Day = tradingDay.GetOptionExpiryDay(_UnderlyingName);

            // Same layout as the option code, but D follows the day directly with no space before
            // the group, so the example above becomes "YGK19DWEAT 3500" before padding.
            string _SyvirixName = "Y" + __month + GetYearChar(_Year) + _Day + "D" + _GroupName + " " + _StrikeText;
            while (_SyvirixName.Length < 18)
                _SyvirixName = _SyvirixName + " ";
            _SyvirixName = _SyvirixName + _PutCallText;
            return _SyvirixName;
        }

        public string GetOptionSyvirixName(string pFutureName, double pStrike, string pPutCall)
        {
            string Code = default(string);
            string _Month;
            string _Year;
            // Takes the underlying future name, such as "MAR20 WEAT", with a separate strike and
            // put/call. Everything from index 6 on is the group, so the first token must be
            // exactly five characters.
            _Month = pFutureName.Substring(0, 3);
            _Year = Convert.ToInt32(pFutureName.Substring(3, 2)).ToString();
            string _Group = pFutureName.Substring(6, (pFutureName.Length - 6));
            switch (_Month)
            {
                case "FEB":
                    Code = "F";
                    break;
                case "MAR":
                    Code = "G";
                    break;
                case "APR":
                    Code = "H";
                    break;
                case "MAY":
                    Code = "J";
                    break;
                case "JUN":
                    Code = "K";
                    break;
                case "JUL":
                    Code = "M";
                    break;
                case "AUG":
                    Code = "N";
                    break;
                case "SEP":
                    Code = "O";
                    break;
                case "OCT":
                    Code = "U";
                    break;
                case "NOV":
                    Code = "V";
                    break;
                case "DEC":
                    Code = "X";
                    break;
                case "JAN":
                    Code = "Z";
                    break;
            }
            TradingDay tradingDay = new TradingDay();
            int _Day = tradingDay.GetOptionExpiryDay(pFutureName);
            // The double strike is concatenated with the current culture's default formatting:
            // 3500 appears as "3500", and 12.5 as "12.5", or "12,5" under a comma decimal
            // separator.
            string _SyvirixName = "Y" + Code + GetYearChar(_Year) + _Day + " " + _Group + " " + pStrike;
            while (_SyvirixName.Length < 18)
                _SyvirixName = _SyvirixName + " ";
            _SyvirixName = _SyvirixName + pPutCall;
            return _SyvirixName;
        }

       

        public string GetDeltaSyvirixName(string pFutureName, double pStrike, string pPutCall)
        {
            // Delta counterpart of GetOptionSyvirixName(string, double, string). It differs only
            // in the D placed after the day.
            string __month = default(string);
            string _Month;
            string _Year;
            string _Group = "";
            _Month = pFutureName.Substring(0, 3);
            _Year = Convert.ToInt32(pFutureName.Substring(3, 2)).ToString();
            _Group = pFutureName.Substring(6, (pFutureName.Length - 6));
            switch (_Month)
            {
                case ("FEB"):
                    __month = ("F");
                    break;
                case ("MAR"):
                    __month = ("G");
                    break;
                case ("APR"):
                    __month = ("H");
                    break;
                case ("MAY"):
                    __month = ("J");
                    break;
                case ("JUN"):
                    __month = ("K");
                    break;
                case ("JUL"):
                    __month = ("M");
                    break;
                case ("AUG"):
                    __month = ("N");
                    break;
                case ("SEP"):
                    __month = ("O");
                    break;
                case ("OCT"):
                    __month = ("U");
                    break;
                case ("NOV"):
                    __month = ("V");
                    break;
                case ("DEC"):
                    __month = ("X");
                    break;
                case ("JAN"):
                    __month = ("Z");
                    break;
            }
            TradingDay tradingDay = new TradingDay();
            int _Day = tradingDay.GetOptionExpiryDay(pFutureName);
            // Delta names put "D" straight after the expiry day, which places it at index 5 only
            // when the day has two digits. GetContractNameFromSYVIRIXName and IsDelta read index 5.
            string _SyvirixName = "Y" + __month + GetYearChar(_Year) + _Day + "D" + _Group + " " + pStrike;
            while (_SyvirixName.Length < 18)
                _SyvirixName = _SyvirixName + " ";
            _SyvirixName = _SyvirixName + pPutCall;
            return _SyvirixName;
        }

        private string GetContractNameFromSYVIRIXName(string pName)
        {
            // Decides the instrument from the shape of the coded name, refines ContractType along
            // the way, and decodes accordingly.
            string _ContractName = "";

            try
            {
                // NotSet is treated as Future so the refinement below can run. A type already set
                // to anything other than Future or EquityFuture is left as it is.
                if (_ContractType == ContractTypes.NotSet) _ContractType = ContractTypes.Future;

                // Only option and delta codes exceed 10 characters. A long name that does not end
                // in P or C leaves the contract name "".
                if (pName.Length > 10)
                {
                    // Option, Delta or Delta Option
                    string lastDigit = pName.Substring(pName.Length - 1, 1);
                    string deltaDigit = pName.Substring(5, 1);
                    if (lastDigit == "P" || lastDigit == "C")
                    {
                        if (deltaDigit == "D")
                        {
                            // Future becomes Delta, or EquityDelta when the linked underlying is
                            // an equity future. EquityFuture becomes EquityDelta directly.
                            if (_ContractType == ContractTypes.Future)
                            {
                                _ContractType = ContractTypes.Delta;
                                if (_Underlying != null)
                                {
                                    if (_Underlying.FutureType == ContractTypes.EquityFuture)
                                    {
                                        _ContractType = ContractTypes.EquityDelta;
                                    }
                                }
                            }
                            else if (_ContractType == ContractTypes.EquityFuture)
                            {
                                _ContractType = ContractTypes.EquityDelta;
                            }

                        }
                        else
                        {
                            if (_ContractType == ContractTypes.Future)
                            {
                                _ContractType = ContractTypes.Option;
                                if (_Underlying != null)
                                {
                                    if (_Underlying.FutureType == ContractTypes.EquityFuture)
                                    {
                                        _ContractType = ContractTypes.EquityOption;
                                    }
                                }
                            }
                            else if (_ContractType == ContractTypes.EquityFuture)
                            {
                                _ContractType = ContractTypes.EquityOption;
                            }
                        }
                        // The decoder also writes Strike, PutCall, UnderlyingName and Group.
                        _ContractName = GetOptionDeltaFriendlyName(pName);
                    }
                }
                else
                {
                    //Spread?
                    if (pName.Substring(0, 1) == "Z")
                    {
                        if (_ContractType == ContractTypes.Future)
                        {
                            _ContractType = ContractTypes.Spread;
                            if (_Underlying != null)
                            {
                                if (_Underlying.FutureType == ContractTypes.EquityFuture)
                                {
                                    _ContractType = ContractTypes.EquitySpread;
                                }
                            }
                        }
                        else if (_ContractType == ContractTypes.EquityFuture)
                        {
                            _ContractType = ContractTypes.EquitySpread;
                        }
                        // Decoding also records both leg names and the group, so a spread's legs
                        // are known as soon as its code is read.
                        _ContractName = GetSpreadFriendlyName(pName);

                    }
                    else if (pName.Substring(0, 1) == "X")
                    {
                        // Split
                        if (_ContractType == ContractTypes.Future)
                        {
                            _ContractType = ContractTypes.Split;
                            if (_Underlying != null)
                            {
                                if (_Underlying.FutureType == ContractTypes.EquityFuture)
                                {
                                    _ContractType = ContractTypes.EquityFuture;
                                }
                            }
                        }
                        else if (_ContractType == ContractTypes.EquityFuture)
                        {
                            _ContractType = ContractTypes.EquityFuture;
                        }
                        _ContractName = GetSplitFriendlyName(pName);
                    }
                    else
                    {
                        // Year Future
                        string[] _Parts = pName.Split(' ');
                        _Group = _Parts[1];
                        if (_ContractType == ContractTypes.Future)
                        {
                            _ContractType = ContractTypes.Future;
                            if (_Underlying != null)
                            {
                                if (_Underlying.FutureType == ContractTypes.EquityFuture)
                                {
                                    _ContractType = ContractTypes.EquityFuture;
                                }
                            }
                        }
                        // A plain future such as "MAR20 WEAT" is its own contract name. Without a
                        // space, _Parts[1] throws, and the catch below returns the name as well.
                        _ContractName = pName;
                    }
                }
            }
            catch (Exception)
            {
                // A malformed code becomes its own contract name. Any ContractType change made
                // before the exception is kept.
                _ContractName = pName;
            }
            return _ContractName;
        }

        private string GetOptionDeltaFriendlyName(string pName)
        {
            string _Result = default(string);
            string ContractMonth = default(string);
            string _Year = default(string);
            string Month;
            string ProductCode;
            string _Delta;
            string _Month;
            string _StrikeText;
            string _PutCallText;
            string Year;
            // Reads the coded name by fixed columns: product code in 0-4, delta flag at 5, group
            // in 6-9, strike within 10-16, put/call last. For "YGK19DWEAT 3500   C" this gives
            // month G (MAR), year K ("20") and "MAR20 D WEAT 3500 C". Without the D it gives
            // "MAR20 WEAT 3500 C".
            ProductCode = pName.Substring(0, 5).Trim();
            _Delta = pName.Substring(5, 1).Trim();
            _Month = pName.Substring(6, 4).Trim();
            _StrikeText = pName.Substring(10, 7).Trim();
            _PutCallText = pName.Substring(pName.Length - 1, 1).Trim();
            if (ProductCode.Substring(0, 1) == "Y")
            {
                Month = ProductCode.Substring(1, 1);
                _Year = ProductCode.Substring(2, 1);
                switch (Month)
                {
                    case ("F"):
                        ContractMonth = ("FEB");
                        break;
                    case ("G"):
                        ContractMonth = ("MAR");
                        break;
                    case ("H"):
                        ContractMonth = ("APR");
                        break;
                    case ("J"):
                        ContractMonth = ("MAY");
                        break;
                    case ("K"):
                        ContractMonth = ("JUN");
                        break;
                    case ("M"):
                        ContractMonth = ("JUL");
                        break;
                    case ("N"):
                        ContractMonth = ("AUG");
                        break;
                    case ("O"):
                        ContractMonth = ("SEP");
                        break;
                    case ("U"):
                        ContractMonth = ("OCT");
                        break;
                    case ("V"):
                        ContractMonth = ("NOV");
                        break;
                    case ("X"):
                        ContractMonth = ("DEC");
                        break;
                    case ("Z"):
                        ContractMonth = ("JAN");
                        break;
                }
            }
            else
            {

                // A code not starting with Y keeps its product code undecoded, sets the fields
                // here and returns in the same column order.
                _Strike = Conversions.ToDouble(_StrikeText);
                _PutCall = _PutCallText;
                _UnderlyingName = ProductCode + " " + _Month;
                _Group = _Month;
                if (_Delta == "")
                    return (ProductCode + " " + _Month + " " + _StrikeText + " " + _PutCallText);
                else if (_Delta == "D")
                    return (ProductCode + " " + _Delta + " " + _Month + " " + _StrikeText + " " + _PutCallText);
            }

            // GetYearString reverses the year character, so "K" gives "20".
            Year = GetYearString(_Year);

            if (_PutCallText == "P" | (_PutCallText == "C"))
            {
                _Strike = Conversions.ToDouble(_StrikeText);
                _PutCall = _PutCallText;
            }
            else
            {
                _Strike = Conversions.ToDouble(_StrikeText);
                _PutCall = _PutCallText;
            }

            // The decoded underlying takes the "MMMYY GROUP" form that SettlementDate and
            // GetUnderlyingName expect.
            _UnderlyingName = ContractMonth + Year + " " + _Month;
            _Group = _Month;

            if (_Delta == "")
                _Result = (ContractMonth + Year + " " + _Month + " " + _StrikeText + " " + _PutCallText);
            else if (_Delta == "D")
                _Result = (ContractMonth + Year + " " + _Delta + " " + _Month + " " + _StrikeText + " " + _PutCallText);

            return _Result;
        }

        private string GetYearString(string year)
        {
            // Inverse of the year character: its position in the table plus 7, formatted to two
            // digits, so "7" gives "07" and "K" gives "20".
            return (Conversion.Val(Convert.ToString("789ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(year) + 7)).ToString("00"));
        }

        private int GetMonthNumber(string Month)
        {
            // Unknown text returns 0, which later makes the DateTime constructor in SettlementDate
            // throw and fall back to today.
            int Code = 0;
            switch (Month)
            {
                case "JAN":
                    Code = 1;
                    break;
                case "FEB":
                    Code = 2;
                    break;
                case "MAR":
                    Code = 3;
                    break;
                case "APR":
                    Code = 4;
                    break;
                case "MAY":
                    Code = 5;
                    break;
                case "JUN":
                    Code = 6;
                    break;
                case "JUL":
                    Code = 7;
                    break;
                case "AUG":
                    Code = 8;
                    break;
                case "SEP":
                    Code = 9;
                    break;
                case "OCT":
                    Code = 10;
                    break;
                case "NOV":
                    Code = 11;
                    break;
                case "DEC":
                    Code = 12;
                    break;
            }
            return Code;
        }

        public string GetSpreadFriendlyName(string pName)
        {
            // Inverse of GetSpreadSyvirixName, reading months at positions 1 and 3 and years at 2
            // and 4. "ZHKMK WEAT" gives "MAR20-JUN20 WEAT".
            var PartsOne = pName.Split(' ');
            string Month1;
            Month1 = SpreadMonthFromShortCode(PartsOne[0].Substring(1, 1));
            string Month2;
            string Year1 = PartsOne[0].Substring(2, 1);
            Month2 = SpreadMonthFromShortCode(PartsOne[0].Substring(3, 1));
            string Year2 = PartsOne[0].Substring(4, 1);

            Year1 = GetYearString(Year1);
            Year2 = GetYearString(Year2);

            _UnderlyingName = Month1 + Year1 + " " + PartsOne[1];
            _SecondUnderlyingName = Month2 + Year2 + " " + PartsOne[1];
            _Group = PartsOne[1];
            return Month1 + Year1 + "-" + Month2 + Year2 + " " + PartsOne[1];
        }

        private string SpreadMonthFromShortCode(string pShort)
        {
            // Spread table from F for JAN through Z for DEC. An unknown letter returns null.
            string Month = default(string);
            switch (pShort)
            {
                case "F":
                    Month = ("JAN");
                    break;
                case "G":
                    Month = ("FEB");
                    break;
                case "H":
                    Month = ("MAR");
                    break;
                case "J":
                    Month = ("APR");
                    break;
                case "K":
                    Month = ("MAY");
                    break;
                case "M":
                    Month = ("JUN");
                    break;
                case "N":
                    Month = ("JUL");
                    break;
                case "O":
                    Month = ("AUG");
                    break;
                case "U":
                    Month = ("SEP");
                    break;
                case "V":
                    Month = ("OCT");
                    break;
                case "X":
                    Month = ("NOV");
                    break;
                case "Z":
                    Month = ("DEC");
                    break;
            }
            return Month;
        }

        public string GetSplitFriendlyName(string pName)
        {
            // Only the first month and year pair is read, and the two-letter codes at positions
            // 0-1 and 2-3 of the second token are expanded. "XHKHK WECR" gives "MAR20 WEAT-CORN".
            var PartsOne = pName.Split(' ');
            string Month1;
            Month1 = SpreadMonthFromShortCode(PartsOne[0].Substring(1, 1));
            string Year1 = PartsOne[0].Substring(2, 1);
            Year1 = GetYearString(Year1);

            string Code1 = PartsOne[1].Substring(0, 2);
            string Code2 = PartsOne[1].Substring(2, 2);

            Code1 = GetSplitInstrumentCode(Code1);
            Code2 = GetSplitInstrumentCode(Code2);

            _UnderlyingName = Month1 + Year1 + " " + Code1;
            _SecondUnderlyingName = Month1 + Year1 + " " + Code2;
            _Group = Code1;
            return Month1 + Year1 + " " + Code1 + "-" + Code2;
        }

        private string GetSplitInstrumentCode(string code)
        {
            // An unlisted code comes back unchanged. A product shortened by the two-letter
            // fallback in GetSplitInstrumentShortCode is therefore not restored to its full name.
            if (code == "WZ")
            {
                return "WMAZ";
            }
            else if (code == "YZ")
            {
                return "YMAZ";
            }
            else if (code == "AL")
            {
                return "ALSI";
            }
            else if (code == "FI")
            {
                return "FINI";
            }
            else if (code == "IN")
            {
                return "INDI";
            }
            else if (code == "DT")
            {
                return "DTOP";
            }
            else if (code == "CT")
            {
                return "CTOP";
            }
            else if (code == "RE")
            {
                return "RESI";
            }
            else if (code == "FN")
            {
                return "FNDI";
            }
                else if (code == "WE")
            {
                return "WEAT";
            }
            else if (code == "SO")
            {
                return "SOYA";
            }
            else if (code == "SU")
            {
                return "SUNS";
            }
            else if (code == "CR")
            {
                return "CORN";
            }
            else
            {
                return code;
            }
        }

        private string GetSplitInstrumentShortCode(string code)
        {
            // Each listed product has a fixed two-letter code. Any other code is cut to its first
            // two characters, which throws for codes shorter than two.
            if (code == "WMAZ")
            {
                return "WZ";
            }
            else if (code == "YMAZ")
            {
                return "YZ";
            }
            else if (code == "ALSI")
            {
                return "AL";
            }
            else if (code == "FINI")
            {
                return "FI";
            }
            else if (code == "INDI")
            {
                return "IN";
            }
            else if (code == "DTOP")
            {
                return "DT";
            }
            else if (code == "CTOP")
            {
                return "CT";
            }
            else if (code == "RESI")
            {
                return "RE";
            }
            else if (code == "FNDI")
            {
                return "FN";
            }
            else if (code == "WEAT")
            {
                return "WE";
            }
            else if (code == "SOYA")
            {
                return "SO";
            }
            else if (code == "SUNS")
            {
                return "SU";
            }
            else if (code == "CORN")
            {
                return "CR";
            }
            else
            {
                return code.Substring(0, 2);
            }
        }

        private string SpreadShortCodeFromMonth(string pShort)
        {
            // Inverse of SpreadMonthFromShortCode, used for both spreads and splits. An unknown
            // month returns null.
            string Month = default(string);
            switch (pShort)
            {
                case "JAN":
                    Month = ("F");
                    break;
                case "FEB":
                    Month = ("G");
                    break;
                case "MAR":
                    Month = ("H");
                    break;
                case "APR":
                    Month = ("J");
                    break;
                case "MAY":
                    Month = ("K");
                    break;
                case "JUN":
                    Month = ("M");
                    break;
                case "JUL":
                    Month = ("N");
                    break;
                case "AUG":
                    Month = ("O");
                    break;
                case "SEP":
                    Month = ("U");
                    break;
                case "OCT":
                    Month = ("V");
                    break;
                case "NOV":
                    Month = ("X");
                    break;
                case "DEC":
                    Month = ("Z");
                    break;
            }
            return Month;
        }

        #endregion

        #endregion

        #region Indirect Properties

        public double CalcOptionPrice(double pOptionVolatility)
        {
            // Prices with the underlying's last traded price, with volatility in percent (20 for
            // 20%). Returns 0 when the name is not an option, when there is no underlying or
            // depth, or when the last price is 0. BLK's per-unit price is scaled by Nominal.
            if (IsOption & Underlying != null)
            {
                if (Underlying.Depth == null)
                {
                    return 0;
                }
                else if (Underlying.Depth.Last == 0)
                {
                    return 0;
                }
                else
                {
                    DateTime _Today = DateTime.Today;
                    return BLK(PutCall, Underlying.Depth.Last, Strike, pOptionVolatility, SettlementDate, _Today) * _Underlying.Nominal;
                }
            }
            else
            {
                return 0;
            }
        }

        public double CalcOptionPrice(double pOptionVolatility, double pFuturesPrice)
        {
            // Uses the supplied futures price instead of the last price. A depth with a non-zero
            // last price is still required, even though the last price itself is not used.
            if (IsOption & Underlying != null)
            {
                if (Underlying.Depth == null)
                {
                    return 0;
                }
                else if (Underlying.Depth.Last == 0)
                {
                    return 0;
                }
                else
                {
                    DateTime _Today = DateTime.Today;
                    return BLK(PutCall, pFuturesPrice, Strike, pOptionVolatility, SettlementDate, _Today) * _Underlying.Nominal;
                }
            }
            else
            {
                return 0;
            }
        }

        public double CalcOptionVolatility(double pOptionPrice)
        {
            // Inverts the pricing: the total price is divided by Nominal to match BLK's per-unit
            // scale, then solved for volatility by BLKV, with the depth's volatility passed as the
            // guess.
            if (IsOption & Underlying != null)
            {
                if (Underlying.Depth == null)
                {
                    return 0;
                }
                else if (Underlying.Depth.Last == 0)
                {
                    return 0;
                }
                else
                {
                    DateTime _Today = DateTime.Today;
                    return BLKV(PutCall, Underlying.Depth.Last, Strike, pOptionPrice / Underlying.Nominal, SettlementDate, _Today, Underlying.Depth.Volatility);
                }
            }
            else
            {
                return 0;
            }
        }

        #endregion

        #region Black and Merton Model

        // pFuturesPrice = Future Price
        // pExercisePrice = Strike Price
        // pMaturityDate = Expiry Day
        // pCalcDate = Calculation Date (Todays date)

        private double BLK(string pPutCall, double pFuturesPrice, double pExercisePrice, double pVol, DateTime pMaturityDate, DateTime pCalcDate)
        {
            // Black-style futures option price with no discount factor applied. pVol is in
            // percent, and time is whole calendar days over 365.
            TimeSpan dDateDif = default(TimeSpan);
            dDateDif = pMaturityDate.Subtract(pCalcDate);
            var ApplPrice = 0.00d;
            double _FuturesPrice = pFuturesPrice;
            double _ExercisePrice = pExercisePrice;
            // TimeSpan.Days drops partial days, so 365 days gives T = 1.0 and an expiry later
            // today gives 0.
            double _ExpiryDate = (dDateDif.Days / 365.0);
            double _CCVolatility = (pVol / 100.0);
            double d1 = default(double);
            double d2 = default(double);
            double _CNd1 = default(double);

            // On or after expiry only intrinsic value remains: the call branch below returns max(F
            // - K, 0) and the put branch max(K - F, 0).
            if (_ExpiryDate <= 0)
                _CNd1 = Math.Max(_FuturesPrice - _ExercisePrice, 0d);
            else
            {
                // Worked example: F = K = 100, vol 20, 365 days gives d1 = 0.1 and d2 = -0.1, so
                // the call is about 100 × (N(0.1) - N(-0.1)), roughly 7.97. At vol 0 with F ≠ K,
                // d1 becomes ±infinity and N gives 1 or 0, so the price falls to intrinsic value.
                d1 = ((Math.Log(_FuturesPrice / _ExercisePrice) + Math.Pow(_CCVolatility, 2) * _ExpiryDate / 2) / (_CCVolatility * Math.Sqrt(_ExpiryDate)));
                d2 = d1 - _CCVolatility * Math.Sqrt(_ExpiryDate);

                _CNd1 = _FuturesPrice * N(d1) - _ExercisePrice * N(d2);
            }

            // Calls are floored at F - K. Puts come from call - F + K, floored at K - F. A
            // pPutCall other than "C" or "P" returns 0.
            if (pPutCall == "C")
                ApplPrice = (Math.Max(_CNd1, _FuturesPrice - _ExercisePrice));
            else if (pPutCall == "P")
                ApplPrice = Math.Max(_CNd1 - _FuturesPrice + _ExercisePrice, _ExercisePrice - _FuturesPrice);
            return (ApplPrice);

        }

        // Approximation of the cumulative normal distribution function
        //
        // z = number

        private double N(double z)
        {
            // For z ≥ 0 the result is 1 minus the density exp(-z²/2)/b1 times a fifth-degree
            // polynomial in t1 = 1/(1 + 0.2316419·z). Negative z uses the symmetry N(z) = 1 -
            // N(-z) through _Sign.
            double b1 = 2.506628;
            double b2 = 0.319382;
            double b3 = -0.356564;
            double b4 = 1.781478;
            double b5 = -1.821256;
            double b6 = 1.330274;
            int _Sign = default(int);
            // z = 0 counts as positive, which gives t1 = 1 and N(0) ≈ 0.5.
            if (z > 0 | z == 0)
                _Sign = 1;
            else
                _Sign = -1;
            double t1 = 1 / ((1 + (0.2316419 * _Sign * z)));
            return 0.5 + _Sign * (0.5 - Math.Exp(-(z * z) / 2) / b1 * (t1 * (b2 + t1 * (b3 + t1 * (b4 + t1 * (b5 + t1 * (b6)))))));

        }

        //Calculates the Implied Volatility of an Option
        //
        // pCurrentPrice = Future Price
        // pExercisePrice = Strikes Price
        // pOptionPrice = Option Price
        // pMaturityDate = Expiry Day
        // pCalcDate = Calculation Date
        // pGuess = Current Option Volatility

        private double BLKV(string pPutCall, double pCurrentPrice, double pExercisePrice, double pOptionPrice, DateTime pMaturityDate, DateTime pCalcDate, double pGuess)
        {
            // Regula falsi between 0% and 100% volatility. Each pass prices at both ends, takes
            // the secant root Vx of price error, and moves whichever end shares the sign of the
            // error at Vx.
            double Vx = default(double);
            // Up to 20 passes. A pass stops early when the end it moves changes by at most 0.01%
            // in relative terms.
            int iMaxItter = 20;
            double Vc = 0.0001;
            int i;
            double Xlow = 0;
            double Xhigh = 100;

            for (i = 1; i <= iMaxItter; i++)
            {
                double My = BLK(pPutCall, pCurrentPrice, pExercisePrice, Xlow, pMaturityDate, pCalcDate) - pOptionPrice;
                double Mz = BLK(pPutCall, pCurrentPrice, pExercisePrice, Xhigh, pMaturityDate, pCalcDate) - pOptionPrice;
                Vx = Xhigh - (Mz * (Xlow - Xhigh)) / (My - Mz);
                double fVx = BLK(pPutCall, pCurrentPrice, pExercisePrice, Vx, pMaturityDate, pCalcDate) - pOptionPrice;
                {
                    if ((fVx < 0) & (My < 0) == true)
                    {
                        // While Xlow is still 0, this ratio divides by zero and gives infinity or
                        // NaN. Both fail the test, so the first low update never returns.
                        if (Math.Abs((Xlow - Vx) / Xlow) <= Vc)
                        {
                            return Vx;
                        }
                        Xlow = Vx;
                    }
                    if ((fVx < 0) & (Mz < 0) == true)
                    {
                        if (Math.Abs((Xhigh - Vx) / Xhigh) <= Vc)
                        {
                            return Vx;
                        }
                        Xhigh = Vx;
                    }
                    if ((fVx > 0) & (My > 0) == true)
                    {
                        if (Math.Abs((Xlow - Vx) / Xlow) <= Vc)
                        {
                            return Vx;
                        }
                        Xlow = Vx;
                    }
                    if ((fVx > 0) & (Mz > 0) == true)
                    {
                        if (Math.Abs((Xhigh - Vx) / Xhigh) <= Vc)
                        {
                            return Vx;
                        }
                        Xhigh = Vx;
                    }
                }
            }
            // When no pass converges, the last secant point becomes the starting guess for BLKVNR.
            return BLKVNR(pPutCall, pCurrentPrice, pExercisePrice, pOptionPrice, pMaturityDate, pCalcDate, Vx);
        }

        //Calculates the Implied Volatility of an Option using the Newton Raphson Bisection method
        //
        // pCurrentPrice = Future Price
        // pExercisePrice = Strikes Price
        // pOptionPrice = Option Price
        // pMaturityDate = Expiry Day
        // pCalcDate = Calculation Date
        // pGuess = Current Option Volatility

        private double BLKVNR(string pPutCall, double pCurrentPrice, double pExercisePrice, double pOptionPrice, DateTime pMaturityDate, DateTime pCalcDate, double pGuess)
        {
            // Secant iteration from pGuess. E and E1 hold the previous price error and volatility,
            // and each step draws the line through them and the current point.
            double E1 = default(double);
            int iMaxItter = 20;
            double Vc = 0.0001;
            int i;
            double Vx = default(double);
            double u1 = pGuess;
            double fVx;
            // The first previous error is the price error at 10% volatility.
            double E = BLK(pPutCall, pCurrentPrice, pExercisePrice, 10.0, pMaturityDate, pCalcDate) - pOptionPrice;
            for (i = 1; i <= iMaxItter; i++)
            {
                fVx = BLK(pPutCall, pCurrentPrice, pExercisePrice, u1, pMaturityDate, pCalcDate) - pOptionPrice;
                Vx = u1 - (fVx * (E1 - u1)) / (E - fVx);
                // Converged when a step changes volatility by at most 0.01% in relative terms. The
                // previous point u1, not the new Vx, is returned.
                if (Math.Abs((Vx - u1) / Vx) <= Vc)
                {
                    return u1;
                }
                E = fVx;
                E1 = u1;
                u1 = Vx;
            }
            // Returns 0 after 20 steps without convergence, and CalcOptionVolatility passes that
            // value straight back to its caller.
            return 0;
        }

        #endregion
    }
}
