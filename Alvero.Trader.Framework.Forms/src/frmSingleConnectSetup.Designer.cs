namespace Alvero.Trader.Framework.Forms
{
    partial class frmSingleConnectSetup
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
            this.lbTitle = new DevExpress.XtraEditors.LabelControl();
            this.tbUsername = new DevExpress.XtraEditors.TextEdit();
            this.tbPassword = new DevExpress.XtraEditors.TextEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnSkip = new DevExpress.XtraEditors.SimpleButton();
            this.gbLoginDetails = new DevExpress.XtraEditors.GroupControl();
            this.cbLoginAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.cbRememberPassword = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gbDesctioption = new DevExpress.XtraEditors.GroupControl();
            this.lbDesc = new DevExpress.XtraEditors.LabelControl();
            this.cbUseThisProvider = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tbUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLoginDetails)).BeginInit();
            this.gbLoginDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLoginAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRememberPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDesctioption)).BeginInit();
            this.gbDesctioption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseThisProvider.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Appearance.Options.UseFont = true;
            this.lbTitle.Location = new System.Drawing.Point(12, 4);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(130, 18);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Connection Setup";
            // 
            // tbUsername
            // 
            this.tbUsername.Location = new System.Drawing.Point(7, 51);
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Size = new System.Drawing.Size(100, 20);
            this.tbUsername.TabIndex = 1;
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(7, 96);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Properties.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(100, 20);
            this.tbPassword.TabIndex = 2;
            this.tbPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbPassword_KeyUp);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(280, 189);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(199, 189);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "Next";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSkip
            // 
            this.btnSkip.Location = new System.Drawing.Point(118, 189);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(75, 23);
            this.btnSkip.TabIndex = 5;
            this.btnSkip.Text = "Skip";
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // gbLoginDetails
            // 
            this.gbLoginDetails.Controls.Add(this.cbLoginAtStartup);
            this.gbLoginDetails.Controls.Add(this.cbRememberPassword);
            this.gbLoginDetails.Controls.Add(this.labelControl2);
            this.gbLoginDetails.Controls.Add(this.labelControl1);
            this.gbLoginDetails.Controls.Add(this.tbUsername);
            this.gbLoginDetails.Controls.Add(this.tbPassword);
            this.gbLoginDetails.Location = new System.Drawing.Point(12, 53);
            this.gbLoginDetails.Name = "gbLoginDetails";
            this.gbLoginDetails.Size = new System.Drawing.Size(130, 129);
            this.gbLoginDetails.TabIndex = 6;
            this.gbLoginDetails.Text = "Login Details";
            // 
            // cbLoginAtStartup
            // 
            this.cbLoginAtStartup.Location = new System.Drawing.Point(5, 102);
            this.cbLoginAtStartup.Name = "cbLoginAtStartup";
            this.cbLoginAtStartup.Properties.Caption = "Login At Startup";
            this.cbLoginAtStartup.Size = new System.Drawing.Size(111, 18);
            this.cbLoginAtStartup.TabIndex = 6;
            this.cbLoginAtStartup.CheckStateChanged += new System.EventHandler(this.cbLoginAtStartup_CheckStateChanged);
            // 
            // cbRememberPassword
            // 
            this.cbRememberPassword.Location = new System.Drawing.Point(5, 77);
            this.cbRememberPassword.Name = "cbRememberPassword";
            this.cbRememberPassword.Properties.Caption = "Remember Password";
            this.cbRememberPassword.Size = new System.Drawing.Size(123, 18);
            this.cbRememberPassword.TabIndex = 5;
            this.cbRememberPassword.CheckStateChanged += new System.EventHandler(this.cbRememberPassword_CheckStateChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(7, 77);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(46, 13);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Password";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(7, 32);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Username";
            // 
            // gbDesctioption
            // 
            this.gbDesctioption.Controls.Add(this.lbDesc);
            this.gbDesctioption.Location = new System.Drawing.Point(146, 53);
            this.gbDesctioption.Name = "gbDesctioption";
            this.gbDesctioption.Size = new System.Drawing.Size(204, 129);
            this.gbDesctioption.TabIndex = 7;
            this.gbDesctioption.Text = "Description";
            // 
            // lbDesc
            // 
            this.lbDesc.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lbDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbDesc.Location = new System.Drawing.Point(2, 20);
            this.lbDesc.Name = "lbDesc";
            this.lbDesc.Padding = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lbDesc.Size = new System.Drawing.Size(200, 13);
            this.lbDesc.TabIndex = 0;
            this.lbDesc.Text = "Test messages";
            // 
            // cbUseThisProvider
            // 
            this.cbUseThisProvider.Location = new System.Drawing.Point(12, 28);
            this.cbUseThisProvider.Name = "cbUseThisProvider";
            this.cbUseThisProvider.Properties.Caption = "Use This Connection";
            this.cbUseThisProvider.Size = new System.Drawing.Size(130, 18);
            this.cbUseThisProvider.TabIndex = 8;
            this.cbUseThisProvider.CheckStateChanged += new System.EventHandler(this.cbUseThisProvider_CheckStateChanged);
            // 
            // frmSingleConnectSetup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(367, 224);
            this.ControlBox = false;
            this.Controls.Add(this.cbUseThisProvider);
            this.Controls.Add(this.gbDesctioption);
            this.Controls.Add(this.gbLoginDetails);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSingleConnectSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setup Your Connections";
            ((System.ComponentModel.ISupportInitialize)(this.tbUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbLoginDetails)).EndInit();
            this.gbLoginDetails.ResumeLayout(false);
            this.gbLoginDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbLoginAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRememberPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDesctioption)).EndInit();
            this.gbDesctioption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbUseThisProvider.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lbTitle;
        private DevExpress.XtraEditors.TextEdit tbUsername;
        private DevExpress.XtraEditors.TextEdit tbPassword;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnSkip;
        private DevExpress.XtraEditors.GroupControl gbLoginDetails;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl gbDesctioption;
        private DevExpress.XtraEditors.LabelControl lbDesc;
        private DevExpress.XtraEditors.CheckEdit cbUseThisProvider;
        private DevExpress.XtraEditors.CheckEdit cbRememberPassword;
        private DevExpress.XtraEditors.CheckEdit cbLoginAtStartup;
    }
}
