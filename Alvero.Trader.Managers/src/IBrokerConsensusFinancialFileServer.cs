/*
 * File-based broker consensus store: write a batch of records, read back one symbol's records, or
 * delete that symbol's file.
 */
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface IBrokerConsensusFinancialFileServer
    {
        void AddBrokerConsensusFiles(List<BrokerConsensus> brokerConsensusList);
        List<BrokerConsensus> LoadBrokerConsensusFile(string symbol);
        void DeleteBrokerConsensusFile(string symbol);
    }
}
