// Stands in for DevExpress.XtraBars.Ribbon.RibbonControl, RibbonPage, RibbonPageCollection,
// RibbonPageGroup, RibbonPageGroupCollection, RibbonQuickAccessToolbar, RibbonStatusBar,
// RibbonForm, RibbonItemStyles and RibbonQuickAccessToolbarLocation (DevExpress.XtraBars): the
// ribbon, shown as a Windows Forms MenuStrip with one menu per page (its groups' items, a separator
// between groups) and the quick-access and page-header items as buttons. The quick-access toolbar
// saves and restores its items as XML.
namespace DevExpress.XtraBars.Ribbon
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using DevExpress.XtraEditors.Repository;

    [Flags]
    public enum RibbonItemStyles
    {
        Default = 0,
        Large = 1,
        SmallWithText = 2
    }

    public enum RibbonQuickAccessToolbarLocation
    {
        Default,
        Above
    }

    /// <summary>
    /// The ribbon: pages of groups of item links, a quick-access toolbar and page-header items.
    /// </summary>
    public class RibbonControl : MenuStrip, ISupportInitialize
    {
        private readonly BarManager manager = new BarManager();
        private readonly RibbonPageCollection pages;
        private readonly RibbonQuickAccessToolbar toolbar;
        private readonly BarItemLinkCollection pageHeaderItemLinks = new BarItemLinkCollection();
        private readonly BarButtonItem expandCollapseItem = new BarButtonItem();
        private int initCount;
        private bool minimized;
        private string applicationCaption;

        public event ItemClickEventHandler ItemClick;

        public RibbonControl()
        {
            pages = new RibbonPageCollection(this);
            toolbar = new RibbonQuickAccessToolbar(this);
            manager.Form = this;
            manager.ItemClick += delegate(object sender, ItemClickEventArgs e)
            {
                if (ItemClick != null)
                    ItemClick(this, e);
            };
            pageHeaderItemLinks.Changed += delegate { Rebuild(); };
            expandCollapseItem.ItemClick += delegate { Minimized = !Minimized; };
            Dock = DockStyle.Top;
        }

        /// <summary>
        /// The manager of the ribbon's items; its ItemClick is the ribbon's.
        /// </summary>
        public BarManager Manager
        {
            get { return manager; }
        }

        public new BarItems Items
        {
            get { return manager.Items; }
        }

        public RepositoryItemCollection RepositoryItems
        {
            get { return manager.RepositoryItems; }
        }

        public BarManagerCategoryCollection Categories
        {
            get { return manager.Categories; }
        }

        public RibbonPageCollection Pages
        {
            get { return pages; }
        }

        public RibbonQuickAccessToolbar Toolbar
        {
            get { return toolbar; }
        }

        public BarItemLinkCollection PageHeaderItemLinks
        {
            get { return pageHeaderItemLinks; }
        }

        public BarButtonItem ExpandCollapseItem
        {
            get { return expandCollapseItem; }
        }

        public int MaxItemId
        {
            get { return manager.MaxItemId; }
            set { manager.MaxItemId = value; }
        }

        public object Images
        {
            get { return manager.Images; }
            set { manager.Images = value; }
        }

        public BarAndDockingController Controller
        {
            get { return manager.Controller; }
            set { manager.Controller = value; }
        }

        public PopupControl ApplicationButtonDropDownControl { get; set; }

        /// <summary>
        /// This stub sets the form's caption to this text alone. DevExpress joins it with
        /// ApplicationDocumentCaption, which this stub uses only as the application menu's text.
        /// </summary>
        public string ApplicationCaption
        {
            get { return applicationCaption; }
            set
            {
                applicationCaption = value;
                Form form = FindForm();
                if (form != null)
                    form.Text = value;
            }
        }

        public string ApplicationDocumentCaption { get; set; }
        public Image ApplicationIcon { get; set; }
        public bool AutoSizeItems { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        /// <summary>
        /// ToolbarLocation and ShowToolbarCustomizeItem change nothing in this stub, where the
        /// quick-access items always come before the page menus. DevExpress moves the toolbar above
        /// the ribbon for Above and shows a customize item when asked.
        /// </summary>
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public RibbonStatusBar StatusBar { get; set; }

        /// <summary>
        /// A minimized ribbon keeps its page tabs; a click on one shows that page's groups, as when it is not minimized.
        /// </summary>
        public bool Minimized
        {
            get { return minimized; }
            set
            {
                minimized = value;
                Rebuild();
            }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                Rebuild();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Form form = FindForm();
            if (form != null && applicationCaption != null)
                form.Text = applicationCaption;
        }

        /// <summary>
        /// Rebuilds the menus and buttons from the pages, groups and links.
        /// </summary>
        internal void Rebuild()
        {
            if (initCount > 0)
                return;
            while (base.Items.Count > 0)
                base.Items[0].Dispose();
            if (ApplicationButtonDropDownControl != null)
            {
                ToolStripMenuItem application = new ToolStripMenuItem(ApplicationDocumentCaption ?? "File", ApplicationIcon);
                application.DropDownItems.Add(new ToolStripSeparator());
                PopupControl popup = ApplicationButtonDropDownControl;
                application.DropDownOpening += delegate { popup.FillItems(application.DropDownItems); };
                base.Items.Add(application);
            }
            foreach (BarItemLink link in toolbar.ItemLinks)
                base.Items.Add(link.Item.CreateToolStripItem(link, false));
            foreach (RibbonPage page in pages)
            {
                if (!page.Visible)
                    continue;
                ToolStripMenuItem menu = new ToolStripMenuItem(page.Text);
                menu.DropDownItems.Add(new ToolStripSeparator());
                RibbonPage shown = page;
                menu.DropDownOpening += delegate { shown.FillItems(menu.DropDownItems); };
                base.Items.Add(menu);
            }
            foreach (BarItemLink link in pageHeaderItemLinks)
            {
                ToolStripItem item = link.Item.CreateToolStripItem(link, false);
                item.Alignment = ToolStripItemAlignment.Right;
                base.Items.Add(item);
            }
        }
    }

    /// <summary>
    /// The quick-access toolbar of a ribbon. Its layout is the names of its items.
    /// </summary>
    public class RibbonQuickAccessToolbar
    {
        private readonly RibbonControl ribbon;
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

        internal RibbonQuickAccessToolbar(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
            itemLinks.Changed += delegate { ribbon.Rebuild(); };
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return itemLinks; }
        }

        public bool ShowCustomizeItem { get; set; }

        /// <summary>
        /// Writes the names of the toolbar's items to an XML file.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(xmlFile, settings))
            {
                writer.WriteStartElement("XtraSerializer");
                writer.WriteAttributeString("application", "RibbonToolbar");
                foreach (BarItemLink link in itemLinks)
                {
                    writer.WriteStartElement("Link");
                    writer.WriteAttributeString("Item", link.Item.Name ?? string.Empty);
                    writer.WriteAttributeString("BeginGroup", link.BeginGroup.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Puts on the toolbar the ribbon items the file names, in its order.
        /// </summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFile);
            XmlNodeList links = doc.SelectNodes("/XtraSerializer/Link");
            if (links.Count == 0)
                return;
            itemLinks.Clear();
            foreach (XmlElement element in links)
            {
                BarItem item = ribbon.Manager.Items.FirstOrDefault(i => i.Name == element.GetAttribute("Item"));
                if (item != null)
                    itemLinks.Add(item, bool.Parse(element.GetAttribute("BeginGroup")));
            }
        }
    }

    /// <summary>
    /// A ribbon page of groups.
    /// </summary>
    public class RibbonPage : Component
    {
        private readonly RibbonPageGroupCollection groups;
        private string text;
        private bool visible = true;

        public RibbonPage()
        {
            groups = new RibbonPageGroupCollection(this);
        }

        public RibbonPage(string text)
            : this()
        {
            this.text = text;
        }

        public RibbonPageGroupCollection Groups
        {
            get { return groups; }
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                Changed();
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Changed();
            }
        }

        internal RibbonControl Ribbon { get; set; }

        internal void Changed()
        {
            if (Ribbon != null)
                Ribbon.Rebuild();
        }

        internal void FillItems(ToolStripItemCollection items)
        {
            while (items.Count > 0)
                items[0].Dispose();
            foreach (RibbonPageGroup group in groups)
            {
                if (!group.Visible)
                    continue;
                if (items.Count > 0)
                    items.Add(new ToolStripSeparator());
                foreach (BarItemLink link in group.ItemLinks)
                {
                    ToolStripItem item = link.Item.CreateToolStripItem(link, true);
                    if (!group.Enabled)
                        item.Enabled = false;
                    items.Add(item);
                }
            }
        }
    }

    public class RibbonPageCollection : Collection<RibbonPage>
    {
        private readonly RibbonControl ribbon;

        internal RibbonPageCollection(RibbonControl ribbon)
        {
            this.ribbon = ribbon;
        }

        public void AddRange(RibbonPage[] pages)
        {
            foreach (RibbonPage page in pages)
                Add(page);
        }

        protected override void InsertItem(int index, RibbonPage item)
        {
            base.InsertItem(index, item);
            item.Ribbon = ribbon;
            ribbon.Rebuild();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            ribbon.Rebuild();
        }
    }

    /// <summary>
    /// A group of item links on a ribbon page.
    /// </summary>
    public class RibbonPageGroup : Component
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
        private bool visible = true;

        public RibbonPageGroup()
        {
        }

        public RibbonPageGroup(string text)
        {
            Text = text;
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return itemLinks; }
        }

        public string Name { get; set; }
        /// <summary>
        /// This stub never shows group captions and only splits groups with separators, while
        /// DevExpress draws each group's Text under its items.
        /// </summary>
        public string Text { get; set; }
        public bool ShowCaptionButton { get; set; }
        public bool Enabled { get; set; } = true;
        public int ImageIndex { get; set; }
        public bool AllowTextClipping { get; set; }
        public Image Glyph { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (Page != null)
                    Page.Changed();
            }
        }

        internal RibbonPage Page { get; set; }
    }

    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        private readonly RibbonPage page;

        internal RibbonPageGroupCollection(RibbonPage page)
        {
            this.page = page;
        }

        public void AddRange(RibbonPageGroup[] groups)
        {
            foreach (RibbonPageGroup group in groups)
                Add(group);
        }

        protected override void InsertItem(int index, RibbonPageGroup item)
        {
            base.InsertItem(index, item);
            item.Page = page;
        }
    }

    /// <summary>
    /// The status bar under a ribbon: a StatusStrip of item links, each showing its caption beside its glyph.
    /// </summary>
    public class RibbonStatusBar : StatusStrip
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();

        public RibbonStatusBar()
        {
            itemLinks.Changed += delegate
            {
                itemLinks.FillItems(Items, false);
                foreach (BarItemLink link in itemLinks)
                    link.Item.Refresh();
            };
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return itemLinks; }
        }

        public RibbonControl Ribbon { get; set; }
    }

    /// <summary>
    /// A form with a ribbon.
    /// </summary>
    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        public DevExpress.Utils.DefaultBoolean AllowFormGlass { get; set; }
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }
}
