// Stands in for db4o's IObjectContainer and IObjectSet (Db4objects.Db4o).
namespace Db4objects.Db4o
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Db4objects.Db4o.Ext;
    using Db4objects.Db4o.Query;

    /// <summary>
    /// A database of objects kept in one file.
    /// </summary>
    public interface IObjectContainer
    {
        /// <summary>
        /// Stores a new object, or updates one already stored; objects it references are stored too.
        /// </summary>
        void Set(object obj);

        /// <summary>
        /// Removes a stored object (and its members where the class cascades on delete).
        /// </summary>
        void Delete(object obj);

        /// <summary>
        /// Writes all stored objects to the file.
        /// </summary>
        void Commit();

        /// <summary>
        /// Commits and releases the file; false if the container was already closed.
        /// </summary>
        bool Close();

        /// <summary>
        /// Loads the object's members to the given depth.
        /// </summary>
        void Activate(object obj, int depth);

        IExtObjectContainer Ext();

        /// <summary>
        /// A new query over the stored objects.
        /// </summary>
        IQuery Query();

        /// <summary>
        /// All stored objects of the type T.
        /// </summary>
        IList<T> Query<T>();

        /// <summary>
        /// All stored objects of the given type.
        /// </summary>
        IList<T> Query<T>(Type extent);

        /// <summary>
        /// The stored objects of the type T that match the predicate.
        /// </summary>
        IList<T> Query<T>(Predicate<T> match);

        /// <summary>
        /// All stored objects of the type T, sorted by the comparer.
        /// </summary>
        IList<T> Query<T>(IComparer<T> comparer);
    }

    /// <summary>
    /// The result of a query.
    /// </summary>
    public interface IObjectSet : IList
    {
    }
}
