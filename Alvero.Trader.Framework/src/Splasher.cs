using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Alvero.Trader.Framework
{
    /// <summary>
    /// The start-up splash: a small form on its own thread, so its status line keeps updating while
    /// the UI thread is busy in Main's constructor. Show opens it, Status sets its text, Fadeout closes it.
    /// </summary>
    public static class Splasher
    {
        private static Form splash;
        private static Label lblStatus;

        /// <summary>
        /// Opens the splash on a new thread and returns once it is shown.
        /// </summary>
        public static void Show()
        {
            // Under Mono every WindowsFormsSynchronizationContext posts through one control, made on the
            // thread of the process's first control: the calling (UI) thread makes it, not the splash thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread thread = new Thread(delegate()
            {
                Form form = new Form();
                form.FormBorderStyle = FormBorderStyle.None;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowInTaskbar = false;
                form.Size = new Size(360, 120);
                Label lblTitle = new Label();
                lblTitle.Text = "TELNEDOR";
                lblTitle.Font = new Font(form.Font.FontFamily, 18, FontStyle.Bold);
                lblTitle.Dock = DockStyle.Fill;
                lblTitle.TextAlign = ContentAlignment.MiddleCenter;
                lblStatus = new Label();
                lblStatus.Text = "Starting...";
                lblStatus.Dock = DockStyle.Bottom;
                form.Controls.Add(lblTitle);
                form.Controls.Add(lblStatus);
                form.Shown += delegate { shown.Set(); };
                splash = form;
                Application.Run(form);
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            shown.WaitOne(5000);
        }

        /// <summary>
        /// Shows a start-up step on the splash; does nothing once it is closed.
        /// </summary>
        public static void Status(string status)
        {
            Form form = splash;
            if (form != null && form.IsHandleCreated)
                form.BeginInvoke((MethodInvoker)delegate { lblStatus.Text = status; });
        }

        /// <summary>
        /// Fades the splash out and disposes it (a close would be refused while a modal dialog of the
        /// main thread disables the other forms), which ends the splash thread.
        /// </summary>
        public static void Fadeout()
        {
            Form form = splash;
            splash = null;
            if (form == null || !form.IsHandleCreated)
                return;
            form.BeginInvoke((MethodInvoker)delegate
            {
                for (double opacity = 1; opacity > 0; opacity -= 0.1)
                {
                    form.Opacity = opacity;
                    form.Refresh();
                    Thread.Sleep(20);
                }
                form.Dispose();
            });
        }
    }
}
