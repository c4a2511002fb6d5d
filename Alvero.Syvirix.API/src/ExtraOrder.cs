/*
 * Builds an order message for sending: callers set symbol, side, price, quantity, the
 * PrincipleAgency char and the references, then Write serialises them. Unlike the other message
 * types, the constructor sets no MessageNumber, so it holds the enum's default until a caller
 * assigns it. Read does nothing. The byte layout depends on Helper.Exchange at the moment Write
 * runs, so the exchange must be set before writing.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
    public class ExtraOrder : IMessage
    {
        private SyvirixMessageNumber messagenumber;
        private string safexsymbol;
        private char buysell;
        private double price;
        private int quantity;
        private char principleagency;
        private string userreference;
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

        public ExtraOrder()
        {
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
        /// Fixed part: symbol at width 20, the BuySell char, an 8-byte price, a 4-byte quantity, 4
        /// zero bytes, then the PrincipleAgency char. Each char takes as many bytes as the writer's
        /// encoding needs for it.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            Helper.WriteString(bw, this.safexsymbol, 20);
            bw.Write(this.buysell);
            bw.Write(this.price);
            bw.Write(this.quantity);
            // A zero int fills a 4-byte slot between quantity and PrincipleAgency, and dropping it
            // would shift every later field.
            int dummy = 0;
            bw.Write(dummy);
            bw.Write(this.principleagency);
            // For GardeVex the user reference is 25 characters and no additional reference is sent.
            if (Helper.Exchange != OrionExchange.GardeVex)
            {
                Helper.WriteString(bw, this.userreference, 10);
                Helper.WriteString(bw, this.additionalReference, 10);
            }
            else
            {
                Helper.WriteString(bw, this.userreference, 25);
            }
        }

        /// <summary>
        /// Leaves every field untouched.
        /// </summary>
        public void Read(BinaryReader br)
        {
        }
	
        #endregion
    }
}
