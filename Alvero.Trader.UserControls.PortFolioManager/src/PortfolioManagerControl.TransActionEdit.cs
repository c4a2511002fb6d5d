/*
 * Drives the transaction editing panel of the portfolio control: it colours gain and balance cells
 * by sign, copies a transaction row from the grid into the editors, and moves the panel between
 * view, new-entry and cancel states. When grid focus changes, PopulateTransActionEdit runs and the
 * editors are then locked. New unlocks a subset of the editors with defaults and sets newTrans,
 * while the delete button acts as Cancel or Delete depending on its caption. Deleting removes the
 * transaction through PortfoliosManager, clears its tables, recalculates the portfolio and rebinds
 * the grid for the selected tab. Button captions act as state that later clicks read, and
 * showPopup stops the instrument lookup from opening while a focused row is being loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using Alvero.Trader.Shared;
using DevExpress.XtraGrid.Views.Base;
using Alvero.Trader.Data.Portfolios;
using System.Data;
using Alvero.Trader.Managers;

namespace Alvero.Trader.UserControls.PortFolioManager
{
    public partial class PortfolioManagerControl : Base.UserControlBase
    {
        /// <summary>
        /// Adds twelve cell-only conditions to gvHoldings: each of the four gain columns gets red
        /// below zero, green above zero and blue at exactly zero. The column keys must match the
        /// grid's column names. There is no count check here, so each call adds another twelve
        /// conditions.
        /// </summary>
        private void AddHoldingsStyleConditions()
        {

            // Example for the Day Gain column: -12.5 is drawn red, 3.2 is drawn green, and 0
            // matches only the blue condition added further down.
            DevExpress.XtraGrid.StyleFormatCondition styleFormatRed = new DevExpress.XtraGrid.StyleFormatCondition();

            styleFormatRed.Appearance.ForeColor = Color.Red;
            styleFormatRed.Appearance.Options.UseBackColor = true;
            styleFormatRed.Appearance.Options.UseForeColor = true;
            // ApplyToRow false limits the colour to the one cell rather than the whole holding
            // row.
            styleFormatRed.ApplyToRow = false;
            styleFormatRed.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
            styleFormatRed.Value1 = 0;
            styleFormatRed.Column = gvHoldings.Columns["Day Gain"];
            gvHoldings.FormatConditions.Add(styleFormatRed);

            styleFormatRed = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatRed.Appearance.ForeColor = Color.Red;
            styleFormatRed.Appearance.Options.UseBackColor = true;
            styleFormatRed.Appearance.Options.UseForeColor = true;
            styleFormatRed.ApplyToRow = false;
            styleFormatRed.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
            styleFormatRed.Value1 = 0;
            styleFormatRed.Column = gvHoldings.Columns["Day %Gain"];
            gvHoldings.FormatConditions.Add(styleFormatRed);

            styleFormatRed = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatRed.Appearance.ForeColor = Color.Red;
            styleFormatRed.Appearance.Options.UseBackColor = true;
            styleFormatRed.Appearance.Options.UseForeColor = true;
            styleFormatRed.ApplyToRow = false;
            styleFormatRed.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
            styleFormatRed.Value1 = 0;
            styleFormatRed.Column = gvHoldings.Columns["Tot Gain"];
            gvHoldings.FormatConditions.Add(styleFormatRed);

            styleFormatRed = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatRed.Appearance.ForeColor = Color.Red;
            styleFormatRed.Appearance.Options.UseBackColor = true;
            styleFormatRed.Appearance.Options.UseForeColor = true;
            styleFormatRed.ApplyToRow = false;
            styleFormatRed.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
            styleFormatRed.Value1 = 0;
            styleFormatRed.Column = gvHoldings.Columns["Tot %Gain"];
            gvHoldings.FormatConditions.Add(styleFormatRed);

            // The green set repeats the same four columns with Greater than zero, so a value can
            // never match both red and green.
            DevExpress.XtraGrid.StyleFormatCondition styleFormatGreen = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatGreen.Appearance.ForeColor = Color.Green;
            styleFormatGreen.Appearance.Options.UseBackColor = true;
            styleFormatGreen.Appearance.Options.UseForeColor = true;
            styleFormatGreen.ApplyToRow = false;
            styleFormatGreen.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            styleFormatGreen.Value1 = 0;
            styleFormatGreen.Column = gvHoldings.Columns["Day Gain"];
            gvHoldings.FormatConditions.Add(styleFormatGreen);

            styleFormatGreen = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatGreen.Appearance.ForeColor = Color.Green;
            styleFormatGreen.Appearance.Options.UseBackColor = true;
            styleFormatGreen.Appearance.Options.UseForeColor = true;
            styleFormatGreen.ApplyToRow = false;
            styleFormatGreen.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            styleFormatGreen.Value1 = 0;
            styleFormatGreen.Column = gvHoldings.Columns["Day %Gain"];
            gvHoldings.FormatConditions.Add(styleFormatGreen);

            styleFormatGreen = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatGreen.Appearance.ForeColor = Color.Green;
            styleFormatGreen.Appearance.Options.UseBackColor = true;
            styleFormatGreen.Appearance.Options.UseForeColor = true;
            styleFormatGreen.ApplyToRow = false;
            styleFormatGreen.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            styleFormatGreen.Value1 = 0;
            styleFormatGreen.Column = gvHoldings.Columns["Tot Gain"];
            gvHoldings.FormatConditions.Add(styleFormatGreen);

            styleFormatGreen = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatGreen.Appearance.ForeColor = Color.Green;
            styleFormatGreen.Appearance.Options.UseBackColor = true;
            styleFormatGreen.Appearance.Options.UseForeColor = true;
            styleFormatGreen.ApplyToRow = false;
            styleFormatGreen.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            styleFormatGreen.Value1 = 0;
            styleFormatGreen.Column = gvHoldings.Columns["Tot %Gain"];
            gvHoldings.FormatConditions.Add(styleFormatGreen);

            // The blue set uses Equal to zero and completes the three sign cases for each gain
            // column.
            DevExpress.XtraGrid.StyleFormatCondition styleFormatBlue = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatBlue.Appearance.ForeColor = Color.Blue;
            styleFormatBlue.Appearance.Options.UseBackColor = true;
            styleFormatBlue.Appearance.Options.UseForeColor = true;
            styleFormatBlue.ApplyToRow = false;
            styleFormatBlue.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatBlue.Value1 = 0;
            styleFormatBlue.Column = gvHoldings.Columns["Day Gain"];
            gvHoldings.FormatConditions.Add(styleFormatBlue);

            styleFormatBlue = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatBlue.Appearance.ForeColor = Color.Blue;
            styleFormatBlue.Appearance.Options.UseBackColor = true;
            styleFormatBlue.Appearance.Options.UseForeColor = true;
            styleFormatBlue.ApplyToRow = false;
            styleFormatBlue.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatBlue.Value1 = 0;
            styleFormatBlue.Column = gvHoldings.Columns["Day %Gain"];
            gvHoldings.FormatConditions.Add(styleFormatBlue);

            styleFormatBlue = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatBlue.Appearance.ForeColor = Color.Blue;
            styleFormatBlue.Appearance.Options.UseBackColor = true;
            styleFormatBlue.Appearance.Options.UseForeColor = true;
            styleFormatBlue.ApplyToRow = false;
            styleFormatBlue.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatBlue.Value1 = 0;
            styleFormatBlue.Column = gvHoldings.Columns["Tot Gain"];
            gvHoldings.FormatConditions.Add(styleFormatBlue);

            styleFormatBlue = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatBlue.Appearance.ForeColor = Color.Blue;
            styleFormatBlue.Appearance.Options.UseBackColor = true;
            styleFormatBlue.Appearance.Options.UseForeColor = true;
            styleFormatBlue.ApplyToRow = false;
            styleFormatBlue.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatBlue.Value1 = 0;
            styleFormatBlue.Column = gvHoldings.Columns["Tot %Gain"];
            gvHoldings.FormatConditions.Add(styleFormatBlue);

        }

        /// <summary>
        /// Colours the Balance cell of the transaction grid by sign, using the same red, green and
        /// blue scheme as the holdings grid.
        /// </summary>
        private void AddTransActionStyleConditions()
        {
            // Any existing condition makes the method return, so repeated calls add nothing. This
            // also means a condition added to gvTransActions by other code beforehand would stop
            // these three from being added.
            if (gvTransActions.FormatConditions.Count !=0) return;
            DevExpress.XtraGrid.StyleFormatCondition styleFormatRed = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatRed.Appearance.ForeColor = Color.Red;
            styleFormatRed.Appearance.Options.UseBackColor = true;
            styleFormatRed.Appearance.Options.UseForeColor = true;
            styleFormatRed.ApplyToRow = false;
            styleFormatRed.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
            styleFormatRed.Value1 = 0;
            // Example: a Balance of -250 is red, 400 is green and 0 is blue.
            styleFormatRed.Column = gvTransActions.Columns["Balance"];
            gvTransActions.FormatConditions.Add(styleFormatRed);

            var styleFormatGreen = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatGreen.Appearance.ForeColor = Color.Green;
            styleFormatGreen.Appearance.Options.UseBackColor = true;
            styleFormatGreen.Appearance.Options.UseForeColor = true;
            styleFormatGreen.ApplyToRow = false;
            styleFormatGreen.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            styleFormatGreen.Value1 = 0;
            styleFormatGreen.Column = gvTransActions.Columns["Balance"];
            gvTransActions.FormatConditions.Add(styleFormatGreen);

            var styleFormatBlue = new DevExpress.XtraGrid.StyleFormatCondition();
            styleFormatBlue.Appearance.ForeColor = Color.Blue;
            styleFormatBlue.Appearance.Options.UseBackColor = true;
            styleFormatBlue.Appearance.Options.UseForeColor = true;
            styleFormatBlue.ApplyToRow = false;
            styleFormatBlue.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatBlue.Value1 = 0;
            styleFormatBlue.Column = gvTransActions.Columns["Balance"];
            gvTransActions.FormatConditions.Add(styleFormatBlue);

        }

        /// <summary>
        /// Copies the grid row with handle focusRow into the editors and turns on the three action
        /// buttons. The row must provide Date, Type, Transaction, Symbol, Price, Quantity,
        /// Description, Debit and Credit.
        /// </summary>
        private void PopulateTransActionEdit(int focusRow)
        {
            try
            {
                // The grid uses negative handles for "no row" and for group rows. In those cases
                // the editors and buttons keep their current state.
                if (focusRow < 0)
                {
                    return;
                }
                DataRow row = gvTransActions.GetDataRow(focusRow);
                deTransActionDate.EditValue = row["Date"];
                // The Type and Transaction text goes through InstrumentType and TransActionType,
                // so any unrecognised text shows up as Cash or Miscellanious rather than failing.
                ceInstrumentType.EditValue = InstrumentType(row["Type"].ToString());
                ceTransactionType.EditValue = TransActionType(row["Transaction"].ToString());
                leInstrument.EditValue = row["Symbol"];
                // Price and Quantity are turned into text and back into doubles with the current
                // culture. A null cell becomes empty text, and double.Parse then throws.
                cePrice.EditValue = double.Parse(row["Price"].ToString());
                ceQuantity.EditValue = double.Parse(row["Quantity"].ToString());
                meDescription.EditValue = row["Description"];
                // The cost editor is always reset to zero, because the row supplies no cost value.
                ceCost.EditValue = 0;
                // Debit is shown as a negative total and Credit as a positive one. If both are
                // non-zero, Credit wins because it is assigned last. If both are zero, ceTotal
                // shows 0.
                ceTotal.EditValue = 0;
                // The direct casts only work when Debit and Credit hold boxed doubles. A DBNull or
                // another numeric type throws here, before the buttons are enabled.
                if ((double)(row["Debit"]) != 0)
                    ceTotal.EditValue = -1 * (double)(row["Debit"]);
                if ((double)(row["Credit"]) != 0)
                    ceTotal.EditValue = (double)(row["Credit"]);
                // These buttons are enabled only after every field has loaded; a failure on an
                // earlier line skips this step.
                btnDeleteTransAction.Enabled = true;
                btnSaveTransAction.Enabled = true;
                btnNew.Enabled = true;
                // Returning the caption to Delete takes the panel out of the Cancel state that
                // btnNew_Click set.
                btnDeleteTransAction.Text = "Delete";
            }
            catch (Exception ex)
            {
                // The message is only stored in a local, so the user sees nothing. The editors
                // keep whichever values were assigned before the failing line.
                var m = ex.Message;
            }
        }

        /// <summary>
        /// Maps the Type text to an InstrumentTypes value with an exact, case-sensitive match.
        /// Empty, null or unknown text gives Cash; for example "future" in lower case gives Cash,
        /// not Future.
        /// </summary>
        private InstrumentTypes InstrumentType(string desc)
        {
            switch (desc)
            { 
                case "Cash":
                    return Data.Portfolios.InstrumentTypes.Cash;
                case "Future":
                    return Data.Portfolios.InstrumentTypes.Future;
                case "Instrument":
                    return Data.Portfolios.InstrumentTypes.Instrument;
                case "UnitTrust":
                    return Data.Portfolios.InstrumentTypes.UnitTrust;
            }
            return InstrumentTypes.Cash;
        }

        /// <summary>
        /// Maps the Transaction text to a TransActionTypes value with an exact, case-sensitive
        /// match. Unknown text gives Miscellanious; for example "Withdraw" gives Miscellanious,
        /// while "Withdrawal" gives Withdrawal.
        /// </summary>
        private TransActionTypes TransActionType(string desc)
        {
            switch (desc)
            {
                case "Buy":
                    return Data.Portfolios.TransActionTypes.Buy;
                case "Cost":
                    return Data.Portfolios.TransActionTypes.Cost;
                case "Deposit":
                    return Data.Portfolios.TransActionTypes.Deposit;
                case "Dividend":
                    return Data.Portfolios.TransActionTypes.Dividend;
                case "Interest":
                    return Data.Portfolios.TransActionTypes.Interest;
                case "Miscellanious":
                    return Data.Portfolios.TransActionTypes.Miscellanious;
                case "Sell":
                    return Data.Portfolios.TransActionTypes.Sell;
                case "Sundry":
                    return Data.Portfolios.TransActionTypes.Sundry;
                case "TakeOff":
                    return Data.Portfolios.TransActionTypes.TakeOff;
                case "TakeOn":
                    return Data.Portfolios.TransActionTypes.TakeOn;
                case "Withdrawal":
                    return Data.Portfolios.TransActionTypes.Withdrawal;
                    
            }
            return TransActionTypes.Miscellanious;
        }

        /// <summary>
        /// Each price change recomputes the total, so the Total editor follows the price as it is
        /// typed or set by code.
        /// </summary>
        private void cePrice_EditValueChanged(object sender, EventArgs e)
        {
            CalculateTotal();
        }

        /// <summary>
        /// Sets ceTotal from price and quantity for Buy and Sell only. Every other transaction type
        /// leaves ceTotal unchanged, so a total entered or loaded for a dividend or deposit is
        /// kept.
        /// </summary>
        private void CalculateTotal()
        {
            double price = 0;
            // An empty or null price counts as 0, which makes any Buy or Sell total 0.
            if (cePrice.EditValue != null && cePrice.EditValue.ToString() != "")
            {
                price = double.Parse(cePrice.EditValue.ToString());
            }
            double qty = 0;
            if (ceQuantity.EditValue != null)
            {
                qty = double.Parse(ceQuantity.EditValue.ToString());
            }
            if (ceTransactionType.EditValue != null)
            {
                // The cast needs the editor to hold a boxed TransActionTypes value, which is what
                // the code in this file assigns to it.
                switch ((TransActionTypes)(ceTransactionType.EditValue))
                {
                    case TransActionTypes.Buy:
                        // A buy is cash going out. For example, price 10.5 and quantity 200 give
                        // -2100.
                        ceTotal.EditValue = -1 * (price * qty);
                        // When the instrument in ins is a future, a buy moves no cash, so the
                        // total is forced to 0.
                        if (ins != null && ins.AssetClass == Data.AssetClass.Future)
                        {
                            ceTotal.EditValue = 0;
                        }
                        break;
                    case TransActionTypes.Sell:
                        // A sell is cash coming in. With the same 10.5 and 200 the total is 2100,
                        // or 0 when ins has a non-zero margin.
                        ceTotal.EditValue = (price * qty);
                        if (ins != null && ins.Margin != 0)
                        {
                            ceTotal.EditValue = 0;
                        }
                        break;
                    // These types have no formula; their totals stay as they are.
                    case TransActionTypes.Dividend:
                        break;
                    case TransActionTypes.Deposit:
                        break;
                    case TransActionTypes.Withdrawal:
                        break;
                    case TransActionTypes.Interest:
                        break;
                    case TransActionTypes.Sundry:
                        break;
                }
            }
        }

        /// <summary>
        /// Sets Enabled on every editor in the panel to the value passed in. False locks the panel
        /// for viewing and true unlocks all of it.
        /// </summary>
        private void DisableEdit(bool enable)
        {
            deTransActionDate.Enabled = enable;
            ceInstrumentType.Enabled = enable;
            ceTransactionType.Enabled = enable;
            leInstrument.Enabled = enable;
            cePrice.Enabled = enable;
            ceQuantity.Enabled = enable;
            meDescription.Enabled = enable;
            ceCost.Enabled = enable;
            cePrice.Enabled = enable;
            ceTotal.Enabled = enable;
        }

        /// <summary>
        /// Prepares the panel for a new transaction. Only the date, instrument type and transaction
        /// type editors are enabled; the other editors are cleared to defaults and stay disabled.
        /// </summary>
        private void EnableEdit()
        {
            deTransActionDate.Enabled = true;
            // DateTime.Now.Date is today's local date with the time set to midnight.
            deTransActionDate.EditValue = DateTime.Now.Date;
            ceInstrumentType.Enabled = true;
            leInstrument.Enabled = false;
            ceTransactionType.Enabled = true;
            cePrice.Enabled = false;
            ceQuantity.Enabled = false;
            meDescription.Enabled = false;
            ceCost.Enabled = false;
            cePrice.Enabled = false;
            ceTotal.Enabled = false;
            // Because the value goes to Instrument before Cash, the editor's value-changed event
            // fires for Cash even when Cash was already selected.
            ceInstrumentType.EditValue = InstrumentTypes.Instrument;
            ceInstrumentType.EditValue = InstrumentTypes.Cash;
            cePrice.EditValue = 0;
            ceTotal.EditValue = 0;
            ceQuantity.EditValue = 0;
            meDescription.EditValue = "";
            ceCost.EditValue = 0;
        }

        /// <summary>
        /// Brings the editors back to a Cash deposit with zero amounts and today's date, and
        /// enables all three buttons. It does not change whether the editors are enabled; the
        /// caller does that.
        /// </summary>
        private void ResetTransActionEdit()
        {
         
            leInstrument.EditValue = "Cash";
            cePrice.EditValue = 0;
            ceTotal.EditValue = 0;
            ceQuantity.EditValue = 0;
            meDescription.EditValue = "";
            ceCost.EditValue = 0;
            deTransActionDate.DateTime  = DateTime.Now.Date;
            ceInstrumentType.EditValue = InstrumentTypes.Instrument;
            ceInstrumentType.EditValue = InstrumentTypes.Cash;
            // Assigning Cost before Deposit makes sure the final Deposit assignment is a real
            // change of value.
            ceTransactionType.EditValue = TransActionTypes.Cost;
            ceTransactionType.EditValue = TransActionTypes.Deposit;
            btnNew.Enabled = true;
            btnSaveTransAction.Enabled = true;
            btnDeleteTransAction.Enabled = true;
        }

        /// <summary>
        /// Clearing showPopup first stops the instrument lookup from opening while the row values
        /// are loaded; it is set back to true at the end. The editors are then locked and the
        /// captions return to view mode.
        /// </summary>
        private void gvTransActions_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            showPopup = false;
            PopulateTransActionEdit(e.FocusedRowHandle);
            DisableEdit(false);
            btnNew.Text = "New";
            btnSaveTransAction.Text = "Edit";
            btnDeleteTransAction.Text = "Delete";
            showPopup = true;
        }

        private void leInstrument_QueryPopUp(object sender, CancelEventArgs e)
        {
            // The dropdown is refused whenever showPopup is false, which is only the case during
            // the focus handler above.
            e.Cancel = !showPopup;   
        }

        /// <summary>
        /// Starts a new transaction, but only when a real portfolio is selected, because "-ALL-"
        /// and "*NEW*" are not portfolios.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            if (cePortfolios.SelectedItem.ToString() != "-ALL-" && cePortfolios.SelectedItem.ToString() != "*NEW*")
            {
                EnableEdit();
                // New stays disabled until Cancel, a row load or a reset turns it back on.
                btnNew.Enabled = false;
                btnSaveTransAction.Enabled = true;
                btnSaveTransAction.Text = "Save";
                btnDeleteTransAction.Text = "Cancel";
                // newTrans marks the panel as holding a new transaction that has not been saved.
                newTrans = true;
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Please select a Portfolio from the list before adding/editing/deleting a Transaction", "No Portfolio selected!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// The button caption chooses the action: "Cancel" abandons a new entry, and any other
        /// caption asks to delete the first selected transaction.
        /// </summary>
        private void btnDeleteTransAction_Click(object sender, EventArgs e)
        {
            if (cePortfolios.SelectedItem.ToString() == "-ALL-" || cePortfolios.SelectedItem.ToString() == "*NEW*")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Please select a Portfolio from the list before adding/editing/deleting a Transaction", "No Portfolio selected!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }
            // The Cancel caption comes from btnNew_Click. The panel is restored from the first
            // selected row, or reset when no row is selected. Both of those paths turn btnNew back
            // on.
            if (btnDeleteTransAction.Text == "Cancel")
            {
                newTrans = false;
                int[] rows = gvTransActions.GetSelectedRows();
                if (rows.Length > 0)
                {
                    PopulateTransActionEdit(rows[0]);
                }
                else
                {
                    ResetTransActionEdit();
                }
                // The restored values are locked again and Save goes back to its Edit caption.
                DisableEdit(false);
                btnSaveTransAction.Text = "Edit";
                return;
            }
            // Nothing is deleted unless the user answers Yes.
            if (DevExpress.XtraEditors.XtraMessageBox.Show("Delete Transaction ?", "Confirm Transaction delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) ==
                System.Windows.Forms.DialogResult.Yes)
            {
                // With no selected row there is nothing to delete.
                int[] rows = gvTransActions.GetSelectedRows();
                if (rows.Length == 0)
                {
                    return;
                }
                // The IDs and symbol are read before the delete, while the row is still in the
                // grid.
                string transid = gvTransActions.GetRowCellValue(rows[0], "TransactionID").ToString();
                string pKey = gvTransActions.GetRowCellValue(rows[0], "PortfolioID").ToString();
                string s = gvTransActions.GetRowCellValue(rows[0], "Symbol").ToString();
                // The delete runs first, then the three manager tables are cleared, and then the
                // portfolio is recalculated with the key read above.
                PortfoliosManager.DeletePortfolioTransaction(transid);
                PortfoliosManager.ClearPositionTable();
                PortfoliosManager.ClearValueTable();
                PortfoliosManager.ClearTransactionsTable();
                RecalculatePortfolio(pKey);
                newTrans = false;
                btnNew.Enabled = true;
                btnEditPortfolio.Enabled = true;
                btnDeletePortfolio.Enabled = true;
                // Rebinds the grids for the selected tab, whose caption text picks the data
                // source, so the deleted row disappears.
                SetDataSource(tcPortFolio.SelectedTabPage.Text);
            }
        }
    }
}
