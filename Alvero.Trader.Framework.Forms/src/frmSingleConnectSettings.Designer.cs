namespace Alvero.Trader.Framework.Forms
{
    partial class frmSingleConnectSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.Properties = new DevExpress.DXperience.Demos.XtraPropertyGrid();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnChangeSCPassw = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.clbProviders = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.cbLoginAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.cbRememberPassword = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.clbProviders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLoginAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRememberPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 16);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(78, 18);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Connections";
            // 
            // Properties
            // 
            this.Properties.Location = new System.Drawing.Point(228, 12);
            this.Properties.Name = "Properties";
            this.Properties.Size = new System.Drawing.Size(272, 295);
            this.Properties.TabIndex = 11;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(344, 316);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "Save";
            this.btnOK.ToolTip = "Save Provider Settings";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnChangeSCPassw
            // 
            this.btnChangeSCPassw.Location = new System.Drawing.Point(5, 85);
            this.btnChangeSCPassw.Name = "btnChangeSCPassw";
            this.btnChangeSCPassw.Size = new System.Drawing.Size(199, 23);
            this.btnChangeSCPassw.TabIndex = 13;
            this.btnChangeSCPassw.Text = "Change Single Login Password";
            this.btnChangeSCPassw.ToolTip = "To change or reset your Single Login Password";
            this.btnChangeSCPassw.Click += new System.EventHandler(this.btnChangeSCPassw_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(425, 316);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // clbProviders
            // 
            this.clbProviders.Location = new System.Drawing.Point(12, 41);
            this.clbProviders.Name = "clbProviders";
            this.clbProviders.Size = new System.Drawing.Size(210, 179);
            this.clbProviders.TabIndex = 15;
            this.clbProviders.SelectedIndexChanged += new System.EventHandler(this.clbProviders_SelectedIndexChanged);
            this.clbProviders.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbProviders_ItemCheck);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.cbLoginAtStartup);
            this.groupControl1.Controls.Add(this.cbRememberPassword);
            this.groupControl1.Controls.Add(this.btnChangeSCPassw);
            this.groupControl1.Location = new System.Drawing.Point(13, 226);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(209, 113);
            this.groupControl1.TabIndex = 16;
            this.groupControl1.Text = "Single Login Settings";
            // 
            // cbLoginAtStartup
            // 
            this.cbLoginAtStartup.Location = new System.Drawing.Point(6, 49);
            this.cbLoginAtStartup.Name = "cbLoginAtStartup";
            this.cbLoginAtStartup.Properties.Caption = "Login At Startup";
            this.cbLoginAtStartup.Size = new System.Drawing.Size(198, 18);
            this.cbLoginAtStartup.TabIndex = 15;
            this.cbLoginAtStartup.CheckStateChanged += new System.EventHandler(this.cbLoginAtStartup_CheckStateChanged);
            // 
            // cbRememberPassword
            // 
            this.cbRememberPassword.Location = new System.Drawing.Point(6, 24);
            this.cbRememberPassword.Name = "cbRememberPassword";
            this.cbRememberPassword.Properties.Caption = "Remember Password";
            this.cbRememberPassword.Size = new System.Drawing.Size(198, 18);
            this.cbRememberPassword.TabIndex = 14;
            this.cbRememberPassword.CheckStateChanged += new System.EventHandler(this.cbRememberPassword_CheckStateChanged);
            // 
            // frmSingleConnectSettings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(512, 346);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.clbProviders);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.Properties);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSingleConnectSettings";
            this.Text = "Connection Settings";
            ((System.ComponentModel.ISupportInitialize)(this.clbProviders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbLoginAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRememberPassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.DXperience.Demos.XtraPropertyGrid Properties;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnChangeSCPassw;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.CheckedListBoxControl clbProviders;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit cbLoginAtStartup;
        private DevExpress.XtraEditors.CheckEdit cbRememberPassword;
    }
}
