/*
 * Parses one strike record: two sequence numbers, a price, the expiry as a raw short, a delta flag
 * and the CallPut char, then skips 16 bytes. Strikes calls Read in a loop over a stream.
 * MessageNumber is kept in a byte and cast to and from the enum. Write emits nothing.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
    public class Strike: IMessage
    {
        [FieldTransient]
        private byte messagenumber;
        private int strikesequence;
        private int expirysequence;
        private double strikeprice;
        private short strikeexpiry;
        private bool isdelta;
        private char callput;
        private double upperbound;
        private double lowerbound;

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                // Any byte value casts to SyvirixMessageNumber, even one with no named member.
                return (SyvirixMessageNumber)this.messagenumber;
            }
            set
            {
                // Narrows to byte; in C#'s default unchecked context, an enum value above 255
                // keeps only its low 8 bits.
                this.messagenumber = (byte)value;
            }
        }

        public Strike()
        {
            // Assigns through the property, so the byte conversion applies.
            this.MessageNumber = SyvirixMessageNumber.RequestDataDownload;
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

        public int ExpirySequence
        {
            get
            {
                return this.expirysequence;
            }
            set
            {
                this.expirysequence = value;
            }
        }

        public double StrikePrice
        {
            get
            {
                return this.strikeprice;
            }
            set
            {
                this.strikeprice = value;
            }
        }

        public DateTime StrikeExpiry
        {
            get
            {
                return Helper.GetDate(this.strikeexpiry);
            }
            set
            {
                this.strikeexpiry = Helper.ToDOSDate(value);
            }
        }

        public bool IsDelta
        {
            get
            {
                return this.isdelta;
            }
            set
            {
                this.isdelta = value;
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

        public double UpperBound
        {
            get
            {
                return this.upperbound;
            }
            set
            {
                this.upperbound = value;
            }
        }

        public double LowerBound
        {
            get
            {
                return this.lowerbound;
            }
            set
            {
                this.lowerbound = value;
            }
        }

        #region IMessage Members

        /// <summary>
        /// Consumes 4 + 4 + 8 + 2 + 1 bytes, then the CallPut char by the reader's encoding, then
        /// 16 more. UpperBound and LowerBound are not set here and keep their previous values,
        /// which are 0 on a new Strike.
        /// </summary>
        public void Read(BinaryReader br)
        {
            this.strikesequence = br.ReadInt32();
            this.expirysequence = br.ReadInt32();
            this.strikeprice = br.ReadDouble();
            this.strikeexpiry = br.ReadInt16();
            this.isdelta = br.ReadBoolean();
            this.callput = br.ReadChar();
            // These 16 bytes are discarded so the next record starts aligned.
            br.ReadBytes(16);
        }

        public void Write(BinaryWriter bw)
        {
        }
	
        #endregion
    }
}
