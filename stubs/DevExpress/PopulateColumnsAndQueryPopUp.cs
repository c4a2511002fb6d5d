// Stands in for DevExpress members the chart, financials and portfolio controls call:
// ColumnView.PopulateColumns(object) (DevExpress.XtraGrid.Views.Base) and LookUpEdit.QueryPopUp
// (DevExpress.XtraEditors).
namespace DevExpress.XtraGrid.Views.Base
{
    using System.ComponentModel;
    using DevExpress.Data;
    using DevExpress.XtraGrid.Columns;

    public abstract partial class ColumnView
    {
        /// <summary>
        /// Makes one visible column per field of the given data source, in place of the columns there were.
        /// </summary>
        public void PopulateColumns(object dataSource)
        {
            System.Collections.IList list = RealTimeSource.ListOf(dataSource);
            properties = list == null ? PropertyDescriptorCollection.Empty : RealTimeSource.PropertiesOf(list);
            PopulateColumns();
        }
    }
}

namespace DevExpress.XtraEditors
{
    using System;
    using System.ComponentModel;

    public partial class LookUpEdit
    {
        /// <summary>
        /// Raised before the drop-down opens; a handler may cancel it.
        /// </summary>
        public event CancelEventHandler QueryPopUp;

        protected override void OnDropDown(EventArgs e)
        {
            CancelEventArgs query = new CancelEventArgs();
            if (QueryPopUp != null)
                QueryPopUp(this, query);
            if (query.Cancel)
                BeginInvoke((Action)delegate { DroppedDown = false; });
            base.OnDropDown(e);
        }
    }
}
