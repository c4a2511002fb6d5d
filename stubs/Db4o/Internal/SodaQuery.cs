// Stands in for db4o's SODA query engine (Db4objects.Db4o.Internal): a tree of field nodes
// evaluated against each stored object.
namespace Db4objects.Db4o.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Db4objects.Db4o.Query;

    /// <summary>
    /// SodaQuery implements only Constrain, Descend, Execute and OrderAscending; db4o's IQuery also
    /// offers OrderDescending and Constraints, which this stub lacks.
    /// </summary>
    internal class SodaQuery : IQuery
    {
        private static readonly ConcurrentDictionary<Tuple<Type, string>, FieldInfo> fieldCache = new ConcurrentDictionary<Tuple<Type, string>, FieldInfo>();

        private readonly ObjectContainer container;
        private readonly SodaQuery root;
        private readonly SodaQuery parent;
        private readonly string fieldName;
        private readonly List<Constraint> constraints = new List<Constraint>();
        private readonly List<SodaQuery> children = new List<SodaQuery>();
        private readonly List<SodaQuery> orderings = new List<SodaQuery>();

        internal SodaQuery(ObjectContainer container)
        {
            this.container = container;
            root = this;
        }

        private SodaQuery(SodaQuery parent, string fieldName)
        {
            container = parent.container;
            root = parent.root;
            this.parent = parent;
            this.fieldName = fieldName;
        }

        /// <summary>
        /// A value that is not a Type is compared by CompareValues below, so a stored object
        /// matches only if it is equal to it. In db4o, an object of a stored class given here is
        /// instead used as an example whose set fields must match (query by example).
        /// </summary>
        public IConstraint Constrain(object constraint)
        {
            Constraint c = new Constraint(constraint);
            constraints.Add(c);
            return c;
        }

        public IQuery Descend(string fieldName)
        {
            SodaQuery child = new SodaQuery(this, fieldName);
            children.Add(child);
            return child;
        }

        public IObjectSet Execute()
        {
            return container.Execute(root);
        }

        public IQuery OrderAscending()
        {
            root.orderings.Add(this);
            return this;
        }

        /// <summary>
        /// True if the value meets this node's constraints and each descended field meets its node's.
        /// </summary>
        internal bool Matches(object value)
        {
            return constraints.All(c => c.Matches(value))
                && children.All(child => child.HasField(value) && child.Matches(child.FieldOf(value)));
        }

        /// <summary>
        /// Orders the matching objects by the ordering nodes, first call first.
        /// </summary>
        internal IObjectSet Select(IEnumerable<object> matches)
        {
            IOrderedEnumerable<object> ordered = null;
            foreach (SodaQuery node in orderings)
            {
                Func<object, object> key = node.PathValue;
                ordered = ordered == null ? matches.OrderBy(key, ValueComparer.Instance) : ordered.ThenBy(key, ValueComparer.Instance);
            }
            return new ObjectSet(ordered ?? matches);
        }

        private object PathValue(object stored)
        {
            if (parent == null || stored == null)
            {
                return stored;
            }
            object owner = parent.PathValue(stored);
            return HasField(owner) ? FieldOf(owner) : null;
        }

        private bool HasField(object owner)
        {
            return owner != null && Field(owner.GetType()) != null;
        }

        private object FieldOf(object owner)
        {
            return Field(owner.GetType()).GetValue(owner);
        }

        /// <summary>
        /// The field of this node's name, searched from the class up through its base classes.
        /// </summary>
        private FieldInfo Field(Type type)
        {
            return fieldCache.GetOrAdd(Tuple.Create(type, fieldName), k => ObjectFile.AllFields(type).FirstOrDefault(f => f.Name == fieldName));
        }

        /// <summary>
        /// This constraint offers only Equal, Greater, Smaller and Identity. db4o's IConstraint
        /// also has Like, Contains, StartsWith, EndsWith, Not, And and Or, so constraints here can
        /// be neither combined nor negated.
        /// </summary>
        private class Constraint : IConstraint
        {
            private readonly object value;
            private bool equal, greater, smaller, identity;

            internal Constraint(object value)
            {
                this.value = value;
            }

            public IConstraint Equal() { equal = true; return this; }

            public IConstraint Greater() { greater = true; return this; }

            public IConstraint Smaller() { smaller = true; return this; }

            public IConstraint Identity() { identity = true; return this; }

            internal bool Matches(object candidate)
            {
                if (value is Type)
                {
                    return ((Type)value).IsInstanceOfType(candidate);
                }
                if (identity)
                {
                    return ReferenceEquals(candidate, value);
                }
                int? order = ValueComparer.CompareValues(candidate, value);
                if (order == null)
                {
                    return false;
                }
                if (!greater && !smaller)
                {
                    return order == 0;
                }
                return (greater && order > 0) || (smaller && order < 0) || (equal && order == 0);
            }
        }

        /// <summary>
        /// Compares stored values: numbers and enums by number, strings ordinally, other values
        /// by IComparable or Equals; null where they cannot be compared.
        /// </summary>
        private class ValueComparer : IComparer<object>
        {
            internal static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object x, object y)
            {
                return CompareValues(x, y, true) ?? 0;
            }

            internal static int? CompareValues(object x, object y, bool nullsFirst = false)
            {
                if (x == null || y == null)
                {
                    return x == y ? 0 : nullsFirst ? (x == null ? -1 : 1) : (int?)null;
                }
                if (IsNumber(x) && IsNumber(y))
                {
                    return x is double || x is float || y is double || y is float
                        ? Convert.ToDouble(x).CompareTo(Convert.ToDouble(y))
                        : Convert.ToDecimal(x).CompareTo(Convert.ToDecimal(y));
                }
                if (x is string && y is string)
                {
                    return string.CompareOrdinal((string)x, (string)y);
                }
                if (x.GetType() == y.GetType() && x is IComparable)
                {
                    return ((IComparable)x).CompareTo(y);
                }
                return x.Equals(y) ? 0 : (int?)null;
            }

            private static bool IsNumber(object value)
            {
                TypeCode code = Type.GetTypeCode(value.GetType());
                return code >= TypeCode.SByte && code <= TypeCode.Decimal;
            }
        }

        private class ObjectSet : ArrayList, IObjectSet
        {
            internal ObjectSet(IEnumerable<object> items)
            {
                foreach (object item in items)
                {
                    Add(item);
                }
            }
        }
    }
}
