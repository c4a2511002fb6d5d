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
        /// A number outside the range is brought into it, as EditValue does.
        /// </summary>
        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Clamp(value); }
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
                for (int i = 0; i < Controls.Count; i++)
                    ((RadioButton)Controls[i]).Checked = (int)Controls[i].Tag == value;
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
                if (EditValueChanged != null)
                    EditValueChanged(this, EventArgs.Empty);
                properties.RaiseEditValueChanged(this);
            }
        }

        public object EditValue
        {
            get { return selectedIndex < 0 || selectedIndex >= properties.Items.Count ? null : properties.Items[selectedIndex].Value; }
            set
            {
                for (int i = 0; i < properties.Items.Count; i++)
                    if (Equals(properties.Items[i].Value, value))
                    {
                        SelectedIndex = i;
                        return;
                    }
                SelectedIndex = -1;
            }
        }

        private void BuildButtons()
        {
            Controls.Clear();
            for (int i = properties.Items.Count - 1; i >= 0; i--)
            {
                RadioButton button = new RadioButton();
                button.Text = properties.Items[i].Description;
                button.Tag = i;
                button.Dock = DockStyle.Top;
                button.Checked = i == selectedIndex;
                button.CheckedChanged += delegate(object sender, EventArgs e)
                {
                    RadioButton radio = (RadioButton)sender;
                    if (radio.Checked)
                        SelectedIndex = (int)radio.Tag;
                };
                Controls.Add(button);
            }
        }
    }
}
