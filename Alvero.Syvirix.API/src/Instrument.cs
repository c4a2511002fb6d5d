/*
 * Holds one instrument record decoded from a fixed-layout binary stream and exposes each field
 * through a property. Read takes the fields in stream order, not declaration order, skips blocks
 * of bytes it does not keep, and picks the description width from Helper.Exchange. Some fields are
 * stored in compact form and converted by their properties: the message number and instrument type
 * as bytes, the issue date as a 16-bit value. The coupon fields, the two date lists and several
 * trading flags are never assigned by Read and change only through their setters.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// Implements IMessage. The constructor presets MessageNumber to File, and Read fills the
    /// remaining fields from a BinaryReader positioned at the start of an instrument record.
    /// </summary>
    public class Instrument : IMessage
    {
        /// <summary>
        /// Stored as a byte. MessageNumber casts it to and from SyvirixMessageNumber in both
        /// directions.
        /// </summary>
        [FieldTransient]
        private byte messagenumber;
        private int instrumentsequence;
        private int type;
        private int group;
        private int futurefee;
        private int optionfee;
        private int deliveryfee;
        private byte marketnumber;
        private byte marketshardnumber;
        private string name;
        private string isincode;
        private string description;
        private bool onscreen;
        /// <summary>
        /// Read never assigns couponrate, numberofcoupons, maturityvalue or the flags
        /// inflationindex through strippable. After a Read they keep zero or false unless set
        /// through their properties.
        /// </summary>
        private double couponrate;
        private short numberofcoupons;
        /// <summary>
        /// Stays null until the CouponDates getter first runs. That getter creates an empty list,
        /// so callers never see null here.
        /// </summary>
        [FieldTransient]
        private List<short> coupondates;
        [FieldTransient]
        private List<short> bookcloseddates;
        private double maturityvalue;
        /// <summary>
        /// Raw 16-bit date taken straight from the stream. IssueDate converts it with
        /// Helper.GetDate on every get.
        /// </summary>
        private short issuedate;
        private bool inflationindex;
        private bool cptraded;
        private bool partialcoupon;
        private bool strippable;
        private int underlyingsequence;
        private bool optionexerciseispercentage;
        private double optionexercisecost;
        private double groupmargin;
        private bool vat;
        private double settlement;
        private bool isPhysicallySettled;
        private string groupDescription;
        /// <summary>
        /// Byte code read from the stream straight after the name. It is exposed as the
        /// InstrumentType enum.
        /// </summary>
        private byte instrumentType;
        private string displayName;
        private bool isTop40;
        private bool isTop100;
        private bool dividendpaid;

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                // A plain numeric cast: any stored byte becomes an enum value, including one with
                // no named member.
                return (SyvirixMessageNumber) this.messagenumber;
            }
            set
            {
                this.messagenumber = (byte) value;
            }
        }

        public Instrument()
        {
            // Every new instance starts as a File message, before Read has supplied any data.
            this.MessageNumber = SyvirixMessageNumber.File;
        }

        public int InstrumentSequence
        {
            get
            {
                return this.instrumentsequence;
            }
            set
            {
                this.instrumentsequence = value;
            }
        }

        public int Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public int Group
        {
            get
            {
                return this.group;
            }
            set
            {
                this.group = value;
            }
        }

        public int FutureFee
        {
            get
            {
                return this.futurefee;
            }
            set
            {
                this.futurefee = value;
            }
        }

        public int OptionFee
        {
            get
            {
                return this.optionfee;
            }
            set
            {
                this.optionfee = value;
            }
        }

        public int DeliveryFee
        {
            get
            {
                return this.deliveryfee;
            }
            set
            {
                this.deliveryfee = value;
            }
        }

        public byte MarketNumber
        {
            get
            {
                return this.marketnumber;
            }
            set
            {
                this.marketnumber = value;
            }
        }

        public byte MarketShardNumber
        {
            get
            {
                return this.marketshardnumber;
            }
            set
            {
                this.marketshardnumber = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string ISINCode
        {
            get
            {
                return this.isincode;
            }
            set
            {
                this.isincode = value;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        public bool OnScreen
        {
            get
            {
                return this.onscreen;
            }
            set
            {
                this.onscreen = value;
            }
        }

        public double CouponRate
        {
            get
            {
                return this.couponrate;
            }
            set
            {
                this.couponrate = value;
            }
        }

        public short NumberOfCoupons
        {
            get
            {
                return this.numberofcoupons;
            }
            set
            {
                this.numberofcoupons = value;
            }
        }

        public List<short> CouponDates
        {
            get
            {
                // Lazy creation means the getter always returns a usable list. Code can add to
                // CouponDates without checking for null first.
                if (this.coupondates == null)
                {
                    this.coupondates = new List<short>();
                }
                return this.coupondates;
            }
            set
            {
                // Assigning null is allowed. The next get then replaces it with a fresh empty
                // list, and any list the caller held earlier is no longer the one stored.
                this.coupondates = value;
            }
        }

        public List<short> BookClosedDates
        {
            get
            {
                // Same lazy pattern as CouponDates: a null field is replaced by an empty list on
                // first access.
                if (this.bookcloseddates == null)
                {
                    this.bookcloseddates = new List<short>();
                }
                return this.bookcloseddates;
            }
            set
            {
                this.bookcloseddates = value;
            }
        }

        public double MaturityValue
        {
            get
            {
                return this.maturityvalue;
            }
            set
            {
                this.maturityvalue = value;
            }
        }

        public DateTime IssueDate
        {
            get
            {
                // The date is converted on each get and not cached, so repeated gets repeat the
                // conversion.
                return Helper.GetDate(this.issuedate);
            }
            set
            {
                this.issuedate = (short) Helper.ToDOSDate(value);
            }
        }

        public bool InflationIndex
        {
            get
            {
                return this.inflationindex;
            }
            set
            {
                this.inflationindex = value;
            }
        }

        public bool CpTraded
        {
            get
            {
                return this.cptraded;
            }
            set
            {
                this.cptraded = value;
            }
        }

        public bool PartialCoupon
        {
            get
            {
                return this.partialcoupon;
            }
            set
            {
                this.partialcoupon = value;
            }
        }

        public bool Strippable
        {
            get
            {
                return this.strippable;
            }
            set
            {
                this.strippable = value;
            }
        }

        public int UnderlyingSequence
        {
            get
            {
                return this.underlyingsequence;
            }
            set
            {
                this.underlyingsequence = value;
            }
        }

        public bool OptionexErciseIsPercentage
        {
            get
            {
                return this.optionexerciseispercentage;
            }
            set
            {
                this.optionexerciseispercentage = value;
            }
        }

        public double OptionExerciseCost
        {
            get
            {
                return this.optionexercisecost;
            }
            set
            {
                this.optionexercisecost = value;
            }
        }

        public double GroupMargin
        {
            get
            {
                return this.groupmargin;
            }
            set
            {
                this.groupmargin = value;
            }
        }

        public bool VAT
        {
            get
            {
                return this.vat;
            }
            set
            {
                this.vat = value;
            }
        }

        public double Settlement
        {
            get
            {
                return this.settlement;
            }
            set
            {
                this.settlement = value;
            }
        }

        public bool IsPhysicallySettled
        {
            get
            {
                return this.isPhysicallySettled;
            }
            set
            {
                this.isPhysicallySettled = value;
            }
        }

        public string GroupDescription
        {
            get
            {
                return this.groupDescription;
            }
            set
            {
                this.groupDescription = value;
            }
        }

        public InstrumentType InstrumentType
        {
            get
            {
                // Casts the raw byte set by Read. An unknown code from the stream still yields an
                // enum value rather than an error.
                return (InstrumentType) this.instrumentType;
            }
            set
            {
                this.instrumentType = (byte) value;
            }
        }

        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
            }
        }

        public bool IsTop40
        {
            get
            {
                return this.isTop40;
            }
            set
            {
                this.isTop40 = value;
            }
        }

        public bool IsTop100
        {
            get
            {
                return this.isTop100;
            }
            set
            {
                this.isTop100 = value;
            }
        }

        public bool DividendPaid
        {
            get
            {
                return this.dividendpaid;
            }
            set
            {
                this.dividendpaid = value;
            }
        }

        public bool RequiresGPAYAccount { get; set; }
        public bool AllowNegativePremuimsOnBasisTrading { get; set; }

        public override string ToString()
        {
            // Returns the description field, which is null until Read or the Description setter
            // assigns it.
            return this.description;
        }

        public bool DisableRandomAllocation { get; set; }

        /// <summary>
        /// Fields must be consumed in exactly this order and width, because the stream has no field
        /// tags. Assuming each Helper.ReadString call consumes its width argument, a record takes
        /// 278 bytes. The tally is 24 for the six ints, 2 market bytes, 5 name, 1 type, 13 ISIN, 62
        /// description, 1 on-screen flag and 68 skipped, reaching 176. Then come 2 date bytes, 3
        /// skipped, 1 dividend flag, 4 underlying, 1 flag, 8+8 doubles, 1 VAT, 8 settlement, 1
        /// flag, 60 group text and 5 trailing booleans.
        /// </summary>
        public void Read(BinaryReader br)
        {
            // The six leading 32-bit integers give the sequence, type, group and the three fees,
            // in that order.
            this.instrumentsequence = br.ReadInt32();
            this.type = br.ReadInt32();
            this.group = br.ReadInt32();
            this.futurefee = br.ReadInt32();
            this.optionfee = br.ReadInt32();
            this.deliveryfee = br.ReadInt32();
            this.marketnumber = br.ReadByte();
            this.marketshardnumber = br.ReadByte();
            this.name = Helper.ReadString(br, 5);
            // The type code sits between the name and the ISIN in the stream, unlike its place in
            // the field list.
            this.instrumentType = br.ReadByte();
            this.isincode = Helper.ReadString(br, 13);
            // Both branches take 62 bytes from the stream. The GardeVex layout holds 58 characters
            // of description followed by 4 bytes that are read and discarded, so every field after
            // the description sits at the same offset on either exchange.
            if (Helper.Exchange == OrionExchange.GardeVex)
            {
                this.description = Helper.ReadString(br, 58);
                br.ReadBytes(4);
            }
            else
            {
                this.description = Helper.ReadString(br, 62);
            }
            this.onscreen = br.ReadBoolean();
            // Discards 68 bytes between the on-screen flag and the issue date without storing
            // them.
            br.ReadBytes(68);
            this.issuedate = br.ReadInt16();
            // Three more bytes are skipped before the dividend flag. The date and the flag must
            // stay exactly 3 bytes apart.
            br.ReadBytes(3);
            this.dividendpaid = br.ReadBoolean();
            this.underlyingsequence = br.ReadInt32();
            this.optionexerciseispercentage = br.ReadBoolean();
            this.optionexercisecost = br.ReadDouble();
            this.groupmargin = br.ReadDouble();
            this.vat = br.ReadBoolean();
            this.settlement = br.ReadDouble();
            this.isPhysicallySettled = br.ReadBoolean();
            this.groupDescription = Helper.ReadString(br, 60);
            this.isTop40 = br.ReadBoolean();
            this.isTop100 = br.ReadBoolean();
            // The last three flags go into auto-properties rather than named fields. They are read
            // as the final 3 of the 5 trailing booleans.
            this.RequiresGPAYAccount = br.ReadBoolean();
            this.AllowNegativePremuimsOnBasisTrading = br.ReadBoolean();
            this.DisableRandomAllocation = br.ReadBoolean();
        }

        public void Write(BinaryWriter bw)
        {
        }
    }
}
