using DevExpress.XtraEditors;
using Easychart.Finance;

namespace Alvero.Trader.Framework.Forms
{
    partial class customEdit
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcDF = new DevExpress.XtraEditors.GroupControl();
            this.btnChange = new DevExpress.XtraEditors.SimpleButton();
            this.txtDefault = new DevExpress.XtraEditors.TextEdit();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.btnNewArea = new DevExpress.XtraEditors.SimpleButton();
            this.lbDescription = new DevExpress.XtraEditors.LabelControl();
            this.lbDefault = new DevExpress.XtraEditors.ListBoxControl();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.lbFormulas = new DevExpress.XtraEditors.ListBoxControl();
            this.gcFC = new DevExpress.XtraEditors.GroupControl();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveFC = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddFC = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearFC = new DevExpress.XtraEditors.SimpleButton();
            this.lbCycles = new DevExpress.XtraEditors.ListBoxControl();
            this.ceCycle = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.seCycle = new DevExpress.XtraEditors.SpinEdit();
            this.gcFF = new DevExpress.XtraEditors.GroupControl();
            this.btnFF_down = new DevExpress.XtraEditors.SimpleButton();
            this.btnFF_up = new DevExpress.XtraEditors.SimpleButton();
            this.lbFavourite = new DevExpress.XtraEditors.ListBoxControl();
            this.btnClearFF = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveFF = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddFF = new DevExpress.XtraEditors.SimpleButton();
            this.lbDesc2 = new DevExpress.XtraEditors.LabelControl();
            this.lbFF = new DevExpress.XtraEditors.ListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.gcDF)).BeginInit();
            this.gcDF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbFormulas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcFC)).BeginInit();
            this.gcFC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbCycles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCycle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCycle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcFF)).BeginInit();
            this.gcFF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbFavourite)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbFF)).BeginInit();
            this.SuspendLayout();
            // 
            // gcDF
            // 
            this.gcDF.Controls.Add(this.btnChange);
            this.gcDF.Controls.Add(this.txtDefault);
            this.gcDF.Controls.Add(this.btnClear);
            this.gcDF.Controls.Add(this.btnNewArea);
            this.gcDF.Controls.Add(this.lbDescription);
            this.gcDF.Controls.Add(this.lbDefault);
            this.gcDF.Controls.Add(this.btnRemove);
            this.gcDF.Controls.Add(this.btnAdd);
            this.gcDF.Controls.Add(this.lbFormulas);
            this.gcDF.Location = new System.Drawing.Point(3, 3);
            this.gcDF.MinimumSize = new System.Drawing.Size(384, 189);
            this.gcDF.Name = "gcDF";
            this.gcDF.Size = new System.Drawing.Size(384, 189);
            this.gcDF.TabIndex = 1;
            this.gcDF.Text = "Default Formulas";
            // 
            // btnChange
            // 
            this.btnChange.Location = new System.Drawing.Point(335, 139);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new System.Drawing.Size(44, 23);
            this.btnChange.TabIndex = 10;
            this.btnChange.Text = "Updt";
            this.btnChange.ToolTip = "Update default Formula value";
            this.btnChange.Click += new System.EventHandler(this.btnChange_Click);
            // 
            // txtDefault
            // 
            this.txtDefault.Location = new System.Drawing.Point(229, 141);
            this.txtDefault.Name = "txtDefault";
            this.txtDefault.Size = new System.Drawing.Size(100, 20);
            this.txtDefault.TabIndex = 9;
            // 
            // btnClear
            // 
            this.btnClear.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.cross;
            this.btnClear.Location = new System.Drawing.Point(171, 139);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(42, 23);
            this.btnClear.TabIndex = 8;
            this.btnClear.ToolTip = "Clear formula list";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnNewArea
            // 
            this.btnNewArea.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.chart_line_go;
            this.btnNewArea.Location = new System.Drawing.Point(171, 23);
            this.btnNewArea.Name = "btnNewArea";
            this.btnNewArea.Size = new System.Drawing.Size(42, 23);
            this.btnNewArea.TabIndex = 7;
            this.btnNewArea.ToolTip = "Add formula to New formula Area";
            this.btnNewArea.Click += new System.EventHandler(this.btnNewArea_Click);
            // 
            // lbDescription
            // 
            this.lbDescription.Location = new System.Drawing.Point(6, 168);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new System.Drawing.Size(53, 13);
            this.lbDescription.TabIndex = 6;
            this.lbDescription.Text = "Description";
            // 
            // lbDefault
            // 
            this.lbDefault.Location = new System.Drawing.Point(229, 24);
            this.lbDefault.Name = "lbDefault";
            this.lbDefault.Size = new System.Drawing.Size(150, 112);
            this.lbDefault.TabIndex = 4;
            this.lbDefault.SelectedIndexChanged += new System.EventHandler(this.lbDefault_SelectedIndexChanged);
            // 
            // btnRemove
            // 
            this.btnRemove.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.chart_line_remove;
            this.btnRemove.Location = new System.Drawing.Point(171, 81);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(42, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.ToolTip = "Remove selected formula from list";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.chart_line_add;
            this.btnAdd.Location = new System.Drawing.Point(171, 52);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(42, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.ToolTip = "Add formula to Selected Formula Area";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lbFormulas
            // 
            this.lbFormulas.Location = new System.Drawing.Point(5, 23);
            this.lbFormulas.Name = "lbFormulas";
            this.lbFormulas.Size = new System.Drawing.Size(150, 139);
            this.lbFormulas.TabIndex = 0;
            this.lbFormulas.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            // 
            // gcFC
            // 
            this.gcFC.Controls.Add(this.btnDown);
            this.gcFC.Controls.Add(this.btnUp);
            this.gcFC.Controls.Add(this.btnRemoveFC);
            this.gcFC.Controls.Add(this.btnAddFC);
            this.gcFC.Controls.Add(this.btnClearFC);
            this.gcFC.Controls.Add(this.lbCycles);
            this.gcFC.Controls.Add(this.ceCycle);
            this.gcFC.Controls.Add(this.labelControl2);
            this.gcFC.Controls.Add(this.labelControl1);
            this.gcFC.Controls.Add(this.seCycle);
            this.gcFC.Location = new System.Drawing.Point(3, 397);
            this.gcFC.MaximumSize = new System.Drawing.Size(366, 149);
            this.gcFC.MinimumSize = new System.Drawing.Size(366, 149);
            this.gcFC.Name = "gcFC";
            this.gcFC.Size = new System.Drawing.Size(366, 149);
            this.gcFC.TabIndex = 2;
            this.gcFC.Text = "Favourite Cycles";
            // 
            // btnDown
            // 
            this.btnDown.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.bullet_arrow_down;
            this.btnDown.Location = new System.Drawing.Point(318, 85);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(42, 23);
            this.btnDown.TabIndex = 21;
            this.btnDown.ToolTip = "Move Down";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.bullet_arrow_up;
            this.btnUp.Location = new System.Drawing.Point(318, 56);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(42, 23);
            this.btnUp.TabIndex = 20;
            this.btnUp.ToolTip = "Move Up";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnRemoveFC
            // 
            this.btnRemoveFC.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.clock_remove;
            this.btnRemoveFC.Location = new System.Drawing.Point(112, 56);
            this.btnRemoveFC.Name = "btnRemoveFC";
            this.btnRemoveFC.Size = new System.Drawing.Size(42, 23);
            this.btnRemoveFC.TabIndex = 19;
            this.btnRemoveFC.ToolTip = "Remove cycle from favourites";
            this.btnRemoveFC.Click += new System.EventHandler(this.btnRemoveFC_Click);
            // 
            // btnAddFC
            // 
            this.btnAddFC.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.clock_go;
            this.btnAddFC.Location = new System.Drawing.Point(112, 27);
            this.btnAddFC.Name = "btnAddFC";
            this.btnAddFC.Size = new System.Drawing.Size(42, 23);
            this.btnAddFC.TabIndex = 18;
            this.btnAddFC.ToolTip = "Add cycle to favourites";
            this.btnAddFC.Click += new System.EventHandler(this.btnAddFC_Click);
            // 
            // btnClearFC
            // 
            this.btnClearFC.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.cross;
            this.btnClearFC.Location = new System.Drawing.Point(112, 116);
            this.btnClearFC.Name = "btnClearFC";
            this.btnClearFC.Size = new System.Drawing.Size(42, 23);
            this.btnClearFC.TabIndex = 17;
            this.btnClearFC.ToolTip = "Clear favourite cycles";
            this.btnClearFC.Click += new System.EventHandler(this.btnClearFC_Click);
            // 
            // lbCycles
            // 
            this.lbCycles.Location = new System.Drawing.Point(162, 27);
            this.lbCycles.Name = "lbCycles";
            this.lbCycles.Size = new System.Drawing.Size(150, 112);
            this.lbCycles.TabIndex = 16;
            // 
            // ceCycle
            // 
            this.ceCycle.Location = new System.Drawing.Point(5, 42);
            this.ceCycle.Name = "ceCycle";
            this.ceCycle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceCycle.Size = new System.Drawing.Size(101, 20);
            this.ceCycle.TabIndex = 15;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(6, 70);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(38, 13);
            this.labelControl2.TabIndex = 14;
            this.labelControl2.Text = "Interval";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 23);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(26, 13);
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "Cycle";
            // 
            // seCycle
            // 
            this.seCycle.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seCycle.Location = new System.Drawing.Point(6, 89);
            this.seCycle.Name = "seCycle";
            this.seCycle.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seCycle.Properties.DisplayFormat.FormatString = "####";
            this.seCycle.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seCycle.Properties.IsFloatValue = false;
            this.seCycle.Properties.Mask.EditMask = "N00";
            this.seCycle.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seCycle.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seCycle.Size = new System.Drawing.Size(100, 20);
            this.seCycle.TabIndex = 0;
            // 
            // gcFF
            // 
            this.gcFF.Controls.Add(this.btnFF_down);
            this.gcFF.Controls.Add(this.btnFF_up);
            this.gcFF.Controls.Add(this.lbFavourite);
            this.gcFF.Controls.Add(this.btnClearFF);
            this.gcFF.Controls.Add(this.btnRemoveFF);
            this.gcFF.Controls.Add(this.btnAddFF);
            this.gcFF.Controls.Add(this.lbDesc2);
            this.gcFF.Controls.Add(this.lbFF);
            this.gcFF.Location = new System.Drawing.Point(3, 198);
            this.gcFF.MinimumSize = new System.Drawing.Size(384, 193);
            this.gcFF.Name = "gcFF";
            this.gcFF.Size = new System.Drawing.Size(384, 193);
            this.gcFF.TabIndex = 3;
            this.gcFF.Text = "Favourite Formulas";
            // 
            // btnFF_down
            // 
            this.btnFF_down.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.bullet_arrow_down;
            this.btnFF_down.Location = new System.Drawing.Point(171, 112);
            this.btnFF_down.Name = "btnFF_down";
            this.btnFF_down.Size = new System.Drawing.Size(42, 23);
            this.btnFF_down.TabIndex = 22;
            this.btnFF_down.ToolTip = "Move Down";
            this.btnFF_down.Click += new System.EventHandler(this.btnFF_down_Click);
            // 
            // btnFF_up
            // 
            this.btnFF_up.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.bullet_arrow_up;
            this.btnFF_up.Location = new System.Drawing.Point(171, 83);
            this.btnFF_up.Name = "btnFF_up";
            this.btnFF_up.Size = new System.Drawing.Size(42, 23);
            this.btnFF_up.TabIndex = 21;
            this.btnFF_up.ToolTip = "Move Up";
            this.btnFF_up.Click += new System.EventHandler(this.btnFF_up_Click);
            // 
            // lbFavourite
            // 
            this.lbFavourite.Location = new System.Drawing.Point(229, 25);
            this.lbFavourite.Name = "lbFavourite";
            this.lbFavourite.Size = new System.Drawing.Size(150, 139);
            this.lbFavourite.TabIndex = 12;
            // 
            // btnClearFF
            // 
            this.btnClearFF.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.cross;
            this.btnClearFF.Location = new System.Drawing.Point(171, 141);
            this.btnClearFF.Name = "btnClearFF";
            this.btnClearFF.Size = new System.Drawing.Size(42, 23);
            this.btnClearFF.TabIndex = 11;
            this.btnClearFF.ToolTip = "Clear favourite formulas";
            this.btnClearFF.Click += new System.EventHandler(this.btnClearFF_Click);
            // 
            // btnRemoveFF
            // 
            this.btnRemoveFF.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.chart_line_remove;
            this.btnRemoveFF.Location = new System.Drawing.Point(171, 54);
            this.btnRemoveFF.Name = "btnRemoveFF";
            this.btnRemoveFF.Size = new System.Drawing.Size(42, 23);
            this.btnRemoveFF.TabIndex = 10;
            this.btnRemoveFF.ToolTip = "Remove formula from favourites";
            this.btnRemoveFF.Click += new System.EventHandler(this.btnRemoveFF_Click);
            // 
            // btnAddFF
            // 
            this.btnAddFF.Image = global::Alvero.Trader.Framework.Forms.Properties.Resources.chart_line_go;
            this.btnAddFF.Location = new System.Drawing.Point(171, 25);
            this.btnAddFF.Name = "btnAddFF";
            this.btnAddFF.Size = new System.Drawing.Size(42, 23);
            this.btnAddFF.TabIndex = 9;
            this.btnAddFF.ToolTip = "Add formula to favourites";
            this.btnAddFF.Click += new System.EventHandler(this.btnAddFF_Click);
            // 
            // lbDesc2
            // 
            this.lbDesc2.Location = new System.Drawing.Point(6, 170);
            this.lbDesc2.Name = "lbDesc2";
            this.lbDesc2.Size = new System.Drawing.Size(53, 13);
            this.lbDesc2.TabIndex = 7;
            this.lbDesc2.Text = "Description";
            // 
            // lbFF
            // 
            this.lbFF.Location = new System.Drawing.Point(6, 25);
            this.lbFF.Name = "lbFF";
            this.lbFF.Size = new System.Drawing.Size(150, 139);
            this.lbFF.TabIndex = 1;
            this.lbFF.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            // 
            // customEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gcFF);
            this.Controls.Add(this.gcFC);
            this.Controls.Add(this.gcDF);
            this.Name = "customEdit";
            this.Size = new System.Drawing.Size(397, 555);
            ((System.ComponentModel.ISupportInitialize)(this.gcDF)).EndInit();
            this.gcDF.ResumeLayout(false);
            this.gcDF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbFormulas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcFC)).EndInit();
            this.gcFC.ResumeLayout(false);
            this.gcFC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbCycles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceCycle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCycle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcFF)).EndInit();
            this.gcFF.ResumeLayout(false);
            this.gcFF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lbFavourite)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbFF)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GroupControl gcDF;
        private GroupControl gcFC;
        private GroupControl gcFF;
        private ListBoxControl lbDefault;
        private SimpleButton btnRemove;
        private SimpleButton btnAdd;
        private ListBoxControl lbFormulas;
        private LabelControl lbDescription;
        private SimpleButton btnClear;
        private SimpleButton btnNewArea;
        private ListBoxControl lbFF;
        private ListBoxControl lbFavourite;
        private SimpleButton btnClearFF;
        private SimpleButton btnRemoveFF;
        private SimpleButton btnAddFF;
        private LabelControl lbDesc2;
        private LabelControl labelControl1;
        private SpinEdit seCycle;
        private LabelControl labelControl2;
        private ListBoxControl lbCycles;
        private ComboBoxEdit ceCycle;
        private SimpleButton btnRemoveFC;
        private SimpleButton btnAddFC;
        private SimpleButton btnClearFC;
        private SimpleButton btnDown;
        private SimpleButton btnUp;
        private SimpleButton btnFF_down;
        private SimpleButton btnFF_up;
        private TextEdit txtDefault;
        private SimpleButton btnChange;
    }
}
