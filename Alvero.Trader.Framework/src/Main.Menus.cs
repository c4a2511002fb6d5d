/*
 * Menu, status bar and tool handlers for the Main ribbon form. They pass ribbon and popup clicks
 * to ProviderManager, InstrumentManager, Forms.Utilities and AddDockPage, and report results in
 * alerts or message boxes. AddProviderStatusBars builds one status button per provider, keyed by
 * the provider Id. Pressing a button copies that Id into the Tag of each pMnuProvider item, and
 * the popup handlers cast the Tag back to a byte id. Feed callbacks queue quotes and uncrossing
 * prices under locks on the queues, and a background thread drains them every 250 ms to the DDE
 * server. Closing the form saves the app settings and, depending on ConfirmSave and SaveLayout,
 * the layout.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

using System.Xml.XPath;
using DevExpress.Tutorials;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Container;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

using System.Diagnostics;

using NLog;

using Retlang;

using Alvero.Trader.DDE.Server;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls;
using Alvero.Trader.Utilities;
using Alvero.Trader.Managers;
using Alvero.Trader.Data;
using Alvero.Trader.Framework.Forms;
using Alvero.Trader.UserControls.Base;
using Alvero.Trader.UserControls.Financials;

namespace Alvero.Trader.Framework
{
    /// <summary>
    ///  Used to support Multiple provide with status bar etc 
    /// </summary>

    public partial class Main : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        #region Functions for EOD charts

        private void iRenameLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The starting text is never read, because an out argument must be assigned by the
            // callee before it returns.
            string msg = "Rename Layout";
            // msg comes back holding the outcome, which is shown in the alert.
            Forms.Utilities.RenameLayoutDialogue(out msg);
            // The loaded-layout display is refreshed after the dialogue and before the alert is
            // raised.
            this.DisplayLastLoadedLayout();
            // inform use

            AlertMessageManager_AlertMessage(this, new AlertMessageEventArgs("Rename Layout", msg, AlertIcon.Info, ""));

        }

        private void iDeleteLayout_ItemClick(object sender, ItemClickEventArgs e)
        {

            // As in the rename handler, this starting text is replaced through the out argument
            // before it reaches the alert.
            string msg = "Delete Layout";
            // msg comes back holding the outcome, which is shown in the alert.
            Forms.Utilities.DeleteLayout(out msg);

            // inform use
            AlertMessageManager_AlertMessage(this, new AlertMessageEventArgs("Layout Delete", msg, AlertIcon.Info, ""));
        }


        #endregion


        #region Window Menu


        /// <summary>
        ///  Close all open windows if we want to reset things
        /// </summary>

        private void bbiCloseAllTabs_ItemClick(object sender, ItemClickEventArgs e)
        {

            // make sure anything that doesn;t belong is removed
            List<DockPanel> dpHolder = new List<DockPanel>();


            // Panels are gathered first and removed in the loop below, so no panel is removed while
            // dockManagerMain.Panels is being enumerated.
            foreach (DockPanel dp in dockManagerMain.Panels)
            {
                // Checks each direct child of the panel and the children of that child, two levels
                // in all. A UserControlBase nested deeper than that is not found.
                foreach (Control ctrl in dp.Controls)
                {
                    // A panel is gathered when it hosts an instance of UserControlBase or of any
                    // type derived from it.
                    if (ctrl.GetType().IsSubclassOf(typeof(UserControlBase)) || ctrl.GetType() == typeof(UserControlBase))
                    {
                        // A panel with more than one matching child is added once per match, so it
                        // can appear in dpHolder more than once.
                        dpHolder.Add(dp);
                    }

                    else if (ctrl.HasChildren)
                    {
                        foreach (Control c in ctrl.Controls)
                        {
                            if (c.GetType().IsSubclassOf(typeof(UserControlBase)) || c.GetType() == typeof(UserControlBase))
                            {
                                dpHolder.Add(dp);
                            }
                        }
                    }
                }
            }

            // Always handles the head and then removes it, so the loop ends once every gathered
            // panel has been removed.
            while (dpHolder.Count > 0)
            {

                // The matching hosted controls are disposed at the same two levels searched above,
                // before the panel itself is taken out of the dock manager.
                foreach (Control ctrl in dpHolder[0].Controls)
                {

                    if (ctrl.GetType().IsSubclassOf(typeof(UserControlBase)) || ctrl.GetType() == typeof(UserControlBase))
                    {
                        ctrl.Dispose();
                    }
                    else if (ctrl.HasChildren)
                    {
                        foreach (Control c in ctrl.Controls)
                        {
                            if (c.GetType().IsSubclassOf(typeof(UserControlBase)) || c.GetType() == typeof(UserControlBase))
                            {
                                c.Dispose();
                            }
                        }
                    }
                }


                // The panel is removed from the dock manager first, and then its entry at the head
                // of dpHolder, so the next pass handles the next gathered panel.
                dockManagerMain.RemovePanel(dpHolder[0]);
                dpHolder.RemoveAt(0);
            }

        }

        private void bbRebalance_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void bbiSortTabPages_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SortTabs();
        }

        private void SortTabs()
        {
            this.SuspendLayout();
            {
                this.ResumeLayout();
            }
        }
        #endregion

        #region Help Menu

        /// <summary>
        ///  Display Dveloer Contact us info... About us window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iAbout_ItemClick(object sender, ItemClickEventArgs e)
        {

            // The About box is modal and owned by this form. TopMost keeps it above other
            // top-level windows while it is open.
            AboutBox about = new AboutBox();
            about.TopMost = true;
            about.ShowDialog(this);
        }

        private void iHowDoI_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Help.pdf is started by its bare file name. Any exception from the start, such as
                // a missing file, is caught and ignored, so the item then does nothing.
                System.Diagnostics.Process.Start("Help.pdf");
            }
            catch
            { }
        }

        private void bbiShortCuts_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This call has no try/catch, so an exception from starting keys.pdf propagates out of
            // the click handler.
            Process.Start("keys.pdf");

        }




        private void iExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Application.Exit raises FormClosing with CloseReason.ApplicationExitCall, so the
            // saving in Main_FormClosing still runs and its final Exit call is skipped.
            System.Windows.Forms.Application.Exit();
        }
        #endregion


        #region Provider Gallery Handling

        /// <summary>
        ///  Connect to Provider
        /// </summary>

        private void gddConnect_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
            // The gallery item's Tag must hold an IProvider. The explicit cast throws for any
            // other object.
            Alvero.Providers.IProvider iProv = (Alvero.Providers.IProvider) e.Item.Tag;

            // The connection request is made by the provider's Id, not by the object itself.
            ProviderManager.ConnectProvider(iProv.Id);
        }


        /// <summary>
        ///  Handle disconnect from Provider
        /// </summary>

        private void gddDisconnect_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
            // Same Tag rule as the connect gallery: the item must carry its IProvider.
            Alvero.Providers.IProvider iProv = (Alvero.Providers.IProvider)e.Item.Tag;

            ProviderManager.DisconnectProvider(iProv.Id);
        }


        #endregion

        #region Status Bar

        private void AddProviderStatusBars()
        {

            // Without a provider dictionary no status buttons are added, and bbiChangePassword
            // keeps its current enabled state.
            if (ProviderManager.Providers == null) return;

            // Provider Status Bars
            foreach (Alvero.Providers.IProvider prov in ProviderManager.Providers.Values)
            {
                // One button per provider. Each starts with the red glyphs until the first status
                // change recolours it.
                BarButtonItem pButton = new BarButtonItem();
                pButton.Alignment = BarItemLinkAlignment.Right;
                pButton.Caption = prov.ShortName + ":" + prov.Status;
                pButton.Glyph = Alvero.Trader.Framework.Properties.Resources.red_small;
                pButton.Hint = "Provider Status";
                // The item Id is set to the provider Id. UpdateProviderStatusBar finds the link
                // through it, and bbiProvider_ItemClick passes it to the popup items.
                pButton.Id = prov.Id;
                pButton.LargeGlyph = Alvero.Trader.Framework.Properties.Resources.red_large;
                pButton.Name = "provider" + prov.Id.ToString();
                // These settings make a press open the shared pMnuProvider popup, so one menu
                // serves every provider button.
                pButton.ButtonStyle = BarButtonStyle.DropDown;
                pButton.ActAsDropDown = true;
                pButton.DropDownControl = pMnuProvider;
                pButton.DropDownEnabled = true;
                // ItemPress runs before the popup items can be clicked, which is how they learn
                // which provider they act on.
                pButton.ItemPress += new ItemClickEventHandler(bbiProvider_ItemClick);
                
                // Set inside the loop, so the item is enabled as soon as at least one provider
                // exists.
                bbiChangePassword.Enabled = true;

                // Each new button is inserted at index 0 of the link collection, so the links end
                // up in the reverse of the Providers.Values order.
                ribbonStatusBar1.ItemLinks.Insert(0, pButton);
                // BeginGroup is set on the link just inserted, which puts a group separator before
                // each provider button.
                ribbonStatusBar1.ItemLinks[0].BeginGroup = true;


            }
        }

        private void bbiProvider_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Runs when a status button is pressed, so the popup's Connect, Disconnect and
            // Settings items act on that button's provider.
            foreach(BarItemLink bl in pMnuProvider.ItemLinks)
            {
                // e.Item.Id is an int, so each Tag holds a boxed int. The popup handlers unbox it
                // with (byte)(int), which needs exactly an int in the box.
                bl.Item.Tag = e.Item.Id;
            }
        }


        /// <summary>
        ///  Update provide status bar
        /// </summary>
        /// <param name="prov"></param>
        /// <param name="status"></param>

        private void UpdateProviderStatusBar(Alvero.Providers.IProvider prov, Alvero.Providers.ProviderStatus status)
        {
            // Every status bar link is scanned. Any link whose ItemId equals the provider Id is
            // updated, so another item sharing that id would change as well.
            foreach (BarItemLink bl in ribbonStatusBar1.ItemLinks)
            {
                if (bl.ItemId == prov.Id)
                {
                    // The caption uses the status passed in, not prov.Status, giving for example
                    // "ShortName:ConnectedPrice".
                    bl.Caption = prov.ShortName + ":" + status;

                    // Select correct image
                    switch (status)
                    {
                        // Running and LoggedIn show yellow, both Connected states show green, and
                        // Error shows red. Any other status, Failed included, changes only the
                        // caption and keeps the previous glyph.
                        case Alvero.Providers.ProviderStatus.Running:
                            bl.Item.Glyph = Alvero.Trader.Framework.Properties.Resources.yellow_small;
                            bl.Item.LargeGlyph = Alvero.Trader.Framework.Properties.Resources.yellow_large;
                            break;
                        case Alvero.Providers.ProviderStatus.LoggedIn:
                            bl.Item.Glyph = Alvero.Trader.Framework.Properties.Resources.yellow_small;
                            bl.Item.LargeGlyph = Alvero.Trader.Framework.Properties.Resources.yellow_large;
                            break;
                        case Alvero.Providers.ProviderStatus.ConnectedPrice:
                            bl.Item.Glyph = Alvero.Trader.Framework.Properties.Resources.green_small;
                            bl.Item.LargeGlyph = Alvero.Trader.Framework.Properties.Resources.green_large;
                            break;
                        case Alvero.Providers.ProviderStatus.ConnectedTrades:
                            bl.Item.Glyph = Alvero.Trader.Framework.Properties.Resources.green_small;
                            bl.Item.LargeGlyph = Alvero.Trader.Framework.Properties.Resources.green_large;
                            break;

                        // Error returns the button to the red glyphs it was created with.
                        case Alvero.Providers.ProviderStatus.Error:
                            bl.Item.Glyph = Alvero.Trader.Framework.Properties.Resources.red_small;
                            bl.Item.LargeGlyph = Alvero.Trader.Framework.Properties.Resources.red_large;
                            break;
                    }


                }
            }
        }

        /// <summary>
        ///  Provider Status Changed, update width status
        /// </summary>

        private void ProviderManager_ProviderStatusChangedEvent(object sender, Alvero.Providers.StatusChangedEventArgs e)
        {
            // The sender must be the IProvider whose status changed. The "as" cast turns any other
            // sender into null before the status bar lookup reads its Id.
            UpdateProviderStatusBar(sender as Alvero.Providers.IProvider, e.Status);

            // Failed has no glyph case in the switch, so for it the caption changes and a modal
            // error box names the provider.
            if (e.Status == Providers.ProviderStatus.Failed)
            {
                XtraMessageBox.Show("Login to provider : " + (sender as Alvero.Providers.IProvider).Name + " failed!", "Login Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        
        }


        #endregion

        #region Instrument Selection


        /// <summary>
        ///  Connect / Subscribe instruments to controls on the Platform
        /// </summary>

        private void radioSelectionCntrl_EditValueChanged(object sender, EventArgs e)
        {
            // Process Instruments depending on what user selected

            if (radioSelectionCntrl.EditValue.ToString() == "0")
            {
                // Instruments
                lookupInstrument.Properties.DataSource = insList;

            }
            else
            {
                // subscribed Instruments ( Portfolio )
                if (subList.Count == 0)
                    buildSubscriptionList();
         
                // subList is rebuilt only when it is empty at the moment portfolio mode is chosen,
                // so an empty portfolio is rebuilt on every switch to it.
                lookupInstrument.Properties.DataSource = subList;
            }
        }


        // When an instrument is selected, subscribe to various a live feed and pass as a delegate to any charts etc
        private void lookupInstrumentCntrl_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue holds a Symbol, because ValueMember is "Symbol". A cleared value converts
            // to an empty string instead of throwing.
            Instrument ins = InstrumentManager.GetInstrument(Convert.ToString(lookupInstrumentCntrl.EditValue));

            // An unknown symbol, or a cleared lookup, gives null, and the selection is left unchanged.
            if (ins != null)
            {
                UpdateInstrumentSelection(ins);
            }
        }

         



        // When a new instrument is selected we want to update everything even if it has not been subscribed

        private void UpdateInstrumentSelection(Instrument ins)
        {
        }


        #endregion

        #region Instruments List building

        /// <summary>
        ///  RAnd intruments and order by symbol using ienumerable
        /// </summary>

        private void AddInstruments()
        {

            // The instrument list is filled only once, and only with ALMELIO instruments. Later calls
            // keep it as it is.
            if (insList.Count == 0)
            {
                // Every known instrument is scanned, but only on the first call, while insList is
                // still empty.
                foreach (Instrument ins in InstrumentManager.Instruments.Values)
                {

                    if (ins.Exchange == Alvero.Trader.Data.Exchange.ALMELIO)

                        insList.Add(ins);
                }

                // List.Sort with no comparer uses Instrument's default comparison. That order is
                // the lookup's row order and the order in which Ctrl+, and Ctrl+. step.
                insList.Sort();
            }

            // Unlike insList, the subscription list is rebuilt on every call.
            buildSubscriptionList();


            // The int 0 gives "0" from ToString, the value the radio handler tests to show the
            // full instrument list.
            radioSelectionCntrl.EditValue = 0;

            // Look Up Lookedit
            lookupInstrument.Properties.DataSource = insList;

            // Display and value members are both Symbol, so EditValue is a symbol string. The
            // selection handler and the key handler both pass it to
            // InstrumentManager.GetInstrument.
            lookupInstrument.Properties.DisplayMember = "Symbol";
            lookupInstrument.Properties.ValueMember = "Symbol";


            // The three columns are appended to the existing collection, so a second call to
            // AddInstruments adds another three.
            DevExpress.XtraEditors.Controls.LookUpColumnInfoCollection coll = lookupInstrument.Properties.Columns;


            // Each column starts at width 0 and is sized by the BestFit call below.
            coll.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Symbol", "Symbol", 0));
            coll.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 0));
            coll.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SectorName", "Sector", 0));

            // Columns[1] is the Name column only if the collection was empty before the three adds
            // above.
            lookupInstrument.Properties.Columns[1].Width = 100;
            lookupInstrument.Properties.BestFit();
            lookupInstrument.Properties.PopupWidth = 400;

            // allow to quick search using first characters, if one found then auto select all
            lookupInstrument.Properties.SearchMode = SearchMode.AutoFilter;
            // Index 1 is the Name column, so typed text filters by company name rather than by
            // symbol.
            lookupInstrument.Properties.AutoSearchColumnIndex = 1;

        }


        #endregion

        #region popup menu ( Provider)


      
        /// <summary>
        ///  Connect to the selected provider
        /// </summary>
      
        private void bbiProviderConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The Tag is the boxed int set by bbiProvider_ItemClick, so this handler needs a
            // status button pressed first. Narrowing to byte in an unchecked context wraps ids
            // above 255, for example 256 becomes 0.
            byte id = (byte)(int)e.Item.Tag;
            // The byte id is passed on as is; ProviderManager resolves it to the provider.
            ProviderManager.ConnectProvider(id);
        }


        /// <summary>
        ///  Disconnect from selected provider
        /// </summary>

        private void bbiProviderDisconnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same Tag rule and byte narrowing as the connect item.
            byte id = (byte)(int)e.Item.Tag;
            ProviderManager.DisconnectProvider(id);
        }


        private void bbiProviderSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same Tag rule and byte narrowing as the connect item.
            byte id = (byte)(int)e.Item.Tag;

            // The provider is looked up by the narrowed id and handed to the settings form.
            Alvero.Providers.IProvider selProv = ProviderManager.GetProvider(id);

            // create form and pass providers manager to it

            frmProviderSettings frmSettings = new frmProviderSettings(selProv);
            frmSettings.StartPosition = FormStartPosition.CenterScreen;

            // The form is shown non-modally with this form as owner, so the main window stays
            // usable and several settings windows can be open at once.
            frmSettings.Show(this);


        }

        private void bbiProviderInfoLog_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void bbiProviderErrorLog_ItemClick(object sender, ItemClickEventArgs e)
        {
        }
        #endregion

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {

        }





        #region PopupMenu

        private void controlhost_OnMenuPop(object sender, System.EventArgs e)
        {
            // The controls popup opens at the current mouse position, not at the control that
            // raised the event.
            popupMenuCntrls.ShowPopup(Control.MousePosition);
        }

        private void Main_KeyDown(object sender, KeyEventArgs key)
        {
            // Ctrl+F11 opens the same controls popup at the mouse position as the control host's
            // menu event does.
            if (key.Control && key.KeyCode == Keys.F11)
            {
                popupMenuCntrls.ShowPopup(Control.MousePosition);
            }


            // Ctrl+, moves to the previous instrument and Ctrl+. to the next. KeyCode, not
            // KeyValue: under Mono KeyValue carries the Ctrl bit too.
            if (key.Control && key.KeyCode == Keys.Oemcomma) //,
            {
                // Both sources set in this file, insList and subList, are List<Instrument>. The
                // cast would fail for any other DataSource type.
                if (lookupInstrument.Properties.DataSource != null && ((List<Instrument>)lookupInstrument.Properties.DataSource).Count > 0)
                {
                    // With nothing selected, the radio is set to 0 and index 0 of DataSource is
                    // selected, read after the radio value has been set.
                    if (lookupInstrumentCntrl.EditValue == null)
                    {
                        radioSelectionCntrl.EditValue = 0;
                        lookupInstrumentCntrl.EditValue = ((List<Instrument>)lookupInstrument.Properties.DataSource)[0].Symbol;
                    }
                    else
                    {
                        // Steps one row back. If the current symbol is at index 5, idx is 4. At
                        // index 0, idx is -1 and no move is made. A symbol not in the list gives
                        // IndexOf -1, idx -2, and again no move.
                        int idx = ((List<Instrument>)lookupInstrument.Properties.DataSource).IndexOf(InstrumentManager.GetInstrument(lookupInstrumentCntrl.EditValue.ToString())) - 1;

                        if (idx > -1 && idx < ((List<Instrument>)lookupInstrument.Properties.DataSource).Count)
                            lookupInstrumentCntrl.EditValue = ((List<Instrument>)lookupInstrument.Properties.DataSource)[idx].Symbol;
                    }
                }
            }

            if (key.Control && key.KeyCode == Keys.OemPeriod) // .
            {
                if (lookupInstrument.Properties.DataSource != null && ((List<Instrument>)lookupInstrument.Properties.DataSource).Count > 0)
                {
                    // Same first-item fallback as the previous-item key when nothing is selected
                    // yet.
                    if (lookupInstrumentCntrl.EditValue == null)
                    {
                        radioSelectionCntrl.EditValue = 0;
                        lookupInstrumentCntrl.EditValue = ((List<Instrument>)lookupInstrument.Properties.DataSource)[0].Symbol;
                    }
                    else
                    {
                        // Steps one row forward. At the last index, idx equals Count and is
                        // rejected. A symbol not in the current list gives -1 + 1 = 0, which jumps
                        // to the first item.
                        int idx = ((List<Instrument>)lookupInstrument.Properties.DataSource).IndexOf(InstrumentManager.GetInstrument(lookupInstrumentCntrl.EditValue.ToString())) + 1;

                        if (idx > -1 && idx < ((List<Instrument>)lookupInstrument.Properties.DataSource).Count)
                            lookupInstrumentCntrl.EditValue = ((List<Instrument>)lookupInstrument.Properties.DataSource)[idx].Symbol;
                    }
                }
            }
        }

        #endregion


        private void bciProminent_CheckedChanged(object sender, ItemClickEventArgs e)
        {


        }

        private void bbiNewHorizontal_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void bbiNewVertical_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void bbiPrevTab_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void bbiNextTAB_ItemClick(object sender, ItemClickEventArgs e)
        {

        }


        #region Style Handling

        private void barEditItem1_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void repositoryItemComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cb = sender as ComboBoxEdit;

            // The combo's EditValue must be a string skin name. Setting UserLookAndFeel.Default
            // changes every control that follows the default look and feel.
            string selectedSkin = (string)cb.EditValue;

            // skins in style for this
            UserLookAndFeel.Default.SkinName = selectedSkin;

        }

        private void barEditStyle_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void repositoryItemEditStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cb = sender as ComboBoxEdit;

            // This combo's value goes to GridAppearances.SetStyle instead of the global skin.
            string selectedSkin = (string)cb.EditValue;

            // skins in style for this
            GridAppearances.SetStyle(selectedSkin);
        }

        #endregion

        #region DDE stuff


        // Start the DDE Server
        private void StartDDEServer()
        {
            // ddeserver is also read by RunDDEThread on another thread. While it is null, that
            // thread still drains both queues but advises nothing.
            ddeserver = new AlveroDDEServer("TELNEDOR");
            ddeserver.Register();
        }

        private void StopDDEServer()
        {
            // Stopping is a no-op when no server was started.
            if (ddeserver == null)
                return;

            // The server is disconnected, then unregistered, then the field is cleared, so the DDE
            // thread stops advising from its next item.
            ddeserver.Disconnect();
            ddeserver.Unregister();
            ddeserver = null;
        }


        private bool MatchQuote(string topic)
        {
            // Every topic is accepted.
            return true;
        }


        private void OnQuote(IMessageHeader header, FullQuote quote)
        {
            // quotes stays null until RunDDEThread creates it, so quotes arriving before the
            // thread starts are dropped.
            if (quotes == null)
                return;

            lock (quotes)
            {
                // Only stock, index and company index quotes are queued. Quotes for any other
                // asset class are dropped here.
                if ((quote.Instrument.AssetClass == AssetClass.Stock || quote.Instrument.AssetClass == AssetClass.Index) || quote.Instrument.AssetClass == AssetClass.CompanyIndex)
                {
                    quotes.Enqueue(quote);
                }
            }
        }


        private void OnUncrossing(IMessageHeader header, UncrossingPrice price)
        {
            // As with quotes, prices that arrive before the DDE thread creates the queue are
            // dropped.
            if (uncrossings == null)
                return;

            lock (uncrossings)
            {
                // Every uncrossing price is queued, with no asset class filter.
                uncrossings.Enqueue(price);
            }
        }

        /// <summary>
        /// Full quotes are send from here, collected later
        /// </summary>

        private void BarTickManager_NewChangeQuote(object sender, Alvero.Providers.FullQuoteEventArgs e)
        {
            // The same null check and asset class filter as OnQuote, for quotes raised through the
            // provider event instead of the message callback.
            if (quotes == null)
                return;

            lock (quotes)
            {
                FullQuote quote = e.FullQuote;

                if ((quote.Instrument.AssetClass == AssetClass.Stock || quote.Instrument.AssetClass == AssetClass.Index) || quote.Instrument.AssetClass == AssetClass.CompanyIndex)
                {
                    quotes.Enqueue(quote);
                }
            }
        }

        // Start the DDE and provide updates
        private void StartDDEThread()
        {
            // The thread is a background thread, so it does not keep the process alive. Its
            // BelowNormal priority lets the UI thread go first.
            ThreadStart ts = new ThreadStart(RunDDEThread);
            Thread t = new Thread(ts);
            t.IsBackground = true;
            t.Priority = ThreadPriority.BelowNormal;
            t.Start();
        }


        private void RunDDEThread()
        {
            // Both queues are created on the DDE thread itself, so the callbacks that test for
            // null start queuing only after this point.
            quotes = new Queue<FullQuote>();
            uncrossings = new Queue<UncrossingPrice>();

            // The loop never exits by itself. It ends only when the process does, which a
            // background thread allows.
            while (true)
            {
                // Polls four times a second, so a DDE client sees updates batched up to a quarter
                // of a second late.
                Thread.Sleep(250);

                try
                {
                    // clear the quote queue

                    lock (quotes)
                    {
                        // The queue is drained completely while the lock is held, so feed
                        // callbacks wait on lock(quotes) until every advise in the batch has been
                        // sent.
                        while (quotes.Count > 0)
                        {
                            FullQuote quote = quotes.Dequeue();

                            if (ddeserver != null)
                            {
                                // Spaces and dashes become underscores for the DDE name, for
                                // example "AB-C D" becomes "AB_C_D".
                                string symbol = quote.Instrument.Symbol;

                                // replace all dashes and spaces
                                symbol = symbol.Replace(" ", "_").Replace("-", "_");

                                // Ten items are advised per symbol. Each value is formatted by
                                // ToString under the current culture.
                                ddeserver.AdviseNew(symbol, "VOL", quote.Bar.Volume.ToString());
                                ddeserver.AdviseNew(symbol, "LASTVOL", quote.LastTrade.Size.ToString());
                                ddeserver.AdviseNew(symbol, "BID", quote.Quote.Bid.ToString());
                                ddeserver.AdviseNew(symbol, "BIDQTY", quote.Quote.BidSize.ToString());
                                ddeserver.AdviseNew(symbol, "OFFER", quote.Quote.Ask.ToString());
                                ddeserver.AdviseNew(symbol, "OFFERQTY", quote.Quote.AskSize.ToString());
                                ddeserver.AdviseNew(symbol, "LAST", quote.LastTrade.Price.ToString());
                                ddeserver.AdviseNew(symbol, "TIME", quote.LastTrade.Time.ToString());
                                ddeserver.AdviseNew(symbol, "CHG", quote.Change.ToString());
                                ddeserver.AdviseNew(symbol, "VWAP", quote.VWAP.ToString());
                            }
                        }
                    }

                    lock (uncrossings)
                    {
                        while (uncrossings.Count > 0)
                        {
                            // Same draining pattern as the quote queue, under this queue's own
                            // lock.
                            UncrossingPrice price = uncrossings.Dequeue();

                            if (ddeserver != null)
                            {
                                string symbol = price.Symbol;

                                // replace all dashes and spaces
                                symbol = symbol.Replace(" ", "_").Replace("-", "_");

                                // Each uncrossing price is advised as the single UX item of its
                                // symbol.
                                ddeserver.AdviseNew(symbol, "UX", price.Price.ToString());
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged. The item being handled was already dequeued and
                    // is lost, any rest of the queue waits for the next tick, and the loop carries
                    // on.
                    log.Error(ex.Message);
                }
            }
        }

        #endregion


        #region Tools handling


        // Stop the DDE Server
        private void bbiStopDDE_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Safe to call repeatedly, because StopDDEServer returns early when no server is
            // running.
            StopDDEServer();
        }

        // Start the DDE Server
        private void bbiStartDDE_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Creates and registers a new server object on each click.
            StartDDEServer();
        }


        private void bbiChangePassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The Tag must be a boxed int provider id, like the one bbiProvider_ItemClick sets on
            // popup items. A null Tag makes the unboxing throw.
            byte id = (byte)(int)e.Item.Tag;

            // check provider supports changing of passwords
            bool canChangePassword = ProviderManager.GetProvider(id).CanChangePassword;

            // Providers that report no password support get an error box, and no dialog is shown.
            if (canChangePassword == false)
            {
                XtraMessageBox.Show("Provider does not support changing of passwords!" , "Change Password", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            else
            {
                frmChangePassword form = new frmChangePassword();
                // The dialog is modal. Only OK sends the change, so Cancel or closing the dialog
                // leaves the password as it was.
                DialogResult result = form.ShowDialog(this);

                if (result == DialogResult.OK)
                {
                    // The user name and both passwords are read from the closed dialog and passed
                    // with the provider id.
                    ProviderManager.ChangePassword(id, form.UserName, form.CurrentPassword, form.NewPassword);
                }
            }

        }

        #endregion

        #region Save Default Layout

        /// <summary>
        /// FileMode.Create truncates an existing AppSettings.alvero, so each save replaces the
        /// previous file in full.
        /// </summary>
        private void SaveDefaultAppSettings()
        {
            // Write to file for next Login etc

            using (FileStream fileStream = new FileStream(Alvero.Trader.Shared.PathSettings.SettingsPath + @"AppSettings.alvero", FileMode.Create, FileAccess.Write))
            {
                // The streams are closed from inner to outer, writer then buffer then file, so
                // each layer passes its data outward before the file closes.
                using (BufferedStream bs = new BufferedStream(fileStream))
                {
                    using (Alvero.Serialization.Fast.SerializationWriter streamWriter = new Alvero.Serialization.Fast.SerializationWriter(bs, false))
                    {
                        // DefaultAppSettings writes its own content through the serialization
                        // writer.
                        DefaultAppSettings.Write(streamWriter);
                        streamWriter.Close();
                    }
                    bs.Close();
                }
                fileStream.Close();
            }

        }

        #endregion
        
        #region Main form events


        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // App settings are saved before the prompt, so they are written even when the user
            // then cancels the close.
            SaveDefaultAppSettings();

            if (DefaultAppSettings.ConfirmSave)
            {
                DialogResult result = DialogResult.None;

                // Yes saves the current layout as the default, No goes through
                // iSaveLayout_ItemClick, and Cancel aborts the close.
                result = XtraMessageBox.Show("Save current layout as your Default layout, previous Default layout will be over written ?", "Save Default layout!", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancelling the event keeps the form open. The return skips the Exit call at
                    // the end.
                    e.Cancel = true;
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    // The layout handlers are called with null sender and arguments, so they must
                    // not read either.
                    iSaveDefaultLayout_ItemClick(null, null);
                }

                else
                {
                    iSaveLayout_ItemClick(null, null);
                }
            }

            else
            {
                // Without the confirmation prompt, SaveLayout decides whether the default layout
                // is saved silently.
                if (DefaultAppSettings.SaveLayout)
                {
                    iSaveDefaultLayout_ItemClick(null, null);
                }
            }
            // Exit is called only when this close did not already come from Application.Exit, for
            // example when the user closed the window.
            if (e.CloseReason != CloseReason.ApplicationExitCall) System.Windows.Forms.Application.Exit();	// Shuts down all threads cleanly
        }





        // handle backing settings up etc
        private void bbiBackupSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // A failed backup is logged by its message only. The user sees no error.
                Forms.Utilities.BackupSettingFiles();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }


        // handle restoring settings etc
        private void bbiRestoreSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Restore failures are logged by message only, as with the backup.
                Forms.Utilities.RestoreSettingFiles();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        // handle backup of user data

        private void bbiBackupPersonalData_ItemClick(object sender, ItemClickEventArgs e)
        {
            // backup local Data Back up folder


            try
            {
                // Exceptions are logged and not shown, as with the settings backup.
                Forms.Utilities.BackupPersonalData();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        // handle restoration of user data
        private void bbiRestorePersonalData_ItemClick(object sender, ItemClickEventArgs e)
        {
            // restore from local folder if exists

            try
            {
                // Exceptions are logged and not shown, as with the settings restore.
                Forms.Utilities.RestorePersonalData();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }






        private void bbiChartCntrl_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A ControlLaunch drag object for the chart control, titled "EOD DATA Chart", is
            // docked at the top through AddDockPage.
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlLaunch, ControlTypes.ControlChartCntrl, "EOD DATA Chart"), DockingStyle.Top);
        }
        private void bbiStockSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The search form is non-modal. Its double-click is routed to
            // controlhost_OnControlDropThrough, the handler a drop on the control host uses.
            frmStockSearch frmSearch = new frmStockSearch();
            frmSearch.OnFormDoubleClick += controlhost_OnControlDropThrough;

            frmSearch.Show(this);
        }

        private void bbiSymbolSearch_ItemClick(object sender, ItemClickEventArgs e)
        { 


        }






        private void lookupInstrumentCntrl2_EditValueChanged(object sender, EventArgs e)
        {

        }

        private void bbiCard_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Launches the depth card control at the top with no title, the same way as the chart.
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlLaunch, ControlTypes.DepthCardAnalyseCntrl, null), DockingStyle.Top);
        }


    #endregion

        private void bbiNewsWebCntrl_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Launches the news control docked at the top with no title.
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlLaunch, ControlTypes.NewsIntrayControl, null), DockingStyle.Top);
        }

        private void bbiCompanyWebCntrl_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Launches the company web control docked at the top with no title.
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlLaunch, ControlTypes.CompanyWebCntrl, null), DockingStyle.Top);
        }



        private void bbiReportOnlyDeals_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Launches the deal board docked at the top with no title.
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlLaunch, ControlTypes.DealBoard, null), DockingStyle.Top);
        }

        private void hideContainerRight_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose. The base form is
            // disposed in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
