/*
 * Edits one report-only deal and sends it through FuturesAccountManager. Each constructor first
 * builds the form's controls, then picks the starting deal: a new insert, a stored deal loaded by
 * sequence number for editing, or a deal built from an execution report. PopulateControls keeps
 * that deal in _deal, fills the combos and lookups, and copies the deal's values into the controls
 * when it has a positive sequence. Event handlers link contract type, call/put and the chosen
 * contract, so the contract list and the price field settings follow the user's choices. Submit
 * copies the controls back onto the same _deal object and passes it to AddEditReportOnlyDeal.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Alvero.Syvirix.API;
using Alvero.Trader.Managers;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible")]
    public partial class frmReportOnlyDeal : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The deal being shown. PopulateControls sets it once and buttonSubmit_Click changes it in
        /// place, so fields the form never writes (SequenceNumber, AssignSequence, Origin,
        /// MessageNumber) keep their values from construction when the deal is sent.
        /// </summary>
        private ReportOnlyDeal _deal;

        /// <summary>
        /// Insert path. PopulateControls copies deal values into the controls only when
        /// SequenceNumber or AssignSequence is positive, so a deal built with only a message number
        /// gets the form's own defaults.
        /// </summary>
        public frmReportOnlyDeal()
        {
            InitializeComponent();
            PopulateControls(new ReportOnlyDeal { MessageNumber = SyvirixMessageNumber.InsertReportOnlyDeal });
        }

        /// <summary>
        /// Edit path. The stored deal is tagged with the edit message number before it is shown, so
        /// Submit asks for an edit of that sequence, not a new insert.
        /// </summary>
        public frmReportOnlyDeal(int sequenceNumber)
        {
            InitializeComponent();
            ReportOnlyDeal deal = FuturesAccountManager.GetReportOnlyDeal(sequenceNumber);
            deal.MessageNumber = SyvirixMessageNumber.EditReportOnlyDeal;
            PopulateControls(deal);
        }

        /// <summary>
        /// The caller chooses the message number and origin, and FromExecutionReport applies both.
        /// This constructor passes the execution report straight into it, so a null result from
        /// GetExecutionReport would fail on the first field read.
        /// </summary>
        public frmReportOnlyDeal(string execid, SyvirixMessageNumber msgnumber, Origin origin)
        {
            InitializeComponent();
            PopulateControls(FromExecutionReport(FuturesAccountManager.GetExecutionReport(execid), msgnumber, origin));
        }

        /// <summary>
        /// Maps execution report fields onto a new deal, with Capacity fixed to Principal.
        /// AssignSequence comes from int.Parse of ExecID, so a non-numeric id throws
        /// FormatException, and an id such as "1234" gives 1234, which later makes PopulateControls
        /// load the deal's values.
        /// </summary>
        ReportOnlyDeal FromExecutionReport(Data.ExecutionReport deal, SyvirixMessageNumber msgnumber, Origin origin)
        {
            ReportOnlyDeal d = new ReportOnlyDeal
                                   {
                                       AssignSequence = int.Parse(deal.ExecID),
                                       BuySell = deal.Side == Data.Side.Buy ? BuySellReportOnly.Buy : BuySellReportOnly.Sell,
                                       Capacity = PrincipalAgencyValue.Principal,
                                       DealPrice = deal.LastPrice,
                                       DealsDealer = deal.Trader,
                                       DealsMember = deal.Broker,
                                       DealsPrincipal = deal.Account,
                                       Origin = Origin.On_Screen,
                                       Qty = deal.LastQty,
                                       ReferenceCode = deal.ClientOrderID,
                                       SubAccount = deal.SubAccount,
                                       Symbol = deal.Symbol,
                                       TradeTime = deal.TransactTime
                                   };
            // The origin argument replaces the On_Screen value set in the initializer, so the
            // caller's origin is the one kept.
            d.Origin = origin;
            // For Assign_Send the side is reversed: Buy becomes Sell and Sell becomes Buy, and any
            // other value stays as it is. The counterparty lookup is cleared and disabled. Its
            // value is set again at load from the deal's CounterParty, which this mapping never
            // fills, but it stays disabled.
            if (origin == Origin.Assign_Send)
            {
                if (d.BuySell == BuySellReportOnly.Buy)
                    d.BuySell = BuySellReportOnly.Sell;
                else if (d.BuySell == BuySellReportOnly.Sell)
                    d.BuySell = BuySellReportOnly.Buy;

                // The controls already exist at this point because every constructor calls
                // InitializeComponent before building the deal.
                lookupCounterParty.EditValue = "";
                lookupCounterParty.Enabled = false;
            }
            // Set last so the number passed in (insert, edit or delete) is the one the deal
            // carries.
            d.MessageNumber = msgnumber;
            return d;
        }

        /// <summary>
        /// Fills every input from the enums and the manager data, then copies deal values when the
        /// deal has a sequence. Each constructor calls this once, so each lambda handler is
        /// attached only once.
        /// </summary>
        void PopulateControls(ReportOnlyDeal deal)
        {
            _deal = deal;
            // Starts at the current clock time, and the load block replaces it with the deal's
            // TradeTime.
            dtTime.Value = DateTime.Now;
            // Only the Future and FuturesOption asset classes are offered. FuturesOption is shown
            // as "Option" while the item keeps the real enum value.
            var source = (from Data.AssetClass x in Enum.GetValues(typeof(Data.AssetClass)) where x == Data.AssetClass.Future || x == Data.AssetClass.FuturesOption select new AssetClassValue { Name = x.ToString().Replace("FuturesOption", "Option"), AssetClass = x }).ToList();

            cbContractType.DataSource = source;
            // Reloads the contract list for the selected asset class with no option filter.
            // Setting BestFitMode to None and then back to BestFitResizePopup makes the final
            // assignment an actual change of value after the data source changes.
            cbContractType.SelectedIndexChanged += (o, args) =>
                                                       {
                                                           Data.AssetClass ac = ((AssetClassValue)cbContractType.SelectedItem).AssetClass;
                                                           var s = FuturesAccountManager.GetInstruments(
                               Data.Exchange.SYVIRIX,
                               ac,
                               Data.OptionType.None);
                                                           lookupContract.Properties.DataSource = s;
                                                           lookupContract.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.None;
                                                           lookupContract.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
                                                       };
            // PopulateLookups reads cbContractType.SelectedItem, so a selection must exist before
            // it runs.
            cbContractType.SelectedIndex = 0;
            // Reloads contracts filtered by the chosen option type. OptionType.None leaves the
            // current list alone. The cast works because the list bound below holds OptionType
            // values.
            cbCallPut.SelectedIndexChanged += (o, args) =>
                                                  {
                                                      Data.OptionType ot = (Data.OptionType) cbCallPut.SelectedItem;
                                                      if (ot != Data.OptionType.None)
                                                      {
                                                          Data.AssetClass ac =((AssetClassValue)cbContractType.SelectedItem).AssetClass;
                                                          var s = FuturesAccountManager.GetInstruments(
                                       Data.Exchange.SYVIRIX,
                                       ac,
                                       ot);
                                                          lookupContract.Properties.DataSource = s;
                                                          lookupContract.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.None;
                                                          lookupContract.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
                                                      }
                                                  };

            // Lists every BuySellReportOnly value and starts on the first one.
            cbBuySell.DataSource = Enum.GetValues(typeof(BuySellReportOnly)).Cast<BuySellReportOnly>().ToList();
            cbBuySell.SelectedIndex = 0;

            var optionSource = (Enum.GetValues(typeof (Data.OptionType)).Cast<Data.OptionType>().ToList());
            cbCallPut.DataSource = optionSource;
            cbCallPut.SelectedIndex = 0;

            // Capacity defaults to Principal, the same value FromExecutionReport assigns.
            cbCap.DataSource = Enum.GetValues(typeof(PrincipalAgencyValue)).Cast<PrincipalAgencyValue>().ToList();
            cbCap.SelectedItem = PrincipalAgencyValue.Principal;

            // Shows each reason with underscores replaced by spaces, so Normal_Trade reads "Normal
            // Trade". ValueMember "Value" makes SelectedValue return the enum, which Submit casts
            // back.
            var reasonSource = (Enum.GetValues(typeof (ReportOnlyReason)).Cast<ReportOnlyReason>().Select(
                x => new ReasonValue {Reason = x.ToString().Replace("_", " "), Value = x}).ToList());
            cbTradeType.DataSource = reasonSource;
            cbTradeType.ValueMember = "Value";
            cbTradeType.DisplayMember = "Reason";
            // Defaults to Normal_Trade. If no item matches, FirstOrDefault gives null and no
            // reason is chosen.
            cbTradeType.SelectedItem = reasonSource.Where(x => x.Value == ReportOnlyReason.Normal_Trade).FirstOrDefault();

            // These limits cap typed text. The load block cuts stored strings to the same lengths
            // itself, so a 12-character reference code shows only its first 9 characters.
            textCounterPartyReference.MaxLength = 9;
            textProfitCentre.MaxLength = 5;
            textPortfolio.MaxLength = 7;
            textReferenceCode.MaxLength = 9;

            // Must run after the contract type list has a selection, because it builds the first
            // contract list from it.
            PopulateLookups();

            // Runs only for a stored deal or one built from an execution report, where either
            // sequence is above zero. A new insert skips it and keeps the defaults set above.
            if (_deal.SequenceNumber > 0 || _deal.AssignSequence>0)
            {
                // In the shown constructors only the execution-report path can pass the delete
                // number. The reason is overwritten before cbTradeType is set from it.
                if (_deal.MessageNumber == SyvirixMessageNumber.DeleteReportOnlyDeal)
                {//AMEND/DELETE SCREEN
                    _deal.Reason = ReportOnlyReason.Allocation_Correction;//AMEND/DELETE SCREEN SHOUD BE - 'ALLOCATION OUT'
                }
                
                cbBuySell.SelectedItem = _deal.BuySell;
                dtTime.Value = _deal.TradeTime;
                cbTradeType.SelectedValue = _deal.Reason;
                // For option instruments the contract type is switched first, which reloads the
                // list with option contracts. Then call/put is set, which narrows the list. The
                // symbol is set only after both, so the lookup matches it against the final list.
                var dealInstrument = FuturesAccountManager.GetInstrument(_deal.Symbol);
                if (dealInstrument.AssetClass == Data.AssetClass.FuturesOption)
                {
                    cbContractType.SelectedItem = source.First(x => x.AssetClass == Data.AssetClass.FuturesOption);
                    cbCallPut.SelectedItem = dealInstrument.OptionType;
                }
                // Setting the contract raises the lookup's EditValueChanged handler, which lifts
                // the quantity and price Maximum values. That happens before the next two
                // assignments, which would otherwise hit the NumericUpDown default maximum and
                // throw ArgumentOutOfRangeException for larger values.
                lookupContract.EditValue = _deal.Symbol;
                numQuantity.Value = _deal.Qty;
                // DealPrice is a double and is converted to decimal for the control.
                numericPrice.Value = (decimal) _deal.DealPrice;
                lookupMember.EditValue = _deal.DealsMember;
                lookupAccount.EditValue = _deal.DealsPrincipal;
                lookupDealer.EditValue = _deal.DealsDealer;
                cbCap.SelectedItem = _deal.Capacity;
                if (!string.IsNullOrEmpty(_deal.ReferenceCode))
                    textReferenceCode.Text = _deal.ReferenceCode.Length > 9
                                                 ? _deal.ReferenceCode.Substring(0, 9)
                                                 : _deal.ReferenceCode;
                lookupCounterParty.EditValue = _deal.CounterParty;
                if (!string.IsNullOrEmpty(_deal.AdditionalUserReference))
                    textCounterPartyReference.Text = _deal.AdditionalUserReference.Length > 9
                                                         ? _deal.AdditionalUserReference.Substring(0, 9)
                                                         : _deal.AdditionalUserReference;
                if (!string.IsNullOrEmpty(_deal.Portfolio))
                    textPortfolio.Text = _deal.Portfolio.Length > 7 ? _deal.Portfolio.Substring(0, 7) : _deal.Portfolio;
                if (!string.IsNullOrEmpty(_deal.ProfitCentre))
                    textProfitCentre.Text = _deal.ProfitCentre.Length > 5
                                                ? _deal.ProfitCentre.Substring(0, 5)
                                                : _deal.ProfitCentre;

                // Symbols ending in " P" or " C" leave the price reference empty. Any other symbol
                // copies DealPrice as text, so 101.5 shows as "101.5" in the current culture.
                if (_deal.Symbol.EndsWith(" P") || _deal.Symbol.EndsWith(" C"))
                {
                }
                else
                {
                    textPriceRef.Text=_deal.DealPrice.ToString();
                    //set fut fields in edit
                }
            }
        }

        /// <summary>
        /// Binds the account, counterparty, contract, member and dealer lookups to manager data.
        /// Columns are appended, not replaced, and only the contract lookup checks for existing
        /// columns, which matters because the contract type handler may already have given it a
        /// data source.
        /// </summary>
        void PopulateLookups()
        {
            // Account and counterparty lookups use the same five columns and both store the
            // Account string as their value.
            var accounts = FuturesAccountManager.AccountsData;
            lookupAccount.Properties.DataSource = accounts;
            var columns = lookupAccount.Properties.Columns;
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Account", "Account"));
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description"));
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Type", "Type"));
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("MasterAccount", "Master Account"));
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Member", "Member"));
            lookupAccount.Properties.DisplayMember = "Account";
            lookupAccount.Properties.ValueMember = "Account";
            lookupAccount.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lookupAccount.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            lookupAccount.Properties.AutoSearchColumnIndex = 0;
            lookupAccount.Properties.HeaderClickMode = DevExpress.XtraEditors.Controls.HeaderClickMode.Default;
            lookupAccount.Properties.NullText = "Please select/search Account";

            var cps = FuturesAccountManager.CounterParties;
            lookupCounterParty.Properties.DataSource = cps;
            columns = lookupCounterParty.Properties.Columns;
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Account", "Account"));
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description"));
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Type", "Type"));
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("MasterAccount", "Master Account"));
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Member", "Member"));
            lookupCounterParty.Properties.DisplayMember = "Account";
            lookupCounterParty.Properties.ValueMember = "Account";
            lookupCounterParty.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lookupCounterParty.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
            lookupCounterParty.Properties.AutoSearchColumnIndex = 0;
            lookupCounterParty.Properties.HeaderClickMode = DevExpress.XtraEditors.Controls.HeaderClickMode.Default;
            lookupCounterParty.Properties.NullText = "Please select/search Counter Party";

            // The first contract list uses the currently selected asset class with no option
            // filter, the same query the contract type handler runs.
            var instruments = FuturesAccountManager.GetInstruments(
                Data.Exchange.SYVIRIX,
                ((AssetClassValue)cbContractType.SelectedItem).AssetClass,
                Data.OptionType.None);
            lookupContract.Properties.DataSource = instruments;
            lookupContract.Properties.DisplayMember = "Symbol";
            lookupContract.Properties.ValueMember = "Symbol";
            columns = lookupContract.Properties.Columns;
            if(columns.Count==0)
            {
                columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Symbol", "Symbol"));
                columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SectorCode", "Group"));
                columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description"));
            }
            
            lookupContract.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lookupContract.Properties.HeaderClickMode = DevExpress.XtraEditors.Controls.HeaderClickMode.Default;
            lookupContract.Properties.NullText = "Please select/search Contract";
            // Runs on any contract change, including changes made in code. DBNull, meaning nothing
            // is selected, is ignored. Otherwise the price increment equals the tick size and the
            // decimal places come from CalcDecimalPlaces, so a 0.25 tick steps the price by 0.25.
            lookupContract.Properties.EditValueChanged += (o, args) =>
                                                              {
                                                                  if (lookupContract.EditValue != DBNull.Value)
                                                                  {
                                                                       string symbol = (string)lookupContract.EditValue;
                                                                      var instrument = FuturesAccountManager.GetInstrument(
                                                                          symbol);
                                                                      // Maximum values are raised before any Value is
                                                                      // assigned below, so large prices, strikes or
                                                                      // quantities are not rejected.
                                                                      numericPrice.Maximum = decimal.MaxValue;
                                                                      numQuantity.Maximum = int.MaxValue;
                                                                      numericPrice.DecimalPlaces = instrument.CalcDecimalPlaces(
                                                                          (decimal) instrument.TickSize);
                                                                      numQuantity.DecimalPlaces = 0;
                                                                      numericPrice.Increment = (decimal) instrument.TickSize;
                                                                      numQuantity.Increment = 1;
                                                                      // Options fill future price, strike and volatility
                                                                      // from the instrument and enable them. Volatility
                                                                      // always uses 2 decimals and a 0.01 step, and strike
                                                                      // steps by StrikeInterval.
                                                                      if (instrument.AssetClass == Data.AssetClass.FuturesOption)
                                                                      {//option
                                                                          numericFuturePrice.Maximum = decimal.MaxValue;
                                                                          numericStrike.Maximum = decimal.MaxValue;
                                                                          numericVolatility.Maximum = decimal.MaxValue;
                                                                          numericFuturePrice.DecimalPlaces = instrument.CalcDecimalPlaces((decimal)instrument.TickSize);
                                                                          numericStrike.DecimalPlaces = instrument.CalcDecimalPlaces((decimal)instrument.StrikeInterval);
                                                                          numericVolatility.DecimalPlaces = 2;
                                                                          numericVolatility.Increment = 0.01M;
                                                                          numericFuturePrice.Increment = (decimal)instrument.TickSize;
                                                                          numericStrike.Increment = (decimal)instrument.StrikeInterval;
                                                                          numericFuturePrice.Value = (decimal)instrument.MarkToMarket;
                                                                          numericFuturePrice.Enabled = true;
                                                                          numericStrike.Value = (decimal)instrument.StrikePrice;
                                                                          numericStrike.Enabled = true;
                                                                          numericVolatility.Value = (decimal)instrument.Volatility;
                                                                          numericVolatility.Enabled = true;
                                                                          cbCallPut.Enabled = true;
                                                                          // When this changes the selection it raises the
                                                                          // call/put handler, which reloads the contract list
                                                                          // with that option filter while the chosen symbol
                                                                          // stays as EditValue.
                                                                          cbCallPut.SelectedItem = instrument.OptionType;
                                                                      }
                                                                      else
                                                                      {//future
                                                                          
                                                                          
                                                                          // Futures zero and disable the option-only fields,
                                                                          // so Submit sends FuturePrice 0.
                                                                          numericFuturePrice.Value = 0;
                                                                          numericFuturePrice.Enabled = false;

                                                                          numericStrike.Value = 0;
                                                                          numericStrike.Enabled = false;

                                                                          numericVolatility.Value = 0;
                                                                          numericVolatility.Enabled = false;
                                                                          cbCallPut.Enabled = false;
                                                                      }
                                                                  }
                                                              };
            lookupMember.Properties.DataSource = FuturesAccountManager.OwnMembers;
            lookupMember.Properties.DisplayMember = "Account";
            lookupMember.Properties.ValueMember = "Account";
            // The default member is the first own member whose Account ends in "M", or an empty
            // string if none does. For members "AB1" and "ABM" the default is "ABM".
            var member = FuturesAccountManager.OwnMembers.Where(x => x.Account.EndsWith("M")).FirstOrDefault();
            var configuredMember = member != null ? member.Account : "";

            columns = lookupMember.Properties.Columns; columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Account", "Member"));
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "Description"));
            lookupMember.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lookupMember.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            lookupMember.Properties.AutoSearchColumnIndex = 0;
            // This default applies to new deals. The load block then overwrites it with
            // DealsMember.
            lookupMember.EditValue = configuredMember;
            lookupMember.Properties.NullText = "Please select Member";
            lookupMember.Properties.HeaderClickMode = DevExpress.XtraEditors.Controls.HeaderClickMode.Default;

            lookupDealer.Properties.DataSource = FuturesAccountManager.Dealers;
            lookupDealer.Properties.DisplayMember = "DealerCode";
            lookupDealer.Properties.ValueMember = "DealerCode";
            columns = lookupDealer.Properties.Columns; columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DealerCode", "Dealer"));
            columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("FullName", "Name"));
            lookupDealer.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            lookupDealer.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            lookupDealer.Properties.AutoSearchColumnIndex = 0;
            // Defaults to the first dealer's code, or null when the dealer list is empty.
            lookupDealer.EditValue = FuturesAccountManager.Dealers.Count>0 ?FuturesAccountManager.Dealers[0].DealerCode:null;
            lookupDealer.Properties.NullText = "Please select Dealer";
            lookupDealer.Properties.HeaderClickMode = DevExpress.XtraEditors.Controls.HeaderClickMode.Default;
        }

        /// <summary>
        /// Copies every control onto _deal and hands it to the manager. The form stays open. The
        /// casts expect a selection in each combo: a null SelectedValue fails when it is unboxed to
        /// the enum, and a DBNull EditValue fails the string cast.
        /// </summary>
        void buttonSubmit_Click(object sender, EventArgs e)
        {
            _deal.AdditionalUserReference = textCounterPartyReference.Text;
            _deal.BuySell = (BuySellReportOnly) cbBuySell.SelectedValue;
            _deal.Capacity = (PrincipalAgencyValue) cbCap.SelectedValue;
            _deal.CounterParty = (string)lookupCounterParty.EditValue;
            // DealPrice and Rate both take the same price control value.
            _deal.DealPrice = (double)numericPrice.Value;
            _deal.DealsDealer = (string)lookupDealer.EditValue;
            _deal.DealsMember = (string)lookupMember.EditValue;
            _deal.DealsPrincipal =(string)lookupAccount.EditValue;
            // dtTime shows only the time, but its Value still carries a date: today for a new
            // deal, or the loaded TradeTime's date. EnterDate takes that date and EnterTime the
            // full value.
            _deal.EnterDate = dtTime.Value.Date;
            _deal.EnterTime = dtTime.Value;
            _deal.FuturePrice = (double)numericFuturePrice.Value;
            _deal.Portfolio = textPortfolio.Text;
            _deal.ProfitCentre = textProfitCentre.Text;
            _deal.Qty = (int) numQuantity.Value;
            _deal.Rate = (double)numericPrice.Value;
            _deal.Reason = (ReportOnlyReason) cbTradeType.SelectedValue;
            _deal.ReferenceCode = textReferenceCode.Text;
            double refPrice = 0;
            // Empty or unparsable text leaves refPrice at 0, so "abc" gives 0 and "99.5" gives
            // 99.5 when parsed with the current culture.
            double.TryParse(textPriceRef.Text, out refPrice);
            _deal.ReferencePrice = refPrice;
            _deal.SingleLeg = false;
            _deal.SubAccount = "";
            _deal.Symbol =(string)lookupContract.EditValue;
            // TradeTime is the same full value as EnterTime, so the loaded trade time is replaced
            // by whatever dtTime now holds.
            _deal.TradeTime = _deal.EnterTime;

            // The second argument is 100 plus the exchange enum value, cast to byte.
            FuturesAccountManager.AddEditReportOnlyDeal(_deal, (byte)(100 + Data.Exchange.SYVIRIX));
        }

        /// <summary>
        /// Closes without sending anything. Any values already written to _deal are not passed on.
        /// </summary>
        void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
