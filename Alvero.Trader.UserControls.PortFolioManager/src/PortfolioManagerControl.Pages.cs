/*
 * Handles transaction editing, tab-driven data binding, print shortcut keys and disposal for the
 * portfolio manager control. The save button's caption acts as its mode flag: the first click
 * unlocks the editors, and the next click builds a PortfolioTransaction from the editors and
 * passes it to PortfoliosManager. It may then trigger a holdings recalculation, and it reloads the
 * current tab through SetDataSource. SetDataSource first sets PortfoliosManager.PortfolioID from
 * the portfolio combo and then binds the manager's tables, so each binding reflects the combo's
 * current selection. Key handlers route Ctrl+E and Ctrl+P to PrintPreview, and Dispose detaches
 * event handlers and stops quoteBus.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Alvero.Trader.Managers;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraGrid;
using Alvero.Trader.Data;
using Alvero.Trader.Data.Portfolios;
using DevExpress.XtraGrid.Views.Grid;
using Alvero.Trader.Shared;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Controls;
using Alvero.Trader.UserControls.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


namespace Alvero.Trader.UserControls.PortFolioManager
{
    public partial class PortfolioManagerControl : UserControlBase
    {
        /// <summary>
        /// Recalculates only after the user confirms. It then rebuilds positions for the given
        /// portfolio ID, queues an information alert and rebinds the currently selected tab so the
        /// new holdings appear.
        /// </summary>
        void RecalculatePortfolio(string protfolioID)
        {
            if (XtraMessageBox.Show("This action requires a recalculation of your Holding information, recalculte now!", "Recalculate Holdings ?", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                PortfoliosManager.RecalculatePosition(protfolioID);
                AlertMessageManager.AddMessageToShow("Holdings Recalculated", "Holding recalculation completed!", AlertIcon.Information, null);
                this.SetDataSource(tcPortFolio.SelectedTabPage.Text);
            }
        }

        private void btnSaveTransAction_Click(object sender, EventArgs e)
        {
            // "-ALL-" and "*NEW*" are special combo entries rather than Portfolio objects, so a
            // transaction cannot be attached to them. The Portfolio cast further down relies on
            // this guard.
            if (cePortfolios.SelectedItem.ToString() == "-ALL-" || cePortfolios.SelectedItem.ToString() == "*NEW*")
            {
                XtraMessageBox.Show("Please select a Portfolio from the list before adding/editing/deleting a Transaction",
                                "No Portfolio selected!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
            }
            else
            {
                // The caption "Edit" means the form is read-only, so this click only switches into
                // edit mode. Any other caption means the click saves.
                if (btnSaveTransAction.Text == "Edit")
                {
                    DisableEdit(true);
                    ceCost.Enabled = false;
                    btnNew.Enabled = false;
                    // Cost and New are always locked while editing. For a sell, stock transactions
                    // lock price and quantity, and other instruments lock the total. The enum
                    // casts require both combos to hold values.
                    if ((TransActionTypes) ceTransactionType.EditValue == TransActionTypes.Sell)
                    {
                        if ((InstrumentTypes)ceInstrumentType.EditValue == InstrumentTypes.Stock)
                        {
                            cePrice.Enabled = false;
                            ceQuantity.Enabled = false;
                        }
                        else
                        {
                            ceTotal.Enabled = false;    
                        }
                    }

                    // While editing, the delete button is relabelled as the way out of edit mode.
                    btnSaveTransAction.Text = "Save";
                    btnDeleteTransAction.Text = "Cancel";
                }
                else
                {
                    var pt = new PortfolioTransaction();
                    // newTrans decides insert versus update. A new transaction gets a fresh GUID.
                    // An update reloads the stored transaction by the ID of the first selected
                    // grid row and overwrites its fields, so at least one row must be selected.
                    if (newTrans == true) //New
                    {
                        pt.TransactionID = Guid.NewGuid().ToString();
                    }
                    else //Update
                    {
                        int[] selectedRow = gvTransActions.GetSelectedRows();
                        var transId = gvTransActions.GetRowCellValue(selectedRow[0], "TransactionID").ToString();
                        pt = PortfoliosManager.GetPortfolioTransaction(transId);
                    }

                    // Cost falls back to 0 when the editor is empty. It is passed to
                    // DoInstrumentTransAction as a separate argument and is not stored on the
                    // transaction.
                    double cost = 0;
                    if (ceCost.EditValue != null)
                        cost = double.Parse(ceCost.EditValue.ToString());

                    if (meDescription.EditValue != null)
                        pt.Description = meDescription.EditValue.ToString(); 
                    
                    pt.InstrumentType = (InstrumentTypes)ceInstrumentType.EditValue;
                    pt.PortfolioID = ((Portfolio)cePortfolios.SelectedItem).Id;
                    if (cePrice.EditValue != null)
                        pt.Price = double.Parse(cePrice.EditValue.ToString());
                    
                    // Unlike price and description, quantity has no null check, so ceQuantity must
                    // hold a value.
                    pt.Quantity = double.Parse(ceQuantity.EditValue.ToString());
                    // Both amounts are reset so a reloaded transaction keeps none of its old
                    // values. Each branch below sets at most one of them.
                    pt.Credit = pt.Debit = 0;

                    pt.TransactionType = (TransActionTypes)ceTransactionType.EditValue;
             
                    // For stocks, the sign of the total decides the cash direction per type. Buy
                    // and Transfer always credit the value as entered. Fee and Tax always debit
                    // its magnitude, so -25 or 25 both give Debit 25. Dividend and Sell credit a
                    // positive total and debit the magnitude of a negative one, and a zero total
                    // leaves both at 0.
                    if (pt.InstrumentType == InstrumentTypes.Stock)
                    {
                        switch (pt.TransactionType)
                        {
                            case TransActionTypes.Buy:
                            case TransActionTypes.Transfer:
                                if (ceTotal.EditValue != null)
                                    pt.Credit = double.Parse(ceTotal.EditValue.ToString());
                                break;
                            case TransActionTypes.Fee:
                            case TransActionTypes.Tax:
                                if (ceTotal.EditValue != null)
                                {
                                    pt.Debit = double.Parse(ceTotal.EditValue.ToString());
                                    if (pt.Debit < 0)
                                        pt.Debit = pt.Debit*-1;
                                }
                                break;
                            case TransActionTypes.Dividend:
                                if (ceTotal.EditValue != null && double.Parse(ceTotal.EditValue.ToString()) > 0)        //Cash Dividend
                                    pt.Credit = double.Parse(ceTotal.EditValue.ToString());
                                if (ceTotal.EditValue != null && double.Parse(ceTotal.EditValue.ToString()) < 0)        //Take Dividend out for error
                                    pt.Debit = -1*double.Parse(ceTotal.EditValue.ToString());
                                break;
                            case TransActionTypes.Sell:
                                if (ceTotal.EditValue != null && double.Parse(ceTotal.EditValue.ToString()) > 0)
                                    pt.Credit = double.Parse(ceTotal.EditValue.ToString());
                                if (ceTotal.EditValue != null && double.Parse(ceTotal.EditValue.ToString()) < 0)
                                    pt.Debit = -1 * double.Parse(ceTotal.EditValue.ToString());
                                break;
                        }
                    }
                    else
                    {
                        // Non-stock instruments use only the sign rule: 500 gives Credit 500, -500
                        // gives Debit 500, and 0 keeps both at 0.
                        if (ceTotal.EditValue != null && double.Parse(ceTotal.EditValue.ToString()) > 0)
                            pt.Credit = double.Parse(ceTotal.EditValue.ToString());
                        if (ceTotal.EditValue != null && double.Parse(ceTotal.EditValue.ToString()) < 0)
                            pt.Debit = -1 * double.Parse(ceTotal.EditValue.ToString());
                        if (ceTotal.EditValue != null && double.Parse(ceTotal.EditValue.ToString()) == 0)
                        {
                            pt.Credit = pt.Debit = 0;
                        }
                    }

                    pt.TransactionDate = deTransActionDate.DateTime;

                    //get the id from the leInstrument, symbol is the key.
                    if (leInstrument.EditValue != null)
                    {
                        // The lookup's EditValue is the symbol, and its display text becomes the
                        // instrument name. The "Cash" symbol always stores the name "Cash".
                        pt.TransactionInstrumentSymbol = leInstrument.EditValue.ToString();
                        pt.TransactionInstrument = leInstrument.Text.ToString();
                        if (leInstrument.EditValue.ToString() == "Cash")
                            pt.TransactionInstrument = "Cash";
                        if (leInstrument.EditValue.ToString() != "Cash")
                        {
                            // For non-cash instruments, the type chosen in ceInstrumentType is
                            // replaced by the asset class of ins. This happens after the
                            // credit/debit branch above has already used the combo's type. Asset
                            // classes other than these three keep the combo value.
                            switch (ins.AssetClass)
                            {
                                case (AssetClass.Stock):
                                    pt.InstrumentType = InstrumentTypes.Stock;
                                    break;
                                case (AssetClass.UnitTrust):
                                    pt.InstrumentType = InstrumentTypes.Fund;
                                    break;
                                case (AssetClass.Bond):
                                    pt.InstrumentType = InstrumentTypes.Bond;
                                    break;
                            }                            
                        }
                    }
                    // This is only an informational warning, and saving continues. The comparison
                    // is strict, so a date 15 days back warns and a date exactly 14 days back does
                    // not.
                    if (pt.TransactionDate < DateTime.Now.Date.AddDays(-14))
                    {
                        XtraMessageBox.Show("The back dated transaction being added will require updates to the Holdings table!",
                                "Adding Back dated Transaction", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }

                    // The third argument is true when an existing transaction is being updated.
                    PortfoliosManager.DoInstrumentTransAction(pt, cost, !newTrans, false);

                    // IsDirty is read after the manager call. Answering Yes here leads into
                    // RecalculatePortfolio, which asks for confirmation a second time before
                    // recalculating.
                    if (PortfoliosManager.IsDirty)
                    {
                        if (
                            XtraMessageBox.Show(
                                "Transaction added requires that the Holdings table must be recalculate, \r\ncontinue with recalculation now?",
                                "Recalculate Holdings ?", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            RecalculatePortfolio(pt.PortfolioID); 
                        }
                    }

                    // Returns the form to read-only mode: clears the new flag, re-enables the
                    // buttons and restores the captions. The transactions table is cleared before
                    // SetDataSource rebinds the current tab.
                    newTrans = false;
                    btnNew.Enabled = true;
                    btnEditPortfolio.Enabled = true;
                    btnDeleteTransAction.Enabled = true;
                    btnDeleteTransAction.Text = "Delete";
                    PortfoliosManager.ClearTransactionsTable();
                    this.SetDataSource(tcPortFolio.SelectedTabPage.Text);
                    DisableEdit(false);
                    btnSaveTransAction.Text = "Edit";
                }
            }
        }

        /// <summary>
        /// Runs while the page is changing and uses e.Page, the page being switched to, so its data
        /// is bound before it is shown.
        /// </summary>
        private void tcPortFolio_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {            
            this.SetDataSource(e.Page.Text);
        }

        /// <summary>
        /// Pages are matched by their tab caption text. A caption matching none of these cases
        /// binds nothing, so renaming a tab page breaks its binding without any error.
        /// </summary>
        private void SetDataSource(string page)
        {
            // The special combo entries map to the manager's "ALL" portfolio ID. Any real
            // portfolio maps to its own Id, and every table read below depends on this value.
            if (cePortfolios.SelectedItem.ToString() == "-ALL-" || cePortfolios.SelectedItem.ToString() == "*NEW*")
            {
                PortfoliosManager.PortfolioID = "ALL";
            }
            else
            {
                PortfoliosManager.PortfolioID = ((Portfolio)cePortfolios.SelectedItem).Id;
            }

            switch (page)
            {
                case "Holdings":
                    gcHoldings.DataSource = PortfoliosManager.PositionTable; 
                    break;
                case "Transactions":
                    gcTransActions.DataSource = PortfoliosManager.TransactionsTable;
                    break;
                case "Holdings by Instrument":
                    ccHoldingsIns.Series[0].DataSource = PortfoliosManager.PositionTable;
                    break;
                case "Holdings by Sectors":
                    ccHoldingsSec.Series[0].DataSource = PortfoliosManager.SectorHoldingsTable;
                    break;
                case "Instruments by Sector":
                    ccSectorIns.Series[0].DataSource = PortfoliosManager.PositionTable;
                    // LoadSectors receives whatever the Holdings grid was last bound to. This is
                    // null if the Holdings tab was never bound or if its source is not a
                    // PositionTable.
                    LoadSectors(gcHoldings.DataSource as PositionTable);
                    break;
                case "Portfolio Value":
                    // The axes are first reset to automatic ranges, and then 2% padding is added.
                    // For example, an automatic maximum of 1000 becomes 1020 and a minimum of 500
                    // becomes 490. The double casts require numeric axis values.
                    ccPortValue.DataSource = PortfoliosManager.ValueTable;
                    ((XYDiagram) ccPortValue.Diagram).AxisY.Range.Auto = true;
                    ((XYDiagram) ccPortValue.Diagram).AxisX.Range.Auto = true;
                    ((XYDiagram)ccPortValue.Diagram).AxisY.Range.MaxValue = (double)((XYDiagram)ccPortValue.Diagram).AxisY.Range.MaxValue * 1.02;
                    ((XYDiagram)ccPortValue.Diagram).AxisY.Range.MinValue = (double)((XYDiagram)ccPortValue.Diagram).AxisY.Range.MinValue * 0.98;
                    break;
                case "Alerts":
                    gcAlerts.DataSource = AlertsManager.AlertsTable;
                    break;
            }            
        }

        /// <summary>
        /// Picks the grid or chart of the selected tab page, so shortcuts work while the tab header
        /// has focus. The per-control handlers below cover the case where the grid or chart itself
        /// has focus.
        /// </summary>
        private void tcPortFolio_KeyDown(object sender, KeyEventArgs e)
        {
            if (tcPortFolio.SelectedTabPage == tpHoldings)
            {
                PrintPreview(e.Control, e.KeyCode, gcHoldings);
            }

            if (tcPortFolio.SelectedTabPage == tpTransactions)
            {
                PrintPreview(e.Control, e.KeyCode, gcTransActions);
            }

            if (tcPortFolio.SelectedTabPage == tpHoldingsInstrument)
            {
                PrintPreview(e.Control, e.KeyCode, ccHoldingsIns);
            }

            if (tcPortFolio.SelectedTabPage == tpHoldingsSectors)
            {
                PrintPreview(e.Control, e.KeyCode, ccHoldingsSec);
            }

            if (tcPortFolio.SelectedTabPage == tpInstrumentsSector)
            {
                PrintPreview(e.Control, e.KeyCode, ccSectorIns);
            }

            if (tcPortFolio.SelectedTabPage == tpPortfolioValue)
            {
                PrintPreview(e.Control, e.KeyCode, ccPortValue);
            }

            if (tcPortFolio.SelectedTabPage == tpAlerts)
            {
                PrintPreview(e.Control, e.KeyCode, gcAlerts);
            }
        }

        private void gcHoldings_KeyDown(object sender, KeyEventArgs e)
        {
            PrintPreview(e.Control, e.KeyCode, gcHoldings);            
        }

        private void gcTransActions_KeyDown(object sender, KeyEventArgs e)
        {
            PrintPreview(e.Control, e.KeyCode, gcTransActions);
        }

        private void ccHoldingsIns_KeyDown(object sender, KeyEventArgs e)
        {
            PrintPreview(e.Control, e.KeyCode, ccHoldingsIns);            
        }

        private void ccHoldingsSec_KeyDown(object sender, KeyEventArgs e)
        {
            PrintPreview(e.Control, e.KeyCode, ccHoldingsSec);
        }

        private void ccSectorIns_KeyDown(object sender, KeyEventArgs e)
        {
            PrintPreview(e.Control, e.KeyCode, ccSectorIns);            
        }

        private void ccPortValue_KeyDown(object sender, KeyEventArgs e)
        {
            PrintPreview(e.Control, e.KeyCode, ccPortValue);            
        }

        private void gcAlerts_KeyDown(object sender, KeyEventArgs e)
        {
            PrintPreview(e.Control, e.KeyCode, gcAlerts);            
        }

        /// <summary>
        /// Reacts only to Ctrl+E or Ctrl+P by showing an information message. All other keys are
        /// ignored.
        /// </summary>
        private void PrintPreview(bool cntrlKey, Keys key, DevExpress.XtraPrinting.IPrintable cntrl)
        {
            if (cntrlKey && (key == Keys.E || key == Keys.P))
                System.Windows.Forms.MessageBox.Show("Printing Library is not found...", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information); 
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose. That is the only case in which the
            // handlers are removed from PortfoliosManager.ProgressUpdate and
            // GridAppearances.StyleChanged and quoteBus is stopped. The designer's components are
            // disposed when present, and the base class is disposed last.
            if (disposing)
            {
                PortfoliosManager.ProgressUpdate -= PortfoliosManager_ProgressUpdate;
                GridAppearances.StyleChanged -= GridAppearances_StyleChanged;
                quoteBus.Stop();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
