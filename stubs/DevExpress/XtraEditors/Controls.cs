// Stands in for DevExpress.XtraEditors.XtraForm, SimpleButton, LabelControl, PanelControl,
// GroupControl, XtraScrollableControl, PopupContainerControl, CheckedListBoxControl and
// XtraMessageBox (DevExpress.XtraEditors): each on the nearest Windows Forms control (Form,
// Button, Label, Panel, GroupBox, CheckedListBox, MessageBox).
namespace DevExpress.XtraEditors
{
    using System.Windows.Forms;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;

    /// <summary>
    /// A skinned form; here a plain Form.
    /// </summary>
    public class XtraForm : Form
    {
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public UserLookAndFeel LookAndFeel
        {
            get { return lookAndFeel; }
        }
    }

    /// <summary>
    /// A push button with an appearance.
    /// </summary>
    public class SimpleButton : Button
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private System.Windows.Forms.ToolTip tip;
        private string toolTip;

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return lookAndFeel; }
        }

        public ImageLocation ImageLocation { get; set; }
        public BorderStyles ButtonStyle { get; set; }
        public object StyleController { get; set; }

        /// <summary>
        /// The tooltip text; a ToolTip on the parent form shows it.
        /// </summary>
        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                if (tip == null)
                    tip = new System.Windows.Forms.ToolTip();
                tip.SetToolTip(this, value);
            }
        }
    }

    /// <summary>
    /// A label with an appearance; in the Default auto-size mode it fits its text, as DevExpress's does.
    /// </summary>
    public class LabelControl : Label
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            AutoSize = true;
        }

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
            }
        }
    }

    /// <summary>
    /// A panel; BorderStyle takes the DevExpress border styles.
    /// </summary>
    public class PanelControl : Panel, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        private readonly AppearanceObject appearance = new AppearanceObject();
        private BorderStyles borderStyle;

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }
    }

    /// <summary>
    /// A group box whose caption is its Text.
    /// </summary>
    public class GroupControl : GroupBox, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        private readonly AppearanceObject appearance = new AppearanceObject();

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }
    }

    /// <summary>
    /// A panel that scrolls its content.
    /// </summary>
    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
        }
    }

    /// <summary>
    /// The panel a popup container editor drops down.
    /// </summary>
    public class PopupContainerControl : Panel
    {
    }

    /// <summary>
    /// A list of check boxes.
    /// </summary>
    public partial class CheckedListBoxControl : CheckedListBox, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Raised after an item's check state changed.
        /// </summary>
        public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        public CheckedListBoxControl()
        {
            CheckOnClick = true;
        }

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            int index = ice.Index;
            CheckState state = ice.NewValue;
            if (ItemCheck == null)
                return;
            if (!IsHandleCreated)
                ItemCheck(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, state));
            else
                BeginInvoke(new MethodInvoker(delegate { ItemCheck(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, state)); }));
        }
    }

    /// <summary>
    /// Message boxes; shown by the Windows Forms MessageBox.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
