// Stands in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress.XtraGrid): so far only its
// paint style and the appearances a grid colour scheme sets.
namespace DevExpress.XtraGrid.Views.Grid
{
    using System.ComponentModel;

    /// <summary>
    /// A grid view: how a grid control shows its rows.
    /// </summary>
    public class GridView : Component
    {
        private string paintStyleName = "Default";
        private readonly GridViewAppearances appearance = new GridViewAppearances();

        public string PaintStyleName
        {
            get { return paintStyleName; }
            set { paintStyleName = value; }
        }

        public GridViewAppearances Appearance
        {
            get { return appearance; }
        }
    }
}
