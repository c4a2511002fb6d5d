/*
 * Builds its dialog in code. There is one text box per formula parameter, then pane, dash-style,
 * colour and width editors, and AddRow stacks each one. On OK the formula text is rebuilt from the
 * boxes and sent with the pane index, style name, colour and width. A pane index equal to
 * paneNames.Count means the trailing "New Pane" entry, which is selected by default.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Easychart.Finance;

namespace Alvero.Trader.UserControls.EasyChart
{
    /// <summary>
    /// Edits an indicator's parameters and picks its pane (an existing one or a new one after
    /// them); OK raises OnIndicatorSet with the formula text, e.g. "MACD(26,12,9)".
    /// </summary>
    public class frmParams : XtraForm
    {
        private FormulaBase formula;
        private ArrayList paneNames;
        private TextBox[] paramBoxes;
        private ComboBox cbPane = new ComboBox();
        private ComboBox cbLineStyle = new ComboBox();
        private Button btnColor = new Button();
        private NumericUpDown nudWidth = new NumericUpDown();

        public event IndicatorFormEventDelegate OnIndicatorSet;

        public frmParams(FormulaBase formula, ArrayList paneNames)
        {
            this.formula = formula;
            this.paneNames = paneNames;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            string name = formula == null ? "" : formula.DisplayName;
            int y = 8;
            this.Text = "Indicator " + name;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = this.MaximizeBox = false;

            paramBoxes = new TextBox[formula == null ? 0 : formula.Params.Count];
            for (int i = 0; i < paramBoxes.Length; i++)
            {
                paramBoxes[i] = new TextBox();
                paramBoxes[i].Name = "param" + formula.Params[i];
                paramBoxes[i].Text = formula.GetParam(formula.Params[i]).ToString(CultureInfo.InvariantCulture);
                AddRow(formula.Params[i], paramBoxes[i], ref y);
            }

            cbPane.Name = "cbPane";
            cbPane.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (object pane in paneNames) cbPane.Items.Add(pane);
            cbPane.Items.Add("New Pane");
            cbPane.SelectedIndex = cbPane.Items.Count - 1;
            AddRow("Pane", cbPane, ref y);

            cbLineStyle.Name = "cbLineStyle";
            cbLineStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            cbLineStyle.Items.AddRange(Enum.GetNames(typeof(DashStyle)));
            cbLineStyle.SelectedItem = DashStyle.Solid.ToString();
            AddRow("Line style", cbLineStyle, ref y);

            btnColor.Name = "btnColor";
            btnColor.BackColor = Color.Blue;
            btnColor.Click += new EventHandler(btnColor_Click);
            AddRow("Line colour", btnColor, ref y);

            nudWidth.Name = "nudWidth";
            nudWidth.Minimum = 1;
            nudWidth.Value = 1;
            AddRow("Line width", nudWidth, ref y);

            Button btnOK = new Button();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.Location = new Point(110, y + 4);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(195, y + 4);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ClientSize = new Size(285, y + 36);
        }

        /// <summary>
        /// Puts the caption at x=8 and the editor at x=110 with a width of 165, then moves y down
        /// by 28. For example, four parameters plus the four fixed rows leave y at 8 + 8×28 = 232.
        /// The buttons then sit at y=236 and the client height is 268.
        /// </summary>
        private void AddRow(string caption, Control editor, ref int y)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Location = new Point(8, y + 3);
            editor.Location = new Point(110, y);
            editor.Width = 165;
            this.Controls.Add(label);
            this.Controls.Add(editor);
            y += 28;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = btnColor.BackColor;
            if (cd.ShowDialog(this) == DialogResult.OK) btnColor.BackColor = cd.Color;
        }

        /// <summary>The formula with its parameters, e.g. "MACD(26,12,9)"; without parameters the name alone.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string text = formula == null ? "" : formula.DisplayName;
            if (paramBoxes.Length > 0)
            {
                string[] values = new string[paramBoxes.Length];
                for (int i = 0; i < values.Length; i++)
                    values[i] = double.Parse(paramBoxes[i].Text, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                text += "(" + string.Join(",", values) + ")";
            }
            // With a null formula the text is "" and no event is raised, but DialogResult is still
            // set to OK.
            if (OnIndicatorSet != null && text != "")
                OnIndicatorSet(text, cbPane.SelectedIndex, (string)cbLineStyle.SelectedItem, btnColor.BackColor, (int)nudWidth.Value);
            this.DialogResult = DialogResult.OK;
        }
    }
}
