namespace Alvero.Trader.UserControls.QuotesTrading
{
    partial class frmReportOnlyDeal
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
            this.label1 = new System.Windows.Forms.Label();
            this.dtTime = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.cbContractType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numQuantity = new System.Windows.Forms.NumericUpDown();
            this.lookupAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.textPriceRef = new System.Windows.Forms.TextBox();
            this.buttonSubmit = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericPrice = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.numericFuturePrice = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numericVolatility = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.numericStrike = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.textCounterPartyReference = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textPortfolio = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.lookupContract = new DevExpress.XtraEditors.LookUpEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.lookupMember = new DevExpress.XtraEditors.LookUpEdit();
            this.label15 = new System.Windows.Forms.Label();
            this.cbBuySell = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.cbCallPut = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lookupCounterParty = new DevExpress.XtraEditors.LookUpEdit();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.textReferenceCode = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textProfitCentre = new System.Windows.Forms.TextBox();
            this.cbTradeType = new System.Windows.Forms.ComboBox();
            this.lookupDealer = new DevExpress.XtraEditors.LookUpEdit();
            this.cbCap = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFuturePrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolatility)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStrike)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupContract.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupMember.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupCounterParty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupDealer.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Time";
            // 
            // dtTime
            // 
            this.dtTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtTime.Location = new System.Drawing.Point(12, 24);
            this.dtTime.Name = "dtTime";
            this.dtTime.ShowUpDown = true;
            this.dtTime.Size = new System.Drawing.Size(150, 21);
            this.dtTime.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Contract Type";
            // 
            // cbContractType
            // 
            this.cbContractType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbContractType.FormattingEnabled = true;
            this.cbContractType.Location = new System.Drawing.Point(12, 72);
            this.cbContractType.Name = "cbContractType";
            this.cbContractType.Size = new System.Drawing.Size(94, 21);
            this.cbContractType.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(187, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Dealer";
            // 
            // numQuantity
            // 
            this.numQuantity.Location = new System.Drawing.Point(15, 263);
            this.numQuantity.Name = "numQuantity";
            this.numQuantity.Size = new System.Drawing.Size(147, 21);
            this.numQuantity.TabIndex = 7;
            // 
            // lookupAccount
            // 
            this.lookupAccount.Location = new System.Drawing.Point(190, 73);
            this.lookupAccount.Name = "lookupAccount";
            this.lookupAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupAccount.Size = new System.Drawing.Size(150, 20);
            this.lookupAccount.TabIndex = 8;
            // 
            // textPriceRef
            // 
            this.textPriceRef.Location = new System.Drawing.Point(15, 351);
            this.textPriceRef.Name = "textPriceRef";
            this.textPriceRef.Size = new System.Drawing.Size(147, 21);
            this.textPriceRef.TabIndex = 9;
            // 
            // buttonSubmit
            // 
            this.buttonSubmit.ForeColor = System.Drawing.Color.Black;
            this.buttonSubmit.Location = new System.Drawing.Point(187, 472);
            this.buttonSubmit.Name = "buttonSubmit";
            this.buttonSubmit.Size = new System.Drawing.Size(71, 25);
            this.buttonSubmit.TabIndex = 10;
            this.buttonSubmit.Text = "Submit";
            this.buttonSubmit.UseVisualStyleBackColor = true;
            this.buttonSubmit.Click += new System.EventHandler(this.buttonSubmit_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 247);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Quantity";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(187, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Principal";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 335);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "Price/Premium Ref";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 289);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Price/Premium";
            // 
            // numericPrice
            // 
            this.numericPrice.Location = new System.Drawing.Point(15, 305);
            this.numericPrice.Name = "numericPrice";
            this.numericPrice.Size = new System.Drawing.Size(147, 21);
            this.numericPrice.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 383);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(98, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "Future Price (MTM)";
            // 
            // numericFuturePrice
            // 
            this.numericFuturePrice.Location = new System.Drawing.Point(15, 399);
            this.numericFuturePrice.Name = "numericFuturePrice";
            this.numericFuturePrice.Size = new System.Drawing.Size(147, 21);
            this.numericFuturePrice.TabIndex = 16;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 422);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(47, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Volatility";
            // 
            // numericVolatility
            // 
            this.numericVolatility.Location = new System.Drawing.Point(15, 438);
            this.numericVolatility.Name = "numericVolatility";
            this.numericVolatility.Size = new System.Drawing.Size(147, 21);
            this.numericVolatility.TabIndex = 18;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 461);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(34, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Strike";
            // 
            // numericStrike
            // 
            this.numericStrike.Location = new System.Drawing.Point(15, 477);
            this.numericStrike.Name = "numericStrike";
            this.numericStrike.Size = new System.Drawing.Size(147, 21);
            this.numericStrike.TabIndex = 20;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(184, 296);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(128, 13);
            this.label11.TabIndex = 23;
            this.label11.Text = "Counter Party Reference";
            // 
            // textCounterPartyReference
            // 
            this.textCounterPartyReference.Location = new System.Drawing.Point(187, 312);
            this.textCounterPartyReference.Name = "textCounterPartyReference";
            this.textCounterPartyReference.Size = new System.Drawing.Size(153, 21);
            this.textCounterPartyReference.TabIndex = 22;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(184, 338);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 13);
            this.label12.TabIndex = 25;
            this.label12.Text = "Portfolio";
            // 
            // textPortfolio
            // 
            this.textPortfolio.Location = new System.Drawing.Point(187, 354);
            this.textPortfolio.Name = "textPortfolio";
            this.textPortfolio.Size = new System.Drawing.Size(153, 21);
            this.textPortfolio.TabIndex = 24;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(9, 147);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(49, 13);
            this.label13.TabIndex = 27;
            this.label13.Text = "Contract";
            // 
            // lookupContract
            // 
            this.lookupContract.Location = new System.Drawing.Point(12, 165);
            this.lookupContract.Name = "lookupContract";
            this.lookupContract.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupContract.Size = new System.Drawing.Size(150, 20);
            this.lookupContract.TabIndex = 26;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(187, 8);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(45, 13);
            this.label14.TabIndex = 29;
            this.label14.Text = "Member";
            // 
            // lookupMember
            // 
            this.lookupMember.Location = new System.Drawing.Point(190, 24);
            this.lookupMember.Name = "lookupMember";
            this.lookupMember.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupMember.Size = new System.Drawing.Size(150, 20);
            this.lookupMember.TabIndex = 28;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(12, 99);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(62, 13);
            this.label15.TabIndex = 31;
            this.label15.Text = "Trade Type";
            // 
            // cbBuySell
            // 
            this.cbBuySell.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBuySell.FormattingEnabled = true;
            this.cbBuySell.Location = new System.Drawing.Point(12, 214);
            this.cbBuySell.Name = "cbBuySell";
            this.cbBuySell.Size = new System.Drawing.Size(62, 21);
            this.cbBuySell.TabIndex = 33;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(12, 197);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(45, 13);
            this.label16.TabIndex = 32;
            this.label16.Text = "Buy/Sell";
            // 
            // cbCallPut
            // 
            this.cbCallPut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCallPut.FormattingEnabled = true;
            this.cbCallPut.Location = new System.Drawing.Point(112, 72);
            this.cbCallPut.Name = "cbCallPut";
            this.cbCallPut.Size = new System.Drawing.Size(50, 21);
            this.cbCallPut.TabIndex = 35;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(109, 56);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(44, 13);
            this.label17.TabIndex = 34;
            this.label17.Text = "Call/Put";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(187, 147);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(49, 13);
            this.label18.TabIndex = 36;
            this.label18.Text = "Capacity";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(187, 246);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(75, 13);
            this.label19.TabIndex = 39;
            this.label19.Text = "Counter Party";
            // 
            // lookupCounterParty
            // 
            this.lookupCounterParty.Location = new System.Drawing.Point(187, 263);
            this.lookupCounterParty.Name = "lookupCounterParty";
            this.lookupCounterParty.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupCounterParty.Size = new System.Drawing.Size(153, 20);
            this.lookupCounterParty.TabIndex = 38;
            // 
            // buttonCancel
            // 
            this.buttonCancel.ForeColor = System.Drawing.Color.Black;
            this.buttonCancel.Location = new System.Drawing.Point(264, 472);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(79, 25);
            this.buttonCancel.TabIndex = 40;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(187, 197);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(85, 13);
            this.label20.TabIndex = 42;
            this.label20.Text = "Reference Code";
            // 
            // textReferenceCode
            // 
            this.textReferenceCode.Location = new System.Drawing.Point(190, 214);
            this.textReferenceCode.Name = "textReferenceCode";
            this.textReferenceCode.Size = new System.Drawing.Size(153, 21);
            this.textReferenceCode.TabIndex = 41;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(184, 382);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(69, 13);
            this.label21.TabIndex = 44;
            this.label21.Text = "Profit Centre";
            // 
            // textProfitCentre
            // 
            this.textProfitCentre.Location = new System.Drawing.Point(187, 398);
            this.textProfitCentre.Name = "textProfitCentre";
            this.textProfitCentre.Size = new System.Drawing.Size(153, 21);
            this.textProfitCentre.TabIndex = 43;
            // 
            // cbTradeType
            // 
            this.cbTradeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTradeType.FormattingEnabled = true;
            this.cbTradeType.Location = new System.Drawing.Point(12, 116);
            this.cbTradeType.Name = "cbTradeType";
            this.cbTradeType.Size = new System.Drawing.Size(147, 21);
            this.cbTradeType.TabIndex = 45;
            // 
            // lookupDealer
            // 
            this.lookupDealer.Location = new System.Drawing.Point(190, 117);
            this.lookupDealer.Name = "lookupDealer";
            this.lookupDealer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookupDealer.Size = new System.Drawing.Size(150, 20);
            this.lookupDealer.TabIndex = 46;
            // 
            // cbCap
            // 
            this.cbCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCap.FormattingEnabled = true;
            this.cbCap.Location = new System.Drawing.Point(190, 165);
            this.cbCap.Name = "cbCap";
            this.cbCap.Size = new System.Drawing.Size(150, 21);
            this.cbCap.TabIndex = 47;
            // 
            // frmReportOnlyDeal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(352, 503);
            this.Controls.Add(this.cbCap);
            this.Controls.Add(this.lookupDealer);
            this.Controls.Add(this.cbTradeType);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.textProfitCentre);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.textReferenceCode);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.lookupCounterParty);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.cbCallPut);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.cbBuySell);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.lookupMember);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.lookupContract);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.textPortfolio);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.textCounterPartyReference);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.numericStrike);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.numericVolatility);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.numericFuturePrice);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.numericPrice);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonSubmit);
            this.Controls.Add(this.textPriceRef);
            this.Controls.Add(this.lookupAccount);
            this.Controls.Add(this.numQuantity);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbContractType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtTime);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmReportOnlyDeal";
            this.Text = "Insert Report Only Trade";
            ((System.ComponentModel.ISupportInitialize)(this.numQuantity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFuturePrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVolatility)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericStrike)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupContract.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupMember.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupCounterParty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookupDealer.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbContractType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numQuantity;
        private DevExpress.XtraEditors.LookUpEdit lookupAccount;
        private System.Windows.Forms.TextBox textPriceRef;
        private System.Windows.Forms.Button buttonSubmit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericPrice;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericFuturePrice;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericVolatility;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericStrike;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textCounterPartyReference;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textPortfolio;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.LookUpEdit lookupContract;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraEditors.LookUpEdit lookupMember;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox cbBuySell;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox cbCallPut;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private DevExpress.XtraEditors.LookUpEdit lookupCounterParty;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox textReferenceCode;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textProfitCentre;
        private System.Windows.Forms.ComboBox cbTradeType;
        private DevExpress.XtraEditors.LookUpEdit lookupDealer;
        private System.Windows.Forms.ComboBox cbCap;
    }
}
