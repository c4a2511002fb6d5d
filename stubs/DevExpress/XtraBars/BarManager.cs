// Stands in for DevExpress.XtraBars.BarManager, Bar, Bars, BarItems, BarDockControl,
// BarDockControls, BarManagerCategoryCollection and BarAndDockingController (DevExpress.XtraBars):
// tool bars and a status bar on a form. Each Bar becomes a Windows Forms ToolStrip in the dock
// control of its side; the bar layout (bar visibility, dock side and row, item visibility) saves to
// and restores from XML.
namespace DevExpress.XtraBars
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// The bars and items of a form or user control.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        private readonly Bars bars;
        private readonly BarItems items = new BarItems();
        private readonly BarDockControls dockControls = new BarDockControls();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly BarManagerCategoryCollection categories = new BarManagerCategoryCollection();
        private int initCount;
        private Control form;

        public event ItemClickEventHandler ItemClick;

        public BarManager()
        {
            bars = new Bars(this);
            items.Owner = this;
        }

        public BarManager(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public Bars Bars { get { return bars; } }
        public BarItems Items { get { return items; } }
        public BarDockControls DockControls { get { return dockControls; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        public BarManagerCategoryCollection Categories { get { return categories; } }

        /// <summary>
        /// The form or control the bars dock on.
        /// </summary>
        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                BuildBars();
            }
        }

        /// <summary>
        /// Images, MaxItemId and the Allow flags are only stored here: no glyph is put on the
        /// strips and there is no customization menu or dialog, whereas in DevExpress these set
        /// item images and what the user may customize.
        /// </summary>
        public object Images { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public BarAndDockingController Controller { get; set; }
        /// <summary>
        /// StatusBar is only stored here, and nothing reads it; a bar becomes a StatusStrip only by
        /// being docked at the bottom when its strip is first made, while in DevExpress the bar
        /// assigned here is the one drawn as the form's status bar.
        /// </summary>
        public Bar StatusBar { get; set; }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                BuildBars();
        }

        internal void RaiseItemClick(ItemClickEventArgs e)
        {
            if (ItemClick != null)
                ItemClick(this, e);
        }

        /// <summary>
        /// Puts one tool strip per visible bar into the dock control of its side.
        /// </summary>
        internal void BuildBars()
        {
            if (initCount > 0 || form == null)
                return;
            foreach (Bar bar in bars)
                bar.Build(DockControlFor(bar.DockStyle));
        }

        private Control DockControlFor(BarDockStyle style)
        {
            DockStyle wanted = style == BarDockStyle.Bottom ? DockStyle.Bottom : style == BarDockStyle.Left ? DockStyle.Left
                : style == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
            foreach (BarDockControl control in dockControls)
                if (control.Dock == wanted)
                    return control;
            return form;
        }

        /// <summary>
        /// Saves the bars (visible, dock side, row, column) and items (visibility) to an XML file.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(xmlFile, settings))
            {
                writer.WriteStartElement("XtraSerializer");
                writer.WriteAttributeString("application", "BarManager");
                foreach (Bar bar in bars)
                {
                    writer.WriteStartElement("Bar");
                    writer.WriteAttributeString("BarName", bar.BarName ?? string.Empty);
                    writer.WriteAttributeString("Visible", bar.Visible.ToString());
                    writer.WriteAttributeString("DockStyle", bar.DockStyle.ToString());
                    writer.WriteAttributeString("DockRow", bar.DockRow.ToString());
                    writer.WriteAttributeString("DockCol", bar.DockCol.ToString());
                    writer.WriteEndElement();
                }
                foreach (BarItem item in items)
                {
                    writer.WriteStartElement("Item");
                    writer.WriteAttributeString("Name", item.Name ?? string.Empty);
                    writer.WriteAttributeString("Visibility", item.Visibility.ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Restores what SaveLayoutToXml wrote, matching bars by BarName and items by Name.
        /// </summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFile);
            foreach (XmlElement element in doc.SelectNodes("/XtraSerializer/Bar"))
            {
                Bar bar = bars.FirstOrDefault(b => b.BarName == element.GetAttribute("BarName"));
                if (bar == null)
                    continue;
                bar.Visible = bool.Parse(element.GetAttribute("Visible"));
                bar.DockStyle = (BarDockStyle)Enum.Parse(typeof(BarDockStyle), element.GetAttribute("DockStyle"));
                bar.DockRow = int.Parse(element.GetAttribute("DockRow"));
                bar.DockCol = int.Parse(element.GetAttribute("DockCol"));
            }
            foreach (XmlElement element in doc.SelectNodes("/XtraSerializer/Item"))
            {
                BarItem item = items.FirstOrDefault(i => i.Name == element.GetAttribute("Name"));
                if (item != null)
                    item.Visibility = (BarItemVisibility)Enum.Parse(typeof(BarItemVisibility), element.GetAttribute("Visibility"));
            }
            BuildBars();
        }
    }

    /// <summary>
    /// A tool bar of item links.
    /// </summary>
    public class Bar
    {
        private readonly BarItemLinkCollection itemLinks = new BarItemLinkCollection();
        private readonly LinksInfo linksPersistInfo;
        private readonly OptionsBar optionsBar = new OptionsBar();
        private ToolStrip strip;
        private bool visible = true;

        public Bar()
        {
            linksPersistInfo = new LinksInfo(itemLinks);
            itemLinks.Changed += delegate
            {
                if (Manager != null)
                    Manager.BuildBars();
            };
        }

        public Bar(BarManager manager, string name)
            : this()
        {
            BarName = name;
            manager.Bars.Add(this);
        }

        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        /// <summary>
        /// DockRow and DockCol survive the XML layout, but Build ignores them: strips stack in the
        /// order they join the dock control rather than by row and column as in DevExpress.
        /// </summary>
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        /// <summary>
        /// CanDockStyle and FloatLocation are only stored; Build never floats a bar.
        /// </summary>
        public BarCanDockStyle CanDockStyle { get; set; }
        public Point FloatLocation { get; set; }

        public OptionsBar OptionsBar
        {
            get { return optionsBar; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (strip != null)
                    strip.Visible = value;
            }
        }

        public BarItemLinkCollection ItemLinks
        {
            get { return itemLinks; }
        }

        public LinksInfo LinksPersistInfo
        {
            get { return linksPersistInfo; }
        }

        /// <summary>
        /// Puts the bar's tool strip into a dock control.
        /// </summary>
        internal void Build(Control parent)
        {
            if (strip == null)
            {
                strip = DockStyle == BarDockStyle.Bottom ? new StatusStrip() : new ToolStrip();
                strip.GripStyle = ToolStripGripStyle.Hidden;
            }
            // Any BarDockStyle other than Left, Right and Bottom docks the strip at the top, so a
            // bar that DevExpress would show floating sits in the top dock control here.
            strip.Dock = DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left
                : DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right
                : DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
            itemLinks.FillItems(strip.Items, false);
            strip.Visible = visible;
            if (strip.Parent != parent)
                parent.Controls.Add(strip);
        }
    }

    /// <summary>
    /// Options of a bar.
    /// </summary>
    public class OptionsBar
    {
        /// <summary>
        /// These options are only stored and Build reads none of them, while in DevExpress they
        /// set, for example, whether the bar takes its whole row or wraps its items onto several
        /// lines.
        /// </summary>
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool RotateWhenVertical { get; set; }
    }

    public class Bars : Collection<Bar>
    {
        private readonly BarManager manager;

        internal Bars(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
                Add(bar);
        }

        protected override void InsertItem(int index, Bar item)
        {
            base.InsertItem(index, item);
            item.Manager = manager;
        }
    }

    /// <summary>
    /// The items of a bar manager; adding one makes it the item's manager.
    /// </summary>
    public class BarItems : Collection<BarItem>
    {
        internal BarManager Owner { get; set; }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            if (Owner != null)
                item.Manager = Owner;
        }
    }

    public class BarManagerCategoryCollection : Collection<BarManagerCategory>
    {
        public void AddRange(BarManagerCategory[] categories)
        {
            foreach (BarManagerCategory category in categories)
                Add(category);
        }
    }

    /// <summary>
    /// The strip along one side of the form that holds the bars docked there.
    /// </summary>
    public class BarDockControl : Panel
    {
        public BarDockControl()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
    }

    /// <summary>
    /// Shared look settings of bar and dock managers.
    /// </summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        private readonly BarControllerPropertiesBar propertiesBar = new BarControllerPropertiesBar();
        private readonly DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel();

        public BarAndDockingController()
        {
        }

        public BarAndDockingController(IContainer container)
        {
            container.Add(this);
        }

        public BarControllerPropertiesBar PropertiesBar
        {
            get { return propertiesBar; }
        }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel
        {
            get { return lookAndFeel; }
        }
    }

    public class BarControllerPropertiesBar
    {
        public bool AllowLinkLighting { get; set; }
        public Size DefaultGlyphSize { get; set; }
        public Size DefaultLargeGlyphSize { get; set; }
    }
}
