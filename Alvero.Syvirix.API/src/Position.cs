using System;
using System.IO;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// One position record for a principal and instrument, read from a history file, with width
    /// differences for GardeVex.
    /// </summary>
    public class Position : SyvirixInstrument, IMessage, IOrderMessage
    {
        [FieldTransient]
        private SyvirixMessageNumber messagenumber;
        private int positionsequence;
        private string clearingmember;
        private string member;
        private string dealer;
        private string principal;
        /// <summary>
        /// Read does not touch InstrumentSequence, DateSequence, StrikeSequence or CallPut. They
        /// change only through their setters, as Positions.Clone does.
        /// </summary>
        private int instrumentsequence;
        private int datesequence;
        private int strikesequence;
        private char callput;
        /// <summary>
        /// Start, bought, sold and close are doubles taken directly from the record, and Positions
        /// adds them up across records.
        /// </summary>
        private double startposition;
        private double bought;
        private double sold;
        private double closeposition;
        private int physicalposition;
        private int physicaldeliveries;
        /// <summary>
        /// Kept as the raw 2-byte value from the record. PositionDate converts it each time it is
        /// read or set.
        /// </summary>
        private short positiondate;
        private string safexsymbol;
        private int physicalBuys;
        private int physicalSells;

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return this.messagenumber;
            }
            set
            {
                this.messagenumber = value;
            }
        }

        public Position()
        {
            // Presets MessageNumber to RequestDataDownload, as Order does.
            this.messagenumber = SyvirixMessageNumber.RequestDataDownload;
        }

        public int PositionSequence
        {
            get
            {
                return this.positionsequence;
            }
            set
            {
                this.positionsequence = value;
            }
        }

        public string ClearingMember
        {
            get
            {
                return this.clearingmember;
            }
            set
            {
                this.clearingmember = value;
            }
        }

        public string Member
        {
            get
            {
                return this.member;
            }
            set
            {
                this.member = value;
            }
        }

        public string Dealer
        {
            get
            {
                return this.dealer;
            }
            set
            {
                this.dealer = value;
            }
        }

        public string Principal
        {
            get
            {
                return this.principal;
            }
            set
            {
                this.principal = value;
            }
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

        public int DateSequence
        {
            get
            {
                return this.datesequence;
            }
            set
            {
                this.datesequence = value;
            }
        }

        public int StrikeSequence
        {
            get
            {
                return this.strikesequence;
            }
            set
            {
                this.strikesequence = value;
            }
        }

        public char CallPut
        {
            get
            {
                return this.callput;
            }
            set
            {
                this.callput = value;
            }
        }

        public double StartPosition
        {
            get
            {
                return this.startposition;
            }
            set
            {
                this.startposition = value;
            }
        }

        public double Bought
        {
            get
            {
                return this.bought;
            }
            set
            {
                this.bought = value;
            }
        }

        public double Sold
        {
            get
            {
                return this.sold;
            }
            set
            {
                this.sold = value;
            }
        }

        public double ClosePosition
        {
            get
            {
                return this.closeposition;
            }
            set
            {
                this.closeposition = value;
            }
        }

        public int PhysicalPosition
        {
            get
            {
                return this.physicalposition;
            }
            set
            {
                this.physicalposition = value;
            }
        }

        public int PhysicalDeliveries
        {
            get
            {
                return this.physicaldeliveries;
            }
            set
            {
                this.physicaldeliveries = value;
            }
        }

        public DateTime PositionDate
        {
            get
            {
                return Helper.GetDate(this.positiondate);
            }
            set
            {
                this.positiondate = Helper.ToDOSDate(value);
            }
        }

        public string SyvirixSymbol
        {
            get
            {
                return this.safexsymbol;
            }
            set
            {
                this.safexsymbol = value;
            }
        }

        #region IOrderMessage Members

        public int PhysicalBuys
        {
            get
            {
                return physicalBuys;
            }
            set
            {
                physicalBuys = value;
            }
        }

        public int PhysicalSells
        {
            get
            {
                return physicalSells;
            }
            set
            {
                physicalSells = value;
            }
        }
	
        #endregion

        #region IMessage Members

        /// <summary>
        /// Consumes one record: a 4-byte sequence, five strings of widths 6, 6, 4, 8 and 20, four
        /// 8-byte doubles, then 120 skipped bytes. The rest depends on the exchange. GardeVex uses
        /// 8 + 8 + 2 = 18 bytes and the others 4 + 4 + 2 + 4 + 4 = 18 bytes, so both layouts end
        /// after the same number of bytes.
        /// </summary>
        public void Read(BinaryReader br)
        {
            this.positionsequence = br.ReadInt32();
            this.clearingmember = Helper.ReadString(br, 6);
            this.member = Helper.ReadString(br, 6);
            this.dealer = Helper.ReadString(br, 4);
            this.principal = Helper.ReadString(br, 8);
            this.safexsymbol = Helper.ReadString(br, 20);
            this.startposition = br.ReadDouble();
            this.bought = br.ReadDouble();
            this.sold = br.ReadDouble();
            this.closeposition = br.ReadDouble();
            // These 120 bytes are skipped without being stored in any field.
            br.ReadBytes(120);
            // GardeVex sends the physical fields as 64-bit values; they are cast to int, so values
            // outside the int range are lost.
            if (Helper.Exchange == OrionExchange.GardeVex)
            {
                this.physicalposition = (int)br.ReadInt64();
                this.physicaldeliveries = (int)br.ReadInt64();
            }
            else
            {
                this.physicalposition = br.ReadInt32();
                this.physicaldeliveries = br.ReadInt32();
            }
            // The date comes as a signed 16-bit value and is stored without conversion.
            this.positiondate = br.ReadInt16();
            // Only the non-GardeVex layout carries physical buy and sell counts; for GardeVex they
            // stay 0.
            if (Helper.Exchange != OrionExchange.GardeVex)
            {
                physicalBuys = br.ReadInt32();
                physicalSells = br.ReadInt32();
            }
            // Unlike Order.Read, the lookup runs even for an empty symbol. Inside Positions.Read,
            // any exception it raises is caught and the record dropped.
            SyvirixInstrument si = Helper.GetSyvirixInstrument(this.SyvirixSymbol);
            this.InstrumentClass = si.InstrumentClass;
            this.InstrumentType = si.InstrumentType;
            this.Symbol = si.Symbol;
            this.SyvirixName = si.SyvirixName;
        }

        /// <summary>
        /// Strings go out in BinaryWriter's length-prefixed format rather than Helper's fixed
        /// widths. The physical fields and counts are left out, and Symbol and SyvirixName are
        /// appended at the end, so this output does not match the layout Read expects. A null
        /// string field makes BinaryWriter.Write throw ArgumentNullException.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(this.positionsequence);
            bw.Write(this.clearingmember);
            bw.Write(this.member);
            bw.Write(this.dealer);
            bw.Write(this.principal);
            bw.Write(this.safexsymbol);
            bw.Write(this.startposition);
            bw.Write(this.bought);
            bw.Write(this.sold);
            bw.Write(this.closeposition);
            // positiondate goes out as its raw 2-byte short.
            bw.Write(positiondate);
            bw.Write(Symbol);
            bw.Write(SyvirixName);
        }
	
        #endregion

        /// <summary>
        /// Example: principal P1, symbol S1, close 12.5 and dealer D1 give "P1 : S1 : 12.5 : D1".
        /// The number is formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            return this.Principal + " : " + this.SyvirixSymbol + " : " + this.ClosePosition.ToString() + " : " + this.Dealer;
        }
    }
}
