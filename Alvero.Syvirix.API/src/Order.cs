/*
 * Parses one order record from a binary download into fields, then fills the inherited
 * SyvirixInstrument properties from a symbol lookup. Read walks the record strictly in order and
 * skips unused byte runs. It switches the reference-code width and the trailing layout on
 * Helper.Exchange, so the exchange must be set before parsing and must match the data. OrderTime
 * turns the four raw time bytes into today's date with that time, or uses the current clock when
 * nothing was read. Write emits nothing, so fields come only from Read or the setters, and Orders
 * drives Read repeatedly over a whole stream.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
    public class Order : SyvirixInstrument, IMessage, IOrderMessage
    {
        [FieldTransient]
        private SyvirixMessageNumber messagenumber;
        private int sequencenumber;
        /// <summary>
        /// Raw time bytes from Read, used as hour, minute, second and millisecond in index order.
        /// Null until Read runs.
        /// </summary>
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
        private string pelnetixAccountNumber;
        private DateTime holdOverDate;
        private string additionalReference;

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

        /// <summary>
        /// Presets MessageNumber to RequestDataDownload, and Read does not change it.
        /// </summary>
        public Order()
        {
            this.messagenumber = SyvirixMessageNumber.RequestDataDownload;
        }

        public int SequenceNumber
        {
            get
            {
                return this.sequencenumber;
            }
            set
            {
                this.sequencenumber = value;
            }
        }

        /// <summary>
        /// The date part is always today's, never a date from the record. Example: bytes {14, 30,
        /// 5, 120} give today at 14:30:05.120. The DateTime constructor throws
        /// ArgumentOutOfRangeException if a byte is out of range, such as an hour above 23.
        /// </summary>
        public DateTime OrderTime
        {
            get
            {
                if (this.ordertime == null)
                {
                    // Fallback when no bytes were read: the clock parts are stored millisecond
                    // first, so t[3] is the hour and the constructor below takes them in reverse.
                    byte[] t = new byte[4];
                    t[0] = (byte)DateTime.Now.Millisecond;
                    t[1] = (byte)DateTime.Now.Second;
                    t[2] = (byte)DateTime.Now.Minute;
                    t[3] = (byte)DateTime.Now.Hour;

                    return new DateTime(DateTime.Today.Year, DateTime.Today.Month,  DateTime.Today.Day, t[3], t[2], t[1], t[0]);
                }
                else
                    return new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, this.ordertime[0], this.ordertime[1], this.ordertime[2], this.ordertime[3]);
            }
        }

        public string UserCode
        {
            get
            {
                return this.usercode;
            }
            set
            {
                this.usercode = value;
            }
        }

        public string UserDealer
        {
            get
            {
                return this.userdealer;
            }
            set
            {
                this.userdealer = value;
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

        public char BuySell
        {
            get
            {
                return this.buysell;
            }
            set
            {
                this.buysell = value;
            }
        }

        public char State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
            }
        }

        public int Qty
        {
            get
            {
                return this.qty;
            }
            set
            {
                this.qty = value;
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

        public double Price
        {
            get
            {
                return this.price;
            }
            set
            {
                this.price = value;
            }
        }

        public string ReferenceCode
        {
            get
            {
                return this.referencecode;
            }
            set
            {
                this.referencecode = value;
            }
        }

        public short SuffixCode
        {
            get
            {
                return this.suffixcode;
            }
            set
            {
                this.suffixcode = value;
            }
        }

        public string ProfitCentre
        {
            get
            {
                return this.profitcentre;
            }
            set
            {
                this.profitcentre = value;
            }
        }

        public string SubAccount
        {
            get
            {
                return this.subaccount;
            }
            set
            {
                this.subaccount = value;
            }
        }

        public char PrincipleAgency
        {
            get
            {
                return this.principleagency;
            }
            set
            {
                this.principleagency = value;
            }
        }

        public string Gash
        {
            get
            {
                return this.gash;
            }
            set
            {
                this.gash = value;
            }
        }

        #region IOrderMessage Members

        public string PELNETIXAccountNumber
        {
            get
            {
                return pelnetixAccountNumber;
            }
            set
            {
                pelnetixAccountNumber = value;
            }
        }

        public DateTime HoldOverDate
        {
            get
            {
                return holdOverDate;
            }
            set
            {
                holdOverDate = value;
            }
        }

        public string AdditionalReference
        {
            get
            {
                return additionalReference;
            }
            set
            {
                additionalReference = value;
            }
        }
	
        #endregion

        #region IMessage Members

        /// <summary>
        /// Each call consumes exactly one record and leaves the stream at the start of the next,
        /// which lets Orders loop until the stream ends; a width change here misaligns every
        /// following record. Strings go through Helper.ReadString with the given widths. ReadChar
        /// decodes one character with the reader's encoding, so the bytes it takes depend on that
        /// encoding.
        /// </summary>
        public void Read(BinaryReader br)
        {
            this.sequencenumber = br.ReadInt32();
            // Eight bytes between the sequence number and the time are read and discarded to keep
            // alignment.
            br.ReadBytes(8);
            // These four bytes are kept as they are and interpreted only by OrderTime.
            this.ordertime = br.ReadBytes(4);
            this.usercode = Helper.ReadString(br, 6);
            this.userdealer = Helper.ReadString(br, 4);
            this.clearingmember = Helper.ReadString(br, 6);
            this.member = Helper.ReadString(br, 6);
            this.dealer = Helper.ReadString(br, 4);
            this.principal = Helper.ReadString(br, 8);
            this.buysell = br.ReadChar();
            this.state = br.ReadChar();
            // A NUL state is replaced by 'D', so State is never '\0' after Read.
            if (this.state == '\0')
            {
                this.state = 'D';
            }
            this.qty = br.ReadInt32();
            this.safexsymbol = Helper.ReadString(br, 20);
            this.price = br.ReadDouble();
            // GardeVex uses a 25 character reference code, the other exchanges 10.
            if (Helper.Exchange != OrionExchange.GardeVex)
            {
                this.referencecode = Helper.ReadString(br, 10);
            }
            else
            {
                this.referencecode = Helper.ReadString(br, 25);
            }
            this.suffixcode = br.ReadInt16();
            // Eight bytes after the 2-byte suffix code are skipped.
            br.ReadBytes(8);
            this.profitcentre = Helper.ReadString(br, 6);
            this.subaccount = Helper.ReadString(br, 6);
            // A 4-byte int is read and its value dropped, only to advance past it.
            br.ReadInt32();
            this.principleagency = br.ReadChar();
            // Both branches use 100 bytes after PrincipleAgency: 11 + 89 for GardeVex, 12 + 10 + 78
            // otherwise.
            if (Helper.Exchange == OrionExchange.GardeVex)
            {
                // Only GardeVex fills PELNETIXAccountNumber, and only the other layout fills
                // AdditionalReference; whichever is not read keeps its prior value.
                this.pelnetixAccountNumber = Helper.ReadString(br, 11);
                this.gash = Helper.ReadString(br, 89);

            }
            else
            {
                br.ReadBytes(12);
                this.additionalReference = Helper.ReadString(br, 10);
                this.gash = Helper.ReadString(br, 78);
            }
            // The lookup runs only for a non-empty symbol and copies four fields from the
            // instrument Helper returns. Otherwise InstrumentClass, InstrumentType, Symbol and
            // SyvirixName keep their prior values.
            if (!String.IsNullOrEmpty(this.SyvirixSymbol))
            {
                SyvirixInstrument i = Helper.GetSyvirixInstrument(this.SyvirixSymbol);
                this.InstrumentClass = i.InstrumentClass;
                this.InstrumentType = i.InstrumentType;
                this.Symbol = i.Symbol;
                this.SyvirixName = i.SyvirixName;
            }
        }

        /// <summary>
        /// Writes nothing, so an Order cannot be serialised through this method.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
        }
	
        #endregion
    }
}
