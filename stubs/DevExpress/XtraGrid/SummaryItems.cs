// Stands in for DevExpress.XtraGrid.GridSummaryItem, GridColumnSummaryItem, GridGroupSummaryItem,
// GridSummaryItemCollection, GridGroupSummaryItemCollection, StyleFormatCondition,
// StyleFormatConditionCollection and FormatConditionEnum (DevExpress.XtraGrid): column and group
// totals, and colour rules a grid applies to the cells whose value meets them.
namespace DevExpress.XtraGrid
{
    using System;
    using System.Collections.ObjectModel;
    using DevExpress.Data;
    using DevExpress.Data.Filtering;
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Columns;

    /// <summary>
    /// A total over a field: its kind, the field and the format of its text.
    /// </summary>
    public class GridSummaryItem
    {
        public GridSummaryItem()
        {
            SummaryType = SummaryItemType.None;
        }

        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }

        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>
    /// The footer total of a column.
    /// </summary>
    public class GridColumnSummaryItem : GridSummaryItem
    {
        internal GridColumn Column { get; set; }
    }

    /// <summary>
    /// A total shown under a column in each group's footer.
    /// </summary>
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem()
        {
        }

        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat)
            : base(summaryType, fieldName, displayFormat)
        {
            ShowInGroupColumnFooter = showInGroupColumnFooter;
        }

        public GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items)
        {
            foreach (GridSummaryItem item in items)
                Add(item);
        }
    }

    public class GridGroupSummaryItemCollection : GridSummaryItemCollection
    {
    }

    public enum FormatConditionEnum
    {
        None,
        Equal,
        NotEqual,
        Between,
        Less,
        Greater,
        GreaterOrEqual,
        LessOrEqual,
        Expression
    }

    /// <summary>
    /// A colour rule: cells of Column (or whole rows with ApplyToRow) whose value meets
    /// Condition against Value1 (and Value2) take Appearance.
    /// </summary>
    public class StyleFormatCondition
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public StyleFormatCondition()
        {
        }

        public StyleFormatCondition(FormatConditionEnum condition, GridColumn column, object tag, object value1)
        {
            Condition = condition;
            Column = column;
            Tag = tag;
            Value1 = value1;
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        public FormatConditionEnum Condition { get; set; }
        public GridColumn Column { get; set; }
        public bool ApplyToRow { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Whether the value meets the condition.
        /// </summary>
        internal bool Fits(object value)
        {
            if (!Enabled || Condition == FormatConditionEnum.None || Condition == FormatConditionEnum.Expression)
                return false;
            if (value == DBNull.Value)
                value = null;
            int? first = BinaryOperatorCompare(value, Value1);
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return first == 0;
                case FormatConditionEnum.NotEqual: return first != 0;
                case FormatConditionEnum.Less: return first < 0;
                case FormatConditionEnum.Greater: return first > 0;
                case FormatConditionEnum.LessOrEqual: return first <= 0;
                case FormatConditionEnum.GreaterOrEqual: return first >= 0;
            }
            int? second = BinaryOperatorCompare(value, Value2);
            bool between = first >= 0 && second <= 0;
            return Condition == FormatConditionEnum.Between ? between : first != null && second != null && !between;
        }

        private static int? BinaryOperatorCompare(object value, object other)
        {
            if (other is string && value != null && !(value is string))
            {
                try
                {
                    other = Convert.ChangeType(other, value.GetType(), System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return string.Compare(value.ToString(), (string)other, StringComparison.Ordinal);
                }
            }
            return BinaryOperator.Compare(value, other);
        }
    }

    /// <summary>
    /// The colour rules of a view.
    /// </summary>
    public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
    {
        public void AddRange(StyleFormatCondition[] conditions)
        {
            foreach (StyleFormatCondition condition in conditions)
                Add(condition);
        }
    }
}
