// Stands in for DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum, ShowFilterPanelMode,
// CustomColumnDisplayTextEventArgs/Handler, FocusedRowChangedEventArgs/Handler and ViewFilter
// (DevExpress.XtraGrid): the enumerations and event data of column views.
namespace DevExpress.XtraGrid.Views.Base
{
    using System;
    using DevExpress.Data.Filtering;
    using DevExpress.XtraGrid.Columns;

    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways
    }

    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }

    /// <summary>
    /// The text a cell is about to show; the handler may set DisplayText.
    /// </summary>
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int rowHandle)
        {
            Column = column;
            Value = value;
            DisplayText = displayText;
            GroupRowHandle = rowHandle;
        }

        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }

        /// <summary>
        /// The handle of the row whose cell this is.
        /// </summary>
        public int GroupRowHandle { get; private set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int focusedRowHandle)
        {
            FocusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>
    /// The filter of a view.
    /// </summary>
    public class ViewFilter
    {
        private readonly ColumnView view;

        internal ViewFilter(ColumnView view)
        {
            this.view = view;
        }

        public CriteriaOperator Criteria
        {
            get { return view.ActiveFilterCriteria; }
        }
    }
}
