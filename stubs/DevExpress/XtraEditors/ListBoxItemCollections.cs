// Stands in for DevExpress.XtraEditors members parts 008 and 009 call: the list boxes' item
// collections (ListBoxItemCollection with BeginUpdate/EndUpdate; CheckedListBoxItemCollection
// whose items carry Value and CheckState).
namespace DevExpress.XtraEditors
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;

    public partial class ListBoxControl
    {
        public new ListBoxItemCollection Items
        {
            get { return (ListBoxItemCollection)base.Items; }
        }

        /// <summary>
        /// The selected item (the list holds no value member).
        /// </summary>
        public new object SelectedValue
        {
            get { return SelectedItem; }
        }

        protected override ObjectCollection CreateItemCollection()
        {
            return new ListBoxItemCollection(this);
        }
    }

    public partial class CheckedListBoxControl
    {
        private CheckedListBoxItemCollection items;

        public new CheckedListBoxItemCollection Items
        {
            get
            {
                if (items == null) items = new CheckedListBoxItemCollection(this);
                return items;
            }
        }

        /// <summary>
        /// The selected item (the list holds no value member).
        /// </summary>
        public new object SelectedValue
        {
            get { return SelectedItem; }
        }

        internal CheckedListBox.ObjectCollection BaseItems
        {
            get { return base.Items; }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    using System.Windows.Forms;

    /// <summary>
    /// A list box's items; updates between BeginUpdate and EndUpdate repaint once.
    /// </summary>
    public class ListBoxItemCollection : ListBox.ObjectCollection
    {
        private readonly ListBox owner;

        public ListBoxItemCollection(ListBox owner) : base(owner)
        {
            this.owner = owner;
        }

        public void BeginUpdate()
        {
            owner.BeginUpdate();
        }

        public void EndUpdate()
        {
            owner.EndUpdate();
        }
    }

    /// <summary>
    /// The items of a checked list box, each seen as a CheckedListBoxItem.
    /// </summary>
    public class CheckedListBoxItemCollection
    {
        private readonly CheckedListBoxControl owner;

        public CheckedListBoxItemCollection(CheckedListBoxControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.BaseItems.Count; }
        }

        public CheckedListBoxItem this[int index]
        {
            get { return new CheckedListBoxItem(owner, index); }
        }

        public int Add(object value, bool isChecked)
        {
            return owner.BaseItems.Add(value, isChecked);
        }

        public void Clear()
        {
            owner.BaseItems.Clear();
        }
    }

    /// <summary>
    /// One item of a checked list box: its value and check state.
    /// </summary>
    public class CheckedListBoxItem
    {
        private readonly CheckedListBoxControl owner;
        private readonly int index;

        internal CheckedListBoxItem(CheckedListBoxControl owner, int index)
        {
            this.owner = owner;
            this.index = index;
        }

        public object Value
        {
            get { return owner.BaseItems[index]; }
        }

        public CheckState CheckState
        {
            get { return owner.GetItemCheckState(index); }
            set { owner.SetItemCheckState(index, value); }
        }
    }
}
