/*
 * Carries a symbol and a serial number and writes them as two direct strings, which Read takes
 * back in the same order. The parameterless constructor leaves both fields null until a Read or
 * the setters fill them.
 */
using Alvero.Serialization.Fast;

namespace Alvero.ALMELIO.API.Data
{
    public class SingleUnsubscribeMessage : IMessage
    {
        private string symbol;
        private string serialNumber;


        public SingleUnsubscribeMessage(string symbol, string serialNumber)
        {
            this.symbol = symbol;
            this.serialNumber = serialNumber;
        }

        public SingleUnsubscribeMessage()
        {
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        #region IMessage Members

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(symbol);
            sw.WriteStringDirect(serialNumber);
        }

        public void Read(SerializationReader sr)
        {
            // Read must follow Write's order; swapping these two calls would put the serial number
            // into Symbol.
            symbol = sr.ReadStringDirect();
            serialNumber = sr.ReadStringDirect();
        }

        #endregion
    }
}
