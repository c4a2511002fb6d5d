// Stands in for the DevExpress.XtraBars enumerations and small types (DevExpress.XtraBars):
// BarButtonStyle, BarCanDockStyle, BarDockStyle, BarItemLinkAlignment, BarItemPaintStyle,
// BarItemVisibility, BarShortcut, BarManagerCategory, ItemClickEventArgs and ItemClickEventHandler.
namespace DevExpress.XtraBars
{
    using System;
    using System.Windows.Forms;

    public enum BarButtonStyle
    {
        Default,
        DropDown
    }

    public enum BarCanDockStyle
    {
        All,
        Top,
        Bottom
    }

    public enum BarDockStyle
    {
        None,
        Top,
        Bottom,
        Left,
        Right
    }

    public enum BarItemLinkAlignment
    {
        Default,
        Right
    }

    public enum BarItemPaintStyle
    {
        Standard,
        CaptionGlyph
    }

    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInCustomizing
    }

    /// <summary>
    /// The shortcut keys of a bar item.
    /// </summary>
    public class BarShortcut
    {
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        public Keys Key { get; private set; }
    }

    /// <summary>
    /// A named category of bar items.
    /// </summary>
    public class BarManagerCategory
    {
        public BarManagerCategory()
        {
        }

        public BarManagerCategory(string name, Guid guid)
        {
            Name = name;
            Guid = guid;
        }

        public string Name { get; set; }
        public Guid Guid { get; set; }
    }

    /// <summary>
    /// The item (and the link of it) that was clicked.
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
