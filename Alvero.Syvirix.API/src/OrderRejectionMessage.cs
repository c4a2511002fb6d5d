/*
 * Decodes an order-rejection message from a binary stream. The constructor tags each instance with
 * the OrderRejection message number, and Read then fills the error number, order reference and
 * message text in that fixed order. Symbol, BuySell, Qty and Principal are set only through their
 * properties, since Read never assigns them.
 */
namespace Alvero.Syvirix.API
{
    using System.IO;

    public class OrderRejectionMessage : IMessage, IOrderMessage
    {
        private SyvirixMessageNumber messagenumber;
        public SyvirixMessageNumber MessageNumber { get => messagenumber; set => messagenumber = value; }
        public OrderRejectionMessage()
        {
            // The number is set at construction so callers never have to assign it to identify the
            // message type.
            messagenumber = SyvirixMessageNumber.OrderRejection;
        }

        private int errornumber;
        public int ErrorNumber { get => errornumber; set => errornumber = value; }

        private string message;
        public string Message { get => message; set => message = value; }

        private string orderReferenceNumber;
        public string OrderReferenceNumber { get => orderReferenceNumber; set => orderReferenceNumber = value; }

        private string symbol;
        public string Symbol { get => symbol; set => symbol = value; }

        private char buySell;
        public char BuySell { get => buySell; set => buySell = value; }

        private int qty;
        public int Qty { get => qty; set => qty = value; }

        private string principal;
        public string Principal { get => principal; set => principal = value; }

        public void Read(BinaryReader br)
        {
            // BinaryReader reads four little-endian bytes here. The read order below must match
            // the wire layout, because each read consumes the stream sequentially.
            errornumber = br.ReadInt32();
            // Reference width follows the global Helper.Exchange: 25 for GardeVex, 10 otherwise, so
            // it must match the stream's exchange.
            if (Helper.Exchange != OrionExchange.GardeVex)
                orderReferenceNumber = Helper.ReadString(br, 10);
            else
                orderReferenceNumber = Helper.ReadString(br, 25);
            // The message text is read last, as a fixed 255-width field that follows the reference
            // field.
            message = Helper.ReadString(br, 255);
        }

        public void Write(BinaryWriter bw)
        {
        }
    }
}
