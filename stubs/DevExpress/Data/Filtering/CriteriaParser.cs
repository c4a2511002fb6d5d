// Stands in for the filter-string reading of DevExpress.Data.Filtering.CriteriaOperator
// (DevExpress.Data): turns a filter string such as "[Status] = 'Filled' OR Price > 10" into a
// criteria tree. It reads column names (bare or in brackets), quoted texts, numbers, the
// comparisons = <> != > < >= <= and Like, the functions Contains, StartsWith and EndsWith,
// And/Or and parentheses.
namespace DevExpress.Data.Filtering
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    /// <summary>
    /// A reader of filter strings.
    /// </summary>
    internal class CriteriaParser
    {
        private readonly List<string> tokens = new List<string>();
        private int position;

        private CriteriaParser(string text)
        {
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                    i++;
                else if (c == '\'')
                {
                    StringBuilder literal = new StringBuilder("'");
                    i++;
                    while (i < text.Length && !(text[i] == '\'' && (i + 1 >= text.Length || text[i + 1] != '\'')))
                    {
                        literal.Append(text[i]);
                        i += text[i] == '\'' ? 2 : 1;
                    }
                    i++;
                    tokens.Add(literal.ToString());
                }
                else if (c == '[')
                {
                    int end = text.IndexOf(']', i);
                    tokens.Add(text.Substring(i, end - i + 1));
                    i = end + 1;
                }
                else if ("<>!=".IndexOf(c) >= 0)
                {
                    int length = i + 1 < text.Length && "=>".IndexOf(text[i + 1]) >= 0 ? 2 : 1;
                    tokens.Add(text.Substring(i, length));
                    i += length;
                }
                else if ("(),".IndexOf(c) >= 0)
                {
                    tokens.Add(c.ToString());
                    i++;
                }
                else
                {
                    int start = i;
                    while (i < text.Length && !char.IsWhiteSpace(text[i]) && "()[],'<>!=".IndexOf(text[i]) < 0)
                        i++;
                    tokens.Add(text.Substring(start, i - start));
                }
            }
        }

        /// <summary>
        /// The criteria a filter string says; null for an empty string.
        /// </summary>
        internal static CriteriaOperator Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            CriteriaParser parser = new CriteriaParser(text);
            CriteriaOperator result = parser.ReadOr();
            if (parser.position != parser.tokens.Count)
                throw new FormatException("Cannot read the filter " + text);
            return result;
        }

        private string Peek
        {
            get { return position < tokens.Count ? tokens[position] : null; }
        }

        private bool Accept(string word)
        {
            if (Peek == null || !string.Equals(Peek, word, StringComparison.OrdinalIgnoreCase))
                return false;
            position++;
            return true;
        }

        private CriteriaOperator ReadOr()
        {
            List<CriteriaOperator> operands = new List<CriteriaOperator> { ReadAnd() };
            while (Accept("Or") || Accept("||"))
                operands.Add(ReadAnd());
            return operands.Count == 1 ? operands[0] : new GroupOperator(GroupOperatorType.Or, operands);
        }

        private CriteriaOperator ReadAnd()
        {
            List<CriteriaOperator> operands = new List<CriteriaOperator> { ReadComparison() };
            while (Accept("And") || Accept("&&"))
                operands.Add(ReadComparison());
            return operands.Count == 1 ? operands[0] : new GroupOperator(GroupOperatorType.And, operands);
        }

        private CriteriaOperator ReadComparison()
        {
            if (Accept("("))
            {
                CriteriaOperator inner = ReadOr();
                Accept(")");
                return inner;
            }
            FunctionOperatorType function;
            if (Enum.TryParse(Peek, true, out function) && position + 1 < tokens.Count && tokens[position + 1] == "(")
            {
                position += 2;
                CriteriaOperator column = ReadOperand();
                Accept(",");
                CriteriaOperator value = ReadOperand();
                Accept(")");
                return new FunctionOperator(function, column, value);
            }
            // Only a column on the left and a constant on the right are accepted; the casts throw
            // for any other form. DevExpress's parser also reads forms such as 10 < [Price], or
            // two columns compared with each other.
            OperandProperty left = (OperandProperty)ReadOperand();
            string sign = tokens[position++];
            BinaryOperatorType type;
            switch (sign.ToLowerInvariant())
            {
                case "=": type = BinaryOperatorType.Equal; break;
                case "<>":
                case "!=": type = BinaryOperatorType.NotEqual; break;
                case ">": type = BinaryOperatorType.Greater; break;
                case "<": type = BinaryOperatorType.Less; break;
                case ">=": type = BinaryOperatorType.GreaterOrEqual; break;
                case "<=": type = BinaryOperatorType.LessOrEqual; break;
                case "like": type = BinaryOperatorType.Like; break;
                default: throw new FormatException("Unknown comparison " + sign);
            }
            OperandValue right = (OperandValue)ReadOperand();
            return new BinaryOperator(left.PropertyName, right.Value, type);
        }

        private CriteriaOperator ReadOperand()
        {
            string token = tokens[position++];
            if (token.StartsWith("'"))
                return new OperandValue(token.Substring(1));
            if (token.StartsWith("["))
                return new OperandProperty(token.Substring(1, token.Length - 2));
            decimal number;
            // Every number becomes a decimal here. DevExpress's parser reads 10 as an Int32, 10.5
            // as a Double and only a suffixed 10m as a Decimal.
            if (decimal.TryParse(token, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                return new OperandValue(number);
            if (string.Equals(token, "null", StringComparison.OrdinalIgnoreCase))
                return new OperandValue(null);
            return new OperandProperty(token);
        }
    }
}
