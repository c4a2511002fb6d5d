/*
 * Startup and upkeep routines of the main form. They apply provider endpoints returned by a
 * settings web service, swap in updated executables or files and restart, download and apply
 * update archives over HTTP, check upgrades and license validity on a background thread, and show
 * alert popups. Results of asynchronous web calls arrive in completed handlers, which update the
 * shared ProviderManager registry or pass UI work to the form's thread through BeginInvoke.
 * LoadProviders seeds registry entries only for ids not yet present, and the settings handlers
 * overwrite port and address only for ids already registered. Several update routines finish by
 * starting a new copy of the executable and exiting the process.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CDI.AlertPOP;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Alvero.Telnedor.Provider.Current;
using Alvero.Provider.MarketData;
using Alvero.Providers;
using Alvero.Trader.Data;
using Alvero.Trader.Data.WatchList;
using Alvero.Trader.Framework.CheckExeVersionWS1;
using Alvero.Trader.Framework.Forms;
using Alvero.Trader.Framework.Properties;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.UserControls.QuotesTrading;
#endregion

namespace Alvero.Trader.Framework
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Completion handler for the provider settings request. An error or a null result is
        /// logged and shown as an alert, and the providers are left as they were. Otherwise, each
        /// returned entry whose key is already registered and matches a listed case has its port
        /// and address pushed into ProviderManager. Only a non-empty array goes on to clear the
        /// first-setup flag, save settings and open the setup dialog. An empty array does nothing
        /// further.
        /// </summary>
        void wsProviderSettings_GetProviderSettingsCompleted(object sender, Alvero.Trader.Framework.CheckExeVersionWS1.GetProviderSettingsCompletedEventArgs e)
        {
            if (e.Error != null || e.Result == null)
            {
                // Both failure cases share this path, and the log text tells them apart by falling
                // back to "no result" when there is no exception.
                log.Error("CheckForProvider Settings Error : " + (e.Error != null ? e.Error.ToString() : "no result"));
                AlertMessageManager_AlertMessage(this, new AlertMessageEventArgs("Provider Settings", "Error during retrieval of settings...", AlertIcon.None, ""));
                return;
            }
            else
            {
                Alvero.Trader.Framework.CheckExeVersionWS1.ProviderSettings[] ps = e.Result;
                string errorMessages = "";
                if (ps.Length > 0)
                {
                    foreach (Alvero.Trader.Framework.CheckExeVersionWS1.ProviderSettings srv in ps)
                    {

                        // The key is cast to byte before lookup, so only settings for providers
                        // already created, for example by LoadProviders, are applied. Settings for
                        // any other key are skipped rather than added.
                        if (Alvero.Trader.Managers.ProviderManager.Providers.ContainsKey((byte)srv.ProviderKey))
                        {
                            // Keys with no matching case fall through with no effect, and the CFX
                            // key is matched but left unchanged. The exchange cases use 100 plus
                            // the exchange enum value, the same ids LoadProviders checks.
                            switch (srv.ProviderKey)
                            {
                                case 0:
                                    Alvero.Trader.Managers.ProviderManager.UpdateProvider((byte)srv.ProviderKey, (int)srv.Port, srv.IpAddress);
                                    break;
                                case 232:
                                    Alvero.Trader.Managers.ProviderManager.UpdateProvider((byte)srv.ProviderKey, (int)srv.Port, srv.IpAddress);
                                    break;
                                case 100 + (int)Exchange.SYVIRIX:
                                    Alvero.Trader.Managers.ProviderManager.UpdateProvider((byte)srv.ProviderKey, (int)srv.Port, srv.IpAddress);
                                    break;
                                case 100 + (int)Exchange.ALMELIO:
                                    Alvero.Trader.Managers.ProviderManager.UpdateProvider((byte)srv.ProviderKey, (int)srv.Port, srv.IpAddress);
                                    break;
                                case 104:
                                    Alvero.Trader.Managers.ProviderManager.UpdateProvider((byte)srv.ProviderKey, (int)srv.Port, srv.IpAddress);
                                    break;
                                case 100 + (int)Exchange.CFX:
                                    break;
                            }

                        }

                    }
                    // The flag is cleared and then persisted by SaveDefaultAppSettings, so it
                    // stays off for later runs only after a non-empty reply.
                    Alvero.Trader.Shared.DefaultAppSettings.ProversFirstSetup = false;
                    SaveDefaultAppSettings();

                    //show setup window
                    frmSingleConnectSetup frm = new frmSingleConnectSetup();
                    frm.StartPosition = FormStartPosition.CenterParent;
                    // The handler is attached before ShowDialog so that the done event raised
                    // while the modal dialog runs can open the settings form through
                    // frm_onSingleConnectSetupDone.
                    frm.onSingleConnectSetupDone += new SingleConnectSetupDone(frm_onSingleConnectSetupDone);
                    frm.ShowDialog();


                }

            }
        }

        /// <summary>
        /// Applies the same key filter and updates as the handler above. It never touches the
        /// first-setup flag and opens no dialog, so it only refreshes endpoints of providers that
        /// are already registered.
        /// </summary>
        void wsProviderSettings_GetProviderSettingsCompletedNoForm(object sender, Alvero.Trader.Framework.CheckExeVersionWS1.GetProviderSettingsCompletedEventArgs e)
        {
            if (e.Error != null || e.Result == null)
            {
                log.Error("CheckForProvider Settings Error : " + (e.Error != null ? e.Error.ToString() : "no result"));
                AlertMessageManager_AlertMessage(this, new AlertMessageEventArgs("Provider Settings", "Error during retrieval of settings...", AlertIcon.None, ""));
                return;
            }
            else
            {
                Alvero.Trader.Framework.CheckExeVersionWS1.ProviderSettings[] ps = e.Result;
                string errorMessages = "";
                if (ps.Length > 0)
                {
                    foreach (Alvero.Trader.Framework.CheckExeVersionWS1.ProviderSettings srv in ps)
                    {

                        if (Alvero.Trader.Managers.ProviderManager.Providers.ContainsKey((byte)srv.ProviderKey))
                        {
                            switch (srv.ProviderKey)
                            {
                                case 0:
                                    Alvero.Trader.Managers.ProviderManager.UpdateProvider((byte)srv.ProviderKey, (int)srv.Port, srv.IpAddress);
                                    break;
                                case 232:
                                    Alvero.Trader.Managers.ProviderManager.UpdateProvider((byte)srv.ProviderKey, (int)srv.Port, srv.IpAddress);
                                    break;
                                case 100 + (int)Exchange.SYVIRIX:
                                    Alvero.Trader.Managers.ProviderManager.UpdateProvider((byte)srv.ProviderKey, (int)srv.Port, srv.IpAddress);
                                    break;
                                case 100 + (int)Exchange.ALMELIO:
                                    Alvero.Trader.Managers.ProviderManager.UpdateProvider((byte)srv.ProviderKey, (int)srv.Port, srv.IpAddress);
                                    break;
                                case 104:
                                    Alvero.Trader.Managers.ProviderManager.UpdateProvider((byte)srv.ProviderKey, (int)srv.Port, srv.IpAddress);
                                    break;
                                case 100 + (int)Exchange.CFX:
                                    break;
                            }

                        }

                    }
                }

            }
        }

        /// <summary>
        /// Runs from the setup dialog's done event. It keeps the new settings form in the frmS
        /// field and shows it modally, which blocks until the user closes it.
        /// </summary>
        void frm_onSingleConnectSetupDone()
        {
            //Show the settings before startup but after setup
            frmS = new frmSingleConnectSettings();
            frmS.StartPosition = FormStartPosition.CenterParent;
            frmS.ShowDialog();

        }


        /// <summary>
        /// Only provider key 0 is checked. If it is not registered, nothing happens. UpdateProvider
        /// runs only when the stored address differs from the configured one, so repeated calls
        /// with an unchanged address do nothing. Any exception is logged by its message and
        /// swallowed.
        /// </summary>
        public void UpdateMarketDataIPaddress()
        {
            // The feed's address: app setting "MarketDataServerAddress", else the vendor's.
            string address = System.Configuration.ConfigurationManager.AppSettings["MarketDataServerAddress"] ?? "pricefeed.example";
            try
            {
                // The ContainsKey check comes before the indexer, which would throw for a missing
                // key.
                if (ProviderManager.Providers.ContainsKey(0))
                {
                    if (ProviderManager.Providers[0].ServerAddress != address)
                    {
                        ProviderManager.Providers[0].ServerAddress = address;
                        ProviderManager.UpdateProvider(ProviderManager.Providers[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Does nothing unless the update file exists in the startup folder. The current file is
        /// renamed first because File.Move throws when the destination already exists; the update
        /// file can then take the normal name. For example, "App.exe" becomes
        /// "&lt;guid&gt;.App.exe.app.old", which DeleteOldFilesMultiFileUpgrade later removes. The
        /// method then asks the user, relaunches and exits.
        /// </summary>
        private void UpgradeSecondEXE(string UpdateExeName, string normalExeName)
        {
            string UpdateExePath = Application.StartupPath + "\\" + UpdateExeName;
            if (File.Exists(UpdateExePath))
            {
                Splasher.Status("Applying Update...");
                // The GUID prefix makes each renamed copy unique, so repeated upgrades never
                // collide on the old-file name.
                System.IO.File.Move(Application.StartupPath + "\\" + normalExeName,
                    Application.StartupPath + "\\" + Guid.NewGuid().ToString() + "." + normalExeName + ".app.old");

                System.IO.File.Move(Application.StartupPath + "\\" + UpdateExeName,
                    Application.StartupPath + "\\" + normalExeName);

                System.Threading.Thread.Sleep(2000);
                MessageBox.Show("Update applied, click OK to restart application", "System Message",
                                MessageBoxButtons.OK);

                // Application.ExecutablePath names the file that was just moved into place.
                // Environment.Exit then ends this process at once, so no code after the call runs.
                Process.Start(Application.ExecutablePath);

                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// Returns early when the executable path contains a specific install folder name.
        /// Otherwise, each startup-folder file whose name starts with "Alvero." is renamed to a
        /// GUID plus ".tnt.old", the pattern DeleteOldFiles removes. A failed rename is logged and
        /// the loop moves on to the next file. If at least one rename succeeded, the user is told
        /// and the application restarts.
        /// </summary>
        public void RemoverDSTdlls()
        {
            if (Application.ExecutablePath.Contains("Telnedor Compact"))
                return;

            string[] files = System.IO.Directory.GetFiles(Application.StartupPath);
            bool hasRenamed = false;
            foreach (string file in files)
            {
                FileInfo cFile = new FileInfo(file);
                string fileName = cFile.Name;

                if (fileName.StartsWith("Alvero."))
                {
                    try
                    {
                        // The new name keeps nothing of the old one, so the file can no longer be
                        // found under its former name.
                        System.IO.File.Move(Application.StartupPath + "\\" + fileName,
                        Application.StartupPath + "\\" + Guid.NewGuid().ToString() + ".tnt.old");
                        hasRenamed = true;
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex.Message);
                    }

                }
            }

            // The restart happens only when something was actually moved. If no file matched or
            // every move failed, startup continues.
            if (hasRenamed)
            {
                MessageBox.Show("Update applied, click OK to restart application", "System Message",
                                MessageBoxButtons.OK);

                Process.Start(Application.ExecutablePath);

                System.Environment.Exit(0);
            }

        }

        /// <summary>
        /// A download is triggered when either chart library DLL is missing from the startup
        /// folder. It is also triggered when both exist but either was last written before a fixed
        /// cutoff. For example, both present with one older than the cutoff downloads; both newer
        /// does nothing. The cutoff string is parsed with the current culture by
        /// Convert.ToDateTime.
        /// </summary>
        private void CheckAndDownloadUpgradeFiles()
        {
            bool doDownload = false;
            if (!System.IO.File.Exists(Application.StartupPath + "\\Easychart.Finance.dll"))
                doDownload = true;

            if (!System.IO.File.Exists(Application.StartupPath + "\\Easychart.Finance.Win.dll"))
                doDownload = true;

            if (doDownload)
            {
                DownloadUpgradeFiles();

            }
            else
            {
                doDownload = false;
                DateTime maxDate = Convert.ToDateTime("2011-05-10 12:00:00AM");

                FileInfo FInfo1 = new FileInfo(Application.StartupPath + "\\Easychart.Finance.dll");
                FileInfo FInfo2 = new FileInfo(Application.StartupPath + "\\Easychart.Finance.Win.dll");

                if (FInfo1.LastWriteTime < maxDate)
                    doDownload = true;

                if (FInfo2.LastWriteTime < maxDate)
                    doDownload = true;

                if (doDownload)
                {
                    DownloadUpgradeFiles();

                }
            }

        }

        /// <summary>
        /// Shows a splash status and creates Data\Update under the startup path if it is missing.
        /// It then fetches a fixed-name zip over HTTP and saves it as that base name with a ".file"
        /// extension. The updater form receives that bare file name, not the full path. A network,
        /// file or updater exception is logged and the method returns.
        /// </summary>
        private void DownloadUpgradeFiles()
        {
            Splasher.Status("Attempting to retrieve File...");
            string fileName = "2011-05-04";

            try
            {
                if (!Directory.Exists(Application.StartupPath + "\\Data\\Update\\"))
                    Directory.CreateDirectory(Application.StartupPath + "\\Data\\Update\\");

                HttpWebRequest webRequest;
                HttpWebResponse response;
                webRequest = (HttpWebRequest)WebRequest.Create("http://updates.example/filedownloader/data/PreUpgradeFiles/" + fileName + ".zip");
                response = (HttpWebResponse)webRequest.GetResponse();
                Stream sr = response.GetResponseStream();

                string fileNameToSave = Application.StartupPath + "\\Data\\Update\\" + fileName + ".file";
                FileStream fs = new FileStream(fileNameToSave, FileMode.Create, FileAccess.Write);
                // ReadWriteStream closes both streams, so the saved file is complete and released
                // before the updater reads it.
                ReadWriteStream(sr, fs);

                frmUpdater frm = new frmUpdater();
                frm.DoDataBaseUpdate(fileName + ".file");


            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }

        }

        /// <summary>
        /// Copies in 256-byte chunks until Read returns 0, which marks the end of the stream. Only
        /// bytesRead bytes are written each time because Read may return fewer than requested. For
        /// example, a 600-byte response reads 256, 256, 88 and then 0, giving three writes. Both
        /// streams are closed after the copy.
        /// </summary>
        private void ReadWriteStream(Stream readStream, Stream writeStream)
        {
            int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);
            // write the required bytes
            while (bytesRead > 0)
            {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }
            readStream.Close();
            writeStream.Close();

        }

        /// <summary>
        /// Builds one entry per file directly in the startup folder; subfolders are not searched.
        /// The array is sized to the file count, so every slot is filled. The name is the last
        /// backslash-separated segment; for example, "C:\App\a.dll" gives "a.dll". The last-write
        /// time is stored in FileDateCreated.
        /// </summary>
        private CheckUpgradeDataFiles[] GetLocalRootFilesInfo()
        {
            string startUpPath = System.Windows.Forms.Application.StartupPath;

            string[] files = System.IO.Directory.GetFiles(startUpPath);
            int i = 0;
            CheckUpgradeDataFiles[] cStringObjectArray = new CheckUpgradeDataFiles[files.Length];
            foreach (string file in files)
            {
                string[] fileNameParts = file.Split(new char[1] { char.Parse("\\") });
                string fileName = fileNameParts[fileNameParts.Length - 1];
                FileInfo fileInfo = new FileInfo(file);

                CheckUpgradeDataFiles ci = new CheckUpgradeDataFiles();
                ci.FileName = fileName;
                ci.FileDateCreated = fileInfo.LastWriteTime;

                cStringObjectArray[i] = ci;
                i++;
            }

            return cStringObjectArray;
        }

        /// <summary>
        /// Returns the OS version string, or an empty string when OSVersion is null or any
        /// exception is thrown.
        /// </summary>
        private string GetOSversion()
        {
            string Description = string.Empty;

            try
            {
                OperatingSystem os = Environment.OSVersion;

                if (os != null)
                    Description = os.VersionString;
            }
            catch
            {
            }

            return Description;
        }

        /// <summary>
        /// Runs the check on a background thread of lowest priority, so the UI thread is not
        /// blocked while local files are listed, and the thread does not keep the process alive at
        /// exit.
        /// </summary>
        private void AutoCheckForUpdate()
        {
            ThreadStart starter = new ThreadStart(AutoCheckForUpdateThread);
            Thread thread = new Thread(starter);
            thread.IsBackground = true;
            thread.Priority = ThreadPriority.Lowest;
            thread.Start();
        }

        /// <summary>
        /// Gathers the local file list and OS string, then starts the asynchronous upgrade check
        /// with the serial number and the executing assembly's version. The thread ends after
        /// issuing the call, and the result arrives in wsExe_CheckForUpgradeFilesCompleted.
        /// </summary>
        private void AutoCheckForUpdateThread()
        {
            MTOM wsExe = new MTOM();
            CheckUpgradeDataFiles[] rootFiles = GetLocalRootFilesInfo();
            string osV = GetOSversion();

            wsExe.CheckForUpgradeFilesCompleted += new CheckForUpgradeFilesCompletedEventHandler(wsExe_CheckForUpgradeFilesCompleted);
            wsExe.CheckForUpgradeFilesAsync(LicenseManagerV2.SerialNumber, Assembly.GetExecutingAssembly().GetName().Version.ToString(), osV, rootFiles);
        }

        /// <summary>
        /// Four outcomes: an error or null result shows an alert; a valid serial starting with "DR"
        /// or "RDE" shows an upgrade-available or up-to-date alert; any other valid serial warns
        /// that the license does not match; an invalid serial warns that it was not validated. In
        /// the last two cases, answering Yes resets the license and No leaves it as it is.
        /// </summary>
        void wsExe_CheckForUpgradeFilesCompleted(object sender, CheckForUpgradeFilesCompletedEventArgs e)
        {
            if (e.Error != null || e.Result == null)
            {
                log.Error("CheckForUpgrade Error : " + (e.Error != null ? e.Error.ToString() : "no result"));
                AlertMessageManager_AlertMessage(this, new AlertMessageEventArgs("Upgrade", "Error during upgrade check...", AlertIcon.None, ""));
                return;
            }

            CheckFileUpgradesReturnTable CheckResult = e.Result;

            if (CheckResult.ValidSerial)
            {
                // The null and length checks come before StartsWith, so a missing or empty serial
                // falls to the license warning instead of throwing.
                if (LicenseManagerV2.SerialNumber != null && LicenseManagerV2.SerialNumber.Length > 0 && (LicenseManagerV2.SerialNumber.StartsWith("DR") || LicenseManagerV2.SerialNumber.StartsWith("RDE")))
                {
                    if (CheckResult.UpgradeAvailable)
                    {
                        //notify user through popup window
                        try
                        {
                            // BeginInvoke throws when the form's handle is not created or is
                            // already disposed; the empty catch drops the alert in that case so
                            // the completion handler can finish.
                            this.BeginInvoke((MethodInvoker)delegate
                            {
                                AlertMessageManager_AlertMessage(this, new AlertMessageEventArgs("Upgrade", "New Executable available, please upgrade your software!", AlertIcon.Information, ""));
                            });
                        }
                        catch
                        {
                        }

                    }
                    else
                    {
                        //notify user through popup window
                        try
                        {
                            this.BeginInvoke((MethodInvoker)delegate
                            {
                                AlertMessageManager_AlertMessage(this, new AlertMessageEventArgs("Upgrade", "Running Latest Executable Version", AlertIcon.Information, ""));
                            });
                        }
                        catch
                        {
                        }

                    }
                }
                else
                {
                    // The serial is placed in the warning text so the user can quote it; a null
                    // serial shows as empty.
                    string serNo = "";
                    if (LicenseManagerV2.SerialNumber != null)
                        serNo = LicenseManagerV2.SerialNumber.ToString();
                    if (
                    MessageBox.Show(
                        "Your License is not a valid Telnedor license! \r\nPlease confirm your license with your software provider (" + serNo + ").\r\n\r\nWould you like to register the Telnedor serial number now? \r\n\r\n ('Yes' will close the program. When you open it again, a Registration screen will come up)",
                        "Invalid Telnedor Serial Number", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        LicenseManagerV2.ResetLicense();
                    }

                }
            }
            else
            {
                if (
                    MessageBox.Show(
                        "Your License has not been activated or was not validated by the registration server, process cannot continue!\r\nThe application will close.\r\n\r\nWould you like to reset the current unvalidated serial number?",
                        "Invalid Serial Number", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    LicenseManagerV2.ResetLicense();

                }

            }
        }





        /// <summary>
        /// Closes and disposes each popup in PopWindows that is visible; hidden ones are left open.
        /// An exception for one window, including a failed cast, is swallowed so the loop continues
        /// with the rest. Entries are not removed from the collection.
        /// </summary>
        private void AlertMessageManager_AlertMessageClose()
        {
            foreach (var tmpWindow in PopWindows)
            {
                try
                {
                    PopupWindow window = (PopupWindow)tmpWindow;
                    if (window.Visible)
                    {
                        window.Close(false);
                        window.Dispose();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// All work is queued to the form's thread through BeginInvoke, so this can be called from
        /// any thread, such as the web-service handlers above, once the handle exists. Each call
        /// creates a 300 by 120 window with a WaitTime of 5000. The TrendNTrade flavour sets only
        /// the back and fore colours. The other flavour sets text and title colours, attaches the
        /// click handler and stores e.Id in Tag for Nw_TextClicked.
        /// </summary>
        private void AlertMessageManager_AlertMessage(object sender, AlertMessageEventArgs e)
        {
            this.BeginInvoke((MethodInvoker)delegate
            {
                string msg = e.Message;
                NotifyWindow nw = new NotifyWindow();
                nw.SetDimensions(300, 120);
                nw.WaitTime = 5000;
                nw.BackgroundStyle = NotifyWindow.BackgroundStyles.Solid;
                if (appFlavour == AppFlavour.TrendNTrade)
                {
                    nw.Title = "TrendnTrade";
                    nw.BackColor = Color.LightBlue;
                    nw.ForeColor = Color.White;

                }
                else
                {
                    nw.Title = "TELNEDOR Alert";
                    nw.BackColor = Color.DarkGray;
                    nw.TextColor = Color.White;
                    nw.TitleColor = Color.White;
                    nw.TextClicked += new EventHandler(Nw_TextClicked);
                    nw.Tag = e.Id;
                }

                // Blank lines are added before and after the message text.
                nw.Text = "\r\n" + msg + " \r\n\r\n";
                nw.Notify();
            });
        }



        /// <summary>
        /// Tag holds the message id set in AlertMessageManager_AlertMessage.
        /// popupMessageFilterEventFiring remembers the last id opened, so clicking the same id
        /// again does nothing. For example: click "A" opens a viewer, "A" again nothing, "B" opens,
        /// then "A" opens again. A viewer owned by this form is shown only when SENSManager returns
        /// text for the id.
        /// </summary>
        void Nw_TextClicked(object sender, EventArgs e)
        {
            NotifyWindow nw = sender as NotifyWindow;
            if (nw.Tag != null)
            {

                string id = (string)nw.Tag;
                if (id != popupMessageFilterEventFiring)
                {
                    popupMessageFilterEventFiring = id;
                    string msg = Alvero.Trader.Managers.SENSManager.GetSENSMessage(id);
                    if (msg != null)
                    {
                        frmSENSViewer frm = new frmSENSViewer(msg);
                        frm.Show(this);
                    }
                }
            }
        }



        /// <summary>
        /// Each of these three watch-list handlers rebuilds the whole subscription list from
        /// storage, whichever list or item changed.
        /// </summary>
        void WatchListsManager_DeletedWatchListItem(object sender, WatchListEventArg<InstrumentSymbol> e)
        {
            buildSubscriptionList();
        }

        void WatchListsManager_UpdatedWatchList(object sender, FinancialEventArgs<Watchlist> e)
        {
            buildSubscriptionList();
        }

        void WatchListsManager_DeletedWatchList(object sender, WatchListEventArg<Watchlist> e)
        {
            buildSubscriptionList();
        }

        /// <summary>
        /// Passes provider messages to the alert queue, prefixed with the provider's name; it reads
        /// that name from the sender cast to IProvider.
        /// </summary>
        void ProviderManager_ProviderShowMessage(object sender, Alvero.Providers.ProviderInfoErrorEventArgs e)
        {
            IProvider prov = sender as IProvider;
            AlertMessageManager.AddMessageToShow("Provider Message", prov.Name + " : " + e.InfoError.Message, Alvero.Trader.Shared.AlertIcon.Information, null);
        }

        /// <summary>
        /// Removes the ".tnt.old" files left by RemoverDSTdlls. Deletions are not guarded, so a
        /// locked file throws to the caller.
        /// </summary>
        private void DeleteOldFiles()
        {
            string[] files = System.IO.Directory.GetFiles(Application.StartupPath, "*.tnt.old");
            foreach (string file in files)
            {
                System.IO.File.Delete(file);
            }
        }


        /// <summary>
        /// Removes the ".app.old" copies left by UpgradeSecondEXE; like DeleteOldFiles, it does not
        /// catch deletion errors.
        /// </summary>
        private void DeleteOldFilesMultiFileUpgrade()
        {
            string[] files = System.IO.Directory.GetFiles(Application.StartupPath, "*.app.old");
            foreach (string file in files)
            {
                System.IO.File.Delete(file);
            }
        }

        /// <summary>
        /// Deletes only top-level files in the update path and leaves subfolders. Nothing happens
        /// when the folder does not exist.
        /// </summary>
        private void ClearUpdateFolder()
        {
            if ((System.IO.Directory.Exists(PathSettings.UpdatePath)))
            {
                string[] files = System.IO.Directory.GetFiles(PathSettings.UpdatePath);
                foreach (string file in files)
                {
                    System.IO.File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Each block adds a provider only if its key is missing, so providers already in the
        /// registry keep their settings on later calls. The market-data provider (key 0) is created
        /// only for four license levels. The exchange providers use key 100 plus their exchange
        /// enum value and start with AutoConnect off. Two license levels turn off their market
        /// data.
        /// </summary>
        private void LoadProviders()
        {
            //load the market source depending on serial level
            if ((LicenseManagerV2.LicenseLevel == LicenseLevels.telnedorDownloadMDONLY || LicenseManagerV2.LicenseLevel == LicenseLevels.MarketDataTNT || LicenseManagerV2.LicenseLevel == LicenseLevels.MarketDataTelnedorExchange) || LicenseManagerV2.LicenseLevel == LicenseLevels.SingleTNTUser)
            {
                //MarketData
                if (!ProviderManager.Providers.ContainsKey(0))
                {
                    MDProvider marketDataProvider = new MDProvider();
                    marketDataProvider.ServerAddress = "pricefeed.example";
                    marketDataProvider.Port = 10005;
                    ProviderManager.AddProvider(marketDataProvider);
                }
            }
            //Telnedor MetaStock
            if (!ProviderManager.Providers.ContainsKey(100 + (int)Exchange.SYVIRIX))
            {
                TelnedorProvider MetaStockProvider = new TelnedorProvider();
                MetaStockProvider.ServerAddress = "192.168.0.1";
                MetaStockProvider.Port = 8000;
                if (LicenseManagerV2.LicenseLevel == LicenseLevels.telnedorDownloadEXONLY || LicenseManagerV2.LicenseLevel == LicenseLevels.MarketDataTelnedorExchange)
                {
                    MetaStockProvider.DoNotUseMarketData = true;
                }
                MetaStockProvider.UserName = "XXXX";
                MetaStockProvider.Password = "";
                MetaStockProvider.AutoConnect = false;
                MetaStockProvider.DefaultBroker = "AGRI";
                MetaStockProvider.Exchange = Exchange.SYVIRIX;
                ProviderManager.AddProvider(MetaStockProvider);
            }
            //Telnedor Equity
            if (!ProviderManager.Providers.ContainsKey(100 + (int)Exchange.ALMELIO))
            {
                TelnedorProvider EquityProvider = new TelnedorProvider();
                EquityProvider.ServerAddress = "192.168.0.1";
                EquityProvider.Port = 8000;
                EquityProvider.UserName = "XXXX";
                if (LicenseManagerV2.LicenseLevel == LicenseLevels.telnedorDownloadEXONLY || LicenseManagerV2.LicenseLevel == LicenseLevels.MarketDataTelnedorExchange)
                {
                    EquityProvider.DoNotUseMarketData = true;
                }
                EquityProvider.Password = "";
                EquityProvider.AutoConnect = false;
                EquityProvider.DefaultBroker = "FIN";
                EquityProvider.Exchange = Exchange.ALMELIO;
                ProviderManager.AddProvider(EquityProvider);
            }
            //Telnedor Binary (the provider keeps BINARY as SYVIRIX, so it has the MetaStock provider's id)
            if (!ProviderManager.Providers.ContainsKey(100 + (int)Exchange.SYVIRIX))
            {
                TelnedorProvider BinaryProvider = new TelnedorProvider();
                BinaryProvider.ServerAddress = "192.168.0.1";
                BinaryProvider.Port = 8000;
                BinaryProvider.UserName = "XXXX";
                BinaryProvider.Password = "";
                BinaryProvider.AutoConnect = false;
                BinaryProvider.DefaultBroker = "YX";
                BinaryProvider.Exchange = Exchange.BINARY;
                ProviderManager.AddProvider(BinaryProvider);
            }
        }

        /// <summary>
        /// Adds one connect item and one disconnect item per registered provider to the first group
        /// of each gallery. Tag holds the provider so click handlers can reach it. Titles and
        /// versions are read at call time, so this should run after providers are loaded. Calling
        /// it again adds duplicate items.
        /// </summary>
        private void InitProviderGalleries()
        {
            foreach (IProvider prov in ProviderManager.Providers.Values)
            {
                var provider = new GalleryItem();
                var providerdis = new GalleryItem();
                gddConnect.Gallery.Groups[0].Items.Add(provider);
                gddDisconnect.Gallery.Groups[0].Items.Add(providerdis);
                provider.Caption = prov.Title;
                providerdis.Caption = prov.Title;
                provider.Tag = prov;
                providerdis.Tag = prov;
                provider.Hint = "Connect " + prov.Title + " Version: " + prov.Version;
                providerdis.Hint = "Disconnect " + prov.Title + " Version: " + prov.Version;
                provider.Image = Resources.connect_small;
                providerdis.Image = Resources.disconnect_small;
            }
        }



        /// <summary>
        /// Loads instruments and, when the local instrument file is judged old, downloads a zip and
        /// saves it under Data\Update with a date name. The updater form applies it, then
        /// instruments are loaded again to pick up the new data. Failures are logged at Info level
        /// and the first load stays in effect.
        /// </summary>
        private void DoDataUpdate()
        {
            InstrumentManager.Init();

            if (InstrumentManager.IsInstrumentsTxtFileOld())
            {
                try
                {
                    HttpWebRequest webRequest;
                    HttpWebResponse response;

                    webRequest = (HttpWebRequest)WebRequest.Create("http://downloads.example/data/instruments.zip");
                    response = (HttpWebResponse)webRequest.GetResponse();
                    Stream sr = response.GetResponseStream();


                    string month = String.Empty;
                    // Month is zero-padded but day is not, so month 3, day 5 gives
                    // "YYYY-03-5.file".
                    if (DateTime.Now.Month < 10) month = "0" + DateTime.Now.Month.ToString(); else month = DateTime.Now.Month.ToString();
                    string fileName = DateTime.Now.Year.ToString() + "-" + month + "-" + DateTime.Now.Day.ToString() + ".file";

                    if (!Directory.Exists(Application.StartupPath + "\\Data\\Update\\"))
                        Directory.CreateDirectory(Application.StartupPath + "\\Data\\Update\\");

                    string fileNameToSave = Application.StartupPath + "\\Data\\Update\\" + fileName;
                    FileStream fs = new FileStream(fileNameToSave, FileMode.Create, FileAccess.Write);
                    ReadWriteStream(sr, fs);

                    frmUpdater frm = new frmUpdater();
                    frm.DoDataBaseUpdate(fileName);

                    InstrumentManager.Init();

                }
                catch (Exception ex)
                {
                    log.Info(ex.Message);
                }

            }
        }

        #region Event Handlers
        /// <summary>
        /// Steps the selected symbol back by one; the next-instrument handler below steps forward
        /// by one.
        /// </summary>
        private void bbiPrevInstrument_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChangeSymbol(-1);
        }

        private void bbiNextInstrument_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChangeSymbol(1);
        }

        /// <summary>
        /// Progress may be reported from any thread, so the bar update is queued to the form's
        /// thread. The bar is made visible here, and nothing in this handler hides it again.
        /// </summary>
        void ProgressUpdateManager_ProgressUpdate(object sender, ProgressEventArgs e)
        {
            this.BeginInvoke((MethodInvoker)delegate
            {
                beiProgress.Visibility = BarItemVisibility.Always;
                beiProgress.EditValue = e.Progress;
            });
        }

        /// <summary>
        /// Only chart-grid and tick-collector drags are handled; other drag types are ignored.
        /// Properties and draw-tool drops show their dock panels. A host-to-host drop retargets the
        /// symbol lookup, and any other control type opens a new dock page at the top.
        /// </summary>
        private void controlhost_OnControlDropThrough(DragObjectClass newObject)
        {
            switch (newObject.DragObjectType)
            {
                case DragObjectTypes.ChartGridSingleInstrument:
                case DragObjectTypes.ChartGridMultiInstrument:
                case DragObjectTypes.TickCollector:
                    switch (newObject.ControlType)
                    {
                        case ControlTypes.PropertiesObject:
                            dpProperties.Show();
                            break;
                        case ControlTypes.DrawTool:
                            dpDrawTools.Show();
                            break;
                        case ControlTypes.ControlHost:
                            //host to host, so simple change the symbol in the selected host
                            int index = ((List<Instrument>)lookupInstrument.Properties.DataSource).IndexOf((Instrument)newObject.DragObject);
                            // An instrument missing from the lookup's data source ends the drop
                            // without changing anything.
                            if (index < 0)
                                return;
                            // The handler is detached while EditValue is set, so the programmatic
                            // change does not fire lookupInstrumentCntrl_EditValueChanged, and
                            // then attached again.
                            lookupInstrumentCntrl.EditValueChanged -= new EventHandler(lookupInstrumentCntrl_EditValueChanged);
                            lookupInstrumentCntrl.EditValue = ((Instrument)newObject.DragObject).Symbol;
                            lookupInstrumentCntrl.EditValueChanged += new EventHandler(lookupInstrumentCntrl_EditValueChanged);

                            break;
                        default:
                            AddDockPage(newObject, DevExpress.XtraBars.Docking.DockingStyle.Top);
                            break;
                    }
                    break;
            }
        }

        private void controlhost_OnControlNameChange(Alvero.Trader.UserControls.Base.UserControlBase sender, string pageTitle)
        {

        }

        /// <summary>
        /// Unchecks the bar item stored in the panel's Tag so the menu matches the closed panel.
        /// The exact type comparison means a subclass of BarCheckItem is not matched.
        /// </summary>
        private void dpDockPanel_ClosedPanel(object sender, DevExpress.XtraBars.Docking.DockPanelEventArgs e)
        {
            if (e.Panel.Tag != null && e.Panel.Tag.GetType() == typeof(BarCheckItem))
            {
                ((BarCheckItem)e.Panel.Tag).Checked = false;
            }
        }

        /// <summary>
        /// Same uncheck as on close, done while the panel is still closing; the close is not
        /// cancelled.
        /// </summary>
        private void dpDockPanel_ClosingPanel(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            if (e.Panel.Tag != null && e.Panel.Tag.GetType() == typeof(BarCheckItem))
            {
                ((BarCheckItem)e.Panel.Tag).Checked = false;
            }
        }
        private void OnChangeTabPageName(object sender)
        {

        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Clears subList and refills it by resolving each saved symbol through InstrumentManager,
        /// then sorts it with the instruments' default comparison. Duplicate symbols in the saved
        /// list stay duplicated.
        /// </summary>
        private void buildSubscriptionList()
        {
            SubscriptionList list = BarTickManager.LoadSubscriptionList();
            subList.Clear();

            foreach (string symbol in list.Symbols)
            {
                subList.Add(InstrumentManager.GetInstrument(symbol));
            }
            subList.Sort();
        }

        /// <summary>
        /// Creates and shows a floating host window with drop and closing handlers attached. When
        /// restoring from a layout, it sets the saved ID, loads the layout, and applies saved size
        /// and location only if they fit within the virtual screen. For example, a saved X of 3000
        /// on a 1920-wide screen is ignored. The ID is then recorded in floatingControlHostIDs.
        /// </summary>
        private void AddFloatingPage(bool fromLoad, string title, string id, Size size, Point location, string layoutpath)
        {
            ControlHost hostPage = new ControlHost(title, appFlavour, ControlHostStyle.Floating, popupMenuCntrls);
            hostPage.OnControlDropThrough += new ControlDropThroughEventDelegate(controlhost_OnControlDropThrough);
            hostPage.FormClosing += new FormClosingEventHandler(host_FormClosing);
            hostPage.ShowInTaskbar = true;
            hostPage.Text = title;
            hostPage.Show();

            if (fromLoad)
            {
                // The ID is set before the final Add, so a restored host is recorded under its
                // saved ID.
                hostPage.ID = id;
                hostPage.LoadLayout(layoutpath);

                if (SystemInformation.VirtualScreen.Size.Height >= size.Height && SystemInformation.VirtualScreen.Size.Width >= size.Width)
                {
                    hostPage.Size = size;
                }

                if (SystemInformation.VirtualScreen.Size.Width >= location.X && SystemInformation.VirtualScreen.Size.Height >= location.Y)
                {
                    hostPage.Location = location;
                }
            }

            floatingControlHostIDs.Add(hostPage.ID);
        }

        /// <summary>
        /// Removes the closing host's ID, so floatingControlHostIDs lists only open floating
        /// windows.
        /// </summary>
        private void host_FormClosing(object sender, FormClosingEventArgs e)
        {
            ControlHost host = sender as ControlHost;
            if (floatingControlHostIDs.Contains(host.ID))
            {
                floatingControlHostIDs.Remove(host.ID);
            }
        }

        private void AddTabbedPage(ControlHostStyle cntrlHost)
        {
            SuspendLayout();

            ResumeLayout();
        }
        #endregion
    }
}
