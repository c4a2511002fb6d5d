// Stands in for DevExpress.XtraBars.BarItem, BarButtonItem, BarCheckItem, BarStaticItem,
// BarSubItem, BarEditItem, BarItemLink, BarItemLinkCollection, LinkPersistInfo and
// LinksInfo (DevExpress.XtraBars): the commands of bars, menus and ribbons. Each link of an item
// becomes a Windows Forms ToolStripItem (a button on a tool strip, a menu item in a menu); clicking
// it raises the item's ItemClick and its manager's ItemClick. A BarEditItem shows its editor.
namespace DevExpress.XtraBars
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// A command. The tool strip items made for its links follow its caption, image, enabled
    /// state and visibility.
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> shown = new List<ToolStripItem>();
        private string caption;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private Image glyph;
        private string hint;

        public event ItemClickEventHandler ItemClick;
        /// <summary>
        /// ItemPress is raised in this stub only when a tool strip drop-down button of a
        /// BarButtonItem opens its menu, never for plain buttons or menu items, unlike DevExpress,
        /// which raises it whenever a mouse button is pressed on any link of the item.
        /// </summary>
        public event ItemClickEventHandler ItemPress;

        public string Name { get; set; }
        public int Id { get; set; }
        public Image LargeGlyph { get; set; }
        public int ImageIndex { get; set; }
        public string Description { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarManagerCategory Category { get; set; }
        public bool AllowTextClipping { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public int Width { get; set; }
        public object Tag { get; set; }
        public object Border { get; set; }
        public BarManager Manager { get; set; }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                Update();
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                Update();
            }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                Update();
            }
        }

        public Image Glyph
        {
            get { return glyph; }
            set
            {
                glyph = value;
                Update();
            }
        }

        public string Hint
        {
            get { return hint; }
            set
            {
                hint = value;
                Update();
            }
        }

        internal void OnClick(BarItemLink link)
        {
            ItemClickEventArgs e = new ItemClickEventArgs(this, link);
            if (ItemClick != null)
                ItemClick(this, e);
            if (Manager != null)
                Manager.RaiseItemClick(e);
        }

        /// <summary>
        /// The link was pressed: a drop-down button raises ItemPress (not ItemClick) as its menu opens.
        /// </summary>
        internal void OnPress(BarItemLink link)
        {
            if (ItemPress != null)
                ItemPress(this, new ItemClickEventArgs(this, link));
        }

        /// <summary>
        /// A tool strip item for a link: a menu item inside menus, otherwise a button.
        /// </summary>
        internal ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem item = CreateItem(link, inMenu);
            item.Tag = link;
            if (link != null && link.Alignment == BarItemLinkAlignment.Right || Alignment == BarItemLinkAlignment.Right)
                item.Alignment = ToolStripItemAlignment.Right;
            shown.Add(item);
            item.Disposed += delegate { shown.Remove(item); };
            UpdateItem(item);
            return item;
        }

        protected virtual ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += delegate { OnClick(link); };
            return item;
        }

        /// <summary>
        /// Brings the shown tool strip items up to date.
        /// </summary>
        protected void Update()
        {
            foreach (ToolStripItem item in shown.ToArray())
                UpdateItem(item);
        }

        internal void Refresh()
        {
            Update();
        }

        protected virtual void UpdateItem(ToolStripItem item)
        {
            BarItemLink link = item.Tag as BarItemLink;
            item.Text = link != null ? link.Caption : caption;
            item.Image = glyph ?? LargeGlyph;
            item.Enabled = enabled;
            item.Visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing && (link == null || link.Visible);
            item.ToolTipText = hint ?? (SuperTip != null ? SuperTip.ToString() : null);
            item.DisplayStyle = item.Image == null || PaintStyle == BarItemPaintStyle.CaptionGlyph || item is ToolStripMenuItem || item.Owner is StatusStrip
                ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
            if (item.Image == null)
                item.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            // The shortcut takes effect in this stub only on menu items, and only for key
            // combinations that Windows Forms accepts as ShortcutKeys; any other combination is
            // dropped without notice, unlike DevExpress, where the bar manager answers an item's
            // shortcut whether its links sit in a menu or on a bar.
            if (menuItem != null && ItemShortcut != null && ItemShortcut.Key != Keys.None)
            {
                try
                {
                    menuItem.ShortcutKeys = ItemShortcut.Key;
                }
                catch (InvalidEnumArgumentException)
                {
                }
            }
        }
    }

    /// <summary>
    /// A button; with ButtonStyle DropDown and a DropDownControl it also drops that menu down.
    /// </summary>
    public class BarButtonItem : BarItem
    {
        public BarButtonItem()
        {
        }

        public BarButtonItem(BarManager manager, string caption)
        {
            Manager = manager;
            Caption = caption;
            if (manager != null)
                manager.Items.Add(this);
        }

        public BarButtonStyle ButtonStyle { get; set; }
        public PopupControl DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool DropDownEnabled { get; set; } = true;

        protected override ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            PopupMenu menu = DropDownControl as PopupMenu;
            if (ButtonStyle != BarButtonStyle.DropDown || DropDownControl == null || !DropDownEnabled)
                return base.CreateItem(link, inMenu);
            if (inMenu)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                if (menu != null)
                    item.DropDownOpening += delegate { menu.FillItems(item.DropDownItems); };
                item.DropDownItems.Add(new ToolStripSeparator());
                if (!ActAsDropDown)
                    item.Click += delegate { OnClick(link); };
                return item;
            }
            ToolStripDropDownItem button = ActAsDropDown ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripSplitButton();
            button.DropDownItems.Add(new ToolStripSeparator());
            button.DropDownOpening += delegate
            {
                OnPress(link);
                DropDownControl.FillItems(button.DropDownItems);
            };
            ToolStripSplitButton split = button as ToolStripSplitButton;
            if (split != null)
                split.ButtonClick += delegate { OnClick(link); };
            return button;
        }
    }

    /// <summary>
    /// A button that stays down while Checked.
    /// </summary>
    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                Update();
                if (CheckedChanged != null)
                    CheckedChanged(this, new ItemClickEventArgs(this, null));
            }
        }

        public bool BindableChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        protected override ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += delegate
            {
                Checked = !Checked;
                OnClick(link);
            };
            return item;
        }

        protected override void UpdateItem(ToolStripItem item)
        {
            base.UpdateItem(item);
            ToolStripButton button = item as ToolStripButton;
            if (button != null)
                button.Checked = isChecked;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null)
                menuItem.Checked = isChecked;
        }
    }

    /// <summary>
    /// A text on a bar.
    /// </summary>
    public class BarStaticItem : BarItem
    {
        public bool AutoSize { get; set; }
        public StringAlignment TextAlignment { get; set; }

        protected override ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            ToolStripLabel label = new ToolStripLabel();
            label.Click += delegate { OnClick(link); };
            return label;
        }
    }

    /// <summary>
    /// A sub-menu of links.
    /// </summary>
    public class BarSubItem : BarItem
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
        private readonly LinksInfo linksPersistInfo;

        public BarSubItem()
        {
            linksPersistInfo = new LinksInfo(itemLinks);
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return itemLinks; }
        }

        public LinksInfo LinksPersistInfo
        {
            get { return linksPersistInfo; }
        }

        protected override ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem item = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            item.DropDownItems.Add(new ToolStripSeparator());
            item.DropDownOpening += delegate { itemLinks.FillItems(item.DropDownItems, true); };
            item.Click += delegate { OnClick(link); };
            return item;
        }
    }

    /// <summary>
    /// An editor on a bar: Edit says which kind, EditValue holds its value.
    /// </summary>
    public class BarEditItem : BarItem
    {
        private object editValue;

        public event EventHandler EditValueChanged;

        public RepositoryItem Edit { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                Update();
                if (EditValueChanged != null)
                    EditValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The editor Edit describes (a combo box, look-up, radio group, check box, progress bar or
        /// text editor) on the tool strip; its value and this item's EditValue follow each other.
        /// </summary>
        protected override ToolStripItem CreateItem(BarItemLink link, bool inMenu)
        {
            RepositoryItemComboBox combo = Edit as RepositoryItemComboBox;
            RepositoryItemLookUpEdit lookUp = Edit as RepositoryItemLookUpEdit;
            RepositoryItemRadioGroup radio = Edit as RepositoryItemRadioGroup;
            RepositoryItemCheckEdit check = Edit as RepositoryItemCheckEdit;
            RepositoryItemProgressBar progress = Edit as RepositoryItemProgressBar;
            if (combo != null)
            {
                ComboBoxEdit editor = combo.CreateEditor();
                editor.DropDown += delegate { editor.Properties.Assign(combo); };
                editor.EditValueChanged += delegate { EditValue = editor.EditValue; };
                return new EditorHost(editor, () => editor.EditValue, v => editor.EditValue = v);
            }
            if (lookUp != null)
            {
                LookUpEdit editor = new LookUpEdit();
                EventHandler fill = delegate
                {
                    editor.Properties.DisplayMember = lookUp.DisplayMember;
                    editor.Properties.ValueMember = lookUp.ValueMember;
                    editor.Properties.DataSource = lookUp.DataSource;
                };
                fill(null, EventArgs.Empty);
                editor.DropDown += fill;
                editor.EditValueChanged += delegate { EditValue = editor.EditValue; };
                return new EditorHost(editor, () => editor.EditValue, v => editor.EditValue = v);
            }
            if (radio != null)
            {
                RadioGroup editor = new RadioGroup();
                foreach (RadioGroupItem choice in radio.Items)
                    editor.Properties.Items.Add(new RadioGroupItem(choice.Value, choice.Description));
                editor.Height = 20 * Math.Max(1, radio.Items.Count);
                editor.EditValueChanged += delegate { EditValue = editor.EditValue; };
                return new EditorHost(editor, () => editor.EditValue, v => editor.EditValue = v);
            }
            if (check != null)
            {
                CheckEdit editor = new CheckEdit();
                editor.Properties.Caption = check.Caption;
                editor.EditValueChanged += delegate { EditValue = editor.EditValue; };
                return new EditorHost(editor, () => editor.EditValue, v => editor.EditValue = v);
            }
            if (progress != null)
            {
                ProgressBarControl editor = new ProgressBarControl();
                editor.Properties.Maximum = progress.Maximum;
                return new EditorHost(editor, () => editor.EditValue, v => editor.EditValue = v);
            }
            TextEdit text = new TextEdit();
            text.EditValueChanged += delegate { EditValue = text.EditValue; };
            return new EditorHost(text, () => text.EditValue, v => text.EditValue = v);
        }

        protected override void UpdateItem(ToolStripItem item)
        {
            EditorHost host = item as EditorHost;
            if (host == null)
            {
                base.UpdateItem(item);
                return;
            }
            // This stub applies no Caption, Glyph or Hint to a hosted editor and ignores the
            // link's own Visible. DevExpress, unlike this stub, can show the caption beside the
            // editor and hides a link whose Visible is false.
            host.Enabled = Enabled;
            host.Visible = Visibility != BarItemVisibility.Never && Visibility != BarItemVisibility.OnlyInCustomizing;
            if (Width > 0)
                host.Width = Width;
            if (!Equals(host.Get(), editValue))
                host.Set(editValue);
        }

        /// <summary>
        /// A tool strip item holding an editor, with its value's getter and setter.
        /// </summary>
        private class EditorHost : ToolStripControlHost
        {
            internal EditorHost(Control editor, Func<object> get, Action<object> set)
                : base(editor)
            {
                Get = get;
                Set = set;
            }

            internal Func<object> Get { get; private set; }
            internal Action<object> Set { get; private set; }
        }
    }

    /// <summary>
    /// One place where an item shows.
    /// </summary>
    public class BarItemLink
    {
        private string caption;
        private bool visible = true;

        internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }

        public int ItemId
        {
            get { return Item.Id; }
        }

        /// <summary>
        /// The caption this link shows; the item's unless set on the link.
        /// </summary>
        public string Caption
        {
            get { return caption ?? Item.Caption; }
            set
            {
                caption = value;
                Item.Refresh();
            }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                Item.Refresh();
            }
        }
    }

    /// <summary>
    /// The links of a bar, menu, sub-item, ribbon group or toolbar. Changed tells the owner to
    /// rebuild what it shows.
    /// </summary>
    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        internal event EventHandler Changed;

        public BarItemLink Add(BarItem item)
        {
            BarItemLink link = new BarItemLink(item);
            base.Add(link);
            return link;
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = Add(item);
            link.BeginGroup = beginGroup;
            return link;
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            BarItemLink link = new BarItemLink(item);
            base.Insert(index, link);
            return link;
        }

        public void Remove(BarItem item)
        {
            for (int i = Count - 1; i >= 0; i--)
                if (this[i].Item == item)
                    RemoveAt(i);
        }

        protected override void InsertItem(int index, BarItemLink item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Replaces the tool strip items with ones for these links.
        /// </summary>
        internal void FillItems(ToolStripItemCollection items, bool inMenu)
        {
            while (items.Count > 0)
                items[0].Dispose();
            foreach (BarItemLink link in this)
            {
                if (link.BeginGroup && items.Count > 0)
                    items.Add(new ToolStripSeparator());
                items.Add(link.Item.CreateToolStripItem(link, inMenu));
            }
        }
    }

    /// <summary>
    /// The designer's record of a link: the item and whether a group begins with it.
    /// </summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
            : this(item, false)
        {
        }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }
    }

    /// <summary>
    /// The designer's links of a bar or menu; AddRange adds them to its links.
    /// </summary>
    public class LinksInfo
    {
        private readonly BarItemLinkCollection links;

        internal LinksInfo(BarItemLinkCollection links)
        {
            this.links = links;
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos)
                links.Add(info.Item, info.BeginGroup);
        }
    }
}
