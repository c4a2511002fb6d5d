// Stands in for DevExpress.XtraEditors.Repository.RepositoryItem, RepositoryItemTextEdit,
// RepositoryItemButtonEdit, RepositoryItemComboBox, RepositoryItemImageComboBox,
// RepositoryItemLookUpEdit, RepositoryItemSpinEdit, RepositoryItemCalcEdit, RepositoryItemCheckEdit,
// RepositoryItemProgressBar, RepositoryItemRadioGroup, RepositoryItemPictureEdit,
// RepositoryItemImageEdit, RepositoryItemPopupContainerEdit, RepositoryItemDateEdit,
// RepositoryItemTimeEdit, RepositoryItemHyperLinkEdit and RepositoryItemCollection
// (DevExpress.XtraEditors): an editor's settings, held by the editor as Properties or shared by grid
// columns and bar items as their in-place editor.
namespace DevExpress.XtraEditors.Repository
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;

    /// <summary>
    /// The settings every editor has. Changed tells the editor that shows them to apply them.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        /// <summary>
        /// This is empty, so every setter between BeginInit and EndInit raises Changed at once; in
        /// DevExpress, BeginInit holds back change handling until EndInit.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly AppearanceObject appearanceFocused = new AppearanceObject();
        private readonly AppearanceObject appearanceDisabled = new AppearanceObject();
        private readonly AppearanceObject appearanceReadOnly = new AppearanceObject();
        private readonly FormatInfo displayFormat = new FormatInfo();
        private readonly DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel();
        private readonly FormatInfo editFormat = new FormatInfo();
        private bool readOnly;

        public event EventHandler EditValueChanged;
        public event EventHandler Click;
        public event EventHandler Enter;

        internal event EventHandler Changed;

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        public AppearanceObject AppearanceFocused
        {
            get { return appearanceFocused; }
        }

        public AppearanceObject AppearanceDisabled
        {
            get { return appearanceDisabled; }
        }

        public AppearanceObject AppearanceReadOnly
        {
            get { return appearanceReadOnly; }
        }

        public FormatInfo DisplayFormat
        {
            get { return displayFormat; }
        }

        public FormatInfo EditFormat
        {
            get { return editFormat; }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                OnChanged();
            }
        }

        /// <summary>
        /// AutoHeight and AllowFocused start false here because they are plain auto-properties; in
        /// DevExpress both default to true.
        /// </summary>
        public bool AutoHeight { get; set; }
        public string Name { get; set; }
        public string NullText { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public bool AllowFocused { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel
        {
            get { return lookAndFeel; }
        }

        internal void RaiseClick(object editor)
        {
            if (Click != null)
                Click(editor, EventArgs.Empty);
        }

        internal void RaiseEnter(object editor)
        {
            if (Enter != null)
                Enter(editor, EventArgs.Empty);
        }

        /// <summary>
        /// The value as this editor shows it: through DisplayFormat.
        /// </summary>
        internal virtual string GetDisplayText(object editValue)
        {
            if ((editValue == null || editValue == DBNull.Value) && NullText != null)
                return NullText;
            return displayFormat.GetDisplayText(editValue);
        }

        internal void RaiseEditValueChanged(object editor)
        {
            if (EditValueChanged != null)
                EditValueChanged(editor, EventArgs.Empty);
        }

        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly MaskProperties mask = new MaskProperties();
        private int maxLength;
        private char passwordChar;

        public MaskProperties Mask
        {
            get { return mask; }
        }

        public int MaxLength
        {
            get { return maxLength; }
            set
            {
                maxLength = value;
                OnChanged();
            }
        }

        public char PasswordChar
        {
            get { return passwordChar; }
            set
            {
                passwordChar = value;
                OnChanged();
            }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();

        public event ButtonPressedEventHandler ButtonClick;

        public RepositoryItemButtonEdit()
        {
            buttons.Changed += delegate { OnChanged(); };
        }

        public EditorButtonCollection Buttons
        {
            get { return buttons; }
        }

        public TextEditStyles TextEditStyle { get; set; }
        public BorderStyles ButtonsStyle { get; set; }

        internal void RaiseButtonClick(object editor, EditorButton button)
        {
            if (ButtonClick != null)
                ButtonClick(editor, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();

        public RepositoryItemComboBox()
        {
            items.Changed += delegate { OnChanged(); };
        }

        public ComboBoxItemCollection Items
        {
            get { return items; }
        }

        public bool Sorted { get; set; }

        /// <summary>
        /// Raised when an editor of these settings selects another item.
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// A combo box editor with these settings.
        /// </summary>
        public ComboBoxEdit CreateEditor()
        {
            ComboBoxEdit editor = new ComboBoxEdit();
            editor.Properties.Assign(this);
            return editor;
        }

        /// <summary>
        /// Copies the items and text style of another combo box's settings.
        /// </summary>
        internal void Assign(RepositoryItemComboBox source)
        {
            // This copies only Items, TextEditStyle and the SelectedIndexChanged handlers; the
            // DevExpress Assign copies every setting and event of the source item.
            Items.Clear();
            foreach (object item in source.Items)
                Items.Add(item);
            TextEditStyle = source.TextEditStyle;
            SelectedIndexChanged = source.SelectedIndexChanged;
            OnChanged();
        }

        internal void RaiseSelectedIndexChanged(object editor)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(editor, EventArgs.Empty);
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        private readonly ImageComboBoxItemCollection items = new ImageComboBoxItemCollection();

        public RepositoryItemImageComboBox()
        {
            items.Changed += delegate { OnChanged(); };
        }

        public ImageComboBoxItemCollection Items
        {
            get { return items; }
        }

        public object SmallImages { get; set; }

        internal override string GetDisplayText(object editValue)
        {
            foreach (ImageComboBoxItem item in items)
                if (Equals(item.Value, editValue))
                    return item.Description;
            return base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();
        private object dataSource;
        private string displayMember;
        private string valueMember;

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                OnChanged();
            }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set
            {
                displayMember = value;
                OnChanged();
            }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set
            {
                valueMember = value;
                OnChanged();
            }
        }

        public LookUpColumnInfoCollection Columns
        {
            get { return columns; }
        }

        public SearchMode SearchMode { get; set; }
        public int AutoSearchColumnIndex { get; set; }
        public int SortColumnIndex { get; set; }
        public int PopupWidth { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public HeaderClickMode HeaderClickMode { get; set; }
        public bool ImmediatePopup { get; set; }

        /// <summary>
        /// These settings themselves.
        /// </summary>
        public RepositoryItemLookUpEdit Properties
        {
            get { return this; }
        }

        /// <summary>
        /// Fits the drop-down's column widths; the drop-down here sizes itself.
        /// </summary>
        public void BestFit()
        {
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private decimal maxValue;
        private decimal increment = 1;
        private bool isFloatValue = true;

        public decimal MinValue
        {
            get { return minValue; }
            set
            {
                minValue = value;
                OnChanged();
            }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set
            {
                maxValue = value;
                OnChanged();
            }
        }

        public decimal Increment
        {
            get { return increment; }
            set
            {
                increment = value;
                OnChanged();
            }
        }

        public bool IsFloatValue
        {
            get { return isFloatValue; }
            set
            {
                isFloatValue = value;
                OnChanged();
            }
        }
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption;

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                OnChanged();
            }
        }

        public CheckStyles CheckStyle { get; set; }
        public StyleIndeterminate NullStyle { get; set; }
        public object ValueGrayed { get; set; }
        public int RadioGroupIndex { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int maximum = 100;

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                OnChanged();
            }
        }

        public int Step { get; set; }
        public bool ShowTitle { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroupItemCollection items = new RadioGroupItemCollection();

        public RepositoryItemRadioGroup()
        {
            items.Changed += delegate { OnChanged(); };
        }

        public RadioGroupItemCollection Items
        {
            get { return items; }
        }

        public int Columns { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
    }

    public class RepositoryItemImageEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// Raised before the popup opens; a handler may cancel it.
        /// </summary>
        public event CancelEventHandler QueryPopUp;

        /// <summary>
        /// Raised when the popup closes; the handler sets the value the editor takes.
        /// </summary>
        public event QueryResultValueEventHandler QueryResultValue;

        public PopupContainerControl PopupControl { get; set; }
        public bool UsePopupControlMinSize { get; set; }
        public bool PopupSizeable { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool CloseOnOuterMouseClick { get; set; }

        internal bool RaiseQueryPopUp(object sender)
        {
            CancelEventArgs e = new CancelEventArgs();
            if (QueryPopUp != null)
                QueryPopUp(sender, e);
            return !e.Cancel;
        }

        internal object RaiseQueryResultValue(object sender, object value)
        {
            QueryResultValueEventArgs e = new QueryResultValueEventArgs { Value = value };
            if (QueryResultValue != null)
                QueryResultValue(sender, e);
            return e.Value;
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public string Caption { get; set; }
    }

    /// <summary>
    /// The repository items a grid or bar manager holds.
    /// </summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
                Add(item);
        }
    }
}
