namespace Alvero.Trader.Shared
{
    /// <summary>
    /// Flags the settings window raises for open charts: the default formulas changed, so charts
    /// reload them when they next apply their defaults.
    /// </summary>
    public static class StaticVariables
    {
        private static bool eODFormulasChanged = false;
        public static bool EODFormulasChanged
        {
            get { return eODFormulasChanged; }
            set { eODFormulasChanged = value; }
        }

        private static bool liveFormulasChanged = false;
        public static bool LiveFormulasChanged
        {
            get { return liveFormulasChanged; }
            set { liveFormulasChanged = value; }
        }
    }
}
