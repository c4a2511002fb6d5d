/*
 * Serializes a spot split deal request in exactly this order: two integers, Principal and Dealer
 * as fixed-width text, the price as an eight-byte double, then four more fixed-width text fields.
 * The message number is SpotSplitDeal and Read consumes nothing.
 */
namespace Alvero.Syvirix.API
{
    using System.IO;

    public class SpotSplitDeal : IMessage
    {
        public int SequenceNumber { get; set; }
        public int Quantity { get; set; }
        public string Principal { get; set; }
        public string Dealer { get; set; }
        public double Price { get; set; }
        public string SubAccount { get; set; }
        public string UserReference { get; set; }
        public string ContractName { get; set; }
        public string AdditionalReference { get; set; }

        public void Write(BinaryWriter writer)
        {
            // SequenceNumber goes first as four little-endian bytes. Where each write sits decides
            // where its field lands in the message, so reordering these lines changes the layout.
            writer.Write(SequenceNumber);
            writer.Write(Quantity);
            Helper.WriteString(writer, Principal, 8);
            Helper.WriteString(writer, Dealer, 4);
            writer.Write(Price);
            Helper.WriteString(writer, SubAccount, 6);
            Helper.WriteString(writer, UserReference, 10);
            Helper.WriteString(writer, ContractName, 20);
            Helper.WriteString(writer, AdditionalReference, 10);
        }

        public void Read(BinaryReader br)
        {

            
        }

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return SyvirixMessageNumber.SpotSplitDeal;
            }
            set
            {
                
            }
        }  
    }

    

    
}
