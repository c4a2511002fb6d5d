// Stands in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo and GridHitTest
// (DevExpress.XtraGrid): what lies under a point of a grid.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    using DevExpress.XtraGrid.Columns;

    internal enum GridHitTest
    {
        None,
        RowCell,
        Column,
        RowIndicator,
        EmptyRow
    }

    /// <summary>
    /// The row and column under a point; RowHandle is an invalid handle off the rows.
    /// </summary>
    public class GridHitInfo
    {
        internal GridHitInfo(GridHitTest hitTest, int rowHandle, GridColumn column)
        {
            HitTest = hitTest;
            RowHandle = rowHandle;
            Column = column;
        }

        internal GridHitTest HitTest { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }

        public bool InRow
        {
            get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; }
        }

        public bool InRowCell
        {
            get { return HitTest == GridHitTest.RowCell; }
        }

        internal bool InColumn
        {
            get { return HitTest == GridHitTest.Column; }
        }

        public bool InColumnPanel
        {
            get { return HitTest == GridHitTest.Column; }
        }

        /// <summary>
        /// The point tested.
        /// </summary>
        public System.Drawing.Point HitPoint { get; internal set; }

        /// <summary>
        /// The stand-in shows no group panel, so no point is in it.
        /// </summary>
        public bool InGroupPanel
        {
            get { return false; }
        }

        public bool InGroupColumn
        {
            get { return false; }
        }
    }
}
