// Stands in for DevExpress.XtraEditors.ListBoxControl (DevExpress.XtraEditors), built on the
// Windows Forms ListBox: Items, SelectedIndex and the rest come from there.
namespace DevExpress.XtraEditors
{
    using System.Windows.Forms;

    /// <summary>
    /// A list box of items.
    /// </summary>
    public partial class ListBoxControl : ListBox, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        /// <summary>
        /// Ascending or descending sorts the items; only ascending order is kept by the list box.
        /// </summary>
        public SortOrder SortOrder
        {
            get { return Sorted ? SortOrder.Ascending : SortOrder.None; }
            set { Sorted = value != SortOrder.None; }
        }
    }
}
