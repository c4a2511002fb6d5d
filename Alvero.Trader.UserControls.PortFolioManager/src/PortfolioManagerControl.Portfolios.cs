/*
 * Manages the portfolio screen's alerts, drag-and-drop, transaction entry form and portfolio list.
 * Dragged tree-list nodes carry a DragObjectClass in their Tag; each DragEnter handler stores the
 * accepted one in the shared dragObject field, and the matching DragDrop handler acts on it,
 * either adding an alert or forwarding it to the base-class drag-drop event. Transaction entry
 * runs as a chain: choosing an instrument type fills or locks the instrument lookup, choosing an
 * instrument fills the transaction types, and choosing a transaction type decides which value
 * fields are editable. The portfolio combo always holds "-ALL-" first and "*NEW*" last, and
 * changing its selection opens dialogs or reloads the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using Alvero.Trader.UserControls.Base;
using Alvero.Trader.Data.Portfolios;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Nodes;
using Alvero.Trader.Shared;

namespace Alvero.Trader.UserControls.PortFolioManager
{
    public partial class PortfolioManagerControl : UserControlBase
    {

        #region Fire Alert


        /// <summary>
        /// Chooses today's last trade price when the latest full quote exists and traded on today's
        /// date; otherwise it falls back to the close of the latest bar. For example, a quote whose
        /// last trade was yesterday at 23:59 fails the date test, so the bar close is used.
        /// </summary>
        public void AddAlert(Instrument ins)
        {
            double lastprice = 0;
            FullQuote q = BarTickManager.GetLatestFullQuote(ins.Symbol);
            if (q != null && q.LastTrade.DateTime.Date == DateTime.Now.Date)
                lastprice = q.LastTrade.Price;
            else
                lastprice = BarTickManager.GetLatestBar(ins.Symbol).Close;
            // The same price is passed twice and a literal 0 sits before it; the alert is handed
            // to the alerts table through Update.
            AlertsManager.AlertsTable.Update(new Alert(ins.Name, ins.Symbol,ins.Sector.Name, 0, lastprice,lastprice));
            
        }

       

        #endregion

        #region Draag Drop Signal

        /// <summary>
        /// Whole-control drop target that accepts only watchlists. dragObject is cleared first, so
        /// a drag that carries no tree-list node leaves nothing behind for DragDrop to act on.
        /// </summary>
        private void PortfolioManager_DragEnter(object sender, DragEventArgs e)
        {
            dragObject = null;
            string[] formats = e.Data.GetFormats();
            foreach (string f in formats)
            {
                if (f.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
                {
                    // The node's Tag must hold a DragObjectClass; the direct cast throws if it
                    // holds anything else.
                    DragObjectClass o = (DragObjectClass)((TreeListNode)e.Data.GetData(f)).Tag;
                    switch (o.DragObjectType)
                    {
                            case DragObjectTypes.Watchlist:
                            dragObject = o;
                            e.Effect = DragDropEffects.Copy;
                            break;
                        default :
                            dragObject = null;
                            e.Effect = DragDropEffects.None;
                            break;
                    }
                    // Stops scanning formats after the first tree-list node format, whichever
                    // branch of the switch ran.
                    break;
                }
            }

        }

        /// <summary>
        /// Acts only when DragEnter accepted the drag; the stored object is passed on unchanged.
        /// </summary>
        private void PortfolioManager_DragDrop(object sender, DragEventArgs e)
        {
            if (dragObject != null)
            {
                FireBaseDragDropEvent(dragObject);
            }
        }

        /// <summary>
        /// Clearing here means that a drag which leaves and never re-enters cannot be dropped with
        /// an earlier object.
        /// </summary>
        private void PortfolioManager_DragLeave(object sender, EventArgs e)
        {
            dragObject = null;
        }

        #endregion

        #region  Alerts Drag Drop
        /// <summary>
        /// Alerts grid drop target that, unlike the control-wide handler, also accepts single
        /// instruments.
        /// </summary>
        private void gcAlerts_DragEnter(object sender, DragEventArgs e)
        {
            dragObject = null;
            string[] formats = e.Data.GetFormats();
            foreach (string f in formats)
            {
                if (f.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
                {
                    DragObjectClass o = (DragObjectClass)((TreeListNode)e.Data.GetData(f)).Tag;
                    switch (o.DragObjectType)
                    {
                        case DragObjectTypes.Instrument:
                        case DragObjectTypes.Watchlist:
                            dragObject = o;
                            e.Effect = DragDropEffects.Copy;
                            break;
                        default:
                            dragObject = null;
                            e.Effect = DragDropEffects.None;
                            break;
                    }
                    break;
                }
            }
            
        }
        /// <summary>
        /// Single instruments become alerts directly, while watchlists take the same base-class
        /// event path as a drop on the control.
        /// </summary>
        private void gcAlerts_DragDrop(object sender, DragEventArgs e)
        {
            if (dragObject != null)
            {
                switch (dragObject.DragObjectType)
                {
                    case DragObjectTypes.Instrument:
                        // AddAlert reads Symbol from its argument at once, so DragObject must
                        // really be an Instrument for this cast to give a usable value.
                        AddAlert(dragObject.DragObject as Instrument);
                        break;
                    case DragObjectTypes.Watchlist:
                        FireBaseDragDropEvent(dragObject);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region Trans Actions

        /// <summary>
        /// Resets the transaction form whenever the instrument type changes. Each listed branch
        /// clears the transaction type choices and value and disables price, quantity, cost, total
        /// and description, so the user must work down the chain again. A type not listed here
        /// leaves the form as it was, and a null EditValue makes the cast throw.
        /// </summary>
        private void ceInstrumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch ((InstrumentTypes)((ComboBoxEdit)sender).EditValue)
            {
                case InstrumentTypes.Stock:
                case InstrumentTypes.Forex:
                    ceTransactionType.Properties.Items.Clear();
                    ceTransactionType.EditValue = null;
                    ceTransactionType.Enabled = false;
                    ceCost.Enabled = false;
                    leInstrument.Enabled = true;
                    // Stocks and forex are both listed from the ALMELIO instruments; bonds come from
                    // SYVIRIX.
                    leInstrument.Properties.DataSource = InstrumentManager.GetInstruments(Exchange.ALMELIO);
                    cePrice.Enabled = false;
                    ceQuantity.Enabled = false;
                    ceCost.Enabled = false;
                    ceTotal.Enabled = false;
                    meDescription.Enabled = false;
                    break;
                case InstrumentTypes.Bond:
                    ceTransactionType.Properties.Items.Clear();
                    ceTransactionType.EditValue = null;
                    ceTransactionType.Enabled = false;
                    ceCost.Enabled = false;
                    leInstrument.Enabled = true;
                    // Bonds differ from stocks and forex only in the exchange whose instruments
                    // fill the lookup.
                    leInstrument.Properties.DataSource = InstrumentManager.GetInstruments(Exchange.SYVIRIX);
                    cePrice.Enabled = false;
                    ceQuantity.Enabled = false;
                    ceCost.Enabled = false;
                    ceTotal.Enabled = false;
                    meDescription.Enabled = false;
                    break;
                case InstrumentTypes.Cash :
                    ceTransactionType.Properties.Items.Clear();
                    ceTransactionType.EditValue = null;
                    // Cash has no instrument step, so its transaction types are filled here rather
                    // than in leInstrument_EditValueChanged.
                    ceTransactionType.Properties.Items.Add(TransActionTypes.InitialDeposit);
                    ceTransactionType.Properties.Items.Add(TransActionTypes.Deposit);
                    ceTransactionType.Properties.Items.Add(TransActionTypes.Withdrawal);
                    ceTransactionType.Properties.Items.Add(TransActionTypes.Interest);
                    ceTransactionType.Properties.Items.Add(TransActionTypes.Dividend);
                    ceTransactionType.Properties.Items.Add(TransActionTypes.Charges);


                    ceTransactionType.Enabled = true;
                    // The "Cash" guard in leInstrument_EditValueChanged skips this value, so the
                    // cash transaction list built above stays in place.
                    leInstrument.EditValue = "Cash";
                    leInstrument.Enabled = false;
                    cePrice.Enabled = false;
                    ceQuantity.Enabled = false;
                    ceCost.Enabled = false;
                    ceTotal.Enabled = false;
                    meDescription.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Looks up the chosen instrument and keeps it in the shared ins field. The contract size
        /// replaces instrumentMultiplyer only when it is nonzero; an instrument with size 0 keeps
        /// whatever multiplier an earlier instrument set. For example, picking a size-100
        /// instrument and then a size-0 one leaves the multiplier at 100.
        /// </summary>
        private void leInstrument_EditValueChanged(object sender, EventArgs e)
        {
            if (leInstrument.EditValue != null && leInstrument.EditValue.ToString() != "Cash")
            {
                ins = InstrumentManager.GetInstrument(leInstrument.EditValue.ToString());
                if (ins.ContractSize != 0)
                    instrumentMultiplyer = ins.ContractSize;

                // Instrument transactions offer a different list from cash: Bought and Additional
                // in place of the deposit types.
                ceTransactionType.Properties.Items.Clear();
                ceTransactionType.Properties.Items.Add(TransActionTypes.Bought);
                ceTransactionType.Properties.Items.Add(TransActionTypes.Additional);
                ceTransactionType.Properties.Items.Add(TransActionTypes.Withdrawal);
                ceTransactionType.Properties.Items.Add(TransActionTypes.Charges);


                ceTransactionType.Enabled = true;
                // The description is prefilled with the lookup's display text, not its key value.
                meDescription.EditValue = leInstrument.Text;
                 
            }

            
         
        }



        /// <summary>
        /// Sets which value fields are editable for the chosen transaction type, and enables saving
        /// once an instrument or "Cash" is set. ins is fetched again here from the same EditValue.
        /// </summary>
        private void ceTransactionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (leInstrument.EditValue != null)
            {
                btnSaveTransAction.Enabled = true;
                ins = InstrumentManager.GetInstrument(leInstrument.EditValue.ToString());
                switch ((TransActionTypes)((ComboBoxEdit)sender).EditValue)
                {
                    //Stock Transactions
                    case TransActionTypes.Bought:
                    case TransActionTypes.Additional:
                        cePrice.Enabled = true;
                        ceQuantity.Enabled = true;
                        // The quantity defaults to 0 only when empty, so a value already typed
                        // survives switching between Bought and Additional.
                        if (ceQuantity.EditValue == null)
                            ceQuantity.EditValue = 0;
                        ceCost.Enabled = true;
                        meDescription.Enabled = true;
                        ceTotal.Enabled = false;
                        break;
                    //Cash Transactions
                    case TransActionTypes.Deposit:
                    case TransActionTypes.Dividend:
                    case TransActionTypes.Interest:
                    case TransActionTypes.InitialDeposit:
                        cePrice.Enabled = false;
                        ceQuantity.Enabled = false;
                        // Cash movements have no quantity, so it is forced to 0 even if the user
                        // entered one earlier.
                        ceQuantity.EditValue = 0;
                        ceCost.Enabled = true;
                        ceTotal.Enabled = true;
                        meDescription.Enabled = true;
                        break;
                    // Stock or Cash Withdrawal
                    case TransActionTypes.Withdrawal:
                        // Withdrawal is offered for both instruments and cash, so the selected
                        // instrument type decides the layout: security withdrawals take price and
                        // quantity with total zeroed, while cash withdrawals take a total with
                        // price zeroed.
                        if ((InstrumentTypes)ceInstrumentType.SelectedItem == InstrumentTypes.Stock || (InstrumentTypes)ceInstrumentType.SelectedItem == InstrumentTypes.Bond || (InstrumentTypes)ceInstrumentType.SelectedItem == InstrumentTypes.Forex)
                        {
                            cePrice.Enabled = true;
                            ceQuantity.Enabled = true;
                            if (ceQuantity.EditValue == null)
                                ceQuantity.EditValue = 0;
                            ceCost.Enabled = false;
                            meDescription.Enabled = true;
                            ceTotal.Enabled = false;
                            ceTotal.EditValue = 0;
                        }
                        if ((InstrumentTypes)ceInstrumentType.SelectedItem == InstrumentTypes.Cash)
                        {
                            cePrice.Enabled = false;
                            ceQuantity.Enabled = false;
                            if (ceQuantity.EditValue == null)
                                ceQuantity.EditValue = 0;
                            cePrice.EditValue = 0;
                            ceCost.Enabled = false;
                            meDescription.Enabled = true;
                            ceTotal.Enabled = true;


                        }

                        break;
                    //Charges
                    case TransActionTypes.Charges:
                        // Charges are entered as a total only, with the quantity forced to 0.
                        cePrice.Enabled = false;
                        ceQuantity.Enabled = false;
                        ceQuantity.EditValue = 0;
                        ceCost.Enabled = false;
                        ceTotal.Enabled = true;
                        meDescription.Enabled = true;
                        break;
                }

            }
        }

        /// <summary>
        /// Shows a running balance in the Balance column. Each row's value is the previous visible
        /// row's displayed Balance plus Credit minus Debit; dValue holds Credit and cValue holds
        /// Debit. For example, a previous balance of 1,000.00 with credit 250 and debit 0 shows
        /// 1,250.00. Because it follows visible row order, sorting or filtering the grid changes
        /// the balances shown.
        /// </summary>
        private void gvTransActions_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            
            if (e.Column.Equals(gvTransActions.Columns.ColumnByFieldName("Balance")))
            {
                ColumnView view = (ColumnView)gcTransActions.MainView;
                double eValue = 0;
                double dValue = 0;
                double cValue =0;
                double pvalue =0;
                // Parsing display text requires Credit and Debit to show numbers the current
                // culture can read; an empty cell makes double.Parse throw.
                dValue = double.Parse(view.GetRowCellDisplayText(e.GroupRowHandle, "Credit").ToString());
                cValue = double.Parse(view.GetRowCellDisplayText(e.GroupRowHandle, "Debit").ToString());
                // Row handle 0 has no previous row, so its balance starts from zero.
                if(e.GroupRowHandle!=0)
                {
                    pvalue = double.Parse(view.GetRowCellDisplayText(view.GetPrevVisibleRow(e.GroupRowHandle), "Balance").ToString());
                }

                eValue = pvalue + dValue - cValue;
                e.DisplayText = eValue.ToString("#,##0.00");
            }
        }

        /// <summary>
        /// Fills a custom summary with proceeds minus cost, read from the text of the first two
        /// group summary items. Text that is null, empty or the literal format description counts
        /// as 0. For example, cost 500 and proceeds 650 give "150.00". TotalValue is set to a
        /// formatted string rather than a number.
        /// </summary>
        private void gvTransActions_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            double cost = 0;
            double proceeds = 0;
            GridGroupSummaryItem item = gvTransActions.GroupSummary[0] as GridGroupSummaryItem;
            GridGroupSummaryItem item2 = gvTransActions.GroupSummary[1] as GridGroupSummaryItem;

            if (item.ShowInGroupColumnFooter.SummaryText != null && item.ShowInGroupColumnFooter.SummaryText != "" && item.ShowInGroupColumnFooter.SummaryText != "Numeric \"#,##0.00\"")
            {
                cost = double.Parse(item.ShowInGroupColumnFooter.SummaryText);
            }
            if (item2.ShowInGroupColumnFooter.SummaryText != null && item2.ShowInGroupColumnFooter.SummaryText != "" && item2.ShowInGroupColumnFooter.SummaryText != "Numeric \"#,##0.00\"")
            {
                proceeds = double.Parse(item2.ShowInGroupColumnFooter.SummaryText);
            }

            e.TotalValue = (proceeds - cost).ToString("#,##0.00");

        }

        #endregion

        #region Portfolio Management

        /// <summary>
        /// With no portfolio to select, the list falls back to index 0, the "-ALL-" entry.
        /// </summary>
        private void PopulatePortfolios()
        {
            PopulatePortfolios(null);
        }
        /// <summary>
        /// Rebuilds the combo with "-ALL-" at index 0, the stored portfolios in order, and "*NEW*"
        /// last; the handlers below tell the two special entries apart by their text. Setting the
        /// selection at the end triggers the selection handler.
        /// </summary>
        private void PopulatePortfolios(Portfolio portfolio)
        {
            cePortfolios.Properties.Items.Clear();
            cePortfolios.Properties.Items.Add("-ALL-");
            // Sorted stays off: sorted, "*NEW*" would come first and index 0 would open the create
            // dialog.
            cePortfolios.Properties.Sorted = false;
            cePortfolios.Properties.Items.AddRange(PortfoliosManager.GetPortfolioLists().ToArray());
            cePortfolios.Properties.Items.Add("*NEW*");
            if (portfolio != null)
                cePortfolios.SelectedItem = portfolio;
            else
                cePortfolios.SelectedIndex = 0;
        }

        #region Delete / New / Edit
        // Delete Portfolio
        private void btnDeletePortfolio_Click(object sender, EventArgs e)
        {
            // Only real portfolios can be deleted; the special entries are filtered out by their
            // text before the confirmation is shown.
            if (cePortfolios.SelectedItem.ToString() != "-ALL-" && cePortfolios.SelectedItem.ToString() != "*NEW*")
                if (XtraMessageBox.Show("Delete Portfolio " + cePortfolios.SelectedItem.ToString() + " ?", "Confirm Portfolio deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    PortfoliosManager.DeletePortfolio(cePortfolios.SelectedItem as Portfolio);
                    // Rebuilding with no argument moves the selection to "-ALL-", since the
                    // deleted portfolio is gone.
                    PopulatePortfolios();
                }
        }
        // Edit Portfolio
        private void btnEditPortfolio_Click(object sender, EventArgs e)
        {
            // Opens the portfolio dialog on the selected portfolio. The callback rebuilds the list
            // and selects the saved portfolio; any result other than OK moves the selection back
            // to "-ALL-".
            if (cePortfolios.SelectedItem != null)
            {
                frmNewPortfolio frmNew = new frmNewPortfolio(cePortfolios.SelectedItem as Portfolio);

                frmNew.OnNewPortfolioCreated += new InputFormEventDelegate(f_OnNewPortfolioCreated);
                frmNew.TopMost = true;
                frmNew.StartPosition = FormStartPosition.CenterParent;
                if (frmNew.ShowDialog(this) != DialogResult.OK)
                {
                    cePortfolios.SelectedIndex = 0;
                }
                // A fresh delegate instance still removes the earlier subscription, because
                // delegate equality compares target and method; this drops the dialog's reference
                // to this control.
                frmNew.OnNewPortfolioCreated -= new InputFormEventDelegate(f_OnNewPortfolioCreated);
            }
        }

        /// <summary>
        /// The dialog passes the saved portfolio as sender; if it is not a Portfolio, the as cast
        /// yields null and the list selects "-ALL-".
        /// </summary>
        private void f_OnNewPortfolioCreated(object sender)
        {
            PopulatePortfolios(sender as Portfolio);
        }


        /// <summary>
        /// Reacts to a new portfolio choice. Both special entries disable edit and delete. "*NEW*"
        /// clears the grid, opens the create dialog and returns early, so no data is loaded for it;
        /// a cancelled dialog resets to index 0, which runs this handler again as "-ALL-". "-ALL-"
        /// and real portfolios go on to reload the first tab.
        /// </summary>
        private void cePortfolios_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cePortfolios.SelectedItem.ToString() == "-ALL-" || cePortfolios.SelectedItem.ToString() == "*NEW*")
            {
                btnEditPortfolio.Enabled = false;
                btnDeletePortfolio.Enabled = false;

                if (cePortfolios.SelectedItem.ToString() == "*NEW*")
                {
                    gcTransActions.DataSource = null;
                    frmNewPortfolio frmNew = new frmNewPortfolio();

                    frmNew.OnNewPortfolioCreated += new InputFormEventDelegate(f_OnNewPortfolioCreated);
                    frmNew.TopMost = true;
                    frmNew.StartPosition = FormStartPosition.CenterParent;

                    if (frmNew.ShowDialog(this) != DialogResult.OK)
                    {
                        cePortfolios.SelectedIndex = 0;
                    }
                    frmNew.OnNewPortfolioCreated -= new InputFormEventDelegate(f_OnNewPortfolioCreated);
                    return;
                }
            }
            else
            {
                // btnNew is enabled only here, so choosing a special entry never turns it on.
                btnNew.Enabled = true;
                btnEditPortfolio.Enabled = true;
                btnDeletePortfolio.Enabled = true;
            }
            // The data source is chosen by the title text of the first tab, so this reset must
            // come before SetDataSource.
            tcPortFolio.SelectedTabPageIndex = 0;
            SetDataSource(tcPortFolio.SelectedTabPage.Text);
            ResetTransActionEdit();
            DisableEdit(false);
        }


        #endregion


        #endregion

    }
}
