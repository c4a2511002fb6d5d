// Stands in for db4o's local object container (Db4objects.Db4o.Internal): the stored objects are
// kept in memory and the whole store is written to the file on Commit and Close.
namespace Db4objects.Db4o.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Db4objects.Db4o.Config;
    using Db4objects.Db4o.Diagnostic;
    using Db4objects.Db4o.Ext;
    using Db4objects.Db4o.Query;

    internal class ObjectContainer : IExtObjectContainer
    {
        private readonly object sync = new object();
        private readonly Configuration config;
        private readonly string fileName;
        private readonly Dictionary<Type, FieldInfo[]> storedFields = new Dictionary<Type, FieldInfo[]>();

        /// <summary>
        /// The stored objects, each with its storing sequence number (results come in that order).
        /// </summary>
        private readonly Dictionary<object, long> stored = new Dictionary<object, long>(ObjectFile.ReferenceComparer.Instance);
        private long sequence;
        private bool dirty;
        private FileStream file;

        internal ObjectContainer(Configuration config, string fileName)
        {
            this.config = config;
            this.fileName = fileName;
            // A file open elsewhere fails here with an IOException from FileStream; db4o throws
            // DatabaseFileLockedException.
            file = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            try
            {
                if (file.Length > 0)
                {
                    foreach (object obj in ObjectFile.Read(file))
                    {
                        stored[obj] = sequence++;
                    }
                }
            }
            catch
            {
                file.Dispose();
                throw;
            }
            Messages.Print(config.Messages, 1, "'" + fileName + "' opened O.K.");
        }

        /// <summary>
        /// Registers every object reachable from obj, whether or not it is already stored; db4o
        /// updates stored objects only to the update depth, one level by default.
        /// </summary>
        public void Set(object obj)
        {
            lock (sync)
            {
                CheckOpen();
                HashSet<object> seen = new HashSet<object>(ObjectFile.ReferenceComparer.Instance);
                Stack<object> pending = new Stack<object>();
                pending.Push(obj);
                while (pending.Count > 0)
                {
                    object current = pending.Pop();
                    if (!current.GetType().IsValueType && !seen.Add(current))
                    {
                        continue;
                    }
                    if (!(current is Array) && !current.GetType().IsValueType && !stored.ContainsKey(current))
                    {
                        stored[current] = sequence++;
                    }
                    foreach (object member in Members(current))
                    {
                        pending.Push(member);
                    }
                }
                dirty = true;
            }
        }

        public void Delete(object obj)
        {
            lock (sync)
            {
                CheckOpen();
                Remove(obj, new HashSet<object>(ObjectFile.ReferenceComparer.Instance));
                dirty = true;
            }
        }

        public void Commit()
        {
            lock (sync)
            {
                CheckOpen();
                if (dirty)
                {
                    MemoryStream buffer = new MemoryStream();
                    ObjectFile.Write(buffer, stored.OrderBy(s => s.Value).Select(s => s.Key), config.IsTransient);
                    file.SetLength(0);
                    buffer.WriteTo(file);
                    file.Flush(config.Flush);
                    dirty = false;
                }
            }
        }

        public bool Close()
        {
            lock (sync)
            {
                if (file == null)
                {
                    return false;
                }
                Commit();
                file.Dispose();
                file = null;
                Messages.Print(config.Messages, 1, "'" + fileName + "' closed");
                return true;
            }
        }

        /// <summary>
        /// Stored objects are always whole in memory, so there is nothing to load.
        /// </summary>
        public void Activate(object obj, int depth)
        {
        }

        public IExtObjectContainer Ext()
        {
            return this;
        }

        public IConfiguration Configure()
        {
            return config;
        }

        public IQuery Query()
        {
            return new SodaQuery(this);
        }

        public IList<T> Query<T>()
        {
            return Query<T>(typeof(T));
        }

        public IList<T> Query<T>(Type extent)
        {
            lock (sync)
            {
                CheckOpen();
                return stored.Where(s => extent.IsInstanceOfType(s.Key)).OrderBy(s => s.Value).Select(s => (T)s.Key).ToList();
            }
        }

        public IList<T> Query<T>(Predicate<T> match)
        {
            return Query<T>().Where(o => match(o)).ToList();
        }

        public IList<T> Query<T>(IComparer<T> comparer)
        {
            List<T> list = (List<T>)Query<T>();
            list.Sort(comparer);
            return list;
        }

        /// <summary>
        /// The stored objects that match the query, in storing order unless the query orders them.
        /// </summary>
        internal IObjectSet Execute(SodaQuery query)
        {
            lock (sync)
            {
                CheckOpen();
                return query.Select(stored.Where(s => query.Matches(s.Key)).OrderBy(s => s.Value).Select(s => s.Key));
            }
        }

        private void CheckOpen()
        {
            if (file == null)
            {
                // A closed database gives InvalidOperationException here; db4o throws
                // DatabaseClosedException.
                throw new InvalidOperationException("The database '" + fileName + "' is closed");
            }
        }

        /// <summary>
        /// Removes the object; if its class cascades on delete, also its members (through arrays,
        /// structs and framework collections to their elements).
        /// </summary>
        private void Remove(object obj, HashSet<object> seen)
        {
            if (!seen.Add(obj))
            {
                return;
            }
            stored.Remove(obj);
            if (config.CascadesOnDelete(obj.GetType()))
            {
                foreach (object member in Members(obj))
                {
                    RemoveMember(member, seen);
                }
            }
        }

        private void RemoveMember(object member, HashSet<object> seen)
        {
            Type type = member.GetType();
            string space = type.Namespace ?? "";
            bool passThrough = member is Array || type.IsValueType || (member is IEnumerable && (space == "System" || space.StartsWith("System.")));
            if (!passThrough)
            {
                Remove(member, seen);
            }
            else if (type.IsValueType || seen.Add(member))
            {
                stored.Remove(member);
                foreach (object item in Members(member))
                {
                    RemoveMember(item, seen);
                }
            }
        }

        /// <summary>
        /// The stored values of an object that are objects or structs themselves: array elements,
        /// dictionary keys and values, else the fields that are not transient.
        /// </summary>
        private IEnumerable<object> Members(object obj)
        {
            IEnumerable values;
            if (obj is Array)
            {
                values = (Array)obj;
            }
            else if (ObjectFile.IsDictionary(obj.GetType()))
            {
                values = ((IDictionary)obj).Keys.Cast<object>().Concat(((IDictionary)obj).Values.Cast<object>());
            }
            else
            {
                values = StoredFields(obj.GetType()).Select(f => f.GetValue(obj));
            }
            foreach (object value in values)
            {
                if (value != null && !(value is string || value is Type || value is Delegate || value.GetType().IsPrimitive || value.GetType().IsEnum))
                {
                    yield return value;
                }
            }
        }

        private FieldInfo[] StoredFields(Type type)
        {
            FieldInfo[] fields;
            if (!storedFields.TryGetValue(type, out fields))
            {
                storedFields[type] = fields = ObjectFile.AllFields(type).Where(f => !config.IsTransient(f)).ToArray();
            }
            return fields;
        }
    }
}
