// Stands in for DevExpress.XtraVerticalGrid.PropertyGridControl, DefaultEditorsCollection and
// DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs/Handler
// (DevExpress.XtraVerticalGrid): an object's properties on the Windows Forms PropertyGrid. Its rows
// are named "row" + property name as DevExpress names them; FocusedRow is the selected one, and
// CustomRecordCellEdit handlers are asked for each row's editor when an object is selected (see
// RowEditors.cs for how the editors are used).
namespace DevExpress.XtraVerticalGrid
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraVerticalGrid.Events;
    using DevExpress.XtraVerticalGrid.Rows;

    /// <summary>
    /// The editors to use by property type.
    /// </summary>
    public class DefaultEditorsCollection : Dictionary<Type, RepositoryItem>
    {
    }

    /// <summary>
    /// A property grid of SelectedObject.
    /// </summary>
    public class PropertyGridControl : PropertyGrid
    {
        private readonly DefaultEditorsCollection defaultEditors = new DefaultEditorsCollection();
        private readonly Dictionary<string, EditorRow> rows = new Dictionary<string, EditorRow>();

        public event GetCustomRowCellEditEventHandler CustomRecordCellEdit;

        private object selectedObject;
        private RowEditorProvider provider;

        public bool AutoGenerateRows { get; set; }

        /// <summary>
        /// The object whose properties are shown; the grid shows it with the rows' editors.
        /// </summary>
        public new object SelectedObject
        {
            get { return selectedObject; }
            set
            {
                if (provider != null)
                    TypeDescriptor.RemoveProvider(provider, selectedObject);
                provider = null;
                selectedObject = value;
                Dictionary<string, RepositoryItem> editors = ChooseEditors();
                if (value != null && editors.Count > 0)
                {
                    provider = new RowEditorProvider(value, editors);
                    TypeDescriptor.AddProvider(provider, value);
                }
                base.SelectedObject = value;
            }
        }

        public DefaultEditorsCollection DefaultEditors
        {
            get { return defaultEditors; }
        }

        /// <summary>
        /// The row of the selected property, or null.
        /// </summary>
        public BaseRow FocusedRow
        {
            get
            {
                GridItem item = SelectedGridItem;
                return item == null || item.PropertyDescriptor == null ? null : RowOf(item);
            }
        }

        private EditorRow RowOf(GridItem item)
        {
            EditorRow row = RowOf(item.PropertyDescriptor);
            row.Properties.SetValueQuietly(item.Value);
            return row;
        }

        private EditorRow RowOf(PropertyDescriptor property)
        {
            string name = "row" + property.Name;
            EditorRow row;
            if (!rows.TryGetValue(name, out row))
            {
                row = new EditorRow(property.Name);
                row.Name = name;
                row.Properties.Caption = property.DisplayName;
                rows[name] = row;
            }
            return row;
        }

        /// <summary>
        /// Makes the new object's rows; the CustomRecordCellEdit handlers choose each row's editor
        /// (a DefaultEditors entry for its type unless they choose another). Gives the editors by
        /// property name.
        /// </summary>
        private Dictionary<string, RepositoryItem> ChooseEditors()
        {
            Dictionary<string, RepositoryItem> editors = new Dictionary<string, RepositoryItem>();
            rows.Clear();
            if (selectedObject == null)
                return editors;
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(selectedObject))
            {
                if (!property.IsBrowsable)
                    continue;
                EditorRow row = RowOf(property);
                RepositoryItem editor;
                defaultEditors.TryGetValue(property.PropertyType, out editor);
                GetCustomRowCellEditEventArgs args = new GetCustomRowCellEditEventArgs(row, editor);
                if (CustomRecordCellEdit != null)
                    CustomRecordCellEdit(this, args);
                row.Properties.RowEdit = args.RepositoryItem;
                if (args.RepositoryItem != null)
                    editors[property.Name] = args.RepositoryItem;
            }
            return editors;
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    using System;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraVerticalGrid.Rows;

    /// <summary>
    /// A row asking which editor to use; the handler may set RepositoryItem.
    /// </summary>
    public class GetCustomRowCellEditEventArgs : EventArgs
    {
        public GetCustomRowCellEditEventArgs(BaseRow row, RepositoryItem repositoryItem)
        {
            Row = row;
            RepositoryItem = repositoryItem;
        }

        public BaseRow Row { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomRowCellEditEventHandler(object sender, GetCustomRowCellEditEventArgs e);
}
