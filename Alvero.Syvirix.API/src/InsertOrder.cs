/*
 * Builds an order-entry message. The properties collect one order's fields, and Write serializes
 * them as a fixed-layout record followed by any extra orders, each written by its own Write. The
 * leading count byte covers the main order plus the extra ones. The width of the user reference
 * and the choice of the final field depend on Helper.Exchange, so the record length depends on
 * that setting. Read is empty, so the type is only sent.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Alvero.Syvirix.API
{
    public class InsertOrder : SyvirixInstrument, IMessage, IIncomingMessage 
    {
        private SyvirixMessageNumber messagenumber;		
        public SyvirixMessageNumber MessageNumber
        {
            get { return this.messagenumber; }
            set { this.messagenumber = value; }
        }

        public InsertOrder() { this.messagenumber = SyvirixMessageNumber.InsertOrder; }

        /// <summary>
        /// Write does not use this field; the count it sends is derived from ExtraOrders.
        /// </summary>
        private byte noofbids;
        public byte NoOfBids
        {
            get { return this.noofbids; }
            set { this.noofbids = value; }
        }

        private string safexsymbol;

        private char buysell;

        private double price;

        private int quantity;

        private int icebergquantity = 0;
        public int IcebergQuantity
        {
            get { return this.icebergquantity; }
            set { this.icebergquantity = value; }
        }

        private string principal;

        private byte type;

        private string userreference;

        private string dealer;

        private int timeout = 0;

        private string usermember;

        private int cancelflag = 0;

        /// <summary>
        /// The hold-over date is written as three separate 4-byte integers (year, month, day), not
        /// as a DateTime; all three default to 0.
        /// </summary>
        private int holdoverdateyear = 0;
        public int HoldOverDateYear
        {
            get { return this.holdoverdateyear; }
            set { this.holdoverdateyear = value; }
        }

        private int holdoverdatemonth = 0;
        public int HoldOverDateMonth
        {
            get { return this.holdoverdatemonth; }
            set { this.holdoverdatemonth = value; }
        }

        private int holdoverdateday = 0;
        public int HoldOverDateDay
        {
            get { return this.holdoverdateday; }
            set { this.holdoverdateday = value; }
        }

        private char principleagency;
        public char PrincipleAgency
        {
            get { return this.principleagency; }
            set { this.principleagency = value; }
        }

        public string SyvirixSymbol
        {
            get { return this.safexsymbol; }
            set { this.safexsymbol = value; }
        }

        public char BuySell
        {
            get { return this.buysell; }
            set { this.buysell = value; }
        }

        public double Price
        {
            get { return this.price; }
            set { this.price = value; }
        }

        public int Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }

        public string Principal
        {
            get { return this.principal; }
            set { this.principal = value; }
        }

        public OrderType Type
        {
            get { return (OrderType)this.type; }
            set { this.type = (byte)value; }
        }

        public string UserReference
        {
            get { return this.userreference; }
            set { this.userreference = value; }
        }

        public string Dealer
        {
            get { return this.dealer; }
            set { this.dealer = value; }
        }

        public int TimeOut
        {
            get { return this.timeout; }
            set { this.timeout = value; }
        }

        public string UserMember
        {
            get { return this.usermember; }
            set { this.usermember = value; }
        }

        public int CancelFlag
        {
            get { return this.cancelflag; }
            set { this.cancelflag = value; }
        }

        public string PELNETIXAccountNumber
        {
            get { return this.pelneTixAccountNumber; }
            set { this.pelneTixAccountNumber = value; }
        }

        private string pelneTixAccountNumber;

        /// <summary>
        /// Created on first access, so Write can count and iterate it even when no extra orders
        /// were added.
        /// </summary>
        private List<ExtraOrder> extraorders;
        public List<ExtraOrder> ExtraOrders
        {
            get {
                if (this.extraorders == null)
                {
                    this.extraorders = new List<ExtraOrder>();
                }
                return extraorders; 
            }
            set { extraorders = value; }
        }

        private string additionalReference;
        public string AdditionalReference { 
            get { return additionalReference; } 
            set { additionalReference = value; }
        }

        public override string ToString()
        {
			return string.Format("Insert Order to {0} {1} {2} at {3} on account {4}",
				this.BuySell, 
				this.Quantity,
				this.Symbol,
				this.Price,
				this.Principal);
		}

        /// <summary>
        /// Layout after the count byte: symbol (20), buy/sell character, 8-byte price, 4-byte
        /// quantity and 4-byte iceberg quantity, principal (8), 1-byte order type, user reference,
        /// dealer (4), 4-byte timeout, user member (6), 4-byte cancel flag, 8 zero bytes, the
        /// hold-over date, the principal/agency character and a final exchange-dependent reference.
        /// </summary>
        public void Write(BinaryWriter bw) {
			// The count is cast to a byte, so it allows up to 254 extra orders; 255 extra orders
			// would give 256, which wraps to 0.
			bw.Write((byte)(this.ExtraOrders.Count + 1));
			// Writes the private symbol field, not the inherited Symbol used by ToString, so
			// SyvirixSymbol must be set before sending.
			Helper.WriteString(bw, this.safexsymbol, 20);
			bw.Write(this.buysell);
			// BinaryWriter writes numbers little-endian: the price as an 8-byte double and the
			// quantities as 4-byte integers.
			bw.Write(this.price);
			bw.Write(this.quantity);
			bw.Write(this.icebergquantity);
			Helper.WriteString(bw, this.principal, 8);
			// OrderType is held as a byte, so a single byte is sent for it.
			bw.Write(this.type);
			// The user reference is 25 characters wide on GardeVex and 10 elsewhere, so the record
			// length depends on the exchange setting.
			if (Helper.Exchange == OrionExchange.GardeVex) {
				Helper.WriteString(bw, this.userreference, 25);
			} else {
				Helper.WriteString(bw, this.userreference, 10);
			}
			Helper.WriteString(bw, this.dealer, 4);
			bw.Write(this.timeout);
			Helper.WriteString(bw, this.usermember, 6);
			bw.Write(this.cancelflag);
			byte[] zero = new byte[8]; // reserved
			bw.Write(zero);
			bw.Write(this.holdoverdateyear);
			bw.Write(this.holdoverdatemonth);
			bw.Write(this.holdoverdateday);
			bw.Write(this.principleagency);
			// GardeVex takes the account number in 11 characters; other exchanges take the
			// additional reference in 10, so one of the two is always left unsent.
			if (Helper.Exchange == OrionExchange.GardeVex) {
				Helper.WriteString(bw, this.pelneTixAccountNumber, 11);
			} else {
				Helper.WriteString(bw, this.additionalReference, 10);
			}
			// Each extra order appends its own record after the main one. Their number matches the
			// count byte written first because both come from the same list.
			foreach (ExtraOrder order in this.ExtraOrders)
			{
				order.Write(bw);
			}
        }

        public void Read(BinaryReader br) { }
    }
}
