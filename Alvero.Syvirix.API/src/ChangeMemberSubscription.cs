/*
 * Holds one change to a member's subscription and serialises it for sending. Callers fill the
 * properties, then Write emits them in a fixed order: sequence number, then member and dealer
 * through Helper.WriteString with widths 6 and 4, then the subscribing message number and the
 * three flags. Read consumes nothing from the reader, so a received stream is not parsed into this
 * type. The constructor presets MessageNumber to ChangeMemberSubscritpion, and callers can
 * overwrite it through the property.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class ChangeMemberSubscription: IMessage
    {
        /// <summary>
        /// Not among the bytes Write emits.
        /// </summary>
        private SyvirixMessageNumber messagenumber;
        private int sequencenumber;
        private string member;
        private string dealer;
        private int subscribingmessagenumber;
        private bool issubscribing;
        private bool isallowedtochange;
        private bool effectivegroup;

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

        public ChangeMemberSubscription()
        {
            this.messagenumber = SyvirixMessageNumber.ChangeMemberSubscritpion;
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

        public int SubscribingMessageNumber
        {
            get
            {
                return this.subscribingmessagenumber;
            }
            set
            {
                this.subscribingmessagenumber = value;
            }
        }

        public bool IsSubscribing
        {
            get
            {
                return this.issubscribing;
            }
            set
            {
                this.issubscribing = value;
            }
        }

        public bool IsAllowedToChange
        {
            get
            {
                return this.isallowedtochange;
            }
            set
            {
                this.isallowedtochange = value;
            }
        }

        public bool EffectiveGroup
        {
            get
            {
                return this.effectivegroup;
            }
            set
            {
                this.effectivegroup = value;
            }
        }

        #region IMessage Members

        /// <summary>
        /// Empty, so no field is filled from a reader.
        /// </summary>
        public void Read(BinaryReader br)
        {
        }

        /// <summary>
        /// The order of these writes is the wire layout, and moving a line shifts every later
        /// field. Ints take 4 bytes and each bool one byte, so after the two strings come 4 + 1 + 1
        /// + 1 = 7 bytes.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(this.sequencenumber);
            Helper.WriteString(bw, this.member, 6);
            Helper.WriteString(bw, this.dealer, 4);
            bw.Write(this.subscribingmessagenumber);
            bw.Write(this.issubscribing);
            bw.Write(this.isallowedtochange);
            bw.Write(this.effectivegroup);
        }
	
        #endregion
    }
}
