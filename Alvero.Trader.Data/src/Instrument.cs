using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;


namespace Alvero.Trader.Data
{
    /// <summary>
    /// Tradable instrument (stock, future, option or multi-leg combination). Write and Read use a
    /// fixed field order, so any new field has to be added at the same position in both.
    /// </summary>
    public class Instrument : Entity, IComparable<Instrument>
    {

        #region translation properties

        private string symbol;
        /// <summary>
        /// This is the symbol of the instrument
        /// </summary>
        public string Symbol { get { return symbol; } set { symbol = value; } }



        /// <summary>
        /// Enum-backed properties keep a raw int in a field. Write emits that int as is, so
        /// changing the numbering of AssetClass, AssetSubClass or OptionType changes what a stored
        /// value means when read back.
        /// </summary>
        protected int assetClass;

        /// <summary>
        /// This gives the AssetClass of the instrument
        /// </summary>
        public AssetClass AssetClass
        { get => (AssetClass)assetClass; set => assetClass = (int)value; }

        protected int assetSubClass;

        /// <summary>
        /// This describes the AssetSubClass of the instrument
        /// e.g. Equity, EquityOption, Forward, Index, Bond, ContractForDifference, Future, FutureOption, or Option
        /// </summary>
        public AssetSubClass AssetSubClass
        { get => (AssetSubClass)assetSubClass; set => assetSubClass = (int)value; }

        protected int optionType;
        /// <summary>
        /// The OptionType of this instrument
        /// - Either Put or Call
        /// </summary>
        public OptionType OptionType {
            get => (OptionType)(int)optionType;
            set => optionType = (int)value; }

        protected String currency;
        /// <summary>
        /// The Currency for this Instrument
        /// e.g. ZAR, USD, EUR
        /// </summary>
        public string Currency { get => currency; set => currency = value; }
  

        protected DateTime expiryDate;
        public DateTime ExpiryDate { get { return expiryDate; } set { expiryDate = value; } }

       


        protected string name;
        /// <summary>
        /// the name of the instrument on the exchange 
        /// </summary>
        public string Name { get { return name;   } set { name = value; } }


        

        private string description;
        /// <summary>
        /// the description of the isntrument
        /// </summary>
        public string Description { get { return description;  } set { description = value; } }
        

        protected double strikePrice;
        /// <summary>
        /// the strike price for this instrument
        /// </summary>
        public double StrikePrice { get { return strikePrice;  } set { strikePrice = value; } }
        

        protected string companyName;
        /// <summary>
        /// For Equity Instruments (single stock futures / forwards) 
        /// this is their matching company name e.g. HWANGE
        /// </summary>
        public string CompanyName { get { return companyName;   } set { companyName = value; } }
        

        protected double contractSize;
        /// <summary>
        /// This is the contract size, for many this is one and the is the default,
        /// for some (e.g. SOYF) it will be higher, this is used when generating trades and also
        /// affects the margin and pnl calculation

        /// </summary>
        public double ContractSize { get { return contractSize;  } set { contractSize = value; } }
        

        protected double margin;
        /// <summary>
        /// The margin for this instrument (per contract)
        /// </summary>
        public double Margin { get { return margin;  } set { margin = value; } }
        
        protected string sectorCode;
        /// <summary>
        /// This is the reference to the Sector
        /// </summary>
        public string SectorCode { get { return sectorCode;  } set { sectorCode = value; } }
        



        private global::Alvero.Trader.Data.Sector sector;
        /// <summary>
        /// The Sector object referenced by above SectorCode
        /// </summary>
        public global::Alvero.Trader.Data.Sector Sector { get { return sector; } set { sector = value; } }





        protected double tickSize;
        /// <summary>
        /// This is the minimum increment by which price movements must occur

        /// </summary>
        public double TickSize { get { return tickSize;  } set { tickSize = value; } }
        

        protected double tickValue;
        public double TickValue { get { return tickValue;  } set { tickValue = value; } }
        

        private string displayFormat;
        public string DisplayFormat { get { return displayFormat;  } set { displayFormat = value; } }
        

        private byte decimalPlaces;
        public byte DecimalPlaces { get { return decimalPlaces; } set { decimalPlaces = value; } }
        

        private int id;
        /// <summary>
        ///  the unique ID for this instrument - allows us to identify instrument more reliably over say, simply the symbol
        ///  as the symbol can change on the exchange over time
        /// </summary>
        public int Id { get { return id; } set { id = value; } }
        

        /// <summary>
        /// Write serializes the underlying in full, nested after this instrument's own fields.
        /// </summary>
        private Instrument underlying;
        /// <summary>
        /// This is the underlying instrument that the derivative is based on - for e.g. A future for the ALSI -> the ALSI instrument
        /// </summary>
        public Instrument Underlying { get { return underlying;  } set { underlying = value; } }
        

        /// <summary>
        /// Write emits a true flag and the count for a non-null list, even an empty one. A null
        /// list is written as a single false flag.
        /// </summary>
        private List<Leg> legs;
        /// <summary>
        /// IF this is not null, then it means that this is a compund instrument, it consists of a number of instruments and there ratios, basically
        /// a multi-leg order
        /// </summary>
        public List<Leg> Legs { get { return legs;  } set { legs = value; } }
        

        private object tag;
        /// <summary>
        ///  A generic tag that can be used for any purpose
        /// </summary>
        public object Tag { get { return tag;  } set { tag = value; } }

        private byte executionProviderID;
        /// <summary>
        /// this is a switch to some execution provider
        /// allows you to have symbols with same name, but route orders for them to different execution providers
        /// </summary>
        public byte DefaultExecutionProviderID { get { return executionProviderID;  } set { executionProviderID = value; } }

        /// <summary>
        /// This gets the string name for the exchange for this instrument
        /// </summary>
        public String ExchangeName
        {
            get
            {
                // Any Exchange value not listed here maps to "Other".
                switch (Exchange)
                {
                    case Exchange.ALMELIO:
                        return "ALMELIO";
                    case Exchange.SyvirixAgricultural:
                        return "Syvirix Agri";
                    case Exchange.SyvirixEquityDerivatives:
                        return "Syvirix ED";
                    case Exchange.GardeVexCurrencies:
                        return "GardeVex";
                    case Exchange.RSAUnitTrusts:
                        return "RSA Unit Trusts";
                    default:
                        return "Other";
                }
            }
        }


        /// <summary>
        /// get the sectors name
        /// </summary>
        public String SectorName
        {
            get
            {
                try
                {
                    // Without a Sector the raw SectorCode is returned, which may be null.
                    if (Sector != null)
                    {
                        if (AssetClass == AssetClass.Future || AssetClass == AssetClass.CommodityFuture)
                        {
                            // For a future such as "ABC-NEAR" this yields "ABC", the text before
                            // the first dash.
                            if (Symbol.Contains("-NEAR"))
                            {
                                String[] words = Symbol.Split(new char[] { '-' });
                                return words[0];
                            }
                            else
                            {
                                // Otherwise the second space-separated word is used. A symbol with
                                // no space makes words[1] throw, and so does a null Symbol; both
                                // land in the catch below.
                                String[] words = Symbol.Split(new char[] { ' ' });
                                return words[1];
                            }
                        }
                        return Sector.Name;
                    }
                    else
                        return SectorCode;
                }
                catch (Exception err)
                {

                    // Sector is known to be non-null here because every exception above is raised
                    // inside the Sector != null branch.
                    return Sector.Name;
                }
            }
        }

        #endregion
        /// <summary>
        /// Returns the name of the instrument
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        private byte marketDataProviderID;
        public byte DefaultMarketDataProviderID { get { return marketDataProviderID; } set { marketDataProviderID = value; } }


        /// <summary>
        ///  Serializes the Instrument Object into Binary
        /// </summary>
        public void Write(System.IO.BinaryWriter bw)
        {


            // Write replaces null or empty strings in the fields themselves before writing them:
            // companyName, description and name become "", currency becomes "ZAR" and sectorCode
            // becomes "NONE". Calling Write therefore changes the object. Symbol gets no default,
            // and BinaryWriter.Write(string) throws on null.
            bw.Write(assetClass);
            bw.Write(assetSubClass);
            if (companyName == null)
            {
                companyName = "";
            }
            bw.Write(companyName);
            bw.Write(contractSize);
            if (string.IsNullOrEmpty(currency))
            {
                currency = "ZAR";
            }
            bw.Write(currency);
            bw.Write(decimalPlaces);
            if (description == null)
            {
                description = "";
            }
            bw.Write(description);
            if (string.IsNullOrEmpty(displayFormat))
            {
                displayFormat = "";
            }
            bw.Write(displayFormat);
            // Exchange is written as an int and expiryDate as its Ticks (Int64), which matches
            // ReadInt32 and ReadInt64 in Read.
            bw.Write((int)Exchange);
            bw.Write(expiryDate.Ticks);
            bw.Write(id);
            bw.Write(margin);
            if (name == null)
            {
                name = "";
            }
            bw.Write(name);
            bw.Write(optionType);

            if (string.IsNullOrEmpty(sectorCode)) sectorCode = "NONE";
            bw.Write(sectorCode);
            bw.Write(strikePrice);
            bw.Write(symbol);
            bw.Write(tickSize);
            bw.Write(tickValue);
            if (underlying != null)
            {
                bw.Write(true);
                underlying.Write(bw);//write the corresponding instrument out
            }
            else
            {
                bw.Write(false);
            }

            if (legs != null)
            {//there are legs
                bw.Write(true);
                bw.Write(legs.Count);
                for (int i = 0; i < legs.Count; i++)
                {
                    Leg leg = legs[i];

                    // Side is narrowed to byte and then widened, so exactly four bytes (an Int32)
                    // are written per side.
                    bw.Write((int)(byte)leg.Side);
                    bw.Write(leg.RatioQty);
                    // Each leg's instrument is written recursively with its own underlying and
                    // legs, so the format nests to any depth.
                    leg.Instrument.Write(bw);
                }
            }
            else
            {
                bw.Write(false);
            }
        }

        /// <summary>
        /// De-serializes the Binary stream into the Instrument Object
        /// </summary>
        public void Read(System.IO.BinaryReader br)
        {
            // The field order here has to match Write exactly, because BinaryReader has no field
            // markers. A mismatch shifts every later value.
            assetClass = br.ReadInt32();
            assetSubClass = br.ReadInt32();
            companyName = br.ReadString();
            contractSize = br.ReadDouble();
            currency = br.ReadString();
            decimalPlaces = br.ReadByte();
            description = br.ReadString();
            displayFormat = br.ReadString();
            Exchange = (Exchange)br.ReadInt32();
            expiryDate = new DateTime(br.ReadInt64());
            id = br.ReadInt32();
            margin = br.ReadDouble();
            name = br.ReadString();
            optionType = br.ReadInt32();

            sectorCode = br.ReadString();

            strikePrice = br.ReadDouble();

            symbol = br.ReadString();

            tickSize = br.ReadDouble();

            tickValue = br.ReadDouble();

            if (br.ReadBoolean())//underlying flag
            {
                underlying = new Instrument();
                underlying.Read(br);
            }
            else
            {
                underlying = null;
            }

            if (br.ReadBoolean())//legs flag
            {
                legs = new List<Leg>();
                int count = br.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    Leg leg = new Leg();
                    leg.Side = (Side)br.ReadInt32();
                    leg.RatioQty = br.ReadDouble();
                    leg.Instrument = new Instrument();
                    leg.Instrument.Read(br);
                    legs.Add(leg);
                }
            }

        }



        /// <summary>
        /// Only the scalar fields listed here are copied. Underlying, Legs, Sector, Tag, the
        /// provider IDs and any Entity state other than Exchange stay at their defaults on the
        /// copy.
        /// </summary>
        public Instrument Clone()
        {
            Instrument inst = new Instrument();

            inst.assetClass = assetClass;
            inst.assetSubClass = assetSubClass;
            inst.companyName = companyName;
            inst.contractSize = contractSize;
            inst.currency = currency;
            inst.decimalPlaces = decimalPlaces;
            inst.description = description;
            inst.displayFormat = displayFormat;
            inst.Exchange = Exchange;
            inst.expiryDate = expiryDate;
            inst.id = id;
            inst.margin = margin;
            inst.name = name;
            inst.optionType = optionType;
            inst.sectorCode = sectorCode;
            inst.strikePrice = strikePrice;
            inst.symbol = symbol;
            inst.tickSize = tickSize;
            inst.tickValue = tickValue;


            return inst;


        }

        /// <summary>
        /// Orders by SectorName, then by Symbol, both compared case-insensitively with the current
        /// culture. A null other compares as equal (0).
        /// </summary>
        public int CompareTo(Instrument other)
        {
            int result = 0;

            if (other != null)
            {
                // SectorName is computed on every comparison, so sorting futures splits their
                // symbols again each time.
                result = new CaseInsensitiveComparer().Compare(this.SectorName, other.SectorName);
            }

            if (result == 0)
            {
                if (other != null)
                    return new CaseInsensitiveComparer().Compare(this.Symbol, other.Symbol);
            }
            return result;
        }
    }
}
