// Stands in for DevExpress.XtraTab.XtraTabControl, XtraTabPage, XtraTabPageCollection,
// TabHeaderLocation, TabOrientation and TabPageChangingEventArgs/Handler (DevExpress.XtraTab): tab pages on the Windows Forms TabControl.
namespace DevExpress.XtraTab
{
    using System;
    using System.Windows.Forms;
    using DevExpress.Utils;

    public enum TabHeaderLocation
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum TabOrientation
    {
        Default,
        Vertical
    }

    public class TabPageChangingEventArgs : EventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage page)
        {
            Page = page;
        }

        public XtraTabPage Page { get; private set; }
        public bool Cancel { get; set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>
    /// A tab control; SelectedPageChanging may cancel a change of page.
    /// </summary>
    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        private readonly XtraTabPageCollection tabPages;
        private TabHeaderLocation headerLocation;

        public event TabPageChangingEventHandler SelectedPageChanging;

        public XtraTabControl()
        {
            tabPages = new XtraTabPageCollection(this);
        }

        public new XtraTabPageCollection TabPages
        {
            get { return tabPages; }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        public TabHeaderLocation HeaderLocation
        {
            get { return headerLocation; }
            set
            {
                headerLocation = value;
                Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left
                    : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top;
            }
        }

        /// <summary>
        /// HeaderOrientation is only stored in this stub and the headers look the same either way,
        /// unlike DevExpress, where Vertical draws the header text vertically.
        /// </summary>
        public TabOrientation HeaderOrientation { get; set; }

        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        public DefaultBoolean MultiLine
        {
            get { return Multiline ? DefaultBoolean.True : DefaultBoolean.False; }
            set { Multiline = value == DefaultBoolean.True; }
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (SelectedPageChanging != null && !e.Cancel)
            {
                TabPageChangingEventArgs args = new TabPageChangingEventArgs(e.TabPage as XtraTabPage);
                SelectedPageChanging(this, args);
                e.Cancel = args.Cancel;
            }
        }

        internal TabPageCollection BasePages
        {
            get { return base.TabPages; }
        }
    }

    /// <summary>
    /// A page of an XtraTabControl.
    /// </summary>
    public class XtraTabPage : TabPage
    {
        public XtraTabPage()
        {
        }

        public XtraTabPage(string text)
            : base(text)
        {
        }

        /// <summary>
        /// A disabled page keeps its header but its editors take no input.
        /// </summary>
        public bool PageEnabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

    }

    /// <summary>
    /// The pages of an XtraTabControl.
    /// </summary>
    public class XtraTabPageCollection
    {
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.BasePages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)owner.BasePages[index]; }
        }

        public void Add(XtraTabPage page)
        {
            owner.BasePages.Add(page);
        }

        public XtraTabPage Add(string text)
        {
            XtraTabPage page = new XtraTabPage(text);
            Add(page);
            return page;
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
                Add(page);
        }

        public void Remove(XtraTabPage page)
        {
            owner.BasePages.Remove(page);
        }

        public void Clear()
        {
            owner.BasePages.Clear();
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return owner.BasePages.GetEnumerator();
        }
    }
}
