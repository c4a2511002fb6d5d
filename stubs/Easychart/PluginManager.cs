// Stands in for Easychart.Finance.PluginManager, which loads compiled formula assemblies from a folder and watches it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Easychart.Finance
{
    public static class PluginManager
    {
        private static readonly List<Type> formulaTypes = new List<Type>();
        private static readonly Dictionary<string, FileSystemWatcher> watchers = new Dictionary<string, FileSystemWatcher>();

        /// <summary>Raised when a .dll in a loaded folder is added, changed, renamed or deleted.</summary>
        public static event FileSystemEventHandler OnPluginChanged;

        internal static Type[] FormulaTypes
        {
            get { lock (formulaTypes) { return formulaTypes.ToArray(); } }
        }

        /// <summary>
        /// Loads the formulas (public FormulaBase classes) of every .dll in the folder and watches
        /// the folder; a missing folder loads nothing.
        /// </summary>
        public static void Load(string folder)
        {
            if (!Directory.Exists(folder)) return;
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
                LoadFile(file);
            lock (watchers)
            {
                string key = Path.GetFullPath(folder);
                if (watchers.ContainsKey(key)) return;
                FileSystemWatcher watcher = new FileSystemWatcher(key, "*.dll");
                watcher.Created += Changed;
                watcher.Changed += Changed;
                watcher.Deleted += Changed;
                watcher.Renamed += (s, e) => Changed(s, e);
                watcher.EnableRaisingEvents = true;
                watchers[key] = watcher;
            }
        }

        private static void LoadFile(string file)
        {
            Type[] types = Assembly.LoadFrom(file).GetExportedTypes()
                .Where(t => t.IsSubclassOf(typeof(FormulaBase)) && !t.IsAbstract).ToArray();
            lock (formulaTypes)
            {
                foreach (Type t in types)
                    if (!formulaTypes.Contains(t))
                        formulaTypes.Add(t);
            }
        }

        private static void Changed(object sender, FileSystemEventArgs e)
        {
            if (e.ChangeType != WatcherChangeTypes.Deleted && File.Exists(e.FullPath))
                LoadFile(e.FullPath);
            OnPluginChanged?.Invoke(sender, e);
        }
    }
}
