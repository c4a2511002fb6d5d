// Stands in for DevExpress.XtraBars.Docking.DockManager, DockPanelCollection,
// AutoHideContainerCollection and DockingOptions (DevExpress.XtraBars): the dock panels of a form.
// The layout (each panel's ID, name, caption, dock side, visibility, size and whether it is a
// tabbed document) saves to XML; restoring it re-creates the panels it names that are missing and
// drops the run-time panels it does not name. The controls named in TopZIndexControls dock outside
// the panels.
namespace DevExpress.XtraBars.Docking
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// The dock panels of a form.
    /// </summary>
    public class DockManager : Component, ISupportInitialize
    {
        private readonly DockPanelCollection panels = new DockPanelCollection();
        private readonly DockPanelCollection rootPanels = new DockPanelCollection();
        private readonly AutoHideContainerCollection autoHideContainers = new AutoHideContainerCollection();
        private readonly List<string> topZIndexControls = new List<string>();
        private readonly DockingOptions dockingOptions = new DockingOptions();
        private int initCount;
        private int updateCount;

        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelEventHandler ClosedPanel;

        public DockManager()
        {
            rootPanels.Added += delegate(object sender, DockPanel panel) { Register(panel); };
        }

        public DockManager(IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// The form or control the panels dock on.
        /// </summary>
        public ContainerControl Form { get; set; }

        public DockPanelCollection Panels { get { return panels; } }
        public DockPanelCollection RootPanels { get { return rootPanels; } }
        public AutoHideContainerCollection AutoHideContainers { get { return autoHideContainers; } }
        public DockingOptions DockingOptions { get { return dockingOptions; } }
        public BarAndDockingController Controller { get; set; }
        public object Images { get; set; }
        /// <summary>
        /// This stub only stores the value. In DevExpress it sets how fast auto-hidden panels slide
        /// in and out in the VS2005 docking mode.
        /// </summary>
        public int DockModeVS2005FadeSpeed { get; set; }

        /// <summary>
        /// The type names of the form's controls that dock outside the panels (bars, ribbon, status bar).
        /// </summary>
        public TopZIndexControlCollection TopZIndexControls
        {
            get { return new TopZIndexControlCollection(topZIndexControls); }
        }

        /// <summary>
        /// Sends the controls named in TopZIndexControls to the back, so they dock outermost.
        /// </summary>
        internal void KeepOuterControlsOutside()
        {
            if (Form == null)
                return;
            foreach (Control control in Form.Controls.Cast<Control>().ToList())
                if (topZIndexControls.Contains(control.GetType().FullName) || topZIndexControls.Contains(control.GetType().BaseType.FullName))
                    control.SendToBack();
        }

        public void BeginInit()
        {
            initCount++;
        }

        /// <summary>
        /// EndInit here only lowers the counter and applies nothing when it reaches zero. In
        /// DevExpress, EndInit finishes loading the panel layout the designer set up.
        /// </summary>
        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
        }

        public void BeginUpdate()
        {
            updateCount++;
            if (Form != null)
                Form.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateCount == 0)
                return;
            updateCount--;
            if (Form != null)
                Form.ResumeLayout(true);
        }

        /// <summary>
        /// Adds a new panel docked on a side (or floating) of the form.
        /// </summary>
        public DockPanel AddPanel(DockingStyle dock)
        {
            DockPanel panel = new DockPanel();
            panel.AddedAtRunTime = true;
            panel.Text = "Panel";
            panel.Size = new Size(200, 200);
            Register(panel);
            panel.Dock = dock;
            return panel;
        }

        /// <summary>
        /// Removes a panel and its control from the form; null is ignored.
        /// </summary>
        public void RemovePanel(DockPanel panel)
        {
            if (panel == null)
                return;
            panels.Remove(panel);
            rootPanels.Remove(panel);
            TabPage page = panel.Parent as TabPage;
            if (page != null)
                page.Dispose();
            panel.Dispose();
        }

        internal void RaiseClosingPanel(DockPanelCancelEventArgs e)
        {
            if (ClosingPanel != null)
                ClosingPanel(this, e);
        }

        internal void RaiseClosedPanel(DockPanelEventArgs e)
        {
            if (ClosedPanel != null)
                ClosedPanel(this, e);
        }

        private void Register(DockPanel panel)
        {
            if (panels.Contains(panel))
                return;
            panel.DockManager = this;
            panels.Add(panel);
        }

        /// <summary>
        /// Writes the panels' layout to an XML file.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(xmlFile, settings))
            {
                writer.WriteStartElement("XtraSerializer");
                writer.WriteAttributeString("application", "DockManager");
                // Each panel is written as one flat element with just these attributes. Unlike the
                // DevExpress layout, nothing records how panels nest inside split or tab
                // containers, or where floating panels sit.
                foreach (DockPanel panel in panels)
                {
                    writer.WriteStartElement("Panel");
                    writer.WriteAttributeString("ID", panel.ID.ToString());
                    writer.WriteAttributeString("Name", panel.Name ?? string.Empty);
                    writer.WriteAttributeString("Text", panel.Text ?? string.Empty);
                    writer.WriteAttributeString("Dock", panel.Dock.ToString());
                    writer.WriteAttributeString("Visibility", panel.Visibility.ToString());
                    writer.WriteAttributeString("Tabbed", panel.DockedAsTabbedDocument.ToString());
                    writer.WriteAttributeString("Width", panel.Width.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Height", panel.Height.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Restores a layout written by SaveLayoutToXml.
        /// </summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFile);
            List<DockPanel> kept = new List<DockPanel>();
            BeginUpdate();
            try
            {
                foreach (XmlElement element in doc.SelectNodes("/XtraSerializer/Panel"))
                {
                    Guid id = new Guid(element.GetAttribute("ID"));
                    DockPanel panel = panels.FirstOrDefault(p => p.ID == id);
                    DockingStyle dock = (DockingStyle)Enum.Parse(typeof(DockingStyle), element.GetAttribute("Dock"));
                    if (panel == null)
                    {
                        panel = new DockPanel();
                        panel.AddedAtRunTime = true;
                        panel.ID = id;
                        Register(panel);
                    }
                    panel.Name = element.GetAttribute("Name");
                    panel.Text = element.GetAttribute("Text");
                    panel.Size = new Size(int.Parse(element.GetAttribute("Width"), CultureInfo.InvariantCulture),
                        int.Parse(element.GetAttribute("Height"), CultureInfo.InvariantCulture));
                    panel.Dock = dock;
                    panel.DockedAsTabbedDocument = bool.Parse(element.GetAttribute("Tabbed"));
                    panel.Visibility = (DockVisibility)Enum.Parse(typeof(DockVisibility), element.GetAttribute("Visibility"));
                    kept.Add(panel);
                }
                foreach (DockPanel panel in panels.Where(p => p.AddedAtRunTime && !kept.Contains(p)).ToList())
                    RemovePanel(panel);
            }
            finally
            {
                EndUpdate();
            }
        }
    }

    /// <summary>
    /// A list of dock panels.
    /// </summary>
    public class DockPanelCollection : Collection<DockPanel>
    {
        internal event Action<object, DockPanel> Added;

        public DockPanel this[string name]
        {
            get { return this.FirstOrDefault(p => p.Name == name); }
        }

        public void AddRange(DockPanel[] panels)
        {
            foreach (DockPanel panel in panels)
                Add(panel);
        }

        protected override void InsertItem(int index, DockPanel item)
        {
            base.InsertItem(index, item);
            if (Added != null)
                Added(this, item);
        }
    }

    public class AutoHideContainerCollection : Collection<AutoHideContainer>
    {
        public void AddRange(AutoHideContainer[] containers)
        {
            foreach (AutoHideContainer container in containers)
                Add(container);
        }
    }

    /// <summary>
    /// The names of the form's controls that stay above the dock panels.
    /// </summary>
    public class TopZIndexControlCollection
    {
        private readonly List<string> names;

        internal TopZIndexControlCollection(List<string> names)
        {
            this.names = names;
        }

        public void AddRange(string[] items)
        {
            names.AddRange(items);
        }
    }

    public class DockingOptions
    {
        public bool HideImmediatelyOnAutoHide { get; set; }
        public bool ShowCloseButton { get; set; } = true;
    }
}
