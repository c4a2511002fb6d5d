/*
 * Byte-sized login outcomes, numbered implicitly from zero, so member order sets each value.
 */
namespace Alvero.ALMELIO.API.Data
{
    public enum LoginStatus : byte
    {
        LoginFailedInvalidLicense,
        LoginFailedEmptySerialNumber,
        LoginFailedAlreadyConnected,
        LoginFailedOther,
        LoginOK
    }
}
