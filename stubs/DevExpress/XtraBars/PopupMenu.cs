// Stands in for DevExpress.XtraBars.PopupControl and PopupMenu (DevExpress.XtraBars): menus of bar
// item links shown as a Windows Forms ContextMenuStrip.
namespace DevExpress.XtraBars
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraBars.Ribbon;

    /// <summary>
    /// Something that drops down as a menu.
    /// </summary>
    public abstract class PopupControl : Component, ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        private ContextMenuStrip strip;

        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarManager Manager { get; set; }
        public RibbonControl Ribbon { get; set; }

        /// <summary>
        /// Fills a drop-down with this menu's items.
        /// </summary>
        internal abstract void FillItems(ToolStripItemCollection items);

        /// <summary>
        /// Shows the menu at a point on the screen.
        /// </summary>
        public void ShowPopup(Point point)
        {
            HidePopup();
            strip = new ContextMenuStrip();
            FillItems(strip.Items);
            ContextMenuStrip shown = strip;
            shown.Closed += delegate
            {
                if (CloseUp != null)
                    CloseUp(this, EventArgs.Empty);
            };
            if (Popup != null)
                Popup(this, EventArgs.Empty);
            shown.Show(point);
        }

        private void HidePopup()
        {
            if (strip != null)
            {
                strip.Close();
                strip.Dispose();
                strip = null;
            }
        }

        public bool Visible
        {
            get { return strip != null && strip.Visible; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                HidePopup();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A context menu of bar item links.
    /// </summary>
    public class PopupMenu : PopupControl
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
        private readonly LinksInfo linksPersistInfo;

        public PopupMenu()
        {
            linksPersistInfo = new LinksInfo(itemLinks);
        }

        public PopupMenu(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return itemLinks; }
        }

        public LinksInfo LinksPersistInfo
        {
            get { return linksPersistInfo; }
        }

        public string Name { get; set; }

        internal override void FillItems(ToolStripItemCollection items)
        {
            itemLinks.FillItems(items, true);
        }
    }
}
