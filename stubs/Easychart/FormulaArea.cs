// Stands in for Easychart.Finance.FormulaArea, AreaCollection and FormulaChart: the chart's panes, each with the formulas it shows and the lines they computed.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Easychart.Finance.DataProvider;

namespace Easychart.Finance
{
    /// <summary>A pane: its formulas as written (e.g. "MAIN", "MA(5)") and their lines.</summary>
    public class FormulaArea
    {
        public string Name;
        public List<string> Formulas = new List<string>();
        public List<FormulaData> FormulaDataArray = new List<FormulaData>();

        public FormulaArea(string name)
        {
            Name = name;
        }

        /// <summary>True for the price pane ("MAIN").</summary>
        public bool IsMain
        {
            get { return Formulas.Any(f => f.ToUpperInvariant() == "MAIN"); }
        }

        public string[] FormulaToStrings()
        {
            return Formulas.ToArray();
        }

        /// <summary>
        /// Runs one formula written as Name or Name(p1,p2,…): the arguments set the formula's
        /// parameters in their declared order. Unknown names give no lines.
        /// </summary>
        internal void Run(string formula, IDataProvider dp)
        {
            Formulas.Add(formula);
            int open = formula.IndexOf('(');
            FormulaBase fb = FormulaBase.GetFormulaByName(open < 0 ? formula : formula.Substring(0, open));
            if (fb == null) return;
            if (open >= 0)
            {
                string[] args = formula.Substring(open + 1).TrimEnd(')').Split(',');
                for (int i = 0; i < args.Length && i < fb.Params.Count; i++)
                    if (args[i].Trim() != "")
                        fb.SetParam(fb.Params[i], double.Parse(args[i], CultureInfo.InvariantCulture));
            }
            FormulaDataArray.AddRange(fb.Run(dp).Datas);
        }
    }

    public class AreaCollection : List<FormulaArea>
    {
    }

    /// <summary>The computed chart: its bars and panes.</summary>
    public class FormulaChart
    {
        public IDataProvider DataProvider;
        public AreaCollection Areas = new AreaCollection();
    }

    /// <summary>A trading session of an exchange day.</summary>
    public class TimePeriod
    {
    }

    /// <summary>An exchange's trading sessions and time zone, for intraday charts.</summary>
    public class ExchangeIntraday
    {
        public TimePeriod[] TimePeriods = new TimePeriod[0];
        public double TimeZone;
    }
}
