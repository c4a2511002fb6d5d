// Stands in for Easychart.Finance.FormulaBase (with FormulaParamType), the base of every compiled formula: price series, parameters, functions and the formula list.
using System;
using System.Linq;
using System.Reflection;
using Easychart.Finance.DataProvider;
using Easychart.Finance.Syntax;

namespace Easychart.Finance
{
    public enum FormulaParamType
    {
        Double
    }

    /// <summary>
    /// A formula: Run computes its lines from the provider's price series.
    /// </summary>
    public class FormulaBase
    {
        public IDataProvider DataProvider;
        /// <summary>The parameter names in the order AddParam declared them.</summary>
        public readonly System.Collections.Generic.List<string> Params = new System.Collections.Generic.List<string>();

        /// <summary>Sets the parameter of that name (any case).</summary>
        public void SetParam(string name, double value)
        {
            GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).SetValue(this, value);
        }

        /// <summary>The parameter's current value.</summary>
        public double GetParam(string name)
        {
            return Convert.ToDouble(GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).GetValue(this));
        }

        public virtual FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            return new FormulaPackage(new FormulaData[0], "");
        }

        public virtual string LongName
        {
            get { return ""; }
        }

        public virtual string Description
        {
            get { return ""; }
        }

        /// <summary>The formula's class name with its namespace, e.g. "FML.Custom.LowerC".</summary>
        public string FullName
        {
            get { return GetType().FullName; }
        }

        /// <summary>The full name without the leading "FML.", e.g. "Custom.LowerC"; GetFormulaByName takes it.</summary>
        public string DisplayName
        {
            get { return FullName.StartsWith("FML.") ? FullName.Substring(4) : FullName; }
        }

        public override string ToString()
        {
            return DisplayName;
        }

        /// <summary>
        /// Declares a parameter and sets the formula's field of that name (any case) to the default.
        /// </summary>
        protected void AddParam(string name, string def, string min, string max, string desc, FormulaParamType type)
        {
            Params.Add(name);
            FieldInfo field = GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
            field.SetValue(this, double.Parse(def, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>One instance of every loaded formula.</summary>
        public static FormulaBase[] GetAllFormulas()
        {
            return PluginManager.FormulaTypes.Select(t => (FormulaBase)Activator.CreateInstance(t)).ToArray();
        }

        /// <summary>
        /// A new instance of the formula named by its full name, its name without "FML." or its
        /// class name (any case); null when none is loaded.
        /// </summary>
        public static FormulaBase GetFormulaByName(string name)
        {
            Type type = PluginManager.FormulaTypes.FirstOrDefault(t =>
                string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(t.FullName, "FML." + name, StringComparison.OrdinalIgnoreCase))
                ?? PluginManager.FormulaTypes.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
            return type == null ? null : (FormulaBase)Activator.CreateInstance(type);
        }

        private FormulaData Price(string name)
        {
            return new FormulaData(DataProvider[name]);
        }

        protected FormulaData O { get { return Price("OPEN"); } }
        protected FormulaData H { get { return Price("HIGH"); } }
        protected FormulaData L { get { return Price("LOW"); } }
        protected FormulaData C { get { return Price("CLOSE"); } }
        protected FormulaData HIGH { get { return H; } }
        protected FormulaData LOW { get { return L; } }
        protected FormulaData CLOSE { get { return C; } }

        /// <summary>Exponential average: Y = (2*X + (N-1)*Y')/(N+1), starting at the first value.</summary>
        protected FormulaData EMA(FormulaData f, double N)
        {
            return new FormulaData(Series.Smooth(f.Data, N + 1, 2));
        }

        /// <summary>Simple average of the last N values; the first N-1 values are NaN.</summary>
        protected FormulaData MA(FormulaData f, double N)
        {
            return new FormulaData(Series.Window(f.Data, (int)N, true, (x, from, to) =>
            {
                double sum = 0;
                for (int i = from; i <= to; i++) sum += x[i];
                return sum / (to - from + 1);
            }));
        }

        /// <summary>Weighted recursive average: Y = (M*X + (N-M)*Y')/N, starting at the first value.</summary>
        protected FormulaData SMA(FormulaData f, double N, double M)
        {
            return new FormulaData(Series.Smooth(f.Data, N, M));
        }

        /// <summary>The value N bars back; the first N values are NaN.</summary>
        protected FormulaData REF(FormulaData f, double N)
        {
            int n = (int)N;
            double[] r = new double[f.Data.Length];
            for (int i = 0; i < r.Length; i++)
                r[i] = i >= n ? f.Data[i - n] : double.NaN;
            return new FormulaData(r);
        }

        /// <summary>Highest of the last N values (of the values so far on the first N-1 bars).</summary>
        protected FormulaData HHV(FormulaData f, double N)
        {
            return new FormulaData(Series.Window(f.Data, (int)N, false, (x, from, to) =>
            {
                double m = x[from];
                for (int i = from + 1; i <= to; i++) m = Math.Max(m, x[i]);
                return m;
            }));
        }

        /// <summary>Lowest of the last N values (of the values so far on the first N-1 bars).</summary>
        protected FormulaData LLV(FormulaData f, double N)
        {
            return new FormulaData(Series.Window(f.Data, (int)N, false, (x, from, to) =>
            {
                double m = x[from];
                for (int i = from + 1; i <= to; i++) m = Math.Min(m, x[i]);
                return m;
            }));
        }

        /// <summary>1 on the bar where a rises above b (a &gt; b now, a &lt;= b on the bar before), else 0.</summary>
        protected FormulaData CROSS(FormulaData a, FormulaData b)
        {
            double[] r = new double[Series.Length(a.Data, b.Data)];
            for (int i = 1; i < r.Length; i++)
                r[i] = Series.At(a.Data, i) > Series.At(b.Data, i) && Series.At(a.Data, i - 1) <= Series.At(b.Data, i - 1) ? 1 : 0;
            return new FormulaData(r);
        }

        /// <summary>a where cond is set and not zero, else b.</summary>
        protected FormulaData IF(FormulaData cond, FormulaData a, FormulaData b)
        {
            double[] r = new double[Series.Length(cond.Data, a.Data, b.Data)];
            for (int i = 0; i < r.Length; i++)
                r[i] = Series.IsTrue(Series.At(cond.Data, i)) ? Series.At(a.Data, i) : Series.At(b.Data, i);
            return new FormulaData(r);
        }

        protected FormulaData ABS(FormulaData f)
        {
            return new FormulaData(Series.Map(f.Data, Math.Abs));
        }

        protected FormulaData MAX(FormulaData a, FormulaData b)
        {
            return new FormulaData(Series.Zip(a.Data, b.Data, Math.Max));
        }

        protected FormulaData MIN(FormulaData a, FormulaData b)
        {
            return new FormulaData(Series.Zip(a.Data, b.Data, Math.Min));
        }

        /// <summary>1 where lo &lt;= f &lt;= hi, else 0.</summary>
        protected FormulaData BETWEEN(FormulaData f, FormulaData lo, FormulaData hi)
        {
            return (f >= lo) & (f <= hi);
        }

        /// <summary>
        /// ATR trailing stop: this is the product's own scan function (its FML.Scan formulas call it
        /// as an inherited function), kept here on their base class. True range (high-low on the
        /// first bar), averaged over NATR bars (MA) and smoothed by an EMA over NEMA bars. The stop
        /// starts FACTOR*ATR under the close on the first bar with an ATR and trails it: in a rise
        /// it is the highest of close - FACTOR*ATR since the rise began, in a fall the lowest of
        /// close + FACTOR*ATR; a close through the stop turns the trend and restarts the stop on
        /// the other side.
        /// </summary>
        protected FormulaData ATRSAR(double NATR, double NEMA, double FACTOR)
        {
            double[] h = H.Data, l = L.Data, c = C.Data;
            double[] tr = new double[c.Length];
            for (int i = 0; i < c.Length; i++)
                tr[i] = i == 0 ? h[i] - l[i] : Math.Max(h[i] - l[i], Math.Max(Math.Abs(h[i] - c[i - 1]), Math.Abs(l[i] - c[i - 1])));
            double[] atr = EMA(MA(new FormulaData(tr), NATR), NEMA).Data;
            double[] stop = new double[c.Length];
            bool rising = true;
            for (int i = 0; i < c.Length; i++)
            {
                double below = c[i] - FACTOR * atr[i], above = c[i] + FACTOR * atr[i];
                if (i == 0 || double.IsNaN(stop[i - 1]))
                {
                    stop[i] = below;
                    rising = true;
                }
                else if (rising ? c[i] < stop[i - 1] : c[i] > stop[i - 1])
                {
                    rising = !rising;
                    stop[i] = rising ? below : above;
                }
                else
                    stop[i] = rising ? Math.Max(stop[i - 1], below) : Math.Min(stop[i - 1], above);
            }
            return new FormulaData(stop);
        }
    }
}
