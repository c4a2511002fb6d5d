// Stands in for DevExpress.XtraEditors.Controls.EditorButton, EditorButtonCollection,
// ButtonPressedEventArgs and ButtonPressedEventHandler (DevExpress.XtraEditors): the buttons of a
// button editor and the data of their clicks.
namespace DevExpress.XtraEditors.Controls
{
    using System;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using DevExpress.Utils;

    /// <summary>
    /// One button of a button editor: its kind, caption, image and tag.
    /// </summary>
    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
            Enabled = true;
            Visible = true;
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, null, null, null, null, null, false)
        {
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            HorzAlignment imageAlignment, Image image)
            : this(kind, caption, width, enabled, visible, isLeft, ImageLocation.Default, image, null, null, null, null, null, false)
        {
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            HorzAlignment imageAlignment, Image image, KeyShortcut shortcut, string toolTip)
            : this(kind, caption, width, enabled, visible, isLeft, ImageLocation.Default, image, shortcut, null, toolTip, null, null, false)
        {
        }

        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, string toolTip)
            : this(kind, caption, width, enabled, visible, isLeft, imageLocation, image, shortcut, null, toolTip, null, null, false)
        {
        }

        /// <summary>
        /// This constructor stores neither imageLocation, shortcut, appearance, superTip nor
        /// enableImageTransparency, so buttons built here keep none of them; the DevExpress
        /// EditorButton keeps these on the button as properties.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = image;
            ToolTip = toolTip;
            Tag = tag;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public Image Image { get; set; }
        /// <summary>
        /// IsLeft is internal in this stub, so code outside the assembly cannot read or set it; in
        /// DevExpress it is a public property.
        /// </summary>
        internal bool IsLeft { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// The index of the button in its editor's collection.
        /// </summary>
        public int Index { get; internal set; }
    }

    /// <summary>
    /// The buttons of an editor; Changed tells the editor to rebuild them.
    /// </summary>
    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
                Add(button);
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            OnChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            OnChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            OnChanged();
        }

        private void OnChanged()
        {
            for (int i = 0; i < Count; i++)
                this[i].Index = i;
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
}
