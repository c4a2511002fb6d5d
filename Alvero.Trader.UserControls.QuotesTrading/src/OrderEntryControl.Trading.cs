/*
 * Validates and sends orders from the control's entry tabs. Algo order parameters are checked per
 * algorithm type by ValidateAlgo. Instrument text editors are uppercased and resolved through
 * InstrumentManager, and found symbols are added to the watch list. The DMA and SSF buy and sell
 * buttons check that an account is chosen, then pass side, deal type, account, broker and comment
 * to SendNewOrderSingle. SendNewOrderSingle reads the shared symbol field and the tab editors,
 * builds a limit SingleOrder, runs its checks and confirmations in order, and hands the order to
 * OrderManager. On success it resets the entry editors and raises OrderPlaced, and the SSF
 * maturity list is computed from today's date.
 */
#region Using Directives

using System;
using System.Collections.Generic;


using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils;

using Alvero.Trader.Shared;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using Alvero.Trader.UserControls.Base;
using DevExpress.XtraEditors.Repository;

#endregion

namespace Alvero.Trader.UserControls.QuotesTrading
{
    public partial class OrderEntryControl : UserControlBase
    {
        #region Methods

        #region AlgoOrders

        /// <summary>
        /// Returns true only when every check for the given algorithm type passes. Each failure
        /// shows one message box and returns at once, so the user sees only the first problem. A
        /// type with no case falls to the default branch and returns false without a message. The
        /// spin and time editors are unboxed directly, so each must hold a decimal or a DateTime.
        /// </summary>
        private bool ValidateAlgo(AlgoType atype)
        {
            // Common Validation

            if (string.IsNullOrEmpty((string)lookUpAlgoAccount.EditValue))
            {
                XtraMessageBox.Show("You must select an account!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            #region CapitalProtection / Enhancem / Participation

            switch (atype)
            {
                case AlgoType.CPAIR:

                    if (string.IsNullOrEmpty((string)tbCPInsBuy.EditValue) || string.IsNullOrEmpty((string)tbCPInsSell.EditValue))
                    {
                        XtraMessageBox.Show("You must select an valid instrument for both Order Sides!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if (!ValidateSymbol((string)tbCPInsBuy.EditValue)) return false;
                    if (!ValidateSymbol((string)tbCPInsSell.EditValue)) return false;

                    // Only a max clip larger than the consideration is rejected; an equal value
                    // passes.
                    if ((decimal)spinCPMaxClip.EditValue > (decimal)spinConsideration.EditValue)
                    {
                        XtraMessageBox.Show("Max clip cannot be greater than consideration!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // Both bounds are inclusive: with a consideration of 1000, a min clip of 0 or
                    // 1000 passes, while -1 or 1000.01 fails.
                    if ((decimal)spinCPMinClip.EditValue < 0 || (decimal)spinCPMinClip.EditValue > (decimal)spinConsideration.EditValue)
                    {
                        XtraMessageBox.Show("Min clip must be > 0 and < Consideration!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }                    
                    break;

                case AlgoType.VPAIR:

                    if (string.IsNullOrEmpty((string)tbVPInsBuy.EditValue) || string.IsNullOrEmpty((string)tbVPInsSell.EditValue))
                    {
                        XtraMessageBox.Show("You must select an valid instrument for both Order Sides!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if (!ValidateSymbol((string)tbVPInsBuy.EditValue)) return false;
                    if (!ValidateSymbol((string)tbVPInsSell.EditValue)) return false;

                    // Each clip is checked on its own against the inclusive range 0 to 100.
                    if (((decimal)spinVPMinClip.EditValue) < 0 || ((decimal)spinVPMinClip.EditValue) > 100 || ((decimal)spinVPMaxClip.EditValue) < 0 || ((decimal)spinVPMaxClip.EditValue) > 100)
                    {
                        XtraMessageBox.Show("Min and Max clip must be between 0 - 100!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    break;

                case AlgoType.VWAP:

                    if (string.IsNullOrEmpty((string)tbVWIns.EditValue))
                    {
                        XtraMessageBox.Show("You must select an valid instrument!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if (!ValidateSymbol((string)tbVWIns.EditValue)) return false;

                    // Both bounds are built from today's date, so the start must be at or after
                    // 09:00 today and the end at or before 16:50 today. For example, a start of
                    // 08:59 or an end of 16:51 is rejected.
                    if ((DateTime)timeVWStart.EditValue < DateTime.Today.AddHours(9) || (DateTime)timeVWEnd.EditValue > DateTime.Today.AddHours(16).AddMinutes(50))
                    {
                        XtraMessageBox.Show("Time outside of valid time frame of 09:00 - 16:50 !", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // This runs after the window check, so a start inside the window that has
                    // already passed at submission time fails here.
                    if ((DateTime)timeVWStart.EditValue < DateTime.Now)
                    {
                        XtraMessageBox.Show("Order Start Time is in the past!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // Equal start and end times pass; only a start strictly later than the end is
                    // rejected.
                    if ((DateTime)timeVWStart.EditValue > (DateTime)timeVWEnd.EditValue)
                    {
                        XtraMessageBox.Show("Start time is after End time !", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // Any volume below 1 is rejected, including fractions such as 0.5.
                    if ((decimal)spinVWVolume.EditValue < decimal.One)
                    {
                        XtraMessageBox.Show("Order Volume cannot be zero !", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // this means we have to check the price limit

                    if ((decimal)spinVWLimitPrice.EditValue != decimal.Zero || (decimal)spinVWCompletionPrice.EditValue != decimal.Zero)
                    {
                        // The prices are compared only when at least one of them is non-zero. For
                        // a Buy the limit must be strictly above the completion price, so a limit
                        // of 100 with a completion of 100 fails.
                        if (cbVWSide.Text == "Buy")
                        {
                            if ((decimal)spinVWLimitPrice.EditValue <= (decimal)spinVWCompletionPrice.EditValue)
                            {
                                XtraMessageBox.Show("For a VWAP Buy order the Limit Price must be greater than the Completion Price !", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                        }

                        // Sell needs the limit strictly below the completion price. Side text
                        // other than exactly "Buy" or "Sell" skips both comparisons.
                        if (cbVWSide.Text == "Sell")
                        {
                            if ((decimal)spinVWLimitPrice.EditValue >= (decimal)spinVWCompletionPrice.EditValue)
                            {
                                XtraMessageBox.Show("For a VWAP Sell order the Limit Price must be less than the Completion Price !", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return false;
                            }
                        }
                    }

                    break;

                case AlgoType.TWAP:

                    if (string.IsNullOrEmpty((string)tbTWIns.EditValue))
                    {
                        XtraMessageBox.Show("You must select an valid instrument!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if (!ValidateSymbol((string)tbTWIns.EditValue)) return false;

                    // Same window as VWAP, but start-versus-end order is checked before the
                    // past-time check, so the first message differs when both fail. TWAP has no
                    // price limit checks.
                    if ((DateTime)timeTWStart.EditValue < DateTime.Today.AddHours(9) || (DateTime)timeTWEnd.EditValue > DateTime.Today.AddHours(16).AddMinutes(50))
                    {
                        XtraMessageBox.Show("Time outside of valid time frame of 09:00 - 16:50 !", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if ((DateTime)timeTWStart.EditValue > (DateTime)timeTWEnd.EditValue)
                    {
                        XtraMessageBox.Show("Start time is after End time !", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if ((DateTime)timeTWStart.EditValue < DateTime.Now)
                    {
                        XtraMessageBox.Show("Order Start Time is in the past!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if ((decimal)spinTWVolume.EditValue < decimal.One)
                    {
                        XtraMessageBox.Show("Order Volume cannot be zero !", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    break;

                case AlgoType.ABS_PAIR:

                    if (string.IsNullOrEmpty((string)tbAPInsBuy.EditValue) || string.IsNullOrEmpty((string)tbAPInsSell.EditValue))
                    {
                        XtraMessageBox.Show("You must select an valid instrument for both Order Sides!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // ABS_PAIR only needs both instruments present and resolvable.
                    if (!ValidateSymbol((string)tbAPInsBuy.EditValue)) return false;
                    if (!ValidateSymbol((string)tbAPInsSell.EditValue)) return false;

                    break;

                default:
                    return false;
            }

            #endregion CapitalProtection / Enhancem / Participation

            return true;
        }

        #endregion

        /// <summary>
        /// Looks up the instrument for the symbol. If none is found it shows an error and returns
        /// false; otherwise it adds the symbol and the instrument name to the watch list and
        /// returns true. Callers empty the editor on false.
        /// </summary>
        private bool SymbolChangedLocal(string symbol)
        {
            Instrument instrument = InstrumentManager.GetInstrument(symbol);

            if (instrument.IsNull())
            {
                XtraMessageBox.Show("Symbol : " + symbol + " could not be found!", "Invalid Symbol", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            AddToWatchList(symbol, instrument.Name);

            return true;
        }

        // strategy trader order tab's
        private void txtAlgoInstrument_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char 13 is the Enter key; only that key triggers resolution, and other keys pass
            // through untouched.
            if (e.KeyChar == (char)13)
            {
                ((TextEdit)sender).EditValue = ((TextEdit)sender).EditValue.Value().ToUpper();

                // The text is uppercased before lookup so the editor and the lookup use the same
                // case; an unknown symbol empties the editor.
                if (!SymbolChangedLocal((string)((TextEdit)sender).EditValue))
                {
                    ((TextEdit)sender).EditValue = string.Empty;
                }
            }
        }

        /// <summary>
        /// Runs after the editor passes validation and follows the same uppercase-and-resolve path
        /// as Enter. A null value returns early, so an empty field is not looked up.
        /// </summary>
        private void txtAlgoInstrument_Validated(object sender, EventArgs e)
        {
            if (((TextEdit)sender).EditValue.IsNull()) return;

            ((TextEdit)sender).EditValue = ((TextEdit)sender).EditValue.Value().ToUpper();

            if (!SymbolChangedLocal((string)((TextEdit)sender).EditValue))
            {
                ((TextEdit)sender).EditValue = string.Empty;
            }
        }

        #region Trading Stuff

        /// <summary>
        /// Builds and sends one limit order for the control's symbol field, not for a parameter.
        /// Each failed check shows a message and returns without sending, and the editors keep
        /// their values, except the SSF quantity, which is zeroed on a bad lot size. Only
        /// instruments of asset class Future or ContractForDifference pass; a missing instrument
        /// gets the same message.
        /// </summary>
        private void SendNewOrderSingle(Side side, DealType dealtype, string account, CounterParty cp, string comment)
        {
            Instrument instr = InstrumentManager.GetInstrument(symbol);
            if (instr.IsNotNull())
            {
                if ((instr.AssetClass != AssetClass.Future) && (instr.AssetClass != AssetClass.ContractForDifference))
                {
                    XtraMessageBox.Show("Symbol : " + symbol + " can not be traded!", "Invalid Symbol", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                XtraMessageBox.Show("Symbol : " + symbol + " can not be traded!", "Invalid Symbol", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                SingleOrder order = new SingleOrder();
                order.Symbol = symbol;
                order.Account = account;
                order.CounterParty = cp;
                order.Side = side;
                order.ProviderId = (byte) 125;
                order.OrderType = OrderType.Limit;

                // Price and quantity are read again further down from the editors of the chosen
                // deal type, overwriting these. A value that does not parse throws, and the catch
                // block reports it.
                order.OrderPrice = double.Parse(spinPrice.EditValue.ToString());
                order.OrderQty = int.Parse(spinQty.EditValue.ToString());

                order.DealType = dealtype;
                order.DisclosedQty = 0;

                int expindex = 0;

                order.Comment = "";
                if (!string.IsNullOrEmpty(comment))
                {
                    // Any character from illegalchars rejects the whole order rather than being
                    // stripped. An empty or null comment skips the check and leaves the comment
                    // empty.
                    if (comment.IndexOfAny(illegalchars) > -1)
                    {
                        XtraMessageBox.Show("The following characters are not allowed in the comments field:  ! @ # $ % ^ & * ( ) + = -", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    order.Comment = comment;
                }

                // The order-life index picks the expiry mode. CFD reads the CFD combo, and Equity,
                // DMA and Hot read the equity combo. Every other deal type, such as SSF, is forced
                // to index 0.
                if (dealtype == DealType.CFD || dealtype == DealType.Equity || dealtype == DealType.DMA || dealtype == DealType.Hot)
                {
                    if (dealtype == DealType.CFD)
                    {
                        expindex = cbOrderLifeCFD.SelectedIndex;
                    }
                    else
                    {
                        expindex = cbOrderLifeEq.SelectedIndex;
                    }
                }
                else
                {
                    expindex = 0;
                }

                // Index 0 is a day order expiring today; any other index is a good-until-date
                // order.
                if (expindex == 0)
                {
                    order.ExpiryDate = DateTime.Today; // Gtx
                }
                else
                {
                    // DMA can select a non-zero life on the equity combo but is rejected here.
                    // Only CFD, Equity and Hot may carry a future expiry date.
                    if (dealtype != DealType.CFD && dealtype != DealType.Equity && dealtype != DealType.Hot)
                    {
                        XtraMessageBox.Show("For good until date orders, the order type must be routed!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (dealtype == DealType.CFD)
                    {
                        // set the expiry to end of day
                        order.ExpiryDate = ((DateTime)dateExpiryDateCFD.EditValue).AddHours((double)23).AddMinutes(59);
                    }
                    else
                    {
                        order.ExpiryDate = ((DateTime)dateExpiryDateEq.EditValue).AddHours((double)23).AddMinutes(59);
                    }

                    // The expiry already has 23:59 added, so a date exactly 90 days ahead lands
                    // 23:59 past the limit and is rejected; the latest accepted date is 89 days
                    // ahead. This check runs before the weekend adjustment.
                    if (order.ExpiryDate > DateTime.Today.AddDays(90))
                    {
                        XtraMessageBox.Show("Expiry date for good until date orders, can not be more than 90 days in the future!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // data check
                    if (order.ExpiryDate.DayOfWeek == DayOfWeek.Saturday)
                    {
                        // Weekend expiries move back to the preceding Friday: Saturday by one day,
                        // Sunday by two. A moved Saturday becomes a Friday, so at most one of the
                        // two branches applies.
                        order.ExpiryDate = order.ExpiryDate.AddDays(-1);
                    }

                    if (order.ExpiryDate.DayOfWeek == DayOfWeek.Sunday)
                    {
                        order.ExpiryDate = order.ExpiryDate.AddDays(-2);
                    }
                }

                if (order.DealType == DealType.SSF)
                {
                    order.OrderPrice = double.Parse(spinSSFPrice.EditValue.ToString());
                    order.OrderQty = int.Parse(spinSSFQty.EditValue.ToString());

                    // This is the lot-size test. For example, 250 gives 2.5, truncated to 2,
                    // leaving 0.5, so the order is rejected and the SSF quantity reset; 300 gives
                    // 3.0 and passes. A negative quantity such as -150 leaves -0.5, passes here,
                    // and is caught by the quantity check below.
                    double modulo = order.OrderQty / 100.0;
                    double floor = Math.Truncate(modulo );
                    if (modulo - floor > 0)
                    {
                        XtraMessageBox.Show("SSF Order Quantity must be in multiples of 100", "Quantity Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        spinSSFQty.EditValue = 0;
                        return;
                    }

                    // The maturity is parsed back from the selected item's text, so the combo
                    // needs a selection whose text DateTime.Parse accepts. The open/close value is
                    // cast straight from the selected combo item.
                    order.MaturityMonthYear = DateTime.Parse(cbSSFMaturityMonth.SelectedItem.ToString());
                    order.OpenClose = (OpenClose)cbOpenClose.SelectedItem;
                }
                else if (order.DealType == DealType.CFD)
                {
                    order.OrderPrice = double.Parse(spinCFDPrice.EditValue.ToString());
                    order.OrderQty = int.Parse(spinCFDQty.EditValue.ToString());
                }
                else
                {
                    order.OrderPrice = double.Parse(spinPrice.EditValue.ToString());
                    order.OrderQty = int.Parse(spinQty.EditValue.ToString());
                }

                if (order.DealType == DealType.DMA || order.DealType == DealType.Equity || order.DealType == DealType.Hot)
                {
                    // The strategy code is attached only when its editor is visible and the broker
                    // name, uppercased, matches one fixed name; otherwise ExtraProperties is left
                    // unset.
                    if ((ceStrategyCodeEq.Visible) && (cp.Name.ToUpper() == "NEDGROUP SECURITIES"))
                    {
                        order.ExtraProperties =  ceStrategyCodeEq.Text;
                    }
                }

                if (order.DealType == DealType.CFD)
                {
                    if ((ceStrategyCodeCFD.Visible) && (cp.Name.ToUpper() == "NEDGROUP SECURITIES"))
                    {
                        order.ExtraProperties = ceStrategyCodeCFD.Text;
                    }
                }

                // These checks run after the deal-type-specific values are loaded, so they test
                // the quantity and price that are actually sent.
                if (order.OrderQty <= 0)
                {
                    XtraMessageBox.Show("The order quantity can not be 0 or less!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (order.OrderPrice <= 0)
                {
                    XtraMessageBox.Show("The order price can not be 0 or less!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The connection check uses the provider of the symbol's latest full quote, not
                // the order's own provider id. Answering No cancels the order.
                byte mpid = BarTickManager.GetLatestFullQuote(order.Symbol).ProviderId;
                if (!ProviderManager.IsMarketDataConnected(mpid))
                {
                    DialogResult dr = XtraMessageBox.Show("The live data provider is not connected, are you sure you want to place this order?", "Order Warning",MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (dr == DialogResult.No)
                    {
                        return;
                    }
                }

                // The summary confirmation appears only in the Trading flavour with order
                // confirmation enabled in the settings; No cancels.
                if (ApplicationFlavour == AppFlavour.Trading && perFixAppSettings.OrderConfirmation)
                {
                    if (XtraMessageBox.Show("Submit " + order.Side.ToString() + " " + order.DealType.ToString() + " order for:" + "\r\nSymbol" + '\t' + '\t' + '\t' + order.Symbol.ToString() + "\r\nVolume" + '\t' + '\t' + '\t' + order.OrderQty +  "\r\nPrice" + '\t' + '\t' + '\t' + order.OrderPrice + "c", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }

                // The editors are reset and OrderPlaced is raised only after the manager call
                // returns, so an exception there leaves the entered values in place.
                OrderManager.SendNewOrderSingle(order);
                
                ClearOrderValues();

                OnOrderPlaced();
            }
            catch (Exception ex)
            {
                // Parse errors and manager failures are shown to the user, then rethrown so the
                // exception still reaches the caller.
                XtraMessageBox.Show(this, ex.Message, "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Raises OrderPlaced with this control as sender and null event args; the null check skips
        /// the call when there are no subscribers.
        /// </summary>
        public void OnOrderPlaced()
        {
            if (OrderPlaced != null)
            {
                OrderPlaced(this, null);
            }
        }

        /// <summary>
        /// Restores the entry editors after a successful send: both expiry dates go to today, and
        /// all three quantity spinners go to the configured default quantity.
        /// </summary>
        private void ClearOrderValues()
        {
            dateExpiryDateEq.EditValue = DateTime.Today;
            dateExpiryDateCFD.EditValue = DateTime.Today;
            spinQty.EditValue = spinCFDQty.EditValue = spinSSFQty.EditValue = perFixAppSettings.DefaultOrderQuantity;
            
            meOrderCommentDMA.Text = "";
                        
        }

        #endregion

        #region DMA

        /// <summary>
        /// Checks the account before sending a DMA-tab buy. Deal type and broker come from the
        /// equity combos as they stand, and the casts expect a selection of those types.
        /// </summary>
        private void btnBuy_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty((string)lookUpAccount.EditValue))
            {
                XtraMessageBox.Show("You must select an account!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                SendNewOrderSingle(Side.Buy, (DealType)cbEquityOrderType.SelectedItem, (string)lookUpAccount.EditValue, (CounterParty)cbEquityBroker.SelectedItem, meOrderCommentDMA.Text);
        }

        /// <summary>
        /// Works the same as the buy button, with the sell side.
        /// </summary>
        private void btnSell_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty((string)lookUpAccount.EditValue))
            {
                XtraMessageBox.Show("You must select an account!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                SendNewOrderSingle(Side.Sell, (DealType)cbEquityOrderType.SelectedItem, (string)lookUpAccount.EditValue, (CounterParty)cbEquityBroker.SelectedItem, meOrderCommentDMA.Text);
        }

        /// <summary>
        /// Selecting all on focus lets typed digits replace the old value instead of appending to
        /// it.
        /// </summary>
        private void spinQty_Enter(object sender, EventArgs e)
        {
            spinQty.SelectAll();
        }

        private void spinPrice_Enter(object sender, EventArgs e)
        {
            spinPrice.SelectAll();
        }

        #endregion

        #region SSF

        /// <summary>
        /// Refills the maturity combo from scratch so repeated calls do not stack duplicates. It
        /// then preselects the first entry, which the SSF order path parses as the maturity.
        /// </summary>
        private void LoadSSFMaturityDates()
        {
            cbSSFMaturityMonth.Properties.Items.Clear();
            cbSSFMaturityMonth.Properties.Sorted = true;

            List<SSFDate> dates = GetSSFExpiryDates();
            foreach (SSFDate date in dates)
            {
                cbSSFMaturityMonth.Properties.Items.Add(date);
            }

            cbSSFMaturityMonth.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the next four quarterly expiry dates that fall today or later.
        /// </summary>
        private List<SSFDate> GetSSFExpiryDates()
        {
            List<SSFDate> dates = new List<SSFDate>();

            List<DateTime> exdates = new List<DateTime>();

            // The quarterly expiries from this quarter on: the third Thursday of March, June,
            // September and December.
            for (DateTime month = new DateTime(DateTime.Today.Year, (DateTime.Today.Month + 2) / 3 * 3, 1); exdates.Count < 5; month = month.AddMonths(3))
            {
                // The start month is the last month of the current quarter: (Month + 2) / 3 * 3
                // maps months 1-3 to 3 and 4-6 to 6. The offset reaches the first Thursday, and
                // adding 14 gives the third. For example, a month starting on a Sunday gives (4 -
                // 0 + 7) % 7 = 4, so the 5th, plus 14 gives the 19th.
                exdates.Add(month.AddDays(((int)DayOfWeek.Thursday - (int)month.DayOfWeek + 7) % 7 + 14));
            }
           
            exdates.Sort();

            bool firstdate = false;

            foreach (DateTime date in exdates)
            {
                // Five candidates are made because the current quarter's date may already have
                // passed. Only that first date can be past, so at least four always survive and
                // the count check stops at exactly four.
                if (date >= DateTime.Today)
                {
                    if (!firstdate)
                    {
                        firstdate = true;
                        dates.Add(new SSFDate(date));
                    }
                    else
                    {
                        dates.Add(new SSFDate(date));

                        if (dates.Count == 4)
                        {
                            break;
                        }
                    }
                }
            }

            return dates;
        }

        /// <summary>
        /// SSF buy: the deal type is fixed to SSF, with account, broker and comment taken from the
        /// SSF tab.
        /// </summary>
        private void btnBuySSF_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty((string)lookUpSSFAccount.EditValue))
            {
                XtraMessageBox.Show("You must select an account!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                SendNewOrderSingle(Side.Buy, DealType.SSF, (string)lookUpSSFAccount.EditValue, (CounterParty)cbSSFBroker.SelectedItem, meOrderCommentSSF.Text);
        }
        
        private void cbSSFMaturityMonth_SelectedIndexChanged(object sender, EventArgs e) {}

        /// <summary>
        /// Works the same as the SSF buy, with the sell side.
        /// </summary>
        private void bntSellSSF_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty((string)lookUpSSFAccount.EditValue))
            {
                XtraMessageBox.Show("You must select an account!", "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
                SendNewOrderSingle(Side.Sell, DealType.SSF, (string)lookUpSSFAccount.EditValue, (CounterParty)cbSSFBroker.SelectedItem, meOrderCommentSSF.Text);
        }

        #endregion

        #endregion
    }
}
