// Stands in for Easychart.Finance.FormulaData, a series of the formula language with its operators.
using System;
using Easychart.Finance.Syntax;

namespace Easychart.Finance
{
    /// <summary>
    /// One value per bar. Comparisons and &amp; give 1 or 0; NaN marks a bar without a value.
    /// </summary>
    public class FormulaData
    {
        private double[] data;
        private string attrs = "";

        public string Name;
        /// <summary>The pen and width the line is drawn with.</summary>
        public System.Drawing.Pen LinePen = new System.Drawing.Pen(System.Drawing.Color.Blue);
        public int LineWidth = 1;

        public FormulaData(double[] data)
        {
            this.data = data;
        }

        public double[] Data
        {
            get { return data; }
        }

        /// <summary>Draw attributes such as "ColorBlue"; case does not matter.</summary>
        public void SetAttrs(string attrs)
        {
            this.attrs = attrs.ToUpperInvariant();
        }

        public static implicit operator FormulaData(double d)
        {
            return new FormulaData(new double[] { d });
        }

        private static FormulaData Zip(FormulaData a, FormulaData b, Func<double, double, double> f)
        {
            return new FormulaData(Series.Zip(a.data, b.data, f));
        }

        private static FormulaData Test(FormulaData a, FormulaData b, Func<double, double, bool> f)
        {
            return Zip(a, b, (x, y) => f(x, y) ? 1 : 0);
        }

        public static FormulaData operator +(FormulaData a, FormulaData b) { return Zip(a, b, (x, y) => x + y); }
        public static FormulaData operator -(FormulaData a, FormulaData b) { return Zip(a, b, (x, y) => x - y); }
        public static FormulaData operator *(FormulaData a, FormulaData b) { return Zip(a, b, (x, y) => x * y); }
        public static FormulaData operator /(FormulaData a, FormulaData b) { return Zip(a, b, (x, y) => x / y); }
        public static FormulaData operator >(FormulaData a, FormulaData b) { return Test(a, b, (x, y) => x > y); }
        public static FormulaData operator <(FormulaData a, FormulaData b) { return Test(a, b, (x, y) => x < y); }
        public static FormulaData operator >=(FormulaData a, FormulaData b) { return Test(a, b, (x, y) => x >= y); }
        public static FormulaData operator <=(FormulaData a, FormulaData b) { return Test(a, b, (x, y) => x <= y); }
        public static FormulaData operator ==(FormulaData a, FormulaData b) { return Test(a, b, (x, y) => x == y); }
        public static FormulaData operator !=(FormulaData a, FormulaData b) { return Test(a, b, (x, y) => x != y); }
        public static FormulaData operator &(FormulaData a, FormulaData b) { return Test(a, b, (x, y) => Series.IsTrue(x) && Series.IsTrue(y)); }

        /// <summary>Bitwise XOR of the values taken as integers.</summary>
        public static FormulaData operator ^(FormulaData a, FormulaData b)
        {
            return Zip(a, b, (x, y) => double.IsNaN(x) || double.IsNaN(y) ? double.NaN : (int)x ^ (int)y);
        }
    }
}
