/*
 * Serializes a request to suspend or delete an active spot order. It writes the order's sequence
 * number as four bytes, the contract name at width 20, then the BuySell and SuspendDeleteFlag
 * characters. The message number is SpotSuspendDeleteActiveOrder.
 */
namespace Alvero.Syvirix.API
{
    using System.IO;

    public class SpotSuspendActiveOrder : IMessage
    {
        
        public int SequenceNumber { get; set; }
        public string ContractName { get; set; }
        public char BuySell { get; set; }
        public char SuspendDeleteFlag { get; set; }

        public void Write(BinaryWriter writer)
        {
            writer.Write(SequenceNumber);
            Helper.WriteString(writer, ContractName, 20);
            writer.Write(BuySell);
            // Only the character in SuspendDeleteFlag says whether suspend or delete is requested,
            // and Write does not check it.
            writer.Write(SuspendDeleteFlag);
        }

        public void Read(BinaryReader br)
        {

            
        }

        public SyvirixMessageNumber MessageNumber
        {
            get
            {
                return SyvirixMessageNumber.SpotSuspendDeleteActiveOrder;
            }
            set
            {
                
            }
        }
    }
}
