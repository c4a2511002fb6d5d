/*
 * A message with no payload: Write and Read touch nothing. The empty body is still compressed,
 * since heartbeats are not exempt from compression.
 */
using Alvero.Serialization.Fast;

namespace Alvero.ALMELIO.API.Data
{
    public class MessageHearbeat : IMessage
    {
        #region Implement IMessage

        public void Write(SerializationWriter sw)
        { }

        public void Read(SerializationReader sr)
        {}

        #endregion
        #region Override

        public override string ToString()
        {
            return "Heartbeat";
        }
        #endregion
    }
}
