/*
 * Holds the current grid style name and the DevExpress appearance schemes, and applies the named
 * scheme to grid views on request. Init must run first: it sets the starting style and loads the
 * schemes that GetStyles lists and SetViewStyle applies. SetStyle only stores a new name and
 * raises StyleChanged. A view changes its look only when SetViewStyle is then called for it.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Design;
using DevExpress.XtraGrid.Views.Grid;

namespace Alvero.Trader.Shared
{
    public class GridAppearances
    {
        static XAppearances xapp;
        public static void Init(string defaultstyle)
        {
            currentStyle = defaultstyle;
            xapp = new XAppearances("DevExpress.XtraGrid.Appearances.xml");
        }

        /// <summary>
        /// Styles
        /// </summary>
        public static List<string> GetStyles()
        {
            List<string> list = new List<string>();
            foreach (object o in xapp.FormatNames)
            {
                list.Add(o.ToString());
            }
            return list;
        }

        /// <summary>
        /// Style changed. The program subscribes to this event to change current grid style.
        /// </summary>
        public static event EventHandler<EventArgs> StyleChanged;
        static string currentStyle;
        public static void SetStyle(string name)
        {
            currentStyle = name;
            if (StyleChanged != null)
            {
                StyleChanged(null, new EventArgs());
            }
        }

        public static void SetViewStyle(GridView view)
        {
            // Set before the scheme load, so the view keeps the Skin paint style even when loading
            // fails.
            view.PaintStyleName = "Skin";
            try
            {
                // An unknown style name, or a call made before Init, ends up in the catch below
                // and is ignored.
                xapp.LoadScheme(currentStyle, view);
            }
            catch
            {
            }
        }

    }
}
