// Stands in for DevExpress.XtraGrid.Views.BandedGrid.BandedGridView (DevExpress.XtraGrid): a grid
// view whose column headers are grouped in bands; here a plain grid view.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// A banded grid view.
    /// </summary>
    public class BandedGridView : GridView
    {
    }
}
