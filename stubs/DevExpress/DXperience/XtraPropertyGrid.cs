// Stands in for DevExpress.DXperience.Demos.XtraPropertyGrid (the DevExpress demos' property-grid
// panel): a user control holding a PropertyGridControl.
namespace DevExpress.DXperience.Demos
{
    using System.Windows.Forms;
    using DevExpress.XtraVerticalGrid;

    /// <summary>
    /// A panel with a property grid filling it.
    /// </summary>
    public class XtraPropertyGrid : UserControl
    {
        private readonly PropertyGridControl propertyGrid = new PropertyGridControl();

        public XtraPropertyGrid()
        {
            propertyGrid.Dock = DockStyle.Fill;
            Controls.Add(propertyGrid);
        }

        public PropertyGridControl PropertyGrid
        {
            get { return propertyGrid; }
        }
    }
}
