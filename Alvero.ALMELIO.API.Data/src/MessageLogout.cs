/*
 * Carries one string that Write sends. Read reads nothing, so on the receiving side MacAddress
 * stays null and the string is not consumed.
 */
using Alvero.Serialization.Fast;

namespace Alvero.ALMELIO.API.Data
{
    public class MessageLogout : IMessage
    {
        #region members

        private string macAddress;

        #endregion

        public string MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }

        #region Implement IMessage

        public void Write(SerializationWriter sw)
        {
            sw.WriteStringDirect(macAddress);
        }

        public void Read(SerializationReader sr)
        { }

        #endregion
    }
}
