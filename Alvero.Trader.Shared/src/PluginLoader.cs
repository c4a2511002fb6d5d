/*
 * Searches a path for plugins inside a separate, temporary AppDomain. FindPlugins creates the
 * domain, builds a PluginHelper there from the Alvero.Trader.Shared.dll file, asks it to search
 * the path, and unloads the domain in the finally block. A failure is logged and an empty list is
 * returned.
 */
using System;
using System.Collections;
using NLog;
namespace Alvero.Trader.Shared
{
    [Serializable]
    public class PluginLoader
    {
        /// <summary>
        /// Static, so each new PluginLoader reassigns the shared logger.
        /// </summary>
        static NLog.Logger log;
        /// <summary>
        /// Find plugins in your dll.
        /// </summary>
        public ArrayList FindPlugins(string path)
        {
            ArrayList retVal = new ArrayList();
            AppDomain newAppDomain = null;
            try
            {
                newAppDomain = AppDomain.CreateDomain("Pluginx");
                PluginHelper helper = (PluginHelper)newAppDomain.CreateInstanceFromAndUnwrap("Alvero.Trader.Shared.dll", "Alvero.Trader.Shared.PluginHelper");
                retVal = helper.SearchPath(path);
            }
            catch (Exception e)
            {
                log.Error(e.Message);
            }
            finally
            {
                AppDomain.Unload(newAppDomain);
            }
            return retVal;
        }

        public PluginLoader()
        {
            log = NLog.LogManager.GetCurrentClassLogger();
        }
    }
}
