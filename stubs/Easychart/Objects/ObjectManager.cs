// Stands in for Easychart.Finance.Objects.ObjectManager: here the process-wide list of drawing tools by category.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Easychart.Finance.Objects
{
    public class ObjectManager
    {
        /// <summary>The ObjectCategory groups of the loaded drawing tools.</summary>
        public static ArrayList alCategory = new ArrayList();

        /// <summary>
        /// Collects the tools of every drawing-object class in the loaded assemblies (the
        /// RegObject lists) into alCategory, grouped by category. With wait unset it loads on a
        /// pool thread.
        /// </summary>
        public static void BackgroundLoading(object sender, bool wait)
        {
            if (wait)
                Load();
            else
                System.Threading.ThreadPool.QueueUserWorkItem(s => Load());
        }

        private static void Load()
        {
            ArrayList categories = new ArrayList();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types.Where(t => t.IsSubclassOf(typeof(BaseObject)) && !t.IsAbstract))
                {
                    MethodInfo reg = t.GetMethod("RegObject", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                    if (reg == null) continue;
                    foreach (ObjectInit init in (ObjectInit[])reg.Invoke(null, null))
                    {
                        ObjectCategory category = categories.Cast<ObjectCategory>().FirstOrDefault(c => c.CategoryName == init.Category);
                        if (category == null) categories.Add(category = new ObjectCategory(init.Category));
                        category.ObjectList.Add(init);
                    }
                }
            }
            lock (alCategory.SyncRoot)
            {
                alCategory.Clear();
                alCategory.AddRange(categories);
            }
        }

        /// <summary>Orders the categories by name.</summary>
        public static void SortCategory()
        {
            lock (alCategory.SyncRoot)
                alCategory.Sort(Comparer<ObjectCategory>.Create((x, y) => string.Compare(x.CategoryName, y.CategoryName, StringComparison.OrdinalIgnoreCase)));
        }
    }
}
