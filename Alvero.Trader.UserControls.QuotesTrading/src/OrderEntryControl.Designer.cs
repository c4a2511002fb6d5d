namespace Alvero.Trader.UserControls.QuotesTrading
{
    partial class OrderEntryControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tcTabOrderTypes = new DevExpress.XtraTab.XtraTabControl();
            this.tpEquityOrder = new DevExpress.XtraTab.XtraTabPage();
            this.tpCFD = new DevExpress.XtraTab.XtraTabPage();
            this.tpSSF = new DevExpress.XtraTab.XtraTabPage();
            this.tpAlgo = new DevExpress.XtraTab.XtraTabPage();
            this.tpSyvirix = new DevExpress.XtraTab.XtraTabPage();
            this.tpGardeVex = new DevExpress.XtraTab.XtraTabPage();
            this.tpSyvirixAgri = new DevExpress.XtraTab.XtraTabPage();
            this.cbEquityBroker = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lookUpAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.cbEquityOrderType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinQty = new DevExpress.XtraEditors.SpinEdit();
            this.spinPrice = new DevExpress.XtraEditors.SpinEdit();
            this.cbOrderLifeEq = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateExpiryDateEq = new DevExpress.XtraEditors.DateEdit();
            this.ceStrategyCodeEq = new DevExpress.XtraEditors.ComboBoxEdit();
            this.meOrderCommentDMA = new DevExpress.XtraEditors.MemoEdit();
            this.btnBuy = new DevExpress.XtraEditors.SimpleButton();
            this.btnSell = new DevExpress.XtraEditors.SimpleButton();
            this.cbCFDBroker = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lookUpCFDAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.spinCFDQty = new DevExpress.XtraEditors.SpinEdit();
            this.spinCFDPrice = new DevExpress.XtraEditors.SpinEdit();
            this.cbOrderLifeCFD = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateExpiryDateCFD = new DevExpress.XtraEditors.DateEdit();
            this.lbStrategyCodeCFD = new DevExpress.XtraEditors.LabelControl();
            this.ceStrategyCodeCFD = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbSSFBroker = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lookUpSSFAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.cbSSFMaturityMonth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbOpenClose = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinSSFQty = new DevExpress.XtraEditors.SpinEdit();
            this.spinSSFPrice = new DevExpress.XtraEditors.SpinEdit();
            this.meOrderCommentSSF = new DevExpress.XtraEditors.MemoEdit();
            this.btnBuySSF = new DevExpress.XtraEditors.SimpleButton();
            this.bntSellSSF = new DevExpress.XtraEditors.SimpleButton();
            this.cbAlgoBroker = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lookUpAlgoAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.cbAlgos = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gcCPair = new DevExpress.XtraEditors.GroupControl();
            this.tbCPInsBuy = new DevExpress.XtraEditors.TextEdit();
            this.tbCPInsSell = new DevExpress.XtraEditors.TextEdit();
            this.spinCPRatio = new DevExpress.XtraEditors.SpinEdit();
            this.spinCPTolerance = new DevExpress.XtraEditors.SpinEdit();
            this.spinCPMinClip = new DevExpress.XtraEditors.SpinEdit();
            this.spinCPMaxClip = new DevExpress.XtraEditors.SpinEdit();
            this.spinConsideration = new DevExpress.XtraEditors.SpinEdit();
            this.cbCPAuctionParticipation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnCPSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.gcVPair = new DevExpress.XtraEditors.GroupControl();
            this.tbVPInsBuy = new DevExpress.XtraEditors.TextEdit();
            this.tbVPInsSell = new DevExpress.XtraEditors.TextEdit();
            this.spinVPBuyVolume = new DevExpress.XtraEditors.SpinEdit();
            this.spinVPSellVolume = new DevExpress.XtraEditors.SpinEdit();
            this.spinVPRatio = new DevExpress.XtraEditors.SpinEdit();
            this.spinVPTolerance = new DevExpress.XtraEditors.SpinEdit();
            this.spinVPMinClip = new DevExpress.XtraEditors.SpinEdit();
            this.spinVPMaxClip = new DevExpress.XtraEditors.SpinEdit();
            this.cbVPAuctionParticipation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnVPSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.gcVWap = new DevExpress.XtraEditors.GroupControl();
            this.tbVWIns = new DevExpress.XtraEditors.TextEdit();
            this.cbVWSide = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinVWVolume = new DevExpress.XtraEditors.SpinEdit();
            this.spinVWLimitPrice = new DevExpress.XtraEditors.SpinEdit();
            this.spinVWCompletionPrice = new DevExpress.XtraEditors.SpinEdit();
            this.timeVWStart = new DevExpress.XtraEditors.TimeEdit();
            this.timeVWEnd = new DevExpress.XtraEditors.TimeEdit();
            this.btnVWSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.gcTWap = new DevExpress.XtraEditors.GroupControl();
            this.tbTWIns = new DevExpress.XtraEditors.TextEdit();
            this.cbTWSide = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinTWVolume = new DevExpress.XtraEditors.SpinEdit();
            this.spinTWLimitPrice = new DevExpress.XtraEditors.SpinEdit();
            this.spinTWCompletionPrice = new DevExpress.XtraEditors.SpinEdit();
            this.timeTWStart = new DevExpress.XtraEditors.TimeEdit();
            this.timeTWEnd = new DevExpress.XtraEditors.TimeEdit();
            this.btnTWSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.gcAbsolutePairs = new DevExpress.XtraEditors.GroupControl();
            this.tbAPInsBuy = new DevExpress.XtraEditors.TextEdit();
            this.tbAPInsSell = new DevExpress.XtraEditors.TextEdit();
            this.spinAPSwapSpread = new DevExpress.XtraEditors.SpinEdit();
            this.spinAPMinClip = new DevExpress.XtraEditors.SpinEdit();
            this.spinAPMaxClip = new DevExpress.XtraEditors.SpinEdit();
            this.spinAPSwapBehaviour = new DevExpress.XtraEditors.SpinEdit();
            this.btnABSPairSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.gcTakeProfit = new DevExpress.XtraEditors.GroupControl();
            this.btnHIDDENSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.gcMarketParticipation = new DevExpress.XtraEditors.GroupControl();
            this.btnPARTICIPATIONSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.gcStopLoss = new DevExpress.XtraEditors.GroupControl();
            this.btnSTOPLOSSSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.lbOrderCommentALGO = new DevExpress.XtraEditors.LabelControl();
            this.meOrderCommentALGO = new DevExpress.XtraEditors.MemoEdit();
            this.lookupBroker = new DevExpress.XtraEditors.LookUpEdit();
            this.lookupOrderType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpSyvirixAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.spinOrderQty = new DevExpress.XtraEditors.SpinEdit();
            this.spinOrderPrice = new DevExpress.XtraEditors.SpinEdit();
            this.spinSlip = new DevExpress.XtraEditors.SpinEdit();
            this.lookupYXBroker = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpYXOrderType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpYXAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.spinYXOrderQty = new DevExpress.XtraEditors.SpinEdit();
            this.spinYXOrderPrice = new DevExpress.XtraEditors.SpinEdit();
            this.spinYXSlip = new DevExpress.XtraEditors.SpinEdit();
            this.lookupBrokerSyvirixAgri = new DevExpress.XtraEditors.LookUpEdit();
            this.lookupOrderTypeSyvirixAgri = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpSyvirixAgriAccount = new DevExpress.XtraEditors.LookUpEdit();
            this.spinOrderQtySyvirixAgri = new DevExpress.XtraEditors.SpinEdit();
            this.spinOrderPriceSyvirixAgri = new DevExpress.XtraEditors.SpinEdit();
            this.spinSlipSyvirixAgri = new DevExpress.XtraEditors.SpinEdit();
            this.companyTradeInfo1 = new Alvero.Trader.UserControls.QuotesTrading.CompanyTradeInfo();
            this.tradeDataControl1 = new Alvero.Trader.UserControls.QuotesTrading.TradeDataControl();
            this.gridDepth = new DevExpress.XtraGrid.GridControl();
            this.gridviewDepth = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridTrades = new DevExpress.XtraGrid.GridControl();
            this.gridviewTrades = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.SuspendLayout();
            // 
            // tcTabOrderTypes
            // 
            this.tcTabOrderTypes.Dock = System.Windows.Forms.DockStyle.Left;
            this.tcTabOrderTypes.Name = "tcTabOrderTypes";
            this.tcTabOrderTypes.Size = new System.Drawing.Size(330, 410);
            this.tcTabOrderTypes.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpEquityOrder,
            this.tpCFD,
            this.tpSSF,
            this.tpAlgo,
            this.tpSyvirix,
            this.tpGardeVex,
            this.tpSyvirixAgri});
            // 
            // tpEquityOrder
            // 
            this.tpEquityOrder.Name = "tpEquityOrder";
            this.tpEquityOrder.PageEnabled = false;
            this.tpEquityOrder.Text = "Equity";
            // 
            // tpCFD
            // 
            this.tpCFD.Name = "tpCFD";
            this.tpCFD.PageEnabled = false;
            this.tpCFD.Text = "CFD";
            // 
            // tpSSF
            // 
            this.tpSSF.Name = "tpSSF";
            this.tpSSF.PageEnabled = false;
            this.tpSSF.Text = "SSF";
            // 
            // tpAlgo
            // 
            this.tpAlgo.Name = "tpAlgo";
            this.tpAlgo.PageEnabled = false;
            this.tpAlgo.Text = "Algo";
            // 
            // tpSyvirix
            // 
            this.tpSyvirix.Name = "tpSyvirix";
            this.tpSyvirix.PageEnabled = false;
            this.tpSyvirix.Text = "SYVIRIX";
            // 
            // tpGardeVex
            // 
            this.tpGardeVex.Name = "tpGardeVex";
            this.tpGardeVex.PageEnabled = false;
            this.tpGardeVex.Text = "GardeVex";
            // 
            // tpSyvirixAgri
            // 
            this.tpSyvirixAgri.Name = "tpSyvirixAgri";
            this.tpSyvirixAgri.PageEnabled = false;
            this.tpSyvirixAgri.Text = "SYVIRIX Agri";
            // 
            // cbEquityBroker
            // 
            this.cbEquityBroker.Location = new System.Drawing.Point(10, 10);
            this.cbEquityBroker.Name = "cbEquityBroker";
            this.cbEquityBroker.Size = new System.Drawing.Size(200, 20);
            this.tpEquityOrder.Controls.Add(this.cbEquityBroker);
            // 
            // lookUpAccount
            // 
            this.lookUpAccount.Location = new System.Drawing.Point(10, 36);
            this.lookUpAccount.Name = "lookUpAccount";
            this.lookUpAccount.Size = new System.Drawing.Size(200, 20);
            this.tpEquityOrder.Controls.Add(this.lookUpAccount);
            // 
            // cbEquityOrderType
            // 
            this.cbEquityOrderType.Location = new System.Drawing.Point(10, 62);
            this.cbEquityOrderType.Name = "cbEquityOrderType";
            this.cbEquityOrderType.Size = new System.Drawing.Size(200, 20);
            this.cbEquityOrderType.Properties.Items.AddRange(new object[] {Alvero.Trader.Data.DealType.DMA, Alvero.Trader.Data.DealType.Equity, Alvero.Trader.Data.DealType.Hot});
            this.tpEquityOrder.Controls.Add(this.cbEquityOrderType);
            // 
            // spinQty
            // 
            this.spinQty.Location = new System.Drawing.Point(10, 88);
            this.spinQty.Name = "spinQty";
            this.spinQty.Size = new System.Drawing.Size(200, 20);
            this.spinQty.Properties.IsFloatValue = false;
            this.spinQty.Enter += new System.EventHandler(this.spinQty_Enter);
            this.tpEquityOrder.Controls.Add(this.spinQty);
            // 
            // spinPrice
            // 
            this.spinPrice.Location = new System.Drawing.Point(10, 114);
            this.spinPrice.Name = "spinPrice";
            this.spinPrice.Size = new System.Drawing.Size(200, 20);
            this.spinPrice.Enter += new System.EventHandler(this.spinPrice_Enter);
            this.tpEquityOrder.Controls.Add(this.spinPrice);
            // 
            // cbOrderLifeEq
            // 
            this.cbOrderLifeEq.Location = new System.Drawing.Point(10, 140);
            this.cbOrderLifeEq.Name = "cbOrderLifeEq";
            this.cbOrderLifeEq.Size = new System.Drawing.Size(200, 20);
            this.cbOrderLifeEq.Properties.Items.AddRange(new object[] {"Day", "Good Till Date"});
            this.tpEquityOrder.Controls.Add(this.cbOrderLifeEq);
            // 
            // dateExpiryDateEq
            // 
            this.dateExpiryDateEq.Location = new System.Drawing.Point(10, 166);
            this.dateExpiryDateEq.Name = "dateExpiryDateEq";
            this.dateExpiryDateEq.Size = new System.Drawing.Size(200, 20);
            this.tpEquityOrder.Controls.Add(this.dateExpiryDateEq);
            // 
            // ceStrategyCodeEq
            // 
            this.ceStrategyCodeEq.Location = new System.Drawing.Point(10, 192);
            this.ceStrategyCodeEq.Name = "ceStrategyCodeEq";
            this.ceStrategyCodeEq.Size = new System.Drawing.Size(200, 20);
            this.ceStrategyCodeEq.Visible = false;
            this.tpEquityOrder.Controls.Add(this.ceStrategyCodeEq);
            // 
            // meOrderCommentDMA
            // 
            this.meOrderCommentDMA.Location = new System.Drawing.Point(10, 218);
            this.meOrderCommentDMA.Name = "meOrderCommentDMA";
            this.meOrderCommentDMA.Size = new System.Drawing.Size(290, 40);
            this.tpEquityOrder.Controls.Add(this.meOrderCommentDMA);
            // 
            // btnBuy
            // 
            this.btnBuy.Location = new System.Drawing.Point(10, 244);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(90, 23);
            this.btnBuy.Text = "Buy";
            this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
            this.tpEquityOrder.Controls.Add(this.btnBuy);
            // 
            // btnSell
            // 
            this.btnSell.Location = new System.Drawing.Point(10, 270);
            this.btnSell.Name = "btnSell";
            this.btnSell.Size = new System.Drawing.Size(90, 23);
            this.btnSell.Text = "Sell";
            this.btnSell.Click += new System.EventHandler(this.btnSell_Click);
            this.tpEquityOrder.Controls.Add(this.btnSell);
            // 
            // cbCFDBroker
            // 
            this.cbCFDBroker.Location = new System.Drawing.Point(10, 10);
            this.cbCFDBroker.Name = "cbCFDBroker";
            this.cbCFDBroker.Size = new System.Drawing.Size(200, 20);
            this.cbCFDBroker.SelectedIndexChanged += new System.EventHandler(this.cbCFDBroker_SelectedIndexChanged);
            this.tpCFD.Controls.Add(this.cbCFDBroker);
            // 
            // lookUpCFDAccount
            // 
            this.lookUpCFDAccount.Location = new System.Drawing.Point(10, 36);
            this.lookUpCFDAccount.Name = "lookUpCFDAccount";
            this.lookUpCFDAccount.Size = new System.Drawing.Size(200, 20);
            this.tpCFD.Controls.Add(this.lookUpCFDAccount);
            // 
            // spinCFDQty
            // 
            this.spinCFDQty.Location = new System.Drawing.Point(10, 62);
            this.spinCFDQty.Name = "spinCFDQty";
            this.spinCFDQty.Size = new System.Drawing.Size(200, 20);
            this.spinCFDQty.Properties.IsFloatValue = false;
            this.tpCFD.Controls.Add(this.spinCFDQty);
            // 
            // spinCFDPrice
            // 
            this.spinCFDPrice.Location = new System.Drawing.Point(10, 88);
            this.spinCFDPrice.Name = "spinCFDPrice";
            this.spinCFDPrice.Size = new System.Drawing.Size(200, 20);
            this.tpCFD.Controls.Add(this.spinCFDPrice);
            // 
            // cbOrderLifeCFD
            // 
            this.cbOrderLifeCFD.Location = new System.Drawing.Point(10, 114);
            this.cbOrderLifeCFD.Name = "cbOrderLifeCFD";
            this.cbOrderLifeCFD.Size = new System.Drawing.Size(200, 20);
            this.cbOrderLifeCFD.Properties.Items.AddRange(new object[] {"Day", "Good Till Date"});
            this.tpCFD.Controls.Add(this.cbOrderLifeCFD);
            // 
            // dateExpiryDateCFD
            // 
            this.dateExpiryDateCFD.Location = new System.Drawing.Point(10, 140);
            this.dateExpiryDateCFD.Name = "dateExpiryDateCFD";
            this.dateExpiryDateCFD.Size = new System.Drawing.Size(200, 20);
            this.tpCFD.Controls.Add(this.dateExpiryDateCFD);
            // 
            // lbStrategyCodeCFD
            // 
            this.lbStrategyCodeCFD.Location = new System.Drawing.Point(10, 166);
            this.lbStrategyCodeCFD.Name = "lbStrategyCodeCFD";
            this.lbStrategyCodeCFD.Size = new System.Drawing.Size(150, 20);
            this.lbStrategyCodeCFD.Text = "Strategy Code";
            this.lbStrategyCodeCFD.Visible = false;
            this.tpCFD.Controls.Add(this.lbStrategyCodeCFD);
            // 
            // ceStrategyCodeCFD
            // 
            this.ceStrategyCodeCFD.Location = new System.Drawing.Point(10, 192);
            this.ceStrategyCodeCFD.Name = "ceStrategyCodeCFD";
            this.ceStrategyCodeCFD.Size = new System.Drawing.Size(200, 20);
            this.ceStrategyCodeCFD.Visible = false;
            this.tpCFD.Controls.Add(this.ceStrategyCodeCFD);
            // 
            // cbSSFBroker
            // 
            this.cbSSFBroker.Location = new System.Drawing.Point(10, 10);
            this.cbSSFBroker.Name = "cbSSFBroker";
            this.cbSSFBroker.Size = new System.Drawing.Size(200, 20);
            this.tpSSF.Controls.Add(this.cbSSFBroker);
            // 
            // lookUpSSFAccount
            // 
            this.lookUpSSFAccount.Location = new System.Drawing.Point(10, 36);
            this.lookUpSSFAccount.Name = "lookUpSSFAccount";
            this.lookUpSSFAccount.Size = new System.Drawing.Size(200, 20);
            this.tpSSF.Controls.Add(this.lookUpSSFAccount);
            // 
            // cbSSFMaturityMonth
            // 
            this.cbSSFMaturityMonth.Location = new System.Drawing.Point(10, 62);
            this.cbSSFMaturityMonth.Name = "cbSSFMaturityMonth";
            this.cbSSFMaturityMonth.Size = new System.Drawing.Size(200, 20);
            this.cbSSFMaturityMonth.SelectedIndexChanged += new System.EventHandler(this.cbSSFMaturityMonth_SelectedIndexChanged);
            this.tpSSF.Controls.Add(this.cbSSFMaturityMonth);
            // 
            // cbOpenClose
            // 
            this.cbOpenClose.Location = new System.Drawing.Point(10, 88);
            this.cbOpenClose.Name = "cbOpenClose";
            this.cbOpenClose.Size = new System.Drawing.Size(200, 20);
            this.cbOpenClose.Properties.Items.AddRange(new object[] {Alvero.Trader.Data.OpenClose.Open, Alvero.Trader.Data.OpenClose.Close});
            this.tpSSF.Controls.Add(this.cbOpenClose);
            // 
            // spinSSFQty
            // 
            this.spinSSFQty.Location = new System.Drawing.Point(10, 114);
            this.spinSSFQty.Name = "spinSSFQty";
            this.spinSSFQty.Size = new System.Drawing.Size(200, 20);
            this.spinSSFQty.Properties.IsFloatValue = false;
            this.tpSSF.Controls.Add(this.spinSSFQty);
            // 
            // spinSSFPrice
            // 
            this.spinSSFPrice.Location = new System.Drawing.Point(10, 140);
            this.spinSSFPrice.Name = "spinSSFPrice";
            this.spinSSFPrice.Size = new System.Drawing.Size(200, 20);
            this.tpSSF.Controls.Add(this.spinSSFPrice);
            // 
            // meOrderCommentSSF
            // 
            this.meOrderCommentSSF.Location = new System.Drawing.Point(10, 166);
            this.meOrderCommentSSF.Name = "meOrderCommentSSF";
            this.meOrderCommentSSF.Size = new System.Drawing.Size(290, 40);
            this.tpSSF.Controls.Add(this.meOrderCommentSSF);
            // 
            // btnBuySSF
            // 
            this.btnBuySSF.Location = new System.Drawing.Point(10, 192);
            this.btnBuySSF.Name = "btnBuySSF";
            this.btnBuySSF.Size = new System.Drawing.Size(90, 23);
            this.btnBuySSF.Text = "Buy";
            this.btnBuySSF.Click += new System.EventHandler(this.btnBuySSF_Click);
            this.tpSSF.Controls.Add(this.btnBuySSF);
            // 
            // bntSellSSF
            // 
            this.bntSellSSF.Location = new System.Drawing.Point(10, 218);
            this.bntSellSSF.Name = "bntSellSSF";
            this.bntSellSSF.Size = new System.Drawing.Size(90, 23);
            this.bntSellSSF.Text = "Sell";
            this.bntSellSSF.Click += new System.EventHandler(this.bntSellSSF_Click);
            this.tpSSF.Controls.Add(this.bntSellSSF);
            // 
            // cbAlgoBroker
            // 
            this.cbAlgoBroker.Location = new System.Drawing.Point(10, 10);
            this.cbAlgoBroker.Name = "cbAlgoBroker";
            this.cbAlgoBroker.Size = new System.Drawing.Size(200, 20);
            this.cbAlgoBroker.SelectedIndexChanged += new System.EventHandler(this.cbAlgoBroker_SelectedIndexChanged);
            this.tpAlgo.Controls.Add(this.cbAlgoBroker);
            // 
            // lookUpAlgoAccount
            // 
            this.lookUpAlgoAccount.Location = new System.Drawing.Point(10, 36);
            this.lookUpAlgoAccount.Name = "lookUpAlgoAccount";
            this.lookUpAlgoAccount.Size = new System.Drawing.Size(200, 20);
            this.tpAlgo.Controls.Add(this.lookUpAlgoAccount);
            // 
            // cbAlgos
            // 
            this.cbAlgos.Location = new System.Drawing.Point(10, 62);
            this.cbAlgos.Name = "cbAlgos";
            this.cbAlgos.Size = new System.Drawing.Size(200, 20);
            this.cbAlgos.SelectedIndexChanged += new System.EventHandler(this.cbAlgos_SelectedIndexChanged);
            this.tpAlgo.Controls.Add(this.cbAlgos);
            // 
            // gcCPair
            // 
            this.gcCPair.Location = new System.Drawing.Point(5, 85);
            this.gcCPair.Name = "gcCPair";
            this.gcCPair.Size = new System.Drawing.Size(310, 235);
            this.gcCPair.Text = "Consideration Pair";
            this.gcCPair.Visible = false;
            this.tpAlgo.Controls.Add(this.gcCPair);
            // 
            // tbCPInsBuy
            // 
            this.tbCPInsBuy.Location = new System.Drawing.Point(10, 10);
            this.tbCPInsBuy.Name = "tbCPInsBuy";
            this.tbCPInsBuy.Size = new System.Drawing.Size(200, 20);
            this.tbCPInsBuy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAlgoInstrument_KeyPress);
            this.tbCPInsBuy.Validated += new System.EventHandler(this.txtAlgoInstrument_Validated);
            this.gcCPair.Controls.Add(this.tbCPInsBuy);
            // 
            // tbCPInsSell
            // 
            this.tbCPInsSell.Location = new System.Drawing.Point(10, 36);
            this.tbCPInsSell.Name = "tbCPInsSell";
            this.tbCPInsSell.Size = new System.Drawing.Size(200, 20);
            this.tbCPInsSell.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAlgoInstrument_KeyPress);
            this.tbCPInsSell.Validated += new System.EventHandler(this.txtAlgoInstrument_Validated);
            this.gcCPair.Controls.Add(this.tbCPInsSell);
            // 
            // spinCPRatio
            // 
            this.spinCPRatio.Location = new System.Drawing.Point(10, 62);
            this.spinCPRatio.Name = "spinCPRatio";
            this.spinCPRatio.Size = new System.Drawing.Size(200, 20);
            this.gcCPair.Controls.Add(this.spinCPRatio);
            // 
            // spinCPTolerance
            // 
            this.spinCPTolerance.Location = new System.Drawing.Point(10, 88);
            this.spinCPTolerance.Name = "spinCPTolerance";
            this.spinCPTolerance.Size = new System.Drawing.Size(200, 20);
            this.gcCPair.Controls.Add(this.spinCPTolerance);
            // 
            // spinCPMinClip
            // 
            this.spinCPMinClip.Location = new System.Drawing.Point(10, 114);
            this.spinCPMinClip.Name = "spinCPMinClip";
            this.spinCPMinClip.Size = new System.Drawing.Size(200, 20);
            this.gcCPair.Controls.Add(this.spinCPMinClip);
            // 
            // spinCPMaxClip
            // 
            this.spinCPMaxClip.Location = new System.Drawing.Point(10, 140);
            this.spinCPMaxClip.Name = "spinCPMaxClip";
            this.spinCPMaxClip.Size = new System.Drawing.Size(200, 20);
            this.gcCPair.Controls.Add(this.spinCPMaxClip);
            // 
            // spinConsideration
            // 
            this.spinConsideration.Location = new System.Drawing.Point(10, 166);
            this.spinConsideration.Name = "spinConsideration";
            this.spinConsideration.Size = new System.Drawing.Size(200, 20);
            this.gcCPair.Controls.Add(this.spinConsideration);
            // 
            // cbCPAuctionParticipation
            // 
            this.cbCPAuctionParticipation.Location = new System.Drawing.Point(10, 192);
            this.cbCPAuctionParticipation.Name = "cbCPAuctionParticipation";
            this.cbCPAuctionParticipation.Size = new System.Drawing.Size(200, 20);
            this.cbCPAuctionParticipation.Properties.Items.AddRange(new object[] {"None", "Open", "Close", "Both", "Closing Auction Only"});
            this.gcCPair.Controls.Add(this.cbCPAuctionParticipation);
            // 
            // btnCPSubmit
            // 
            this.btnCPSubmit.Location = new System.Drawing.Point(10, 218);
            this.btnCPSubmit.Name = "btnCPSubmit";
            this.btnCPSubmit.Size = new System.Drawing.Size(90, 23);
            this.btnCPSubmit.Text = "Submit";
            this.btnCPSubmit.Click += new System.EventHandler(this.btnCPSubmit_Click);
            this.gcCPair.Controls.Add(this.btnCPSubmit);
            // 
            // gcVPair
            // 
            this.gcVPair.Location = new System.Drawing.Point(5, 85);
            this.gcVPair.Name = "gcVPair";
            this.gcVPair.Size = new System.Drawing.Size(310, 235);
            this.gcVPair.Text = "Volume Pair";
            this.gcVPair.Visible = false;
            this.tpAlgo.Controls.Add(this.gcVPair);
            // 
            // tbVPInsBuy
            // 
            this.tbVPInsBuy.Location = new System.Drawing.Point(10, 10);
            this.tbVPInsBuy.Name = "tbVPInsBuy";
            this.tbVPInsBuy.Size = new System.Drawing.Size(200, 20);
            this.tbVPInsBuy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAlgoInstrument_KeyPress);
            this.tbVPInsBuy.Validated += new System.EventHandler(this.txtAlgoInstrument_Validated);
            this.gcVPair.Controls.Add(this.tbVPInsBuy);
            // 
            // tbVPInsSell
            // 
            this.tbVPInsSell.Location = new System.Drawing.Point(10, 36);
            this.tbVPInsSell.Name = "tbVPInsSell";
            this.tbVPInsSell.Size = new System.Drawing.Size(200, 20);
            this.tbVPInsSell.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAlgoInstrument_KeyPress);
            this.tbVPInsSell.Validated += new System.EventHandler(this.txtAlgoInstrument_Validated);
            this.gcVPair.Controls.Add(this.tbVPInsSell);
            // 
            // spinVPBuyVolume
            // 
            this.spinVPBuyVolume.Location = new System.Drawing.Point(10, 62);
            this.spinVPBuyVolume.Name = "spinVPBuyVolume";
            this.spinVPBuyVolume.Size = new System.Drawing.Size(200, 20);
            this.spinVPBuyVolume.Properties.IsFloatValue = false;
            this.gcVPair.Controls.Add(this.spinVPBuyVolume);
            // 
            // spinVPSellVolume
            // 
            this.spinVPSellVolume.Location = new System.Drawing.Point(10, 88);
            this.spinVPSellVolume.Name = "spinVPSellVolume";
            this.spinVPSellVolume.Size = new System.Drawing.Size(200, 20);
            this.spinVPSellVolume.Properties.IsFloatValue = false;
            this.gcVPair.Controls.Add(this.spinVPSellVolume);
            // 
            // spinVPRatio
            // 
            this.spinVPRatio.Location = new System.Drawing.Point(10, 114);
            this.spinVPRatio.Name = "spinVPRatio";
            this.spinVPRatio.Size = new System.Drawing.Size(200, 20);
            this.gcVPair.Controls.Add(this.spinVPRatio);
            // 
            // spinVPTolerance
            // 
            this.spinVPTolerance.Location = new System.Drawing.Point(10, 140);
            this.spinVPTolerance.Name = "spinVPTolerance";
            this.spinVPTolerance.Size = new System.Drawing.Size(200, 20);
            this.gcVPair.Controls.Add(this.spinVPTolerance);
            // 
            // spinVPMinClip
            // 
            this.spinVPMinClip.Location = new System.Drawing.Point(10, 166);
            this.spinVPMinClip.Name = "spinVPMinClip";
            this.spinVPMinClip.Size = new System.Drawing.Size(200, 20);
            this.gcVPair.Controls.Add(this.spinVPMinClip);
            // 
            // spinVPMaxClip
            // 
            this.spinVPMaxClip.Location = new System.Drawing.Point(10, 192);
            this.spinVPMaxClip.Name = "spinVPMaxClip";
            this.spinVPMaxClip.Size = new System.Drawing.Size(200, 20);
            this.gcVPair.Controls.Add(this.spinVPMaxClip);
            // 
            // cbVPAuctionParticipation
            // 
            this.cbVPAuctionParticipation.Location = new System.Drawing.Point(10, 218);
            this.cbVPAuctionParticipation.Name = "cbVPAuctionParticipation";
            this.cbVPAuctionParticipation.Size = new System.Drawing.Size(200, 20);
            this.cbVPAuctionParticipation.Properties.Items.AddRange(new object[] {"None", "Open", "Close", "Both", "Closing Auction Only"});
            this.gcVPair.Controls.Add(this.cbVPAuctionParticipation);
            // 
            // btnVPSubmit
            // 
            this.btnVPSubmit.Location = new System.Drawing.Point(10, 244);
            this.btnVPSubmit.Name = "btnVPSubmit";
            this.btnVPSubmit.Size = new System.Drawing.Size(90, 23);
            this.btnVPSubmit.Text = "Submit";
            this.btnVPSubmit.Click += new System.EventHandler(this.btnVPSubmit_Click);
            this.gcVPair.Controls.Add(this.btnVPSubmit);
            // 
            // gcVWap
            // 
            this.gcVWap.Location = new System.Drawing.Point(5, 85);
            this.gcVWap.Name = "gcVWap";
            this.gcVWap.Size = new System.Drawing.Size(310, 235);
            this.gcVWap.Text = "VWAP";
            this.gcVWap.Visible = false;
            this.tpAlgo.Controls.Add(this.gcVWap);
            // 
            // tbVWIns
            // 
            this.tbVWIns.Location = new System.Drawing.Point(10, 10);
            this.tbVWIns.Name = "tbVWIns";
            this.tbVWIns.Size = new System.Drawing.Size(200, 20);
            this.tbVWIns.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAlgoInstrument_KeyPress);
            this.tbVWIns.Validated += new System.EventHandler(this.txtAlgoInstrument_Validated);
            this.gcVWap.Controls.Add(this.tbVWIns);
            // 
            // cbVWSide
            // 
            this.cbVWSide.Location = new System.Drawing.Point(10, 36);
            this.cbVWSide.Name = "cbVWSide";
            this.cbVWSide.Size = new System.Drawing.Size(200, 20);
            this.cbVWSide.Properties.Items.AddRange(new object[] {"Buy", "Sell"});
            this.gcVWap.Controls.Add(this.cbVWSide);
            // 
            // spinVWVolume
            // 
            this.spinVWVolume.Location = new System.Drawing.Point(10, 62);
            this.spinVWVolume.Name = "spinVWVolume";
            this.spinVWVolume.Size = new System.Drawing.Size(200, 20);
            this.gcVWap.Controls.Add(this.spinVWVolume);
            // 
            // spinVWLimitPrice
            // 
            this.spinVWLimitPrice.Location = new System.Drawing.Point(10, 88);
            this.spinVWLimitPrice.Name = "spinVWLimitPrice";
            this.spinVWLimitPrice.Size = new System.Drawing.Size(200, 20);
            this.gcVWap.Controls.Add(this.spinVWLimitPrice);
            // 
            // spinVWCompletionPrice
            // 
            this.spinVWCompletionPrice.Location = new System.Drawing.Point(10, 114);
            this.spinVWCompletionPrice.Name = "spinVWCompletionPrice";
            this.spinVWCompletionPrice.Size = new System.Drawing.Size(200, 20);
            this.gcVWap.Controls.Add(this.spinVWCompletionPrice);
            // 
            // timeVWStart
            // 
            this.timeVWStart.Location = new System.Drawing.Point(10, 140);
            this.timeVWStart.Name = "timeVWStart";
            this.timeVWStart.Size = new System.Drawing.Size(200, 20);
            this.gcVWap.Controls.Add(this.timeVWStart);
            // 
            // timeVWEnd
            // 
            this.timeVWEnd.Location = new System.Drawing.Point(10, 166);
            this.timeVWEnd.Name = "timeVWEnd";
            this.timeVWEnd.Size = new System.Drawing.Size(200, 20);
            this.gcVWap.Controls.Add(this.timeVWEnd);
            // 
            // btnVWSubmit
            // 
            this.btnVWSubmit.Location = new System.Drawing.Point(10, 192);
            this.btnVWSubmit.Name = "btnVWSubmit";
            this.btnVWSubmit.Size = new System.Drawing.Size(90, 23);
            this.btnVWSubmit.Text = "Submit";
            this.btnVWSubmit.Click += new System.EventHandler(this.btnVWSubmit_Click);
            this.gcVWap.Controls.Add(this.btnVWSubmit);
            // 
            // gcTWap
            // 
            this.gcTWap.Location = new System.Drawing.Point(5, 85);
            this.gcTWap.Name = "gcTWap";
            this.gcTWap.Size = new System.Drawing.Size(310, 235);
            this.gcTWap.Text = "TWAP";
            this.gcTWap.Visible = false;
            this.tpAlgo.Controls.Add(this.gcTWap);
            // 
            // tbTWIns
            // 
            this.tbTWIns.Location = new System.Drawing.Point(10, 10);
            this.tbTWIns.Name = "tbTWIns";
            this.tbTWIns.Size = new System.Drawing.Size(200, 20);
            this.tbTWIns.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAlgoInstrument_KeyPress);
            this.tbTWIns.Validated += new System.EventHandler(this.txtAlgoInstrument_Validated);
            this.gcTWap.Controls.Add(this.tbTWIns);
            // 
            // cbTWSide
            // 
            this.cbTWSide.Location = new System.Drawing.Point(10, 36);
            this.cbTWSide.Name = "cbTWSide";
            this.cbTWSide.Size = new System.Drawing.Size(200, 20);
            this.cbTWSide.Properties.Items.AddRange(new object[] {"Buy", "Sell"});
            this.gcTWap.Controls.Add(this.cbTWSide);
            // 
            // spinTWVolume
            // 
            this.spinTWVolume.Location = new System.Drawing.Point(10, 62);
            this.spinTWVolume.Name = "spinTWVolume";
            this.spinTWVolume.Size = new System.Drawing.Size(200, 20);
            this.gcTWap.Controls.Add(this.spinTWVolume);
            // 
            // spinTWLimitPrice
            // 
            this.spinTWLimitPrice.Location = new System.Drawing.Point(10, 88);
            this.spinTWLimitPrice.Name = "spinTWLimitPrice";
            this.spinTWLimitPrice.Size = new System.Drawing.Size(200, 20);
            this.gcTWap.Controls.Add(this.spinTWLimitPrice);
            // 
            // spinTWCompletionPrice
            // 
            this.spinTWCompletionPrice.Location = new System.Drawing.Point(10, 114);
            this.spinTWCompletionPrice.Name = "spinTWCompletionPrice";
            this.spinTWCompletionPrice.Size = new System.Drawing.Size(200, 20);
            this.gcTWap.Controls.Add(this.spinTWCompletionPrice);
            // 
            // timeTWStart
            // 
            this.timeTWStart.Location = new System.Drawing.Point(10, 140);
            this.timeTWStart.Name = "timeTWStart";
            this.timeTWStart.Size = new System.Drawing.Size(200, 20);
            this.gcTWap.Controls.Add(this.timeTWStart);
            // 
            // timeTWEnd
            // 
            this.timeTWEnd.Location = new System.Drawing.Point(10, 166);
            this.timeTWEnd.Name = "timeTWEnd";
            this.timeTWEnd.Size = new System.Drawing.Size(200, 20);
            this.gcTWap.Controls.Add(this.timeTWEnd);
            // 
            // btnTWSubmit
            // 
            this.btnTWSubmit.Location = new System.Drawing.Point(10, 192);
            this.btnTWSubmit.Name = "btnTWSubmit";
            this.btnTWSubmit.Size = new System.Drawing.Size(90, 23);
            this.btnTWSubmit.Text = "Submit";
            this.btnTWSubmit.Click += new System.EventHandler(this.btnTWSubmit_Click);
            this.gcTWap.Controls.Add(this.btnTWSubmit);
            // 
            // gcAbsolutePairs
            // 
            this.gcAbsolutePairs.Location = new System.Drawing.Point(5, 85);
            this.gcAbsolutePairs.Name = "gcAbsolutePairs";
            this.gcAbsolutePairs.Size = new System.Drawing.Size(310, 235);
            this.gcAbsolutePairs.Text = "Absolute Pairs";
            this.gcAbsolutePairs.Visible = false;
            this.tpAlgo.Controls.Add(this.gcAbsolutePairs);
            // 
            // tbAPInsBuy
            // 
            this.tbAPInsBuy.Location = new System.Drawing.Point(10, 10);
            this.tbAPInsBuy.Name = "tbAPInsBuy";
            this.tbAPInsBuy.Size = new System.Drawing.Size(200, 20);
            this.tbAPInsBuy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAlgoInstrument_KeyPress);
            this.tbAPInsBuy.Validated += new System.EventHandler(this.txtAlgoInstrument_Validated);
            this.gcAbsolutePairs.Controls.Add(this.tbAPInsBuy);
            // 
            // tbAPInsSell
            // 
            this.tbAPInsSell.Location = new System.Drawing.Point(10, 36);
            this.tbAPInsSell.Name = "tbAPInsSell";
            this.tbAPInsSell.Size = new System.Drawing.Size(200, 20);
            this.tbAPInsSell.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAlgoInstrument_KeyPress);
            this.tbAPInsSell.Validated += new System.EventHandler(this.txtAlgoInstrument_Validated);
            this.gcAbsolutePairs.Controls.Add(this.tbAPInsSell);
            // 
            // spinAPSwapSpread
            // 
            this.spinAPSwapSpread.Location = new System.Drawing.Point(10, 62);
            this.spinAPSwapSpread.Name = "spinAPSwapSpread";
            this.spinAPSwapSpread.Size = new System.Drawing.Size(200, 20);
            this.gcAbsolutePairs.Controls.Add(this.spinAPSwapSpread);
            // 
            // spinAPMinClip
            // 
            this.spinAPMinClip.Location = new System.Drawing.Point(10, 88);
            this.spinAPMinClip.Name = "spinAPMinClip";
            this.spinAPMinClip.Size = new System.Drawing.Size(200, 20);
            this.gcAbsolutePairs.Controls.Add(this.spinAPMinClip);
            // 
            // spinAPMaxClip
            // 
            this.spinAPMaxClip.Location = new System.Drawing.Point(10, 114);
            this.spinAPMaxClip.Name = "spinAPMaxClip";
            this.spinAPMaxClip.Size = new System.Drawing.Size(200, 20);
            this.gcAbsolutePairs.Controls.Add(this.spinAPMaxClip);
            // 
            // spinAPSwapBehaviour
            // 
            this.spinAPSwapBehaviour.Location = new System.Drawing.Point(10, 140);
            this.spinAPSwapBehaviour.Name = "spinAPSwapBehaviour";
            this.spinAPSwapBehaviour.Size = new System.Drawing.Size(200, 20);
            this.gcAbsolutePairs.Controls.Add(this.spinAPSwapBehaviour);
            // 
            // btnABSPairSubmit
            // 
            this.btnABSPairSubmit.Location = new System.Drawing.Point(10, 166);
            this.btnABSPairSubmit.Name = "btnABSPairSubmit";
            this.btnABSPairSubmit.Size = new System.Drawing.Size(90, 23);
            this.btnABSPairSubmit.Text = "Submit";
            this.btnABSPairSubmit.Click += new System.EventHandler(this.btnABSPairSubmit_Click);
            this.gcAbsolutePairs.Controls.Add(this.btnABSPairSubmit);
            // 
            // gcTakeProfit
            // 
            this.gcTakeProfit.Location = new System.Drawing.Point(5, 85);
            this.gcTakeProfit.Name = "gcTakeProfit";
            this.gcTakeProfit.Size = new System.Drawing.Size(310, 235);
            this.gcTakeProfit.Text = "Take Profit";
            this.gcTakeProfit.Visible = false;
            this.tpAlgo.Controls.Add(this.gcTakeProfit);
            // 
            // btnHIDDENSubmit
            // 
            this.btnHIDDENSubmit.Location = new System.Drawing.Point(10, 10);
            this.btnHIDDENSubmit.Name = "btnHIDDENSubmit";
            this.btnHIDDENSubmit.Size = new System.Drawing.Size(90, 23);
            this.btnHIDDENSubmit.Text = "Submit";
            this.btnHIDDENSubmit.Click += new System.EventHandler(this.btnHIDDENSubmit_Click);
            this.gcTakeProfit.Controls.Add(this.btnHIDDENSubmit);
            // 
            // gcMarketParticipation
            // 
            this.gcMarketParticipation.Location = new System.Drawing.Point(5, 85);
            this.gcMarketParticipation.Name = "gcMarketParticipation";
            this.gcMarketParticipation.Size = new System.Drawing.Size(310, 235);
            this.gcMarketParticipation.Text = "Market Participation";
            this.gcMarketParticipation.Visible = false;
            this.tpAlgo.Controls.Add(this.gcMarketParticipation);
            // 
            // btnPARTICIPATIONSubmit
            // 
            this.btnPARTICIPATIONSubmit.Location = new System.Drawing.Point(10, 10);
            this.btnPARTICIPATIONSubmit.Name = "btnPARTICIPATIONSubmit";
            this.btnPARTICIPATIONSubmit.Size = new System.Drawing.Size(90, 23);
            this.btnPARTICIPATIONSubmit.Text = "Submit";
            this.btnPARTICIPATIONSubmit.Click += new System.EventHandler(this.btnPARTICIPATIONSubmit_Click);
            this.gcMarketParticipation.Controls.Add(this.btnPARTICIPATIONSubmit);
            // 
            // gcStopLoss
            // 
            this.gcStopLoss.Location = new System.Drawing.Point(5, 85);
            this.gcStopLoss.Name = "gcStopLoss";
            this.gcStopLoss.Size = new System.Drawing.Size(310, 235);
            this.gcStopLoss.Text = "Stop Loss";
            this.gcStopLoss.Visible = false;
            this.tpAlgo.Controls.Add(this.gcStopLoss);
            // 
            // btnSTOPLOSSSubmit
            // 
            this.btnSTOPLOSSSubmit.Location = new System.Drawing.Point(10, 10);
            this.btnSTOPLOSSSubmit.Name = "btnSTOPLOSSSubmit";
            this.btnSTOPLOSSSubmit.Size = new System.Drawing.Size(90, 23);
            this.btnSTOPLOSSSubmit.Text = "Submit";
            this.btnSTOPLOSSSubmit.Click += new System.EventHandler(this.btnSTOPLOSSSubmit_Click);
            this.gcStopLoss.Controls.Add(this.btnSTOPLOSSSubmit);
            // 
            // lbOrderCommentALGO
            // 
            this.lbOrderCommentALGO.Location = new System.Drawing.Point(10, 328);
            this.lbOrderCommentALGO.Name = "lbOrderCommentALGO";
            this.lbOrderCommentALGO.Size = new System.Drawing.Size(150, 20);
            this.lbOrderCommentALGO.Text = "Comment";
            this.tpAlgo.Controls.Add(this.lbOrderCommentALGO);
            // 
            // meOrderCommentALGO
            // 
            this.meOrderCommentALGO.Location = new System.Drawing.Point(10, 345);
            this.meOrderCommentALGO.Name = "meOrderCommentALGO";
            this.meOrderCommentALGO.Size = new System.Drawing.Size(290, 40);
            this.tpAlgo.Controls.Add(this.meOrderCommentALGO);
            // 
            // lookupBroker
            // 
            this.lookupBroker.Location = new System.Drawing.Point(10, 10);
            this.lookupBroker.Name = "lookupBroker";
            this.lookupBroker.Size = new System.Drawing.Size(200, 20);
            this.tpSyvirix.Controls.Add(this.lookupBroker);
            // 
            // lookupOrderType
            // 
            this.lookupOrderType.Location = new System.Drawing.Point(10, 36);
            this.lookupOrderType.Name = "lookupOrderType";
            this.lookupOrderType.Size = new System.Drawing.Size(200, 20);
            this.tpSyvirix.Controls.Add(this.lookupOrderType);
            // 
            // lookUpSyvirixAccount
            // 
            this.lookUpSyvirixAccount.Location = new System.Drawing.Point(10, 62);
            this.lookUpSyvirixAccount.Name = "lookUpSyvirixAccount";
            this.lookUpSyvirixAccount.Size = new System.Drawing.Size(200, 20);
            this.tpSyvirix.Controls.Add(this.lookUpSyvirixAccount);
            // 
            // spinOrderQty
            // 
            this.spinOrderQty.Location = new System.Drawing.Point(10, 88);
            this.spinOrderQty.Name = "spinOrderQty";
            this.spinOrderQty.Size = new System.Drawing.Size(200, 20);
            this.spinOrderQty.Properties.IsFloatValue = false;
            this.tpSyvirix.Controls.Add(this.spinOrderQty);
            // 
            // spinOrderPrice
            // 
            this.spinOrderPrice.Location = new System.Drawing.Point(10, 114);
            this.spinOrderPrice.Name = "spinOrderPrice";
            this.spinOrderPrice.Size = new System.Drawing.Size(200, 20);
            this.tpSyvirix.Controls.Add(this.spinOrderPrice);
            // 
            // spinSlip
            // 
            this.spinSlip.Location = new System.Drawing.Point(10, 140);
            this.spinSlip.Name = "spinSlip";
            this.spinSlip.Size = new System.Drawing.Size(200, 20);
            this.tpSyvirix.Controls.Add(this.spinSlip);
            // 
            // lookupYXBroker
            // 
            this.lookupYXBroker.Location = new System.Drawing.Point(10, 10);
            this.lookupYXBroker.Name = "lookupYXBroker";
            this.lookupYXBroker.Size = new System.Drawing.Size(200, 20);
            this.tpGardeVex.Controls.Add(this.lookupYXBroker);
            // 
            // lookUpYXOrderType
            // 
            this.lookUpYXOrderType.Location = new System.Drawing.Point(10, 36);
            this.lookUpYXOrderType.Name = "lookUpYXOrderType";
            this.lookUpYXOrderType.Size = new System.Drawing.Size(200, 20);
            this.tpGardeVex.Controls.Add(this.lookUpYXOrderType);
            // 
            // lookUpYXAccount
            // 
            this.lookUpYXAccount.Location = new System.Drawing.Point(10, 62);
            this.lookUpYXAccount.Name = "lookUpYXAccount";
            this.lookUpYXAccount.Size = new System.Drawing.Size(200, 20);
            this.tpGardeVex.Controls.Add(this.lookUpYXAccount);
            // 
            // spinYXOrderQty
            // 
            this.spinYXOrderQty.Location = new System.Drawing.Point(10, 88);
            this.spinYXOrderQty.Name = "spinYXOrderQty";
            this.spinYXOrderQty.Size = new System.Drawing.Size(200, 20);
            this.spinYXOrderQty.Properties.IsFloatValue = false;
            this.tpGardeVex.Controls.Add(this.spinYXOrderQty);
            // 
            // spinYXOrderPrice
            // 
            this.spinYXOrderPrice.Location = new System.Drawing.Point(10, 114);
            this.spinYXOrderPrice.Name = "spinYXOrderPrice";
            this.spinYXOrderPrice.Size = new System.Drawing.Size(200, 20);
            this.tpGardeVex.Controls.Add(this.spinYXOrderPrice);
            // 
            // spinYXSlip
            // 
            this.spinYXSlip.Location = new System.Drawing.Point(10, 140);
            this.spinYXSlip.Name = "spinYXSlip";
            this.spinYXSlip.Size = new System.Drawing.Size(200, 20);
            this.tpGardeVex.Controls.Add(this.spinYXSlip);
            // 
            // lookupBrokerSyvirixAgri
            // 
            this.lookupBrokerSyvirixAgri.Location = new System.Drawing.Point(10, 10);
            this.lookupBrokerSyvirixAgri.Name = "lookupBrokerSyvirixAgri";
            this.lookupBrokerSyvirixAgri.Size = new System.Drawing.Size(200, 20);
            this.tpSyvirixAgri.Controls.Add(this.lookupBrokerSyvirixAgri);
            // 
            // lookupOrderTypeSyvirixAgri
            // 
            this.lookupOrderTypeSyvirixAgri.Location = new System.Drawing.Point(10, 36);
            this.lookupOrderTypeSyvirixAgri.Name = "lookupOrderTypeSyvirixAgri";
            this.lookupOrderTypeSyvirixAgri.Size = new System.Drawing.Size(200, 20);
            this.tpSyvirixAgri.Controls.Add(this.lookupOrderTypeSyvirixAgri);
            // 
            // lookUpSyvirixAgriAccount
            // 
            this.lookUpSyvirixAgriAccount.Location = new System.Drawing.Point(10, 62);
            this.lookUpSyvirixAgriAccount.Name = "lookUpSyvirixAgriAccount";
            this.lookUpSyvirixAgriAccount.Size = new System.Drawing.Size(200, 20);
            this.tpSyvirixAgri.Controls.Add(this.lookUpSyvirixAgriAccount);
            // 
            // spinOrderQtySyvirixAgri
            // 
            this.spinOrderQtySyvirixAgri.Location = new System.Drawing.Point(10, 88);
            this.spinOrderQtySyvirixAgri.Name = "spinOrderQtySyvirixAgri";
            this.spinOrderQtySyvirixAgri.Size = new System.Drawing.Size(200, 20);
            this.spinOrderQtySyvirixAgri.Properties.IsFloatValue = false;
            this.tpSyvirixAgri.Controls.Add(this.spinOrderQtySyvirixAgri);
            // 
            // spinOrderPriceSyvirixAgri
            // 
            this.spinOrderPriceSyvirixAgri.Location = new System.Drawing.Point(10, 114);
            this.spinOrderPriceSyvirixAgri.Name = "spinOrderPriceSyvirixAgri";
            this.spinOrderPriceSyvirixAgri.Size = new System.Drawing.Size(200, 20);
            this.tpSyvirixAgri.Controls.Add(this.spinOrderPriceSyvirixAgri);
            // 
            // spinSlipSyvirixAgri
            // 
            this.spinSlipSyvirixAgri.Location = new System.Drawing.Point(10, 140);
            this.spinSlipSyvirixAgri.Name = "spinSlipSyvirixAgri";
            this.spinSlipSyvirixAgri.Size = new System.Drawing.Size(200, 20);
            this.tpSyvirixAgri.Controls.Add(this.spinSlipSyvirixAgri);
            // 
            // companyTradeInfo1
            // 
            this.companyTradeInfo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.companyTradeInfo1.Name = "companyTradeInfo1";
            this.companyTradeInfo1.Size = new System.Drawing.Size(371, 45);
            this.companyTradeInfo1.SymbolChanged += new System.EventHandler<SymbolChangedEventArgs>(this.companyTradeInfo1_SymbolChanged);
            // 
            // tradeDataControl1
            // 
            this.tradeDataControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tradeDataControl1.Name = "tradeDataControl1";
            this.tradeDataControl1.Size = new System.Drawing.Size(371, 45);
            // 
            // gridDepth
            // 
            this.gridDepth.Dock = System.Windows.Forms.DockStyle.Top;
            this.gridDepth.MainView = this.gridviewDepth;
            this.gridDepth.Name = "gridDepth";
            this.gridDepth.Size = new System.Drawing.Size(371, 150);
            this.gridDepth.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridviewDepth});
            // 
            // gridviewDepth
            // 
            this.gridviewDepth.GridControl = this.gridDepth;
            this.gridviewDepth.Name = "gridviewDepth";
            this.gridviewDepth.OptionsBehavior.Editable = false;
            this.gridviewDepth.OptionsView.ShowGroupPanel = false;
            this.gridviewDepth.OptionsView.ShowIndicator = false;
            // 
            // gridTrades
            // 
            this.gridTrades.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTrades.MainView = this.gridviewTrades;
            this.gridTrades.Name = "gridTrades";
            this.gridTrades.Size = new System.Drawing.Size(371, 150);
            this.gridTrades.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridviewTrades});
            // 
            // gridviewTrades
            // 
            this.gridviewTrades.GridControl = this.gridTrades;
            this.gridviewTrades.Name = "gridviewTrades";
            this.gridviewTrades.OptionsBehavior.Editable = false;
            this.gridviewTrades.OptionsView.ShowGroupPanel = false;
            this.gridviewTrades.OptionsView.ShowIndicator = false;
            // 
            // OrderEntryControl
            // 
            this.Controls.Add(this.gridTrades);
            this.Controls.Add(this.gridDepth);
            this.Controls.Add(this.tradeDataControl1);
            this.Controls.Add(this.companyTradeInfo1);
            this.Controls.Add(this.tcTabOrderTypes);
            this.Name = "OrderEntryControl";
            this.Size = new System.Drawing.Size(701, 410);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OrderEntry_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OrderEntryControl_DragEnter);
            this.DragLeave += new System.EventHandler(this.OrderEntry_DragLeave);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl tcTabOrderTypes;
        private DevExpress.XtraTab.XtraTabPage tpEquityOrder;
        private DevExpress.XtraTab.XtraTabPage tpCFD;
        private DevExpress.XtraTab.XtraTabPage tpSSF;
        private DevExpress.XtraTab.XtraTabPage tpAlgo;
        private DevExpress.XtraTab.XtraTabPage tpSyvirix;
        private DevExpress.XtraTab.XtraTabPage tpGardeVex;
        private DevExpress.XtraTab.XtraTabPage tpSyvirixAgri;
        private DevExpress.XtraEditors.ComboBoxEdit cbEquityBroker;
        private DevExpress.XtraEditors.LookUpEdit lookUpAccount;
        private DevExpress.XtraEditors.ComboBoxEdit cbEquityOrderType;
        private DevExpress.XtraEditors.SpinEdit spinQty;
        private DevExpress.XtraEditors.SpinEdit spinPrice;
        private DevExpress.XtraEditors.ComboBoxEdit cbOrderLifeEq;
        private DevExpress.XtraEditors.DateEdit dateExpiryDateEq;
        private DevExpress.XtraEditors.ComboBoxEdit ceStrategyCodeEq;
        private DevExpress.XtraEditors.MemoEdit meOrderCommentDMA;
        private DevExpress.XtraEditors.SimpleButton btnBuy;
        private DevExpress.XtraEditors.SimpleButton btnSell;
        private DevExpress.XtraEditors.ComboBoxEdit cbCFDBroker;
        private DevExpress.XtraEditors.LookUpEdit lookUpCFDAccount;
        private DevExpress.XtraEditors.SpinEdit spinCFDQty;
        private DevExpress.XtraEditors.SpinEdit spinCFDPrice;
        private DevExpress.XtraEditors.ComboBoxEdit cbOrderLifeCFD;
        private DevExpress.XtraEditors.DateEdit dateExpiryDateCFD;
        private DevExpress.XtraEditors.LabelControl lbStrategyCodeCFD;
        private DevExpress.XtraEditors.ComboBoxEdit ceStrategyCodeCFD;
        private DevExpress.XtraEditors.ComboBoxEdit cbSSFBroker;
        private DevExpress.XtraEditors.LookUpEdit lookUpSSFAccount;
        private DevExpress.XtraEditors.ComboBoxEdit cbSSFMaturityMonth;
        private DevExpress.XtraEditors.ComboBoxEdit cbOpenClose;
        private DevExpress.XtraEditors.SpinEdit spinSSFQty;
        private DevExpress.XtraEditors.SpinEdit spinSSFPrice;
        private DevExpress.XtraEditors.MemoEdit meOrderCommentSSF;
        private DevExpress.XtraEditors.SimpleButton btnBuySSF;
        private DevExpress.XtraEditors.SimpleButton bntSellSSF;
        private DevExpress.XtraEditors.ComboBoxEdit cbAlgoBroker;
        private DevExpress.XtraEditors.LookUpEdit lookUpAlgoAccount;
        private DevExpress.XtraEditors.ComboBoxEdit cbAlgos;
        private DevExpress.XtraEditors.GroupControl gcCPair;
        private DevExpress.XtraEditors.TextEdit tbCPInsBuy;
        private DevExpress.XtraEditors.TextEdit tbCPInsSell;
        private DevExpress.XtraEditors.SpinEdit spinCPRatio;
        private DevExpress.XtraEditors.SpinEdit spinCPTolerance;
        private DevExpress.XtraEditors.SpinEdit spinCPMinClip;
        private DevExpress.XtraEditors.SpinEdit spinCPMaxClip;
        private DevExpress.XtraEditors.SpinEdit spinConsideration;
        private DevExpress.XtraEditors.ComboBoxEdit cbCPAuctionParticipation;
        private DevExpress.XtraEditors.SimpleButton btnCPSubmit;
        private DevExpress.XtraEditors.GroupControl gcVPair;
        private DevExpress.XtraEditors.TextEdit tbVPInsBuy;
        private DevExpress.XtraEditors.TextEdit tbVPInsSell;
        private DevExpress.XtraEditors.SpinEdit spinVPBuyVolume;
        private DevExpress.XtraEditors.SpinEdit spinVPSellVolume;
        private DevExpress.XtraEditors.SpinEdit spinVPRatio;
        private DevExpress.XtraEditors.SpinEdit spinVPTolerance;
        private DevExpress.XtraEditors.SpinEdit spinVPMinClip;
        private DevExpress.XtraEditors.SpinEdit spinVPMaxClip;
        private DevExpress.XtraEditors.ComboBoxEdit cbVPAuctionParticipation;
        private DevExpress.XtraEditors.SimpleButton btnVPSubmit;
        private DevExpress.XtraEditors.GroupControl gcVWap;
        private DevExpress.XtraEditors.TextEdit tbVWIns;
        private DevExpress.XtraEditors.ComboBoxEdit cbVWSide;
        private DevExpress.XtraEditors.SpinEdit spinVWVolume;
        private DevExpress.XtraEditors.SpinEdit spinVWLimitPrice;
        private DevExpress.XtraEditors.SpinEdit spinVWCompletionPrice;
        private DevExpress.XtraEditors.TimeEdit timeVWStart;
        private DevExpress.XtraEditors.TimeEdit timeVWEnd;
        private DevExpress.XtraEditors.SimpleButton btnVWSubmit;
        private DevExpress.XtraEditors.GroupControl gcTWap;
        private DevExpress.XtraEditors.TextEdit tbTWIns;
        private DevExpress.XtraEditors.ComboBoxEdit cbTWSide;
        private DevExpress.XtraEditors.SpinEdit spinTWVolume;
        private DevExpress.XtraEditors.SpinEdit spinTWLimitPrice;
        private DevExpress.XtraEditors.SpinEdit spinTWCompletionPrice;
        private DevExpress.XtraEditors.TimeEdit timeTWStart;
        private DevExpress.XtraEditors.TimeEdit timeTWEnd;
        private DevExpress.XtraEditors.SimpleButton btnTWSubmit;
        private DevExpress.XtraEditors.GroupControl gcAbsolutePairs;
        private DevExpress.XtraEditors.TextEdit tbAPInsBuy;
        private DevExpress.XtraEditors.TextEdit tbAPInsSell;
        private DevExpress.XtraEditors.SpinEdit spinAPSwapSpread;
        private DevExpress.XtraEditors.SpinEdit spinAPMinClip;
        private DevExpress.XtraEditors.SpinEdit spinAPMaxClip;
        private DevExpress.XtraEditors.SpinEdit spinAPSwapBehaviour;
        private DevExpress.XtraEditors.SimpleButton btnABSPairSubmit;
        private DevExpress.XtraEditors.GroupControl gcTakeProfit;
        private DevExpress.XtraEditors.SimpleButton btnHIDDENSubmit;
        private DevExpress.XtraEditors.GroupControl gcMarketParticipation;
        private DevExpress.XtraEditors.SimpleButton btnPARTICIPATIONSubmit;
        private DevExpress.XtraEditors.GroupControl gcStopLoss;
        private DevExpress.XtraEditors.SimpleButton btnSTOPLOSSSubmit;
        private DevExpress.XtraEditors.LabelControl lbOrderCommentALGO;
        private DevExpress.XtraEditors.MemoEdit meOrderCommentALGO;
        private DevExpress.XtraEditors.LookUpEdit lookupBroker;
        private DevExpress.XtraEditors.LookUpEdit lookupOrderType;
        private DevExpress.XtraEditors.LookUpEdit lookUpSyvirixAccount;
        private DevExpress.XtraEditors.SpinEdit spinOrderQty;
        private DevExpress.XtraEditors.SpinEdit spinOrderPrice;
        private DevExpress.XtraEditors.SpinEdit spinSlip;
        private DevExpress.XtraEditors.LookUpEdit lookupYXBroker;
        private DevExpress.XtraEditors.LookUpEdit lookUpYXOrderType;
        private DevExpress.XtraEditors.LookUpEdit lookUpYXAccount;
        private DevExpress.XtraEditors.SpinEdit spinYXOrderQty;
        private DevExpress.XtraEditors.SpinEdit spinYXOrderPrice;
        private DevExpress.XtraEditors.SpinEdit spinYXSlip;
        private DevExpress.XtraEditors.LookUpEdit lookupBrokerSyvirixAgri;
        private DevExpress.XtraEditors.LookUpEdit lookupOrderTypeSyvirixAgri;
        private DevExpress.XtraEditors.LookUpEdit lookUpSyvirixAgriAccount;
        private DevExpress.XtraEditors.SpinEdit spinOrderQtySyvirixAgri;
        private DevExpress.XtraEditors.SpinEdit spinOrderPriceSyvirixAgri;
        private DevExpress.XtraEditors.SpinEdit spinSlipSyvirixAgri;
        private CompanyTradeInfo companyTradeInfo1;
        private TradeDataControl tradeDataControl1;
        private DevExpress.XtraGrid.GridControl gridDepth;
        private DevExpress.XtraGrid.Views.Grid.GridView gridviewDepth;
        private DevExpress.XtraGrid.GridControl gridTrades;
        private DevExpress.XtraGrid.Views.Grid.GridView gridviewTrades;
    }
}
