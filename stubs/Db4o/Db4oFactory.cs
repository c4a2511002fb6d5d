// Stands in for db4o's Db4oFactory (Db4objects.Db4o): opens object containers on files.
namespace Db4objects.Db4o
{
    using Db4objects.Db4o.Config;
    using Db4objects.Db4o.Internal;

    /// <summary>
    /// Opens object containers and hands out configurations.
    /// </summary>
    public static class Db4oFactory
    {
        private static readonly Configuration global = new Configuration();

        /// <summary>
        /// The global configuration (one per process).
        /// </summary>
        public static IConfiguration Configure()
        {
            return global;
        }

        /// <summary>
        /// A fresh configuration with default settings.
        /// </summary>
        public static IConfiguration NewConfiguration()
        {
            return new Configuration();
        }

        /// <summary>
        /// Opens the container stored in the file, creating the file if it does not exist. The
        /// file stays locked until the container is closed.
        /// </summary>
        public static IObjectContainer OpenFile(IConfiguration config, string databaseFileName)
        {
            return new ObjectContainer((Configuration)config, databaseFileName);
        }
    }
}
