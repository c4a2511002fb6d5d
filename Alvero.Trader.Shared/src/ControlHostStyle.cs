namespace Alvero.Trader.Shared
{
    /// <summary>
    /// How a page hosts its controls. TABBED_SINGLE_PAGE and TABBED are cast to and from
    /// PageType Single (1) and Multi (2), so they keep those values.
    /// </summary>
    public enum ControlHostStyle
    {
        SINGLE_TAB_BASED = 0,
        TABBED_SINGLE_PAGE = 1,
        TABBED = 2,
        VERTICAL_TABBED = 3,
        VERTICAL_TABBED_NAV = 4,
        DockManager = 5,
        Tabcontrol = 6,
        Form = 7,
        SingleForm = 8,
        AddPage = 9,
        Floating = 10,
    }
}
