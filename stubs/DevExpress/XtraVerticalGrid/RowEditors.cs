// Stands in for the in-place editors of DevExpress.XtraVerticalGrid.PropertyGridControl
// (DevExpress.XtraVerticalGrid): while an object is selected, a type description provider added for
// that object gives each of its properties the editor its row was given. A combo box's items become
// the property's list of values; a popup container drops down its PopupControl between QueryPopUp and
// QueryResultValue; a button editor raises ButtonClick on a ButtonEdit holding the value and takes
// its text back; a text editor with a PasswordChar masks the value.
namespace DevExpress.XtraVerticalGrid
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Linq;
    using System.Windows.Forms.Design;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// Gives the selected object, while it is shown, the descriptor with the rows' editors.
    /// </summary>
    internal class RowEditorProvider : TypeDescriptionProvider
    {
        private readonly Dictionary<string, RepositoryItem> editors;

        internal RowEditorProvider(object target, Dictionary<string, RepositoryItem> editors)
            : base(TypeDescriptor.GetProvider(target))
        {
            this.editors = editors;
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            return new RowEditorObject(base.GetTypeDescriptor(objectType, instance), instance, editors);
        }
    }

    /// <summary>
    /// The selected object as the property grid sees it: its properties with the rows' editors.
    /// </summary>
    internal class RowEditorObject : CustomTypeDescriptor
    {
        private readonly object target;
        private readonly Dictionary<string, RepositoryItem> editors;

        internal RowEditorObject(ICustomTypeDescriptor parent, object target, Dictionary<string, RepositoryItem> editors)
            : base(parent)
        {
            this.target = target;
            this.editors = editors;
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return new PropertyDescriptorCollection(base.GetProperties(attributes).Cast<PropertyDescriptor>()
                .Select(p => editors.ContainsKey(p.Name) ? new RowEditorProperty(p, editors[p.Name]) : p).ToArray());
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            return target;
        }
    }

    /// <summary>
    /// A property edited with a row's editor.
    /// </summary>
    internal class RowEditorProperty : PropertyDescriptor
    {
        private readonly PropertyDescriptor inner;
        private readonly RepositoryItem editor;

        internal RowEditorProperty(PropertyDescriptor inner, RepositoryItem editor)
            : base(inner, Masked(editor) ? new Attribute[] { PasswordPropertyTextAttribute.Yes } : null)
        {
            this.inner = inner;
            this.editor = editor;
        }

        private static bool Masked(RepositoryItem editor)
        {
            // Any PasswordChar other than '\0' only switches masking on here, and the Windows
            // Forms PropertyGrid masks with its own character. A DevExpress text editor shows the
            // PasswordChar it was given.
            RepositoryItemTextEdit text = editor as RepositoryItemTextEdit;
            return text != null && text.PasswordChar != '\0';
        }

        public override Type ComponentType { get { return inner.ComponentType; } }
        public override bool IsReadOnly { get { return inner.IsReadOnly; } }
        public override Type PropertyType { get { return inner.PropertyType; } }
        public override bool CanResetValue(object component) { return inner.CanResetValue(component); }
        public override object GetValue(object component) { return inner.GetValue(component); }
        public override void ResetValue(object component) { inner.ResetValue(component); }
        public override void SetValue(object component, object value) { inner.SetValue(component, value); }
        public override bool ShouldSerializeValue(object component) { return inner.ShouldSerializeValue(component); }

        public override TypeConverter Converter
        {
            get
            {
                RepositoryItemComboBox combo = editor as RepositoryItemComboBox;
                return combo == null ? inner.Converter : new ItemsConverter(inner.Converter, combo);
            }
        }

        public override object GetEditor(Type editorBaseType)
        {
            if (editorBaseType == typeof(UITypeEditor) && (editor is RepositoryItemPopupContainerEdit
                || editor.GetType() == typeof(RepositoryItemButtonEdit)))
                return new RowUITypeEditor(editor);
            return inner.GetEditor(editorBaseType);
        }
    }

    /// <summary>
    /// Offers a combo box's items as the values of a property.
    /// </summary>
    internal class ItemsConverter : TypeConverter
    {
        private readonly TypeConverter inner;
        private readonly RepositoryItemComboBox combo;

        internal ItemsConverter(TypeConverter inner, RepositoryItemComboBox combo)
        {
            this.inner = inner;
            this.combo = combo;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return inner.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return inner.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            return inner.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return combo.TextEditStyle != TextEditStyles.Standard;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(combo.Items.Select(i => i is string ? inner.ConvertFromInvariantString((string)i) : i).ToArray());
        }
    }

    /// <summary>
    /// Edits a value with a popup container (drop-down) or a button editor (dialog).
    /// </summary>
    internal class RowUITypeEditor : UITypeEditor
    {
        private readonly RepositoryItem editor;

        internal RowUITypeEditor(RepositoryItem editor)
        {
            this.editor = editor;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return editor is RepositoryItemPopupContainerEdit ? UITypeEditorEditStyle.DropDown : UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            RepositoryItemPopupContainerEdit popup = editor as RepositoryItemPopupContainerEdit;
            if (popup != null)
            {
                IWindowsFormsEditorService service = provider == null ? null
                    : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (service == null || popup.PopupControl == null || !popup.RaiseQueryPopUp(context))
                    return value;
                service.DropDownControl(popup.PopupControl);
                return popup.RaiseQueryResultValue(context, value);
            }
            RepositoryItemButtonEdit buttons = (RepositoryItemButtonEdit)editor;
            ButtonEdit edit = new ButtonEdit();
            edit.Text = Convert.ToString(value);
            // The handlers here always get the first button in Buttons (or a new EditorButton when
            // there is none), on a new ButtonEdit that holds the value as text. In DevExpress,
            // ButtonClick reports the button that was actually pressed, on the row's own editor.
            buttons.RaiseButtonClick(edit, buttons.Buttons.Count > 0 ? buttons.Buttons[0] : new EditorButton());
            return context != null && context.PropertyDescriptor != null && context.PropertyDescriptor.PropertyType != typeof(string)
                ? context.PropertyDescriptor.Converter.ConvertFromString(edit.Text) : edit.Text;
        }
    }
}
