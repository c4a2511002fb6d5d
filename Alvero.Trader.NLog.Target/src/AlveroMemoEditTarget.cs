using System.Windows.Forms;
using NLog;
using NLog.Targets;
using DevExpress.XtraEditors;

namespace Alvero.Trader.NLog.Target
{
    /// <summary>
    /// NLog target that prepends each formatted message to the text of a memo edit (or rich text box)
    /// found by form name and control name.
    /// </summary>
    [Target("AlveroMemoEditTarget")]
    public sealed class AlveroMemoEditTarget : TargetWithLayout
    {
        private Control mytarget;
        private string formName;
        private string controlName;
        public string FormName {
            get {
                return formName;
            }
            set {
                formName=value;
            }
        }
        
        public string ControlName {
            get {
                return controlName;
            }
            set {
                controlName=value;
            }
        }
        public AlveroMemoEditTarget()
        {
        }
        protected override void Write(LogEventInfo logEvent)
        {
            string logMessage = this.Layout.Render(logEvent);
            if (this.mytarget == null || this.mytarget.IsDisposed)
            {
                // The memo edit is found and cached; until it exists, or after it is disposed,
                // every write searches the open forms again.
                this.mytarget = this.FindControl();
            }
            if (this.mytarget == null)
            {
                return;
            }
            // Unlike the list box target, a failing BeginInvoke is not caught here and reaches
            // NLog.
            this.mytarget.BeginInvoke(new MethodInvoker(delegate()
            {
                this.LogData(logMessage);
            }));
        }
        private void LogData(string message)
        {
            // The newest line goes first and the text is never trimmed, so it grows with every
            // message.
            this.mytarget.Text = message + "\r\n" + this.mytarget.Text;
        }
        private Control FindControl()
        {
            Form form = null;
            if (form == null && Application.OpenForms[this.FormName] != null) {
                form = Application.OpenForms[this.FormName];
            }
            if (form == null) {
                return null;
            }
            Control memo = this.FindControl(this.ControlName, form);
            if (memo == null) {
                return null;
            }
            return (Control)memo;
        }
        private Control FindControl(string name, Control search)
        {
            foreach (Control ctr in search.Controls)
            {
                if (ctr.Name == name)
                    return ctr;
                else
                {
                    Control found = FindControl(name, ctr);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }
    }

}
