/*
 * Exposes the default chart settings to a property grid. Each public property carries Category,
 * DisplayName, Browsable and Description attributes and reads or writes straight through to the
 * matching static member of DefaultChartSettings, so the wrapper holds no state and every instance
 * edits the same settings. Enum-typed properties are stored as ints and cast on each get and set.
 * The two favourite-cycle setters work differently: they pass the text to CheckDataCycle, which
 * parses each semicolon-separated entry with ParseCycle, drops entries that fail, orders the rest
 * and rejoins them with DataCycleListToString. Their getters return a default when the stored text
 * is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Easychart.Finance;
using Easychart.Finance.Win;

namespace Alvero.Trader.Shared.Chart
{
	/// <summary>
	/// Create one instance and hand it to the grid. Nothing is cached here, so a change made
	/// through DefaultChartSettings directly shows up on the next get.
	/// </summary>
	public class DefaultChartSettingsWrapper
	{
		/// <summary>
		/// The cast to ChartDataType does not check the stored int, so a number with no matching
		/// member comes back as that raw value; the same holds for every enum property below.
		/// </summary>
		[Category("Chart Data")]
		[DisplayName("Defaut Chart Data")]
		[Browsable(true)]
        [Description("The default chart data to display, either backcolor for the control")]
		public ChartDataType LiveData
		{
			get
			{
				return (ChartDataType)DefaultChartSettings.LiveData;
			}
			set
			{
                DefaultChartSettings.LiveData = (int)value;
			}
		}

		[Category("End Of Day Chart")]
		[DisplayName("Chart Type")]
		[Browsable(true)]
        [Description("The default End of Day chart Stock Render Type to display")]
		public StockRenderType EODChartType
		{
			get
			{
				return (StockRenderType)DefaultChartSettings.EODChartType;
			}
			set
			{
                DefaultChartSettings.EODChartType = (int)value;
			}
        }
        
        [Category("End Of Day Chart")]
        [DisplayName("Cycle")]
        [Browsable(true)]
        [Description("The base cycle for the End of Day charts")]
        public DataCycleBase EODBase
        {
            get
            {
                return (DataCycleBase)DefaultChartSettings.EODBase;
            }
            set
            {
                DefaultChartSettings.EODBase = (int)value;
            }
        }
        /// <summary>
        /// Stored as given with no range check, so zero or a negative interval is not rejected
        /// here.
        /// </summary>
        [Category("End Of Day Chart")]
        [DisplayName("Interval")]
        [Browsable(true)]
        [Description("The cycle interval which should be displayed for the End of Day charts")]
        public int EODRepeat
        {
            get
            {
                return DefaultChartSettings.EODRepeat;
            }
            set
            {
                DefaultChartSettings.EODRepeat = value;
            }
        }

        [Category("Tick Chart")]
        [DisplayName("Chart Type")]
        [Browsable(true)]
        [Description("The default Tick chart Stock Render Type to display")]
        public StockRenderType LIVEChartType
        {
            get
            {
                return (StockRenderType)DefaultChartSettings.LIVEChartType;
            }
            set
            {
                DefaultChartSettings.LIVEChartType = (int)value;
            }
        }

        [Category("Tick Chart")]
        [DisplayName("Cycle")]
        [Browsable(true)]
        [Description("The base cycle for the Tick charts")]
        public DataCycleBase LIVEBase
        {
            get
            {
                return (DataCycleBase)DefaultChartSettings.LIVEBase;
            }
            set
            {
                DefaultChartSettings.LIVEBase = (int)value;
            }
        }
        [Category("Tick Chart")]
        [DisplayName("Interval")]
        [Browsable(true)]
        [Description("The cycle interval which should be displayed for the Tick charts")]
        public int LIVERepeat
        {
            get
            {
                return DefaultChartSettings.LIVERepeat;
            }
            set
            {
                DefaultChartSettings.LIVERepeat = value;
            }
        }
        /// <summary>
        /// No upper bound is applied here; the stored count is whatever the grid passes in.
        /// </summary>
        [Category("Tick Chart")]
        [DisplayName("Points")]
        [Browsable(true)]
        [Description("The default number of points to load and displayed for the Tick charts, NOTE: Large number of points will affect your memory usage.")]
        public int LiveCount
        {
            get
            {
                return DefaultChartSettings.LiveCount;
            }
            set
            {
                DefaultChartSettings.LiveCount = value;
            }
        }

        /// <summary>
        /// The grid shows MouseAction members, but only the selected member's underlying int
        /// reaches DefaultChartSettings.
        /// </summary>
        [Category("Cross Cursor")]
        [DisplayName("Mouse Mode")]
        [Browsable(true)]
        [Description("How to show the cross cursor according to mouse action, mouse move or mouse down.")]
        public MouseAction CrossCursorMouseMode
        {
            get
            {
                return (MouseAction)DefaultChartSettings.CrossCursorMouseMode;
            }
            set
            {
                DefaultChartSettings.CrossCursorMouseMode = (int)value;
            }
        }

        [Category("Cross Cursor")]
        [DisplayName("Show Cross Cursor")]
        [Browsable(true)]
        [Description("Shows the cross cursor on the chart.")]
        public bool ShowCrossCursor
        {
            get
            {
                return DefaultChartSettings.ShowCrossCursor;
            }
            set
            {
                DefaultChartSettings.ShowCrossCursor = value;
            }
        }

        [Category("Cross Cursor")]
        [DisplayName("Show Cursor Labels")]
        [Browsable(true)]
        [Description("Shows the Cursor labels on the chart.")]
        public bool ShowCursorLabel
        {
            get
            {
                return DefaultChartSettings.ShowCursorLabel;
            }
            set
            {
                DefaultChartSettings.ShowCursorLabel = value;
            }
        }

        [Category("Display")]
        [DisplayName("Latest Value Type")]
        [Browsable(true)]
        [Description("How to show the latest value in the Y-axis.")]
        public LatestValueType LatestValueType
        {
            get
            {
                return (LatestValueType)DefaultChartSettings.LatestValueType;
            }
            set
            {
                DefaultChartSettings.LatestValueType = (int)value;
            }
        }

        [Category("Display")]
        [DisplayName("Scale Type")]
        [Browsable(true)]
        [Description("Set the scale type of the main chart area.")]
        public ScaleType ScaleType
        {
            get
            {
                return (ScaleType)DefaultChartSettings.ScaleType;
            }
            set
            {
                DefaultChartSettings.ScaleType = (int)value;
            }
        }

        [Category("Display")]
        [DisplayName("Show Indicator Values")]
        [Browsable(true)]
        [Description("Shows the indicator values in the statistic window.")]
        public bool ShowIndicatorValues
        {
            get
            {
                return DefaultChartSettings.ShowIndicatorValues;
            }
            set
            {
                DefaultChartSettings.ShowIndicatorValues = value;
            }
        }

        [Category("Display")]
        [DisplayName("Show Overlay Values")]
        [Browsable(true)]
        [Description("Shows the overlay values in the statistic window.")]
        public bool ShowOverlayValues
        {
            get
            {
                return DefaultChartSettings.ShowOverlayValues;
            }
            set
            {
                DefaultChartSettings.ShowOverlayValues = value;
            }
        }

        [Category("Display")]
        [DisplayName("Stick Render Type")]
        [Browsable(true)]
        [Description("Set the Stick render type, it is used for the drawing of Volume Stick, Color Stick and Line Stick's.")]
        public StickRenderType StickRenderType
        {
            get
            {
                return (StickRenderType)DefaultChartSettings.StickRenderType;
            }
            set
            {
                DefaultChartSettings.StickRenderType = (int)value;
            }
        }

        [Category("Display")]
        [DisplayName("Display Bars")]
        [Browsable(true)]
        [Description("The default number of initial bars to display on the chart.")]
        public int StockBars
        {
            get
            {
                return DefaultChartSettings.StockBars;
            }
            set
            {
                DefaultChartSettings.StockBars = value;
            }
        }

        /// <summary>
        /// Passed through as an int; this wrapper applies no bounds to the percentage.
        /// </summary>
        [Category("Display")]
        [DisplayName("Zoom Percentage")]
        [Browsable(true)]
        [Description("The default zoom factor as a relative percentage to use when zooming in or out of chart.")]
        public int ZoomFactor
        {
            get
            {
                return DefaultChartSettings.ZoomFactor;
            }
            set
            {
                DefaultChartSettings.ZoomFactor = value;
            }
        }
        
        [Category("Mouse Actions")]
        [DisplayName("Mouse Wheel Mode")]
        [Browsable(true)]
        [Description("Select the Mouse wheel action, between either scrolling or zooming the chart.")]
        public MouseWheelMode MouseWheelMode
        {
            get
            {
                return (MouseWheelMode)DefaultChartSettings.MouseWheelMode;
            }
            set
            {
                DefaultChartSettings.MouseWheelMode = (int)value;
            }
        }

        [Category("Mouse Actions")]
        [DisplayName("Mouse Zoom Mode")]
        [Browsable(true)]
        [Description("Set the mouse to either zoom or move the chart on a drag action.")]
        public MouseZoomMode MouseZoomMode
        {
            get
            {
                return (MouseZoomMode)DefaultChartSettings.MouseZoomMode;
            }
            set
            {
                DefaultChartSettings.MouseZoomMode = (int)value;
            }
        }

        /// <summary>
        /// Formula text is stored verbatim, unlike the favourite-cycle strings, which are parsed
        /// and reordered on set.
        /// </summary>
        [Category("End Of Day Chart")]
        [DisplayName("Default formulas")]
        [Browsable(true)]
        [Description("The default formulas to display for the End of Day charts. Ex: to add a MACD to the default set the value for Default formulas to 'MAIN;MACD(26,12,9)'")]
        public string EODDefaultFormulas
        {
            get { return DefaultChartSettings.EODDefaultFormulas; }
            set { DefaultChartSettings.EODDefaultFormulas = value; }
        }

        [Category("End Of Day Chart")]
        [DisplayName("Favourite Cycles")]
        [Browsable(true)]
        [Description("Your favourite cycles to load for the End of Day charts")]
        public string EODFavoriteCycles
        {
            get
            {
                            // An empty stored value yields the default DAY1 entry. Clearing the
                            // field, or entering text in which every entry fails to parse,
                            // therefore reads back as that default. A null stored value does not
                            // equal the empty string and is returned as null.
                            if(DefaultChartSettings.EODFavoriteCycles== string.Empty || DefaultChartSettings.EODFavoriteCycles==""){
							return "DAY1;";
						}
						else return DefaultChartSettings.EODFavoriteCycles; 
                 }
            set {
                // Normalizes the text before storing it. For example, 'day5;DAY1' is stored with
                // the DAY1 cycle first and the DAY5 cycle second, each followed by a semicolon.
                DefaultChartSettings.EODFavoriteCycles = this.CheckDataCycle(value);
            }
        }

        [Category("End Of Day Chart")]
        [DisplayName("Favourite formulas")]
        [Browsable(true)]
        [Description("Your favourite formulas to load for the End of Day charts")]
        public string EODFavoriteFormulas
        {
            get { return DefaultChartSettings.EODFavoriteFormulas; }
            set { DefaultChartSettings.EODFavoriteFormulas = value; }
        }

        [Category("Tick Chart")]
        [DisplayName("Default formulas")]
        [Browsable(true)]
        [Description("The default formulas to display for the Tick charts. Ex: to add a AreaBB to the default set the value for Default formulas to 'MAIN#AreaBB(26,2)'")]
        public string LIVEDefaultFormulas
        {
            get { return DefaultChartSettings.LIVEDefaultFormulas; }
            set { DefaultChartSettings.LIVEDefaultFormulas = value; }
        }

        [Category("Tick Chart")]
        [DisplayName("Favourite Cycles")]
        [Browsable(true)]
        [Description("Your favourite cycles to load for the Tick charts")]
        public string LIVEFavoriteCycles
        {
            get
            {
                // Same empty-value default as the end-of-day cycles, but with a one-tick cycle
                // instead of one day.
                if(DefaultChartSettings.LIVEFavoriteCycles== string.Empty || DefaultChartSettings.LIVEFavoriteCycles==""){
							return "TICK1;";
						}
						else return DefaultChartSettings.LIVEFavoriteCycles;
            }
            set
            {
                // Runs the value through the same parsing and ordering as the end-of-day setter.
                DefaultChartSettings.LIVEFavoriteCycles = this.CheckDataCycle(value);
            }
        }

        [Category("Tick Chart")]
        [DisplayName("Favourite formulas")]
        [Browsable(true)]
        [Description("Your favourite formulas to load for the Tick charts")]
        public string LIVEFavoriteFormulas
        {
            get { return DefaultChartSettings.LIVEFavoriteFormulas; }
            set { DefaultChartSettings.LIVEFavoriteFormulas = value; }
        }

        /// <summary>
        /// Maps to DefaultChartSettings.ShowOrders. The wrapper's property name differs from the
        /// stored one, as ShowPriceLine and ShowTradeLine do below.
        /// </summary>
        [Category("Display")]
        [DisplayName("Show Orders")]
        [Browsable(true)]
        [Description("Display all your active and open orders on live charts")]
        public bool ShowOrderLines
        {
            get { return DefaultChartSettings.ShowOrders; }
            set { DefaultChartSettings.ShowOrders = value; }
        }

        [Category("Display")]
        [DisplayName("Show Last Price Line")]
        [Browsable(true)]
        [Description("Display last traded price line on live charts")]
        public bool ShowPriceLine
        {
            get { return DefaultChartSettings.ShowTradeLine; }
            set { DefaultChartSettings.ShowTradeLine = value; }
        }

      /// <summary>
      /// Returns the cycles in the text, parsed, ordered and rejoined. If anything in the try block
      /// throws, it returns the original text unchanged; for example, Split on a null string
      /// throws, so the setter stores null.
      /// </summary>
      private string CheckDataCycle(string cycle)
        {
            try
            {
                // A trailing semicolon leaves an empty last piece. ParseCycle returns null for it,
                // so it is skipped.
                string[] cycles = cycle.Split(';');
                List<DataCycle> lst = new List<DataCycle>();
                foreach (string s in cycles)
                {
                    DataCycle dataCycle = ParseCycle(s);
                    if (dataCycle != null)
                    {
                        // The first parsed cycle is simply added. Later ones go to a sorted
                        // position, and an entry that List.Contains already finds is not added
                        // again.
                        if ((lst.Count != 0) && !lst.Contains(dataCycle))
                        {
                            int num = 0;
                            // Finds the insertion index by stopping at the first cycle with a
                            // larger base, or with the same base and a larger repeat. To insert
                            // DAY3 into [DAY1, DAY5]: against DAY1 the base matches and 3 is not
                            // less than 1, so num becomes 1; against DAY5, 3 is less than 5, so
                            // the loop breaks and DAY3 goes at index 1. Bases compare by the
                            // enum's underlying values.
                            foreach (DataCycle cycle3 in lst)
                            {
                                if (dataCycle.CycleBase < cycle3.CycleBase)
                                {
                                    break;
                                }
                                if (dataCycle.CycleBase == cycle3.CycleBase)
                                {
                                    if (dataCycle.Repeat < cycle3.Repeat)
                                    {
                                        break;
                                    }
                                }
                                // Reached when the new cycle's base is larger, or its base is
                                // equal and its repeat is equal or larger, so it moves past the
                                // current entry.
                                num++;
                            }
                            lst.Insert(num, dataCycle);
                        }
                        else if (!lst.Contains(dataCycle))
                        {
                            // Reached only when the list is empty or already holds this cycle; the
                            // Contains check keeps the second case from adding it again.
                            lst.Add(dataCycle);
                        }
                    }
                }
                return this.DataCycleListToString(lst);
            }
            catch (Exception)
            {
                return cycle;
            }
        }
        /// <summary>
        /// Appends each cycle's ToString followed by a semicolon. A non-empty result therefore
        /// always ends in ';', and an empty list gives an empty string, which the getters then
        /// replace with their default.
        /// </summary>
        private string DataCycleListToString(List<DataCycle> list)
        {
            string str = string.Empty;
            foreach (DataCycle cycle in list)
            {
                str = str + cycle.ToString() + ";";
            }
            return str;
        }
        /// <summary>
        /// Splits an entry at its first digit into an enum name and a repeat count, and returns
        /// null when either part fails to parse.
        /// </summary>
        private DataCycle ParseCycle(string s)
        {
            try
            {
                for (int i = 0; i < s.Length; i++)
                {
                    // For 'DAY15' the first digit is at index 3, which gives the name 'DAY' and
                    // repeat 15. An entry that starts with a digit leaves an empty name, which
                    // Enum.Parse rejects.
                    if (char.IsDigit(s, i))
                    {
                        return new DataCycle((DataCycleBase)Enum.Parse(typeof(DataCycleBase), s.Substring(0, i), true), int.Parse(s.Substring(i)));
                    }
                }
                // An entry with no digits, such as 'day', gets a repeat of 1; the name match
                // ignores case.
                return new DataCycle((DataCycleBase)Enum.Parse(typeof(DataCycleBase), s, true), 1);
            }
            catch
            {
                // Any parse failure ends here and the caller skips the entry. This includes an
                // empty entry and trailing non-digits such as 'DAY1x'.
                return null;
            }
        }
	}
}
