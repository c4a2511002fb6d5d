// Stands in for DevExpress.Data.Filtering (DevExpress.Data): CriteriaOperator, BinaryOperator,
// GroupOperator, FunctionOperator, OperandProperty, OperandValue, CriteriaOperatorCollection and
// their operator-type enumerations (OperandValue is internal here: the product makes none). A criteria tree that compares equal by content, prints as a
// filter string and is evaluated against a row by the grid's filter.
namespace DevExpress.Data.Filtering
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Only the comparisons and Like are listed here. DevExpress's BinaryOperatorType also has the
    /// arithmetic and bitwise operators (Plus, Minus, Multiply, Divide, Modulo, BitwiseAnd,
    /// BitwiseOr, BitwiseXor).
    /// </summary>
    public enum BinaryOperatorType
    {
        Equal,
        NotEqual,
        Greater,
        Less,
        LessOrEqual,
        GreaterOrEqual,
        Like
    }

    public enum GroupOperatorType
    {
        And,
        Or
    }

    /// <summary>
    /// Only these three text functions exist in this stub. DevExpress's FunctionOperatorType has
    /// many more, such as Iif, IsNull, Len, Upper and Lower. The parser finds functions by
    /// Enum.TryParse on this enumeration, so it reads no others.
    /// </summary>
    public enum FunctionOperatorType
    {
        Contains,
        StartsWith,
        EndsWith
    }

    /// <summary>
    /// A filter condition over a row's named values.
    /// </summary>
    public abstract class CriteriaOperator
    {
        public static CriteriaOperator And(params CriteriaOperator[] operands)
        {
            return new GroupOperator(GroupOperatorType.And, operands);
        }

        public static CriteriaOperator Or(params CriteriaOperator[] operands)
        {
            return new GroupOperator(GroupOperatorType.Or, operands);
        }

        /// <summary>
        /// Whether a row whose values getValue gives by name meets the condition.
        /// </summary>
        internal abstract object Evaluate(Func<string, object> getValue);

        internal bool Fit(Func<string, object> getValue)
        {
            object result = Evaluate(getValue);
            return result is bool && (bool)result;
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj.GetType() == GetType() && obj.ToString() == ToString();
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        /// <summary>
        /// Numbers print here as plain invariant text, and dates as their invariant ToString.
        /// DevExpress's criteria text marks them instead, for example m after a decimal and #
        /// around a date, so a filter string printed here can differ from the product's for the
        /// same criteria.
        /// </summary>
        internal static string Quote(object value)
        {
            if (value is string)
                return "'" + ((string)value).Replace("'", "''") + "'";
            return value == null ? "null" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A column named in a criteria.
    /// </summary>
    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        internal string PropertyName { get; set; }

        internal override object Evaluate(Func<string, object> getValue)
        {
            return getValue(PropertyName);
        }

        public override string ToString()
        {
            return "[" + PropertyName + "]";
        }
    }

    /// <summary>
    /// A constant in a criteria.
    /// </summary>
    internal class OperandValue : CriteriaOperator
    {
        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        internal override object Evaluate(Func<string, object> getValue)
        {
            return Value;
        }

        public override string ToString()
        {
            return Quote(Value);
        }
    }

    /// <summary>
    /// A comparison of a column with a value; Like takes % and _ wildcards.
    /// </summary>
    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
        {
            LeftOperand = new OperandProperty(propertyName);
            RightOperand = new OperandValue(value);
            OperatorType = type;
        }

        /// <summary>
        /// These properties are internal in this stub. In DevExpress they are public and settable,
        /// as are OperandProperty.PropertyName, GroupOperator.OperatorType, and
        /// FunctionOperator.Operands and OperatorType.
        /// </summary>
        internal CriteriaOperator LeftOperand { get; set; }
        internal CriteriaOperator RightOperand { get; set; }
        internal BinaryOperatorType OperatorType { get; set; }

        internal override object Evaluate(Func<string, object> getValue)
        {
            object left = LeftOperand.Evaluate(getValue);
            object right = RightOperand.Evaluate(getValue);
            if (left == DBNull.Value)
                left = null;
            if (OperatorType == BinaryOperatorType.Like)
            {
                if (left == null || right == null)
                    return false;
                string pattern = "^" + Regex.Escape(right.ToString()).Replace("%", ".*").Replace("_", ".") + "$";
                return Regex.IsMatch(left.ToString(), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            int? order = Compare(left, right);
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: return order == 0;
                case BinaryOperatorType.NotEqual: return order != 0;
                case BinaryOperatorType.Greater: return order > 0;
                case BinaryOperatorType.Less: return order < 0;
                case BinaryOperatorType.GreaterOrEqual: return order >= 0;
                default: return order <= 0;
            }
        }

        /// <summary>
        /// Orders two values: numbers by value, others by their own order or their text.
        /// </summary>
        internal static int? Compare(object left, object right)
        {
            if (left == null || right == null)
                return left == right ? 0 : (int?)null;
            if (left is IConvertible && right is IConvertible && !(left is string) && !(right is string))
            {
                try
                {
                    return Convert.ToDecimal(left).CompareTo(Convert.ToDecimal(right));
                }
                catch (Exception)
                {
                }
            }
            if (left.GetType() == right.GetType() && left is IComparable)
                return ((IComparable)left).CompareTo(right);
            return string.Compare(left.ToString(), right.ToString(), StringComparison.Ordinal);
        }

        public override string ToString()
        {
            string sign;
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: sign = " = "; break;
                case BinaryOperatorType.NotEqual: sign = " <> "; break;
                case BinaryOperatorType.Greater: sign = " > "; break;
                case BinaryOperatorType.Less: sign = " < "; break;
                case BinaryOperatorType.GreaterOrEqual: sign = " >= "; break;
                case BinaryOperatorType.LessOrEqual: sign = " <= "; break;
                default: sign = " Like "; break;
            }
            return LeftOperand + sign + RightOperand;
        }
    }

    /// <summary>
    /// Operands joined by And or Or; an empty group is met by every row.
    /// </summary>
    public class GroupOperator : CriteriaOperator
    {
        private readonly CriteriaOperatorCollection operands = new CriteriaOperatorCollection();

        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            OperatorType = type;
            this.operands.AddRange(operands.Where(o => !ReferenceEquals(o, null)));
        }

        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands)
            : this(type, operands.ToArray())
        {
        }

        internal GroupOperatorType OperatorType { get; set; }

        public CriteriaOperatorCollection Operands
        {
            get { return operands; }
        }

        internal override object Evaluate(Func<string, object> getValue)
        {
            if (operands.Count == 0)
                return true;
            if (OperatorType == GroupOperatorType.And)
                return operands.All(o => o.Fit(getValue));
            return operands.Any(o => o.Fit(getValue));
        }

        public override string ToString()
        {
            string join = OperatorType == GroupOperatorType.And ? " And " : " Or ";
            return "(" + string.Join(join, operands.Select(o => o.ToString())) + ")";
        }
    }

    /// <summary>
    /// A text function of a column and a value.
    /// </summary>
    public class FunctionOperator : CriteriaOperator
    {
        private readonly CriteriaOperatorCollection operands = new CriteriaOperatorCollection();

        public FunctionOperator(FunctionOperatorType type, params object[] operands)
        {
            OperatorType = type;
            foreach (object operand in operands)
                this.operands.Add(operand as CriteriaOperator ?? new OperandValue(operand));
        }

        internal FunctionOperatorType OperatorType { get; set; }

        internal CriteriaOperatorCollection Operands
        {
            get { return operands; }
        }

        internal override object Evaluate(Func<string, object> getValue)
        {
            object text = operands[0].Evaluate(getValue);
            object part = operands[1].Evaluate(getValue);
            if (text == null || text == DBNull.Value || part == null)
                return false;
            string s = text.ToString();
            string p = part.ToString();
            switch (OperatorType)
            {
                case FunctionOperatorType.StartsWith: return s.StartsWith(p, StringComparison.OrdinalIgnoreCase);
                case FunctionOperatorType.EndsWith: return s.EndsWith(p, StringComparison.OrdinalIgnoreCase);
                default: return s.IndexOf(p, StringComparison.OrdinalIgnoreCase) >= 0;
            }
        }

        public override string ToString()
        {
            return OperatorType + "(" + string.Join(", ", operands.Select(o => o.ToString())) + ")";
        }
    }

    /// <summary>
    /// A list of criteria operands.
    /// </summary>
    public class CriteriaOperatorCollection : List<CriteriaOperator>
    {
    }
}
