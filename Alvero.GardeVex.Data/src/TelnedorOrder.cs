/*
 * Describes an order as a protobuf-net contract with ten fields, all marked required. Those fields
 * cover symbol, side, price, quantity, user code, account, bid type, contract type, slip points
 * and a stop-loss flag. Unlike the other messages here, the class does not declare IMessage,
 * though it offers the same Encode and Decode pair. Encode writes the object to a byte array.
 * Decode reads bytes into a temporary instance and copies every member onto this one.
 */
using System.IO;
using System.Linq;
using ProtoBuf;

namespace Alvero.GardeVex.Data {
    [ProtoContract]
    public class TelnedorOrder {
        /// <summary>
        /// Plain backing fields for the properties below. No setter checks or converts a value.
        /// </summary>
        private string symbol;
        private Side side;
        private double price;
        private int qty;
        private string userCode;
        private string account;
        private TelnedorBidType bidType;
        private TelnedorContractType contractType;
        private double slipPoints;
        private bool isStoploss;

        [ProtoMember(1, IsRequired = true)]
        public string Symbol {
            get { return symbol; }
            set { symbol = value; }
        }

        [ProtoMember(2, IsRequired = true)]
        public Side Side {
            get { return side; }
            set { side = value; }
        }

        [ProtoMember(3, IsRequired = true)]
        public double Price {
            get { return price; }
            set { price = value; }
        }

        [ProtoMember(4, IsRequired = true)]
        public int Qty {
            get { return qty; }
            set { qty = value; }
        }

        [ProtoMember(5, IsRequired = true)]
        public string UserCode {
            get { return userCode; }
            set { userCode = value; }
        }

        [ProtoMember(6, IsRequired = true)]
        public string Account {
            get { return account; }
            set { account = value; }
        }

        [ProtoMember(7, IsRequired = true)]
        public TelnedorBidType BidType {
            get { return bidType; }
            set { bidType = value; }
        }

        [ProtoMember(8, IsRequired = true)]
        public TelnedorContractType ContractType {
            get { return contractType; }
            set { contractType = value; }
        }

        [ProtoMember(9, IsRequired = true)]
        public double SlipPoints {
            get { return slipPoints; }
            set { slipPoints = value; }
        }

        [ProtoMember(10, IsRequired = true)]
        public bool IsStoploss {
            get { return isStoploss; }
            set { isStoploss = value; }
        }

        /// <summary>
        /// ToArray copies out only the written bytes.
        /// </summary>
        public byte[] Encode() {
            MemoryStream ms = new MemoryStream();
            Serializer.Serialize<TelnedorOrder>(ms, this);
            return ms.ToArray();
        }

        /// <summary>
        /// The copy list must match the contract members. A member left out here is lost on decode
        /// even though Encode wrote it.
        /// </summary>
        public void Decode(byte[] data) {
            TelnedorOrder msg = Serializer.Deserialize<TelnedorOrder>(new MemoryStream(data));
            this.Symbol = msg.Symbol;
            this.Side = msg.Side;
            this.Price = msg.Price;
            this.Qty = msg.Qty;
            this.UserCode = msg.UserCode;
            this.Account = msg.Account;
            this.BidType = msg.BidType;
            this.ContractType = msg.ContractType;
            this.SlipPoints = msg.SlipPoints;
            this.IsStoploss = msg.IsStoploss;
        }
    }
}
