// Stands in for the DevExpress.XtraGrid.Views.Grid event data and handlers (DevExpress.XtraGrid):
// RowCellStyleEventArgs, CustomRowCellEditEventArgs, PopupMenuShowingEventArgs, GridMenuType,
// CustomMasterRowEventArgs, MasterRowGetRelationCountEventArgs, MasterRowGetRelationNameEventArgs,
// MasterRowGetChildListEventArgs, MasterRowEmptyEventArgs, ColumnHeaderCustomDrawEventArgs and
// their handlers.
namespace DevExpress.XtraGrid.Views.Grid
{
    using System;
    using System.Collections;
    using System.Drawing;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Menu;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    /// <summary>
    /// A cell about to be drawn; the handler may change its Appearance.
    /// </summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>
    /// A cell asking which editor to use; the handler may set RepositoryItem.
    /// </summary>
    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>
    /// DevExpress has further menu kinds, such as Summary and Group, that this enumeration lacks.
    /// </summary>
    public enum GridMenuType
    {
        User,
        Column,
        Row
    }

    /// <summary>
    /// A context menu about to open over the grid; the handler may fill or replace Menu.
    /// </summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike DevExpress, whose menu arguments also carry HitInfo and Point, a handler here
        /// learns only the menu type and the menu. Allow starts true, so the menu opens unless a
        /// handler clears it.
        /// </summary>
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu)
        {
            MenuType = menuType;
            Menu = menu;
            Allow = true;
        }

        public GridMenuType MenuType { get; private set; }
        public GridViewMenu Menu { get; set; }
        public bool Allow { get; set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
    }

    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class MasterRowGetRelationCountEventArgs : EventArgs
    {
        public MasterRowGetRelationCountEventArgs(int rowHandle)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
        public int RelationCount { get; set; }
    }

    public delegate void MasterRowGetRelationCountEventHandler(object sender, MasterRowGetRelationCountEventArgs e);

    public class MasterRowGetRelationNameEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowGetRelationNameEventArgs(int rowHandle, int relationIndex)
            : base(rowHandle, relationIndex)
        {
        }

        public string RelationName { get; set; }
    }

    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);

    public class MasterRowGetChildListEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex)
            : base(rowHandle, relationIndex)
        {
        }

        public IList ChildList { get; set; }
    }

    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);

    public class MasterRowEmptyEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowEmptyEventArgs(int rowHandle, int relationIndex)
            : base(rowHandle, relationIndex)
        {
        }

        public bool IsEmpty { get; set; }
    }

    public delegate void MasterRowEmptyEventHandler(object sender, MasterRowEmptyEventArgs e);

    /// <summary>
    /// A column header about to be drawn; a handler that draws it sets Handled.
    /// </summary>
    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        /// <summary>
        /// Unlike DevExpress, which also passes the Graphics and Bounds to paint with, these
        /// arguments carry only the column and its appearance. A handler here has no surface to
        /// draw on, and setting Handled is all it can report back.
        /// </summary>
        public ColumnHeaderCustomDrawEventArgs(GridColumn column, AppearanceObject appearance)
        {
            Column = column;
            Appearance = appearance;
        }

        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
}
