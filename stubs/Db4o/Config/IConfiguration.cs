// Stands in for db4o's configuration interfaces IConfiguration, IObjectClass and IObjectField
// (Db4objects.Db4o.Config).
namespace Db4objects.Db4o.Config
{
    /// <summary>
    /// Settings of an object container. The stand-in keeps all objects whole in memory and scans
    /// them for queries, so activation depth, weak references, indexes, native query
    /// optimisation and version updates change nothing in it.
    /// </summary>
    public interface IConfiguration
    {
        /// <summary>
        /// 0: silent; 1 or more: messages when a file is opened or closed.
        /// </summary>
        void MessageLevel(int level);

        /// <summary>
        /// Fields carrying the attribute of this full type name are not stored.
        /// </summary>
        void MarkTransient(string attributeName);

        void OptimizeNativeQueries(bool optimize);

        void WeakReferences(bool flag);

        void AllowVersionUpdates(bool flag);

        /// <summary>
        /// Whether a commit forces the file's data to disk.
        /// </summary>
        void FlushFileBuffers(bool flag);

        /// <summary>
        /// The settings of a class, given as its Type.
        /// </summary>
        IObjectClass ObjectClass(object clazz);

        void ActivationDepth(int depth);
    }

    /// <summary>
    /// Settings of one stored class. Set always stores the whole graph of an object, so
    /// CascadeOnUpdate and UpdateDepth change nothing in the stand-in.
    /// </summary>
    public interface IObjectClass
    {
        IObjectField ObjectField(string fieldName);

        /// <summary>
        /// Deleting an object of this class deletes its members too.
        /// </summary>
        void CascadeOnDelete(bool flag);

        void CascadeOnUpdate(bool flag);

        void UpdateDepth(int depth);
    }

    /// <summary>
    /// Settings of one field.
    /// </summary>
    public interface IObjectField
    {
        void Indexed(bool flag);
    }
}
