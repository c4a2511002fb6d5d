// Stands in for DevExpress.XtraGrid.Helpers.RefreshHelper (the DevExpress sample helper that keeps
// a grid view's expanded master rows across data refreshes): it records the key values of the
// expanded master rows and expands the rows with those keys again.
namespace DevExpress.XtraGrid.Helpers
{
    using System.Collections;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// Saves and restores which master rows of a view are expanded, by a key field.
    /// </summary>
    public class RefreshHelper
    {
        private readonly GridView view;
        private readonly string keyFieldName;
        private readonly ArrayList saveExpList = new ArrayList();

        public RefreshHelper(GridView view, string keyFieldName)
        {
            this.view = view;
            this.keyFieldName = keyFieldName;
        }

        /// <summary>
        /// The key values SaveExpansionViewInfo last recorded into it.
        /// </summary>
        public ArrayList SaveExpList
        {
            get { return saveExpList; }
        }

        /// <summary>
        /// Fills the list with the key values of the expanded master rows.
        /// </summary>
        public void SaveExpansionViewInfo(ArrayList list)
        {
            list.Clear();
            if (view.GridControl == null)
                return;
            for (int i = 0; i < view.RowCount; i++)
                if (view.GridControl.IsMasterRowExpanded(i))
                    list.Add(view.GetRowCellValue(i, keyFieldName));
        }

        /// <summary>
        /// Expands the master rows whose key values the list holds.
        /// </summary>
        public void LoadExpansionViewInfo(ArrayList list)
        {
            if (list == null || view.GridControl == null)
                return;
            for (int i = 0; i < view.RowCount; i++)
                if (list.Contains(view.GetRowCellValue(i, keyFieldName)))
                    view.GridControl.ExpandMasterRow(i);
        }
    }
}
