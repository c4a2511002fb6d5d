/*
 * Shows a registration dialog that collects name, organization, serial, identification, e-mail,
 * contact and mobile details, optionally prefilled from a RegistrationInfo. Clicking the register
 * button validates the required fields, copies every box into a new RegistrationInfo and passes it
 * to LicenseManagerV2.RegisterUser. While that runs, UpdateProgress swaps the button for a
 * progress bar whose animation timer1_Tick drives. Success shows a message and closes the form;
 * failure shows a message and leaves the form open for another attempt.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Alvero.Trader.Shared;
using DevExpress.XtraEditors;

namespace Alvero.Trader.Framework
{
    public class RegisterForm : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
        private PictureBox pictureBox1;
        private DevExpress.XtraEditors.LabelControl lbSerialNumber;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lbOrganization;
        private DevExpress.XtraEditors.LabelControl lbName;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit teName;
        private DevExpress.XtraEditors.TextEdit teOrganization;
        private DevExpress.XtraEditors.TextEdit teSerialNumber;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit teEmail;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit teContactNumber;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit teMobileNumber;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.SimpleButton btnRegister;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.TextEdit teIDNumber;
        private DevExpress.XtraEditors.ProgressBarControl pbUpdate;
        private System.Windows.Forms.Timer timer1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public RegisterForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prefills each box only when the matching member of ri is non-null, so the designer
        /// defaults stay for missing values. ri itself is dereferenced straight away and must not
        /// be null.
        /// </summary>
        public RegisterForm(RegistrationInfo ri)
        {
            InitializeComponent();

            if (ri.Name != null)
                teName.Text = ri.Name;

            if (ri.Organization != null)
                teOrganization.Text = ri.Organization;

            if (ri.SerialNumber != null)
                teSerialNumber.Text = ri.SerialNumber;

            if (ri.IdNumber != null)
                teIDNumber.Text = ri.IdNumber;

            if (ri.Email != null)
                teEmail.Text = ri.Email;

            if (ri.ContactNumber != null)
                teContactNumber.Text = ri.ContactNumber;

            if (ri.Mobile != null)
                teMobileNumber.Text = ri.Mobile;
        }

        /// <summary>
        /// Nothing happens unless ValidateForm passes. Organization and mobile are copied even when
        /// empty, because only the other five fields are required.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                UpdateProgress(true);

                RegistrationInfo ri = new RegistrationInfo();

                ri.Name = teName.Text;
                ri.Organization = teOrganization.Text;
                ri.SerialNumber = teSerialNumber.Text;
                ri.IdNumber = teIDNumber.Text;
                ri.Email = teEmail.Text;
                ri.ContactNumber = teContactNumber.Text;
                ri.Mobile = teMobileNumber.Text;

                // Close does not end this method. The steps after the if/else run in both
                // outcomes, so the button is shown, re-enabled and focused again even after a
                // successful registration.
                if (LicenseManagerV2.RegisterUser(ri))
                {
                    UpdateProgress(false);

                    btnRegister.Enabled = false;
                    XtraMessageBox.Show("Registration Successfull", "Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // we close the form gracefully after successfull registration.
                    this.Close();
                }
                else
                {
                    UpdateProgress(false);
                    XtraMessageBox.Show("Registration UnSuccessfull", "Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Runs after either branch and leaves the button visible and the timer stopped,
                // whichever branch already did the same.
                UpdateProgress(false);

                btnRegister.Enabled = true;

                btnRegister.Focus();
            }
        }

        /// <summary>
        /// Checks fields in a fixed order: name, serial, identification, e-mail, then contact. It
        /// shows the message for the first failing field and stops there. Only an exactly empty
        /// value fails, so a name of " " passes.
        /// </summary>
        private bool ValidateForm()
        {
            if (teName.Text == null || teName.Text == string.Empty || teName.Text == "")
            {
                MessageB("Please Supply your Name");
                return false;
            }

            // Also rejects the text the serial box can hold when no characters have been typed.
            // That text is a leading space plus the mask with every position shown as the 'X'
            // placeholder.
            if (teSerialNumber.Text == null || teSerialNumber.Text == string.Empty || teSerialNumber.Text == " XXX-XXXXX-XXXXX-XXXX-XXXX")
            {
                MessageB("Please Supply your Serial Number");
                return false;
            }

            if (teIDNumber.Text == null || teIDNumber.Text == string.Empty)
            {
                MessageB("Please Supply your Identification Number");
                return false;
            }

            if (teEmail.Text == null || teEmail.Text == string.Empty)
            {
                MessageB("Please Supply your E-Mail address");
                return false;
            }

            if (teContactNumber.Text == null || teContactNumber.Text == string.Empty)
            {
                MessageB("Please Supply your Contact Number");
                return false;
            }



            return true;
        }

        /// <summary>
        /// The button and the progress bar occupy the same spot, and only one is visible at a time.
        /// Stopping the timer freezes the bar at its current position, and the next start continues
        /// from there.
        /// </summary>
        private void UpdateProgress(bool start)
        {
            if (start)
            {
                this.btnRegister.Visible = false;
                this.pbUpdate.Visible = timer1.Enabled = true;
            }
            else
            {
                this.pbUpdate.Visible = timer1.Enabled = false;
                this.btnRegister.Visible = true;
            }
        }

        /// <summary>
        /// Steps the bar by 10 per tick and wraps after it reaches 100. From 0 the sequence is 10,
        /// 20, …, 100, then 10 again, because 100 is reset to 0 before the +10.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.pbUpdate.Position == 100)
                pbUpdate.Position = 0;

            pbUpdate.Position += 10;
        }

        /// <summary>
        /// Used for validation failures, with an "Error" caption and a Stop icon. The message box
        /// is modal, so validation resumes only after it is dismissed.
        /// </summary>
        private void MessageB(string message)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns timer1, which was constructed with this container, so disposing it
            // also disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterForm));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbSerialNumber = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lbOrganization = new DevExpress.XtraEditors.LabelControl();
            this.lbName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.teName = new DevExpress.XtraEditors.TextEdit();
            this.teOrganization = new DevExpress.XtraEditors.TextEdit();
            this.teSerialNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.teIDNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.teEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.teContactNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.teMobileNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.btnRegister = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.pbUpdate = new DevExpress.XtraEditors.ProgressBarControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teOrganization.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIDNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teContactNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMobileNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpdate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(340, 151);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(129, 52);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "During registration the\r\nlicense server will be\r\nnotified. An active internet\r\n" +
    "connection is required.";
            // 
            // hyperLinkEdit1
            // 
            this.hyperLinkEdit1.EditValue = "http://www.vendor.example/LicenseServer/License/license.htm";
            this.hyperLinkEdit1.Location = new System.Drawing.Point(368, 211);
            this.hyperLinkEdit1.Name = "hyperLinkEdit1";
            this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit1.Properties.Caption = "License Agreement";
            this.hyperLinkEdit1.Size = new System.Drawing.Size(100, 18);
            this.hyperLinkEdit1.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Alvero.Trader.Framework.Properties.Resources.orbz_sun_128x128;
            this.pictureBox1.Location = new System.Drawing.Point(340, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 128);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // lbSerialNumber
            // 
            this.lbSerialNumber.Location = new System.Drawing.Point(39, 141);
            this.lbSerialNumber.Name = "lbSerialNumber";
            this.lbSerialNumber.Size = new System.Drawing.Size(66, 13);
            this.lbSerialNumber.TabIndex = 3;
            this.lbSerialNumber.Text = "Serial Number";
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(12, 12);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(191, 19);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "Register Your Software";
            // 
            // lbOrganization
            // 
            this.lbOrganization.Location = new System.Drawing.Point(39, 115);
            this.lbOrganization.Name = "lbOrganization";
            this.lbOrganization.Size = new System.Drawing.Size(61, 13);
            this.lbOrganization.TabIndex = 5;
            this.lbOrganization.Text = "Organization";
            // 
            // lbName
            // 
            this.lbName.Location = new System.Drawing.Point(39, 89);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(27, 13);
            this.lbName.TabIndex = 6;
            this.lbName.Text = "Name";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(12, 37);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(298, 26);
            this.labelControl6.TabIndex = 7;
            this.labelControl6.Text = "In order to continue you must register your copy of TELNEDOR.\r\nRegistration is requir" +
    "ed to be eligible for updates and support.";
            // 
            // teName
            // 
            this.teName.Location = new System.Drawing.Point(133, 86);
            this.teName.Name = "teName";
            this.teName.Properties.Appearance.BackColor = System.Drawing.Color.MistyRose;
            this.teName.Properties.Appearance.Options.UseBackColor = true;
            this.teName.Properties.MaxLength = 128;
            this.teName.Size = new System.Drawing.Size(177, 20);
            this.teName.TabIndex = 8;
            // 
            // teOrganization
            // 
            this.teOrganization.Location = new System.Drawing.Point(133, 112);
            this.teOrganization.Name = "teOrganization";
            this.teOrganization.Properties.MaxLength = 128;
            this.teOrganization.Size = new System.Drawing.Size(177, 20);
            this.teOrganization.TabIndex = 9;
            // 
            // teSerialNumber
            // 
            this.teSerialNumber.EditValue = "";
            this.teSerialNumber.Location = new System.Drawing.Point(133, 138);
            this.teSerialNumber.Name = "teSerialNumber";
            this.teSerialNumber.Properties.Appearance.BackColor = System.Drawing.Color.MistyRose;
            this.teSerialNumber.Properties.Appearance.Options.UseBackColor = true;
            this.teSerialNumber.Properties.Mask.EditMask = "[A-Z]{3}-[0-9,A-Z]{5}-[0-9,A-Z]{5}-[0-9,A-Z]{4}-[0-9,A-Z]{4}";
            this.teSerialNumber.Properties.Mask.IgnoreMaskBlank = false;
            this.teSerialNumber.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.teSerialNumber.Properties.Mask.PlaceHolder = 'X';
            this.teSerialNumber.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.teSerialNumber.Properties.MaxLength = 25;
            this.teSerialNumber.Size = new System.Drawing.Size(177, 20);
            this.teSerialNumber.TabIndex = 10;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Location = new System.Drawing.Point(39, 167);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(208, 14);
            this.labelControl7.TabIndex = 11;
            this.labelControl7.Text = "Identification and Contact Details";
            // 
            // teIDNumber
            // 
            this.teIDNumber.Location = new System.Drawing.Point(39, 209);
            this.teIDNumber.Name = "teIDNumber";
            this.teIDNumber.Properties.Appearance.BackColor = System.Drawing.Color.MistyRose;
            this.teIDNumber.Properties.Appearance.Options.UseBackColor = true;
            this.teIDNumber.Properties.MaxLength = 16;
            this.teIDNumber.Size = new System.Drawing.Size(271, 20);
            this.teIDNumber.TabIndex = 14;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(39, 190);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(269, 13);
            this.labelControl8.TabIndex = 13;
            this.labelControl8.Text = "Identification Number (e.g. RSA ID or Passport Number)";
            // 
            // teEmail
            // 
            this.teEmail.Location = new System.Drawing.Point(39, 254);
            this.teEmail.Name = "teEmail";
            this.teEmail.Properties.Appearance.BackColor = System.Drawing.Color.MistyRose;
            this.teEmail.Properties.Appearance.Options.UseBackColor = true;
            this.teEmail.Properties.MaxLength = 128;
            this.teEmail.Size = new System.Drawing.Size(271, 20);
            this.teEmail.TabIndex = 16;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(39, 235);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(70, 13);
            this.labelControl9.TabIndex = 15;
            this.labelControl9.Text = "E-Mail Address";
            // 
            // teContactNumber
            // 
            this.teContactNumber.Location = new System.Drawing.Point(39, 299);
            this.teContactNumber.Name = "teContactNumber";
            this.teContactNumber.Properties.Appearance.BackColor = System.Drawing.Color.MistyRose;
            this.teContactNumber.Properties.Appearance.Options.UseBackColor = true;
            this.teContactNumber.Properties.MaxLength = 16;
            this.teContactNumber.Size = new System.Drawing.Size(271, 20);
            this.teContactNumber.TabIndex = 18;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(39, 280);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(78, 13);
            this.labelControl10.TabIndex = 17;
            this.labelControl10.Text = "Contact Number";
            // 
            // teMobileNumber
            // 
            this.teMobileNumber.Location = new System.Drawing.Point(39, 344);
            this.teMobileNumber.Name = "teMobileNumber";
            this.teMobileNumber.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.teMobileNumber.Properties.Appearance.Options.UseBackColor = true;
            this.teMobileNumber.Properties.MaxLength = 16;
            this.teMobileNumber.Size = new System.Drawing.Size(271, 20);
            this.teMobileNumber.TabIndex = 20;
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(39, 325);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(70, 13);
            this.labelControl11.TabIndex = 19;
            this.labelControl11.Text = "Mobile Number";
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(353, 343);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(99, 23);
            this.btnRegister.TabIndex = 21;
            this.btnRegister.Text = "Register Now";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // textEdit1
            // 
            this.textEdit1.EditValue = "Required Fields";
            this.textEdit1.Location = new System.Drawing.Point(335, 299);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.AllowFocused = false;
            this.textEdit1.Properties.Appearance.BackColor = System.Drawing.Color.MistyRose;
            this.textEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.textEdit1.Properties.Appearance.Options.UseTextOptions = true;
            this.textEdit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.textEdit1.Properties.ReadOnly = true;
            this.textEdit1.Size = new System.Drawing.Size(133, 20);
            this.textEdit1.TabIndex = 22;
            // 
            // pbUpdate
            // 
            this.pbUpdate.Location = new System.Drawing.Point(335, 345);
            this.pbUpdate.Name = "pbUpdate";
            this.pbUpdate.Size = new System.Drawing.Size(133, 18);
            this.pbUpdate.TabIndex = 23;
            this.pbUpdate.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // RegisterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 378);
            this.Controls.Add(this.textEdit1);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.teMobileNumber);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.teContactNumber);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.teEmail);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.teIDNumber);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.teSerialNumber);
            this.Controls.Add(this.teOrganization);
            this.Controls.Add(this.teName);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbOrganization);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.lbSerialNumber);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.hyperLinkEdit1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.pbUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TELNEDOR Registration";
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teOrganization.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teIDNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teContactNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teMobileNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpdate.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
