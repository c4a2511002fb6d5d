// Stands in for DevExpress.XtraVerticalGrid.VGridControl, VGridRows, VGridAppearanceCollection,
// VGridOptionsView, LayoutViewStyle, TreeButtonStyle and ShowButtonModeEnum
// (DevExpress.XtraVerticalGrid), and DevExpress.XtraVerticalGrid.Rows.BaseRow, EditorRow,
// CategoryRow and RowProperties: a grid of unbound rows (caption and value) shown in a Windows
// Forms DataGridView; a category row shows or hides its child rows as it is expanded. Typing in a
// value cell, or choosing in the drop-down of a row edited by a combo box or look-up editor, sets the
// row's Properties.Value and raises the editor's EditValueChanged. The layout (row order,
// visibility, expansion) saves to XML.
namespace DevExpress.XtraVerticalGrid
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraVerticalGrid.Rows;

    public enum LayoutViewStyle
    {
        BandsView,
        SingleRecordView
    }

    public enum TreeButtonStyle
    {
        Default,
        TreeView
    }

    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways
    }

    /// <summary>
    /// This stub applies only Category's BackColor, ForeColor and Font, and only to category rows.
    /// The other appearances are only stored, unlike DevExpress, which paints the grid's parts with
    /// them.
    /// </summary>
    public class VGridAppearanceCollection
    {
        public AppearanceObject Category { get; } = new AppearanceObject();
        public AppearanceObject CategoryExpandButton { get; } = new AppearanceObject();
        public AppearanceObject RowHeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject RecordValue { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject ExpandButton { get; } = new AppearanceObject();
        public AppearanceObject FocusedRecord { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
    }

    public class VGridOptionsView
    {
        public bool ShowVertLines { get; set; } = true;
        /// <summary>
        /// ShowHorzLines is only stored here: Fill picks a border style that always draws
        /// horizontal lines, unlike DevExpress, which hides them when this is false.
        /// </summary>
        public bool ShowHorzLines { get; set; } = true;
    }

    /// <summary>
    /// The rows of a vertical grid, or the child rows of a row.
    /// </summary>
    public class VGridRows : Collection<BaseRow>
    {
        internal event EventHandler Changed;

        public BaseRow this[string name]
        {
            get { return this.FirstOrDefault(r => r.Name == name); }
        }

        public void AddRange(BaseRow[] rows)
        {
            foreach (BaseRow row in rows)
                Add(row);
        }

        protected override void InsertItem(int index, BaseRow item)
        {
            base.InsertItem(index, item);
            item.ChildRows.Changed += OnChildChanged;
            item.Changed += OnChildChanged;
            OnChildChanged(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            this[index].ChildRows.Changed -= OnChildChanged;
            this[index].Changed -= OnChildChanged;
            base.RemoveItem(index);
            OnChildChanged(this, EventArgs.Empty);
        }

        private void OnChildChanged(object sender, EventArgs e)
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A vertical grid of rows.
    /// </summary>
    public class VGridControl : UserControl, ISupportInitialize
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly VGridRows rows = new VGridRows();
        private readonly VGridAppearanceCollection appearance = new VGridAppearanceCollection();
        private readonly VGridOptionsView optionsView = new VGridOptionsView();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly List<BaseRow> shown = new List<BaseRow>();
        private int initCount;
        private bool filling;

        public VGridControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.ColumnHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.Columns.Add("Caption", "Caption");
            grid.Columns.Add("Value", "Value");
            grid.Columns[0].ReadOnly = true;
            grid.Columns[0].Width = 100;
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            grid.CellValueChanged += OnCellValueChanged;
            grid.CurrentCellDirtyStateChanged += delegate
            {
                if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewComboBoxCell)
                    grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            grid.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
            grid.CellClick += OnCellClick;
            grid.DragEnter += delegate(object sender, DragEventArgs e) { OnDragEnter(e); };
            grid.DragOver += delegate(object sender, DragEventArgs e) { OnDragOver(e); };
            grid.DragDrop += delegate(object sender, DragEventArgs e) { OnDragDrop(e); };
            grid.DragLeave += delegate(object sender, EventArgs e) { OnDragLeave(e); };
            Controls.Add(grid);
            rows.Changed += delegate { Fill(); };
        }

        public VGridRows Rows { get { return rows; } }
        public VGridAppearanceCollection Appearance { get { return appearance; } }
        public VGridOptionsView OptionsView { get { return optionsView; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        /// <summary>
        /// These three are only stored in this stub and change nothing on screen, unlike
        /// DevExpress, where they set the layout of records, the look of the expand buttons and
        /// when editor buttons show.
        /// </summary>
        public LayoutViewStyle LayoutStyle { get; set; }
        public TreeButtonStyle TreeButtonStyle { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                grid.AllowDrop = value;
            }
        }

        /// <summary>
        /// The row of the current cell, or null.
        /// </summary>
        public BaseRow FocusedRow
        {
            get { return grid.CurrentCell == null || grid.CurrentCell.RowIndex >= shown.Count ? null : shown[grid.CurrentCell.RowIndex]; }
            set
            {
                int index = shown.IndexOf(value);
                if (index >= 0)
                    grid.CurrentCell = grid[1, index];
            }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                Fill();
        }

        /// <summary>
        /// Shows the visible rows: categories, then their children while they are expanded.
        /// </summary>
        private void Fill()
        {
            if (initCount > 0)
                return;
            filling = true;
            try
            {
                grid.Rows.Clear();
                shown.Clear();
                Add(rows);
                grid.CellBorderStyle = optionsView.ShowVertLines ? DataGridViewCellBorderStyle.Single : DataGridViewCellBorderStyle.SingleHorizontal;
            }
            finally
            {
                filling = false;
            }
        }

        private void Add(VGridRows list)
        {
            foreach (BaseRow row in list)
            {
                if (!row.Visible)
                    continue;
                CategoryRow category = row as CategoryRow;
                // A category row here shows its state as a "+ " or "- " before its caption and
                // toggles on a click in either of its cells, whereas DevExpress draws an expand
                // button for it.
                int index = grid.Rows.Add((category != null ? (row.Expanded ? "- " : "+ ") : string.Empty) + row.Properties.Caption, null);
                shown.Add(row);
                DataGridViewRow gridRow = grid.Rows[index];
                if (category != null)
                {
                    gridRow.ReadOnly = true;
                    if (!appearance.Category.BackColor.IsEmpty)
                        gridRow.DefaultCellStyle.BackColor = appearance.Category.BackColor;
                    if (!appearance.Category.ForeColor.IsEmpty)
                        gridRow.DefaultCellStyle.ForeColor = appearance.Category.ForeColor;
                    if (appearance.Category.Font != null)
                        gridRow.DefaultCellStyle.Font = appearance.Category.Font;
                }
                else
                {
                    gridRow.Cells[1] = ValueCell(row);
                    gridRow.Cells[1].ReadOnly = row.Properties.ReadOnly;
                }
                if (row.Expanded || category == null)
                    Add(row.ChildRows);
            }
        }

        /// <summary>
        /// A drop-down cell for a row edited with a combo box (its items) or a look-up editor (its
        /// data source), else a text cell showing the value.
        /// </summary>
        private static DataGridViewCell ValueCell(BaseRow row)
        {
            RepositoryItemComboBox combo = row.Properties.RowEdit as RepositoryItemComboBox;
            RepositoryItemLookUpEdit lookUp = row.Properties.RowEdit as RepositoryItemLookUpEdit;
            if (combo == null && lookUp == null)
                return new DataGridViewTextBoxCell { Value = row.Properties.DisplayText };
            DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell { FlatStyle = FlatStyle.Flat };
            if (combo != null)
                foreach (object item in combo.Items)
                    cell.Items.Add(item);
            else
            {
                cell.DisplayMember = lookUp.DisplayMember;
                cell.ValueMember = lookUp.ValueMember;
                cell.DataSource = lookUp.DataSource;
            }
            cell.Value = row.Properties.Value;
            return cell;
        }

        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < shown.Count && shown[e.RowIndex] is CategoryRow)
                shown[e.RowIndex].Expanded = !shown[e.RowIndex].Expanded;
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (filling || e.RowIndex < 0 || e.RowIndex >= shown.Count || e.ColumnIndex != 1)
                return;
            BaseRow row = shown[e.RowIndex];
            object value = grid[1, e.RowIndex].Value;
            row.Properties.SetValueQuietly(value);
            RepositoryItemComboBox combo = row.Properties.RowEdit as RepositoryItemComboBox;
            if (combo != null)
            {
                ComboBoxEdit editor = combo.CreateEditor();
                editor.EditValue = value;
                combo.RaiseEditValueChanged(editor);
            }
            else if (row.Properties.RowEdit != null)
                row.Properties.RowEdit.RaiseEditValueChanged(this);
        }

        /// <summary>
        /// Writes each row's name, visibility and expansion, in order, to an XML file.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            // This stub writes its own Row elements with Name, Visible and Expanded, not the
            // property elements DevExpress writes under XtraSerializer, so a layout saved by one
            // cannot be restored by the other, and widths and appearance are not saved.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(xmlFile, settings))
            {
                writer.WriteStartElement("XtraSerializer");
                writer.WriteAttributeString("application", "VGrid");
                Write(writer, rows);
                writer.WriteEndElement();
            }
        }

        private static void Write(XmlWriter writer, VGridRows list)
        {
            foreach (BaseRow row in list)
            {
                writer.WriteStartElement("Row");
                writer.WriteAttributeString("Name", row.Name ?? string.Empty);
                writer.WriteAttributeString("Visible", row.Visible.ToString());
                writer.WriteAttributeString("Expanded", row.Expanded.ToString());
                Write(writer, row.ChildRows);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Restores what SaveLayoutToXml wrote, matching rows by name.
        /// </summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFile);
            initCount++;
            try
            {
                Read(doc.DocumentElement, rows);
            }
            finally
            {
                initCount--;
            }
            Fill();
        }

        private static void Read(XmlElement parent, VGridRows list)
        {
            int position = 0;
            foreach (XmlElement element in parent.SelectNodes("Row"))
            {
                BaseRow row = list[element.GetAttribute("Name")];
                if (row == null)
                    continue;
                row.Visible = bool.Parse(element.GetAttribute("Visible"));
                row.Expanded = bool.Parse(element.GetAttribute("Expanded"));
                list.Remove(row);
                list.Insert(Math.Min(position++, list.Count), row);
                Read(element, row.ChildRows);
            }
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    using System;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// A row's caption, field, value and editor.
    /// </summary>
    public class RowProperties
    {
        private object value;

        internal event EventHandler ValueChanged;

        public string Caption { get; set; }
        public string FieldName { get; set; }
        public RepositoryItem RowEdit { get; set; }
        public bool ReadOnly { get; set; }

        public object Value
        {
            get { return value; }
            set
            {
                this.value = value;
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        internal string DisplayText
        {
            get { return RowEdit != null ? RowEdit.GetDisplayText(value) : Convert.ToString(value); }
        }

        internal void SetValueQuietly(object newValue)
        {
            value = newValue;
        }
    }

    /// <summary>
    /// A row of a vertical grid.
    /// </summary>
    public abstract class BaseRow
    {
        private readonly RowProperties properties = new RowProperties();
        private readonly VGridRows childRows = new VGridRows();
        private bool visible = true;
        private bool expanded = true;

        internal event EventHandler Changed;

        protected BaseRow()
        {
            properties.ValueChanged += delegate { OnChanged(); };
        }

        public string Name { get; set; }
        public int Height { get; set; }
        public object Tag { get; set; }

        public RowProperties Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// ChildRows is internal in this stub but public in DevExpress, so code outside these stubs
        /// cannot reach a row's children here.
        /// </summary>
        internal VGridRows ChildRows
        {
            get { return childRows; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                OnChanged();
            }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                expanded = value;
                OnChanged();
            }
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class EditorRow : BaseRow
    {
        public EditorRow()
        {
        }

        public EditorRow(string fieldName)
        {
            Properties.FieldName = fieldName;
        }
    }

    public class CategoryRow : BaseRow
    {
        public CategoryRow()
        {
        }

        public CategoryRow(string caption)
        {
            Properties.Caption = caption;
        }
    }
}
