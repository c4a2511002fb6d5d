// Stands in for DevExpress.XtraEditors.ComboBoxEdit and LookUpEdit (DevExpress.XtraEditors), and
// DevExpress.XtraEditors.Popup.PopupLookUpEditForm: drop-down editors built on the Windows Forms
// ComboBox that keep their value in EditValue.
namespace DevExpress.XtraEditors
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// A combo box of Properties.Items. EditValue is the chosen item, or the typed text.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        private static readonly object none = new object();
        private readonly RepositoryItemComboBox properties = new RepositoryItemComboBox();
        private bool applying;
        private object outside;
        private object bound;
        private bool setting;

        public event EventHandler EditValueChanged;

        public ComboBoxEdit()
        {
            properties.Changed += delegate { ApplyProperties(); };
        }

        public RepositoryItemComboBox Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// A value set that is not in the list (null too) is kept as it is while its text stays shown.
        /// </summary>
        public object EditValue
        {
            get { return SelectedItem ?? (outside == none ? null : outside ?? Text); }
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                outside = index >= 0 ? null : value ?? none;
                setting = true;
                try
                {
                    if (index >= 0)
                        SelectedIndex = index;
                    else
                    {
                        SelectedIndex = -1;
                        Text = value == null ? string.Empty : value.ToString();
                    }
                }
                finally
                {
                    setting = false;
                }
            }
        }

        private void ApplyProperties()
        {
            applying = true;
            try
            {
                object selected = SelectedItem;
                string text = Text;
                Items.Clear();
                foreach (object item in properties.Items)
                    Items.Add(item);
                Sorted = properties.Sorted;
                DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard && !properties.ReadOnly
                    ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                if (selected != null && Items.Contains(selected))
                    SelectedItem = selected;
                else if (DropDownStyle == ComboBoxStyle.DropDown)
                    Text = text;
            }
            finally
            {
                applying = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (applying)
                return;
            properties.RaiseSelectedIndexChanged(this);
            OnEditValueChanged(EventArgs.Empty);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!setting)
                outside = null;
            if (!applying && SelectedIndex < 0)
                OnEditValueChanged(EventArgs.Empty);
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            if (EditValueChanged != null)
                EditValueChanged(this, e);
            properties.RaiseEditValueChanged(this);
        }
    }

    /// <summary>
    /// A combo box bound to Properties.DataSource: it shows DisplayMember and EditValue is the
    /// ValueMember of the chosen row.
    /// </summary>
    public partial class LookUpEdit : ComboBox
    {
        private readonly RepositoryItemLookUpEdit properties = new RepositoryItemLookUpEdit();
        private bool applying;
        private object outside;
        private object bound;

        public event EventHandler EditValueChanged;

        public LookUpEdit()
        {
            properties.Changed += delegate { ApplyProperties(); };
            FormattingEnabled = true;
        }

        public RepositoryItemLookUpEdit Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// A value set that no row of the list has is kept as it is, with no row chosen.
        /// </summary>
        public object EditValue
        {
            get { return SelectedIndex < 0 ? outside : Member(SelectedItem, ValueMember); }
            set
            {
                outside = null;
                if (value == null || value == DBNull.Value)
                    SelectedIndex = -1;
                else
                    SelectedIndex = Items.Cast<object>().ToList().FindIndex(row => Equals(Member(row, ValueMember), value));
                if (value != null && value != DBNull.Value && SelectedIndex < 0)
                {
                    outside = value;
                    OnEditValueChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The index of the chosen row; -1, or an index past the rows, chooses none.
        /// </summary>
        public int ItemIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value < Items.Count ? value : -1; }
        }

        public bool IsPopupOpen
        {
            get { return DroppedDown; }
        }

        /// <summary>
        /// The open drop-down, or null.
        /// </summary>
        public object PopupWindow
        {
            get { return DroppedDown ? new Popup.PopupLookUpEditForm(this) : null; }
        }

        private void ApplyProperties()
        {
            applying = true;
            try
            {
                DropDownStyle = properties.TextEditStyle == TextEditStyles.Standard && properties.SearchMode != SearchMode.OnlyInPopup
                    ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                AutoCompleteSource = AutoCompleteSource.ListItems;
                AutoCompleteMode = DropDownStyle == ComboBoxStyle.DropDown ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
                if (properties.PopupWidth > 0)
                    DropDownWidth = properties.PopupWidth;
                if (!Equals(bound, properties.DataSource) || DisplayMember != (properties.DisplayMember ?? string.Empty)
                    || ValueMember != (properties.ValueMember ?? string.Empty))
                {
                    DataSource = null;
                    DisplayMember = properties.DisplayMember ?? string.Empty;
                    ValueMember = properties.ValueMember ?? string.Empty;
                    bound = properties.DataSource;
                    // A plain sequence (a query) is bound as the list of its rows.
                    DataSource = bound is System.Collections.IList || bound is System.ComponentModel.IListSource || !(bound is System.Collections.IEnumerable)
                        ? bound : System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<object>((System.Collections.IEnumerable)bound));
                    SelectedIndex = -1;
                }
            }
            finally
            {
                applying = false;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex >= 0)
                outside = null;
            if (!applying)
                OnEditValueChanged(EventArgs.Empty);
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            if (EditValueChanged != null)
                EditValueChanged(this, e);
            properties.RaiseEditValueChanged(this);
        }

        /// <summary>
        /// A row shows its DisplayMember, whatever its Browsable attribute (list binding skips the non-browsable ones).
        /// </summary>
        protected override void OnFormat(ListControlConvertEventArgs e)
        {
            e.Value = Member(e.ListItem, DisplayMember) ?? e.Value;
            base.OnFormat(e);
        }

        /// <summary>
        /// The row's member of that name, or the row itself when it has none.
        /// </summary>
        private static object Member(object row, string name)
        {
            PropertyDescriptor member = row == null || string.IsNullOrEmpty(name) ? null : TypeDescriptor.GetProperties(row).Find(name, true);
            return member == null ? row : member.GetValue(row);
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>
    /// The drop-down of a look-up editor; CurrentValue is the value of its highlighted row.
    /// </summary>
    public class PopupLookUpEditForm
    {
        private readonly LookUpEdit owner;

        public PopupLookUpEditForm(LookUpEdit owner)
        {
            this.owner = owner;
        }

        public object CurrentValue
        {
            get { return owner.SelectedIndex < 0 ? null : owner.SelectedValue; }
        }
    }
}
