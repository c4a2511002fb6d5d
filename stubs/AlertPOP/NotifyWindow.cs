// Stands in for CDI.AlertPOP's NotifyWindow: an alert popup at the bottom right of the screen showing a
// title and a clickable text, closing itself after WaitTime milliseconds.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CDI.AlertPOP
{
    public class NotifyWindow : PopupWindow
    {
        public enum BackgroundStyles { Solid }

        private readonly Label lblTitle = new Label();
        private readonly Label lblText = new Label();
        private readonly Timer timer = new Timer();

        public event EventHandler TextClicked;

        public NotifyWindow()
        {
            WaitTime = 11000;
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font(Font, FontStyle.Bold);
            lblText.Dock = DockStyle.Fill;
            lblText.TextAlign = ContentAlignment.MiddleCenter;
            lblText.Cursor = Cursors.Hand;
            lblText.Click += delegate { if (TextClicked != null) TextClicked(this, EventArgs.Empty); };
            Controls.Add(lblText);
            Controls.Add(lblTitle);
            timer.Tick += delegate { timer.Stop(); Close(); };
        }

        public int WaitTime { get; set; }

        /// <summary>
        /// Only stored in this stub, whose enum has just Solid; the library's window paints its
        /// background, including gradients, from this setting.
        /// </summary>
        public BackgroundStyles BackgroundStyle { get; set; }

        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public override string Text
        {
            get { return lblText != null ? lblText.Text : base.Text; }
            set { if (lblText != null) lblText.Text = value; else base.Text = value; }
        }

        public Color TextColor
        {
            get { return lblText.ForeColor; }
            set { lblText.ForeColor = value; }
        }

        public Color TitleColor
        {
            get { return lblTitle.ForeColor; }
            set { lblTitle.ForeColor = value; }
        }

        public void SetDimensions(int width, int height)
        {
            Size = new Size(width, height);
        }

        /// <summary>Shows the window at the bottom right of the working area and starts its close timer.</summary>
        public void Notify()
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width, area.Bottom - Height);
            Show();
            timer.Interval = Math.Max(1, WaitTime);
            timer.Start();
        }
    }
}
