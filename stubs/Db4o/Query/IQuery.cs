// Stands in for db4o's SODA query interfaces IQuery and IConstraint (Db4objects.Db4o.Query).
namespace Db4objects.Db4o.Query
{
    /// <summary>
    /// A query node: the stored objects at the root, a field of them after Descend.
    /// </summary>
    public interface IQuery
    {
        /// <summary>
        /// A Type keeps the objects of that type; any other value keeps the objects equal to it.
        /// </summary>
        IConstraint Constrain(object constraint);

        /// <summary>
        /// The node for the field of that name (a private field, also one of a base class).
        /// </summary>
        IQuery Descend(string fieldName);

        /// <summary>
        /// Runs the whole query.
        /// </summary>
        IObjectSet Execute();

        /// <summary>
        /// Orders the result by this node's value, smallest first.
        /// </summary>
        IQuery OrderAscending();
    }

    /// <summary>
    /// A comparison: equality unless Greater or Smaller is set; Equal added to them includes equal
    /// values; Identity compares references.
    /// </summary>
    public interface IConstraint
    {
        IConstraint Equal();

        IConstraint Greater();

        IConstraint Smaller();

        IConstraint Identity();
    }
}
