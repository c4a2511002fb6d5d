/*
 * Database contract for broker consensus records: open a default or named store and close it, add
 * one or a list, remove one, defragment, and load all records, one symbol's records, or records by
 * update date.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public interface IBrokerConsensusFinancialServer
    {
        void Open();
        void Open(string database);
        void Close();
        void AddBrokerConsensus(BrokerConsensus brokerConsensus);
        void AddBrokerConsensus(List<BrokerConsensus> brokerConsensus);
        void RemoveBrokerConsensus(BrokerConsensus brokerConsensus);
        void Defragment();
        List<BrokerConsensus> LoadBrokerConsensus();
        List<BrokerConsensus> LoadBrokerConsensus(string symbol);
        List<BrokerConsensus> LoadBrokerConsensusUpdate(DateTime updateDate);
    }
}
