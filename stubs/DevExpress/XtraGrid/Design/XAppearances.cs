// Stands in for DevExpress.XtraGrid.Design.XAppearances (DevExpress.XtraGrid): named grid colour
// schemes read from an XML file and applied to a grid view. The file holds
//   <Appearances><Scheme Name="..."><Appearance Name="Row" BackColor="#FFFFFF" ForeColor="Black"/>...
// where Name is a GridViewAppearances property and the colours are HTML colour names or #RRGGBB.
namespace DevExpress.XtraGrid.Design
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Xml;
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>
    /// The colour schemes of one appearances file. A missing file gives no schemes.
    /// </summary>
    public class XAppearances
    {
        private readonly Dictionary<string, XmlElement> schemes = new Dictionary<string, XmlElement>();
        private readonly List<string> names = new List<string>();

        public XAppearances(string fileName)
        {
            if (!File.Exists(fileName))
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlElement scheme in doc.DocumentElement.SelectNodes("Scheme"))
            {
                string name = scheme.GetAttribute("Name");
                if (!schemes.ContainsKey(name))
                    names.Add(name);
                schemes[name] = scheme;
            }
        }

        /// <summary>
        /// Scheme names in file order.
        /// </summary>
        public string[] FormatNames
        {
            get { return names.ToArray(); }
        }

        /// <summary>
        /// Sets the view's appearances from the named scheme; an unknown name throws.
        /// </summary>
        public void LoadScheme(string name, GridView view)
        {
            XmlElement scheme;
            if (name == null || !schemes.TryGetValue(name, out scheme))
                throw new ArgumentException("No grid appearance scheme named " + name);
            foreach (XmlElement item in scheme.SelectNodes("Appearance"))
            {
                var property = typeof(GridViewAppearances).GetProperty(item.GetAttribute("Name"));
                if (property == null)
                    continue;
                AppearanceObject appearance = (AppearanceObject)property.GetValue(view.Appearance, null);
                if (item.HasAttribute("BackColor"))
                    appearance.BackColor = ColorTranslator.FromHtml(item.GetAttribute("BackColor"));
                if (item.HasAttribute("ForeColor"))
                    appearance.ForeColor = ColorTranslator.FromHtml(item.GetAttribute("ForeColor"));
            }
        }
    }
}
