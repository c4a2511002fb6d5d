// Stands in for DevExpress.Data.RealTimeSource and RealTimeProxyForObject (DevExpress.Data): a
// data source that hands a grid snapshots of its rows, so the grid never reads a row while it is
// being changed.
namespace DevExpress.Data
{
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;

    /// <summary>
    /// Wraps a DataTable, DataView or list; GetList gives one proxy per row holding its values.
    /// </summary>
    public class RealTimeSource : IListSource
    {
        public object DataSource { get; set; }

        public bool ContainsListCollection
        {
            get { return false; }
        }

        /// <summary>
        /// The wrapped rows as seen now, as RealTimeProxyForObject snapshots.
        /// </summary>
        public IList GetList()
        {
            IList source = ListOf(DataSource);
            List<RealTimeProxyForObject> rows = new List<RealTimeProxyForObject>();
            if (source == null)
                return rows;
            PropertyDescriptorCollection properties = PropertiesOf(source);
            lock (source.SyncRoot)
            {
                foreach (object row in source)
                {
                    Dictionary<PropertyDescriptor, object> content = new Dictionary<PropertyDescriptor, object>();
                    foreach (PropertyDescriptor property in properties)
                        content[property] = property.GetValue(row);
                    rows.Add(new RealTimeProxyForObject(row, content));
                }
            }
            return rows;
        }

        /// <summary>
        /// The column properties of the wrapped rows.
        /// </summary>
        internal PropertyDescriptorCollection GetItemProperties()
        {
            IList source = ListOf(DataSource);
            return source == null ? PropertyDescriptorCollection.Empty : PropertiesOf(source);
        }

        internal static IList ListOf(object dataSource)
        {
            DataTable table = dataSource as DataTable;
            if (table != null)
                return table.DefaultView;
            IListSource listSource = dataSource as IListSource;
            if (listSource != null)
                return listSource.GetList();
            return dataSource as IList;
        }

        internal static PropertyDescriptorCollection PropertiesOf(IList list)
        {
            ITypedList typed = list as ITypedList;
            if (typed != null)
                return typed.GetItemProperties(null);
            if (list.Count > 0 && list[0] != null)
                return TypeDescriptor.GetProperties(list[0]);
            System.Type itemType = ItemTypeOf(list);
            return itemType == null ? PropertyDescriptorCollection.Empty : TypeDescriptor.GetProperties(itemType);
        }

        private static System.Type ItemTypeOf(IList list)
        {
            foreach (System.Type type in list.GetType().GetInterfaces())
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IList<>))
                    return type.GetGenericArguments()[0];
            return null;
        }
    }

    /// <summary>
    /// A snapshot of one row: each column's property and its value when the snapshot was taken.
    /// </summary>
    public class RealTimeProxyForObject
    {
        private readonly object row;
        private readonly Dictionary<PropertyDescriptor, object> content;

        public RealTimeProxyForObject(object row, Dictionary<PropertyDescriptor, object> content)
        {
            this.row = row;
            this.content = content;
        }

        public Dictionary<PropertyDescriptor, object> Content
        {
            get { return content; }
        }

        internal object Row
        {
            get { return row; }
        }

        internal object this[string name]
        {
            get
            {
                foreach (KeyValuePair<PropertyDescriptor, object> pair in content)
                    if (pair.Key.Name == name)
                        return pair.Value;
                return null;
            }
        }
    }
}
