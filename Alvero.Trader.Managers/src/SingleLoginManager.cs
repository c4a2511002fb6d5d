using System.Collections.Generic;
using Db4objects.Db4o;
using Db4objects.Db4o.Config;

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// Keeps, per provider id, the password of the single connect and whether the provider is
    /// connected by it (id 99 holds the master password). Stored in SingleLogin.db4 beside
    /// Providers.db4.
    /// </summary>
    public class SingleLoginManager
    {
        static IObjectContainer db;
        static string databasename = "SingleLogin.db4";

        static SingleLoginManager()
        {
            Init();
        }

        /// <summary>
        /// Opens the store, closing it first if it is open.
        /// </summary>
        public static void Init()
        {
            if (db != null)
                db.Close();
            IConfiguration configuration = Db4oFactory.NewConfiguration();
            configuration.MessageLevel(0);
            db = Db4oFactory.OpenFile(configuration, databasename);
        }

        /// <summary>
        /// The ids of the providers marked for the single connect.
        /// </summary>
        public static List<byte> GetActiveProviderIDs()
        {
            List<byte> ids = new List<byte>();
            foreach (SingleLoginTelnedor sl in db.Query<SingleLoginTelnedor>(typeof(SingleLoginTelnedor)))
            {
                if (sl.UseProvider)
                    ids.Add((byte)sl.ProviderID);
            }
            return ids;
        }

        /// <summary>
        /// The stored password, or an empty string.
        /// </summary>
        public static string LoadProviderPassword(byte providerId)
        {
            SingleLoginTelnedor sl = GetLogin(providerId);
            return sl == null || sl.Password == null ? string.Empty : sl.Password;
        }

        public static bool LoadProviderState(byte providerId)
        {
            SingleLoginTelnedor sl = GetLogin(providerId);
            return sl != null && sl.UseProvider;
        }

        /// <summary>
        /// Changes the password and keeps the provider's state.
        /// </summary>
        public static void SaveProviderPassword(byte providerId, string password)
        {
            SaveProviderPasswordAndState(providerId, password, LoadProviderState(providerId));
        }

        public static void SaveProviderPasswordAndState(byte providerId, string password, bool state)
        {
            SingleLoginTelnedor sl = GetLogin(providerId);
            if (sl == null)
            {
                sl = new SingleLoginTelnedor(string.Empty, password, providerId, state);
            }
            else
            {
                sl.Password = password;
                sl.UseProvider = state;
            }
            db.Set(sl);
            db.Commit();
        }

        private static SingleLoginTelnedor GetLogin(byte providerId)
        {
            IList<SingleLoginTelnedor> found = db.Query<SingleLoginTelnedor>(delegate(SingleLoginTelnedor sl) { return sl.ProviderID == providerId; });
            return found.Count > 0 ? found[0] : null;
        }
    }
}
