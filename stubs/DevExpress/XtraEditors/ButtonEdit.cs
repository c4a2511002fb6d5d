// Stands in for DevExpress.XtraEditors.ButtonEdit, HyperLinkEdit and MemoExEdit
// (DevExpress.XtraEditors): text editors with buttons, built on TextEdit with a Windows Forms
// Button docked at the right for each visible editor button.
namespace DevExpress.XtraEditors
{
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// A text editor with buttons; clicking one raises ButtonClick with that button.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        public event ButtonPressedEventHandler ButtonClick
        {
            add { Properties.ButtonClick += value; }
            remove { Properties.ButtonClick -= value; }
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemButtonEdit();
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
            for (int i = Controls.Count - 1; i >= 0; i--)
                if (Controls[i] is Button)
                    Controls[i].Dispose();
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                if (!editorButton.Visible)
                    continue;
                EditorButton clicked = editorButton;
                Button button = new Button();
                button.Text = editorButton.Image == null ? (editorButton.Caption ?? "...") : string.Empty;
                button.Image = editorButton.Image;
                button.Enabled = editorButton.Enabled;
                button.Width = editorButton.Width > 0 ? editorButton.Width : 20;
                button.Dock = editorButton.IsLeft ? DockStyle.Left : DockStyle.Right;
                button.Cursor = Cursors.Default;
                button.Click += delegate { Properties.RaiseButtonClick(this, clicked); };
                Controls.Add(button);
            }
        }
    }

    /// <summary>
    /// A text editor that shows a link.
    /// </summary>
    public class HyperLinkEdit : ButtonEdit
    {
        public new RepositoryItemHyperLinkEdit Properties
        {
            get { return (RepositoryItemHyperLinkEdit)base.Properties; }
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemHyperLinkEdit();
        }
    }

    /// <summary>
    /// A memo editor with a drop-down; here a multi-line box.
    /// </summary>
    public class MemoExEdit : MemoEdit
    {
    }
}
