/*
 * Holds an error text and has no serialized form: Write emits nothing and Read consumes nothing,
 * so it adds no bytes to a stream.
 */
using Alvero.Serialization.Fast;

namespace Alvero.ALMELIO.API.Data
{
    public class UnknownMessage : IMessage
    {
        public string Error = "";

        public UnknownMessage(string error)
        {
            Error = error;
        }

        public UnknownMessage()
        {
        }

        #region IMessage Members

        public void Write(SerializationWriter sw)
        {
            
        }

        public void Read(SerializationReader sr)
        {
            
        }

        #endregion
    }
}
