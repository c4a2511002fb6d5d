// Stands in for the DevExpress.XtraGrid.Views option classes (DevExpress.XtraGrid):
// ColumnViewOptionsBehavior, GridOptionsView, GridOptionsSelection, GridOptionsFilter,
// GridOptionsCustomization, GridOptionsNavigation, GridOptionsMenu, GridOptionsPrint,
// GridOptionsDetail and DrawFocusRectStyle. The grid reads Editable, MultiSelect, ShowColumnHeaders,
// ShowIndicator, ShowHorzLines/ShowVertLines, ColumnAutoWidth and AllowSort; the rest are kept.
namespace DevExpress.XtraGrid.Views.Base
{
    using DevExpress.Utils;

    /// <summary>
    /// Setting any of these options only stores the value, unlike DevExpress, where an option
    /// change notifies the view so that it updates. Defaults not set here start as false or as the
    /// enumeration's first member.
    /// </summary>
    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Views.Base;

    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFullFocus
    }

    public class GridOptionsView
    {
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowPreviewLines { get; set; }
        public bool ShowChildrenInGroupPanel { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
    }

    public class GridOptionsFilter
    {
        public bool UseNewCustomFilterDialog { get; set; }
        public bool AllowMRUFilterList { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableFooterMenu { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool PrintVertLines { get; set; } = true;
        public bool PrintHorzLines { get; set; } = true;
        public bool PrintGroupFooter { get; set; } = true;
        public bool PrintFooter { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableDetailToolTip { get; set; }
        public bool ShowDetailTabs { get; set; } = true;
        public bool AllowExpandEmptyDetails { get; set; }
    }
}
