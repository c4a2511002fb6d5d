// Stands in for DevExpress.XtraGrid.GridControl and ControlNavigator (DevExpress.XtraGrid): the
// grid control, showing its main view's rows in a Windows Forms DataGridView in virtual mode.
// Clicking a header sorts, the row header of a master row opens its details below the grid, a
// right click raises PopupMenuShowing and shows the menu, and the mouse, key and drag events reach
// both the control's and the view's handlers.
namespace DevExpress.XtraGrid
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Security;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Menu;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    /// <summary>
    /// A grid of rows from DataSource, shown through MainView.
    /// </summary>
    public class GridControl : DevExpress.XtraEditors.Container.EditorContainer, ISupportInitialize, DevExpress.XtraPrinting.IPrintable
    {
        /// <summary>
        /// DevExpress's GridControl.InvalidRowHandle has this same value but is public; here it is
        /// internal, so code outside this library cannot use it.
        /// </summary>
        internal const int InvalidRowHandle = int.MinValue;

        private readonly DataGridView grid = new SelectionGrid();
        private readonly TabControl details = new TabControl();
        private readonly Label footer = new Label();
        private readonly ViewCollection viewCollection = new ViewCollection();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly ControlNavigator embeddedNavigator = new ControlNavigator();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private readonly Dictionary<int, GridView> detailViews = new Dictionary<int, GridView>();
        private BaseView mainView;
        private object dataSource;
        private int expandedRow = InvalidRowHandle;
        private bool syncing;
        private int initCount;

        public GridControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            // Users may drag any column here, and RebuildColumns reads neither
            // OptionsColumn.AllowMove nor AllowSize, which DevExpress honours; a dragged column's
            // new place reaches its VisibleIndex only when PullLayout runs, while DevExpress
            // updates VisibleIndex as the column is dropped.
            grid.AllowUserToOrderColumns = true;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.RowHeadersWidth = 24;
            grid.BackgroundColor = SystemColors.Window;
            grid.CellValueNeeded += OnCellValueNeeded;
            grid.CellValuePushed += OnCellValuePushed;
            grid.CellFormatting += OnCellFormatting;
            grid.CellPainting += OnCellPainting;
            grid.CurrentCellChanged += OnCurrentCellChanged;
            grid.SelectionChanged += OnGridSelectionChanged;
            grid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            grid.CellClick += OnCellClick;
            grid.RowHeaderMouseClick += OnRowHeaderMouseClick;
            grid.ColumnWidthChanged += OnColumnWidthChanged;
            grid.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
            grid.MouseDown += delegate(object sender, MouseEventArgs e) { OnGridMouse(e, true); };
            // Only the control's mouse-up handlers run here, not the view's, while DevExpress
            // raises the view's MouseUp as well.
            grid.MouseUp += delegate(object sender, MouseEventArgs e)
            {
                MouseEventArgs args = Translate(e);
                OnMouseUp(args);
            };
            grid.MouseMove += delegate(object sender, MouseEventArgs e)
            {
                MouseEventArgs args = Translate(e);
                OnMouseMove(args);
                if (MainView != null)
                    MainView.RaiseMouseMove(args);
            };
            grid.MouseClick += delegate(object sender, MouseEventArgs e)
            {
                DXMouseEventArgs args = Translate(e);
                OnClick(args);
                if (MainView != null)
                    MainView.RaiseClick(args);
            };
            grid.MouseDoubleClick += delegate(object sender, MouseEventArgs e)
            {
                DXMouseEventArgs args = Translate(e);
                OnDoubleClick(args);
                if (MainView != null)
                    MainView.RaiseDoubleClick(args);
            };
            grid.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                OnKeyDown(e);
                if (!e.Handled && MainView != null)
                    MainView.RaiseKeyDown(e);
            };
            grid.DragEnter += delegate(object sender, DragEventArgs e) { OnDragEnter(e); };
            grid.DragOver += delegate(object sender, DragEventArgs e) { OnDragOver(e); };
            grid.DragDrop += delegate(object sender, DragEventArgs e) { OnDragDrop(e); };
            grid.DragLeave += delegate(object sender, EventArgs e) { OnDragLeave(e); };
            details.Dock = DockStyle.Bottom;
            details.Height = 150;
            details.Visible = false;
            footer.Dock = DockStyle.Bottom;
            footer.AutoSize = false;
            footer.Height = 18;
            footer.Visible = false;
            Controls.Add(grid);
            Controls.Add(footer);
            Controls.Add(details);
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                BindViews();
            }
        }

        /// <summary>
        /// The view that shows the rows; it joins ViewCollection.
        /// </summary>
        /// <summary>
        /// The view that holds the focus: an open detail view whose grid has it, else MainView.
        /// </summary>
        public BaseView FocusedView
        {
            // FocusedView has no setter in this stub, while in DevExpress it can be assigned to
            // move the focus to another view.
            get { return detailViews.Values.FirstOrDefault(view => view.GridControl.ContainsFocus) ?? MainView; }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    if (!viewCollection.Contains(value))
                        viewCollection.Add(value);
                }
                BindViews();
            }
        }

        public ViewCollection ViewCollection
        {
            get { return viewCollection; }
        }

        public RepositoryItemCollection RepositoryItems
        {
            get { return repositoryItems; }
        }

        public ControlNavigator EmbeddedNavigator
        {
            get { return embeddedNavigator; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return lookAndFeel; }
        }


        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                grid.AllowDrop = value;
            }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                BindViews();
        }

        public void BeginUpdate()
        {
            if (MainView != null)
                MainView.BeginUpdate();
        }

        public void EndUpdate()
        {
            if (MainView != null)
                MainView.EndUpdate();
        }

        /// <summary>
        /// Writes the main view's visible rows and columns as an Excel XML spreadsheet.
        /// </summary>
        public void ExportToXls(string filePath)
        {
            // DevExpress's ExportToXls writes a binary Excel 97-2003 workbook; this stub writes
            // SpreadsheetML text to the given path with every cell typed String, so numbers and
            // dates arrive in the sheet as text.
            ColumnView view = MainView as ColumnView;
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                writer.WriteLine("<?xml version=\"1.0\"?>");
                writer.WriteLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
                writer.WriteLine("<Worksheet ss:Name=\"Sheet1\"><Table>");
                if (view != null)
                {
                    List<GridColumn> columns = view.VisibleColumns;
                    writer.WriteLine("<Row>" + string.Concat(columns.Select(c => Cell(c.Caption))) + "</Row>");
                    for (int i = 0; i < view.RowCount; i++)
                        writer.WriteLine("<Row>" + string.Concat(columns.Select(c => Cell(view.GetRowCellDisplayText(i, c)))) + "</Row>");
                }
                writer.WriteLine("</Table></Worksheet></Workbook>");
            }
        }

        private static string Cell(string text)
        {
            return "<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(text ?? string.Empty) + "</Data></Cell>";
        }

        /// <summary>
        /// Binds the views to the data source now, so that their columns exist before the grid is shown.
        /// </summary>
        public void ForceInitialize()
        {
            BindViews();
        }

        private void BindViews()
        {
            if (initCount > 0)
                return;
            ColumnView view = MainView as ColumnView;
            if (view != null)
                view.SetDataSource(dataSource);
            CollapseDetail();
        }

        internal void OnViewLayoutChanged(BaseView view)
        {
            if (view != MainView || syncing)
                return;
            RebuildColumns();
        }

        internal void OnViewDataChanged(BaseView view)
        {
            if (view != MainView)
                return;
            ColumnView columnView = (ColumnView)view;
            syncing = true;
            try
            {
                SetRowCount(columnView.RowCount);
                grid.Invalidate();
            }
            finally
            {
                syncing = false;
            }
            UpdateFooter();
        }

        internal void OnFocusedRowChanged(BaseView view)
        {
            if (view != MainView || syncing)
                return;
            int handle = ((ColumnView)view).FocusedRowHandle;
            syncing = true;
            try
            {
                if (handle >= 0 && handle < grid.RowCount && grid.ColumnCount > 0)
                {
                    int column = grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : FirstVisibleColumn();
                    if (column >= 0)
                        grid.CurrentCell = grid[column, handle];
                }
            }
            catch (InvalidOperationException)
            {
            }
            finally
            {
                syncing = false;
            }
        }

        private int FirstVisibleColumn()
        {
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.Visible)
                    return column.Index;
            return -1;
        }

        internal int ShownWidth(GridColumn column)
        {
            foreach (DataGridViewColumn gridColumn in grid.Columns)
                if (gridColumn.Tag == column)
                    return gridColumn.Width;
            return column.Width;
        }

        internal void InvalidateCell(BaseView view, int rowHandle, GridColumn column)
        {
            if (view != MainView)
                return;
            foreach (DataGridViewColumn gridColumn in grid.Columns)
                if (gridColumn.Tag == column && rowHandle >= 0 && rowHandle < grid.RowCount)
                    grid.InvalidateCell(gridColumn.Index, rowHandle);
        }

        /// <summary>
        /// Copies the widths and order the user gave the columns into the view's columns.
        /// </summary>
        internal void PullLayout(BaseView view)
        {
            if (view != MainView)
                return;
            syncing = true;
            try
            {
                foreach (DataGridViewColumn gridColumn in grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
                {
                    GridColumn column = (GridColumn)gridColumn.Tag;
                    column.Width = gridColumn.Width;
                    column.VisibleIndex = gridColumn.DisplayIndex;
                }
            }
            finally
            {
                syncing = false;
            }
        }

        private void RebuildColumns()
        {
            GridView view = MainView as GridView;
            syncing = true;
            try
            {
                grid.Columns.Clear();
                if (view == null)
                    return;
                foreach (GridColumn column in view.VisibleColumns)
                {
                    DataGridViewColumn gridColumn = column.ColumnEdit is RepositoryItemCheckEdit
                        ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    gridColumn.Name = column.Name ?? column.FieldName;
                    gridColumn.HeaderText = column.Caption;
                    gridColumn.Width = Math.Max(column.Width, 5);
                    gridColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                    gridColumn.ReadOnly = !view.OptionsBehavior.Editable || view.OptionsBehavior.ReadOnly
                        || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
                    gridColumn.Frozen = column.Fixed == FixedStyle.Left;
                    gridColumn.ToolTipText = column.ToolTip;
                    gridColumn.Tag = column;
                    if (column.SortOrder != ColumnSortOrder.None)
                        gridColumn.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
                    grid.Columns.Add(gridColumn);
                }
                grid.ColumnHeadersVisible = view.OptionsView.ShowColumnHeaders;
                grid.RowHeadersVisible = view.OptionsView.ShowIndicator;
                grid.MultiSelect = view.OptionsSelection.MultiSelect;
                // Columns fixed to the left cannot share the width the fill mode shares out.
                grid.AutoSizeColumnsMode = view.OptionsView.ColumnAutoWidth && !view.VisibleColumns.Any(c => c.Fixed == FixedStyle.Left)
                    ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                bool horizontal = view.OptionsView.ShowHorzLines && view.OptionsView.ShowHorizontalLines != DefaultBoolean.False;
                bool vertical = view.OptionsView.ShowVertLines && view.OptionsView.ShowVerticalLines != DefaultBoolean.False;
                grid.CellBorderStyle = horizontal && vertical ? DataGridViewCellBorderStyle.Single
                    : horizontal ? DataGridViewCellBorderStyle.SingleHorizontal
                    : vertical ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
                // A skin paints the headers itself: as in DevExpress, the header panel's back colour counts in the other paint styles only.
                if (!view.Appearance.HeaderPanel.BackColor.IsEmpty && view.PaintStyleName != "Skin")
                {
                    grid.EnableHeadersVisualStyles = false;
                    grid.ColumnHeadersDefaultCellStyle.BackColor = view.Appearance.HeaderPanel.BackColor;
                }
                if (!view.Appearance.HeaderPanel.ForeColor.IsEmpty)
                    grid.ColumnHeadersDefaultCellStyle.ForeColor = view.Appearance.HeaderPanel.ForeColor;
                if (!view.Appearance.Empty.BackColor.IsEmpty)
                    grid.BackgroundColor = view.Appearance.Empty.BackColor;
                SetRowCount(view.RowCount);
            }
            finally
            {
                syncing = false;
            }
            UpdateFooter();
        }

        /// <summary>
        /// Shows this many rows; a grid without columns shows none.
        /// </summary>
        private void SetRowCount(int count)
        {
            if (grid.ColumnCount == 0)
                count = 0;
            if (grid.RowCount != count)
                grid.RowCount = count;
        }

        private void UpdateFooter()
        {
            GridView view = MainView as GridView;
            footer.Visible = view != null && view.OptionsView.ShowFooter;
            if (!footer.Visible)
                return;
            // DevExpress draws each column's summary in the footer cell under that column; this
            // stub joins them into one label line, for example "Qty: 12   Price: 3.50" for two
            // columns with summaries.
            footer.Text = string.Join("   ", view.VisibleColumns.Where(c => c.SummaryItem.SummaryType != SummaryItemType.None)
                .Select(c => c.Caption + ": " + c.SummaryText));
        }

        private GridColumn ColumnAt(int index)
        {
            return index >= 0 && index < grid.Columns.Count ? (GridColumn)grid.Columns[index].Tag : null;
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridView view = MainView as GridView;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null)
                return;
            if (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
            {
                e.Value = view.GetRowCellValue(e.RowIndex, column);
                return;
            }
            RepositoryItem editor = view.GetCellEditor(e.RowIndex, column);
            e.Value = editor != null && editor != column.ColumnEdit
                ? editor.GetDisplayText(view.GetRowCellValue(e.RowIndex, column))
                : view.GetRowCellDisplayText(e.RowIndex, column);
        }

        /// <summary>
        /// A click on a cell whose editor is a button editor clicks the editor and its first button.
        /// </summary>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            GridView view = MainView as GridView;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null || e.RowIndex < 0)
                return;
            RepositoryItemButtonEdit editor = view.GetCellEditor(e.RowIndex, column) as RepositoryItemButtonEdit;
            if (editor == null)
                return;
            // DevExpress clicks the button under the mouse; this stub raises the editor's Click
            // and then clicks the first visible, enabled button wherever in the cell the click
            // lands.
            editor.RaiseClick(view);
            foreach (DevExpress.XtraEditors.Controls.EditorButton button in editor.Buttons)
                if (button.Visible && button.Enabled)
                {
                    editor.RaiseButtonClick(view, button);
                    break;
                }
        }

        private void OnCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridView view = MainView as GridView;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (view != null && column != null)
            {
                // A typed value that fails to convert is dropped without a message and the cell
                // shows its old value again on the next repaint, while DevExpress by default
                // reports the invalid value and keeps the editor open.
                try
                {
                    view.SetRowCellValue(e.RowIndex, column, e.Value);
                }
                catch (FormatException)
                {
                }
                catch (InvalidCastException)
                {
                }
            }
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridView view = MainView as GridView;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null || e.RowIndex < 0)
                return;
            AppearanceObject appearance = view.GetCellAppearance(e.RowIndex, column);
            if (!appearance.BackColor.IsEmpty)
                e.CellStyle.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty)
                e.CellStyle.ForeColor = appearance.ForeColor;
            if (appearance.Font != null)
                e.CellStyle.Font = appearance.Font;
            if (view.OptionsSelection.EnableAppearanceFocusedRow)
            {
                if (!view.Appearance.FocusedRow.BackColor.IsEmpty)
                    e.CellStyle.SelectionBackColor = view.Appearance.FocusedRow.BackColor;
                if (!view.Appearance.FocusedRow.ForeColor.IsEmpty)
                    e.CellStyle.SelectionForeColor = view.Appearance.FocusedRow.ForeColor;
            }
            else
            {
                e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            }
            switch (column.AppearanceCell.TextOptions.HAlignment)
            {
                case HorzAlignment.Far: e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; break;
                case HorzAlignment.Center: e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
                case HorzAlignment.Near: e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft; break;
            }
        }

        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            GridView view = MainView as GridView;
            if (view == null)
                return;
            if (e.RowIndex == -1 && e.ColumnIndex >= 0)
            {
                ColumnHeaderCustomDrawEventArgs args = new ColumnHeaderCustomDrawEventArgs(ColumnAt(e.ColumnIndex), view.Appearance.HeaderPanel);
                e.Handled = view.RaiseCustomDrawColumnHeader(args);
            }
            else if (e.ColumnIndex == -1 && e.RowIndex >= 0 && view.RaiseMasterRowGetRelationCount(e.RowIndex) > 0)
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                TextRenderer.DrawText(e.Graphics, e.RowIndex == expandedRow ? "-" : "+", Font, e.CellBounds, ForeColor);
                e.Handled = true;
            }
            else if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && view.GetCellEditor(e.RowIndex, ColumnAt(e.ColumnIndex)) is RepositoryItemButtonEdit buttons
                && buttons.TextEditStyle != DevExpress.XtraEditors.Controls.TextEditStyles.Standard)
            {
                // A button cell without a text editor: its visible buttons, each named by its caption or else its tooltip.
                e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                foreach (DevExpress.XtraEditors.Controls.EditorButton button in buttons.Buttons.Where(b => b.Visible))
                    ButtonRenderer.DrawButton(e.Graphics, Rectangle.Inflate(e.CellBounds, -1, -1), string.IsNullOrEmpty(button.Caption) ? button.ToolTip : button.Caption,
                        Font, false, System.Windows.Forms.VisualStyles.PushButtonState.Normal);
                e.Handled = true;
            }
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            ColumnView view = MainView as ColumnView;
            if (view == null || syncing || grid.CurrentCell == null)
                return;
            syncing = true;
            try
            {
                view.FocusedColumn = ColumnAt(grid.CurrentCell.ColumnIndex);
                view.FocusedRowHandle = grid.CurrentCell.RowIndex;
            }
            finally
            {
                syncing = false;
            }
        }

        private void OnGridSelectionChanged(object sender, EventArgs e)
        {
            ColumnView view = MainView as ColumnView;
            if (view == null || syncing)
                return;
            view.SetSelectedRows(grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i));
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridView view = MainView as GridView;
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (view == null || column == null || e.Button != MouseButtons.Left || !view.OptionsCustomization.AllowSort
                || column.OptionsColumn.AllowSort == DefaultBoolean.False)
                return;
            // In DevExpress a Ctrl-click clears sorting by the column; here every left click
            // toggles between ascending and descending, and Shift only keeps the other sort
            // columns.
            ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            view.BeginUpdate();
            if ((ModifierKeys & Keys.Shift) == 0)
                foreach (GridColumn other in view.Columns)
                    if (other != column)
                        other.SortOrder = ColumnSortOrder.None;
            column.SortIndex = view.Columns.Where(c => c != column && c.SortOrder != ColumnSortOrder.None).Count();
            column.SortOrder = order;
            view.EndUpdate();
            RebuildColumns();
        }

        private void OnColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (syncing)
                return;
            GridColumn column = e.Column.Tag as GridColumn;
            if (column == null)
                return;
            syncing = true;
            try
            {
                column.Width = e.Column.Width;
            }
            finally
            {
                syncing = false;
            }
        }

        private void OnRowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == expandedRow)
                CollapseDetail();
            else
                ExpandMasterRow(e.RowIndex);
        }

        internal bool IsMasterRowExpanded(int rowHandle)
        {
            return rowHandle == expandedRow && rowHandle != InvalidRowHandle;
        }

        /// <summary>
        /// Opens the details of a master row below the grid, one tab per relation with a child list.
        /// </summary>
        internal void ExpandMasterRow(int rowHandle)
        {
            // DevExpress shows details inside the grid beneath the master row, can keep several
            // master rows open and takes detail views from its level tree; this stub keeps one row
            // open, collapsing the previous one, and builds a new GridView with its own
            // GridControl for each child list.
            GridView view = MainView as GridView;
            if (view == null || rowHandle < 0 || rowHandle == expandedRow)
                return;
            int relations = view.RaiseMasterRowGetRelationCount(rowHandle);
            if (relations <= 0)
                return;
            CollapseDetail();
            expandedRow = rowHandle;
            for (int i = 0; i < relations; i++)
            {
                System.Collections.IList children = view.RaiseMasterRowGetChildList(rowHandle, i);
                if (children == null)
                    continue;
                GridControl child = new GridControl();
                child.Dock = DockStyle.Fill;
                GridView childView = new GridView(child);
                child.MainView = childView;
                child.DataSource = children;
                TabPage page = new TabPage(view.RaiseMasterRowGetRelationName(rowHandle, i) ?? ("Detail " + (i + 1)));
                page.Controls.Add(child);
                details.TabPages.Add(page);
                detailViews[i] = childView;
            }
            details.Visible = details.TabPages.Count > 0;
            if (rowHandle < grid.RowCount)
                grid.InvalidateRow(rowHandle);
            foreach (int relation in detailViews.Keys.ToList())
                view.RaiseMasterRowExpanded(rowHandle, relation);
        }

        private void CollapseDetail()
        {
            if (expandedRow == InvalidRowHandle)
                return;
            int row = expandedRow;
            List<int> relations = detailViews.Keys.ToList();
            expandedRow = InvalidRowHandle;
            detailViews.Clear();
            foreach (TabPage page in details.TabPages.Cast<TabPage>().ToList())
                page.Dispose();
            details.Visible = false;
            GridView view = MainView as GridView;
            if (view != null)
                foreach (int relation in relations)
                    view.RaiseMasterRowCollapsed(row, relation);
        }

        /// <summary>
        /// The detail view open under a master row, or null.
        /// </summary>
        internal BaseView GetDetailView(int rowHandle, int relationIndex)
        {
            GridView view;
            return rowHandle == expandedRow && detailViews.TryGetValue(relationIndex, out view) ? view : null;
        }

        private DXMouseEventArgs Translate(MouseEventArgs e)
        {
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X + grid.Left, e.Y + grid.Top, e.Delta);
        }

        private void OnGridMouse(MouseEventArgs e, bool down)
        {
            MouseEventArgs args = Translate(e);
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = grid.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0 && hit.RowIndex < grid.RowCount && hit.Type == DataGridViewHitTestType.Cell)
                {
                    // As in DevExpress, a right click on a row already selected keeps the selection.
                    int column = hit.ColumnIndex >= 0 ? hit.ColumnIndex : 0;
                    if (column < grid.ColumnCount && !grid.Rows[hit.RowIndex].Selected)
                        grid.CurrentCell = grid[column, hit.RowIndex];
                }
            }
            OnMouseDown(args);
            if (MainView != null)
                MainView.RaiseMouseDown(args);
            GridView view = MainView as GridView;
            if (e.Button == MouseButtons.Right && view != null)
            {
                GridHitInfo hitInfo = CalcHitInfo(view, args.Location);
                GridMenuType type = hitInfo.InRow ? GridMenuType.Row : hitInfo.InColumn ? GridMenuType.Column : GridMenuType.User;
                GridViewMenu menu = type == GridMenuType.User ? null : new GridViewMenu(view);
                PopupMenuShowingEventArgs menuArgs = new PopupMenuShowingEventArgs(type, menu);
                if (view.RaisePopupMenuShowing(menuArgs) && menuArgs.Menu != null)
                    menuArgs.Menu.Show(this, args.Location);
            }
        }

        /// <summary>
        /// Mono's DataGridView selects the row under the mouse whatever the button: a right click
        /// on a row already selected gets the selection back.
        /// </summary>
        private class SelectionGrid : DataGridView
        {
            protected override void OnMouseDown(MouseEventArgs e)
            {
                HitTestInfo hit = HitTest(e.X, e.Y);
                List<DataGridViewRow> kept = e.Button == MouseButtons.Right && hit.RowIndex >= 0 && hit.RowIndex < RowCount && Rows[hit.RowIndex].Selected
                    ? SelectedRows.Cast<DataGridViewRow>().ToList() : null;
                base.OnMouseDown(e);
                if (kept != null)
                    foreach (DataGridViewRow row in kept)
                        row.Selected = true;
            }
        }

        internal GridHitInfo CalcHitInfo(BaseView view, Point point)
        {
            GridHitInfo info;
            DataGridView.HitTestInfo hit = grid.HitTest(point.X - grid.Left, point.Y - grid.Top);
            if (view != MainView)
                info = new GridHitInfo(GridHitTest.None, InvalidRowHandle, null);
            else if (hit.Type == DataGridViewHitTestType.Cell)
                info = new GridHitInfo(GridHitTest.RowCell, hit.RowIndex, ColumnAt(hit.ColumnIndex));
            else if (hit.Type == DataGridViewHitTestType.RowHeader)
                info = new GridHitInfo(GridHitTest.RowIndicator, hit.RowIndex, null);
            else if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                info = new GridHitInfo(GridHitTest.Column, InvalidRowHandle, ColumnAt(hit.ColumnIndex));
            else
                info = new GridHitInfo(hit.Type == DataGridViewHitTestType.None && grid.ClientRectangle.Contains(point) ? GridHitTest.EmptyRow : GridHitTest.None,
                    InvalidRowHandle, null);
            info.HitPoint = point;
            return info;
        }
    }

    /// <summary>
    /// The views of a grid control.
    /// </summary>
    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
                Add(view);
        }
    }

    /// <summary>
    /// The grid's record navigator; the stand-in shows none.
    /// </summary>
    public class ControlNavigator
    {
        public string Name { get; set; }
    }
}
