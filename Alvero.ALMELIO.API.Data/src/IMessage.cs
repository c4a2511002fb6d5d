/*
 * Messages write and read their own fields through paired serializer calls.
 */
using Alvero.Serialization.Fast;

namespace Alvero.ALMELIO.API.Data
{
    public interface IMessage
    {
        void Write(SerializationWriter sw);
        void Read(SerializationReader sr);
    }
}
