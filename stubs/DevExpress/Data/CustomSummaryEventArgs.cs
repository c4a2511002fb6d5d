// Stands in for DevExpress.Data.CustomSummaryEventArgs and CustomSummaryProcess (DevExpress.Data):
// the data of a custom summary calculation.
namespace DevExpress.Data
{
    using System;

    public enum CustomSummaryProcess
    {
        Start,
        Calculate,
        Finalize
    }

    /// <summary>
    /// One step of a custom summary: the handler reads FieldValue and sets TotalValue.
    /// </summary>
    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(int rowHandle, object fieldValue, object item, CustomSummaryProcess process)
        {
            RowHandle = rowHandle;
            FieldValue = fieldValue;
            Item = item;
            SummaryProcess = process;
        }

        public int RowHandle { get; private set; }
        public object FieldValue { get; private set; }
        public object Item { get; private set; }
        public CustomSummaryProcess SummaryProcess { get; private set; }
        public object TotalValue { get; set; }
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}
