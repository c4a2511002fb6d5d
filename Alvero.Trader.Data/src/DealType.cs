/*
 * Enumerates deal categories; UNKNOWN comes first, so it is the default value zero.
 */
namespace Alvero.Trader.Data {
    public enum DealType
    {
        UNKNOWN,
        SSF,
        DMA,
        AUTH,
        ROUTED,
        CFD,
        Broker,
        Client,
        EndOfDay,
        Dealer,
        Equity,
        Hot,
        Nfsa,
        Nfsp,
        NFSO,
    }
}
