/*
 * Carries a symbol and a serial number as two directly written strings, symbol first. Read takes
 * them back in the same order, so swapping either side breaks decoding on the other.
 */
using Alvero.Serialization.Fast;

namespace Alvero.ALMELIO.API.Data
{
    public class SingleSubscribeMessage : IMessage
    {
        string symbol;
        string serialNumber;

        public SingleSubscribeMessage(string symbol, string serialNumber)
        {
            this.symbol = symbol;
            this.serialNumber = serialNumber;
        }

        /// <summary>
        /// The factories use this constructor to create an empty instance and then call Read.
        /// </summary>
        public SingleSubscribeMessage()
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
            symbol = sr.ReadStringDirect();
            serialNumber = sr.ReadStringDirect();
        }
        #endregion
    }
}
