namespace Alvero.Trader.Framework.Properties
{
    /// <summary>
    /// The program's images, from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Alvero.Trader.Framework.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap EXE_Download_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("EXE_Download_small"); }
        }

        internal static System.Drawing.Bitmap Help_Small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Help_Small"); }
        }

        internal static System.Drawing.Bitmap ShortCut_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ShortCut_large"); }
        }

        internal static System.Drawing.Bitmap View_Components_Small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("View_Components_Small"); }
        }

        internal static System.Drawing.Bitmap View_Components_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("View_Components_large"); }
        }

        internal static System.Drawing.Bitmap View_StatusLog_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("View_StatusLog_large"); }
        }

        internal static System.Drawing.Bitmap View_StatusLog_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("View_StatusLog_small"); }
        }

        internal static System.Drawing.Bitmap View_Ticker_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("View_Ticker_small"); }
        }

        internal static System.Drawing.Bitmap _lock
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_lock"); }
        }

        internal static System.Drawing.Bitmap account_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("account_large"); }
        }

        internal static System.Drawing.Bitmap account_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("account_small"); }
        }

        internal static System.Drawing.Bitmap alert_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("alert_large"); }
        }

        internal static System.Drawing.Bitmap alert_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("alert_small"); }
        }

        internal static System.Drawing.Bitmap blue_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("blue_small"); }
        }

        internal static System.Drawing.Bitmap blue_small_white_i
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("blue_small_white_i"); }
        }

        internal static System.Drawing.Bitmap chart_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("chart_large"); }
        }

        internal static System.Drawing.Bitmap chart_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("chart_small"); }
        }

        internal static System.Drawing.Bitmap close_all_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close_all_large"); }
        }

        internal static System.Drawing.Bitmap close_all_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close_all_small"); }
        }

        internal static System.Drawing.Bitmap company_info_Large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("company_info_Large"); }
        }

        internal static System.Drawing.Bitmap company_info_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("company_info_small"); }
        }

        internal static System.Drawing.Bitmap connect_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("connect_large"); }
        }

        internal static System.Drawing.Bitmap connect_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("connect_small"); }
        }

        internal static System.Drawing.Bitmap data_defrag_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("data_defrag_large"); }
        }

        internal static System.Drawing.Bitmap data_defrag_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("data_defrag_small"); }
        }

        internal static System.Drawing.Bitmap dde_start_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dde_start_large"); }
        }

        internal static System.Drawing.Bitmap dde_start_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dde_start_small"); }
        }

        internal static System.Drawing.Bitmap dde_stop_large1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dde_stop_large1"); }
        }

        internal static System.Drawing.Bitmap dde_stop_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dde_stop_small"); }
        }

        internal static System.Drawing.Bitmap depth_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("depth_large"); }
        }

        internal static System.Drawing.Bitmap depth_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("depth_small"); }
        }

        internal static System.Drawing.Bitmap disconnect_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("disconnect_small"); }
        }

        internal static System.Drawing.Bitmap email_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("email_large"); }
        }

        internal static System.Drawing.Bitmap email_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("email_small"); }
        }

        internal static System.Drawing.Bitmap events_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("events_small"); }
        }

        internal static System.Drawing.Bitmap float_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("float_small"); }
        }

        internal static System.Drawing.Bitmap global_delta_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("global_delta_large"); }
        }

        internal static System.Drawing.Bitmap global_delta_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("global_delta_small"); }
        }

        internal static System.Drawing.Bitmap global_options_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("global_options_large"); }
        }

        internal static System.Drawing.Bitmap global_options_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("global_options_small"); }
        }

        internal static System.Drawing.Bitmap global_splits_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("global_splits_large"); }
        }

        internal static System.Drawing.Bitmap global_splits_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("global_splits_small"); }
        }

        internal static System.Drawing.Bitmap global_spreads_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("global_spreads_large"); }
        }

        internal static System.Drawing.Bitmap global_spreads_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("global_spreads_small"); }
        }

        internal static System.Drawing.Bitmap green_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("green_large"); }
        }

        internal static System.Drawing.Bitmap green_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("green_small"); }
        }

        internal static System.Drawing.Bitmap instrument_search_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("instrument_search_small"); }
        }

        internal static System.Drawing.Bitmap license_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("license_large"); }
        }

        internal static System.Drawing.Bitmap license_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("license_small"); }
        }

        internal static System.Drawing.Bitmap load_default_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("load_default_large"); }
        }

        internal static System.Drawing.Bitmap load_default_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("load_default_small"); }
        }

        internal static System.Drawing.Bitmap load_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("load_large"); }
        }

        internal static System.Drawing.Bitmap load_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("load_small"); }
        }

        internal static System.Drawing.Bitmap menu_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_large"); }
        }

        internal static System.Drawing.Bitmap menu_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("menu_small"); }
        }

        internal static System.Drawing.Bitmap multi_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("multi_large"); }
        }

        internal static System.Drawing.Bitmap multi_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("multi_small"); }
        }

        internal static System.Drawing.Bitmap news_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("news_large"); }
        }

        internal static System.Drawing.Bitmap news_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("news_small"); }
        }

        internal static System.Drawing.Bitmap open_orderbook_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("open_orderbook_large"); }
        }

        internal static System.Drawing.Bitmap open_orderbook_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("open_orderbook_small"); }
        }

        internal static System.Drawing.Bitmap orbz_sun_128x128
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("orbz_sun_128x128"); }
        }

        internal static System.Drawing.Bitmap orbz_sun_32x32
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("orbz_sun_32x32"); }
        }

        internal static System.Drawing.Bitmap orderbook_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("orderbook_large"); }
        }

        internal static System.Drawing.Bitmap orderbook_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("orderbook_small"); }
        }

        internal static System.Drawing.Bitmap orderticket_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("orderticket_large"); }
        }

        internal static System.Drawing.Bitmap orderticket_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("orderticket_small"); }
        }

        internal static System.Drawing.Bitmap page_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("page_large"); }
        }

        internal static System.Drawing.Bitmap page_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("page_small"); }
        }

        internal static System.Drawing.Bitmap page_white_lightning
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("page_white_lightning"); }
        }

        internal static System.Drawing.Bitmap portfolio_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("portfolio_large"); }
        }

        internal static System.Drawing.Bitmap portfolio_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("portfolio_small"); }
        }

        internal static System.Drawing.Bitmap positions_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("positions_large"); }
        }

        internal static System.Drawing.Bitmap positions_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("positions_small"); }
        }

        internal static System.Drawing.Bitmap rebalance_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rebalance_large"); }
        }

        internal static System.Drawing.Bitmap rebalance_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rebalance_small"); }
        }

        internal static System.Drawing.Bitmap red_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("red_large"); }
        }

        internal static System.Drawing.Bitmap red_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("red_small"); }
        }

        internal static System.Drawing.Bitmap reset_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("reset_large"); }
        }

        internal static System.Drawing.Bitmap reset_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("reset_small"); }
        }

        internal static System.Drawing.Bitmap save_default_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("save_default_large"); }
        }

        internal static System.Drawing.Bitmap save_default_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("save_default_small"); }
        }

        internal static System.Drawing.Bitmap save_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("save_large"); }
        }

        internal static System.Drawing.Bitmap save_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("save_small"); }
        }

        internal static System.Drawing.Bitmap scans_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("scans_large"); }
        }

        internal static System.Drawing.Bitmap scans_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("scans_small"); }
        }

        internal static System.Drawing.Bitmap selector_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("selector_large"); }
        }

        internal static System.Drawing.Bitmap selector_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("selector_small"); }
        }

        internal static System.Drawing.Bitmap settings_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("settings_large"); }
        }

        internal static System.Drawing.Bitmap settings_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("settings_small"); }
        }

        internal static System.Drawing.Bitmap shortcut_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("shortcut_small"); }
        }

        internal static System.Drawing.Bitmap show_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("show_small"); }
        }

        internal static System.Drawing.Bitmap ticker_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ticker_large"); }
        }

        internal static System.Drawing.Bitmap trades_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("trades_large"); }
        }

        internal static System.Drawing.Bitmap trades_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("trades_small"); }
        }

        internal static System.Drawing.Bitmap tradeviewer_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tradeviewer_large"); }
        }

        internal static System.Drawing.Bitmap tradeviewer_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tradeviewer_small"); }
        }

        internal static System.Drawing.Bitmap watchlist_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("watchlist_large"); }
        }

        internal static System.Drawing.Bitmap watchlist_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("watchlist_small"); }
        }

        internal static System.Drawing.Bitmap yellow_large
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("yellow_large"); }
        }

        internal static System.Drawing.Bitmap yellow_small
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("yellow_small"); }
        }
    }
}
