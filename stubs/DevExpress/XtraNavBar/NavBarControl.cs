// Stands in for DevExpress.XtraNavBar.NavBarControl, NavBarGroup, NavBarItem, NavBarItemLink,
// NavBarGroupCollection, NavBarItemCollection, NavBarItemLinkCollection, NavBarDragDrop,
// NavBarLinkEventArgs/Handler, OptionsNavPane and
// DevExpress.XtraNavBar.ViewInfo.SkinExplorerBarViewInfoRegistrator (DevExpress.XtraNavBar): a
// navigation bar of groups of item links on the Windows Forms TreeView; clicking a link raises its
// item's LinkClicked and the control's.
namespace DevExpress.XtraNavBar.ViewInfo
{
    /// <summary>
    /// The explorer-bar paint style of a navigation bar.
    /// </summary>
    public class SkinExplorerBarViewInfoRegistrator
    {
    }
}

namespace DevExpress.XtraNavBar
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Only None is defined in this stub, whereas DevExpress also defines flags that allow dragging
    /// and dropping links.
    /// </summary>
    [Flags]
    public enum NavBarDragDrop
    {
        None = 0
    }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link)
        {
            Link = link;
        }

        public NavBarItemLink Link { get; private set; }
    }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
    }

    /// <summary>
    /// A command of a navigation bar.
    /// </summary>
    public class NavBarItem : Component
    {
        private string caption;

        public event NavBarLinkEventHandler LinkClicked;

        public string Name { get; set; }
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }
        public object Tag { get; set; }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                if (NavBar != null)
                    NavBar.Rebuild();
            }
        }

        internal NavBarControl NavBar { get; set; }

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            if (LinkClicked != null)
                LinkClicked(this, new NavBarLinkEventArgs(link));
        }
    }

    /// <summary>
    /// Where an item shows in a group.
    /// </summary>
    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item)
        {
            Item = item;
        }

        public NavBarItem Item { get; private set; }

        public string Caption
        {
            get { return Item.Caption; }
        }
    }

    public class NavBarItemLinkCollection : Collection<NavBarItemLink>
    {
        internal event EventHandler Changed;

        public NavBarItemLink Add(NavBarItem item)
        {
            NavBarItemLink link = new NavBarItemLink(item);
            Add(link);
            return link;
        }

        protected override void InsertItem(int index, NavBarItemLink item)
        {
            base.InsertItem(index, item);
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A group of item links.
    /// </summary>
    public class NavBarGroup : Component
    {
        private readonly NavBarItemLinkCollection itemLinks = new NavBarItemLinkCollection();
        private string caption;
        private bool visible = true;

        public NavBarGroup()
        {
            itemLinks.Changed += delegate { Changed(); };
        }

        public string Name { get; set; }
        /// <summary>
        /// Setting Expanded here takes effect only at the next rebuild of the tree. In DevExpress,
        /// it expands or collapses the group at once.
        /// </summary>
        public bool Expanded { get; set; }
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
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

        public NavBarItemLinkCollection ItemLinks
        {
            get { return itemLinks; }
        }

        internal NavBarControl NavBar { get; set; }

        private void Changed()
        {
            if (NavBar != null)
                NavBar.Rebuild();
        }
    }

    /// <summary>
    /// In this stub, removing a group neither rebuilds the tree nor detaches the group, so the
    /// group stays on screen until the next rebuild. In DevExpress, a removed group disappears from
    /// the control.
    /// </summary>
    public class NavBarGroupCollection : Collection<NavBarGroup>
    {
        private readonly NavBarControl navBar;

        internal NavBarGroupCollection(NavBarControl navBar)
        {
            this.navBar = navBar;
        }

        public NavBarGroup this[string name]
        {
            get { return this.FirstOrDefault(g => g.Name == name); }
        }

        public void AddRange(NavBarGroup[] groups)
        {
            foreach (NavBarGroup group in groups)
                Add(group);
        }

        protected override void InsertItem(int index, NavBarGroup item)
        {
            base.InsertItem(index, item);
            item.NavBar = navBar;
            navBar.Rebuild();
        }
    }

    public class NavBarItemCollection : Collection<NavBarItem>
    {
        private readonly NavBarControl navBar;

        internal NavBarItemCollection(NavBarControl navBar)
        {
            this.navBar = navBar;
        }

        /// <summary>
        /// Adds a new item.
        /// </summary>
        public NavBarItem Add()
        {
            NavBarItem item = new NavBarItem();
            Add(item);
            return item;
        }

        protected override void InsertItem(int index, NavBarItem item)
        {
            base.InsertItem(index, item);
            item.NavBar = navBar;
        }
    }

    /// <summary>
    /// A navigation bar: one tree branch per visible group, its item links under it.
    /// </summary>
    public class NavBarControl : TreeView, ISupportInitialize
    {
        private readonly NavBarGroupCollection groups;
        private readonly NavBarItemCollection items;
        private readonly OptionsNavPane optionsNavPane = new OptionsNavPane();
        private int initCount;

        public event NavBarLinkEventHandler LinkClicked;

        public NavBarControl()
        {
            groups = new NavBarGroupCollection(this);
            items = new NavBarItemCollection(this);
            HideSelection = false;
        }

        public NavBarGroupCollection Groups { get { return groups; } }
        public NavBarItemCollection Items { get { return items; } }
        public OptionsNavPane OptionsNavPane { get { return optionsNavPane; } }
        /// <summary>
        /// View and ContentButtonHint are stored but never read here. Groups and links show as
        /// plain TreeView nodes without their LargeImage or SmallImage. In DevExpress, the View
        /// selects a painted style that draws these images.
        /// </summary>
        public object View { get; set; }
        public NavBarGroup ActiveGroup { get; set; }
        public NavBarDragDrop DragDropFlags { get; set; }
        public string ContentButtonHint { get; set; }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                Rebuild();
        }

        internal void Rebuild()
        {
            if (initCount > 0)
                return;
            BeginUpdate();
            Nodes.Clear();
            foreach (NavBarGroup group in groups)
            {
                if (!group.Visible)
                    continue;
                TreeNode groupNode = Nodes.Add(group.Caption);
                groupNode.Tag = group;
                foreach (NavBarItemLink link in group.ItemLinks)
                    groupNode.Nodes.Add(new TreeNode(link.Caption) { Tag = link });
                if (group.Expanded)
                    groupNode.Expand();
            }
            EndUpdate();
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            NavBarItemLink link = e.Node.Tag as NavBarItemLink;
            if (link == null)
            {
                ActiveGroup = e.Node.Tag as NavBarGroup;
                return;
            }
            link.Item.RaiseLinkClicked(link);
            if (LinkClicked != null)
                LinkClicked(this, new NavBarLinkEventArgs(link));
        }
    }
}
