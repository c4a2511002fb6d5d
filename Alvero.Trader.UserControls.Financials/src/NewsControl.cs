/*
 * Hosts a grid that fills the control and is built in IniUserControl after the base
 * initialisation. The property overrides identify the control as the news viewer.
 */
using System.Windows.Forms;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Alvero.Trader.UserControls.Financials
{
    /// <summary>
    /// Lists the stored financials news (FinancialsManager.GetFinancialsNews).
    /// </summary>
    public class NewsControl : Alvero.Trader.UserControls.Base.UserControlBase
    {
        private GridControl gcNews = new GridControl();
        private GridView gvNews = new GridView();

        public override ControlTypes ControlType { get { return ControlTypes.NewsControl; } }
        public override string Description { get { return "News Viewer"; } }
        public override string FriendlyName { get { return "News"; } }
        public override string Namespace { get { return this.GetType().Namespace; } }
        public override string FullName { get { return this.GetType().FullName; } }

        public override void IniUserControl()
        {
            base.IniUserControl();
            gcNews.Dock = DockStyle.Fill;
            // Linking the grid and view both ways makes gvNews the view the grid displays.
            gcNews.MainView = gvNews;
            gvNews.GridControl = gcNews;
            // GetFinancialsNews is called only here. Later news shows only if the returned object
            // raises list-change notifications.
            gcNews.DataSource = FinancialsManager.GetFinancialsNews();
            Controls.Add(gcNews);
        }
    }
}
