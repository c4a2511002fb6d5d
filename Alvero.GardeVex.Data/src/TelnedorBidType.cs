/*
 * Stores bid types as the characters 'N', 'F' and 'T' cast to bytes; no name has zero.
 */
namespace Alvero.GardeVex.Data
{
    public enum TelnedorBidType : byte
    {
        Normal = (byte) 'N', FillOrKill = (byte) 'F', TakeOrKill = (byte) 'T'
    }
}
