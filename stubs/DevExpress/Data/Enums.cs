// Stands in for the DevExpress.Data enumerations (DevExpress.Data): ColumnSortOrder,
// SummaryItemType, UnboundColumnType; and DevExpress.Data.PivotGrid.PivotSummaryType.
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }

    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }

    public enum UnboundColumnType
    {
        Bound,
        Decimal,
        String
    }
}

namespace DevExpress.Data.PivotGrid
{
    public enum PivotSummaryType
    {
        Count,
        Custom
    }
}
