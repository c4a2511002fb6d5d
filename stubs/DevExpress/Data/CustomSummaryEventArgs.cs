// Stands in for DevExpress.Data.CustomSummaryEventArgs and CustomSummaryEventHandler
// (DevExpress.Data): the data of a custom summary calculation.
namespace DevExpress.Data
{
    using System;

    /// <summary>
    /// A custom summary to compute: the handler sets TotalValue.
    /// </summary>
    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; private set; }
        public object TotalValue { get; set; }
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}
