/*
 * Database contract for broker forecasts: open a default or named store and close it, add one or a
 * list, remove one or by symbol, rename an instrument's symbol and name, defragment, and load all,
 * by symbol, or by update date.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data.Financial;
using Db4objects.Db4o.Config;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;

namespace Alvero.Trader.Managers
{
    public interface IBrokerForecastFinancialServer
    {
        void Open();
        void Open(string database);
        void Close();
        void AddBrokerForecast(BrokerForecast brokerForecast);
        void AddBrokerForecast(List<BrokerForecast> brokerForecast);
        void RemoveBrokerForecast(BrokerForecast brokerForecast);
        void RemoveBrokerForecast(string symbol);
        void ChangeInstrument(string oldSymbol, string newSymbol, string newName);
        void Defragment();
        List<BrokerForecast> LoadBrokerForecast();
        List<BrokerForecast> LoadBrokerForecast(string symbol);
        List<BrokerForecast> LoadBrokerForecastUpdate(DateTime updatedDate);
    }
} 
