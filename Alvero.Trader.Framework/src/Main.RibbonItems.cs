/*
 * Partial class of the main ribbon form that handles ribbon commands and saves and restores window
 * state. Window location, size and state go into the shared stylesettings table, and control IDs
 * go into htControlIDs. Each table is written to and read from a file with either a
 * BinaryFormatter or a SoapFormatter, picked by a flag, so a file must be read back with the same
 * formatter that wrote it. Most ribbon buttons build a DragObjectClass naming a ControlTypes value
 * and pass it to AddDockPage to open that control. Other handlers connect or disconnect providers,
 * validate and update the license, email a zipped log, and load or save layouts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;

using System.Threading;

using Xceed.Zip;

using NLog;

using Retlang.Channels;
using Retlang.Fibers;

using Alvero.Trader.Shared;
using Alvero.Trader.Shared.Chart;

using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using Alvero.Trader.Utilities;

using Alvero.Trader.Framework;
using Alvero.Trader.Framework.Forms;

using Alvero.Trader.UserControls.Base;
using Alvero.Trader.UserControls.EasyChart;
using Alvero.Trader.UserControls.QuotesTrading;
using Alvero.Trader.UserControls.Financials;
using Alvero.Trader.UserControls.PortFolioManager;
using Alvero.Trader.DDE.Server;

using Alvero.Provider.MarketData;
using Alvero.Telnedor.Provider.Current;


using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.Tutorials;

using CDI.AlertPOP;

using Alvero.Trader.Framework.CheckExeVersionWS1;

using System.Windows;


namespace Alvero.Trader.Framework
{
    public partial class Main : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Shows the current layout name in the ribbon caption; a layout named "Morning" gives
        /// "Live (Morning)".
        /// </summary>
        private void DisplayLastLoadedLayout()
        {
            rcMain.ApplicationCaption = "Live (" + Alvero.Trader.Framework.Forms.Utilities.LayoutName() + ")";
        }

        /// <summary>
        /// Returns a new Hashtable without touching any field: an empty one when the file is
        /// missing, otherwise the deserialized root object. A root that is not a Hashtable throws
        /// InvalidCastException, and formatter errors also reach the caller.
        /// </summary>
        private Hashtable LoadFloatingControlHosts(string filename, bool binaryformatter)
        {
            Hashtable fclist = new Hashtable();
            if (File.Exists(filename))
            {
                if (binaryformatter)
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The using block closes the file even when Deserialize throws.
                    using (Stream serializationStream = new FileStream(filename, FileMode.Open))
                    {
                        fclist = (Hashtable)formatter.Deserialize(serializationStream);
                    }
                }
                else
                {
                    SoapFormatter formatter = new SoapFormatter();
                    using (Stream serializationStream = new FileStream(filename, FileMode.Open))
                    {
                        fclist = (Hashtable)formatter.Deserialize(serializationStream);
                    }
                }
            }
            
            return fclist;
        }

        /// <summary>
        /// Copies the form's current location, size and window state into stylesettings first, so
        /// they are written along with any other values stored through SaveStyleProperty. Every
        /// value in the table must be serializable by the chosen formatter.
        /// </summary>
        private void SaveStylesToFile(string filename, bool binaryformatter)
        {
            SaveStyleProperty("formlocation", this.Location);
            SaveStyleProperty("formsize", this.Size);
            SaveStyleProperty("windowstate", this.WindowState);

            // Any previous file is removed before a new one is created with FileMode.Create.
            if (File.Exists(filename))
                File.Delete(filename);

            if (binaryformatter)
            {

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (Stream serializationStream = new FileStream(filename, FileMode.Create))
                {
                    formatter.Serialize(serializationStream, stylesettings);
                }

            }
            else
            {
                SoapFormatter formatter = new SoapFormatter();

                using (Stream serializationStream = new FileStream(filename, FileMode.Create))
                {
                    formatter.Serialize(serializationStream, stylesettings);
                }
            }
        }

        /// <summary>
        /// Adds the key or overwrites its value, so each key is stored once and the last call wins.
        /// Hashtable rejects a null key.
        /// </summary>
        public void SaveStyleProperty(string key, object value)
        {
            if (stylesettings.ContainsKey(key))
            {
                stylesettings[key] = value;
            }
            else
            {
                stylesettings.Add(key, value);
            }
        }

        /// <summary>
        /// Loads the file into stylesettings, then applies only the formlocation, formsize and
        /// windowstate entries to the form and ignores any other keys. If the file is missing, the
        /// values already in stylesettings are applied again.
        /// </summary>
        private void ReLoadStyleSettings(string filepath, bool binaryformatter)
        {
            LoadStylesFromFile(filepath, binaryformatter);
            // Enumerates a shallow copy, so the loop is not affected if stylesettings is changed
            // or replaced while the form properties are being set.
            Hashtable ht = (Hashtable)stylesettings.Clone();
            foreach (DictionaryEntry entry in ht)
            {
                switch (entry.Key.ToString())
                {
                    case "formlocation":
                        // Each cast expects the type that SaveStylesToFile stored (Point, Size,
                        // FormWindowState); any other type throws InvalidCastException.
                        this.Location = (Point)entry.Value;
                        break;
                    case "formsize":
                        this.Size = (Size)entry.Value;
                        break;
                    case "windowstate":
                        this.WindowState = (FormWindowState)entry.Value;
                        break;
                }
            }

            ht = null;
        }

        /// <summary>
        /// Does nothing when the file is missing. Otherwise it clears stylesettings and then
        /// replaces the field with the deserialized table, so a deserialization error leaves the
        /// settings empty.
        /// </summary>
        private void LoadStylesFromFile(string filename, bool binaryformatter)
        {
            if (File.Exists(filename))
            {
                stylesettings.Clear();
                if (binaryformatter)
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    using (Stream serializationStream = new FileStream(filename, FileMode.Open))
                    {
                        stylesettings = (Hashtable)formatter.Deserialize(serializationStream);
                    }
                }
                else
                {
                    SoapFormatter formatter = new SoapFormatter();
                    using (Stream serializationStream = new FileStream(filename, FileMode.Open))
                    {
                        stylesettings = (Hashtable)formatter.Deserialize(serializationStream);
                    }
                }
            }
        }

        /// <summary>
        /// Writes htControlIDs in the same way SaveStylesToFile writes the style table, but adds no
        /// form values first.
        /// </summary>
        private void SaveControlIDToFile(string filename, bool binaryformatter)
        {
            if (File.Exists(filename))
                File.Delete(filename);

            if (binaryformatter)
            {

                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                using (Stream serializationStream = new FileStream(filename, FileMode.Create))
                {
                    formatter.Serialize(serializationStream, htControlIDs);
                }

            }
            else
            {
                SoapFormatter formatter = new SoapFormatter();

                using (Stream serializationStream = new FileStream(filename, FileMode.Create))
                {
                    formatter.Serialize(serializationStream, htControlIDs);
                }
            }
        }

        /// <summary>
        /// Adds the key or replaces its ControlTypes value, keeping one entry per key in
        /// htControlIDs.
        /// </summary>
        public void SaveControlProperty(string key, ControlTypes value)
        {
            if (htControlIDs.ContainsKey(key))
            {
                htControlIDs[key] = value;
            }
            else
            {
                htControlIDs.Add(key, value);
            }
        }

        /// <summary>
        /// Replaces htControlIDs with the file's contents when the file exists and leaves the table
        /// unchanged when it does not. The table is cleared before reading, so a failed read leaves
        /// it empty.
        /// </summary>
        private void ReloadControlIDFromFile(string filename, bool binaryformatter)
        {
            if (File.Exists(filename))
            {
                htControlIDs.Clear();
                if (binaryformatter)
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    using (Stream serializationStream = new FileStream(filename, FileMode.Open))
                    {
                        htControlIDs = (Hashtable)formatter.Deserialize(serializationStream);
                    }
                }
                else
                {
                    SoapFormatter formatter = new SoapFormatter();
                    using (Stream serializationStream = new FileStream(filename, FileMode.Open))
                    {
                        htControlIDs = (Hashtable)formatter.Deserialize(serializationStream);
                    }
                }
            }
        }

        private void bbiRename_ItemClick(object sender, ItemClickEventArgs e)
        {
            // RenameTabPage ignores its arguments, so null is passed for both.
            RenameTabPage(null, null);
        }

        /// <summary>
        /// Opens the Input dialog modally and listens to its OnNameChange event only while it is
        /// open. ShowDialog blocks, so the handler is removed after the dialog closes. A new
        /// delegate instance removes the earlier one because delegate equality compares the target
        /// and the method.
        /// </summary>
        private void RenameTabPage(object sender, EventArgs e)
        {
            Input fm = new Input();
            fm.OnNameChange += new Forms.InputFormEventDelegate(OnChangeTabPageName);
            fm.TopMost = true;
            fm.ShowDialog(this);
            fm.OnNameChange -= new Forms.InputFormEventDelegate(OnChangeTabPageName);
        }

        private void RebalanceTabbedPage()
        {
        }

        private void ChangeSymbol(int updown)
        {
        }

        /// <summary>
        /// Starts the status-bar clock on a background thread so it does not keep the process alive
        /// after the UI exits. Each call starts a separate endless loop.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void startclock()
        {
            System.Threading.ThreadStart ts = new System.Threading.ThreadStart(updateTime);
            System.Threading.Thread thrr = new System.Threading.Thread(ts);
            thrr.IsBackground = true;
            thrr.Priority = System.Threading.ThreadPriority.Lowest;
            thrr.Start();
        }

        /// <summary>
        /// Runs forever on the worker thread. Once per second it queues a caption update on the UI
        /// thread with BeginInvoke, because controls may only be changed on the thread that created
        /// them.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void updateTime()
        {

            while (true)
            {
                System.Threading.Thread.Sleep(1000);
                try
                {
                    BeginInvoke((MethodInvoker)(() =>
                        {
                            // The time text uses the current culture's default DateTime format.
                            siStatus2.Caption = DateTime.Now.ToLocalTime().ToString();
                        }));
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Makes statusTimer a one-shot. OpenfrmUpdater and biCheckForUpgrade_ItemClick enable it
        /// after showing "Validating license...", and the first tick clears that text and stops the
        /// timer.
        /// </summary>
        private void statusTimer_tick(object sender, EventArgs e)
        {
            siStatus1.Caption = "";
            statusTimer.Enabled = false;
        }

        /// <summary>
        /// Replaces the Data folder under the startup path with the archive's contents, then
        /// deletes the archive. Data is removed before extraction, so files from an earlier
        /// extraction that are not in the archive do not remain. If Unzip throws, the archive is
        /// kept and Data is already gone.
        /// </summary>
        private void UnzipData(string filename)
        {
            // The Xceed licenser key is set before QuickZip is used.
            Xceed.Zip.Licenser.LicenseKey = "<XCEED-ZIP-LICENSE-KEY>";
            string appPath = Application.StartupPath;

            if (System.IO.Directory.Exists(appPath + "\\Data"))
                System.IO.Directory.Delete(appPath + "\\Data", true);

            if (!System.IO.Directory.Exists(appPath))
            {
                System.IO.Directory.CreateDirectory(appPath);
            }

            Xceed.Zip.QuickZip.Unzip(filename, appPath, true, true, true, "*");
            System.IO.File.Delete(filename);
        }

        /// <summary>
        /// With saved passwords enabled, it skips the dialog and connects directly. It builds one
        /// login entry per active provider ID that exists in ProviderManager.Providers, using that
        /// provider's stored user name and password. IDs not in the dictionary are skipped, so the
        /// list passed on may be empty. Otherwise frmSingleConnect collects settings and raises the
        /// same connect-all handler. Errors are logged by message only.
        /// </summary>
        private void biConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (DefaultAppSettings.RememberSingleLoginPassword)
                {
                    List<SingleLoginTelnedor> lslogin = new List<SingleLoginTelnedor>();
                    List<byte> IDs = SingleLoginManager.GetActiveProviderIDs();

                    foreach (byte b in IDs)
                    {
                        if (ProviderManager.Providers.ContainsKey(b))
                        {
                            SingleLoginTelnedor sl = new SingleLoginTelnedor(ProviderManager.Providers[b].UserName, ProviderManager.Providers[b].Password, b, true);
                            lslogin.Add(sl);
                        }
                    }

                    frmSC_onSingleConnectAllProviders(lslogin);
                }
                else
                {
                    Forms.frmSingleConnect fm = new Forms.frmSingleConnect();
                    fm.StartPosition = FormStartPosition.CenterScreen;
                    fm.onSingleConnectRequestSettings += new SingleConnectRequestSettings(frmSC_onSingleConnectRequestSettings);
                    fm.onSingleConnectAllProviders += new SingleConnectAllProviders(frmSC_onSingleConnectAllProviders);
                    fm.ShowDialog();
                }

                
            }
            catch (Exception er)
            {
                log.Error(er.Message);
            }
            finally
            {
                // Runs in finally, so the last login date is set to today even when connecting
                // throws.
                _lastLoginDate = DateTime.Today;
            }
        }

        private void biDisconnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            ProviderManager.DisconnectAllProviders();
        }

        private void biMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Toggles the ribbon between minimized and expanded.
            rcMain.Minimized = !rcMain.Minimized;
        }

        private void iAddSingleCntrlPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The three page commands differ only in the ControlHostStyle passed to AddDockPage.
            AddDockPage(ControlHostStyle.SingleForm);
        }

        private void iAddNewPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(ControlHostStyle.AddPage);
        }

        private void iAddFloatingPage_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(ControlHostStyle.Floating);
        }

        private void bbiScanCntrl_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each control button creates a DragObjectClass with the control's ControlTypes value
            // and hands it to AddDockPage. The third argument changes by handler: null, a title
            // string, the watchlist dialog's sender, or a chart kind name.
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.Scanner, null));
        }

        private void bbiTickChart_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.TickChart, "Live DATA Chart"));
        }

        private void bbiWatchListCntrl_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog is modal and the selection handler is attached only while it is open. The
            // page is added from f_OnWatchListSelected, not after ShowDialog returns.
            frmSelectWatchlist fm = new frmSelectWatchlist();
            fm.OnWatchListSelected += new EventHandler<EventArgs>(f_OnWatchListSelected);
            fm.TopMost = true;
            fm.StartPosition = FormStartPosition.CenterParent;
            fm.ShowDialog(this);
            fm.OnWatchListSelected -= new EventHandler<EventArgs>(f_OnWatchListSelected);
        }

        void f_OnWatchListSelected(object sender, EventArgs e)
        {
            // The object that raises OnWatchListSelected becomes the page's content, tagged as
            // BarContent.
            AddDockPage(new DragObjectClass(DragObjectTypes.BarContent, ControlTypes.WatchList, sender));
        }

        private void bbiFuturesOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The futures chart handlers here and at bbiFutures all use WatchlistContent with
            // ChartControl. They differ only in the kind string, for example "FuturesSpread".
            AddDockPage(new DragObjectClass(DragObjectTypes.WatchlistContent, ControlTypes.ChartControl, "FuturesOption"));
        }

        private void bbiFuturesSpreads_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.WatchlistContent, ControlTypes.ChartControl, "FuturesSpread"));
        }

        private void bbiFuturesSplits_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.WatchlistContent, ControlTypes.ChartControl, "FuturesSplit"));
        }

        private void bbiFuturesDeltas_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.WatchlistContent, ControlTypes.ChartControl, "FuturesDeltaOption"));
        }

        private void bbiStockTrading_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.WatchList, null));
        }

        private void bbiOrderTicket_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.OrderTicket, null));
        }

        private void bbiOrderBook_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.OrderBook, null));
        }

        private void bbiTradeViewer_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.TradeViewer, null));
        }

        private void bbiDepthControl_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.DepthControl, null));
        }

        private void bbiExplorer_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.Explorer, null));
        }

        private void bbiAccountViewer_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.AccountMasterViewer, null));
        }

        private void bbiOpenOrders_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.OpenOrderBook, null));
        }

        private void bbiPositions_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.AccountPositionViewer, null));
        }

        private void bbiTrades_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.DailyTradeViewer, null));
        }

        private void bbiFutures_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.WatchlistContent, ControlTypes.ChartControl, "Future"));
        }

        private void bbiPortfolioCntrl_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.PortfolioControl, null));
        }

        private void bbiAlertManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.AlertManager, null));
        }

        private void bbiSensCntrl_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddDockPage(new DragObjectClass(DragObjectTypes.ControlTreeNode, ControlTypes.SensitivityControl, null));
        }

        /// <summary>
        /// Shows the status text and pumps messages with DoEvents so the text appears before the
        /// blocking license check. The wait indicator is turned off in both branches before any
        /// dialog opens. A valid license opens frmUpdater in non-upgrade mode with the serial
        /// number and the autoConnect flag. An invalid one offers a license reset and then exits
        /// whatever the answer.
        /// </summary>
        private void OpenfrmUpdater(bool autoConnect)
        {
            try
            {
                siStatus1.Caption = "Validating license...";
                System.Windows.Forms.Application.DoEvents();
                Forms.Utilities.Wait(true);
                if (LicenseManagerV2.ValidateLicense(false))
                {
                    Forms.Utilities.Wait(false);
                    statusTimer.Enabled = true;
                    frmUpdater fm = new frmUpdater(false, LicenseManagerV2.SerialNumber, autoConnect);
                    fm.ShowDialog(this);
                }
                else
                {
                    Forms.Utilities.Wait(false);
                    statusTimer.Enabled = true;
                    if (XtraMessageBox.Show("Your License has not been activated or was not validated by the registration server, process cannot continue!\r\n" +
                                            "The application will close.\r\n\r\n" +
                                            "Would you like to reset the current unvalidated serial number?", "Invalid Serial Number", 
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        LicenseManagerV2.ResetLicense();
                    }
                    Application.Exit();
                }

                
            }
            catch (Exception er)
            {
                log.Error(er.Message);
            }
        }

        //updates
        private void biCheckForUpgrade_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Follows the same license check as OpenfrmUpdater, but opens frmUpdater in
                // upgrade mode without auto-connect. complete is read from UpgradeComplete after
                // the modal dialog closes. The main form closes when the upgrade completed or when
                // the license is invalid.
                bool complete = false;
                    siStatus1.Caption = "Validating license...";
                    System.Windows.Forms.Application.DoEvents();
                    Wait(true);
                    if (LicenseManagerV2.ValidateLicense(false))
                    {
                        Wait(false);
                        statusTimer.Enabled = true;
                        frmUpdater fm = new frmUpdater(true, LicenseManagerV2.SerialNumber, false);
                        fm.ShowDialog(this);
                        complete = fm.UpgradeComplete;
                    }
                    else
                    {
                        Wait(false);
                        statusTimer.Enabled = true;
                        XtraMessageBox.Show("Your License has not been activated or was not validated by the registration server, process cannot continue!\r\n" +
                                            "The application will now close.", "Invalid Serial Number", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Close();
                    }

               

                if (complete)
                {
                    Close();
                }
            }
            catch (Exception ep)
            {
                log.Error(ep.Message);
            }
        }

        private void iSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The settings dialog receives appFlavour. Its OnApplyNow event is handled only while
            // the dialog is open.
            Alvero.Trader.Framework.Forms.frmSettings fm = new Alvero.Trader.Framework.Forms.frmSettings(this.appFlavour);
            fm.OnApplyNow += new Alvero.Trader.Framework.Forms.SettingsFormEventDelegate(f_OnApplyNow);
            fm.ShowDialog(this);
            fm.OnApplyNow -= new Alvero.Trader.Framework.Forms.SettingsFormEventDelegate(f_OnApplyNow);
        }

        private void iProviderSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The dialog is kept in the frmS field, so the last instance stays referenced after it
            // closes.
            frmS = new Forms.frmSingleConnectSettings();
            frmS.StartPosition = FormStartPosition.CenterParent;
            frmS.ShowDialog();
        }

        private void iResetProviders_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to Reset all provider IP and Port settings?", "Confirm", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // After confirmation, asks the web service for provider settings without waiting.
                // The method returns at once, and the result is handled in
                // wsProviderSettings_GetProviderSettingsCompletedNoForm when the call completes.
                CheckExeVersionWS1.MTOM ws = new MTOM();
                ws.GetProviderSettingsCompleted += new GetProviderSettingsCompletedEventHandler(wsProviderSettings_GetProviderSettingsCompletedNoForm);
                ws.GetProviderSettingsAsync(LicenseManagerV2.SerialNumber);
            }
        }

        private void f_OnApplyNow(object sender)
        {
        }

        /// <summary>
        /// The application exits only when deactivation succeeds. On failure a message is shown and
        /// the application keeps running.
        /// </summary>
        private void biUnRegister_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show("Are you sure that you would like to Deactivate your current Serial Number?\r\n\r\n" +
                "This should only be done if you plan to:\r\n" +
                "1. Want to register a new Serial Number.\r\n\r\n" +
                "Your License will be deactivated and you will need to register the software on next startup.", "Deactivate Serial Number", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                if (LicenseManagerV2.DeactivateSerialNumber())
                {
                    XtraMessageBox.Show("Your License has been deactivated!\r\n" +
                                    "The application will now close and you will be required to register the software when you restart the application.", "Serial Number Deactivated", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Application.Exit();
                }
                else
                {
                    XtraMessageBox.Show("Your old serial number could not be deactivated!\r\n\r\n", "Serial Number Deactivation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Both outcomes end with Application.Exit, so a confirmed reset always closes the
        /// application. The failure branch calls ResetLicense once more before its message.
        /// </summary>
        private void biResetLicense_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show("Are you sure that you would like to Reset your current Serial Number?\r\n\r\n" +
                "This should only be done if you plan to:\r\n" +
                "1. Want to register a new Serial Number.\r\n\r\n" +
                "Your License will be reset and you will need to register the software on next startup.", "Reset Serial Number", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                if (LicenseManagerV2.ResetLicense())
                {
                    XtraMessageBox.Show("Your License has been reset!\r\n" +
                                        "The application will now close and you will be required to register the software when you restart the application.", "Serial Number Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    LicenseManagerV2.ResetLicense();
                    XtraMessageBox.Show("Your old serial number could not be reset.\r\n\r\n" +
                                        "The application will now close.", "Serial Number Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
                Application.Exit();
            }
        }

        private void bbiEmailLogs_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Requires a logs folder under the startup path. The user picks one .txt log, which is
            // zipped and attached to a MAPI mail popup addressed to the support address. The body
            // contains the file name, serial number, executing assembly version and provider
            // endpoints. When zipping fails, no mail is created.
            if (Directory.Exists(Application.StartupPath + "\\logs"))
            {
                System.Windows.Forms.OpenFileDialog fo = new System.Windows.Forms.OpenFileDialog();
                fo.Filter = "Log files (*.txt)|*.txt";
                fo.InitialDirectory = Application.StartupPath + "\\logs";
                if (fo.ShowDialog() == DialogResult.OK)
                {
                    string provSettings = "\n\r\n\rData Providers";
                    foreach (Alvero.Providers.IProvider i in ProviderManager.Providers.Values)
                    {
                        // Each provider adds a line such as "Feed - [quotes:5000]" for a provider
                        // named Feed at server quotes, port 5000.
                        provSettings += "\n\r\n\r" + i.Name + " - " + "[" + i.ServerAddress + ":" + i.Port.ToString() + "]";
                    }

                    // Builds the zip path from the chosen file name, so "errors.txt" becomes
                    // "errors.zip" in the same folder.
                    string zipfile = fo.FileName.Replace(".txt", ".zip");
                    if (Alvero.Trader.Framework.Forms.Utilities.ZipLogFiles(fo.FileName, zipfile))
                    {
                        SendMailMAPI sendMail = new SendMailMAPI();
                        sendMail.AddAttachment(zipfile);
                        sendMail.AddRecipientTo(DefaultAppSettings.SupportEmail);
                        string body = "SolreFen:";
                        string messageBody = "Logfile: " + fo.SafeFileName + "\n\r\n\rClient Serial Number: " + LicenseManagerV2.SerialNumber
                            + "\n\r\n\rApplication Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + provSettings;
                        sendMail.SendMailPopup(body, messageBody);
                    }
                    else
                    {
                        XtraMessageBox.Show("The log file could not be compressed", "An error occured while compressing the log file!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
            else
            {
                XtraMessageBox.Show("No Error logs have been created", "No logs present!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void bbiStatusLog_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shows the status log dock panel.
            dpStatusLog.Show();
        }

        private void iLoadLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            LoadLayout();
        }

        private void iSaveLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveLayout();
        }

        private void iDefaultLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Loads the layout saved as default.xml under the layout path.
            LoadLayout(PathSettings.LayoutPath + "\\default.xml");
        }

        private void iSaveDefaultLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The old default layout is deleted before the current layout is saved as default.xml.
            DeleteDefaultLayout();
            SaveLayout(PathSettings.LayoutPath + "\\default.xml");
        }

        private void iResetLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Deletes the default layout and then exits, so the reset only takes effect when the
            // application is started again.
            DeleteDefaultLayout();
            XtraMessageBox.Show(this, "Layout succesfully Reset, please restart the application now!", "Reset Application Layout", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            Application.Exit();
        }
    }
}
