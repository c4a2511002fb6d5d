// Stands in for Easychart.Finance.Objects.ObjectManager: the drawings of a chart, shown in the property grid when selected, and the process-wide list of drawing tools by category.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraVerticalGrid;
using Easychart.Finance.Win;

namespace Easychart.Finance.Objects
{
    public delegate void ObjectEventHandler(object sender, BaseObject Object);

    /// <summary>
    /// The drawings of one chart: draws them over it, creates the active tool's object on a click,
    /// drags an object by its first point, shows the selected one in the property grid, and reads
    /// and writes them (with the chart's indicators and pane sizes) as XML.
    /// </summary>
    public class ObjectManager
    {
        private readonly ChartWinControl chart;
        private readonly PropertyGridControl propertyGrid;
        private readonly List<BaseObject> objects = new List<BaseObject>();
        private ObjectInit drawTool;
        private BaseObject creating, dragging, selectedObject;

        public event ObjectEventHandler AfterCreateStart;
        public event ObjectEventHandler StartDrag;
        public event ObjectEventHandler StopDrag;

        /// <summary>The selected drawing; the property grid shows it, and a change there redraws it.</summary>
        public BaseObject SelectedObject
        {
            get { return selectedObject; }
            set
            {
                selectedObject = value;
                if (propertyGrid != null)
                    propertyGrid.SelectedObject = value;
                Invalidate();
            }
        }
        /// <summary>When set, labels are typed on the chart rather than asked for.</summary>
        public bool InPlaceTextEdit;
        /// <summary>The indicators and pane sizes the last ReadXml found.</summary>
        public string Indicators = "";
        public string AreaPercent = "";

        public ObjectManager(ChartWinControl chart, PropertyGridControl propertyGrid, object objectGrid)
        {
            this.chart = chart;
            this.propertyGrid = propertyGrid;
            if (propertyGrid != null)
                propertyGrid.PropertyValueChanged += OnPropertyValueChanged;
            chart.Paint += OnPaint;
            chart.MouseDown += OnMouseDown;
            chart.MouseMove += OnMouseMove;
            chart.MouseUp += OnMouseUp;
        }

        public List<BaseObject> Objects
        {
            get { return objects; }
        }

        /// <summary>Adds an object made by code (an order or trade line) and redraws.</summary>
        public void AddExternalObject(BaseObject o)
        {
            objects.Add(o);
            chart.ObjectsChanged();
            Invalidate();
        }

        public void SetDrawToolEvent(ObjectInit tool)
        {
            drawTool = tool;
        }

        public void Clear()
        {
            objects.Clear();
            chart.ObjectsChanged();
            Invalidate();
        }

        /// <summary>Detaches from the chart.</summary>
        public void Delete()
        {
            chart.Paint -= OnPaint;
            chart.MouseDown -= OnMouseDown;
            chart.MouseMove -= OnMouseMove;
            chart.MouseUp -= OnMouseUp;
            if (propertyGrid != null)
                propertyGrid.PropertyValueChanged -= OnPropertyValueChanged;
        }

        private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            Invalidate();
        }

        public void Invalidate()
        {
            chart.Invalidate();
        }

        /// <summary>Ends the creation of the object being drawn.</summary>
        public void PostMouseUp()
        {
            creating = null;
            Invalidate();
        }

        public void CancelCreate(BaseObject o)
        {
            objects.Remove(o);
            creating = null;
            Invalidate();
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            foreach (BaseObject o in objects.ToArray())
                using (Pen pen = new Pen(o.LineColor, o.LineWidth))
                {
                    PointF[] points = o.ControlPoints.Select(chart.ToPixel).ToArray();
                    o.Draw(e.Graphics, pen, points, chart.MainArea);
                    // The selected drawing shows a small square on each of its points.
                    if (o == selectedObject)
                        foreach (PointF p in points)
                            e.Graphics.DrawRectangle(Pens.Red, p.X - 3, p.Y - 3, 6, 6);
                }
        }

        /// <summary>With a tool active a click starts its object; else a click on an object's first point (within 5 pixels up or down) starts a drag.</summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            ObjectPoint at = chart.FromPixel(e.Location);
            if (drawTool != null)
            {
                creating = (BaseObject)Activator.CreateInstance(drawTool.ObjectType);
                creating.ObjectType = drawTool;
                creating.Name = drawTool.Name;
                if (drawTool.InitMethod != null)
                    drawTool.ObjectType.GetMethod(drawTool.InitMethod).Invoke(creating, null);
                for (int i = 0; i < creating.ControlPoints.Length; i++)
                    creating.ControlPoints[i] = at;
                drawTool = null;
                objects.Add(creating);
                chart.ObjectsChanged();
                AfterCreateStart?.Invoke(this, creating);
                return;
            }
            dragging = objects.LastOrDefault(o => Math.Abs(chart.ToPixel(o.ControlPoints[0]).Y - e.Y) <= 5);
            if (dragging != null)
            {
                SelectedObject = dragging;
                StartDrag?.Invoke(this, dragging);
            }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            ObjectPoint at = chart.FromPixel(e.Location);
            if (creating != null)
                creating.ControlPoints[creating.ControlPoints.Length - 1] = at;
            else if (dragging != null)
            {
                double dy = at.Y - dragging.ControlPoints[0].Y;
                for (int i = 0; i < dragging.ControlPoints.Length; i++)
                    dragging.ControlPoints[i].Y += dy;
            }
            else
                return;
            Invalidate();
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (creating != null)
                PostMouseUp();
            else if (dragging != null)
            {
                BaseObject o = dragging;
                dragging = null;
                StopDrag?.Invoke(this, o);
            }
        }

        /// <summary>Writes the drawings (type, tool, name, points) and the chart's indicators and pane sizes.</summary>
        public void WriteXml(string fileName)
        {
            new XElement("Chart",
                new XAttribute("Indicators", chart.DefaultFormulas ?? ""),
                new XAttribute("AreaPercent", chart.AreaPercent ?? ""),
                // Order and last-trade lines belong to the session, not the template.
                objects.Where(o => !(o is OrderLineObject || o is CloseLineObject)).Select(o => new XElement("Object",
                    new XAttribute("Type", o.GetType().FullName),
                    new XAttribute("Tool", o.ObjectType == null ? "" : o.ObjectType.Name),
                    new XAttribute("Name", o.Name),
                    o.ControlPoints.Select(p => new XElement("Point", new XAttribute("X", p.X), new XAttribute("Y", p.Y)))))).Save(fileName);
        }

        /// <summary>Reads a file WriteXml wrote; with clear set the current drawings go first.</summary>
        public void ReadXml(string fileName, bool clear)
        {
            XElement root = XElement.Load(fileName);
            if (clear) objects.Clear();
            Indicators = (string)root.Attribute("Indicators");
            AreaPercent = (string)root.Attribute("AreaPercent");
            foreach (XElement x in root.Elements("Object"))
            {
                Type t = typeof(BaseObject).Assembly.GetType((string)x.Attribute("Type"));
                MethodInfo reg = t.GetMethod("RegObject", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                ObjectInit tool = reg == null ? null : ((ObjectInit[])reg.Invoke(null, null)).FirstOrDefault(i => i.Name == (string)x.Attribute("Tool"));
                BaseObject o = (BaseObject)Activator.CreateInstance(t);
                o.ObjectType = tool;
                if (tool != null && tool.InitMethod != null)
                    t.GetMethod(tool.InitMethod).Invoke(o, null);
                o.Name = (string)x.Attribute("Name");
                o.ControlPoints = x.Elements("Point").Select(p => new ObjectPoint { X = (double)p.Attribute("X"), Y = (double)p.Attribute("Y") }).ToArray();
                objects.Add(o);
            }
            chart.ObjectsChanged();
            Invalidate();
        }

        /// <summary>The ObjectCategory groups of the loaded drawing tools.</summary>
        public static ArrayList alCategory = new ArrayList();

        /// <summary>
        /// Collects the tools of every drawing-object class in the loaded assemblies (the
        /// RegObject lists) into alCategory, grouped by category. With wait unset it loads on a
        /// pool thread.
        /// </summary>
        public static void BackgroundLoading(object sender, bool wait)
        {
            if (wait)
                Load();
            else
                System.Threading.ThreadPool.QueueUserWorkItem(s => Load());
        }

        private static void Load()
        {
            ArrayList categories = new ArrayList();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types.Where(t => t.IsSubclassOf(typeof(BaseObject)) && !t.IsAbstract))
                {
                    MethodInfo reg = t.GetMethod("RegObject", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                    if (reg == null) continue;
                    foreach (ObjectInit init in (ObjectInit[])reg.Invoke(null, null))
                    {
                        ObjectCategory category = categories.Cast<ObjectCategory>().FirstOrDefault(c => c.CategoryName == init.Category);
                        if (category == null) categories.Add(category = new ObjectCategory(init.Category));
                        category.ObjectList.Add(init);
                    }
                }
            }
            lock (alCategory.SyncRoot)
            {
                alCategory.Clear();
                alCategory.AddRange(categories);
            }
        }

        /// <summary>Orders the categories by name.</summary>
        public static void SortCategory()
        {
            lock (alCategory.SyncRoot)
                alCategory.Sort(Comparer<ObjectCategory>.Create((x, y) => string.Compare(x.CategoryName, y.CategoryName, StringComparison.OrdinalIgnoreCase)));
        }
    }
}
