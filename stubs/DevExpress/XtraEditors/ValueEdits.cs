// Stands in for DevExpress.XtraEditors.CheckEdit, SpinEdit, CalcEdit, DateEdit, TimeEdit,
// ProgressBarControl, PictureEdit and RadioGroup (DevExpress.XtraEditors): value editors built on
// CheckBox, NumericUpDown, DateTimePicker, ProgressBar, PictureBox and a panel of RadioButtons;
// each keeps its value in EditValue and raises EditValueChanged.
namespace DevExpress.XtraEditors
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// A check box; EditValue is Checked, Properties.Caption its text.
    /// </summary>
    public class CheckEdit : CheckBox
    {
        private readonly RepositoryItemCheckEdit properties = new RepositoryItemCheckEdit();

        public event EventHandler EditValueChanged;

        public CheckEdit()
        {
            properties.Changed += delegate
            {
                if (properties.Caption != null)
                    Text = properties.Caption;
                AutoCheck = !properties.ReadOnly;
            };
        }

        public RepositoryItemCheckEdit Properties
        {
            get { return properties; }
        }

        public object StyleController { get; set; }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool && (bool)value; }
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            if (EditValueChanged != null)
                EditValueChanged(this, e);
            properties.RaiseEditValueChanged(this);
        }
    }

    /// <summary>
    /// A numeric editor; EditValue and Value are the number, within Properties.MinValue/MaxValue.
    /// </summary>
    public class SpinEdit : NumericUpDown
    {
        private readonly RepositoryItemSpinEdit properties;

        public event EventHandler EditValueChanged;

        public SpinEdit()
        {
            properties = CreateProperties();
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            properties.Changed += delegate { ApplyProperties(); };
        }

        public RepositoryItemSpinEdit Properties
        {
            get { return properties; }
        }

        public object EditValue
        {
            get { return Value; }
            set { Value = value == null || value == DBNull.Value ? 0 : Clamp(Convert.ToDecimal(value)); }
        }

        /// <summary>
        /// A number outside the range is brought into it, as EditValue does. Read while the user is
        /// typing, it is the number typed so far, as a button clicked next reads it.
        /// </summary>
        public new decimal Value
        {
            get
            {
                if (UserEdit)
                    ValidateEditText();
                return base.Value;
            }
            set { base.Value = Clamp(value); }
        }

        /// <summary>
        /// A key typed makes the text the user's edit (Mono's NumericUpDown misses the first key
        /// after the value is set to the number already shown).
        /// </summary>
        protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e)
        {
            base.OnTextBoxKeyPress(source, e);
            if (!e.Handled)
                UserEdit = true;
        }

        protected virtual RepositoryItemSpinEdit CreateProperties()
        {
            return new RepositoryItemSpinEdit();
        }

        /// <summary>
        /// Selects the whole number text.
        /// </summary>
        public void SelectAll()
        {
            Select(0, Text.Length);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            properties.RaiseEnter(this);
        }

        private decimal Clamp(decimal value)
        {
            return Math.Max(Minimum, Math.Min(Maximum, value));
        }

        private void ApplyProperties()
        {
            if (properties.MinValue != 0 || properties.MaxValue != 0)
            {
                Minimum = Math.Min(properties.MinValue, properties.MaxValue);
                Maximum = Math.Max(properties.MinValue, properties.MaxValue);
            }
            Increment = properties.Increment;
            ReadOnly = properties.ReadOnly;
            DecimalPlaces = properties.IsFloatValue ? DecimalsOf(properties.DisplayFormat.FormatString) : 0;
        }

        private static int DecimalsOf(string format)
        {
            int places;
            if (!string.IsNullOrEmpty(format) && format.Length > 1 && "FfNn".IndexOf(format[0]) >= 0
                && int.TryParse(format.Substring(1), out places))
                return places;
            return 2;
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (EditValueChanged != null)
                EditValueChanged(this, e);
            properties.RaiseEditValueChanged(this);
        }
    }

    /// <summary>
    /// A calculator editor; here a numeric editor.
    /// </summary>
    public class CalcEdit : SpinEdit
    {
    }

    /// <summary>
    /// A date editor; EditValue and DateTime are the chosen date.
    /// </summary>
    public class DateEdit : DateTimePicker
    {
        private readonly RepositoryItemDateEdit properties = new RepositoryItemDateEdit();

        public event EventHandler EditValueChanged;

        public RepositoryItemDateEdit Properties
        {
            get { return properties; }
        }

        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value; }
        }

        public object EditValue
        {
            get { return Value; }
            set
            {
                if (value is DateTime)
                    Value = (DateTime)value;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (EditValueChanged != null)
                EditValueChanged(this, e);
            properties.RaiseEditValueChanged(this);
        }
    }

    /// <summary>
    /// A time editor: a date editor showing the time with up-down buttons; Time is its value.
    /// </summary>
    public class TimeEdit : DateTimePicker
    {
        private readonly RepositoryItemTimeEdit properties = new RepositoryItemTimeEdit();

        public event EventHandler EditValueChanged;

        public TimeEdit()
        {
            Format = DateTimePickerFormat.Time;
            ShowUpDown = true;
            properties.Changed += delegate { ApplyFormat(); };
        }

        public RepositoryItemTimeEdit Properties
        {
            get { return properties; }
        }

        public DateTime Time
        {
            get { return Value; }
            set { Value = value; }
        }

        public object EditValue
        {
            get { return Value; }
            set
            {
                if (value is DateTime)
                    Value = (DateTime)value;
            }
        }

        internal void ApplyFormat()
        {
            string format = properties.DisplayFormat.FormatString;
            if (!string.IsNullOrEmpty(format))
            {
                Format = DateTimePickerFormat.Custom;
                CustomFormat = format;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (EditValueChanged != null)
                EditValueChanged(this, e);
            properties.RaiseEditValueChanged(this);
        }
    }

    /// <summary>
    /// A progress bar; Position (and EditValue) is its value.
    /// </summary>
    public class ProgressBarControl : ProgressBar
    {
        private readonly RepositoryItemProgressBar properties = new RepositoryItemProgressBar();

        public event EventHandler EditValueChanged;

        public ProgressBarControl()
        {
            properties.Changed += delegate { Maximum = properties.Maximum; };
        }

        public RepositoryItemProgressBar Properties
        {
            get { return properties; }
        }

        public int Position
        {
            get { return Value; }
            set
            {
                int position = Math.Max(Minimum, Math.Min(Maximum, value));
                if (position == Value)
                    return;
                Value = position;
                if (EditValueChanged != null)
                    EditValueChanged(this, EventArgs.Empty);
            }
        }

        public object EditValue
        {
            get { return Position; }
            set { Position = Convert.ToInt32(value); }
        }
    }

    /// <summary>
    /// A picture box; EditValue is its image.
    /// </summary>
    public class PictureEdit : PictureBox, System.ComponentModel.ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        private readonly RepositoryItemPictureEdit properties = new RepositoryItemPictureEdit();

        public event EventHandler EditValueChanged;

        public RepositoryItemPictureEdit Properties
        {
            get { return properties; }
        }

        public object EditValue
        {
            get { return Image; }
            set
            {
                Image = value as Image;
                if (EditValueChanged != null)
                    EditValueChanged(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// A group of radio buttons, one per Properties.Items entry; SelectedIndex and EditValue
    /// (the item's value) tell the choice.
    /// </summary>
    public class RadioGroup : Panel
    {
        private readonly RepositoryItemRadioGroup properties = new RepositoryItemRadioGroup();
        private int selectedIndex = -1;
        private object editValue;

        public event EventHandler EditValueChanged;
        public event EventHandler SelectedIndexChanged;

        public RadioGroup()
        {
            properties.Changed += delegate { BuildButtons(); };
        }

        public RepositoryItemRadioGroup Properties
        {
            get { return properties; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value == selectedIndex)
                    return;
                selectedIndex = value;
                editValue = value < 0 || value >= properties.Items.Count ? null : properties.Items[value].Value;
                for (int i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = (int)Controls[i].Tag == value;
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
                if (EditValueChanged != null)
                    EditValueChanged(this, EventArgs.Empty);
                properties.RaiseEditValueChanged(this);
            }
        }

        /// <summary>
        /// The chosen item's value; a value set before its item is added selects that item once it is.
        /// </summary>
        public object EditValue
        {
            get { return editValue; }
            set
            {
                SelectedIndex = IndexOf(value);
                editValue = value;
            }
        }

        private int IndexOf(object value)
        {
            for (int i = 0; i < properties.Items.Count; i++)
                if (Equals(properties.Items[i].Value, value))
                    return i;
            return -1;
        }

        /// <summary>
        /// Lays the items out in Properties.Columns columns, or all side by side when it is 0, each
        /// in an equal share of the group.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int columns = properties.Columns > 0 ? properties.Columns : Math.Max(1, Controls.Count);
            int rows = Math.Max(1, (Controls.Count + columns - 1) / columns);
            Size cell = new Size(ClientSize.Width / columns, ClientSize.Height / rows);
            foreach (Control button in Controls)
            {
                int index = (int)button.Tag;
                button.SetBounds(index % columns * cell.Width, index / columns * cell.Height, cell.Width, cell.Height);
            }
        }

        private void BuildButtons()
        {
            Controls.Clear();
            for (int i = 0; i < properties.Items.Count; i++)
            {
                RadioButton button = new RadioButton();
                button.Text = properties.Items[i].Description;
                button.Tag = i;
                button.Checked = i == selectedIndex;
                button.CheckedChanged += delegate(object sender, EventArgs e)
                {
                    RadioButton radio = (RadioButton)sender;
                    if (radio.Checked)
                        SelectedIndex = (int)radio.Tag;
                };
                Controls.Add(button);
            }
            SelectedIndex = IndexOf(editValue);
        }
    }
}
