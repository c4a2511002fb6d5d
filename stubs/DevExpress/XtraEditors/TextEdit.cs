// Stands in for DevExpress.XtraEditors.TextEdit (DevExpress.XtraEditors): a single-line editor
// built on the Windows Forms TextBox that keeps its value in EditValue.
namespace DevExpress.XtraEditors
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// A text editor. EditValue holds the value; the box shows it as text, and typing sets
    /// EditValue to the typed text. Properties holds its settings.
    /// </summary>
    public class TextEdit : TextBox
    {
        private object editValue;
        private bool settingText;
        private readonly RepositoryItemTextEdit properties;

        public event EventHandler EditValueChanged;

        public TextEdit()
        {
            properties = CreateProperties();
            properties.Changed += delegate { ApplyProperties(); };
        }

        public RepositoryItemTextEdit Properties
        {
            get { return properties; }
        }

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
                    Text = value == null ? string.Empty : properties.GetDisplayText(value);
                }
                finally
                {
                    settingText = false;
                }
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The settings object of this kind of editor.
        /// </summary>
        protected virtual RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        /// <summary>
        /// Puts the settings onto the text box.
        /// </summary>
        protected virtual void ApplyProperties()
        {
            ReadOnly = properties.ReadOnly;
            MaxLength = properties.MaxLength > 0 ? properties.MaxLength : 32767;
            PasswordChar = properties.PasswordChar;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            properties.RaiseClick(this);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            properties.RaiseEnter(this);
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
            properties.RaiseEditValueChanged(this);
        }
    }
}
