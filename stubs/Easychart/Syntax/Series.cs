// Stands in for Easychart.Finance.Syntax, the formula language's engine: here the element-wise series calculations behind FormulaData and the FormulaBase functions.
using System;
using System.Linq;

namespace Easychart.Finance.Syntax
{
    /// <summary>
    /// Element-wise work on series. A one-value series stands for a constant and is repeated to
    /// the length of the other operand.
    /// </summary>
    internal static class Series
    {
        /// <summary>The value at bar i, or the constant.</summary>
        internal static double At(double[] a, int i)
        {
            return a.Length == 1 ? a[0] : a[i];
        }

        /// <summary>The number of bars the operands share; 1 when all are constants.</summary>
        internal static int Length(params double[][] operands)
        {
            return operands.Where(a => a.Length != 1).Select(a => a.Length).DefaultIfEmpty(1).Min();
        }

        internal static double[] Zip(double[] a, double[] b, Func<double, double, double> f)
        {
            double[] r = new double[Length(a, b)];
            for (int i = 0; i < r.Length; i++)
                r[i] = f(At(a, i), At(b, i));
            return r;
        }

        internal static double[] Map(double[] a, Func<double, double> f)
        {
            double[] r = new double[a.Length];
            for (int i = 0; i < a.Length; i++)
                r[i] = f(a[i]);
            return r;
        }

        /// <summary>True for a value that is set and not zero; NaN (no value yet) counts as false.</summary>
        internal static bool IsTrue(double d)
        {
            return d != 0 && !double.IsNaN(d);
        }

        /// <summary>
        /// Recursive average Y = (M*X + (N-M)*Y')/N, starting at the first value that is set;
        /// earlier values stay NaN. EMA is the case M = 2, N = N+1.
        /// </summary>
        internal static double[] Smooth(double[] x, double n, double m)
        {
            double[] r = new double[x.Length];
            double y = double.NaN;
            for (int i = 0; i < x.Length; i++)
            {
                if (double.IsNaN(y))
                    y = x[i];
                else if (!double.IsNaN(x[i]))
                    y = (m * x[i] + (n - m) * y) / n;
                r[i] = y;
            }
            return r;
        }

        /// <summary>
        /// Applies f to each window of the last n values. With full set the first n-1 values are
        /// NaN; else they use the values so far.
        /// </summary>
        internal static double[] Window(double[] x, int n, bool full, Func<double[], int, int, double> f)
        {
            if (n < 1) n = 1;
            double[] r = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                int from = Math.Max(0, i - n + 1);
                r[i] = full && i + 1 < n ? double.NaN : f(x, from, i);
            }
            return r;
        }
    }
}
