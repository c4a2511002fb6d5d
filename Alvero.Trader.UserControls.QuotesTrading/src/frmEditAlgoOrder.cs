/*
 * Builds an edit dialog for one working algo order and round-trips its settings between the order
 * and a set of editors. The constructor looks the order up by id and stores it in the static
 * tmpOrder, which every later handler reads, so it must be set before the form is shown. Stored
 * extra properties are numbered string keys. PopulateEditForm decodes them into the editors, and
 * PlaceEditAlgo encodes the editors back into a new dictionary, so both methods must agree on each
 * key and each auction code. A Submit click runs ValidateEditAlgo, then PlaceEditAlgo.
 * PlaceEditAlgo changes tmpOrder in place, puts the captured values back if the user declines, and
 * otherwise hands the order to OrderManager.SendReplaceOrder.
 */
#region Using directives

using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// This is the dialog that edits a working algo order. It shows the one section matching the
    /// order's AlgoType, fills it from the order and its extra properties, validates the edits,
    /// then sends a replace request. A depth control beside the section shows the order's
    /// instrument.
    /// </summary>
    public class frmEditAlgoOrder : XtraForm
    {
        private string orderid;
        private string symbol;
        private Side side;
        private double price;
        private int qty;

        /// <summary>
        /// tmpOrder is static, so every instance's click, shown and place handlers act on the order
        /// found by whichever constructor ran last.
        /// </summary>
        static SingleOrder tmpOrder;

        /// <summary>
        /// Dispose releases this container only when it is non-null, and InitializeComponent here
        /// never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Constructors and Init

        /// <summary>
        /// Creates both sections and the depth control through InitializeComponent. The other
        /// constructors chain here with this(), so every control exists before they read or set it.
        /// </summary>
        public frmEditAlgoOrder()
            : base()
        {
            InitializeComponent();
        }

        public frmEditAlgoOrder(string orderid, string account, string symbol, int qty, double price, Side side)
            : this()
        {
 
        }

        /// <summary>
        /// Looks the order up by id and stores it in the static tmpOrder. The Shown handler and
        /// btnOK_Click depend on that value being set before the form is displayed.
        /// </summary>
        public frmEditAlgoOrder(SingleOrder order, string orderid)
            :this()
        {
            this.orderid = orderid;
            
            // The null check below handles an id with no match. The assignment also replaces any
            // order left in tmpOrder by an earlier dialog.
            tmpOrder = OrderManager.OrdersList.Find(orderid);
            // When the id is not in the list, no section is chosen and nothing is filled in. The
            // designer leaves the consideration pair section visible and enabled.
            if (tmpOrder == null) return;
            
            // ShowOrderEntryFor has to run before PopulateEditForm. It resets the VWAP and TWAP
            // time editors to now and 16:50, and PopulateEditForm then overwrites them with the
            // order's stored times. In the reverse order, the stored times would be lost.
            ShowOrderEntryFor(tmpOrder.AlgoType);
            PopulateEditForm(tmpOrder);            
        }

        /// <summary>
        /// This fills only the section for order.AlgoType. Symbols, volumes and prices come from
        /// the order and its paired leg, and the remaining fields come from the numbered extra
        /// properties.
        /// </summary>
        private void PopulateEditForm(SingleOrder order)
        {
            // The cast below replaces this empty dictionary straight away, so exProps ends up as
            // either the order's own dictionary or null.
            Dictionary<int, string> exProps = new Dictionary<int, string>();
            // Only the two pair types assign this. VWAP and TWAP edit a single order.
            SingleOrder pairedOrder = null;

            // If ExtraProperties is not a Dictionary<int, string>, exProps is null and the
            // indexers below throw. C_PAIR needs keys 9571 to 9576. VOL_PAIR needs 9571 to 9574,
            // and 9575 is optional. VWAP and TWAP need 9571, 168 and 126. A missing required key
            // throws KeyNotFoundException.
            exProps = order.ExtraProperties as Dictionary<int, string>;

            // An AlgoType that matches none of these cases leaves every editor at its designer
            // value or the value ShowOrderEntryFor reset it to.
            switch (order.AlgoType)
            {
                case "C_PAIR":
                    // If order.Side is neither Buy nor Sell, neither block runs and both
                    // instrument boxes stay empty, but the parameter keys below are still read.
                    if (order.Side == Side.Buy)
                    {
                        tbCPInsBuy.EditValue = order.Symbol;

                        // FindAlgoOrderPair supplies the other leg. When it returns null, the
                        // other instrument box stays empty, and ValidateEditAlgo then refuses the
                        // edit because both sides need an instrument.
                        pairedOrder = OrderManager.OrdersList.FindAlgoOrderPair(order);
                        if (pairedOrder != null)
                        {
                            tbCPInsSell.EditValue = pairedOrder.Symbol;
                        }
                    }

                    if (order.Side == Side.Sell)
                    {
                        tbCPInsSell.EditValue = order.Symbol;

                        pairedOrder = OrderManager.OrdersList.FindAlgoOrderPair(order);
                        if (pairedOrder != null)
                        {
                            tbCPInsBuy.EditValue = pairedOrder.Symbol;
                        }
                    }
                    
                    // The stored strings are assigned directly to EditValue. ValidateEditAlgo
                    // reads the C_PAIR values with Convert.ToDecimal, which also accepts a numeric
                    // string.
                    spinCPRatio.EditValue = exProps[9571];
                    spinCPTolerance.EditValue = exProps[9572];
                    spinCPMinClip.EditValue = exProps[9573];
                    spinCPMaxClip.EditValue = exProps[9574];
                    // For C_PAIR, key 9575 holds the consideration. In VOL_PAIR the same key holds
                    // the auction code.
                    spinConsideration.EditValue = exProps[9575];

                    // Each single-letter code maps to combo text, and PlaceEditAlgo maps the text
                    // back. Any unknown code shows as "None" and is therefore sent back as "N".
                    switch (exProps[9576])
                    {
                        case "O":
                            cbCPAuctionParticipation.Text = "Open";
                            break;
                        case "C":
                            cbCPAuctionParticipation.Text = "Close";
                            break;
                        case "B":
                            cbCPAuctionParticipation.Text = "Both";
                            break;
                        case "N":
                            cbCPAuctionParticipation.Text = "None";
                            break;
                        case "A":
                            cbCPAuctionParticipation.Text = "Closing Auction Only";
                            break;
                        // Text is set instead of SelectedIndex. Each label must therefore match an
                        // item string exactly, or PlaceEditAlgo's reverse switch will not
                        // recognise it and will send "N".
                        default:
                            cbCPAuctionParticipation.Text = "None";
                            break;
                    }
                    break;

                case "VOL_PAIR":
                    // The volume of the edited order's leg stays editable. The paired leg's volume
                    // is shown for reference and disabled.
                    if (order.Side == Side.Buy)
                    {
                        tbVPInsBuy.EditValue = order.Symbol;
                        // OrderQty is assigned as is and read back in PlaceEditAlgo with int.Parse
                        // on the editor's text.
                        spinVPBuyVolume.EditValue = order.OrderQty;
                        spinVPBuyVolume.Enabled = true;

                        pairedOrder = OrderManager.OrdersList.FindAlgoOrderPair(order);
                        if (pairedOrder != null)
                        {
                            tbVPInsSell.EditValue = pairedOrder.Symbol;
                            spinVPSellVolume.EditValue = pairedOrder.OrderQty;
                            // This editor is disabled only when a paired order is found. With no
                            // pair, the opposite volume keeps its designer value of 0 and stays
                            // enabled.
                            spinVPSellVolume.Enabled = false;
                        }
                    }

                    if (order.Side == Side.Sell)
                    {
                        tbVPInsSell.EditValue = order.Symbol;
                        spinVPSellVolume.EditValue = order.OrderQty;
                        spinVPSellVolume.Enabled = true;

                        pairedOrder = OrderManager.OrdersList.FindAlgoOrderPair(order);
                        if (pairedOrder != null)
                        {
                            tbVPInsBuy.EditValue = pairedOrder.Symbol;
                            spinVPBuyVolume.EditValue = pairedOrder.OrderQty;
                            spinVPBuyVolume.Enabled = false;
                        }
                    }

                    

                    // These are the VOL_PAIR copies of ratio, tolerance and clips. The C_PAIR
                    // editors with the same meaning stay untouched in their hidden section.
                    spinVPRatio.EditValue = exProps[9571];
                    spinVPTolerance.EditValue = exProps[9572];
                    spinVPMinClip.EditValue = exProps[9573];
                    spinVPMaxClip.EditValue = exProps[9574];

                    // Key 9575 may be absent for VOL_PAIR. In that case the switch reads the
                    // combo's own text ("None" from the designer), which matches no code and falls
                    // to the default "None".
                    switch (exProps.ContainsKey(9575) ? exProps[9575] : cbVPAuctionParticipation.Text)
                    {
                        case "O":
                            cbVPAuctionParticipation.Text = "Open";
                            break;
                        case "C":
                            cbVPAuctionParticipation.Text = "Close";
                            break;
                        case "B":
                            cbVPAuctionParticipation.Text = "Both";
                            break;
                        case "N":
                            cbVPAuctionParticipation.Text = "None";
                            break;
                        case "A":
                            cbVPAuctionParticipation.Text = "Closing Auction Only";
                            break;
                        default:
                            cbVPAuctionParticipation.Text = "None";
                            break;
                    }
                    break;

                case "VWAP":
                    tbVWIns.EditValue = order.Symbol;
                    // The Side value is cast directly to a combo index, so this relies on Side's
                    // numeric values matching the item order Buy, Sell. PlaceEditAlgo casts the
                    // index back the same way.
                    cbVWSide.SelectedIndex = (int)order.Side;
                    spinVWLimitPrice.EditValue = order.OrderPrice;
                    spinVWVolume.EditValue = order.OrderQty;
                    // In VWAP and TWAP, key 9571 holds the completion price, not the ratio it
                    // holds for the pair types.
                    spinVWCompletionPrice.EditValue = exProps[9571];
                    // Times are stored as "HH:mm" and rebuilt on today's date. For example,
                    // "09:30" becomes today at 09:30. A value without a colon makes splitTime[1]
                    // throw.
                    string[] splitTime = exProps[168].Split(':');
                    timeVWStart.EditValue = DateTime.Today.AddHours(Double.Parse(splitTime[0])).AddMinutes(Double.Parse(splitTime[1]));
                    splitTime = exProps[126].Split(':');
                    timeVWEnd.EditValue = DateTime.Today.AddHours(Double.Parse(splitTime[0])).AddMinutes(Double.Parse(splitTime[1]));
                    break;

                // TWAP fills its own editors with the same steps as VWAP. Only the target controls
                // differ.
                case "TWAP":
                    tbTWIns.EditValue = order.Symbol;
                    cbTWSide.SelectedIndex = (int)order.Side;
                    spinTWLimitPrice.EditValue = order.OrderPrice;
                    spinTWVolume.EditValue = order.OrderQty;
                    spinTWCompletionPrice.EditValue = exProps[9571];
                    // splitTime is declared in the VWAP section. Switch sections share one scope,
                    // so this assignment reuses that variable.
                    splitTime = exProps[168].Split(':');
                    timeTWStart.EditValue = DateTime.Today.AddHours(Double.Parse(splitTime[0])).AddMinutes(Double.Parse(splitTime[1]));
                    splitTime = exProps[126].Split(':');
                    timeTWEnd.EditValue = DateTime.Today.AddHours(Double.Parse(splitTime[0])).AddMinutes(Double.Parse(splitTime[1]));
                    break;
            }
        }

        /// <summary>
        /// Sets Enabled together with Visible for each section, so a hidden section's editors and
        /// Submit button can neither be seen nor used.
        /// </summary>
        private void ShowOrderEntryFor(string algo)
        {
            //hides all algo order entry sections.            
            gcCPair.Enabled = gcCPair.Visible = false;
            gcVPair.Enabled = gcVPair.Visible = false;
            gcTWap.Enabled = gcTWap.Visible = false;
            gcVWap.Enabled = gcVWap.Visible = false;

            // These defaults are today's window end of 16:50 and a start of now. PopulateEditForm
            // replaces them for VWAP and TWAP orders.
            timeVWStart.EditValue = timeTWStart.EditValue = DateTime.Now;
            // DateTime.Now.Date is today at midnight, so this default is the same instant
            // ValidateEditAlgo uses as its upper bound. Today at 16:50:00 passes the end check
            // because that check only refuses later times.
            timeVWEnd.EditValue = timeTWEnd.EditValue = DateTime.Now.Date.AddHours(16).AddMinutes(50);


            // An unrecognised algo leaves every section hidden and disabled.
            switch (algo)
            {
                case "VOL_PAIR":
                    gcVPair.Enabled = gcVPair.Visible = true;
                    // The designer places the four sections one below another at tops 12, 253, 446
                    // and 568. Moving the chosen section to (12, 12) puts it inside the 656 x 253
                    // client area, beside the depth control at x 332.
                    gcVPair.Left = gcVPair.Top = 12;
                    break;
                // The designer already places the C_PAIR section at (12, 12), so moving it here
                // keeps the same position.
                case "C_PAIR":
                    gcCPair.Enabled = gcCPair.Visible = true;
                    gcCPair.Left = gcCPair.Top = 12;
                    break;
                // The VWAP and TWAP sections are 116 pixels high. At (12, 12) they occupy only the
                // upper part of the 253-pixel client area.
                case "VWAP":
                    gcVWap.Enabled = gcVWap.Visible = true;
                    gcVWap.Left = gcVWap.Top = 12;
                    break;
                case "TWAP":
                    gcTWap.Enabled = gcTWap.Visible = true;
                    gcTWap.Left = gcTWap.Top = 12;
                    break;
            }
        }

        /// <summary>
        /// All four Submit buttons are wired to this handler. The section that is validated and
        /// sent depends on tmpOrder.AlgoType, not on which button was clicked.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Close runs only after PlaceEditAlgo returns. PlaceEditAlgo also returns normally
                // when the user answers No to a prompt, so the dialog closes without sending
                // anything in that case too. ValidateEditAlgo returning false keeps the dialog
                // open.
                if (tmpOrder != null && ValidateEditAlgo(tmpOrder.AlgoType))
                {
                    PlaceEditAlgo();
                    // Close raises FormClosing, which disposes the depth control.
                    Close();
                }
            }
            catch (Exception errorEx)
            {
                // An exception from PlaceEditAlgo has already been shown once there, so it appears
                // a second time here before propagating to the caller.
                XtraMessageBox.Show(this, errorEx.Message,
                        "Order Edit/Replace Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The rethrow passes the exception to the code that opened the dialog. The form
                // stays open because Close was never reached.
                throw errorEx;
            }
        }

        /// <summary>
        /// This writes the edited values back onto tmpOrder and builds a fresh property dictionary
        /// with a summary message. After the connection and confirmation prompts, it sends the
        /// replace request. Each algo type starts from a new dictionary, so keys from the previous
        /// properties are not carried over.
        /// </summary>
        private void PlaceEditAlgo()
        {
            // Each case below replaces this with its own new dictionary. btnOK_Click only calls
            // this method after ValidateEditAlgo has accepted one of the four types.
            Dictionary<int, string> exProps = new Dictionary<int, string>();

            try
            {
                // Each case appends CRLF-terminated lines, padded with spaces and tabs, to this
                // opening question.
                string msg = "Edit Algo order?\r\n";
                // These four values are captured before any field changes, so either No answer can
                // restore them. They are the only order fields this method sets.
                var origQty = tmpOrder.OrderQty;
                var origPrice = tmpOrder.OrderPrice;
                var origType = tmpOrder.OrderType;
                var origProps = tmpOrder.ExtraProperties;

                switch (tmpOrder.AlgoType)
                {                    
                    // C_PAIR changes neither quantity nor price on tmpOrder. After the edit, only
                    // its extra properties differ.
                    case "C_PAIR":
                        exProps = new Dictionary<int, string>();
                        // Key 0 carries the algo type name alongside the numbered parameters.
                        exProps.Add(0, "C_PAIR");
                        // For the decimal values that the designer places in these editors,
                        // ToString follows the current culture. For example, a ratio of 1.5 is
                        // written as "1,5" on a system that uses a decimal comma.
                        exProps.Add(9571, spinCPRatio.EditValue.ToString());
                        exProps.Add(9572, spinCPTolerance.EditValue.ToString());
                        exProps.Add(9573, spinCPMinClip.EditValue.ToString());
                        exProps.Add(9574, spinCPMaxClip.EditValue.ToString());
                        exProps.Add(9575, spinConsideration.EditValue.ToString());

                        // The reverse of PopulateEditForm's decoding. This combo does not disable
                        // text editing, so typed text that matches no item is sent as "N".
                        switch (cbCPAuctionParticipation.Text)
                        {
                            case "Open":
                                exProps.Add(9576, "O");
                                break;
                            case "Close":
                                exProps.Add(9576, "C");
                                break;
                            case "Both":
                                exProps.Add(9576, "B");
                                break;
                            case "None":
                                exProps.Add(9576, "N");
                                break;
                            case "Closing Auction Only":
                                exProps.Add(9576, "A");
                                break;
                            default:
                                exProps.Add(9576, "N");
                                break;
                        }
                        // ToString would throw on an empty instrument box, but ValidateEditAlgo's
                        // empty check has already returned false in that case on this path.
                        msg += "Buy Side             \t\t" + tbCPInsBuy.EditValue.ToString() + "\r\n";
                        msg += "Sell Side              \t\t" + tbCPInsSell.EditValue.ToString() + "\r\n";
                        msg += "Ratio                   \t\t" + spinCPRatio.EditValue.ToString() + "\r\n";
                        msg += "Tolerance %       \t\t" + spinCPTolerance.EditValue.ToString() + "\r\n";
                        msg += "Min Clip(R)          \t\t" + spinCPMinClip.EditValue.ToString() + "\r\n";
                        msg += "Max Clip(R)         \t\t" + spinCPMaxClip.EditValue.ToString() + "\r\n";
                        msg += "Consideration(R)    \t" + spinConsideration.EditValue.ToString() + "\r\n";
                        msg += "Auction Participation  " + cbCPAuctionParticipation.Text + "\r\n";

                        break;

                    case "VOL_PAIR":
                        // Only this order's own leg quantity is written back. The paired order's
                        // volume is shown disabled and is never sent from here.
                        if (tmpOrder.Side == Side.Buy)
                        {
                            // The volume editors are integer-only (IsFloatValue false, mask "d"),
                            // so their text parses as a whole number such as 500.
                            tmpOrder.OrderQty = int.Parse(spinVPBuyVolume.EditValue.ToString());
                        }
                        else
                        {
                            tmpOrder.OrderQty = int.Parse(spinVPSellVolume.EditValue.ToString());
                        }

                        exProps = new Dictionary<int, string>();
                        exProps.Add(0, "VOL_PAIR");
                        exProps.Add(9571, spinVPRatio.EditValue.ToString());
                        exProps.Add(9572, spinVPTolerance.EditValue.ToString());
                        exProps.Add(9573, spinVPMinClip.EditValue.ToString());
                        exProps.Add(9574, spinVPMaxClip.EditValue.ToString());

                        // Same decoding as C_PAIR, but the code is written under key 9575,
                        // matching the VOL_PAIR read in PopulateEditForm.
                        switch (cbVPAuctionParticipation.Text)
                        {
                            case "Open":
                                exProps.Add(9575, "O");
                                break;
                            case "Close":
                                exProps.Add(9575, "C");
                                break;
                            case "Both":
                                exProps.Add(9575, "B");
                                break;
                            case "None":
                                exProps.Add(9575, "N");
                                break;
                            case "Closing Auction Only":
                                exProps.Add(9575, "A");
                                break;
                            default:
                                exProps.Add(9575, "N");
                                break;
                        }

                        // The buy and sell rows are listed by side, not by which leg is being
                        // edited, so both legs appear in the summary.
                        msg += "Buy Side             \t\t" + tbVPInsBuy.EditValue.ToString() + "\r\n";
                        msg += "Buy Volume             \t" + spinVPBuyVolume.EditValue.ToString() + "\r\n";
                        msg += "Sell Side              \t\t" + tbVPInsSell.EditValue.ToString() + "\r\n";
                        msg += "Sell Volume              \t" + spinVPSellVolume.EditValue.ToString() + "\r\n";
                        msg += "Ratio                   \t\t" + spinVPRatio.EditValue.ToString() + "\r\n";
                        msg += "Tolerance %       \t\t" + spinVPTolerance.EditValue.ToString() + "\r\n";
                        msg += "Min Clip(R)          \t\t" + spinVPMinClip.EditValue.ToString() + "\r\n";
                        msg += "Max Clip(R)         \t\t" + spinVPMaxClip.EditValue.ToString() + "\r\n";
                        msg += "Auction Participation  " + cbVPAuctionParticipation.Text + "\r\n";

                        break;
                    case "VWAP":
                        // The limit editor has IsFloatValue false, so its text parses as an int.
                        // Any fractional text would make int.Parse throw, which is then reported
                        // through the catch below.
                        tmpOrder.OrderPrice = (double)int.Parse(spinVWLimitPrice.EditValue.ToString());
                        // ValidateEditAlgo has already refused a volume below 1, so the quantity
                        // written here is at least 1.
                        tmpOrder.OrderQty = int.Parse(spinVWVolume.EditValue.ToString());

                        // A limit price of 0 turns the order into a market order. Any other value,
                        // such as 150, makes it a limit order.
                        if (tmpOrder.OrderPrice == 0)
                            tmpOrder.OrderType = OrderType.Market;
                        else
                            tmpOrder.OrderType = OrderType.Limit;

                        exProps = new Dictionary<int, string>();
                        exProps.Add(0, "VWAP");
                        // The completion price goes only into the properties. It is not copied
                        // onto any order field.
                        exProps.Add(9571, spinVWCompletionPrice.EditValue.ToString());
                        // Times are sent zero-padded with the seconds dropped. For example,
                        // 9:05:40 is sent as "09:05", which matches the parsing in
                        // PopulateEditForm.
                        exProps.Add(168, ((DateTime)timeVWStart.EditValue).Hour.ToString("00") + ":" + ((DateTime)timeVWStart.EditValue).Minute.ToString("00"));
                        exProps.Add(126, ((DateTime)timeVWEnd.EditValue).Hour.ToString("00") + ":" + ((DateTime)timeVWEnd.EditValue).Minute.ToString("00"));
                        // Only this value differs between the VWAP and TWAP properties: "1" for
                        // VWAP and "0" for TWAP. All other keys are built the same way.
                        exProps.Add(9572, "1");

                        // The side combo is read-only, so this line shows the order's existing
                        // side. The side itself is never written to tmpOrder.
                        msg += "Side\t\t\t\t\t\t" + ((Side)cbVWSide.SelectedIndex).ToString() + "\r\n";
                        msg += "Instrument \t\t\t" + tbVWIns.EditValue.ToString() + "\r\n";
                        msg += "Volume   \t\t\t\t" + spinVWVolume.EditValue.ToString() + "\r\n";
                        // This shows the editor text, so a limit of 0 appears as 0 here even
                        // though the order was switched to a market order above.
                        msg += "Limit Price \t \t \t" + spinVWLimitPrice.EditValue.ToString() + "\r\n";
                        msg += "Completion Price\t" + spinVWCompletionPrice.EditValue.ToString() + "\r\n";
                        msg += "Start Time  \t\t\t" + ((DateTime)timeVWStart.EditValue).Hour.ToString("00") + ":" + ((DateTime)timeVWStart.EditValue).Minute.ToString("00") + "\r\n";
                        msg += "End Time\t\t\t\t" + ((DateTime)timeVWEnd.EditValue).Hour.ToString("00") + ":" + ((DateTime)timeVWEnd.EditValue).Minute.ToString("00") + "\r\n";
                        break;

                    case "TWAP":
                        // TWAP repeats the VWAP steps on its own editors: integer parsing, the
                        // zero-price market rule and the zero-padded time keys.
                        tmpOrder.OrderPrice = (double)int.Parse(spinTWLimitPrice.EditValue.ToString());
                        tmpOrder.OrderQty = int.Parse(spinTWVolume.EditValue.ToString());

                        if (tmpOrder.OrderPrice == 0)
                            tmpOrder.OrderType = OrderType.Market;
                        else
                            tmpOrder.OrderType = OrderType.Limit;

                        exProps = new Dictionary<int, string>();
                        exProps.Add(0, "TWAP");
                        exProps.Add(9571, spinTWCompletionPrice.EditValue.ToString());
                        exProps.Add(168, ((DateTime)timeTWStart.EditValue).Hour.ToString("00") + ":" + ((DateTime)timeTWStart.EditValue).Minute.ToString("00"));
                        exProps.Add(126, ((DateTime)timeTWEnd.EditValue).Hour.ToString("00") + ":" + ((DateTime)timeTWEnd.EditValue).Minute.ToString("00"));
                        exProps.Add(9572, "0");

                        msg += "Side\t\t\t\t\t\t" + ((Side)cbTWSide.SelectedIndex).ToString() + "\r\n";
                        msg += "Instrument \t\t\t" + tbTWIns.EditValue.ToString() + "\r\n";
                        msg += "Volume   \t\t\t\t" + spinTWVolume.EditValue.ToString() + "\r\n";
                        msg += "Limit Price \t \t \t" + spinTWLimitPrice.EditValue.ToString() + "\r\n";
                        msg += "Completion Price\t" + spinTWCompletionPrice.EditValue.ToString() + "\r\n";
                        msg += "Start Time  \t\t\t" + ((DateTime)timeTWStart.EditValue).Hour.ToString("00") + ":" + ((DateTime)timeTWStart.EditValue).Minute.ToString("00") + "\r\n";
                        msg += "End Time\t\t\t\t" + ((DateTime)timeTWEnd.EditValue).Hour.ToString("00") + ":" + ((DateTime)timeTWEnd.EditValue).Minute.ToString("00") + "\r\n";
                        break;
                }

                // tmpOrder is changed here, before either prompt below. If the user answers No,
                // the earlier values are put back on tmpOrder and no replace request is sent.
                tmpOrder.ExtraProperties = exProps;

                // The connection check below uses the provider of the latest full quote held for
                // tmpOrder.Symbol.
                byte providerId = BarTickManager.GetLatestFullQuote(tmpOrder.Symbol).ProviderId;

                // A disconnected market data provider only triggers a warning. Answering Yes
                // continues to the confirmation and the send.
                if (!ProviderManager.IsMarketDataConnected(providerId))
                {
                    if (XtraMessageBox.Show("The live data provider is not connected, are you sure you want to place this order?",
                            "Order Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                    {
                        // Restoring these four values undoes every change made above, because they
                        // are the only order fields this method sets.
                        tmpOrder.OrderQty = origQty;
                        tmpOrder.OrderPrice = origPrice;
                        tmpOrder.OrderType = origType;
                        tmpOrder.ExtraProperties = origProps;
                        return;
                    }
                }

                // The summary in msg is built for every type but is shown only when order
                // confirmation is switched on.
                if (perFixAppSettings.OrderConfirmation)
                {
                    // Yes continues to the send. No takes the restore path below.
                    if (XtraMessageBox.Show(msg, "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        tmpOrder.OrderQty = origQty;
                        tmpOrder.OrderPrice = origPrice;
                        tmpOrder.OrderType = origType;
                        tmpOrder.ExtraProperties = origProps;
                        return;
                    }
                }

                // Reached only when each prompt was answered Yes or was skipped. tmpOrder now
                // carries the edited values and the new extra properties.
                OrderManager.SendReplaceOrder(tmpOrder);

            }
            catch (Exception errorEx)
            {
                XtraMessageBox.Show(this, errorEx.Message,
                        "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw errorEx;
            }
        }

        /// <summary>
        /// Each check shows its own message and returns false at the first failure. An unknown algo
        /// type is always refused.
        /// </summary>
        private bool ValidateEditAlgo(string atype)
        {
            // Checks run in a fixed order per section: instrument boxes present, symbols tradable,
            // then numeric or time ranges.
            switch (atype)
            {
                case "C_PAIR":
                    if (string.IsNullOrEmpty((string)tbCPInsBuy.EditValue) ||
                        string.IsNullOrEmpty((string)tbCPInsSell.EditValue))
                    {
                        XtraMessageBox.Show("You must select an valid instrument for both Order Sides!",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // ValidateSymbol shows its own message, so no message is needed here.
                    if (!ValidateSymbol(tbCPInsBuy.EditValue as string)) return false;
                    if (!ValidateSymbol(tbCPInsSell.EditValue as string)) return false;

                    // The accepted range is 0 <= min clip <= consideration, with max clip <=
                    // consideration. For example, a consideration of 0 allows only 0 for both
                    // clips. A negative max clip is limited only by the editor itself.
                    if (Convert.ToDecimal(spinCPMaxClip.EditValue) > Convert.ToDecimal(spinConsideration.EditValue))
                    {
                        XtraMessageBox.Show("Max clip cannot be greater than consideration!",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // This runs after the max clip check. For example, consideration 1000, max
                    // 1200 and min 50 shows the max-clip message first, and min 1500 with max 900
                    // shows this one.
                    if (Convert.ToDecimal(spinCPMinClip.EditValue) < 0 || Convert.ToDecimal(spinCPMinClip.EditValue) > Convert.ToDecimal(spinConsideration.EditValue))
                    {
                        XtraMessageBox.Show("Min clip must be > 0 and < Consideration!",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    break;

                case "VOL_PAIR":
                    if (string.IsNullOrEmpty((string)tbVPInsBuy.EditValue) ||
                        string.IsNullOrEmpty((string)tbVPInsSell.EditValue))
                    {
                        XtraMessageBox.Show("You must select an valid instrument for both Order Sides!",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    if (!ValidateSymbol(tbVPInsBuy.EditValue as string)) return false;
                    if (!ValidateSymbol(tbVPInsSell.EditValue as string)) return false;

                    // Volume pair clips are percentages, accepted from 0 to 100 inclusive. The
                    // designer's MaxValue of 100 limits the editors to the same upper bound.
                    if (((decimal)spinVPMinClip.EditValue < 0 || (decimal)spinVPMinClip.EditValue > 100) ||
                        ((decimal)spinVPMaxClip.EditValue < 0 || (decimal)spinVPMaxClip.EditValue > 100))
                    {
                        XtraMessageBox.Show("Min and Max clip must be between 0 - 100!",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    break;

                case "VWAP":
                    if (string.IsNullOrEmpty((string)tbVWIns.EditValue))
                    {
                        XtraMessageBox.Show("You must select an valid instrument!",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    if (!ValidateSymbol((string)tbVWIns.EditValue)) return false;

                    // Only the start's lower bound (09:00) and the end's upper bound (16:50 today)
                    // are checked here. The ordering of start and end is checked below.
                    if (((DateTime)timeVWStart.EditValue) < DateTime.Today.AddHours(9) || ((DateTime)timeVWEnd.EditValue) > DateTime.Today.AddHours(16).AddMinutes(50))
                    {
                        XtraMessageBox.Show("Time outside of valid time frame of 09:00 - 16:50 !",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // This is compared against the current time, seconds included. To edit an
                    // order whose start has already passed, the user must first move the start
                    // time to now or later.
                    if ((DateTime)timeVWStart.EditValue < DateTime.Now)
                    {
                        XtraMessageBox.Show("Order Start Time is in the past!",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // An equal start and end passes this check.
                    if ((DateTime)timeVWStart.EditValue > (DateTime)timeVWEnd.EditValue)
                    {
                        XtraMessageBox.Show("Start time is after End time !",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    // The volume editor is integer-only, so anything below 1 here means 0.
                    if (Convert.ToDecimal(spinVWVolume.EditValue) < (decimal)1)
                    {
                        XtraMessageBox.Show("Order Volume cannot be zero !",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    break;

                // TWAP applies the same five checks as VWAP in the same order. Only some message
                // texts differ.
                case "TWAP":
                    if (string.IsNullOrEmpty((string)tbTWIns.EditValue))
                    {
                        XtraMessageBox.Show("You must select an valid instrument!",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    if (!ValidateSymbol((string)tbTWIns.EditValue)) return false;

                    if (((DateTime)timeTWStart.EditValue) < DateTime.Today.AddHours(9) || ((DateTime)timeTWEnd.EditValue) > DateTime.Today.AddHours(16).AddMinutes(50))
                    {
                        XtraMessageBox.Show("Order Time outside of valid time frame of 09:00 - 16:50 !",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    if ((DateTime)timeTWStart.EditValue < DateTime.Now)
                    {
                        XtraMessageBox.Show("Order Start Time is in the past!",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    if ((DateTime)timeTWStart.EditValue > (DateTime)timeTWEnd.EditValue)
                    {
                        XtraMessageBox.Show("Order Start time is after End time !",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    if (Convert.ToDecimal(spinTWVolume.EditValue) < (decimal)1)
                    {
                        XtraMessageBox.Show("Order Volume cannot be zero !",
                            "Order Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    break;

                default:
                    return false;
            }

            // Reached only when every check for the chosen type has passed.
            return true;
        }

        /// <summary>
        /// A symbol passes only if InstrumentManager knows it and its asset class is STK. Both
        /// failure paths show the same message.
        /// </summary>
        private bool ValidateSymbol(string symbol)
        {
            // The null check below handles a symbol for which InstrumentManager returns no
            // instrument.
            Instrument selectedIns = InstrumentManager.GetInstrument(symbol);

            if (selectedIns != null)
            {
                if (selectedIns.AssetClass != AssetClass.Stock)
                {
                    XtraMessageBox.Show("Symbol : " + symbol + " can not be traded!", "Invalid Symbol", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            else
            {
                XtraMessageBox.Show("Symbol : " + symbol + " can not be traded!", "Invalid Symbol", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Cancel changes nothing on the order. Closing still raises FormClosing, which disposes
        /// the depth control.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs when the form is first displayed, after the constructor has already set tmpOrder.
        /// </summary>
        private void frmEditOrder_Shown(object sender, EventArgs e)
        {
            //opens connection to the providers to update the prices
            depthControl1.IniUserControl();
            // The depth view is set up only once the form is shown, using the symbol of tmpOrder.
            if (tmpOrder != null) depthControl1.SetSymbol(tmpOrder.Symbol);
            // This runs whether or not tmpOrder was found, so the depth control is set up the same
            // way except for its symbol.
            depthControl1.HideSource();
        }

        /// <summary>
        /// FormClosing fires for the Submit path, the Cancel button and the window's close box, so
        /// the depth control is disposed on every close.
        /// </summary>
        private void frmEditOrder_FormClosing(object sender, FormClosingEventArgs e)
        {
            //closes the connection to the providers
            depthControl1.Dispose();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here. base.Dispose handles the form and
            // its child controls.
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
            this.gcCPair = new DevExpress.XtraEditors.GroupControl();
            this.comboBoxEdit7 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEdit8 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinCPMinClip = new DevExpress.XtraEditors.SpinEdit();
            this.spinCPTolerance = new DevExpress.XtraEditors.SpinEdit();
            this.spinCPRatio = new DevExpress.XtraEditors.SpinEdit();
            this.spinConsideration = new DevExpress.XtraEditors.SpinEdit();
            this.spinCPMaxClip = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit3 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit2 = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit1 = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.tbCPInsBuy = new DevExpress.XtraEditors.TextEdit();
            this.tbCPInsSell = new DevExpress.XtraEditors.TextEdit();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl26 = new DevExpress.XtraEditors.LabelControl();
            this.btnCPSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.cbCPAuctionParticipation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl30 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.gcVPair = new DevExpress.XtraEditors.GroupControl();
            this.spinVPMaxClip = new DevExpress.XtraEditors.SpinEdit();
            this.spinVPMinClip = new DevExpress.XtraEditors.SpinEdit();
            this.spinVPTolerance = new DevExpress.XtraEditors.SpinEdit();
            this.spinVPRatio = new DevExpress.XtraEditors.SpinEdit();
            this.spinEdit4 = new DevExpress.XtraEditors.SpinEdit();
            this.spinVPSellVolume = new DevExpress.XtraEditors.SpinEdit();
            this.spinVPBuyVolume = new DevExpress.XtraEditors.SpinEdit();
            this.comboBoxEdit6 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEdit5 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnVPSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.cbVPAuctionParticipation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl34 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl38 = new DevExpress.XtraEditors.LabelControl();
            this.tbVPInsBuy = new DevExpress.XtraEditors.TextEdit();
            this.labelControl39 = new DevExpress.XtraEditors.LabelControl();
            this.tbVPInsSell = new DevExpress.XtraEditors.TextEdit();
            this.labelControl40 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl41 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl42 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl43 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl44 = new DevExpress.XtraEditors.LabelControl();
            this.gcVWap = new DevExpress.XtraEditors.GroupControl();
            this.spinVWCompletionPrice = new DevExpress.XtraEditors.SpinEdit();
            this.spinVWLimitPrice = new DevExpress.XtraEditors.SpinEdit();
            this.spinVWVolume = new DevExpress.XtraEditors.SpinEdit();
            this.cbVWSide = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnVWSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.timeVWEnd = new DevExpress.XtraEditors.TimeEdit();
            this.timeVWStart = new DevExpress.XtraEditors.TimeEdit();
            this.labelControl54 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl55 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl56 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl37 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl46 = new DevExpress.XtraEditors.LabelControl();
            this.tbVWIns = new DevExpress.XtraEditors.TextEdit();
            this.labelControl47 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl48 = new DevExpress.XtraEditors.LabelControl();
            this.gcTWap = new DevExpress.XtraEditors.GroupControl();
            this.spinTWCompletionPrice = new DevExpress.XtraEditors.SpinEdit();
            this.spinTWLimitPrice = new DevExpress.XtraEditors.SpinEdit();
            this.spinTWVolume = new DevExpress.XtraEditors.SpinEdit();
            this.cbTWSide = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl45 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl52 = new DevExpress.XtraEditors.LabelControl();
            this.tbTWIns = new DevExpress.XtraEditors.TextEdit();
            this.labelControl53 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl57 = new DevExpress.XtraEditors.LabelControl();
            this.btnTWSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.timeTWEnd = new DevExpress.XtraEditors.TimeEdit();
            this.timeTWStart = new DevExpress.XtraEditors.TimeEdit();
            this.labelControl49 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl50 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl51 = new DevExpress.XtraEditors.LabelControl();
            this.depthControl1 = new Alvero.Trader.UserControls.QuotesTrading.DepthControl();
            ((System.ComponentModel.ISupportInitialize)(this.gcCPair)).BeginInit();
            this.gcCPair.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCPMinClip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCPTolerance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCPRatio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinConsideration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCPMaxClip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCPInsBuy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCPInsSell.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCPAuctionParticipation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcVPair)).BeginInit();
            this.gcVPair.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPMaxClip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPMinClip.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPTolerance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPRatio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPSellVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPBuyVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVPAuctionParticipation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVPInsBuy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVPInsSell.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcVWap)).BeginInit();
            this.gcVWap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinVWCompletionPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVWLimitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVWVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVWSide.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeVWEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeVWStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVWIns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcTWap)).BeginInit();
            this.gcTWap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinTWCompletionPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTWLimitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTWVolume.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTWSide.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTWIns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeTWEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeTWStart.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gcCPair
            // 
            this.gcCPair.Controls.Add(this.comboBoxEdit7);
            this.gcCPair.Controls.Add(this.comboBoxEdit8);
            this.gcCPair.Controls.Add(this.spinCPMinClip);
            this.gcCPair.Controls.Add(this.spinCPTolerance);
            this.gcCPair.Controls.Add(this.spinCPRatio);
            this.gcCPair.Controls.Add(this.spinConsideration);
            this.gcCPair.Controls.Add(this.spinCPMaxClip);
            this.gcCPair.Controls.Add(this.spinEdit3);
            this.gcCPair.Controls.Add(this.spinEdit2);
            this.gcCPair.Controls.Add(this.spinEdit1);
            this.gcCPair.Controls.Add(this.labelControl24);
            this.gcCPair.Controls.Add(this.tbCPInsBuy);
            this.gcCPair.Controls.Add(this.tbCPInsSell);
            this.gcCPair.Controls.Add(this.labelControl25);
            this.gcCPair.Controls.Add(this.labelControl26);
            this.gcCPair.Controls.Add(this.btnCPSubmit);
            this.gcCPair.Controls.Add(this.cbCPAuctionParticipation);
            this.gcCPair.Controls.Add(this.labelControl20);
            this.gcCPair.Controls.Add(this.labelControl30);
            this.gcCPair.Controls.Add(this.labelControl31);
            this.gcCPair.Controls.Add(this.labelControl32);
            this.gcCPair.Controls.Add(this.labelControl27);
            this.gcCPair.Controls.Add(this.labelControl28);
            this.gcCPair.Controls.Add(this.labelControl29);
            this.gcCPair.Location = new System.Drawing.Point(12, 12);
            this.gcCPair.Name = "gcCPair";
            this.gcCPair.Size = new System.Drawing.Size(314, 235);
            this.gcCPair.TabIndex = 21;
            this.gcCPair.Text = "Consideration Pair";
            // 
            // comboBoxEdit7
            // 
            this.comboBoxEdit7.EditValue = "Sell";
            this.comboBoxEdit7.Location = new System.Drawing.Point(5, 68);
            this.comboBoxEdit7.Name = "comboBoxEdit7";
            this.comboBoxEdit7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit7.Properties.ReadOnly = true;
            this.comboBoxEdit7.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit7.Size = new System.Drawing.Size(53, 20);
            this.comboBoxEdit7.TabIndex = 7;
            // 
            // comboBoxEdit8
            // 
            this.comboBoxEdit8.EditValue = "Buy";
            this.comboBoxEdit8.Location = new System.Drawing.Point(5, 42);
            this.comboBoxEdit8.Name = "comboBoxEdit8";
            this.comboBoxEdit8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit8.Properties.ReadOnly = true;
            this.comboBoxEdit8.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit8.Size = new System.Drawing.Size(53, 20);
            this.comboBoxEdit8.TabIndex = 3;
            // 
            // spinCPMinClip
            // 
            this.spinCPMinClip.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinCPMinClip.Location = new System.Drawing.Point(207, 114);
            this.spinCPMinClip.Name = "spinCPMinClip";
            this.spinCPMinClip.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinCPMinClip.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinCPMinClip.Properties.IsFloatValue = false;
            this.spinCPMinClip.Properties.Mask.EditMask = "N00";
            this.spinCPMinClip.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinCPMinClip.Size = new System.Drawing.Size(95, 20);
            this.spinCPMinClip.TabIndex = 12;
            // 
            // spinCPTolerance
            // 
            this.spinCPTolerance.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinCPTolerance.Location = new System.Drawing.Point(106, 114);
            this.spinCPTolerance.Name = "spinCPTolerance";
            this.spinCPTolerance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinCPTolerance.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinCPTolerance.Size = new System.Drawing.Size(95, 20);
            this.spinCPTolerance.TabIndex = 11;
            // 
            // spinCPRatio
            // 
            this.spinCPRatio.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinCPRatio.Location = new System.Drawing.Point(5, 114);
            this.spinCPRatio.Name = "spinCPRatio";
            this.spinCPRatio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinCPRatio.Properties.DisplayFormat.FormatString = "0.####";
            this.spinCPRatio.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinCPRatio.Properties.EditFormat.FormatString = "0.####";
            this.spinCPRatio.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinCPRatio.Size = new System.Drawing.Size(95, 20);
            this.spinCPRatio.TabIndex = 10;
            // 
            // spinConsideration
            // 
            this.spinConsideration.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinConsideration.Location = new System.Drawing.Point(106, 159);
            this.spinConsideration.Name = "spinConsideration";
            this.spinConsideration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinConsideration.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinConsideration.Properties.IsFloatValue = false;
            this.spinConsideration.Properties.Mask.EditMask = "N00";
            this.spinConsideration.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinConsideration.Size = new System.Drawing.Size(95, 20);
            this.spinConsideration.TabIndex = 14;
            // 
            // spinCPMaxClip
            // 
            this.spinCPMaxClip.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinCPMaxClip.Location = new System.Drawing.Point(5, 159);
            this.spinCPMaxClip.Name = "spinCPMaxClip";
            this.spinCPMaxClip.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinCPMaxClip.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinCPMaxClip.Properties.IsFloatValue = false;
            this.spinCPMaxClip.Properties.Mask.EditMask = "N00";
            this.spinCPMaxClip.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinCPMaxClip.Size = new System.Drawing.Size(95, 20);
            this.spinCPMaxClip.TabIndex = 13;
            // 
            // spinEdit3
            // 
            this.spinEdit3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit3.Location = new System.Drawing.Point(227, 43);
            this.spinEdit3.Name = "spinEdit3";
            this.spinEdit3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit3.Properties.ReadOnly = true;
            this.spinEdit3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.spinEdit3.Size = new System.Drawing.Size(76, 20);
            this.spinEdit3.TabIndex = 6;
            // 
            // spinEdit2
            // 
            this.spinEdit2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit2.Location = new System.Drawing.Point(145, 68);
            this.spinEdit2.Name = "spinEdit2";
            this.spinEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit2.Properties.ReadOnly = true;
            this.spinEdit2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.spinEdit2.Size = new System.Drawing.Size(76, 20);
            this.spinEdit2.TabIndex = 9;
            // 
            // spinEdit1
            // 
            this.spinEdit1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit1.Location = new System.Drawing.Point(145, 43);
            this.spinEdit1.Name = "spinEdit1";
            this.spinEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit1.Properties.ReadOnly = true;
            this.spinEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.spinEdit1.Size = new System.Drawing.Size(76, 20);
            this.spinEdit1.TabIndex = 5;
            // 
            // labelControl24
            // 
            this.labelControl24.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl24.Appearance.Options.UseFont = true;
            this.labelControl24.Location = new System.Drawing.Point(64, 23);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(65, 13);
            this.labelControl24.TabIndex = 69;
            this.labelControl24.Text = "Instrument";
            // 
            // tbCPInsBuy
            // 
            this.tbCPInsBuy.Location = new System.Drawing.Point(64, 42);
            this.tbCPInsBuy.Name = "tbCPInsBuy";
            this.tbCPInsBuy.Properties.ReadOnly = true;
            this.tbCPInsBuy.Size = new System.Drawing.Size(75, 20);
            this.tbCPInsBuy.TabIndex = 4;
            // 
            // tbCPInsSell
            // 
            this.tbCPInsSell.Location = new System.Drawing.Point(64, 68);
            this.tbCPInsSell.Name = "tbCPInsSell";
            this.tbCPInsSell.Properties.ReadOnly = true;
            this.tbCPInsSell.Size = new System.Drawing.Size(75, 20);
            this.tbCPInsSell.TabIndex = 8;
            // 
            // labelControl25
            // 
            this.labelControl25.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl25.Appearance.Options.UseFont = true;
            this.labelControl25.Location = new System.Drawing.Point(145, 23);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(42, 13);
            this.labelControl25.TabIndex = 72;
            this.labelControl25.Text = "Volume";
            // 
            // labelControl26
            // 
            this.labelControl26.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl26.Appearance.Options.UseFont = true;
            this.labelControl26.Location = new System.Drawing.Point(227, 23);
            this.labelControl26.Name = "labelControl26";
            this.labelControl26.Size = new System.Drawing.Size(59, 13);
            this.labelControl26.TabIndex = 75;
            this.labelControl26.Text = "Limit Price";
            // 
            // btnCPSubmit
            // 
            this.btnCPSubmit.Appearance.BackColor = System.Drawing.Color.Lime;
            this.btnCPSubmit.Appearance.BackColor2 = System.Drawing.Color.Lime;
            this.btnCPSubmit.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCPSubmit.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.btnCPSubmit.Appearance.Options.UseBackColor = true;
            this.btnCPSubmit.Appearance.Options.UseFont = true;
            this.btnCPSubmit.Appearance.Options.UseForeColor = true;
            this.btnCPSubmit.Location = new System.Drawing.Point(227, 201);
            this.btnCPSubmit.Name = "btnCPSubmit";
            this.btnCPSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnCPSubmit.TabIndex = 16;
            this.btnCPSubmit.Text = "Submit";
            this.btnCPSubmit.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbCPAuctionParticipation
            // 
            this.cbCPAuctionParticipation.EditValue = "None";
            this.cbCPAuctionParticipation.Location = new System.Drawing.Point(5, 204);
            this.cbCPAuctionParticipation.Name = "cbCPAuctionParticipation";
            this.cbCPAuctionParticipation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbCPAuctionParticipation.Properties.Items.AddRange(new object[] {
            "None",
            "Open",
            "Close",
            "Both",
            "Closing Auction Only"});
            this.cbCPAuctionParticipation.Size = new System.Drawing.Size(105, 20);
            this.cbCPAuctionParticipation.TabIndex = 15;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl20.Appearance.Options.UseFont = true;
            this.labelControl20.Location = new System.Drawing.Point(5, 24);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(24, 13);
            this.labelControl20.TabIndex = 45;
            this.labelControl20.Text = "Side";
            // 
            // labelControl30
            // 
            this.labelControl30.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl30.Appearance.Options.UseFont = true;
            this.labelControl30.Location = new System.Drawing.Point(5, 185);
            this.labelControl30.Name = "labelControl30";
            this.labelControl30.Size = new System.Drawing.Size(118, 13);
            this.labelControl30.TabIndex = 66;
            this.labelControl30.Text = "Auction Participation";
            // 
            // labelControl31
            // 
            this.labelControl31.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl31.Appearance.Options.UseFont = true;
            this.labelControl31.Location = new System.Drawing.Point(106, 140);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(99, 13);
            this.labelControl31.TabIndex = 64;
            this.labelControl31.Text = "Consideration (R)";
            // 
            // labelControl32
            // 
            this.labelControl32.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl32.Appearance.Options.UseFont = true;
            this.labelControl32.Location = new System.Drawing.Point(5, 140);
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Size = new System.Drawing.Size(68, 13);
            this.labelControl32.TabIndex = 62;
            this.labelControl32.Text = "Max Clip (R)";
            // 
            // labelControl27
            // 
            this.labelControl27.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl27.Appearance.Options.UseFont = true;
            this.labelControl27.Location = new System.Drawing.Point(207, 95);
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Size = new System.Drawing.Size(64, 13);
            this.labelControl27.TabIndex = 60;
            this.labelControl27.Text = "Min Clip (R)";
            // 
            // labelControl28
            // 
            this.labelControl28.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl28.Appearance.Options.UseFont = true;
            this.labelControl28.Location = new System.Drawing.Point(106, 95);
            this.labelControl28.Name = "labelControl28";
            this.labelControl28.Size = new System.Drawing.Size(72, 13);
            this.labelControl28.TabIndex = 58;
            this.labelControl28.Text = "Tolerance %";
            // 
            // labelControl29
            // 
            this.labelControl29.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl29.Appearance.Options.UseFont = true;
            this.labelControl29.Location = new System.Drawing.Point(5, 95);
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Size = new System.Drawing.Size(30, 13);
            this.labelControl29.TabIndex = 56;
            this.labelControl29.Text = "Ratio";
            // 
            // gcVPair
            // 
            this.gcVPair.Controls.Add(this.spinVPMaxClip);
            this.gcVPair.Controls.Add(this.spinVPMinClip);
            this.gcVPair.Controls.Add(this.spinVPTolerance);
            this.gcVPair.Controls.Add(this.spinVPRatio);
            this.gcVPair.Controls.Add(this.spinEdit4);
            this.gcVPair.Controls.Add(this.spinVPSellVolume);
            this.gcVPair.Controls.Add(this.spinVPBuyVolume);
            this.gcVPair.Controls.Add(this.comboBoxEdit6);
            this.gcVPair.Controls.Add(this.comboBoxEdit5);
            this.gcVPair.Controls.Add(this.btnVPSubmit);
            this.gcVPair.Controls.Add(this.cbVPAuctionParticipation);
            this.gcVPair.Controls.Add(this.labelControl33);
            this.gcVPair.Controls.Add(this.labelControl34);
            this.gcVPair.Controls.Add(this.labelControl38);
            this.gcVPair.Controls.Add(this.tbVPInsBuy);
            this.gcVPair.Controls.Add(this.labelControl39);
            this.gcVPair.Controls.Add(this.tbVPInsSell);
            this.gcVPair.Controls.Add(this.labelControl40);
            this.gcVPair.Controls.Add(this.labelControl41);
            this.gcVPair.Controls.Add(this.labelControl42);
            this.gcVPair.Controls.Add(this.labelControl43);
            this.gcVPair.Controls.Add(this.labelControl44);
            this.gcVPair.Enabled = false;
            this.gcVPair.Location = new System.Drawing.Point(12, 253);
            this.gcVPair.Name = "gcVPair";
            this.gcVPair.Size = new System.Drawing.Size(314, 187);
            this.gcVPair.TabIndex = 22;
            this.gcVPair.Text = "Volume Pair";
            this.gcVPair.Visible = false;
            // 
            // spinVPMaxClip
            // 
            this.spinVPMaxClip.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinVPMaxClip.Location = new System.Drawing.Point(5, 158);
            this.spinVPMaxClip.Name = "spinVPMaxClip";
            this.spinVPMaxClip.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinVPMaxClip.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinVPMaxClip.Size = new System.Drawing.Size(95, 20);
            this.spinVPMaxClip.TabIndex = 27;
            // 
            // spinVPMinClip
            // 
            this.spinVPMinClip.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinVPMinClip.Location = new System.Drawing.Point(207, 113);
            this.spinVPMinClip.Name = "spinVPMinClip";
            this.spinVPMinClip.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinVPMinClip.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinVPMinClip.Size = new System.Drawing.Size(95, 20);
            this.spinVPMinClip.TabIndex = 26;
            // 
            // spinVPTolerance
            // 
            this.spinVPTolerance.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinVPTolerance.Location = new System.Drawing.Point(106, 113);
            this.spinVPTolerance.Name = "spinVPTolerance";
            this.spinVPTolerance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinVPTolerance.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinVPTolerance.Size = new System.Drawing.Size(95, 20);
            this.spinVPTolerance.TabIndex = 25;
            // 
            // spinVPRatio
            // 
            this.spinVPRatio.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinVPRatio.Location = new System.Drawing.Point(5, 113);
            this.spinVPRatio.Name = "spinVPRatio";
            this.spinVPRatio.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinVPRatio.Size = new System.Drawing.Size(95, 20);
            this.spinVPRatio.TabIndex = 24;
            // 
            // spinEdit4
            // 
            this.spinEdit4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEdit4.Location = new System.Drawing.Point(227, 42);
            this.spinEdit4.Name = "spinEdit4";
            this.spinEdit4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEdit4.Properties.ReadOnly = true;
            this.spinEdit4.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.spinEdit4.Size = new System.Drawing.Size(76, 20);
            this.spinEdit4.TabIndex = 20;
            // 
            // spinVPSellVolume
            // 
            this.spinVPSellVolume.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinVPSellVolume.Location = new System.Drawing.Point(145, 67);
            this.spinVPSellVolume.Name = "spinVPSellVolume";
            this.spinVPSellVolume.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinVPSellVolume.Properties.DisplayFormat.FormatString = "d";
            this.spinVPSellVolume.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinVPSellVolume.Properties.EditFormat.FormatString = "d";
            this.spinVPSellVolume.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinVPSellVolume.Properties.IsFloatValue = false;
            this.spinVPSellVolume.Properties.Mask.EditMask = "d";
            this.spinVPSellVolume.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinVPSellVolume.Size = new System.Drawing.Size(76, 20);
            this.spinVPSellVolume.TabIndex = 23;
            // 
            // spinVPBuyVolume
            // 
            this.spinVPBuyVolume.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinVPBuyVolume.Location = new System.Drawing.Point(145, 42);
            this.spinVPBuyVolume.Name = "spinVPBuyVolume";
            this.spinVPBuyVolume.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinVPBuyVolume.Properties.DisplayFormat.FormatString = "d";
            this.spinVPBuyVolume.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinVPBuyVolume.Properties.EditFormat.FormatString = "d";
            this.spinVPBuyVolume.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinVPBuyVolume.Properties.IsFloatValue = false;
            this.spinVPBuyVolume.Properties.Mask.EditMask = "d";
            this.spinVPBuyVolume.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinVPBuyVolume.Size = new System.Drawing.Size(76, 20);
            this.spinVPBuyVolume.TabIndex = 19;
            // 
            // comboBoxEdit6
            // 
            this.comboBoxEdit6.EditValue = "Sell";
            this.comboBoxEdit6.Location = new System.Drawing.Point(5, 68);
            this.comboBoxEdit6.Name = "comboBoxEdit6";
            this.comboBoxEdit6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit6.Properties.ReadOnly = true;
            this.comboBoxEdit6.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit6.Size = new System.Drawing.Size(53, 20);
            this.comboBoxEdit6.TabIndex = 21;
            // 
            // comboBoxEdit5
            // 
            this.comboBoxEdit5.EditValue = "Buy";
            this.comboBoxEdit5.Location = new System.Drawing.Point(5, 42);
            this.comboBoxEdit5.Name = "comboBoxEdit5";
            this.comboBoxEdit5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit5.Properties.ReadOnly = true;
            this.comboBoxEdit5.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit5.Size = new System.Drawing.Size(53, 20);
            this.comboBoxEdit5.TabIndex = 17;
            // 
            // btnVPSubmit
            // 
            this.btnVPSubmit.Appearance.BackColor = System.Drawing.Color.Lime;
            this.btnVPSubmit.Appearance.BackColor2 = System.Drawing.Color.Lime;
            this.btnVPSubmit.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnVPSubmit.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.btnVPSubmit.Appearance.Options.UseBackColor = true;
            this.btnVPSubmit.Appearance.Options.UseFont = true;
            this.btnVPSubmit.Appearance.Options.UseForeColor = true;
            this.btnVPSubmit.Location = new System.Drawing.Point(227, 155);
            this.btnVPSubmit.Name = "btnVPSubmit";
            this.btnVPSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnVPSubmit.TabIndex = 29;
            this.btnVPSubmit.Text = "Submit";
            this.btnVPSubmit.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // cbVPAuctionParticipation
            // 
            this.cbVPAuctionParticipation.EditValue = "None";
            this.cbVPAuctionParticipation.Location = new System.Drawing.Point(106, 158);
            this.cbVPAuctionParticipation.Name = "cbVPAuctionParticipation";
            this.cbVPAuctionParticipation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbVPAuctionParticipation.Properties.Items.AddRange(new object[] {
            "None",
            "Open",
            "Close",
            "Both",
            "Closing Auction Only"});
            this.cbVPAuctionParticipation.Size = new System.Drawing.Size(105, 20);
            this.cbVPAuctionParticipation.TabIndex = 28;
            // 
            // labelControl33
            // 
            this.labelControl33.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl33.Appearance.Options.UseFont = true;
            this.labelControl33.Location = new System.Drawing.Point(5, 23);
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Size = new System.Drawing.Size(24, 13);
            this.labelControl33.TabIndex = 45;
            this.labelControl33.Text = "Side";
            // 
            // labelControl34
            // 
            this.labelControl34.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl34.Appearance.Options.UseFont = true;
            this.labelControl34.Location = new System.Drawing.Point(106, 139);
            this.labelControl34.Name = "labelControl34";
            this.labelControl34.Size = new System.Drawing.Size(118, 13);
            this.labelControl34.TabIndex = 66;
            this.labelControl34.Text = "Auction Participation";
            // 
            // labelControl38
            // 
            this.labelControl38.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl38.Appearance.Options.UseFont = true;
            this.labelControl38.Location = new System.Drawing.Point(64, 23);
            this.labelControl38.Name = "labelControl38";
            this.labelControl38.Size = new System.Drawing.Size(65, 13);
            this.labelControl38.TabIndex = 48;
            this.labelControl38.Text = "Instrument";
            // 
            // tbVPInsBuy
            // 
            this.tbVPInsBuy.Location = new System.Drawing.Point(64, 42);
            this.tbVPInsBuy.Name = "tbVPInsBuy";
            this.tbVPInsBuy.Properties.ReadOnly = true;
            this.tbVPInsBuy.Size = new System.Drawing.Size(75, 20);
            this.tbVPInsBuy.TabIndex = 18;
            // 
            // labelControl39
            // 
            this.labelControl39.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl39.Appearance.Options.UseFont = true;
            this.labelControl39.Location = new System.Drawing.Point(5, 139);
            this.labelControl39.Name = "labelControl39";
            this.labelControl39.Size = new System.Drawing.Size(63, 13);
            this.labelControl39.TabIndex = 62;
            this.labelControl39.Text = "Max Clip %";
            // 
            // tbVPInsSell
            // 
            this.tbVPInsSell.Location = new System.Drawing.Point(64, 68);
            this.tbVPInsSell.Name = "tbVPInsSell";
            this.tbVPInsSell.Properties.ReadOnly = true;
            this.tbVPInsSell.Size = new System.Drawing.Size(75, 20);
            this.tbVPInsSell.TabIndex = 22;
            // 
            // labelControl40
            // 
            this.labelControl40.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl40.Appearance.Options.UseFont = true;
            this.labelControl40.Location = new System.Drawing.Point(207, 94);
            this.labelControl40.Name = "labelControl40";
            this.labelControl40.Size = new System.Drawing.Size(59, 13);
            this.labelControl40.TabIndex = 60;
            this.labelControl40.Text = "Min Clip %";
            // 
            // labelControl41
            // 
            this.labelControl41.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl41.Appearance.Options.UseFont = true;
            this.labelControl41.Location = new System.Drawing.Point(106, 94);
            this.labelControl41.Name = "labelControl41";
            this.labelControl41.Size = new System.Drawing.Size(72, 13);
            this.labelControl41.TabIndex = 58;
            this.labelControl41.Text = "Tolerance %";
            // 
            // labelControl42
            // 
            this.labelControl42.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl42.Appearance.Options.UseFont = true;
            this.labelControl42.Location = new System.Drawing.Point(145, 23);
            this.labelControl42.Name = "labelControl42";
            this.labelControl42.Size = new System.Drawing.Size(42, 13);
            this.labelControl42.TabIndex = 51;
            this.labelControl42.Text = "Volume";
            // 
            // labelControl43
            // 
            this.labelControl43.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl43.Appearance.Options.UseFont = true;
            this.labelControl43.Location = new System.Drawing.Point(5, 94);
            this.labelControl43.Name = "labelControl43";
            this.labelControl43.Size = new System.Drawing.Size(30, 13);
            this.labelControl43.TabIndex = 56;
            this.labelControl43.Text = "Ratio";
            // 
            // labelControl44
            // 
            this.labelControl44.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl44.Appearance.Options.UseFont = true;
            this.labelControl44.Location = new System.Drawing.Point(227, 23);
            this.labelControl44.Name = "labelControl44";
            this.labelControl44.Size = new System.Drawing.Size(59, 13);
            this.labelControl44.TabIndex = 54;
            this.labelControl44.Text = "Limit Price";
            // 
            // gcVWap
            // 
            this.gcVWap.Controls.Add(this.spinVWCompletionPrice);
            this.gcVWap.Controls.Add(this.spinVWLimitPrice);
            this.gcVWap.Controls.Add(this.spinVWVolume);
            this.gcVWap.Controls.Add(this.cbVWSide);
            this.gcVWap.Controls.Add(this.btnVWSubmit);
            this.gcVWap.Controls.Add(this.timeVWEnd);
            this.gcVWap.Controls.Add(this.timeVWStart);
            this.gcVWap.Controls.Add(this.labelControl54);
            this.gcVWap.Controls.Add(this.labelControl55);
            this.gcVWap.Controls.Add(this.labelControl56);
            this.gcVWap.Controls.Add(this.labelControl37);
            this.gcVWap.Controls.Add(this.labelControl46);
            this.gcVWap.Controls.Add(this.tbVWIns);
            this.gcVWap.Controls.Add(this.labelControl47);
            this.gcVWap.Controls.Add(this.labelControl48);
            this.gcVWap.Enabled = false;
            this.gcVWap.Location = new System.Drawing.Point(12, 446);
            this.gcVWap.Name = "gcVWap";
            this.gcVWap.Size = new System.Drawing.Size(314, 116);
            this.gcVWap.TabIndex = 23;
            this.gcVWap.Text = "VWAP";
            this.gcVWap.Visible = false;
            // 
            // spinVWCompletionPrice
            // 
            this.spinVWCompletionPrice.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinVWCompletionPrice.Location = new System.Drawing.Point(5, 87);
            this.spinVWCompletionPrice.Name = "spinVWCompletionPrice";
            this.spinVWCompletionPrice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinVWCompletionPrice.Properties.IsFloatValue = false;
            this.spinVWCompletionPrice.Properties.Mask.EditMask = "d";
            this.spinVWCompletionPrice.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinVWCompletionPrice.Size = new System.Drawing.Size(95, 20);
            this.spinVWCompletionPrice.TabIndex = 34;
            // 
            // spinVWLimitPrice
            // 
            this.spinVWLimitPrice.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinVWLimitPrice.Location = new System.Drawing.Point(227, 42);
            this.spinVWLimitPrice.Name = "spinVWLimitPrice";
            this.spinVWLimitPrice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinVWLimitPrice.Properties.IsFloatValue = false;
            this.spinVWLimitPrice.Properties.Mask.EditMask = "N00";
            this.spinVWLimitPrice.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinVWLimitPrice.Size = new System.Drawing.Size(76, 20);
            this.spinVWLimitPrice.TabIndex = 33;
            // 
            // spinVWVolume
            // 
            this.spinVWVolume.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinVWVolume.Location = new System.Drawing.Point(145, 42);
            this.spinVWVolume.Name = "spinVWVolume";
            this.spinVWVolume.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinVWVolume.Properties.IsFloatValue = false;
            this.spinVWVolume.Properties.Mask.EditMask = "N00";
            this.spinVWVolume.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinVWVolume.Size = new System.Drawing.Size(76, 20);
            this.spinVWVolume.TabIndex = 32;
            // 
            // cbVWSide
            // 
            this.cbVWSide.EditValue = "Buy";
            this.cbVWSide.Location = new System.Drawing.Point(5, 42);
            this.cbVWSide.Name = "cbVWSide";
            this.cbVWSide.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbVWSide.Properties.Items.AddRange(new object[] {
            "Buy",
            "Sell"});
            this.cbVWSide.Properties.ReadOnly = true;
            this.cbVWSide.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbVWSide.Size = new System.Drawing.Size(53, 20);
            this.cbVWSide.TabIndex = 30;
            // 
            // btnVWSubmit
            // 
            this.btnVWSubmit.Appearance.BackColor = System.Drawing.Color.Lime;
            this.btnVWSubmit.Appearance.BackColor2 = System.Drawing.Color.Lime;
            this.btnVWSubmit.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnVWSubmit.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.btnVWSubmit.Appearance.Options.UseBackColor = true;
            this.btnVWSubmit.Appearance.Options.UseFont = true;
            this.btnVWSubmit.Appearance.Options.UseForeColor = true;
            this.btnVWSubmit.Location = new System.Drawing.Point(239, 84);
            this.btnVWSubmit.Name = "btnVWSubmit";
            this.btnVWSubmit.Size = new System.Drawing.Size(64, 23);
            this.btnVWSubmit.TabIndex = 37;
            this.btnVWSubmit.Text = "Submit";
            this.btnVWSubmit.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // timeVWEnd
            // 
            this.timeVWEnd.EditValue = new System.DateTime(2009, 8, 27, 16, 50, 0, 0);
            this.timeVWEnd.Location = new System.Drawing.Point(173, 87);
            this.timeVWEnd.Name = "timeVWEnd";
            this.timeVWEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeVWEnd.Properties.DisplayFormat.FormatString = "HH:mm";
            this.timeVWEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeVWEnd.Properties.EditFormat.FormatString = "HH:mm";
            this.timeVWEnd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeVWEnd.Properties.Mask.EditMask = "HH:mm";
            this.timeVWEnd.Size = new System.Drawing.Size(60, 20);
            this.timeVWEnd.TabIndex = 36;
            // 
            // timeVWStart
            // 
            this.timeVWStart.EditValue = new System.DateTime(2009, 8, 27, 9, 0, 0, 0);
            this.timeVWStart.Location = new System.Drawing.Point(106, 87);
            this.timeVWStart.Name = "timeVWStart";
            this.timeVWStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeVWStart.Properties.DisplayFormat.FormatString = "HH:mm";
            this.timeVWStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeVWStart.Properties.EditFormat.FormatString = "HH:mm";
            this.timeVWStart.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeVWStart.Properties.Mask.EditMask = "HH:mm";
            this.timeVWStart.Size = new System.Drawing.Size(60, 20);
            this.timeVWStart.TabIndex = 35;
            // 
            // labelControl54
            // 
            this.labelControl54.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl54.Appearance.Options.UseFont = true;
            this.labelControl54.Location = new System.Drawing.Point(173, 68);
            this.labelControl54.Name = "labelControl54";
            this.labelControl54.Size = new System.Drawing.Size(51, 13);
            this.labelControl54.TabIndex = 70;
            this.labelControl54.Text = "End Time";
            // 
            // labelControl55
            // 
            this.labelControl55.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl55.Appearance.Options.UseFont = true;
            this.labelControl55.Location = new System.Drawing.Point(106, 68);
            this.labelControl55.Name = "labelControl55";
            this.labelControl55.Size = new System.Drawing.Size(60, 13);
            this.labelControl55.TabIndex = 68;
            this.labelControl55.Text = "Start Time";
            // 
            // labelControl56
            // 
            this.labelControl56.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl56.Appearance.Options.UseFont = true;
            this.labelControl56.Location = new System.Drawing.Point(5, 68);
            this.labelControl56.Name = "labelControl56";
            this.labelControl56.Size = new System.Drawing.Size(95, 13);
            this.labelControl56.TabIndex = 67;
            this.labelControl56.Text = "Completion Price";
            // 
            // labelControl37
            // 
            this.labelControl37.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl37.Appearance.Options.UseFont = true;
            this.labelControl37.Location = new System.Drawing.Point(5, 23);
            this.labelControl37.Name = "labelControl37";
            this.labelControl37.Size = new System.Drawing.Size(24, 13);
            this.labelControl37.TabIndex = 58;
            this.labelControl37.Text = "Side";
            // 
            // labelControl46
            // 
            this.labelControl46.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl46.Appearance.Options.UseFont = true;
            this.labelControl46.Location = new System.Drawing.Point(64, 23);
            this.labelControl46.Name = "labelControl46";
            this.labelControl46.Size = new System.Drawing.Size(65, 13);
            this.labelControl46.TabIndex = 60;
            this.labelControl46.Text = "Instrument";
            // 
            // tbVWIns
            // 
            this.tbVWIns.Location = new System.Drawing.Point(64, 42);
            this.tbVWIns.Name = "tbVWIns";
            this.tbVWIns.Properties.ReadOnly = true;
            this.tbVWIns.Size = new System.Drawing.Size(75, 20);
            this.tbVWIns.TabIndex = 31;
            // 
            // labelControl47
            // 
            this.labelControl47.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl47.Appearance.Options.UseFont = true;
            this.labelControl47.Location = new System.Drawing.Point(145, 23);
            this.labelControl47.Name = "labelControl47";
            this.labelControl47.Size = new System.Drawing.Size(42, 13);
            this.labelControl47.TabIndex = 62;
            this.labelControl47.Text = "Volume";
            // 
            // labelControl48
            // 
            this.labelControl48.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl48.Appearance.Options.UseFont = true;
            this.labelControl48.Location = new System.Drawing.Point(227, 23);
            this.labelControl48.Name = "labelControl48";
            this.labelControl48.Size = new System.Drawing.Size(59, 13);
            this.labelControl48.TabIndex = 64;
            this.labelControl48.Text = "Limit Price";
            // 
            // gcTWap
            // 
            this.gcTWap.Controls.Add(this.spinTWCompletionPrice);
            this.gcTWap.Controls.Add(this.spinTWLimitPrice);
            this.gcTWap.Controls.Add(this.spinTWVolume);
            this.gcTWap.Controls.Add(this.cbTWSide);
            this.gcTWap.Controls.Add(this.labelControl45);
            this.gcTWap.Controls.Add(this.labelControl52);
            this.gcTWap.Controls.Add(this.tbTWIns);
            this.gcTWap.Controls.Add(this.labelControl53);
            this.gcTWap.Controls.Add(this.labelControl57);
            this.gcTWap.Controls.Add(this.btnTWSubmit);
            this.gcTWap.Controls.Add(this.timeTWEnd);
            this.gcTWap.Controls.Add(this.timeTWStart);
            this.gcTWap.Controls.Add(this.labelControl49);
            this.gcTWap.Controls.Add(this.labelControl50);
            this.gcTWap.Controls.Add(this.labelControl51);
            this.gcTWap.Enabled = false;
            this.gcTWap.Location = new System.Drawing.Point(12, 568);
            this.gcTWap.Name = "gcTWap";
            this.gcTWap.Size = new System.Drawing.Size(314, 116);
            this.gcTWap.TabIndex = 24;
            this.gcTWap.Text = "TWAP";
            this.gcTWap.Visible = false;
            // 
            // spinTWCompletionPrice
            // 
            this.spinTWCompletionPrice.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinTWCompletionPrice.Location = new System.Drawing.Point(5, 87);
            this.spinTWCompletionPrice.Name = "spinTWCompletionPrice";
            this.spinTWCompletionPrice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinTWCompletionPrice.Properties.IsFloatValue = false;
            this.spinTWCompletionPrice.Properties.Mask.EditMask = "N00";
            this.spinTWCompletionPrice.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinTWCompletionPrice.Size = new System.Drawing.Size(95, 20);
            this.spinTWCompletionPrice.TabIndex = 42;
            // 
            // spinTWLimitPrice
            // 
            this.spinTWLimitPrice.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinTWLimitPrice.Location = new System.Drawing.Point(227, 42);
            this.spinTWLimitPrice.Name = "spinTWLimitPrice";
            this.spinTWLimitPrice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinTWLimitPrice.Properties.IsFloatValue = false;
            this.spinTWLimitPrice.Properties.Mask.EditMask = "N00";
            this.spinTWLimitPrice.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinTWLimitPrice.Size = new System.Drawing.Size(76, 20);
            this.spinTWLimitPrice.TabIndex = 41;
            // 
            // spinTWVolume
            // 
            this.spinTWVolume.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinTWVolume.Location = new System.Drawing.Point(145, 42);
            this.spinTWVolume.Name = "spinTWVolume";
            this.spinTWVolume.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinTWVolume.Properties.IsFloatValue = false;
            this.spinTWVolume.Properties.Mask.EditMask = "N00";
            this.spinTWVolume.Properties.MaxValue = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.spinTWVolume.Size = new System.Drawing.Size(76, 20);
            this.spinTWVolume.TabIndex = 40;
            // 
            // cbTWSide
            // 
            this.cbTWSide.EditValue = "Buy";
            this.cbTWSide.Location = new System.Drawing.Point(5, 42);
            this.cbTWSide.Name = "cbTWSide";
            this.cbTWSide.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTWSide.Properties.Items.AddRange(new object[] {
            "Buy",
            "Sell"});
            this.cbTWSide.Properties.ReadOnly = true;
            this.cbTWSide.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbTWSide.Size = new System.Drawing.Size(53, 20);
            this.cbTWSide.TabIndex = 38;
            // 
            // labelControl45
            // 
            this.labelControl45.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl45.Appearance.Options.UseFont = true;
            this.labelControl45.Location = new System.Drawing.Point(5, 23);
            this.labelControl45.Name = "labelControl45";
            this.labelControl45.Size = new System.Drawing.Size(24, 13);
            this.labelControl45.TabIndex = 92;
            this.labelControl45.Text = "Side";
            // 
            // labelControl52
            // 
            this.labelControl52.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl52.Appearance.Options.UseFont = true;
            this.labelControl52.Location = new System.Drawing.Point(64, 23);
            this.labelControl52.Name = "labelControl52";
            this.labelControl52.Size = new System.Drawing.Size(65, 13);
            this.labelControl52.TabIndex = 93;
            this.labelControl52.Text = "Instrument";
            // 
            // tbTWIns
            // 
            this.tbTWIns.Location = new System.Drawing.Point(64, 42);
            this.tbTWIns.Name = "tbTWIns";
            this.tbTWIns.Properties.ReadOnly = true;
            this.tbTWIns.Size = new System.Drawing.Size(75, 20);
            this.tbTWIns.TabIndex = 39;
            // 
            // labelControl53
            // 
            this.labelControl53.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl53.Appearance.Options.UseFont = true;
            this.labelControl53.Location = new System.Drawing.Point(145, 23);
            this.labelControl53.Name = "labelControl53";
            this.labelControl53.Size = new System.Drawing.Size(42, 13);
            this.labelControl53.TabIndex = 95;
            this.labelControl53.Text = "Volume";
            // 
            // labelControl57
            // 
            this.labelControl57.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl57.Appearance.Options.UseFont = true;
            this.labelControl57.Location = new System.Drawing.Point(227, 23);
            this.labelControl57.Name = "labelControl57";
            this.labelControl57.Size = new System.Drawing.Size(59, 13);
            this.labelControl57.TabIndex = 97;
            this.labelControl57.Text = "Limit Price";
            // 
            // btnTWSubmit
            // 
            this.btnTWSubmit.Appearance.BackColor = System.Drawing.Color.Lime;
            this.btnTWSubmit.Appearance.BackColor2 = System.Drawing.Color.Lime;
            this.btnTWSubmit.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnTWSubmit.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.btnTWSubmit.Appearance.Options.UseBackColor = true;
            this.btnTWSubmit.Appearance.Options.UseFont = true;
            this.btnTWSubmit.Appearance.Options.UseForeColor = true;
            this.btnTWSubmit.Location = new System.Drawing.Point(239, 84);
            this.btnTWSubmit.Name = "btnTWSubmit";
            this.btnTWSubmit.Size = new System.Drawing.Size(64, 23);
            this.btnTWSubmit.TabIndex = 45;
            this.btnTWSubmit.Text = "Submit";
            this.btnTWSubmit.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // timeTWEnd
            // 
            this.timeTWEnd.EditValue = new System.DateTime(2009, 8, 27, 16, 50, 0, 0);
            this.timeTWEnd.Location = new System.Drawing.Point(173, 87);
            this.timeTWEnd.Name = "timeTWEnd";
            this.timeTWEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeTWEnd.Properties.DisplayFormat.FormatString = "HH:mm";
            this.timeTWEnd.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeTWEnd.Properties.EditFormat.FormatString = "HH:mm";
            this.timeTWEnd.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeTWEnd.Properties.Mask.EditMask = "HH:mm";
            this.timeTWEnd.Size = new System.Drawing.Size(60, 20);
            this.timeTWEnd.TabIndex = 44;
            // 
            // timeTWStart
            // 
            this.timeTWStart.EditValue = new System.DateTime(2009, 8, 27, 9, 0, 0, 0);
            this.timeTWStart.Location = new System.Drawing.Point(106, 87);
            this.timeTWStart.Name = "timeTWStart";
            this.timeTWStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeTWStart.Properties.DisplayFormat.FormatString = "HH:mm";
            this.timeTWStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeTWStart.Properties.EditFormat.FormatString = "HH:mm";
            this.timeTWStart.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.timeTWStart.Properties.Mask.EditMask = "HH:mm";
            this.timeTWStart.Size = new System.Drawing.Size(60, 20);
            this.timeTWStart.TabIndex = 43;
            // 
            // labelControl49
            // 
            this.labelControl49.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl49.Appearance.Options.UseFont = true;
            this.labelControl49.Location = new System.Drawing.Point(173, 68);
            this.labelControl49.Name = "labelControl49";
            this.labelControl49.Size = new System.Drawing.Size(51, 13);
            this.labelControl49.TabIndex = 87;
            this.labelControl49.Text = "End Time";
            // 
            // labelControl50
            // 
            this.labelControl50.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl50.Appearance.Options.UseFont = true;
            this.labelControl50.Location = new System.Drawing.Point(106, 68);
            this.labelControl50.Name = "labelControl50";
            this.labelControl50.Size = new System.Drawing.Size(60, 13);
            this.labelControl50.TabIndex = 86;
            this.labelControl50.Text = "Start Time";
            // 
            // labelControl51
            // 
            this.labelControl51.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl51.Appearance.Options.UseFont = true;
            this.labelControl51.Location = new System.Drawing.Point(5, 68);
            this.labelControl51.Name = "labelControl51";
            this.labelControl51.Size = new System.Drawing.Size(95, 13);
            this.labelControl51.TabIndex = 85;
            this.labelControl51.Text = "Completion Price";
            // 
            // depthControl1
            // 
            this.depthControl1.ApplicationFlavour = Alvero.Trader.Shared.AppFlavour.Equities;
            this.depthControl1.Description = "Depth Viewer";
            this.depthControl1.FriendlyName = "Depth Viewer";
            this.depthControl1.ID = "7e0b0919-dec5-460d-9946-cb331b4dad46";
            this.depthControl1.Location = new System.Drawing.Point(332, 12);
            this.depthControl1.Name = "depthControl1";
            this.depthControl1.Size = new System.Drawing.Size(313, 228);
            this.depthControl1.TabIndex = 15;
            this.depthControl1.Title = null;
            // 
            // frmEditAlgoOrder
            // 
            this.ClientSize = new System.Drawing.Size(656, 253);
            this.Controls.Add(this.gcTWap);
            this.Controls.Add(this.gcVWap);
            this.Controls.Add(this.gcVPair);
            this.Controls.Add(this.gcCPair);
            this.Controls.Add(this.depthControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditAlgoOrder";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit/Replace Algo Order";
            this.Shown += new System.EventHandler(this.frmEditOrder_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditOrder_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gcCPair)).EndInit();
            this.gcCPair.ResumeLayout(false);
            this.gcCPair.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCPMinClip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCPTolerance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCPRatio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinConsideration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCPMaxClip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCPInsBuy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCPInsSell.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCPAuctionParticipation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcVPair)).EndInit();
            this.gcVPair.ResumeLayout(false);
            this.gcVPair.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPMaxClip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPMinClip.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPTolerance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPRatio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPSellVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVPBuyVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVPAuctionParticipation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVPInsBuy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVPInsSell.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcVWap)).EndInit();
            this.gcVWap.ResumeLayout(false);
            this.gcVWap.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinVWCompletionPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVWLimitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinVWVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbVWSide.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeVWEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeVWStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbVWIns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcTWap)).EndInit();
            this.gcTWap.ResumeLayout(false);
            this.gcTWap.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinTWCompletionPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTWLimitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinTWVolume.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTWSide.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTWIns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeTWEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeTWStart.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The four GroupControl sections are the panels that ShowOrderEntryFor toggles. In the
        /// designer only gcCPair starts visible and enabled, which is what remains when no order is
        /// found.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl gcCPair;
        /// <summary>
        /// Read-only side labels for the C_PAIR rows. This one shows Sell beside the sell
        /// instrument, and comboBoxEdit8 shows Buy beside the buy instrument.
        /// </summary>
        private ComboBoxEdit comboBoxEdit7;
        private ComboBoxEdit comboBoxEdit8;
        private GroupControl gcVPair;
        private SpinEdit spinVPMaxClip;
        private SpinEdit spinVPMinClip;
        private SpinEdit spinVPTolerance;
        private SpinEdit spinVPRatio;
        private SpinEdit spinEdit4;
        /// <summary>
        /// Integer-only volume editors. PopulateEditForm enables the edited leg's editor and
        /// disables the paired leg's, and PlaceEditAlgo reads only the edited leg's.
        /// </summary>
        private SpinEdit spinVPSellVolume;
        private SpinEdit spinVPBuyVolume;
        private ComboBoxEdit comboBoxEdit6;
        private ComboBoxEdit comboBoxEdit5;
        private SimpleButton btnVPSubmit;
        /// <summary>
        /// The VOL_PAIR auction combo. Its Text is mapped to the code written under key 9575.
        /// </summary>
        private ComboBoxEdit cbVPAuctionParticipation;
        private LabelControl labelControl33;
        private LabelControl labelControl34;
        private LabelControl labelControl38;
        /// <summary>
        /// Read-only instrument boxes, filled only by PopulateEditForm from the order and its
        /// paired leg.
        /// </summary>
        private TextEdit tbVPInsBuy;
        private LabelControl labelControl39;
        private TextEdit tbVPInsSell;
        private LabelControl labelControl40;
        private LabelControl labelControl41;
        private LabelControl labelControl42;
        private LabelControl labelControl43;
        private LabelControl labelControl44;
        /// <summary>
        /// The clip and consideration editors are integer-only with mask N00, while the ratio
        /// editor shows up to four decimals with the format 0.####.
        /// </summary>
        private SpinEdit spinCPMinClip;
        private SpinEdit spinCPTolerance;
        private SpinEdit spinCPRatio;
        private SpinEdit spinConsideration;
        private SpinEdit spinCPMaxClip;
        private SpinEdit spinEdit3;
        private SpinEdit spinEdit2;
        private SpinEdit spinEdit1;
        private LabelControl labelControl24;
        private TextEdit tbCPInsBuy;
        private TextEdit tbCPInsSell;
        private LabelControl labelControl25;
        private LabelControl labelControl26;
        /// <summary>
        /// Each section's Submit button is wired to btnOK_Click.
        /// </summary>
        private SimpleButton btnCPSubmit;
        private ComboBoxEdit cbCPAuctionParticipation;
        private LabelControl labelControl20;
        private LabelControl labelControl30;
        private LabelControl labelControl31;
        private LabelControl labelControl32;
        private LabelControl labelControl27;
        private LabelControl labelControl28;
        private LabelControl labelControl29;
        private GroupControl gcVWap;
        private SpinEdit spinVWCompletionPrice;
        /// <summary>
        /// Integer-only editors with mask N00 and a maximum of 100000000. PlaceEditAlgo parses
        /// their text with int.Parse.
        /// </summary>
        private SpinEdit spinVWLimitPrice;
        private SpinEdit spinVWVolume;
        /// <summary>
        /// Read-only combo with items Buy then Sell, indexed by the order's Side value.
        /// </summary>
        private ComboBoxEdit cbVWSide;
        private SimpleButton btnVWSubmit;
        /// <summary>
        /// These time editors display and edit HH:mm. Their values are full DateTimes that the
        /// validation compares against today's bounds, and only the hour and minute are sent.
        /// </summary>
        private TimeEdit timeVWEnd;
        private TimeEdit timeVWStart;
        private LabelControl labelControl54;
        private LabelControl labelControl55;
        private LabelControl labelControl56;
        private LabelControl labelControl37;
        private LabelControl labelControl46;
        private TextEdit tbVWIns;
        private LabelControl labelControl47;
        private LabelControl labelControl48;
        /// <summary>
        /// The TWAP editors mirror the VWAP ones field for field, with the same masks, limits and
        /// time formats.
        /// </summary>
        private GroupControl gcTWap;
        private SpinEdit spinTWCompletionPrice;
        private SpinEdit spinTWLimitPrice;
        private SpinEdit spinTWVolume;
        private ComboBoxEdit cbTWSide;
        private LabelControl labelControl45;
        private LabelControl labelControl52;
        private TextEdit tbTWIns;
        private LabelControl labelControl53;
        private LabelControl labelControl57;
        private SimpleButton btnTWSubmit;
        private TimeEdit timeTWEnd;
        private TimeEdit timeTWStart;
        private LabelControl labelControl49;
        private LabelControl labelControl50;
        private LabelControl labelControl51;
        /// <summary>
        /// The depth view sits at (332, 12) beside whichever section is shown. The Shown handler
        /// sets it up, and FormClosing disposes it.
        /// </summary>
        private DepthControl depthControl1;
    }
}
