/*
 * Storage contract for alerts: open a default or named store and close it, add or remove one alert
 * or a list, rename an instrument, and load every alert.
 */
using System.Collections.Generic;
using Alvero.Trader.Data;

namespace Alvero.Trader.Managers
{
    public interface IAlertsServer
    {
       void Open();
       void Open(string database);
       void Close();
       void AddAlert(Alert obj);
       void AddAlert(List<Alert> objs);
       void RemoveAlert(Alert obj);
       void RemoveAlert(List<Alert> objs);
       void ChangeInstrument(string oldSymbol, string newSymbol, string newName);
       List<Alert> LoadAlerts();
      
    }
}
