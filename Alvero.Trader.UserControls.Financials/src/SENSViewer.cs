/*
 * Shows a grid that fills the control and is bound in IniUserControl after the base
 * initialisation. The property overrides identify the control as the SENS viewer.
 */
using System.Windows.Forms;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Alvero.Trader.UserControls.Financials
{
    /// <summary>
    /// Lists the SENS announcements received this session (SENSManager.SensTable), newest as they arrive.
    /// </summary>
    public class SENSViewer : Alvero.Trader.UserControls.Base.UserControlBase
    {
        private GridControl gcSens = new GridControl();
        private GridView gvSens = new GridView();

        public override ControlTypes ControlType { get { return ControlTypes.SENSViewer; } }
        public override string Description { get { return "SENS Viewer"; } }
        public override string FriendlyName { get { return "SENS"; } }
        public override string Namespace { get { return this.GetType().Namespace; } }
        public override string FullName { get { return this.GetType().FullName; } }

        public override void IniUserControl()
        {
            base.IniUserControl();
            gcSens.Dock = DockStyle.Fill;
            // Linking the grid and view both ways makes gvSens the view the grid displays.
            gcSens.MainView = gvSens;
            gvSens.GridControl = gcSens;
            // The static SensTable is read once here. Announcements added afterwards appear only
            // through change notifications from the bound object.
            gcSens.DataSource = SENSManager.SensTable;
            Controls.Add(gcSens);
        }
    }
}
