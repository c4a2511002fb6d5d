// Stands in for DevExpress.Utils.Menu.DXMenuItem, DXPopupMenu and DXMenuItemCollection
// (DevExpress.Utils): a context menu whose items raise Click; shown as a Windows Forms
// ContextMenuStrip.
namespace DevExpress.Utils.Menu
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A menu item with a caption and a Click event.
    /// </summary>
    public class DXMenuItem
    {
        public event EventHandler Click;

        public DXMenuItem()
        {
            Enabled = true;
            Visible = true;
        }

        public DXMenuItem(string caption)
            : this()
        {
            Caption = caption;
        }

        public DXMenuItem(string caption, EventHandler click)
            : this(caption)
        {
            Click += click;
        }

        public string Caption { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }

        /// <summary>
        /// Raises Click, as choosing the item does.
        /// </summary>
        internal void OnClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }

    public class DXMenuItemCollection : Collection<DXMenuItem>
    {
    }

    /// <summary>
    /// A popup menu of items.
    /// </summary>
    public class DXPopupMenu : DXMenuItem
    {
        private readonly DXMenuItemCollection items = new DXMenuItemCollection();

        public DXMenuItemCollection Items
        {
            get { return items; }
        }

        /// <summary>
        /// Shows the visible items at a point of a control; choosing one raises its Click.
        /// </summary>
        internal void Show(Control control, Point point)
        {
            if (items.Count == 0)
                return;
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in items)
            {
                if (!item.Visible)
                    continue;
                if (item.BeginGroup && strip.Items.Count > 0)
                    strip.Items.Add(new ToolStripSeparator());
                DXMenuItem chosen = item;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Caption, item.Image, delegate { chosen.OnClick(); });
                menuItem.Enabled = item.Enabled;
                if (item.SuperTip != null)
                    menuItem.ToolTipText = item.SuperTip.ToString();
                strip.Items.Add(menuItem);
            }
            strip.Closed += delegate { control.BeginInvoke(new MethodInvoker(strip.Dispose)); };
            strip.Show(control, point);
        }
    }
}
