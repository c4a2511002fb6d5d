namespace Alvero.Trader.Framework.Forms
{
    partial class frmSingleConnect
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
            this.btnSettings = new DevExpress.XtraEditors.SimpleButton();
            this.tbPassword = new DevExpress.XtraEditors.TextEdit();
            this.btnLogin = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cbRememberPassword = new DevExpress.XtraEditors.CheckEdit();
            this.cbLoginAtStartup = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRememberPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLoginAtStartup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(250, 139);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(83, 23);
            this.btnSettings.TabIndex = 4;
            this.btnSettings.Text = "Settings";
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(169, 104);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Properties.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(164, 20);
            this.tbPassword.TabIndex = 1;
            this.tbPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbPassword_KeyUp);
            // 
            // btnLogin
            // 
            this.btnLogin.Location = new System.Drawing.Point(84, 139);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(79, 23);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "Login";
            this.btnLogin.ToolTip = "Connects All Providers That were setup with a Username and Password";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::Alvero.Trader.Framework.Forms.Properties.Resources.Login;
            this.pictureEdit1.Location = new System.Drawing.Point(1, 2);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(393, 78);
            this.pictureEdit1.TabIndex = 9;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(54, 107);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(109, 13);
            this.labelControl1.TabIndex = 10;
            this.labelControl1.Text = "Single Login Password:";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(169, 139);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbRememberPassword
            // 
            this.cbRememberPassword.Location = new System.Drawing.Point(82, 178);
            this.cbRememberPassword.Name = "cbRememberPassword";
            this.cbRememberPassword.Properties.Caption = "Remember Password";
            this.cbRememberPassword.Size = new System.Drawing.Size(251, 18);
            this.cbRememberPassword.TabIndex = 12;
            this.cbRememberPassword.CheckStateChanged += new System.EventHandler(this.cbRememberPassword_CheckStateChanged);
            // 
            // cbLoginAtStartup
            // 
            this.cbLoginAtStartup.Location = new System.Drawing.Point(82, 203);
            this.cbLoginAtStartup.Name = "cbLoginAtStartup";
            this.cbLoginAtStartup.Properties.Caption = "Login At Startup";
            this.cbLoginAtStartup.Size = new System.Drawing.Size(133, 18);
            this.cbLoginAtStartup.TabIndex = 13;
            this.cbLoginAtStartup.CheckStateChanged += new System.EventHandler(this.cbLoginAtStartup_CheckStateChanged);
            // 
            // frmSingleConnect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 244);
            this.Controls.Add(this.cbLoginAtStartup);
            this.Controls.Add(this.cbRememberPassword);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.btnSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSingleConnect";
            this.Text = "Connect All Markets";
            ((System.ComponentModel.ISupportInitialize)(this.tbPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRememberPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLoginAtStartup.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton btnSettings;
        private DevExpress.XtraEditors.TextEdit tbPassword;
        private DevExpress.XtraEditors.SimpleButton btnLogin;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.CheckEdit cbRememberPassword;
        private DevExpress.XtraEditors.CheckEdit cbLoginAtStartup;
    }
}
