// Stands in for DevExpress.XtraBars.Ribbon.GalleryDropDown, Gallery, GalleryItem, GalleryItemGroup,
// GalleryItemClickEventArgs and GalleryItemClickEventHandler (DevExpress.XtraBars): a drop-down of
// picture items in groups; choosing one raises the gallery's ItemClick.
namespace DevExpress.XtraBars.Ribbon
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A drop-down that shows a gallery, one menu item per gallery item.
    /// </summary>
    public class GalleryDropDown : PopupControl
    {
        private readonly Gallery gallery = new Gallery();

        public GalleryDropDown()
        {
        }

        public GalleryDropDown(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }

        public Gallery Gallery
        {
            get { return gallery; }
        }

        public string Name { get; set; }
        public string MenuCaption { get; set; }

        internal override void FillItems(ToolStripItemCollection items)
        {
            while (items.Count > 0)
                items[0].Dispose();
            foreach (GalleryItemGroup group in gallery.Groups)
            {
                if (items.Count > 0)
                    items.Add(new ToolStripSeparator());
                foreach (GalleryItem item in group.Items)
                {
                    GalleryItem chosen = item;
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(gallery.ShowItemText ? item.Caption : string.Empty, item.Image,
                        delegate { gallery.RaiseItemClick(chosen); });
                    menuItem.ToolTipText = item.Hint;
                    items.Add(menuItem);
                }
            }
        }
    }

    /// <summary>
    /// Groups of gallery items.
    /// </summary>
    public class Gallery
    {
        private readonly GalleryItemGroupCollection groups = new GalleryItemGroupCollection();

        public event GalleryItemClickEventHandler ItemClick;

        public GalleryItemGroupCollection Groups
        {
            get { return groups; }
        }

        public object Images { get; set; }
        /// <summary>
        /// This stub only stores ColumnCount and RowCount, because its items become menu lines;
        /// DevExpress lays the items out in these columns and rows.
        /// </summary>
        public int ColumnCount { get; set; }
        public int RowCount { get; set; }
        public bool ShowItemText { get; set; }

        internal void RaiseItemClick(GalleryItem item)
        {
            if (ItemClick != null)
                ItemClick(this, new GalleryItemClickEventArgs(item, this));
        }
    }

    /// <summary>
    /// One choice of a gallery.
    /// </summary>
    public class GalleryItem
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public string Hint { get; set; }
        public Image Image { get; set; }
        /// <summary>
        /// This stub ignores ImageIndex and shows only Image; DevExpress can take the picture from
        /// Gallery.Images at this index.
        /// </summary>
        public int ImageIndex { get; set; }
        public object Tag { get; set; }
    }

    public class GalleryItemCollection : Collection<GalleryItem>
    {
        public void AddRange(GalleryItem[] items)
        {
            foreach (GalleryItem item in items)
                Add(item);
        }
    }

    /// <summary>
    /// A captioned group of gallery items.
    /// </summary>
    public class GalleryItemGroup
    {
        private readonly GalleryItemCollection items = new GalleryItemCollection();

        public string Caption { get; set; }

        public GalleryItemCollection Items
        {
            get { return items; }
        }
    }

    public class GalleryItemGroupCollection : Collection<GalleryItemGroup>
    {
        public void AddRange(GalleryItemGroup[] groups)
        {
            foreach (GalleryItemGroup group in groups)
                Add(group);
        }
    }

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item, Gallery gallery)
        {
            Item = item;
            Gallery = gallery;
        }

        public GalleryItem Item { get; private set; }
        public Gallery Gallery { get; private set; }
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);
}
