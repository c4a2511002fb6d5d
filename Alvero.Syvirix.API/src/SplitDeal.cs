/*
 * Carries the fields of a deal split and serialises them through Write. Helper.Exchange at write
 * time chooses the layout, which changes the width of the quantity and of the reference fields and
 * whether AdditionalReference is sent. The exchange must therefore be set first. The constructor
 * presets MessageNumber to SplitDeal, and it is not among the written bytes.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    /// <summary>
    /// An outgoing request to split a deal; it only writes, and its layout changes for GardeVex.
    /// </summary>
    public class SplitDeal : IMessage, IIncomingMessage
    {
        private SyvirixMessageNumber messagenumber;
        private int sequencenumber;
        private int quantity;
        private string principal;
        private string dealer;
        private double price;
        private string subaccount;
        private string userreference;
        private string safexsymbol;
        /// <summary>
        /// Sent only in the non-GardeVex layout.
        /// </summary>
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

        public SplitDeal()
        {
            this.messagenumber = SyvirixMessageNumber.SplitDeal;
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

        public int Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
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

        public string UserReference
        {
            get
            {
                return this.userreference;
            }
            set
            {
                this.userreference = value;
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

        #region IMessage Members

        /// <summary>
        /// Nothing is read, so fields come only from the setters.
        /// </summary>
        public void Read(BinaryReader br)
        {
        }

        /// <summary>
        /// Non-GardeVex layout: 4 + 4 bytes, widths 8 and 4, an 8-byte price, width 6, then
        /// reference 10, symbol 20 and additional reference 10. GardeVex layout: 4 + 8 bytes, the
        /// same middle part, then reference 25 and symbol 20. In both layouts the symbol follows
        /// the user reference, so changing that width shifts it.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            // Written as a 4-byte int, and every field after it follows in this fixed order.
            bw.Write(this.sequencenumber);
            // GardeVex takes the quantity as 8 bytes, the other exchanges as 4.
            if (Helper.Exchange == OrionExchange.GardeVex)
            {
                // Widening to long keeps value and sign, so -5 goes out as the 8-byte value -5.
                bw.Write((long)this.quantity);
            }
            else
            {
                bw.Write(this.quantity);
            }
            // Principal, dealer and subaccount get widths 8, 4 and 6, with the 8-byte price
            // between dealer and subaccount.
            Helper.WriteString(bw, this.principal, 8);
            Helper.WriteString(bw, this.dealer, 4);
            bw.Write(this.price);
            Helper.WriteString(bw, this.subaccount, 6);
            // For GardeVex the user reference widens to 25 characters and the additional reference
            // is not sent; the symbol keeps 20 in both layouts.
            if (Helper.Exchange != OrionExchange.GardeVex)
            {
                Helper.WriteString(bw, this.userreference, 10);
                Helper.WriteString(bw, this.safexsymbol, 20);
                Helper.WriteString(bw, this.additionalReference, 10);
            }
            else
            {
                Helper.WriteString(bw, this.userreference, 25);
                Helper.WriteString(bw, this.safexsymbol, 20);
            }
        }

	
        #endregion
    }
}
