using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// Runs in the plugin AppDomain of PluginLoader, so the searched assemblies load there and
    /// are unloaded with it.
    /// </summary>
    public class PluginHelper : MarshalByRefObject
    {
        /// <summary>
        /// Full names of the public classes in the assemblies (*.dll) of path. Files that are not
        /// .NET assemblies are skipped.
        /// </summary>
        public ArrayList SearchPath(string path)
        {
            ArrayList retVal = new ArrayList();
            foreach (string file in Directory.GetFiles(path, "*.dll"))
            {
                try
                {
                    foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
                    {
                        if (type.IsClass && !type.IsAbstract)
                            retVal.Add(type.FullName);
                    }
                }
                catch (BadImageFormatException)
                {
                }
            }
            return retVal;
        }
    }
}
