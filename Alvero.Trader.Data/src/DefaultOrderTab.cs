/*
 * Names the order tabs; Equity, value zero, is the default.
 */
namespace Alvero.Trader.Data
{
    public enum DefaultOrderTab
    {
        Equity,CFD,SSF, Algo, Limit
    }
}
