// Stands in for DevExpress.XtraBars.Docking.DockPanel, DockingStyle, DockVisibility,
// DockPanelOptions, ControlContainer, AutoHideContainer, DockPanelCancelEventArgs/Handler and
// DockPanelEventArgs/Handler (DevExpress.XtraBars): a dockable panel built on a Windows Forms Panel
// that draws its caption and a close box at its top.
namespace DevExpress.XtraBars.Docking
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars.Docking2010;

    public enum DockingStyle
    {
        Float,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    public enum DockVisibility
    {
        Visible,
        Hidden,
        AutoHide
    }

    public class DockPanelOptions
    {
        /// <summary>
        /// The stub has no dragging, so the AllowDock and AllowFloating flags are only stored and
        /// neither Dock nor DockTo checks them; in DevExpress they limit where the user can drag
        /// the panel.
        /// </summary>
        public bool AllowDockRight { get; set; } = true;
        public bool AllowDockLeft { get; set; } = true;
        public bool AllowDockTop { get; set; } = true;
        public bool AllowDockBottom { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
    }

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel)
        {
            Panel = panel;
        }

        public DockPanel Panel { get; private set; }
    }

    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public class DockPanelCancelEventArgs : DockPanelEventArgs
    {
        public DockPanelCancelEventArgs(DockPanel panel)
            : base(panel)
        {
        }

        public bool Cancel { get; set; }
    }

    public delegate void DockPanelCancelEventHandler(object sender, DockPanelCancelEventArgs e);

    /// <summary>
    /// A panel that docks on a side of its manager's form, floats, or sits as a tab of the form's
    /// document manager. Text is its caption; the close box raises ClosingPanel, then hides it.
    /// </summary>
    public class DockPanel : Panel
    {
        private const int CaptionHeight = 20;
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly DockPanelOptions options = new DockPanelOptions();
        private DockingStyle dock = DockingStyle.Float;
        private DockVisibility visibility = DockVisibility.Visible;
        private bool dockedAsTabbedDocument;
        private Form floatForm;

        public event DockPanelCancelEventHandler ClosingPanel;
        public event DockPanelEventHandler ClosedPanel;

        public DockPanel()
        {
            Padding = new Padding(0, CaptionHeight, 0, 0);
            ID = Guid.NewGuid();
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public DockManager DockManager { get; internal set; }
        public Guid ID { get; set; }
        /// <summary>
        /// FloatVertical, ImageIndex and the Saved values are stored but never read here, whereas
        /// in DevExpress SavedDock, SavedIndex and SavedParent let a panel go back to where it was
        /// docked before.
        /// </summary>
        public bool FloatVertical { get; set; }
        public int ImageIndex { get; set; }
        public Size OriginalSize { get; set; }
        public Size FloatSize { get; set; }
        public Point FloatLocation { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }
        public DockPanel SavedParent { get; set; }

        /// <summary>
        /// The panel was made at run time by AddPanel or a restored layout.
        /// </summary>
        internal bool AddedAtRunTime { get; set; }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        public DockPanelOptions Options
        {
            get { return options; }
        }

        /// <summary>
        /// The position of the panel among its manager's panels.
        /// </summary>
        public int Index
        {
            get { return DockManager == null ? -1 : DockManager.Panels.IndexOf(this); }
        }

        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                ApplyDock();
            }
        }

        public DockVisibility Visibility
        {
            get { return visibility; }
            set
            {
                visibility = value;
                // AutoHide just hides the panel here and nothing moves it into an
                // AutoHideContainer, while in DevExpress it collapses to a caption tab on the
                // form's edge that slides the panel out.
                Visible = value == DockVisibility.Visible;
                if (floatForm != null)
                    floatForm.Visible = Visible;
            }
        }

        /// <summary>
        /// Whether the panel is a tab of the form's document manager.
        /// </summary>
        public bool DockedAsTabbedDocument
        {
            get { return dockedAsTabbedDocument; }
            set
            {
                dockedAsTabbedDocument = value;
                ApplyDock();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                TabPage page = Parent as TabPage;
                if (page != null)
                    page.Text = value;
                if (floatForm != null)
                    floatForm.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Docks the panel beside another one on a side.
        /// </summary>
        public void DockTo(DockPanel panel, DockingStyle style, int index)
        {
            if (panel != null && panel.dockedAsTabbedDocument)
            {
                DockedAsTabbedDocument = true;
                return;
            }
            dockedAsTabbedDocument = false;
            Dock = style;
            if (panel != null && panel.Parent != null && Parent == panel.Parent && index >= 0)
                Parent.Controls.SetChildIndex(this, Math.Min(index, Parent.Controls.Count - 1));
        }

        public void Show()
        {
            Visibility = DockVisibility.Visible;
            TabPage page = Parent as TabPage;
            if (page != null && page.Parent is TabControl)
                ((TabControl)page.Parent).SelectedTab = page;
        }

        /// <summary>
        /// Asks ClosingPanel; unless cancelled, hides the panel and raises ClosedPanel.
        /// </summary>
        public void Close()
        {
            DockPanelCancelEventArgs e = new DockPanelCancelEventArgs(this);
            if (ClosingPanel != null)
                ClosingPanel(this, e);
            if (DockManager != null)
                DockManager.RaiseClosingPanel(e);
            if (e.Cancel)
                return;
            Visibility = DockVisibility.Hidden;
            TabPage page = Parent as TabPage;
            if (page != null)
            {
                page.Controls.Remove(this);
                page.Dispose();
            }
            if (ClosedPanel != null)
                ClosedPanel(this, new DockPanelEventArgs(this));
            if (DockManager != null)
                DockManager.RaiseClosedPanel(new DockPanelEventArgs(this));
        }

        /// <summary>
        /// Places the panel as its Dock and DockedAsTabbedDocument say.
        /// </summary>
        internal void ApplyDock()
        {
            Control host = DockManager == null ? null : DockManager.Form;
            if (dockedAsTabbedDocument && host != null)
            {
                TabControl tabs = DocumentManager.TabsOf(host);
                CloseFloatForm();
                if (!(Parent is TabPage) || Parent.Parent != tabs)
                {
                    TabPage page = new TabPage(Text);
                    base.Dock = DockStyle.Fill;
                    page.Controls.Add(this);
                    tabs.TabPages.Add(page);
                    tabs.SelectedTab = page;
                }
                return;
            }
            if (Parent is TabPage)
            {
                TabPage page = (TabPage)Parent;
                page.Controls.Remove(this);
                page.Dispose();
            }
            if (dock == DockingStyle.Float)
            {
                if (host == null)
                    return;
                if (floatForm == null)
                {
                    floatForm = new Form();
                    floatForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    floatForm.ShowInTaskbar = false;
                    floatForm.Text = Text;
                    // Only FloatSize is applied, with 300 by 300 when it is empty; FloatLocation
                    // is ignored, so the form opens where Windows Forms places it, while in
                    // DevExpress a floating panel appears at FloatLocation.
                    floatForm.Size = FloatSize.IsEmpty ? new Size(300, 300) : FloatSize;
                    floatForm.FormClosing += delegate(object sender, FormClosingEventArgs e)
                    {
                        if (e.CloseReason == CloseReason.UserClosing)
                        {
                            e.Cancel = true;
                            Close();
                        }
                    };
                    base.Dock = DockStyle.Fill;
                    floatForm.Controls.Add(this);
                    floatForm.Show(host.FindForm());
                }
                return;
            }
            CloseFloatForm();
            base.Dock = dock == DockingStyle.Top ? DockStyle.Top : dock == DockingStyle.Bottom ? DockStyle.Bottom
                : dock == DockingStyle.Left ? DockStyle.Left : dock == DockingStyle.Right ? DockStyle.Right : DockStyle.Fill;
            if (host != null && Parent == null)
            {
                host.Controls.Add(this);
                if (base.Dock != DockStyle.Fill)
                {
                    host.Controls.SetChildIndex(this, 0);
                    // From the back one forward, so the fill-docked controls keep their order (the documents' tabs over the MdiClient).
                    foreach (Control fill in host.Controls.Cast<Control>().Where(c => c != this && c.Dock == DockStyle.Fill).Reverse().ToList())
                        fill.BringToFront();
                }
                DockManager.KeepOuterControlsOutside();
            }
        }

        private void CloseFloatForm()
        {
            if (floatForm == null)
                return;
            Form form = floatForm;
            floatForm = null;
            form.Controls.Remove(this);
            form.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
            using (Brush brush = new SolidBrush(SystemColors.ActiveCaption))
                e.Graphics.FillRectangle(brush, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 24, CaptionHeight), SystemColors.ActiveCaptionText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            // Only a close box is drawn, in system colors with Appearance ignored; DevExpress
            // panel captions also carry an auto-hide pin button.
            if (options.ShowCloseButton)
                TextRenderer.DrawText(e.Graphics, "x", Font, new Rectangle(Width - 20, 0, 20, CaptionHeight), SystemColors.ActiveCaptionText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (options.ShowCloseButton && e.Y < CaptionHeight && e.X >= Width - 20)
                Close();
        }
    }

    /// <summary>
    /// The client area of a dock panel.
    /// </summary>
    public class ControlContainer : Panel
    {
        public ControlContainer()
        {
            base.Dock = DockStyle.Fill;
        }
    }

    /// <summary>
    /// The strip along a side of the form holding auto-hidden panels. It shows their captions;
    /// clicking a caption shows that panel beside the strip, or hides it again.
    /// </summary>
    public class AutoHideContainer : Panel
    {
        private const int StripWidth = 26;
        private Control shown;

        public AutoHideContainer()
        {
            Width = StripWidth;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Visible = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // The caption under the mouse, laid out as OnPaint draws them.
            Control clicked = null;
            int y = 4;
            foreach (Control control in Controls)
            {
                y += TextRenderer.MeasureText(control.Text, Font).Width + 12;
                if (clicked == null && e.Y < y)
                    clicked = control;
            }
            shown = clicked == shown ? null : clicked;
            foreach (Control control in Controls)
                control.Visible = control == shown;
            Width = shown == null ? StripWidth : StripWidth + shown.Width;
            Padding = new Padding(shown == null ? 0 : StripWidth, 0, 0, 0);
            base.OnMouseClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = 4;
            foreach (Control control in Controls)
            {
                Size size = TextRenderer.MeasureText(control.Text, Font);
                e.Graphics.TranslateTransform(4, y);
                e.Graphics.RotateTransform(90);
                using (Brush brush = new SolidBrush(ForeColor))
                    e.Graphics.DrawString(control.Text, Font, brush, 0, -StripWidth + 4);
                e.Graphics.ResetTransform();
                y += size.Width + 12;
            }
        }
    }
}
