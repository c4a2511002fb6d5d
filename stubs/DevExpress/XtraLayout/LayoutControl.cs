// Stands in for DevExpress.XtraLayout.LayoutControl, BaseLayoutItem, LayoutControlItem,
// LayoutControlGroup, EmptySpaceItem, SplitterItem, LayoutItemCollection, SizeConstraintsType and
// DevExpress.XtraLayout.Utils.Padding (DevExpress.XtraLayout): a panel that places each item's
// control at the item's bounds (scaled with the panel from the root group's size), with the item's
// caption drawn before it.
namespace DevExpress.XtraLayout.Utils
{
    /// <summary>
    /// Spacing around a layout item.
    /// </summary>
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;

    public enum SizeConstraintsType
    {
        Default,
        Custom
    }

    /// <summary>
    /// An item of a layout: its bounds and caption.
    /// </summary>
    public class BaseLayoutItem : Component
    {
        public string Name { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public int TextToControlDistance { get; set; }
        public string CustomizationFormText { get; set; }
        public bool AllowHotTrack { get; set; }
        public Utils.Padding Spacing { get; set; }
        public Utils.Padding Padding { get; set; }
    }

    /// <summary>
    /// An item that holds a control.
    /// </summary>
    public class LayoutControlItem : BaseLayoutItem, ISupportInitialize
    {
        public Control Control { get; set; }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class EmptySpaceItem : LayoutControlItem
    {
    }

    public class SplitterItem : LayoutControlItem
    {
    }

    public class LayoutItemCollection : Collection<BaseLayoutItem>
    {
        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
                Add(item);
        }
    }

    /// <summary>
    /// A group of items.
    /// </summary>
    public class LayoutControlGroup : LayoutControlItem
    {
        private readonly LayoutItemCollection items = new LayoutItemCollection();

        public LayoutItemCollection Items
        {
            get { return items; }
        }

    }

    /// <summary>
    /// A panel laid out by its root group's items.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        private int initCount;

        public LayoutControl()
        {
            Root = new LayoutControlGroup();
        }

        public LayoutControlGroup Root { get; set; }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
                PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (initCount > 0 || Root == null || Root.Size.Width <= 0 || Root.Size.Height <= 0)
                return;
            // Each item's bounds are scaled by the ratio of the panel's client size to the root
            // group's size, ignoring MinSize, MaxSize, SizeConstraintsType, Spacing and Padding,
            // which DevExpress honours. For example, a root of 400x300 in an 800x600 panel gives a
            // scale of 2. An item at (10,20) sized 100x24 then gets (20,40,200,48). A caption 60
            // wide with a TextToControlDistance of 0 adds 64, leaving the control at x 84 and 136
            // wide.
            Place(Root, (float)ClientSize.Width / Root.Size.Width, (float)ClientSize.Height / Root.Size.Height);
        }

        private void Place(LayoutControlGroup group, float scaleX, float scaleY)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                LayoutControlGroup inner = item as LayoutControlGroup;
                if (inner != null)
                {
                    Place(inner, scaleX, scaleY);
                    continue;
                }
                LayoutControlItem controlItem = item as LayoutControlItem;
                if (controlItem == null || controlItem.Control == null)
                    continue;
                Rectangle bounds = new Rectangle((int)(item.Location.X * scaleX), (int)(item.Location.Y * scaleY),
                    (int)(item.Size.Width * scaleX), (int)(item.Size.Height * scaleY));
                int caption = TextWidth(item);
                // Only Left and Default captions push the control right. With Top, Right or
                // Bottom, the control keeps its full bounds and Paint still draws the caption at
                // the item's left edge, unlike DevExpress, which places the caption on the chosen
                // side.
                if (item.TextLocation == Locations.Left || item.TextLocation == Locations.Default)
                {
                    bounds.X += caption;
                    bounds.Width -= caption;
                }
                if (controlItem.Control.Parent != this)
                    Controls.Add(controlItem.Control);
                controlItem.Control.Bounds = bounds;
            }
        }

        private int TextWidth(BaseLayoutItem item)
        {
            if (!item.TextVisible || string.IsNullOrEmpty(item.Text))
                return 0;
            int width = item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, Font).Width;
            return width + Math.Max(item.TextToControlDistance, 4);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Root == null || Root.Size.Width <= 0 || Root.Size.Height <= 0)
                return;
            Paint(e.Graphics, Root, (float)ClientSize.Width / Root.Size.Width, (float)ClientSize.Height / Root.Size.Height);
        }

        private void Paint(Graphics graphics, LayoutControlGroup group, float scaleX, float scaleY)
        {
            foreach (BaseLayoutItem item in group.Items)
            {
                LayoutControlGroup inner = item as LayoutControlGroup;
                if (inner != null)
                    Paint(graphics, inner, scaleX, scaleY);
                else if (item is LayoutControlItem && TextWidth(item) > 0)
                    TextRenderer.DrawText(graphics, item.Text, Font,
                        new Rectangle((int)(item.Location.X * scaleX), (int)(item.Location.Y * scaleY), TextWidth(item), (int)(item.Size.Height * scaleY)),
                        ForeColor, TextFormatFlags.VerticalCenter);
            }
        }
    }
}
