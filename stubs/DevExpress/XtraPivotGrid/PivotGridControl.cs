// Stands in for DevExpress.XtraPivotGrid.PivotGridControl, PivotGridField, PivotGridFieldCollection,
// PivotGridFieldOptions, PivotGridFieldFilterValues, PivotGridFieldSortBySummaryInfo,
// PivotGridFieldToolTips, PivotGridOptionsDataField, PivotFilterType, PivotArea, PivotDataArea,
// PivotGridAllowedAreas, PivotSortMode, PivotSortOrder, PivotTotalsVisibility,
// CustomFieldDataEventArgs/Handler and PivotGridCustomFieldSortEventArgs/Handler
// (DevExpress.XtraPivotGrid): a pivot table of a list shown in a Windows Forms DataGridView. The
// row-area fields' values head the rows, the column-area fields' values head the columns, and each
// cell sums the data-area field over the list rows that fall in it. Unbound fields get their values
// from CustomUnboundFieldData; custom-sorted fields order their values by CustomFieldSort. A field's
// FilterValues are excluded (the default filter type) or alone included. The field layout saves to XML.
namespace DevExpress.XtraPivotGrid
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using DevExpress.Data;
    using DevExpress.Data.PivotGrid;
    using DevExpress.Utils;

    /// <summary>
    /// This stub has no FilterArea value, which DevExpress defines for fields shown as filter
    /// headers.
    /// </summary>
    public enum PivotArea
    {
        RowArea,
        ColumnArea,
        DataArea
    }

    public enum PivotDataArea
    {
        None,
        ColumnArea
    }

    /// <summary>
    /// This stub does not name the ColumnArea and FilterArea flags that DevExpress defines, though
    /// All is still 15. AllowedAreas is stored on fields but never checked.
    /// </summary>
    [Flags]
    public enum PivotGridAllowedAreas
    {
        All = 15,
        RowArea = 1,
        DataArea = 8
    }

    public enum PivotSortMode
    {
        Default,
        Custom
    }

    public enum PivotSortOrder
    {
        Ascending,
        Descending
    }

    public enum PivotTotalsVisibility
    {
        AutomaticTotals,
        None
    }

    /// <summary>
    /// None of these options is read in this stub, and no totals or grand totals are ever built.
    /// DevExpress shows both by default.
    /// </summary>
    public class PivotGridFieldOptions
    {
        public bool ShowValues { get; set; } = true;
        public bool ShowTotals { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool ShowGrandTotal { get; set; } = true;
        public bool ShowCustomTotals { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDrag { get; set; } = DefaultBoolean.Default;
    }

    public class PivotGridFieldSortBySummaryInfo
    {
        public PivotGridField Field { get; set; }
        public string FieldName { get; set; }
        public PivotSummaryType SummaryType { get; set; }
    }

    public class PivotGridFieldToolTips
    {
        public string HeaderText { get; set; }
        public string ValueText { get; set; }
    }

    /// <summary>
    /// Area is stored but ignored here. In DevExpress, it decides where the data field headers are
    /// laid out.
    /// </summary>
    public class PivotGridOptionsDataField
    {
        public PivotDataArea Area { get; set; }
    }

    /// <summary>
    /// The values a field hides.
    /// </summary>
    public class PivotGridFieldFilterValues : Collection<object>
    {
        public PivotFilterType FilterType { get; set; }
    }

    public enum PivotFilterType
    {
        Excluded,
        Included
    }

    /// <summary>
    /// A field of a pivot grid: which list property it reads, where it shows and how it sorts.
    /// </summary>
    public class PivotGridField : Component
    {
        public PivotGridField()
        {
        }

        public PivotGridField(string fieldName, PivotArea area)
        {
            FieldName = fieldName;
            Area = area;
        }

        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public PivotArea Area { get; set; }
        public int AreaIndex { get; set; }
        public PivotGridAllowedAreas AllowedAreas { get; set; }
        public PivotSortOrder SortOrder { get; set; }
        public PivotSortMode SortMode { get; set; }
        public PivotTotalsVisibility TotalsVisibility { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public int Width { get; set; } = 100;
        public bool Visible { get; set; } = true;
        public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
        public PivotGridFieldSortBySummaryInfo SortBySummaryInfo { get; } = new PivotGridFieldSortBySummaryInfo();
        public PivotGridFieldToolTips ToolTips { get; } = new PivotGridFieldToolTips();
        public PivotGridFieldFilterValues FilterValues { get; } = new PivotGridFieldFilterValues();
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public FormatInfo GrandTotalCellFormat { get; } = new FormatInfo();
        public FormatInfo TotalCellFormat { get; } = new FormatInfo();
        public FormatInfo ValueFormat { get; } = new FormatInfo();
        public FormatInfo TotalValueFormat { get; } = new FormatInfo();
    }

    public class PivotGridFieldCollection : Collection<PivotGridField>
    {
        /// <summary>
        /// The field with this name or field name.
        /// </summary>
        public PivotGridField this[string name]
        {
            get { return this.FirstOrDefault(f => f.Name == name) ?? this.FirstOrDefault(f => f.FieldName == name); }
        }

        public void AddRange(PivotGridField[] fields)
        {
            foreach (PivotGridField field in fields)
                Add(field);
        }
    }

    /// <summary>
    /// An unbound field's value for one list row; the handler sets Value.
    /// </summary>
    public class CustomFieldDataEventArgs : EventArgs
    {
        private readonly Func<string, object> columnValue;

        public CustomFieldDataEventArgs(PivotGridField field, Func<string, object> columnValue)
        {
            Field = field;
            this.columnValue = columnValue;
        }

        public PivotGridField Field { get; private set; }
        public object Value { get; set; }

        public object GetListSourceColumnValue(string columnName)
        {
            return columnValue(columnName);
        }
    }

    public delegate void CustomFieldDataEventHandler(object sender, CustomFieldDataEventArgs e);

    /// <summary>
    /// Two values of a custom-sorted field to order; a handler that sets Result sets Handled.
    /// </summary>
    public class PivotGridCustomFieldSortEventArgs : EventArgs
    {
        public PivotGridCustomFieldSortEventArgs(PivotGridField field, object value1, object value2, int listSourceRowIndex1,
            int listSourceRowIndex2, PivotSortOrder sortOrder)
        {
            Field = field;
            Value1 = value1;
            Value2 = value2;
            ListSourceRowIndex1 = listSourceRowIndex1;
            ListSourceRowIndex2 = listSourceRowIndex2;
            SortOrder = sortOrder;
        }

        public PivotGridField Field { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public PivotSortOrder SortOrder { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void PivotGridCustomFieldSortEventHandler(object sender, PivotGridCustomFieldSortEventArgs e);

    /// <summary>
    /// A pivot table of DataSource.
    /// </summary>
    public class PivotGridControl : UserControl, ISupportInitialize, DevExpress.XtraPrinting.IPrintable
    {
        /// <summary>
        /// The table is shown in a read-only DataGridView. Users cannot drag fields between areas,
        /// expand or collapse field values, or open a customization form as they can in DevExpress.
        /// </summary>
        private readonly DataGridView grid = new DataGridView();
        private readonly PivotGridFieldCollection fields = new PivotGridFieldCollection();
        private readonly PivotGridOptionsDataField optionsDataField = new PivotGridOptionsDataField();
        private object dataSource;
        private int updateCount;

        public event CustomFieldDataEventHandler CustomUnboundFieldData;
        public event PivotGridCustomFieldSortEventHandler CustomFieldSort;

        public PivotGridControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.KeyDown += delegate(object sender, KeyEventArgs e) { OnKeyDown(e); };
            Controls.Add(grid);
        }

        public PivotGridFieldCollection Fields { get { return fields; } }
        public PivotGridOptionsDataField OptionsDataField { get { return optionsDataField; } }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                RefreshData();
            }
        }

        void ISupportInitialize.BeginInit()
        {
            BeginUpdate();
        }

        void ISupportInitialize.EndInit()
        {
            EndUpdate();
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                RefreshData();
        }

        /// <summary>
        /// Fits the width of the columns showing a field's values.
        /// </summary>
        public void BestFit(PivotGridField field)
        {
            if (field == null)
                return;
            foreach (DataGridViewColumn column in grid.Columns)
                if (column.Tag == field)
                    grid.AutoResizeColumn(column.Index);
        }

        public void BestFit()
        {
            grid.AutoResizeColumns();
        }

        /// <summary>
        /// Builds the table again from the list.
        /// </summary>
        public void RefreshData()
        {
            if (updateCount > 0)
                return;
            grid.Columns.Clear();
            IList list = Data.RealTimeSource.ListOf(dataSource is BindingSource ? ((BindingSource)dataSource).List : dataSource);
            if (list == null)
                return;
            PropertyDescriptorCollection properties = Data.RealTimeSource.PropertiesOf(list);
            Func<int, string, object> read = (row, name) =>
            {
                PropertyDescriptor property = properties.Find(name, false);
                return property == null ? null : property.GetValue(list[row]);
            };
            Func<int, PivotGridField, object> value = (row, field) =>
            {
                if (field.UnboundType == UnboundColumnType.Bound)
                    return read(row, field.FieldName);
                CustomFieldDataEventArgs e = new CustomFieldDataEventArgs(field, name => read(row, name));
                if (CustomUnboundFieldData != null)
                    CustomUnboundFieldData(this, e);
                return e.Value;
            };
            List<PivotGridField> rowFields = Area(PivotArea.RowArea);
            List<PivotGridField> columnFields = Area(PivotArea.ColumnArea);
            // Only the first visible data-area field is used here, and its values are always added
            // up. DevExpress shows cells for every data-area field, each summarised by its own
            // summary type.
            PivotGridField dataField = Area(PivotArea.DataArea).FirstOrDefault();
            List<int> rows = Enumerable.Range(0, list.Count)
                .Where(i => fields.All(f => f.FilterValues.Count == 0 || f.FilterValues.Contains(value(i, f)) == (f.FilterValues.FilterType == PivotFilterType.Included))).ToList();
            List<int> rowKeys = Distinct(rows, rowFields, value);
            List<int> columnKeys = Distinct(rows, columnFields, value);
            foreach (PivotGridField field in rowFields)
            {
                // In this stub, a field's Width, AllowedAreas and Options are not applied to these
                // columns. DevExpress sizes field value columns from Width.
                int index = grid.Columns.Add(field.Name ?? field.FieldName, field.Caption ?? field.FieldName);
                grid.Columns[index].Tag = field;
            }
            foreach (int column in columnKeys)
            {
                int index = grid.Columns.Add("c" + column, string.Join(" | ", columnFields.Select(f => f.ValueFormat.GetDisplayText(value(column, f)))));
                grid.Columns[index].Tag = columnFields.LastOrDefault();
                grid.Columns[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            foreach (int rowKey in rowKeys)
            {
                List<object> cells = rowFields.Select(f => (object)f.ValueFormat.GetDisplayText(value(rowKey, f))).ToList();
                foreach (int columnKey in columnKeys)
                {
                    decimal sum = 0;
                    bool any = false;
                    foreach (int row in rows)
                    {
                        if (!rowFields.All(f => Equals(value(row, f), value(rowKey, f))) || !columnFields.All(f => Equals(value(row, f), value(columnKey, f))))
                            continue;
                        object cell = dataField == null ? null : value(row, dataField);
                        decimal number;
                        if (cell != null && decimal.TryParse(Convert.ToString(cell, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                        {
                            sum += number;
                            any = true;
                        }
                    }
                    cells.Add(any ? dataField.CellFormat.GetDisplayText(sum) : string.Empty);
                }
                grid.Rows.Add(cells.ToArray());
            }
        }

        private List<PivotGridField> Area(PivotArea area)
        {
            return fields.Where(f => f.Visible && f.Area == area).OrderBy(f => f.AreaIndex).ToList();
        }

        /// <summary>
        /// The first list row of each distinct combination of the fields' values, in sort order.
        /// </summary>
        private List<int> Distinct(List<int> rows, List<PivotGridField> keyFields, Func<int, PivotGridField, object> value)
        {
            List<int> keys = new List<int>();
            foreach (int row in rows)
                if (!keys.Any(k => keyFields.All(f => Equals(value(k, f), value(row, f)))))
                    keys.Add(row);
            keys.Sort((a, b) =>
            {
                foreach (PivotGridField field in keyFields)
                {
                    int order = Compare(field, a, b, value);
                    if (order != 0)
                        return order;
                }
                return a.CompareTo(b);
            });
            return keys;
        }

        private int Compare(PivotGridField field, int a, int b, Func<int, PivotGridField, object> value)
        {
            object first = value(a, field);
            object second = value(b, field);
            if (field.SortMode == PivotSortMode.Custom && CustomFieldSort != null)
            {
                PivotGridCustomFieldSortEventArgs e = new PivotGridCustomFieldSortEventArgs(field, first, second, a, b, field.SortOrder);
                CustomFieldSort(this, e);
                if (e.Handled)
                    return e.Result;
            }
            int order = Data.Filtering.BinaryOperator.Compare(first, second) ?? 0;
            return field.SortOrder == PivotSortOrder.Descending ? -order : order;
        }

        /// <summary>
        /// Writes each field's name, area, area index, sort order, width and visibility to XML.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            // The XML holds only these six attributes per field and is not the layout format
            // DevExpress writes. Only this stub's RestoreLayoutFromXml reads it back.
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(xmlFile, settings))
            {
                writer.WriteStartElement("XtraSerializer");
                writer.WriteAttributeString("application", "PivotGrid");
                foreach (PivotGridField field in fields)
                {
                    writer.WriteStartElement("Field");
                    writer.WriteAttributeString("Name", field.Name ?? field.FieldName ?? string.Empty);
                    writer.WriteAttributeString("Area", field.Area.ToString());
                    writer.WriteAttributeString("AreaIndex", field.AreaIndex.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("SortOrder", field.SortOrder.ToString());
                    writer.WriteAttributeString("Width", field.Width.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Visible", field.Visible.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFile);
            BeginUpdate();
            try
            {
                foreach (XmlElement element in doc.SelectNodes("/XtraSerializer/Field"))
                {
                    PivotGridField field = fields[element.GetAttribute("Name")];
                    if (field == null)
                        continue;
                    field.Area = (PivotArea)Enum.Parse(typeof(PivotArea), element.GetAttribute("Area"));
                    field.AreaIndex = int.Parse(element.GetAttribute("AreaIndex"), CultureInfo.InvariantCulture);
                    field.SortOrder = (PivotSortOrder)Enum.Parse(typeof(PivotSortOrder), element.GetAttribute("SortOrder"));
                    field.Width = int.Parse(element.GetAttribute("Width"), CultureInfo.InvariantCulture);
                    field.Visible = bool.Parse(element.GetAttribute("Visible"));
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
