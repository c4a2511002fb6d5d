/*
 * Builds and sends algorithmic orders from the algo section of the order entry control. Picking an
 * algorithm in cbAlgos hides every parameter panel, resets the start and end time editors, and
 * then shows and places the panel for the four algorithms that have one. Each submit button calls
 * ValidateAlgo and, if it passes, SendNewAlgoOrder with its own AlgoType. SendNewAlgoOrder fills a
 * SingleOrder from the shared account, broker and comment editors and from the chosen panel, packs
 * the algorithm parameters into an int-keyed string dictionary, checks the market data connection
 * and the optional confirmation, then hands the order to OrderManager and clears the form.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using DevExpress.XtraEditors.DXErrorProvider;
using Alvero.Trader.UserControls.Base;

#endregion

namespace Alvero.Trader.UserControls.QuotesTrading
{
    public partial class OrderEntryControl : UserControlBase
    {
        /// <summary>
        /// Runs on every change of the algorithm combo. All eight group controls are first hidden
        /// and disabled, so at most one panel is visible afterwards. For the four algorithms with a
        /// panel, that panel is placed at left 5, top 85, and the comment label and memo are moved
        /// to sit below it. The other four names match a case but change nothing, so they leave
        /// every panel hidden, as does an item text that matches no case.
        /// </summary>
        private void cbAlgos_SelectedIndexChanged(object sender, EventArgs e)
        {
            gcCPair.Visible = gcCPair.Enabled = false;
            gcVPair.Visible = gcVPair.Enabled = false;
            gcVWap.Visible = gcVWap.Enabled = false;
            gcTWap.Visible = gcTWap.Enabled = false;

            gcAbsolutePairs.Visible = gcAbsolutePairs.Enabled = false;
            gcTakeProfit.Visible = gcTakeProfit.Enabled = false;
            gcMarketParticipation.Visible = gcMarketParticipation.Enabled = false;
            gcStopLoss.Visible = gcStopLoss.Enabled = false;


            // Both start editors get the current time plus five minutes, and both end editors get
            // 16:50 today. For example, a change at 09:12 shows a start of 09:17 and an end of
            // 16:50. These values are rewritten on every selection change, so times the user
            // entered earlier are replaced whenever the algorithm is switched.
            timeTWStart.EditValue = timeVWStart.EditValue = DateTime.Now.AddMinutes(5);
            timeTWEnd.EditValue = timeVWEnd.EditValue = DateTime.Now.Date.AddHours(16).AddMinutes(50);

            // Matches on the item's display text, so each case string must equal the combo item
            // text exactly, including case and spaces.
            switch (cbAlgos.SelectedItem.ToString())
            {
                case "Consideration Pair":
                    this.gcCPair.Enabled = true;
                    this.gcCPair.Visible = true;
                    this.gcCPair.Top = 85;
                    this.gcCPair.Left = 5;
                    // The label goes 17 pixels above the memo. The heights differ by panel:
                    // 328/345 for the consideration pair, 278/295 for the volume pair, and 208/225
                    // for VWAP and TWAP.
                    this.lbOrderCommentALGO.Top = 328;
                    this.meOrderCommentALGO.Top = 345;
                    break;
                case "Volume Pair":
                    this.gcVPair.Enabled = true;
                    this.gcVPair.Visible = true;
                    this.gcVPair.Top = 85;
                    this.gcVPair.Left = 5;
                    this.lbOrderCommentALGO.Top = 278;
                    this.meOrderCommentALGO.Top = 295;
                    break;
                case "VWAP":
                    this.gcVWap.Enabled = true;
                    this.gcVWap.Visible = true;
                    this.gcVWap.Top = 85;
                    this.gcVWap.Left = 5;
                    this.lbOrderCommentALGO.Top = 208;
                    this.meOrderCommentALGO.Top = 225;
                    break;
                case "TWAP":
                    this.gcTWap.Enabled = true;
                    this.gcTWap.Visible = true;
                    this.gcTWap.Top = 85;
                    this.gcTWap.Left = 5;
                    this.lbOrderCommentALGO.Top = 208;
                    this.meOrderCommentALGO.Top = 225;
                    break;
                // These four panels were hidden above and none is shown here, so choosing any of
                // these names leaves no parameter panel on screen.
                case "Absolute Pairs":
                    break;
                case "Take Profit":
                    break;
                case "Market Participation":
                    break;
                case "Stop Loss":
                    break;

            }
        }

        /// <summary>
        /// Returns true only when InstrumentManager knows the symbol and its asset class is Stock.
        /// An unknown symbol and a non-stock instrument both show the same error box and return
        /// false.
        /// </summary>
        private bool ValidateSymbol(string symbol)
        {
            var instrument = InstrumentManager.GetInstrument(symbol);
            if (instrument != null)
            {
                if (instrument.AssetClass != AssetClass.Stock)
                {
                    XtraMessageBox.Show("Symbol : " + symbol + " can not be traded!", "Invalid Symbol",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }

            XtraMessageBox.Show("Symbol : " + symbol + " can not be traded!", "Invalid Symbol",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }


        /// <summary>
        /// Every submit handler follows this pattern. The order is built and sent only when
        /// ValidateAlgo accepts the same AlgoType that is then passed to SendNewAlgoOrder.
        /// </summary>
        private void btnCPSubmit_Click(object sender, EventArgs e)
        {
            if (ValidateAlgo(AlgoType.CPAIR))
                SendNewAlgoOrder(AlgoType.CPAIR);
        }

        private void btnVPSubmit_Click(object sender, EventArgs e)
        {
            if (ValidateAlgo(AlgoType.VPAIR))
                SendNewAlgoOrder(AlgoType.VPAIR);
        }

        private void btnVWSubmit_Click(object sender, EventArgs e)
        {
            if (ValidateAlgo(AlgoType.VWAP))
                SendNewAlgoOrder(AlgoType.VWAP);
        }

        private void btnTWSubmit_Click(object sender, EventArgs e)
        {
            if (ValidateAlgo(AlgoType.TWAP))
                SendNewAlgoOrder(AlgoType.TWAP);
        }

        private void btnABSPairSubmit_Click(object sender, EventArgs e)
        {
            if (ValidateAlgo(AlgoType.ABS_PAIR))
                SendNewAlgoOrder(AlgoType.ABS_PAIR);
        }

        private void btnHIDDENSubmit_Click(object sender, EventArgs e)
        {
            if (ValidateAlgo(AlgoType.HIDDEN))
                SendNewAlgoOrder(AlgoType.HIDDEN);
        }

        private void btnPARTICIPATIONSubmit_Click(object sender, EventArgs e)
        {
            if (ValidateAlgo(AlgoType.PARTICIPATION))
                SendNewAlgoOrder(AlgoType.PARTICIPATION);
        }

        private void btnSTOPLOSSSubmit_Click(object sender, EventArgs e)
        {
            if (ValidateAlgo(AlgoType.STOPLOSS))
                SendNewAlgoOrder(AlgoType.STOPLOSS);
        }

        /// <summary>
        /// Builds one SingleOrder for the given algorithm and sends it. The order's own symbol,
        /// side, price and quantity describe the main leg, and everything specific to the algorithm
        /// travels in ExtraProperties. The method returns early without sending on an illegal
        /// comment, a declined data warning or a declined confirmation.
        /// </summary>
        private void SendNewAlgoOrder(AlgoType atype)
        {
            // These casts run before the try block, so a value of another type throws here without
            // showing the error box below.
            string account = (string) lookUpAlgoAccount.EditValue;
            CounterParty broker = (CounterParty) cbAlgoBroker.SelectedItem;
            // Key 0 carries the algorithm name and the other keys carry parameter values as text.
            // Dictionary.Add throws on a repeated key, so each case adds every key only once.
            Dictionary<int, string> dict = new Dictionary<int, string>();

            try
            {
                string message;
                var order = new SingleOrder();
                order.Account = account;
                order.CounterParty = broker;
                // Provider id 125, dealer deal type and an expiry of today are set the same way
                // for every algorithm type.
                order.ProviderId = 125;
                order.DealType = DealType.Dealer;
                order.ExpiryDate = DateTime.Today;

                // Comment stays empty unless the memo has text. If that text contains any of
                // illegalchars, a warning is shown and the method returns before anything is sent.
                // The characters listed in the warning are literal text.
                order.Comment = "";
                if (!string.IsNullOrEmpty(meOrderCommentALGO.Text))
                {
                    if (meOrderCommentALGO.Text.IndexOfAny(illegalchars) > -1)
                    {
                        XtraMessageBox.Show(
                            "The following characters are not allowed in the comments field:  " + "! @ # $ % ^ & * ( ) + = -" +
                            "",
                            "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }

                    order.Comment = meOrderCommentALGO.Text;
                }

                // The confirmation text starts with the combo's current value, and each case
                // appends one tab-aligned line per parameter.
                message = "Submit " + cbAlgos.EditValue.ToString() + " Algo order?" + Environment.NewLine;

                switch (atype)
                {
                    case AlgoType.CPAIR:

                        // For a consideration pair the order itself is a market buy of quantity 1
                        // at price 0 on the buy instrument. The sell instrument goes under key 55
                        // and the fixed quantity "1" under key 38.
                        order.Symbol = tbCPInsBuy.EditValue.ToString();
                        order.OrderPrice = 0;
                        order.OrderType = OrderType.Market;
                        order.Side = Side.Buy;
                        order.OrderQty = 1;

                        dict.Add(0, "C_PAIR");
                        dict.Add(9571, spinCPRatio.EditValue.ToString());
                        dict.Add(9572, spinCPTolerance.EditValue.ToString());
                        dict.Add(9573, spinCPMinClip.EditValue.ToString());
                        dict.Add(9574, spinCPMaxClip.EditValue.ToString());
                        dict.Add(9575, spinConsideration.EditValue.ToString());

                        // Maps the display text to a single letter: Open to O, Close to C, Both to
                        // B, None to N and Closing Auction Only to A. Any other text falls back to
                        // N. Here the letter goes under key 9576 because 9575 already holds the
                        // consideration, whereas the volume pair uses 9575.
                        switch (cbCPAuctionParticipation.Text)
                        {
                            case "Open": dict.Add(9576, "O");
                                break;
                            case "Close": dict.Add(9576, "C");
                                break;
                            case "Both": dict.Add(9576, "B");
                                break;
                            case "None": dict.Add(9576, "N");
                                break;
                            case "Closing Auction Only": dict.Add(9576, "A");
                                break;
                            default: dict.Add(9576, "N");
                                break;
                        }
                        dict.Add(55, tbCPInsSell.EditValue.ToString());
                        dict.Add(38, "1");

                        message += "Buy Side             \t\t" + tbCPInsBuy.EditValue.ToString() + Environment.NewLine;
                        message += "Sell Side              \t\t" + tbCPInsSell.EditValue.ToString() + Environment.NewLine;
                        message += "Ratio                   \t\t" + spinCPRatio.EditValue.ToString() + Environment.NewLine;
                        message += "Tolerance %       \t\t" + spinCPTolerance.EditValue.ToString() + Environment.NewLine;
                        message += "Min Clip(R)          \t\t" + spinCPMinClip.EditValue.ToString() + Environment.NewLine;
                        message += "Max Clip(R)         \t\t" + spinCPMaxClip.EditValue.ToString() + Environment.NewLine;
                        message += "Consideration(R)    \t" + spinConsideration.EditValue.ToString() + Environment.NewLine;
                        message += "Auction Participation  " + cbCPAuctionParticipation.Text + Environment.NewLine;
                        break;

                    case AlgoType.VPAIR:
                        order.Symbol = tbVPInsBuy.EditValue.ToString();
                        order.OrderPrice = 0;
                        order.OrderType = OrderType.Market;
                        order.Side = Side.Buy;
                        // The buy volume is parsed with int.Parse from the spin editor's text.
                        // Text with a fractional part, such as "100.5", throws FormatException,
                        // which the catch below reports and rethrows.
                        order.OrderQty = int.Parse(spinVPBuyVolume.EditValue.ToString());

                        dict.Add(0, "VOL_PAIR");
                        dict.Add(9571, spinVPRatio.EditValue.ToString());
                        dict.Add(9572, spinVPTolerance.EditValue.ToString());
                        dict.Add(9573, spinVPMinClip.EditValue.ToString());
                        dict.Add(9574, spinVPMaxClip.EditValue.ToString());
                        switch (cbVPAuctionParticipation.Text)
                        {
                            case "Open": dict.Add(9575, "O");
                                break;
                            case "Close": dict.Add(9575, "C");
                                break;
                            case "Both": dict.Add(9575, "B");
                                break;
                            case "None": dict.Add(9575, "N");
                                break;
                            case "Closing Auction Only": dict.Add(9575, "A");
                                break;
                            default: dict.Add(9575, "N");
                                break;
                        }
                        dict.Add(55, tbVPInsSell.EditValue.ToString());
                        // The sell volume is passed through as text and is not parsed, unlike the
                        // buy volume.
                        dict.Add(38, spinVPSellVolume.EditValue.ToString());

                        message += "Buy Side             \t\t" + tbVPInsBuy.EditValue.ToString() + Environment.NewLine;
                        message += "Buy Volume             \t" + spinVPBuyVolume.EditValue.ToString() + Environment.NewLine;
                        message += "Sell Side              \t\t" + tbVPInsSell.EditValue.ToString() + Environment.NewLine;
                        message += "Sell Volume              \t" + spinVPSellVolume.EditValue.ToString() + Environment.NewLine;
                        message += "Ratio                   \t\t" + spinVPRatio.EditValue.ToString() + Environment.NewLine;
                        message += "Tolerance %       \t\t" + spinVPTolerance.EditValue.ToString() + Environment.NewLine;
                        message += "Min Clip(%)          \t\t" + spinVPMinClip.EditValue.ToString() + Environment.NewLine;
                        message += "Max Clip(%)         \t\t" + spinVPMaxClip.EditValue.ToString() + Environment.NewLine;
                        message += "Auction Participation  " + cbVPAuctionParticipation.Text + Environment.NewLine;

                        break;

                    case AlgoType.VWAP:
                        order.Symbol = tbVWIns.EditValue.ToString();
                        // Side comes from the combo's selected index, so the item order in
                        // cbVWSide must follow the Side enum values: index 0 maps to the Side
                        // value 0, index 1 to value 1.
                        order.Side = (Side) ((byte) cbVWSide.SelectedIndex);
                        // A limit price of 0 makes the order Market and any other value makes it
                        // Limit. For example, 0 gives Market and 25 gives Limit at 25. Because
                        // int.Parse is used, text with decimals throws FormatException.
                        order.OrderPrice = int.Parse(spinVWLimitPrice.EditValue.ToString());
                        order.OrderQty = int.Parse(spinVWVolume.EditValue.ToString());
                        if (order.OrderPrice == 0)
                            order.OrderType = OrderType.Market;
                        else
                            order.OrderType = OrderType.Limit;
                        dict.Add(0, "VWAP");
                        dict.Add(9571, spinVWCompletionPrice.EditValue.ToString());
                        // Start and end times are sent as two-digit hour and minute strings. For
                        // example, 9:05 becomes "09:05". Seconds and the date are dropped.
                        dict.Add(168,
                            ((DateTime) timeVWStart.EditValue).Hour.ToString("00") + ":" +
                            ((DateTime) timeVWStart.EditValue).Minute.ToString("00"));
                        dict.Add(126,
                            ((DateTime) timeVWEnd.EditValue).Hour.ToString("00") + ":" +
                            ((DateTime) timeVWEnd.EditValue).Minute.ToString("00"));
                        // VWAP sets key 9572 to "1" and TWAP sets it to "0". Otherwise the two
                        // cases fill the same keys from their own editors.
                        dict.Add(9572, "1");

                        message += "Side\t\t\t\t\t\t" + ((Side) ((byte) cbVWSide.SelectedIndex)) +
                                   Environment.NewLine;
                        message += "Instrument \t\t\t" + tbVWIns.EditValue.ToString() + Environment.NewLine;
                        message += "Volume   \t\t\t\t" + spinVWVolume.EditValue.ToString() + Environment.NewLine;
                        message += "Limit Price \t \t \t" + spinVWLimitPrice.EditValue.ToString() + Environment.NewLine;
                        message += "Completion Price\t" + spinVWCompletionPrice.EditValue.ToString() +
                                   Environment.NewLine;
                        message += "Start Time  \t\t\t" +
                                   ((DateTime) timeVWStart.EditValue).Hour.ToString("00") + ":" +
                                   ((DateTime) timeVWStart.EditValue).Minute.ToString("00") + Environment.NewLine;
                        message += "End Time\t\t\t\t" +
                                   ((DateTime) timeVWEnd.EditValue).Hour.ToString("00") + ":" +
                                   ((DateTime) timeVWEnd.EditValue).Minute.ToString("00") + Environment.NewLine;

                        break;

                    case AlgoType.TWAP:
                        order.Symbol = tbTWIns.EditValue.ToString();
                        // Mirrors the VWAP case field for field, using the TWAP editors, so item
                        // order in cbTWSide must also follow the Side enum values.
                        order.Side = (Side) ((byte) cbTWSide.SelectedIndex);
                        order.OrderPrice = int.Parse(spinTWLimitPrice.EditValue.ToString());
                        order.OrderQty = int.Parse(spinTWVolume.EditValue.ToString());
                        if (order.OrderPrice == 0)
                            order.OrderType = OrderType.Market;
                        else
                            order.OrderType = OrderType.Limit;
                        dict.Add(0, "TWAP");
                        dict.Add(9571, spinTWCompletionPrice.EditValue.ToString());
                        dict.Add(168,
                            ((DateTime) timeTWStart.EditValue).Hour.ToString("00") + ":" +
                            ((DateTime) timeTWStart.EditValue).Minute.ToString("00"));
                        dict.Add(126,
                            ((DateTime) timeTWEnd.EditValue).Hour.ToString("00") + ":" +
                            ((DateTime) timeTWEnd.EditValue).Minute.ToString("00"));
                        dict.Add(9572, "0");

                        message += "Side\t\t\t\t\t\t" + ((Side) ((byte) cbTWSide.SelectedIndex)) +
                                   Environment.NewLine;
                        message += "Instrument \t\t\t" + tbTWIns.EditValue.ToString() + Environment.NewLine;
                        message += "Volume   \t\t\t\t" + spinTWVolume.EditValue.ToString() + Environment.NewLine;
                        message += "Limit Price \t \t \t" + spinTWLimitPrice.EditValue.ToString() + Environment.NewLine;
                        message += "Completion Price\t" + spinTWCompletionPrice.EditValue.ToString() +
                                   Environment.NewLine;
                        message += "Start Time  \t\t\t" +
                                   ((DateTime) timeTWStart.EditValue).Hour.ToString("00") + ":" +
                                   ((DateTime) timeTWStart.EditValue).Minute.ToString("00") + Environment.NewLine;
                        message += "End Time\t\t\t\t" +
                                   ((DateTime) timeTWEnd.EditValue).Hour.ToString("00") + ":" +
                                   ((DateTime) timeTWEnd.EditValue).Minute.ToString("00") + Environment.NewLine;
                        break;

                    case AlgoType.ABS_PAIR:
                        // Absolute pairs, like the consideration pair, send a market buy of
                        // quantity 1 on the buy instrument, and also set order.AlgoType. Auction
                        // participation is fixed at "N" under 9575, which is why the confirmation
                        // shows "None". Key 47 is fixed at "Agent", and no quantity key 38 is
                        // added.
                        order.Symbol = tbAPInsBuy.EditValue.ToString();
                        order.OrderPrice = 0;
                        order.OrderType = OrderType.Market;
                        order.Side = Side.Buy;
                        order.OrderQty = 1;
                        order.AlgoType = "ABS_PAIR";

                        dict.Add(0, "ABS_PAIR");
                        dict.Add(9571, spinAPSwapSpread.EditValue.ToString());
                        dict.Add(9572, spinAPMinClip.EditValue.ToString());
                        dict.Add(9573, spinAPMaxClip.EditValue.ToString());
                        dict.Add(9574, spinAPSwapBehaviour.EditValue.ToString());
                        dict.Add(9575, "N");
                        dict.Add(47, "Agent");

                        dict.Add(55, tbAPInsSell.EditValue.ToString());

                        message += "Buy Side             \t\t" + tbAPInsBuy.EditValue.ToString() + Environment.NewLine;
                        message += "Sell Side              \t\t" + tbAPInsSell.EditValue.ToString() + Environment.NewLine;
                        message += "Swap Spread          \t\t" + spinAPSwapSpread.EditValue.ToString() + Environment.NewLine;
                        message += "Min Clip             \t\t" + spinAPMinClip.EditValue.ToString() + Environment.NewLine;
                        message += "Max Clip            \t\t" + spinAPMaxClip.EditValue.ToString() + Environment.NewLine;
                        message += "Swap Behaviour      \t\t" + spinAPSwapBehaviour.EditValue.ToString() + Environment.NewLine;
                        message += "Auction Participation  " + "None" + Environment.NewLine;
                        break;

                    // These three types set nothing on the order and add no keys, yet they still
                    // go on to the quote lookup and sending below.
                    case AlgoType.HIDDEN:
                        break;

                    case AlgoType.PARTICIPATION:
                        break;

                    case AlgoType.STOPLOSS:
                        break;
                }

                // Attached only after the switch so that every key added by the chosen case goes
                // with the order.
                order.ExtraProperties = dict;

                // The provider for the connection check comes from the latest full quote for the
                // order's symbol, not from the order's own ProviderId of 125.
                byte providerid = BarTickManager.GetLatestFullQuote(order.Symbol).ProviderId;

                // When that provider's market data is not connected the user must confirm with
                // Yes. Answering No returns before the order is sent or the form is cleared.
                if (!ProviderManager.IsMarketDataConnected(providerid))
                {
                    DialogResult mbfeed =
                        XtraMessageBox.Show(
                            "The live data provider is not connected, are you sure you want to place this order?",
                            "Order Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (mbfeed == DialogResult.No)
                    {
                        return;
                    }
                }

                // The built parameter summary is shown only for the PerFixTrader flavour with
                // OrderConfirmation turned on. In every other case the order is sent with no
                // summary shown.
                if (ApplicationFlavour == AppFlavour.PerFixTrader && perFixAppSettings.OrderConfirmation)
                {
                    // Ask for confirmation
                    if (
                        XtraMessageBox.Show(message, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) ==
                        DialogResult.No)
                    {
                        return;
                    }
                }

                // The form is cleared and OnOrderPlaced is raised only after SendNewOrderSingle
                // returns. If sending throws, the entered values stay in place.
                OrderManager.SendNewOrderSingle(order);
                ClearOrderValues();

                OnOrderPlaced();
            }
            catch (Exception e)
            {
                // Any exception inside the try block is shown in an error box owned by this
                // control and then rethrown, so the caller of the click handler still receives it.
                XtraMessageBox.Show(this, e.Message, "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                throw e;
            }
        }
    }
}
