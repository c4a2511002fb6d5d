/*
 * Provides two shared WinForms image lists of 16x16, 32-bit icons that controls can look up by
 * string key. Each property getter treats an empty list as not yet built: it then applies the list
 * settings and adds a fixed set of images from Resource1, and later reads return the same filled
 * instance. Many keys come in pairs where a base key has a second key with an "_o" suffix, and
 * several keys reuse one resource. The setters swap the backing list: a list that already holds
 * images is returned untouched, while an empty one is filled on its next read.
 */
using System.Windows.Forms;

namespace Alvero.Trader.Shared.Imagelist
{
    public static class CustomImageList
    {
        /// <summary>
        /// Created when the type initializes and left empty, so the first read of Imagelist does
        /// the filling.
        /// </summary>
        static ImageList _imagelist = new ImageList();
        public static ImageList Imagelist
        {
            
            get {
                // Emptiness is the only sign that the list is built. If a caller clears the list,
                // the next read reapplies the settings and adds every image again.
                if (_imagelist.Images.Count == 0)
                {
                    // The settings are applied before any image is added, so each added bitmap is
                    // stored at 16x16 pixels and 32-bit depth.
                    _imagelist.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
                    _imagelist.ImageSize = new System.Drawing.Size(16, 16);
                    // Magenta pixels in the added images are drawn as transparent in this list.
                    // Notifications uses Color.Transparent instead.
                    _imagelist.TransparentColor = System.Drawing.Color.Magenta;
                    // Each Add stores the image under its key and at the next index, so indices
                    // follow this order. Inserting or removing a line shifts the index of every
                    // image after it, which changes what a consumer that uses ImageIndex instead
                    // of ImageKey displays.
                    _imagelist.Images.Add("app", Resource1.application_form);
                    _imagelist.Images.Add("app_o", Resource1.application_form_add);
                    _imagelist.Images.Add("Charts", Resource1.chart_curve);
                    _imagelist.Images.Add("Charts_o", Resource1.chart_curve_go);
                    _imagelist.Images.Add("chartadd", Resource1.chart_curve_add);
                    _imagelist.Images.Add("chartline", Resource1.chart_line);
                    _imagelist.Images.Add("chartlineadd", Resource1.chart_line_add);
                    _imagelist.Images.Add("chart_curve_up", Resource1.chart_curve_up);
                    _imagelist.Images.Add("chart_curve_down", Resource1.chart_curve_down);
                    _imagelist.Images.Add("chart_line_find", Resource1.chart_line_find);
                    // "Controls" and "app" hold the same resource, so both keys show one icon.
                    _imagelist.Images.Add("Controls", Resource1.application_form);
                    _imagelist.Images.Add("image", Resource1.image);
                    _imagelist.Images.Add("image_o", Resource1.image_go);
                    _imagelist.Images.Add("mouse", Resource1.mouse);
                    _imagelist.Images.Add("feed", Resource1.feed);
                    _imagelist.Images.Add("moneys", Resource1.money);
                    _imagelist.Images.Add("dollar", Resource1.money_dollar);
                    _imagelist.Images.Add("foldertable", Resource1.folder_table);
                    _imagelist.Images.Add("folderfeed", Resource1.folder_feed);
                    _imagelist.Images.Add("folderwrench", Resource1.folder_wrench);
                    _imagelist.Images.Add("application_add", Resource1.application_add);
                    _imagelist.Images.Add("application_delete", Resource1.application_delete);
                    _imagelist.Images.Add("page_white_stack", Resource1.page_white_stack);


                    // "Miscellaneous" and "game" share a resource, but "game_o" uses a different
                    // one.
                    _imagelist.Images.Add("Miscellaneous", Resource1.miscellaneous);
                    _imagelist.Images.Add("game", Resource1.miscellaneous);
                    _imagelist.Images.Add("game_o", Resource1.controller_add);



                    // Category-style keys such as "Analysis" and "Viewers" reuse the same
                    // resources as item keys ("report", "financial"), so one image is stored
                    // several times under different keys.
                    _imagelist.Images.Add("Analysis", Resource1.report);
                    _imagelist.Images.Add("report", Resource1.report);
                    _imagelist.Images.Add("report_o", Resource1.report_go);
                    _imagelist.Images.Add("Viewers", Resource1.table);
                    _imagelist.Images.Add("financial", Resource1.table);
                    _imagelist.Images.Add("financial_o", Resource1.table_go);
                    _imagelist.Images.Add("news", Resource1.newspaper);
                    _imagelist.Images.Add("news_o", Resource1.newspaper_go);
                    _imagelist.Images.Add("company", Resource1.building);
                    _imagelist.Images.Add("company_o", Resource1.building_go);
                    _imagelist.Images.Add("events", Resource1.date);
                    _imagelist.Images.Add("events_o", Resource1.date_go);
                    _imagelist.Images.Add("orders", Resource1.coins);
                    _imagelist.Images.Add("orders_o", Resource1.coins_go);
                    // Keys may contain spaces and symbols, so a lookup must pass this exact text.
                    // ImageList key lookups ignore case.
                    _imagelist.Images.Add("Prices & Trading", Resource1.money);
                    _imagelist.Images.Add("Prices & Trading_o", Resource1.money_go);
                    // "qoute" reuses the "image" and "image_go" resources that are also stored
                    // under "image" and "image_o".
                    _imagelist.Images.Add("qoute", Resource1.image);
                    _imagelist.Images.Add("qoute_o", Resource1.image_go);
                    _imagelist.Images.Add("Managers", Resource1.map);
                    _imagelist.Images.Add("Managers_o", Resource1.map_go);
                    _imagelist.Images.Add("watchlist", Resource1.map_magnify);
                    _imagelist.Images.Add("watchlist_o", Resource1.map_go);
                    _imagelist.Images.Add("book_open", Resource1.book_open);
                    _imagelist.Images.Add("page_find", Resource1.page_find);
                    _imagelist.Images.Add("notes", Resource1.report);
                    _imagelist.Images.Add("notes_o", Resource1.book_open);
                    _imagelist.Images.Add("watchview", Resource1.watchlistview);
                    _imagelist.Images.Add("watchview_o", Resource1.image_go);
                    _imagelist.Images.Add("watchmngr", Resource1.watchlistmnger);
                    _imagelist.Images.Add("watchmngr_o", Resource1.map_go);
                    // "heatmap" and "heatmap_o" point to the same resource, so switching between
                    // the pair shows no visual change. The same holds for "heatmappe" and its "_o"
                    // key.
                    _imagelist.Images.Add("heatmap", Resource1.color_swatch);
                    _imagelist.Images.Add("heatmap_o", Resource1.color_swatch);
                    _imagelist.Images.Add("accviewer", Resource1.image_edit);
                    _imagelist.Images.Add("accviewer_o", Resource1.image_go);
                    _imagelist.Images.Add("positions", Resource1.basket);
                    _imagelist.Images.Add("positions_o", Resource1.basket_go);
                    _imagelist.Images.Add("ordersview", Resource1.book);
                    _imagelist.Images.Add("ordersview_o", Resource1.book_go);
                    _imagelist.Images.Add("deals", Resource1.money);
                    _imagelist.Images.Add("deals_o", Resource1.money_go);
                    _imagelist.Images.Add("heatmappe", Resource1.chart_pie);
                    _imagelist.Images.Add("heatmappe_o", Resource1.chart_pie);

                    // From here on, each pair maps "name_small" to a resource ending in "_small"
                    // and "name_small_o" to the matching resource ending in "_small_over". A new
                    // pair should follow this pattern so that callers can build both keys from one
                    // base name.
                    _imagelist.Images.Add("chart_small", Resource1.telnedor_chart_small);
                    _imagelist.Images.Add("chart_small_o", Resource1.telnedor_chart_small_over);

                    _imagelist.Images.Add("chart_live_small", Resource1.telnedor_chart_live_small);
                    _imagelist.Images.Add("chart_live_small_o", Resource1.telnedor_chart_live_small_over);

                    _imagelist.Images.Add("company_info_small", Resource1.telnedor_company_info_small);
                    _imagelist.Images.Add("company_info_small_o", Resource1.telnedor_company_info_small_over);

                    _imagelist.Images.Add("data_small", Resource1.telnedor_data_small);
                    _imagelist.Images.Add("data_small_o", Resource1.telnedor_data_small_over);

                    _imagelist.Images.Add("depth_small", Resource1.telnedor_depth_small);
                    _imagelist.Images.Add("depth_small_o", Resource1.telnedor_depth_small_over);

                    _imagelist.Images.Add("events_small", Resource1.telnedor_events_small);
                    _imagelist.Images.Add("events_small_o", Resource1.telnedor_events_small_over);

                    _imagelist.Images.Add("finance_small", Resource1.telnedor_finance_small);
                    _imagelist.Images.Add("finance_small_o", Resource1.telnedor_finance_small_over);

                    _imagelist.Images.Add("news_small", Resource1.telnedor_news_small);
                    _imagelist.Images.Add("news_small_o", Resource1.telnedor_news_small_over);

                    _imagelist.Images.Add("notes_small", Resource1.telnedor_notes_small);
                    _imagelist.Images.Add("notes_small_o", Resource1.telnedor_notes_small_over);

                    _imagelist.Images.Add("orderbook_small", Resource1.telnedor_orderbook_small);
                    _imagelist.Images.Add("orderbook_small_o", Resource1.telnedor_orderbook_small_over);

                    _imagelist.Images.Add("open_orderbook_small", Resource1.telnedor_open_orderbook_small);
                    _imagelist.Images.Add("open_orderbook_small_o", Resource1.telnedor_open_orderbook_small_over);

                    _imagelist.Images.Add("orderticket_small", Resource1.telnedor_orderticket_small);
                    _imagelist.Images.Add("orderticket_small_o", Resource1.telnedor_orderticket_small_over);

                    _imagelist.Images.Add("portfolio_small", Resource1.telnedor_portfolio_small);
                    _imagelist.Images.Add("portfolio_small_o", Resource1.telnedor_portfolio_small_over);

                    _imagelist.Images.Add("scan_small", Resource1.telnedor_scan_small);
                    _imagelist.Images.Add("scan_small_o", Resource1.telnedor_scan_small_over);

                    _imagelist.Images.Add("watchlist_small", Resource1.telnedor_watchlist_small);
                    _imagelist.Images.Add("watchlist_small_o", Resource1.telnedor_watchlist_small_over);

                    _imagelist.Images.Add("positions_small", Resource1.telnedor_positions_small);
                    _imagelist.Images.Add("positions_small_o", Resource1.telnedor_positions_small_over);

                    _imagelist.Images.Add("account_small", Resource1.telnedor_account_small);
                    _imagelist.Images.Add("account_small_o", Resource1.telnedor_account_small_over);

                    _imagelist.Images.Add("trades_small", Resource1.telnedor_trades_small);
                    _imagelist.Images.Add("trades_small_o", Resource1.telnedor_trades_small_over);

                    _imagelist.Images.Add("tradeviewer_small", Resource1.telnedor_tradeviewer_small);
                    _imagelist.Images.Add("tradeviewer_small_o", Resource1.telnedor_tradeviewer_small_over);

                    _imagelist.Images.Add("alert_small", Resource1.telnedor_alert_small);
                    _imagelist.Images.Add("alert_small_o", Resource1.telnedor_alert_small_over);
                                 
                }
                // Every read returns the same instance, so all controls bound to it share one set
                // of images.
                return _imagelist;
            }
            // The value replaces the list outright, and no images are copied. If the value is
            // null, the next read throws at the Images.Count check.
            set {_imagelist = value; }
        }
        /// <summary>
        /// Built separately from the main list, using the same lazy pattern but with its own
        /// transparency setting.
        /// </summary>
        static ImageList _ilNotifications = new ImageList();
        public static ImageList Notifications
        {

            get
            {
                // As with Imagelist, an empty list triggers the rebuild, and clearing it causes
                // all three images to be added again on the next read.
                if (_ilNotifications.Images.Count == 0)
                {
                    _ilNotifications.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
                    _ilNotifications.ImageSize = new System.Drawing.Size(16, 16);
                    // Only pixels that are already fully transparent in the source bitmaps stay
                    // transparent. Unlike the main list, magenta is not keyed out.
                    _ilNotifications.TransparentColor = System.Drawing.Color.Transparent;
                    // Each key is the text of its own index: "0" at index 0, "1" at 1 and "2" at
                    // 2. A numeric state such as 2 therefore finds the yellow flag either as
                    // ImageIndex 2 or as key "2". Adding images in a different order would break
                    // that match.
                    _ilNotifications.Images.Add("0", Resource1.empty);
                    _ilNotifications.Images.Add("1", Resource1.flag_red);
                    _ilNotifications.Images.Add("2", Resource1.flag_yellow);
                    
                }
                return _ilNotifications;
            }
            // Replacing the list keeps the new list's own keys and order. If the new list is
            // empty, the next read fills it with the three flag images and applies these settings
            // to it.
            set { _ilNotifications = value; }
        }
    }
}
