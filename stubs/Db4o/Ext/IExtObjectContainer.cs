// Stands in for db4o's IExtObjectContainer (Db4objects.Db4o.Ext).
namespace Db4objects.Db4o.Ext
{
    using Db4objects.Db4o.Config;

    /// <summary>
    /// The extended interface of an object container.
    /// </summary>
    public interface IExtObjectContainer : IObjectContainer
    {
        /// <summary>
        /// The configuration of this container.
        /// </summary>
        IConfiguration Configure();
    }
}
