/*
 * Describes a message that can encode itself to a byte array and decode itself from one.
 */
namespace Alvero.GardeVex.Data
{
    public interface IMessage
    {
        byte[] Encode();
        void Decode(byte[] data);
    }
}
