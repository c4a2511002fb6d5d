/*
 * Supplies shared resources for chart drawing tools: the tool categories held by the Easychart
 * object manager, the names of the available formula skins, a 20x20 icon list keyed by name, and a
 * menu built from these. Categories, skins and icons are each loaded on first read and then
 * reused, so the first read pays the loading cost. DrawTools reads Categories and ilDraw, looks up
 * each tool's Icon name among the keys the icon list registers, and wires every tool item to one
 * click handler. That handler can find the clicked tool through the item's Tag. ChartPropertyGrid
 * is only a stored reference that this class never reads itself.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraVerticalGrid;

using Easychart.Finance;
using Easychart.Finance.Objects;
using Easychart.Finance.Win;

namespace Alvero.Trader.Shared.Chart
{
    public static class ChartManager
    {
        /// <summary>
        /// Created empty when the type loads; the ilDraw getter fills it on the first read that
        /// finds it has no images.
        /// </summary>
        private static ImageList _ilDraw = new ImageList();
        /// <summary>
        /// Null until AvailableSkins is first read, then kept for the rest of the process; nothing
        /// here clears it.
        /// </summary>
        private static string[] _availableSkins;
        private static PropertyGridControl _chartPropertyGrid;

        /// <summary>
        /// Gets the chart drawing tool categories
        /// </summary>
        public static ArrayList Categories
        {
            get
            {
                // An empty list means the object manager has not loaded its tools yet. Loading is
                // followed by SortCategory before the list is returned, and the same list object
                // is handed back, not a copy.
                if (ObjectManager.alCategory.Count == 0)
                {
                    ObjectManager.BackgroundLoading(null, true);
                    ObjectManager.SortCategory();
                }
                return ObjectManager.alCategory;
            }
        }

        /// <summary>
        /// Gets an array of available skins
        /// </summary>
        public static string[] AvailableSkins
        {
            get
            {
                // GetAllSkins runs once; every later read returns the same array, so a caller that
                // changes an element changes it for all callers.
                if (_availableSkins == null)
                {
                    _availableSkins = FormulaSkin.GetAllSkins();
                }
                return _availableSkins;
            }
        }

        /// <summary>
        /// Gets or sets image list to all drawing tools
        /// </summary>
        public static ImageList ilDraw
        {
            get
            {
                // The list is filled only while it is empty, so a list assigned through the setter
                // that already holds images is used as it is and none of these are added.
                if (_ilDraw.Images.Count == 0)
                {
                    // Depth, size and transparent colour are all set before any image is added;
                    // magenta pixels in the resources are drawn as transparent.
                    _ilDraw.ColorDepth = ColorDepth.Depth32Bit;
                    _ilDraw.ImageSize = new Size(20, 20);
                    _ilDraw.TransparentColor = Color.Magenta;


                    // These keys are what DrawTools looks up, "Arrow" for the Select entry and
                    // each tool's Icon name for the rest. ImageCollection's string indexer returns
                    // null for an unknown key, so a tool whose Icon is not registered here shows
                    // no image rather than failing.
                    _ilDraw.Images.Add("Arrow", Resource1.Arrow);
                    _ilDraw.Images.Add("ArrowLine", Resource1.ArrowLine);
                    _ilDraw.Images.Add("ChannelCross", Resource1.ChannelCross);
                    _ilDraw.Images.Add("ChannelE", Resource1.ChannelE);
                    _ilDraw.Images.Add("ChannelF", Resource1.ChannelF);
                    _ilDraw.Images.Add("ChannelGrid", Resource1.ChannelGrid);
                    _ilDraw.Images.Add("ChannelM", Resource1.ChannelM);

                    _ilDraw.Images.Add("Circle", Resource1.Circle);
                    _ilDraw.Images.Add("CircleF", Resource1.CircleF);
                    _ilDraw.Images.Add("CircleFib", Resource1.CircleFib);
                    _ilDraw.Images.Add("CircleM", Resource1.CircleM);
                    _ilDraw.Images.Add("CycleC", Resource1.CycleC);
                    _ilDraw.Images.Add("CycleE", Resource1.CycleE);
                    _ilDraw.Images.Add("CycleF", Resource1.CycleF);
                    _ilDraw.Images.Add("CycleSqr", Resource1.CycleSqr);
                    _ilDraw.Images.Add("CycleSym", Resource1.CycleSym);

                    // The resource is named _default but is registered under the key "default".
                    _ilDraw.Images.Add("default", Resource1._default);

                    _ilDraw.Images.Add("Ellipse", Resource1.Ellipse);
                    _ilDraw.Images.Add("EllipseF", Resource1.EllipseF);
                    _ilDraw.Images.Add("Fan3", Resource1.Fan3);
                    _ilDraw.Images.Add("Fan4", Resource1.Fan4);
                    _ilDraw.Images.Add("FanFib", Resource1.FanFib);
                    _ilDraw.Images.Add("FibLine", Resource1.FibLine);
                    _ilDraw.Images.Add("FibLineA", Resource1.FibLineA);

                    _ilDraw.Images.Add("HLine", Resource1.HLine);

                    _ilDraw.Images.Add("ImgFix", Resource1.ImgFix);
                    _ilDraw.Images.Add("ImgResize", Resource1.ImgResize);
                    _ilDraw.Images.Add("ImgRotate", Resource1.ImgRotate);

                    _ilDraw.Images.Add("Line1", Resource1.Line1);
                    _ilDraw.Images.Add("Line2", Resource1.Line2);
                    _ilDraw.Images.Add("Line3", Resource1.Line3);
                    _ilDraw.Images.Add("Line4", Resource1.Line4);
                    _ilDraw.Images.Add("Line5", Resource1.Line5);
                    _ilDraw.Images.Add("Line8", Resource1.Line8);
                    _ilDraw.Images.Add("LRAChannel", Resource1.LRAChannel);
                    _ilDraw.Images.Add("LRChannel", Resource1.LRChannel);
                    _ilDraw.Images.Add("LRDown", Resource1.LRDown);
                    _ilDraw.Images.Add("LRError", Resource1.LRError);
                    _ilDraw.Images.Add("LROChannel", Resource1.LROChannel);
                    _ilDraw.Images.Add("LRSingle", Resource1.LRSingle);
                    _ilDraw.Images.Add("LRSTD", Resource1.LRSTD);
                    _ilDraw.Images.Add("LRUp", Resource1.LRUp);
                    _ilDraw.Images.Add("LRUpDown", Resource1.LRUpDown);

                    _ilDraw.Images.Add("ParralleloGram", Resource1.ParralleloGram);
                    _ilDraw.Images.Add("ParralleloGramF", Resource1.ParralleloGramF);
                    _ilDraw.Images.Add("PercentLine", Resource1.PercentLine);

                    _ilDraw.Images.Add("PercentLineA", Resource1.PercentLineA);
                    _ilDraw.Images.Add("PriceLine", Resource1.PriceLine);

                    _ilDraw.Images.Add("Rect", Resource1.Rect);
                    _ilDraw.Images.Add("RectBand", Resource1.RectBand);
                    _ilDraw.Images.Add("RectPrice", Resource1.RectPrice);
                    _ilDraw.Images.Add("RectRound", Resource1.RectRound);

                    _ilDraw.Images.Add("Segment", Resource1.Segment);
                    _ilDraw.Images.Add("Sin", Resource1.Sin);
                    _ilDraw.Images.Add("SpiralA", Resource1.SpiralA);
                    _ilDraw.Images.Add("SpiralH", Resource1.SpiralH);
                    _ilDraw.Images.Add("SpiralL", Resource1.SpiralL);
                    _ilDraw.Images.Add("SpiralLi", Resource1.SpiralLi);
                    _ilDraw.Images.Add("SpiralP", Resource1.SpiralP);

                    _ilDraw.Images.Add("Text", Resource1.Text);
                    _ilDraw.Images.Add("TextL", Resource1.TextL);
                    _ilDraw.Images.Add("TextLP", Resource1.TextLP);
                    _ilDraw.Images.Add("TextLPD", Resource1.TextLPD);
                    _ilDraw.Images.Add("Traingle", Resource1.Traingle);
                    _ilDraw.Images.Add("TraingleF", Resource1.TraingleF);
                    _ilDraw.Images.Add("VLine", Resource1.VLine);

                    // From here on the keys drop the underscores in the resource names, so lookups
                    // must use the keys, e.g. "hairlinecross" and not "hairline_cross".
                    _ilDraw.Images.Add("chartbar", Resource1.chart_bar);
                    _ilDraw.Images.Add("grid", Resource1.grid);
                    _ilDraw.Images.Add("hairlinecross", Resource1.hairline_cross);
                    _ilDraw.Images.Add("hairlinecrosslabels", Resource1.hairline_cross_labels);
                    _ilDraw.Images.Add("mouse", Resource1.mouse);
                    _ilDraw.Images.Add("chart", Resource1.chart_curve);
                    _ilDraw.Images.Add("calendar", Resource1.calendar);
                }
                return _ilDraw;
            }
            // Assigning replaces the list used by the getter; the getter fills the new list only
            // if it has no images.
            set { _ilDraw = value; }
        }

        /// <summary>
        /// Gets or sets property grid for chart, where users can configure chart properties
        /// </summary>
        public static PropertyGridControl ChartPropertyGrid
        {
            get { return _chartPropertyGrid; }
            set { _chartPropertyGrid = value; }
        }

        /// <summary>
        /// Initialize necessary data for drawing tools menu
        /// </summary>
        public static void IniDrawTools()
        {
            // Same lazy load as the Categories getter; calling this ahead of time moves the
            // loading cost out of the first menu build.
            if (ObjectManager.alCategory.Count == 0)
            {
                ObjectManager.BackgroundLoading(null, true);
                ObjectManager.SortCategory();
            }
        }

        /// <summary>
        /// Return the drawing tools menu
        /// </summary>
        /// <param name="EventFunction">Method for tool clicking</param>
        public static ToolStripMenuItem DrawTools(EventHandler EventFunction)
        {
            var tsmTools = new ToolStripMenuItem("Draw Tools");
            tsmTools.Name = "chartTools";

            // The leading Select entry has the arrow icon but no Tag and no click handler, so
            // clicking it never reaches EventFunction.
            var parentToolStripMenuItem = new ToolStripMenuItem();
            parentToolStripMenuItem.Text = "Select";
            parentToolStripMenuItem.Image = ilDraw.Images["Arrow"];
            tsmTools.DropDownItems.Add(parentToolStripMenuItem);

            ToolStripMenuItem tsmi;
            // Every category becomes one submenu in list order, even if all of its tools are
            // filtered out below, which leaves an empty submenu.
            foreach (ObjectCategory obj_category in Categories)
            {
                parentToolStripMenuItem = new ToolStripMenuItem();
                parentToolStripMenuItem.Text = obj_category.CategoryName;

                foreach (ObjectInit obj_init in obj_category.ObjectList)
                {
                    // Tools named exactly "Price Line", "Order Line" or "Close Line" are left out
                    // of the menu; the match is case-sensitive.
                    if (obj_init.Name != "Price Line" && obj_init.Name != "Order Line" && obj_init.Name != "Close Line")
                    {
                        tsmi = new ToolStripMenuItem();
                        tsmi.Text = obj_init.Name;
                        tsmi.Image = ilDraw.Images[obj_init.Icon];
                        tsmi.ImageScaling = ToolStripItemImageScaling.None;
                        // The Tag holds the ObjectInit, so the shared EventFunction can tell which
                        // tool was clicked from the sender item.
                        tsmi.Tag = obj_init;
                        tsmi.Click += EventFunction;
                        parentToolStripMenuItem.DropDownItems.Add(tsmi);
                    }
                }

                tsmTools.DropDownItems.Add(parentToolStripMenuItem);
            }

            return tsmTools;
        }
    }
}
