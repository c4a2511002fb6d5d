// Stands in for DevExpress.XtraEditors.TextEdit (DevExpress.XtraEditors): a single-line editor
// built on the Windows Forms TextBox that keeps its value in EditValue.
namespace DevExpress.XtraEditors
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A text editor. EditValue holds the value; the box shows it as text, and typing sets
    /// EditValue to the typed text.
    /// </summary>
    public class TextEdit : TextBox
    {
        private object editValue;
        private bool settingText;

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                settingText = true;
                try
                {
                    Text = value == null ? string.Empty : value.ToString();
                }
                finally
                {
                    settingText = false;
                }
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!settingText && !Equals(editValue, Text))
            {
                editValue = Text;
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            if (EditValueChanged != null)
                EditValueChanged(this, e);
        }
    }
}
