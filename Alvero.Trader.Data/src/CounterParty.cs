/*
 * Holds a counterparty's id, name, deliver-to ids and accepted deal types, and serialises just the
 * three strings in a fixed order: name, comp id, sub id. Id and the deal type list survive Read
 * unchanged.
 */
using System.Collections.Generic;
using System.IO;

namespace Alvero.Trader.Data
{
    /// <summary>
    /// A broker or member an order is routed to, with the deal types it accepts. Only the name
    /// and the deliver-to ids travel with an order.
    /// </summary>
    public class CounterParty
    {
        private int id;
        private string name = string.Empty;
        /// <summary>
        /// The strings start empty so Write works on a new instance, because
        /// BinaryWriter.Write(string) throws on null.
        /// </summary>
        private string deliverToCompID = string.Empty;
        private string deliverToSubID = string.Empty;
        private List<DealType> supportedDealTypes;

        public int Id { get { return id; } set { id = value; } }
        public string Name { get { return name; } set { name = value; } }
        public string DeliverToCompID { get { return deliverToCompID; } set { deliverToCompID = value; } }
        public string DeliverToSubID { get { return deliverToSubID; } set { deliverToSubID = value; } }

        public List<DealType> SupportedDealTypes
        {
            // The list is created on first read, so callers can add to it without a null check.
            get { if (supportedDealTypes == null) { supportedDealTypes = new List<DealType>(); } return supportedDealTypes; }
            set { supportedDealTypes = value; }
        }

        public void Write(BinaryWriter bw)
        {
            bw.Write(name);
            bw.Write(deliverToCompID);
            bw.Write(deliverToSubID);
        }

        public void Read(BinaryReader br)
        {
            // Must read in Write's order; a stream that ends early throws EndOfStreamException.
            name = br.ReadString();
            deliverToCompID = br.ReadString();
            deliverToSubID = br.ReadString();
        }

        public override string ToString()
        {
            return name;
        }
    }
}
