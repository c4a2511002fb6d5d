// Stands in for DevExpress.XtraReports.UI.XtraReport (DevExpress.XtraReports): a report; the product
// names its namespace but builds no report.
namespace DevExpress.XtraReports.UI
{
    using System.ComponentModel;

    /// <summary>
    /// A report.
    /// </summary>
    public class XtraReport : Component
    {
    }
}
