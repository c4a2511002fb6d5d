namespace Alvero.Trader.Shared
{
    /// <summary>
    /// Order-entry settings the trading screens read; the flavour settings (ixbezoAppSettings,
    /// teltaDexAppSettings) copy their values here when set.
    /// </summary>
    public static class perFixAppSettings
    {
        static string webTraderHttp = "login.aspx?defaultpage=true";
        public static string WebTraderHttp
        {
            get { return perFixAppSettings.webTraderHttp; }
            set { perFixAppSettings.webTraderHttp = value; }
        }
        static bool orderConfirmation = true;
        public static bool OrderConfirmation
        {
            get { return perFixAppSettings.orderConfirmation; }
            set { perFixAppSettings.orderConfirmation = value; }
        }
        static int defaultOrderQuantity = 100;
        public static int DefaultOrderQuantity
        {
            get { return perFixAppSettings.defaultOrderQuantity; }
            set { perFixAppSettings.defaultOrderQuantity = value; }
        }
    }
}
