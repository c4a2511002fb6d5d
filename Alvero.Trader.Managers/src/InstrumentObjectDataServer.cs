/*
 * Keeps trading instruments and their sectors in a db4o object database file and finds them by
 * field value. Open builds a configuration that indexes the queried fields, opens the file into
 * the shared container and activates every stored sector and instrument before the lookups run.
 * Add and update calls replace an object by key: the stored match is deleted and the new object
 * stored. Only some methods commit, and Defragment closes, rewrites and reopens the same file.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Db4objects.Db4o;
using Db4objects.Db4o.Config;
using Db4objects.Db4o.Query;

using Alvero.Trader.Data;

using Alvero.TickerPlant;

namespace Alvero.Trader.Managers
{
    public class InstrumentObjectDataServer : IInstrumentServer
    {

        

        /// <summary>
        /// Default file name; Open() overwrites it from settings, and Defragment reopens whichever
        /// name was last used.
        /// </summary>
        string databasename = "Instruments.db4";

        /// <summary>
        /// Null until one of the Open overloads runs; every other method uses it.
        /// </summary>
        IObjectContainer db;

        IConfiguration LoadConfiguration()
        {
            IConfiguration configuration = Db4oFactory.NewConfiguration();

            // Update class forms whenever the class schema changes, 
            // this ensures on-disk class forms remain up to date
            configuration.AllowVersionUpdates(true);

            // Configure how many levels of verbosity db4o-internal messages
            // will be output while db4o executes. 
            // (0 - silent, the default, to 4 - chatty).
            // The output can be directed using Db4oFactory.SetOutStream()
            configuration.MessageLevel(1);
            // Fields marked with this attribute are transient.
            // Transient field data is not stored in the database
            // so it will not use up space
            configuration.MarkTransient("Alvero.Trader.Data.FieldTransient");

            configuration.OptimizeNativeQueries(true);

            // These indexes cover each field that the queries below descend into: symbol, name,
            // exchange and sectorCode on instruments, code and parentSector on sectors.
            configuration.ObjectClass(typeof(Instrument)).ObjectField("symbol").Indexed(true);
            configuration.ObjectClass(typeof(Instrument)).ObjectField("name").Indexed(true);
            configuration.ObjectClass(typeof(Instrument)).ObjectField("exchange").Indexed(true);
            configuration.ObjectClass(typeof(Instrument)).ObjectField("sectorCode").Indexed(true);

            configuration.ObjectClass(typeof(Sector)).ObjectField("code").Indexed(true);
            configuration.ObjectClass(typeof(Sector)).ObjectField("parentSector").Indexed(true);

            // Lets deny weak reference optimization infavor of High Performance settings**
            configuration.WeakReferences(false);

            return configuration;

        }

        /// <summary>
        /// Hands callers the open container for their own queries; it is null before Open.
        /// </summary>
        public IObjectContainer Database
        {
            get { return db; }
        }

        /// <summary>
        /// Loads every sector and instrument with referenced objects up to five levels deep. It
        /// then sets the activation depth to zero, so objects returned by later queries are not
        /// activated automatically.
        /// </summary>
        void ActivateAll()
        {            
            foreach (Sector sector in db.Query<Sector>())
            {
                db.Activate(sector, 5);
            }

            foreach (Instrument instrument in db.Query<Instrument>())
            {
                db.Activate(instrument, 5);
            }
            // turn off default activation
            db.Ext().Configure().ActivationDepth(0);
        }
        #region Instrument Methods

        /// <summary>
        /// Returns the first instrument whose symbol equals the argument, or null when none
        /// matches.
        /// </summary>
        public Instrument GetInstrument(string symbol)
        {
            IQuery query = db.Query();

            query.Constrain(typeof(Instrument));

            query.Descend("symbol").Constrain(symbol).Equal();

            IList instruments = query.Execute();

            if (instruments.Count > 0)
            {
                return ((Instrument)instruments[0]);
            }
            return null;
        }

        /// <summary>
        /// Deletes every instrument with this symbol, not just the first. It commits even when
        /// nothing matched.
        /// </summary>
        public void DeleteInstrument(string symbol)
        {
            
            IQuery query = db.Query();

            query.Constrain(typeof(Instrument));

            query.Descend("symbol").Constrain(symbol).Equal();

            IList instruments = query.Execute();

            if (instruments.Count > 0)
            {
                for (int i = 0; i < instruments.Count; i++)
                {
                    Instrument instrument = (Instrument)instruments[i];
                    db.Delete(instrument);
                }
            }
            db.Commit();
            
        }

        /// <summary>
        /// Same lookup as GetInstrument, matching on name; the first match is returned or null.
        /// </summary>
        public Instrument GetInstrumentByName(string name)
        {
            IQuery query = db.Query();

            query.Constrain(typeof(Instrument));

            query.Descend("name").Constrain(name).Equal();

            IList instruments = query.Execute();

            if (instruments.Count > 0)
            {
                return ((Instrument)instruments[0]);
            }
            return null;
        }

        /// <summary>
        /// Finds a sector by its code, returning the first match or null; UpdateSector relies on
        /// this to find the copy it replaces.
        /// </summary>
        public Sector GetSector(string sectorCode)
        {
            IQuery query = db.Query();

            query.Constrain(typeof(Sector));

            query.Descend("code").Constrain(sectorCode).Equal();

            IList sectors = query.Execute();

            if (sectors.Count > 0)
            {
                return ((Sector)sectors[0]);
            }
            return null;

        }

        public void Open()
        {
            // The file name comes from dBSettings.InstrumentdB, so this overload ignores the
            // default set above.
            databasename = dBSettings.InstrumentdB;

            db = Db4oFactory.OpenFile(LoadConfiguration(), databasename);

            ActivateAll();
        }

        public void Open(string database)
        {
            databasename = database;
            db = Db4oFactory.OpenFile(LoadConfiguration(), database);
            ActivateAll();
        }

        public void Close()
        {           
            db.Close();
        }

        public void Defragment()
        {
            // The container is closed before the defragmenter runs on the file.
            Db4oTools.Defragment defrag = new Db4oTools.Defragment();
            db.Close();

            defrag.Run(databasename, true);

            // The same file is reopened, so the store in use before defragmenting stays in use.
            Open(databasename);
        }

        public void AddInstrument(Instrument instrument)
        {
            // The stored instrument with the same symbol is deleted before the new one is stored,
            // so a symbol keeps one entry. Only the first match is deleted.
            Instrument storedInstrument = GetInstrument(instrument.Symbol);
            if (storedInstrument != null)
            {
                db.Delete(storedInstrument);
            }
            // No commit here; the change is written by a later call that commits, such as
            // DeleteInstrument or AddSector.
            db.Set(instrument);
        }

        public void UpdateInstrument(Instrument instrument)
        {
            // Updating is the same delete-and-store replacement as adding.
            AddInstrument(instrument);
        }

        public void RemoveInstrument(Instrument instrument)
        {
            // Deletes the object passed in without committing.
            db.Delete(instrument);
        }

        public List<Instrument> LoadInstruments()
        {
            // Copies every stored instrument into a new list.
            return new List<Instrument>(db.Query<Instrument>(typeof(Instrument)));        
        }

        public List<Instrument> LoadInstruments(Exchange exchange)
        {
            IQuery query = db.Query();

            query.Constrain(typeof(Instrument));

            // The stored exchange field is compared with the enum's integer value.
            query.Descend("exchange").Constrain((int)exchange).Equal();

            var instruments = query.Execute();

            List<Instrument> instrumentsList = new List<Instrument>();
            foreach (Instrument instrument in instruments)
            {
                instrumentsList.Add(instrument);
            }

            return instrumentsList;
        }

        public List<Instrument> LoadInstruments(string sectorCode)
        {
            IQuery query = db.Query();

            query.Constrain(typeof(Instrument));

            // Matches instruments whose sectorCode equals the argument; the results are copied
            // into a typed list below.
            query.Descend("sectorCode").Constrain(sectorCode).Equal();

            var instruments = query.Execute();

            List<Instrument> instrumentsList = new List<Instrument>();
            foreach (Instrument instrument in instruments)
            {
                instrumentsList.Add(instrument);
            }

            return instrumentsList;
        }

        #endregion

        #region Sector Method

        public void AddSector(Sector sector)
        {
            // UpdateSector does the replacement and this call commits it, together with any other
            // pending changes.
            UpdateSector(sector);
            db.Commit();
        }

        public void UpdateSector(Sector sector)
        {
            // Replaces by code: the first stored sector with the same code is deleted, then the
            // given one is stored, with no commit.
            Sector storedSector = GetSector(sector.Code);
            if (storedSector != null)
            {
                db.Delete(storedSector);
            }

            db.Set(sector);

        }

        public void RemoveSector(Sector sector)
        {
            // Deletes the given sector and commits at once.
            db.Delete(sector);
            db.Commit();
        }

        public List<Sector> LoadSectors(Sector parentSector)
        {

            IQuery query = db.Query();

            query.Constrain(typeof(Sector));

            // Identity matches sectors whose parentSector is that very stored object, not one with
            // equal values, so the argument must come from this container.
            query.Descend("parentSector").Constrain(parentSector).Identity().Equal();

            var sectors = query.Execute();

            List<Sector> sectorList = new List<Sector>();
            foreach (Sector sector in sectors)
            {
                sectorList.Add(sector);
            }

            return sectorList;
        }

        public List<Sector> LoadSectors()
        {
            // Copies every stored sector, whatever its parent, into a new list.
            return new List<Sector>(db.Query<Sector>(typeof(Sector)));
            
        }

        #endregion

    }
}
