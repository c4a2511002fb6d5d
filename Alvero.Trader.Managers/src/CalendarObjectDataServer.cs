/*
 * Stores calendar events in an embedded db4o object database file and loads, replaces, renames and
 * deletes them. Open builds the configuration, opens the file (Calendar.db4 unless another name is
 * given) and activates every stored event before any query runs. Adding an event first looks for a
 * stored one with the same symbol, date, status and description, then inserts, replaces or leaves
 * it. Only the list-based add, the symbol-based remove and the rename commit; the other writes
 * stay pending until a later Commit on the shared container.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Db4objects.Db4o;
using Db4objects.Db4o.Query;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Diagnostic;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Financial;

namespace Alvero.Trader.Managers
{
    public class CalendarObjectDataServer : ICalendarFinancialServer
    {
        /// <summary>
        /// Open(string) overwrites this, so later calls to Open() and Defragment() reuse the most
        /// recently opened file.
        /// </summary>
        private  string            databasename = "Calendar.db4";
        /// <summary>
        /// Null until Open runs, so every member that touches the database requires Open first.
        /// </summary>
        private IObjectContainer    db           = null;

        /// <summary>
        /// The indexed field names must match the stored field names used in the Descend calls
        /// below, or those queries lose their index. Cascade on delete also removes objects an
        /// event references when the event is deleted. Fields carrying the named transient
        /// attribute are not stored.
        /// </summary>
        IConfiguration LoadConfiguration()
        {
            IConfiguration config = Db4oFactory.NewConfiguration();
            config.MessageLevel(1);
            config.MarkTransient("Alvero.Trader.Data.FieldTransient");
            config.OptimizeNativeQueries(true);
            config.ObjectClass(typeof(CalendarEvents)).ObjectField("symbol").Indexed(true);
            config.ObjectClass(typeof(CalendarEvents)).ObjectField("calendar_date").Indexed(true);
            config.ObjectClass(typeof(CalendarEvents)).ObjectField("updatedDate").Indexed(true);
            config.ObjectClass(typeof(CalendarEvents)).ObjectField("status").Indexed(true);
            config.ObjectClass(typeof(CalendarEvents)).ObjectField("calendar_description").Indexed(true);
            config.ObjectClass(typeof(CalendarEvents)).CascadeOnDelete(true);
            // With weak references off the container holds its loaded instances strongly, so the
            // objects activated in ActivateAll stay in memory.
            config.WeakReferences(false);
            return config;
        }

        /// <summary>
        /// Exposes the live container, which is null before Open and stays set after Close.
        /// </summary>
        public IObjectContainer Database
        {
            get
            {
                return db;
            }
        }

        /// <summary>
        /// Loads each stored event fully to depth 5 once. It then drops the default activation
        /// depth to 0, so objects returned by later queries are not activated automatically.
        /// </summary>
        void ActivateAll()
        {
            foreach (CalendarEvents instrument in db.Query<CalendarEvents>())
            {
                db.Activate(instrument, 5);
            }
            db.Ext().Configure().ActivationDepth(0);
        }

        /// <summary>
        /// Reruns ActivateAll each time, including the reopen after Defragment.
        /// </summary>
        public void Open()
        {
            db = Db4oFactory.OpenFile(LoadConfiguration(), databasename);
            ActivateAll();
        }

        public void Open(string database)
        {
            databasename = database;
            Open();
        }

        public void Close()
        {
            db.Close();
        }

        /// <summary>
        /// The file is closed first so the defragmenter can work on it, then reopened with the same
        /// configuration.
        /// </summary>
        public void Defragment()
        {
            Db4oTools.Defragment defrag = new Db4oTools.Defragment();
            db.Close();

            defrag.Run(databasename, true);
            Open();
        }

        public void AddCalendarEvent(CalendarEvents calendarEvent)
        {
            // Matches on symbol, date, status and description. When Compare reports false, the
            // stored copy is deleted and the new one stored. When it reports true, nothing
            // changes.
            CalendarEvents obj = GetCalendarEvent(calendarEvent);
            if (obj == null )
            {
                db.Set(calendarEvent);
            }
            else if (!calendarEvent.Compare((IFinancial)obj))
            {
                db.Delete(obj);
                db.Set(calendarEvent);
            }
        }

        public void AddCalendarEvent(List<CalendarEvents> calendarEvents)
        {
            foreach (CalendarEvents cal in calendarEvents)
            {
                AddCalendarEvent(cal);
            }
            // One commit covers the whole batch rather than one per event.
            Database.Commit();
        }

        public void RemoveCalendarEvent(string symbol)
        {
            List<CalendarEvents> list = LoadCalendarEvents(symbol);
            foreach (CalendarEvents cal in list)
            {
                db.Delete(cal);
            }
            db.Commit();
        }

        public void RemoveCalendarEvent(CalendarEvents calendarEvent)
        {
            // No commit here, so the deletion is pending until a later Commit.
            db.Delete(calendarEvent);
        }

        public List<CalendarEvents> LoadCalendarEvents()
        {
            IList<CalendarEvents> cal = db.Query<CalendarEvents>(typeof(CalendarEvents));
            // Copied into a new List so the caller can modify it without touching the query
            // result.
            return new List<CalendarEvents>(cal);
        }

        public List<CalendarEvents> LoadCalendarEvents(string symbol)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(CalendarEvents));
            query.Descend("symbol").Constrain(symbol).Equal();
            IList cal = query.Execute();
            List<CalendarEvents> list = new List<CalendarEvents>();
            foreach (CalendarEvents e in cal)
            {
                list.Add(e);
            }
            return list;
        }

        public List<CalendarEvents> LoadCalendarEvents(System.DateTime eventdate)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(CalendarEvents));
            // Greater().Equal() means on or after, so a noon date also returns events later that
            // day and every later day.
            query.Descend("calendar_date").Constrain(eventdate).Greater().Equal();
            IList cal = query.Execute();
            List<CalendarEvents> list = new List<CalendarEvents>();
            foreach (CalendarEvents e in cal)
            {
                list.Add(e);
            }
            return list;
        }

        public List<CalendarEvents> LoadCalendarEventsUpdate(System.DateTime updatedDate)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(CalendarEvents));
            // Exact DateTime equality, so the time of day must match to the tick.
            query.Descend("updatedDate").Constrain(updatedDate).Equal();
            IList cal = query.Execute();
            List<CalendarEvents> list = new List<CalendarEvents>();
            foreach (CalendarEvents e in cal)
            {
                list.Add(e);
            }
            return list;
        }

        public void ChangeInstrument(string oldName, string newName)
        {
            // Returns without changes when oldName is null or newName is empty.
            if (oldName == null || newName == "") return;
            List<CalendarEvents> instrumentList = LoadCalendarEvents(oldName);
            foreach (CalendarEvents obj in instrumentList)
            {
                obj.Symbol = newName;
                // Storing the already-known object updates it in place rather than adding a copy.
                db.Set(obj);
            }
            db.Commit();
        }

        /// <summary>
        /// Returns the first match when several exist, and null when none do.
        /// </summary>
        public CalendarEvents GetCalendarEvent(CalendarEvents calendarEvent)
        {
            IQuery query = db.Query();
            query.Constrain(typeof(CalendarEvents));
            query.Descend("symbol").Constrain(calendarEvent.Symbol).Equal();
            query.Descend("calendar_date").Constrain(calendarEvent.EventDate).Equal();
            query.Descend("status").Constrain(calendarEvent.Status).Equal();
            query.Descend("calendar_description").Constrain(calendarEvent.Description).Equal();
            IList instruments = query.Execute();
            if (instruments.Count > 0)
            {
                return (CalendarEvents)instruments[0];
            }
            return null;
        }
    }
}
