/*
 * NLog target that renders each log event with its layout and shows the text at the top of a
 * DevExpress ListBoxControl on an open WinForms form. Write finds the list box by form name and
 * control name, caches it, and queues LogData onto the control's UI thread with BeginInvoke.
 * FindListBox picks the form from Application.OpenForms, and FindControl searches that form's
 * control tree recursively.
 */
using System.Windows.Forms;
using NLog;
using NLog.Targets;
using DevExpress.XtraEditors;
using System.Runtime.CompilerServices;

namespace Alvero.Trader.NLog.Target
{
    [Target("AlveroListBoxTarget")]
    public sealed class AlveroListBoxTarget : TargetWithLayout
    {
        private ListBoxControl mylist;
        private string formName;
        private string controlName;
        /// <summary>
        /// Matched against the Name of forms in Application.OpenForms; ControlName is matched
        /// against control Name anywhere inside that form.
        /// </summary>
        public string FormName
        {
            get
            {
                return this.formName;
            }
            set
            {
                this.formName = value;
            }
        }
        public string ControlName
        {
            get
            {
                return this.controlName;
            }
            set
            {
                this.controlName = value;
            }
        }
        public AlveroListBoxTarget()
        {
        }
        protected override void Write(LogEventInfo logEvent)
        {
            string logMessage = this.Layout.Render(logEvent);
            // The list box is looked up and cached; while the form or control is missing or the cached
            // list box is disposed, the lookup repeats on every write.
            if (this.mylist == null || this.mylist.IsDisposed)
            {
                this.mylist = (ListBoxControl)this.FindListBox();
            }
            if (this.mylist != null)
            {
                try
                {
                    // BeginInvoke returns without waiting, so the list is changed on the UI
                    // thread; any exception from queuing the call is swallowed and that message is
                    // dropped.
                    this.mylist.BeginInvoke(new MethodInvoker(delegate
                    {
                        this.LogData(logMessage);
                    }));
                }
                catch
                {
                }
            }
        }
        private void LogData(string message)
        {
            this.mylist.Items.Insert(0, message);
            this.mylist.SelectedIndex = 0;
            // The list is capped by clearing it completely, so the 501st insert leaves it empty.
            if (this.mylist.Items.Count > 500)
            {
                this.mylist.Items.Clear();
            }
        }
        private Control FindListBox()
        {
            Form form = null;
            if (form == null && Application.OpenForms[this.FormName] != null)
            {
                form = Application.OpenForms[this.FormName];
            }
            if (form == null)
            {
                return null;
            }
            // A matching control that is not a ListBoxControl makes this cast throw.
            ListBoxControl listBoxControl = (ListBoxControl)this.FindControl(this.ControlName, form);
            if (listBoxControl == null)
            {
                return null;
            }
            return listBoxControl;
        }
        /// <summary>
        /// Depth-first search in Controls order, checking each control before its children, so the
        /// first match found wins.
        /// </summary>
        private Control FindControl(string name, Control search)
        {
            foreach (Control control in search.Controls)
            {
                if (control.Name == name)
                {
                    return control;
                }
                Control control2 = this.FindControl(name, control);
                if (control2 != null)
                {
                    return control2;
                }
            }
            return null;
        }
    }
}
