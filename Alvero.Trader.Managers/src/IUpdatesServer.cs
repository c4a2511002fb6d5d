/*
 * Declares a store of UpdateTable records used between Open and Close, looked up singly by an
 * Int32 update type, optionally with an Int32 state, or loaded as a full list.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data.Common;

namespace Alvero.Trader.Managers
{
    public interface IUpdatesServer
    {
        void Open();

        void Open(string database);

        void Close();

        void AddUpdate(UpdateTable update);

        void AddUpdateList(List<UpdateTable> updatelist);

        void RemoveUpdate(UpdateTable update);

        UpdateTable LoadUpdate(Int32 updatetype);

        UpdateTable LoadUpdate(Int32 updatetype, Int32 state);

        List<UpdateTable> LoadUpdateList();       
    }
}
