// Stands in for DevExpress.XtraBars.Docking2010.DocumentManager,
// DevExpress.XtraBars.Docking2010.Base.BaseComponent, DevExpress.XtraBars.Docking2010.Views.BaseView,
// ViewCollection and DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView (DevExpress.XtraBars):
// the tabbed documents of a form, shown in a Windows Forms TabControl filling the form. Dock
// panels docked as tabbed documents become its tabs; the tab order saves to XML.
namespace DevExpress.XtraBars.Docking2010.Base
{
    using System.ComponentModel;

    /// <summary>
    /// The base of the document manager's components.
    /// </summary>
    public class BaseComponent : Component, ISupportInitialize
    {
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas in DevExpress they suspend and
        /// resume updates while the designer code sets properties.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    using System.Collections.ObjectModel;
    using DevExpress.XtraBars.Docking2010.Base;

    /// <summary>
    /// A way of showing documents.
    /// </summary>
    public abstract class BaseView : BaseComponent
    {
        internal DocumentManager Manager { get; set; }
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
                Add(view);
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using DevExpress.XtraBars.Docking;

    /// <summary>
    /// Documents as tabs. Its layout is the order of the documents' panel IDs and the selected one.
    /// </summary>
    public class TabbedView : BaseView
    {
        internal TabControl Tabs
        {
            get { return Manager == null || Manager.ContainerControl == null ? null : DocumentManager.TabsOf(Manager.ContainerControl); }
        }

        public void SaveLayoutToXml(string xmlFile)
        {
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(xmlFile, settings))
            {
                writer.WriteStartElement("XtraSerializer");
                writer.WriteAttributeString("application", "TabbedView");
                TabControl tabs = Tabs;
                if (tabs != null)
                {
                    foreach (TabPage page in tabs.TabPages)
                    {
                        DockPanel panel = page.Controls.OfType<DockPanel>().FirstOrDefault();
                        if (panel == null)
                            continue;
                        writer.WriteStartElement("Document");
                        writer.WriteAttributeString("ID", panel.ID.ToString());
                        writer.WriteAttributeString("Selected", (tabs.SelectedTab == page).ToString());
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            TabControl tabs = Tabs;
            if (tabs == null)
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlFile);
            List<TabPage> pages = tabs.TabPages.Cast<TabPage>().ToList();
            int index = 0;
            TabPage selected = null;
            foreach (XmlElement element in doc.SelectNodes("/XtraSerializer/Document"))
            {
                TabPage page = pages.FirstOrDefault(p => p.Controls.OfType<DockPanel>().Any(d => d.ID.ToString() == element.GetAttribute("ID")));
                if (page == null)
                    continue;
                tabs.TabPages.Remove(page);
                tabs.TabPages.Insert(index++, page);
                if (element.GetAttribute("Selected") == bool.TrueString)
                    selected = page;
            }
            if (selected != null)
                tabs.SelectedTab = selected;
        }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraBars.Docking2010.Base;
    using DevExpress.XtraBars.Docking2010.Views;

    /// <summary>
    /// The document area of a form.
    /// </summary>
    public class DocumentManager : BaseComponent
    {
        private static readonly Dictionary<Control, TabControl> tabsByContainer = new Dictionary<Control, TabControl>();
        private readonly ViewCollection viewCollection = new ViewCollection();
        private BaseView view;

        public ContainerControl ContainerControl { get; set; }

        public BaseView View
        {
            get { return view; }
            set
            {
                view = value;
                if (value != null)
                    value.Manager = this;
            }
        }

        public ViewCollection ViewCollection
        {
            get { return viewCollection; }
        }

        /// <summary>
        /// The tab control that holds a container's documents, made on first use.
        /// </summary>
        internal static TabControl TabsOf(Control container)
        {
            TabControl tabs;
            if (!tabsByContainer.TryGetValue(container, out tabs) || tabs.IsDisposed)
            {
                tabs = new TabControl();
                tabs.Dock = DockStyle.Fill;
                container.Controls.Add(tabs);
                tabs.BringToFront();
                tabsByContainer[container] = tabs;
                container.Disposed += delegate { tabsByContainer.Remove(container); };
            }
            return tabs;
        }
    }
}
