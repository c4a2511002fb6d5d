/*
 * Carries a key and a serial number as two directly written strings. Read restores them in the
 * same order, key first, so both sides must keep that order. The factories create it empty and
 * then call Read.
 */
using Alvero.Serialization.Fast;

namespace Alvero.ALMELIO.API.Data
{
    public class Login : IMessage
    {
        #region members

        private string key;
        private string serialNumber;

        #endregion

        #region IMessage

        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                serialNumber = value;
            }
        }

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(key);
            sw.WriteStringDirect(serialNumber);
        }

        public void Read(SerializationReader sr)
        {
            key = sr.ReadStringDirect();
            serialNumber = sr.ReadStringDirect();
        }
        #endregion
    }
}
