// Stands in for db4o's configuration objects (Db4objects.Db4o.Internal): the settings the
// stand-in container uses.
namespace Db4objects.Db4o.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Db4objects.Db4o.Config;

    internal class Configuration : IConfiguration
    {
        private readonly HashSet<string> transientAttributes = new HashSet<string>();
        private readonly Dictionary<Type, ClassConfig> classes = new Dictionary<Type, ClassConfig>();

        internal int Messages { get; private set; }

        internal bool Flush { get; private set; } = true;

        public void MessageLevel(int level) { Messages = level; }

        public void MarkTransient(string attributeName) { lock (classes) transientAttributes.Add(attributeName); }

        public void OptimizeNativeQueries(bool optimize) { }

        public void WeakReferences(bool flag) { }

        public void AllowVersionUpdates(bool flag) { }

        public void FlushFileBuffers(bool flag) { Flush = flag; }

        public void ActivationDepth(int depth) { }

        public IObjectClass ObjectClass(object clazz)
        {
            // Anything that is not a Type stands for its own class here, so a class name passed as
            // a string configures System.String, unlike db4o, which reads a string as the name of
            // the class to configure.
            Type type = clazz as Type ?? clazz.GetType();
            lock (classes)
            {
                ClassConfig config;
                if (!classes.TryGetValue(type, out config))
                {
                    classes[type] = config = new ClassConfig();
                }
                return config;
            }
        }

        /// <summary>
        /// Fields not stored: those marked transient, [NonSerialized] ones, delegates and pointers.
        /// </summary>
        internal bool IsTransient(FieldInfo field)
        {
            lock (classes)
            {
                return field.IsNotSerialized || field.FieldType.IsPointer
                    || typeof(Delegate).IsAssignableFrom(field.FieldType)
                    || field.GetCustomAttributesData().Any(a => transientAttributes.Contains(a.AttributeType.FullName));
            }
        }

        /// <summary>
        /// True if the type, a base class or an interface of it cascades on delete.
        /// </summary>
        internal bool CascadesOnDelete(Type type)
        {
            lock (classes)
            {
                return classes.Any(c => c.Value.Cascade && c.Key.IsAssignableFrom(type));
            }
        }

        private class ClassConfig : IObjectClass, IObjectField
        {
            internal bool Cascade;

            /// <summary>
            /// The field name is ignored and the class's own settings come back, so a setting made
            /// through any field lands on the class, unlike db4o, which keeps a separate
            /// configuration for each named field.
            /// </summary>
            public IObjectField ObjectField(string fieldName) { return this; }

            public void CascadeOnDelete(bool flag) { Cascade = flag; }

            public void CascadeOnUpdate(bool flag) { }

            public void UpdateDepth(int depth) { }

            public void Indexed(bool flag) { }
        }
    }
}
