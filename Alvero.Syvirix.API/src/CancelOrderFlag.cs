namespace Alvero.Syvirix.API
{
    /// <summary>
    /// Which orders a CancelOrder removes; sent as a 16-bit value.
    /// </summary>
    public enum CancelOrderFlag : short
    {
    }
}
