/*
 * Runs the updater window in one of two modes: in data mode it asks the web service which update
 * files are due and feeds each one to the manager that imports it, and in upgrade mode it asks
 * which program files are newer and swaps them into the startup folder. Background workers run the
 * two service queries, and their completion handlers fill the list box that later drives the
 * download. Downloads run one at a time on a dedicated thread that waits on a reset event, which
 * the transfer component's completion handler sets. Each finished file is processed before the
 * next download starts, and all UI changes from that thread go through BeginInvoke.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.Data.Common;

namespace Alvero.Trader.Framework.Forms
{
    public partial class frmUpdater : XtraForm
    {
        #region Variables
        /// <summary>
        /// Gate between RunDownloads and the transfer component. Set means the previous download
        /// has finished (or none has started yet), and the loop resets it before starting the next
        /// download.
        /// </summary>
        private System.Threading.ManualResetEvent downloadcomplete;
        /// <summary>
        /// Snapshot of the list box taken when downloading starts. Files come off the front in list
        /// order.
        /// </summary>
        private System.Collections.Generic.Queue<MTOM_Library.MtomWebService.FileUpdate> downloadqueue;
        /// <summary>
        /// Loop flag for RunDownloads. It is cleared by Cancel, by an empty queue or by a download
        /// error, and it is only read at the top of each loop pass.
        /// </summary>
        private bool runworkqueue;
        private NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Sent to both service calls. The parameterless constructor leaves it unset.
        /// </summary>
        private string serialNumber;
        /// <summary>
        /// Last backslash segment of the last file name in the upgrade list, used by
        /// UpgradeApplication to build both source and target paths.
        /// </summary>
        private string applicationName;
        /// <summary>
        /// Chooses the mode: true sends every downloaded file to UpgradeApplicationFile instead of
        /// the data importers, and it also blocks the file-list button handler.
        /// </summary>
        private bool isUpgrade = false;
        /// <summary>
        /// Folder the transfer component saves into, and the folder DoDataBaseUpdate and the
        /// upgrade routines read downloaded files from.
        /// </summary>
        private string LocalPath = "";
        /// <summary>
        /// File currently downloading. RunDownloads processes it once the next signal arrives, and
        /// the progress handler uses its size.
        /// </summary>
        private MTOM_Library.MtomWebService.FileUpdate currentUpdate = null;
        /// <summary>
        /// Set by the transfer completion handler on failure, which makes RunDownloads stop without
        /// processing that file or starting another.
        /// </summary>
        private bool downloaderror = false;
        /// <summary>
        /// Sum of FileSize over all queued files, and bytes of files already fully processed.
        /// Together they give the overall progress percentage.
        /// </summary>
        private double totalDownloadSize = 0;
        private double currentTotal = 0;
        /// <summary>
        /// Count of upgrade files listed, and count processed so far. Program files are only
        /// swapped in once the second reaches the first.
        /// </summary>
        private int numberOfFilesToDownload = 0;
        private int numberOfFilesDownloadedSoFar = 0;
        /// <summary>
        /// Set only by Cancel. RunDownloads reads it after the loop to choose between the cancelled
        /// and the completed ending.
        /// </summary>
        private bool cancelled = false;
        /// <summary>
        /// Set on the UI thread after the program files have been swapped in and the closing
        /// message box has been dismissed.
        /// </summary>
        public bool UpgradeComplete = false;
        /// <summary>
        /// Makes UpgradeApplicationFile raise its busy alert only for the first file of an upgrade.
        /// The upgrade check sets it back to true.
        /// </summary>
        private bool HasNotShownUpgradingMessage = true;
        #endregion

        #region Constructors

        

        /// <summary>
        /// isupgrade starts the upgrade check straight away on a worker. autoConnect calls the
        /// file-list button handler directly, but that handler does nothing in upgrade mode, so in
        /// practice autoConnect only fetches the data file list. Exceptions are only logged, so a
        /// failure leaves a partly set up form.
        /// </summary>
        public frmUpdater(bool isupgrade, string serialNumber, bool autoConnect)
        {

            try
            {
                InitializeComponent();
                this.serialNumber = serialNumber;
                this.isUpgrade = isupgrade;
                LocalPath = PathSettings.UpdatePath;

                // Download stays disabled until one of the two completion handlers has filled the
                // list.
                btnDownload.Enabled = false;
                if (isUpgrade)
                {
                    AlertMessageManager.AddMessageToShow("Updater", "Busy checking for upgrade...", AlertIcon.Information, null);
                    lblStatus.Text = "Busy checking for upgrade...";
                    btnGetFiles.Enabled = false;
                    // Cleared here so the upgrade completion handler starts from an empty list.
                    lstDownloadFiles.Items.Clear();
                    workerCheckForUpgrade.RunWorkerAsync();
                }
                if (autoConnect)
                {
                    btnGetFiles_Click(null,null);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }


        #region New File Upgrade Process
        /// <summary>
        /// Reads the stored EasyChart update record and returns false when its date is later than
        /// the fixed cutoff, and true when it is on or before it. It throws if GetUpdate returns
        /// null.
        /// </summary>
        private bool CheckIfEasyChartFilewasDownloaded()
        {
            bool hasfilebeendownloaded = false;
            DateTime uploadDate = Convert.ToDateTime("2010-08-12");
            UpdateTable eUpdate = UpdatesManager.GetUpdate(UpdateTypes.EasyCharInterface);

            if (eUpdate.UpdateDate > uploadDate)
                hasfilebeendownloaded = false;
            else
                hasfilebeendownloaded = true;
            return hasfilebeendownloaded;
        }

        /// <summary>
        /// Drops the last dot-separated part of each name and joins the remaining parts without
        /// dots. For example, "Easychart.Finance.Win.dll" splits into four parts, the first three
        /// are joined, and the result is "EasychartFinanceWin".
        /// </summary>
        private System.Collections.Generic.List<string> ReturnEasyChartFileList()
        {
            System.Collections.Generic.List<string> newList = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> oldList = new System.Collections.Generic.List<string>();

            oldList.Add("Easychart.Finance.Win.dll");
            oldList.Add("Easychart.Finance.Objects.dll");
            oldList.Add("Easychart.Finance.dll");

            foreach (string s in oldList)
            {
                string[] arr = s.Split(char.Parse("."));

                string filename = string.Empty;
                for (int i = 0; i < arr.Length - 1; i++)
                {
                    filename += arr[i];
                }
                newList.Add(filename);
            }

            return newList;
        }

        /// <summary>
        /// Downloads one fixed archive over HTTP into StartupPath\Data\Update under a ".file" name,
        /// then installs it with UpgradeFiles without moving existing files aside. Any failure is
        /// only logged. The installed path is built from LocalPath, so it matches the saved file
        /// only when LocalPath is that same folder.
        /// </summary>
        private void GetEasyChartFiles()
        {
            try
            {

                System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://downloads.example/other/2010-08-13.zip");
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)req.GetResponse();
                System.IO.Stream webstream = response.GetResponseStream();
                string fileupdate = System.Windows.Forms.Application.StartupPath + "\\Data\\Update\\" + "2010-08-13.file";
                System.IO.FileStream fileStream = new System.IO.FileStream(fileupdate, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                ReadWriteStream(webstream, fileStream);

                string updateFile = LocalPath + "\\2010-08-13.file";
                // Passing false leaves same-named files in the startup folder where they are, so
                // File.Move inside UpgradeFiles throws if one already exists.
                UpgradeFiles(updateFile, false);
               
            }catch(Exception ex)
            {
                log.Error(ex.Message);
            }
        }


        /// <summary>
        /// Copies in 256-byte chunks until Read returns 0, which marks end of stream. For example,
        /// a 600-byte body is written as 256, 256 and 88 bytes. Both streams are closed on return,
        /// so callers must not reuse them.
        /// </summary>
        void ReadWriteStream(System.IO.Stream readStream, System.IO.Stream writeStream)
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
        #endregion
        /// <summary>
        /// Data-mode constructor: no upgrade check, no serial number, no automatic fetch. The list
        /// stays empty until the user presses the file-list button.
        /// </summary>
        public frmUpdater()
        {

            InitializeComponent();
            this.isUpgrade = false;
            LocalPath = PathSettings.UpdatePath;

            btnDownload.Enabled = false;

        }
        #endregion
        #region Private Methods

        
        /// <summary>
        /// Ignored in upgrade mode, where the list comes from the upgrade check instead. The button
        /// is disabled until the fetch fails, so it cannot start a second request on the busy
        /// worker.
        /// </summary>
        private void btnGetFiles_Click(object sender, EventArgs e)
        {
            if (!this.isUpgrade)
            {
                btnGetFiles.Enabled = false;
                lstDownloadFiles.Items.Clear();
                lblStatus.Text = "Retrieving Update file list...";
                workerGetFileList.RunWorkerAsync();
            }
        }

        /// <summary>
        /// The same button starts downloading and, while its text reads "Cancel", requests
        /// cancellation. Cancel only clears the flags and disables the button. RunDownloads notices
        /// at its next loop check, after the current download's completion signal, and then
        /// restores the button text.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (btnDownload.Text != "Cancel")
            {
                // Nothing to download, so the button keeps its text and no thread starts.
                if (lstDownloadFiles.Items.Count == 0) return;

                btnDownload.Text = "Cancel";
                btnDownload.Enabled = true;
                btnGetFiles.Enabled = false;

                StartDownloadQueue();
            }
            else
            {
                cancelled = true;
                runworkqueue = false;
                AlertMessageManager.AddMessageToShow("Updater", "Cancel of Updates have been requested!", AlertIcon.Information, null);
                btnDownload.Enabled = false;
            }
        }


        /// <summary>
        /// Resets progress, copies every list item into a fresh queue and totals their sizes, then
        /// starts a background thread so it will not keep the process alive. The event is created
        /// already set, so the first WaitOne in RunDownloads returns at once and the first download
        /// starts without waiting.
        /// </summary>
        private void StartDownloadQueue()
        {
            currentUpdate = null;
            downloadqueue = new System.Collections.Generic.Queue<MTOM_Library.MtomWebService.FileUpdate>();
            progressAllFiles.EditValue = 0;
            currentTotal = 0;
            totalDownloadSize = 0;
            // Items are FileUpdate objects, which both completion handlers add. The list sorts
            // ascending, so this order is the display order.
            foreach (MTOM_Library.MtomWebService.FileUpdate file in lstDownloadFiles.Items)
            {
                totalDownloadSize += file.FileSize;
                downloadqueue.Enqueue(file);
            }
            runworkqueue = true;
            this.downloadcomplete = new System.Threading.ManualResetEvent(true);
            System.Threading.ThreadStart starter = new System.Threading.ThreadStart(this.RunDownloads);
            System.Threading.Thread thr = new System.Threading.Thread(starter);
            thr.Priority = System.Threading.ThreadPriority.Normal;
            thr.Name = "Work Queue Thread";
            thr.IsBackground = true;

            thr.Start();          
        }

        /// <summary>
        /// Clears the loop flag and sets the event so a loop blocked in WaitOne wakes and can reach
        /// its exit check, then pauses for a second.
        /// </summary>
        private void StopDownloadQueue()
        {
           
            runworkqueue = false;
            downloadcomplete.Set();
            System.Threading.Thread.Sleep(1000);  
        }
        /// <summary>
        /// Each pass waits for the previous download to finish, processes it, and starts the next.
        /// With a queue A, B: pass 1 has no current file and starts A. Pass 2 imports A, removes
        /// the list's top row and starts B. Pass 3 imports B, finds the queue empty and exits.
        /// After the loop, a cancelled run restores the Download button, while a completed run
        /// raises an alert and closes the form.
        /// </summary>
        private void RunDownloads()
        {
            while (runworkqueue == true)
            {
                //All are downloading;Pause and wait for free thread
                downloadcomplete.WaitOne();
                // Reset straight after waking so the next WaitOne blocks until the transfer
                // completion handler sets the event again.
                downloadcomplete.Reset();
                if (downloaderror == false)
                {
                    if (currentUpdate != null)
                    {
                        // Label updates and list removal run on the UI thread via BeginInvoke, and
                        // any exception there, such as an empty list, is swallowed.
                        BeginInvoke((MethodInvoker)delegate 
                        {
                            try
                            {
                                lblStatus.Text = "Processing file : " + lstDownloadFiles.Items[0].ToString() + ", please be patient!";
                            }catch
                            {
                            }
                            
                        });
                        // Runs synchronously on this thread, so the next download does not start
                        // until the import or upgrade step for this file returns.
                        DoDataBaseUpdate(currentUpdate.FileName);
                        BeginInvoke((MethodInvoker)delegate
                        {
                            try
                            {
                                lblStatus.Text = "Finished Processing file : " + lstDownloadFiles.Items[0].ToString() ;
                            }
                            catch
                            {
                            }

                        });
                        
                        // Adds the whole file's size once it is processed, so overall progress
                        // from here on starts from this total.
                        currentTotal += currentUpdate.FileSize;
                        BeginInvoke((MethodInvoker)delegate
                        {
                            try
                            {
                                lstDownloadFiles.Items.RemoveAt(0);
                            }
                            catch
                            {
                            }

                        });
                    }
                    if (downloadqueue.Count > 0)
                    {
                        currentUpdate = downloadqueue.Dequeue();
                        // Starts the transfer asynchronously and returns. The loop then blocks in
                        // WaitOne until that transfer completes.
                        RunDownload(currentUpdate.FileName);
                    }
                    else
                    {
                        runworkqueue = false;
                        break;
                    }

                }
                else
                {
                    // A failed download ends the loop without processing the failed file, and the
                    // remaining queue is cleared below.
                    runworkqueue = false;
                    break;
                }
            }
            downloadqueue.Clear();
            runworkqueue = false;
            // The error flag is cleared here so that a later download run starts clean.
            downloaderror = false;
            if (cancelled)
            {
                AlertMessageManager.AddMessageToShow("Updater", "Updates have been cancelled!", AlertIcon.Information, null);
                BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        btnDownload.Text = "Download Updates";
                        btnDownload.Enabled = true;
                   }
                   catch
                  {
                  }
                });
            }
            else
            {
                // On the success path btnGetFiles is re-enabled and the form then closes in the
                // same UI-thread callback.
                BeginInvoke((MethodInvoker)delegate
                {
                    btnGetFiles.Enabled = true;
                    AlertMessageManager.AddMessageToShow("Updater", "All updates complete!", AlertIcon.Information, null);

                    this.Close();
                });
            }

        }

        /// <summary>
        /// Always starts at offset 0, so every download begins from the first byte.
        /// </summary>
        private void RunDownload(string filename)
        {
           SetUpDownload(filename, 0);
        }

        /// <summary>
        /// Configures the shared transfer component and starts it with the offset as the worker
        /// argument. The remote name is sent whole, and only its last backslash segment is used
        /// locally. For example, "data\\x.bar" is saved as "x.bar" in LocalPath, which is where
        /// DoDataBaseUpdate looks for it.
        /// </summary>
        private void SetUpDownload(string filename, long offset)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                lblStatus.Text = "Initialising download...";
                progressSingleFile.EditValue = 0;
            });

            fileTransferDownload1.AutoSetChunkSize = true;
            fileTransferDownload1.RemoteFileName = filename;
            string[] arr = filename.Split(char.Parse("\\"));
            string localfilename = arr[arr.Length - 1];
            fileTransferDownload1.LocalFile = localfilename;
            fileTransferDownload1.LocalSaveFolder = LocalPath;
            fileTransferDownload1.IncludeHashVerification = false;
            // RunWorkerAsync throws if the component is still busy. RunDownloads only calls this
            // after the previous transfer's completion has set the event.
            fileTransferDownload1.RunWorkerAsync(offset);     
        }



        /// <summary>
        /// On failure it re-enables the fetch button so the user can retry. On success it flattens
        /// the FileUpdates of every returned table into the list and enables Download. An empty
        /// result closes the form after an alert, while the fetch button stays disabled on success.
        /// </summary>
        private void workerGetFileList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || e.Result == null)
            {
                btnGetFiles.Enabled = true;
                AlertMessageManager.AddMessageToShow("Updater", "Could not get list of files from server, try again later.", AlertIcon.Warning, null);
                lblStatus.Text = "Could not get list of files from server, try again later. ";
                log.Error("GetFileList Error : " + (e.Error != null ? e.Error.ToString() : "no result"));
            }
            else
            {
                lstDownloadFiles.Items.Clear();
                int numberoffiles = 0;
                // The cast matches the type workerGetFileList_DoWork stores in e.Result, and a
                // null Result is handled above.
                MTOM_Library.MtomWebService.UpdateReturnTable[] rt = e.Result as MTOM_Library.MtomWebService.UpdateReturnTable[];
                foreach (MTOM_Library.MtomWebService.UpdateReturnTable item in rt)
                {
                    foreach (MTOM_Library.MtomWebService.FileUpdate fileupdate in item.FileUpdates)
                    {
                        lstDownloadFiles.Items.Add(fileupdate);
                        numberoffiles++;
                    }
                }

                btnDownload.Enabled = true;
                if (numberoffiles == 0)
                {
                    AlertMessageManager.AddMessageToShow("Updater", "No update files available!", AlertIcon.Information, null);
                    this.Close();
                }
            }
        }
     

   #region Main Web Service

        /// <summary>
        /// Builds one request row per local update record, giving the server's type code and the
        /// last date already held, so the server can reply with the files still due. Types with no
        /// case are sent as "error". Any exception is logged and turned into a null Result, which
        /// the completion handler treats as a failure.
        /// </summary>
        private void workerGetFileList_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                System.Collections.Generic.List<UpdateTable> updates = UpdatesManager.GetUpdateList();
                // The array is sized from the list count, and the loop below fills each slot in
                // order.
                MTOM_Library.MtomWebService.UpdateTable[] ud = new MTOM_Library.MtomWebService.UpdateTable[updates.Count];
                int counter = 0;
                MTOM_Library.MtomWebService.UpdateTable tempU = null;
                foreach (UpdateTable u in updates)
                {

                    tempU = new MTOM_Library.MtomWebService.UpdateTable();
                    // These codes match the file extensions that DoDataBaseUpdate dispatches on,
                    // apart from the leading dot. For example, BrokerConsensus is "brc" here and
                    // ".brc" there.
                    switch (u.UpdateType)
                    {
                        case UpdateTypes.BrokerConsensus:
                            tempU.Type = "brc";
                            break;
                        case UpdateTypes.BrokerForecast:
                            tempU.Type = "brf";
                            break;
                        case UpdateTypes.Calendar:
                            tempU.Type = "cal";
                            break;
                        case UpdateTypes.CompanyInformation:
                            tempU.Type = "cmp";
                            break;
                        case UpdateTypes.EodBars:
                            tempU.Type = "bar";
                            break;
                        case UpdateTypes.EodICharts:
                            tempU.Type = "ibar";
                            break;
                        case UpdateTypes.EodIChartsHome:
                            tempU.Type = "ibarh";
                            break;
                        case UpdateTypes.EodFuturesBars:
                            tempU.Type = "fbar";
                            break;
                        case UpdateTypes.DirectorDealings:
                            tempU.Type = "drd";
                            break;
                        case UpdateTypes.DividendHistory:
                            tempU.Type = "dvh";
                            break;
                        case UpdateTypes.FinancialRatios:
                            tempU.Type = "fin";
                            break;
                        case UpdateTypes.FinancialNews:
                            tempU.Type = "nws";
                            break;
                        case UpdateTypes.EodTicks:
                            tempU.Type = "tck";
                            break;
                        case UpdateTypes.EodFuturesTicks:
                            tempU.Type = "ftck";
                            break;
                        case UpdateTypes.EodBestFindMealL:
                            tempU.Type = "bfml";
                            break;
                        case UpdateTypes.EodSectorsFindMealL:
                            tempU.Type = "sfml";
                            break;
                        case UpdateTypes.EodTopFiftyFundsFindMealL:
                            tempU.Type = "tfml";
                            break;
                        case UpdateTypes.UnitTrusts:
                            tempU.Type = "ut";
                            break;
                        case UpdateTypes.UnitTrustsHistorical:
                            tempU.Type = "uth";
                            break;
                        case UpdateTypes.Indicies:
                            tempU.Type = "ind";
                            break;
                        case UpdateTypes.IndiciesHistorical:
                            tempU.Type = "indh";
                            break;
                        case UpdateTypes.Instruments:
                            tempU.Type = "instr";
                            break;
                        case UpdateTypes.EasyCharInterface:
                            tempU.Type = "file";
                            break;
                        case UpdateTypes.InstrumentAction:
                            tempU.Type = "iacti";
                            break;
                        case UpdateTypes.EodAllInstrumentBars:
                            tempU.Type = "abar";
                            break;
                        case UpdateTypes.EodCommoditieBars:
                            tempU.Type = "cbar";
                            break;
                        case UpdateTypes.EodAllInstrumentTicks:
                            tempU.Type = "atckh";
                            break;
                        case UpdateTypes.EodTicksMany:
                            tempU.Type = "mtckh";
                            break;
                        case UpdateTypes.EodAllInstrumentBarsHistorical:
                            tempU.Type = "aabar";
                            break;
                        case UpdateTypes.EodFuturesBarsHistorical:
                            tempU.Type = "fbarh";
                            break;
                        case UpdateTypes.SpecialActions:
                            tempU.Type = "sacti";
                            break;
                        case UpdateTypes.FutureActions:
                            tempU.Type = "facti";
                            break;
                        default:
                            tempU.Type = "error";
                            break;
                    }
                    tempU.LastUpdateDate = u.UpdateDate;
                    ud[counter] = tempU;
                    counter++;

                }
                // Runs on the worker thread and uses the transfer component's web service proxy.
                MTOM_Library.MtomWebService.UpdateReturnTable[] rt = fileTransferDownload1.WebService.GetUpdateTables(serialNumber, ud);
                e.Result = rt;

            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
                e.Result = null;
            }

        }
        #endregion

        #region eventheandlers

        /// <summary>
        /// Sets the per-file bar to the reported percentage and derives the overall bar from bytes.
        /// The part of the current file done is added to currentTotal and divided by
        /// totalDownloadSize. For example, FileSize 1001 at 45% gives 1001*45/100 = 450 in integer
        /// arithmetic. With 2000 bytes already done out of 5000, that gives 2450/5000*100 = 49%.
        /// The label shows UserState, so the event must carry one.
        /// </summary>
        private void fileTransfer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {

               progressSingleFile.EditValue = e.ProgressPercentage;

                int tempSize = 0;
                if (currentUpdate != null)
                    tempSize = currentUpdate.FileSize;

                // get percentage value of current file size to download

                double percent = (tempSize * e.ProgressPercentage) / 100;
                // Get total plus current progress percent
                double runningTotal = currentTotal + percent;
                double percentOfTotalDownload = (runningTotal/totalDownloadSize) * 100;
                progressAllFiles.EditValue = (int)percentOfTotalDownload;

                lblStatus.Text = e.UserState.ToString();
                
            });
        }

        /// <summary>
        /// Both outcomes end by setting the event, so RunDownloads always wakes. On error,
        /// downloaderror is set before the signal so the woken loop stops instead of processing the
        /// file.
        /// </summary>
        private void fileTransferDownload1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                downloaderror = true;
                BeginInvoke((MethodInvoker)delegate
                {
                    lblStatus.Text = "Download failed";
                    AlertMessageManager.AddMessageToShow("Updater Error", e.Error.Message, AlertIcon.Warning, null);
                });


            }
            else
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    lblStatus.Text = "Download complete";
                });
            }

            downloadcomplete.Set();

        }

        private delegate void fileTransfer_ChunkSizeChangedDelegate(object sender,EventArgs e);
        /// <summary>
        /// Shows the sender's ToString text in the status label when the transfer component changes
        /// its chunk size.
        /// </summary>
        private void fileTransfer_ChunkSizeChanged(object sender, EventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                lblStatus.Text = sender.ToString();
            });
        }


        /// <summary>
        /// Computes the hash of the file path passed as the worker argument, via the transfer
        /// library.
        /// </summary>
        private void workerFileHash_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = MTOM_Library.FileTransferBase.CalcFileHash(e.Argument.ToString());
        }

        /// <summary>
        /// Returns the label and cursor to their idle state.
        /// </summary>
        private void workerFileHash_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblStatus.Text = "Ready";
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }


        #endregion
        #region Doings
        /// <summary>
        /// Called from RunDownloads after each download. It rebuilds the local path from LocalPath
        /// and the file's name, which is where SetUpDownload saved it. In data mode, the
        /// lower-cased extension picks the importer, and an extension with no case is skipped
        /// silently. In upgrade mode every file goes to UpgradeApplicationFile with the name as
        /// received.
        /// </summary>
        public void DoDataBaseUpdate(string filename)
        {
            System.IO.FileInfo info = new System.IO.FileInfo(filename);
            string filepath = LocalPath + "\\" + info.Name;
            if (!this.isUpgrade)
            {
                switch (info.Extension.ToLower())
                {
                    case ".brc":
                        Alvero.Trader.Managers.FinancialsManager.SaveBrokerConsensus(filepath);
                        break;
                    case ".brf":
                        Alvero.Trader.Managers.FinancialsManager.SaveBrokerForecast(filepath);
                        break;
                    case ".cal":
                        Alvero.Trader.Managers.FinancialsManager.SaveCalendarEvents(filepath);
                        break;
                    case ".cmp":
                        Alvero.Trader.Managers.FinancialsManager.SaveCompanyInfo(filepath);
                        break;
                    // All daily bar variants share one importer, and the extension does not change
                    // how the file is read here.
                    case ".fbar":
                    case ".bar":
                    case ".ibar":
                    case ".cbar":
                    case ".abar":
                        Alvero.Trader.Managers.BarTickManager.DoDailyBarFileUpdate(filepath);
                        break;
                    case ".drd":
                        Alvero.Trader.Managers.FinancialsManager.SaveDirectorDealings(filepath);
                        break;

                    case ".dvh":
                        Alvero.Trader.Managers.FinancialsManager.SaveDividendHistory(filepath);
                        break;
                    case ".fin":
                        Alvero.Trader.Managers.FinancialsManager.SaveFinancials(filepath);
                        break;
                    case ".nws":
                        Alvero.Trader.Managers.FinancialsManager.SaveFinancialNews(filepath);
                        break;
                    case ".ftck":
                    case ".tck":
                        log.Info("Start EOD Tick file update");
                        Alvero.Trader.Managers.BarTickManager.DoDailyTickFileUpdate(filepath);
                        log.Info("End EOD Tick file update");
                        break;
                    case ".bfml":
                    case ".sfml":
                    case ".tfml":
                        UpgradeFML(filepath);
                        break;
                    case ".ut":
                        Alvero.Trader.Managers.BarTickManager.DoDailyUnitTrustFileUpdate(filepath);
                        break;
                    case ".uth":
                        Alvero.Trader.Managers.BarTickManager.DoHistoricalUnitTrustFileUpdate(filepath);
                        break;
                    case ".ind":
                        Alvero.Trader.Managers.BarTickManager.DoDailyIndicesFileUpdate(filepath);
                        break;
                    case ".indh":
                        Alvero.Trader.Managers.BarTickManager.DoHistoricalIndicesFileUpdate(filepath);
                        break;
                    case ".ibarh":
                        Alvero.Trader.Managers.BarTickManager.DoHistoricalInternationalFileUpdate(filepath);
                        break;
                    case ".aabar":
                        Alvero.Trader.Managers.BarTickManager.DoHistoricalBarFileUpdate(filepath);
                        break;
                    case ".instr":
                        UpgradeInstruments(filepath);
                        break;
                    case ".file":
                        UpgradeFiles(filepath);
                        break;
                    case ".iacti":
                    case ".sacti":
                    case ".facti":
                        InstrumentManager.DoInstrumentAction(filepath);
                        break;
                    case ".atckh":
                        Alvero.Trader.Managers.BarTickManager.DoHistoricalTickFileUpdate(filepath);
                        break;
                    case ".mtckh":
                        Alvero.Trader.Managers.BarTickManager.DoHistoricalTickFileUpdateMany(filepath);
                        break;

                }

            }
            else
            {
                UpgradeApplicationFile(filename);
            }
        }

        #endregion

        #region Upgrade Check

        /// <summary>
        /// Lists only the files directly in the startup folder, not subfolders. Each entry pairs
        /// the short name with the file's last write time, which is stored in the creation-date
        /// field.
        /// </summary>
        private MTOM_Library.MtomWebService.CheckUpgradeDataFiles[] GetLocalRootFilesInfo()
        {
            string path = System.Windows.Forms.Application.StartupPath;
            string[] files = System.IO.Directory.GetFiles(path);
            int counter = 0;
            MTOM_Library.MtomWebService.CheckUpgradeDataFiles[] retObject = new MTOM_Library.MtomWebService.CheckUpgradeDataFiles[files.Length];
            foreach (string filename in files)
            {
                string[] filelist = filename.Split(char.Parse("\\"));
                string shortfilename = filelist[filelist.Length - 1];
                System.IO.FileInfo info = new System.IO.FileInfo(filename);
                MTOM_Library.MtomWebService.CheckUpgradeDataFiles temp = new MTOM_Library.MtomWebService.CheckUpgradeDataFiles();                
                temp.FileName = shortfilename;
                temp.FileDateCreated = info.LastWriteTime;
                retObject[counter] = temp;
                counter++;
            }

            return retObject;
        }

        /// <summary>
        /// Sends the serial number, the running product version, an OS string and the local file
        /// list, so the server can decide which files are out of date. Exceptions become a null
        /// Result, which the completion handler reports as a failure.
        /// </summary>
        private void workerCheckForUpgrade_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                MTOM_Library.MtomWebService.CheckUpgradeDataFiles[] allfiles = GetLocalRootFilesInfo();
                string os = Utilities.GetOSversion();
                MTOM_Library.MtomWebService.CheckFileUpgradesReturnTable returnUpgradeInfo = fileTransferDownload1.WebService.CheckForUpgradeFiles(serialNumber, System.Windows.Forms.Application.ProductVersion, os, allfiles);
                e.Result = returnUpgradeInfo;

            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
                e.Result = null;
            }
        }

        /// <summary>
        /// On failure only the label changes, so both buttons stay disabled. On success with an
        /// upgrade available, it shows the form, lists each file as a FileUpdate and sets the
        /// expected file count for UpgradeApplicationFile. It then shows the release notes over the
        /// list. Otherwise it closes the form after an alert.
        /// </summary>
        private void workerCheckForUpgrade_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || e.Result == null)
            {
                
                lblStatus.Text = "Could not get upgrade file from server, try again later.";
                log.Error("CheckForUpgrade Error : " + (e.Error != null ? e.Error.ToString() : "no result"));
            }
            else
            {
                lstDownloadFiles.Items.Clear();
                MTOM_Library.MtomWebService.CheckFileUpgradesReturnTable returnUpgradeInfo = e.Result as MTOM_Library.MtomWebService.CheckFileUpgradesReturnTable;
                if (returnUpgradeInfo.UpgradeAvailable)
                {
                    // The form is shown only now, so the window appears only when there is an
                    // upgrade to offer.
                    this.Show();
                    MTOM_Library.MtomWebService.FileUpgrades[] updatefiles = returnUpgradeInfo.FileUpgrades;

                    numberOfFilesToDownload = 0;
                    numberOfFilesDownloadedSoFar = 0;
                    string upgradelist = "File(s) in upgrade:\r\n";
                    foreach (MTOM_Library.MtomWebService.FileUpgrades update in updatefiles)
                    {
                        MTOM_Library.MtomWebService.FileUpdate fileupdate = new MTOM_Library.MtomWebService.FileUpdate();
                        fileupdate.FileName = update.FileName;
                        fileupdate.FileSize = update.FileSize;

                        string[] arr = update.FileName.Split(char.Parse("\\"));
                        string tempapplicationName = arr[arr.Length - 1];
                        // Overwritten on every pass, so after the loop it holds the last listed
                        // file's name.
                        applicationName = tempapplicationName;

                        lstDownloadFiles.Items.Add(fileupdate);
                        numberOfFilesToDownload++;
                        upgradelist += " *" + tempapplicationName + " \r\n";
                    }

                    AlertMessageManager.AddMessageToShow("Updater", "There is a new version available!", AlertIcon.Information, null);
                    // Notes with a blank line get the file list inserted after their first
                    // paragraph, and notes without one get it appended at the end.
                    if (returnUpgradeInfo.ReleaseNotes.Contains("\r\n\r\n"))
                    {
                        string releasenotes = InsertUpgradeFilesListIntoReleaseNotes(returnUpgradeInfo.ReleaseNotes, upgradelist);
                        returnUpgradeInfo.ReleaseNotes = releasenotes;
                    }
                    else
                    {
                        returnUpgradeInfo.ReleaseNotes = returnUpgradeInfo.ReleaseNotes + upgradelist;
                    }

                    lblStatus.Text = "There is a new version available!";
                    // Re-armed for each upgrade check, so the busy alert appears once for this
                    // batch.
                    HasNotShownUpgradingMessage = true;
                    

                    // The memo sits over the list box at the same position and is hidden by
                    // double-clicking it. The copy written to notes.txt in the startup folder is
                    // best effort, and any failure there is swallowed.
                    try
                    {
                        this.memoEdit1.Text = returnUpgradeInfo.ReleaseNotes;
                        this.memoEdit1.Properties.ReadOnly = true;
                        this.memoEdit1.Properties.AllowFocused = false;
                        this.memoEdit1.Visible = true;
                        System.IO.StreamWriter writer = System.IO.File.CreateText(System.Windows.Forms.Application.StartupPath + "\\notes.txt");
                        writer.Write(returnUpgradeInfo.ReleaseNotes);
                        writer.Close();
                    }
                    catch
                    {
                    }
                    
                }
                else
                {
                    AlertMessageManager.AddMessageToShow("Updater", "Your software is up to date!", AlertIcon.Information, null);
                    this.Close();
                }

                // Runs after Close as well, on the up-to-date path.
                btnDownload.Enabled = true;

            }
        }

        /// <summary>
        /// Splits on blank lines, puts the file list after the first paragraph, and ends every
        /// paragraph with a blank line. For example, "A\r\n\r\nB" becomes "A\r\n\r\n" + list +
        /// "\r\n\r\nB\r\n\r\n". Notes without a blank line are returned unchanged.
        /// </summary>
        private string InsertUpgradeFilesListIntoReleaseNotes(string notes, string avalableFiles)
        {
            string releasenotes = notes;
            string[] buildinarrayStringSplit = { "\r\n\r\n" };
            if (notes.Contains("\r\n\r\n"))
            {
                string[] splittedinformation = notes.Split(buildinarrayStringSplit, StringSplitOptions.None);
                releasenotes = "";
                for (int i = 0; i < splittedinformation.Length; i++)
                {
                    if (i == 0)
                    {
                        releasenotes = releasenotes + splittedinformation[i] + "\r\n" + "\r\n" + avalableFiles + "\r\n"+ "\r\n";
                    }
                    else
                    {
                        releasenotes = releasenotes + splittedinformation[i] + "\r\n" + "\r\n";
                    }
                }
            }

            return releasenotes;

        }

        /// <summary>
        /// Renames the program file of that name in the startup folder to a GUID name ending
        /// ".tnt.old", then moves the downloaded copy from LocalPath into its place. It then exits
        /// the application from the UI thread after a message box, so the new file loads on the
        /// next start.
        /// </summary>
        private void UpgradeApplication()
        {
            AlertMessageManager.AddMessageToShow("Updater", "Busy upgrading the application, Please be patient!", AlertIcon.Information, null);
            BeginInvoke((MethodInvoker)delegate
            {
                lblStatus.Text = "Busy upgrading the application, Please be patient!";
            });

            System.IO.File.Move(System.Windows.Forms.Application.StartupPath + "\\" + applicationName, System.Windows.Forms.Application.StartupPath + "\\" + System.Guid.NewGuid().ToString() + ".tnt.old");
            System.IO.File.Move(LocalPath + "\\" + applicationName, System.Windows.Forms.Application.StartupPath + "\\" + applicationName);
            BeginInvoke((MethodInvoker)delegate
            {
                AlertMessageManager.AddMessageToShow("Updater", "Upgrading completed succesfully, the application will now close! Please open it again to load new version of the software.", AlertIcon.Information, null);
                DevExpress.XtraEditors.XtraMessageBox.Show(this, "Upgrading completed succesfully, the application will now close! Please open it again to load new version of the software", "Application Upgraded", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                System.Windows.Forms.Application.Exit();
            });
        }

        /// <summary>
        /// Runs once per upgrade file. Zip files are extracted into UpgradeFilesMulti. When the
        /// processed count reaches the count set by the upgrade check, every file in that folder is
        /// moved into the startup folder, and a same-named file there is first renamed to a
        /// GUID-prefixed ".app.old" name. UpgradeComplete is then set on the UI thread after the
        /// message box closes.
        /// </summary>
        private void UpgradeApplicationFile(string zipfilename)
        {
            if (HasNotShownUpgradingMessage)
            {
                AlertMessageManager.AddMessageToShow("Updater", "Busy upgrading the application, Please be patient!", AlertIcon.Information, null);
                HasNotShownUpgradingMessage = false;
                BeginInvoke((MethodInvoker)delegate
                {
                    lblStatus.Text = "Busy upgrading the application, Please be patient!";
                });
            }
            // Local variable that hides the field of the same name. The field is not changed here.
            string applicationName = "";

            //unzip zip file to UpgradeFilesMulti folder
            string unzipPath = System.Windows.Forms.Application.StartupPath + "\\UpgradeFilesMulti";
            if (!System.IO.Directory.Exists(unzipPath))
            {
                System.IO.Directory.CreateDirectory(unzipPath);
            }

            System.IO.FileInfo info = new System.IO.FileInfo(zipfilename);
            // Built as LocalPath followed directly by the file name.
            string filepath = LocalPath + info.Name;

            // Non-zip files only have their name recorded, and nothing is copied into
            // UpgradeFilesMulti for them here.
            if (info.Extension.ToUpper() == ".ZIP")
            {
                Xceed.Zip.Licenser.LicenseKey = "YOUR-XCEED-ZIP-LICENSE-KEY";
                Xceed.Zip.QuickZip.Unzip(filepath, unzipPath, true, true, false, "*");
            }
            else
            {
                string[] arr = zipfilename.Split(char.Parse("\\"));
                applicationName = arr[arr.Length - 1];

            }

            numberOfFilesDownloadedSoFar++;
            // The swap waits until the last expected file is processed, so partial batches never
            // replace program files. Because RunDownloads processes files one at a time, this
            // count reaches the total exactly once per batch.
            if (numberOfFilesDownloadedSoFar == numberOfFilesToDownload)
            {
                System.Threading.Thread.Sleep(2000);
                string[] files = System.IO.Directory.GetFiles(unzipPath);
                // Only files directly in UpgradeFilesMulti are moved. File.Move will not
                // overwrite, which is why an existing target is renamed away first.
                for (int i = 0; i < files.Length; i++)
                {
                    System.Threading.Thread.Sleep(200);
                    applicationName = System.IO.Path.GetFileName(files[i]);
                    if (applicationName != "")
                    {
                        if(System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\" + applicationName))
                    System.IO.File.Move(System.Windows.Forms.Application.StartupPath + "\\" + applicationName, System.Windows.Forms.Application.StartupPath + "\\" + System.Guid.NewGuid().ToString() + "." + applicationName + ".app.old");
                        System.IO.File.Move(unzipPath + "\\" + applicationName, System.Windows.Forms.Application.StartupPath + "\\" + applicationName);
                    }
                }
                System.Threading.Thread.Sleep(2000);
                BeginInvoke((MethodInvoker)delegate
                {
                    AlertMessageManager.AddMessageToShow("Updater", "Upgrading completed succesfully, the application will now close! Please open it again to load new version of the software.", AlertIcon.Information, null);
                    DevExpress.XtraEditors.XtraMessageBox.Show(this, "Upgrading completed succesfully, the application will now close! Please open it again to load new version of the software", "Application Upgraded", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    AlertMessageManager.CloseMessages();
                    System.Threading.Thread.Sleep(200);
                    UpgradeComplete = true;
                });
                
            }
        }

        /// <summary>
        /// Extracts the archive into FMLUpdateFiles and moves each top-level file into
        /// chart\plugins, deleting any same-named file there first. The date comes from the
        /// archive's base name, which must match yyyy-MM-dd or ParseExact throws. That date is
        /// saved for all three FML update types, whichever one was downloaded. Finally the archive
        /// and the temporary folder are deleted.
        /// </summary>
        private void UpgradeFML(string filename)
        {
            Xceed.Zip.Licenser.LicenseKey = "YOUR-XCEED-ZIP-LICENSE-KEY";
            string path = System.Windows.Forms.Application.StartupPath + "\\FMLUpdateFiles\\"; ;
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            Xceed.Zip.QuickZip.Unzip(filename, path, true, true, false, "*");

            //move files now
            string[] files = System.IO.Directory.GetFiles(path);
            foreach (string file in files)
            {
                System.IO.FileInfo info = new System.IO.FileInfo(file);
                string fullname = System.Windows.Forms.Application.StartupPath + "\\chart\\plugins\\" + info.Name;
                if (System.IO.File.Exists(fullname))
                {
                    System.IO.File.Delete(fullname);
                }
                System.IO.File.Move(file, System.Windows.Forms.Application.StartupPath + "\\chart\\plugins\\" + info.Name);
            }
            System.IO.FileInfo info2 = new System.IO.FileInfo(filename);
            // Removes the extension text from the name, leaving only the date part for ParseExact.
            string filedate = info2.Name.Replace(info2.Extension, "");
            DateTime date = System.DateTime.ParseExact(filedate, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo);
            UpdateTable u = new UpdateTable(date, UpdateTypes.EodBestFindMealL, DataDownloadCommands.NoAction);
            UpdatesManager.Save(u);
            u = new UpdateTable(date, UpdateTypes.EodSectorsFindMealL, DataDownloadCommands.NoAction);
            UpdatesManager.Save(u);
            u = new UpdateTable(date, UpdateTypes.EodTopFiftyFundsFindMealL, DataDownloadCommands.NoAction);
            UpdatesManager.Save(u);

            System.IO.File.Delete(filename);
            System.IO.Directory.Delete(path, true);
        }

        /// <summary>
        /// Closes the instrument manager before overwriting same-named files in the startup folder,
        /// and reopens it after cleanup. Existing files are deleted before each move. The date
        /// parsed from the yyyy-MM-dd base name is saved as the Instruments update, and then the
        /// archive and the temporary folder are removed.
        /// </summary>
        private void UpgradeInstruments(string filename)
        {
            Alvero.Trader.Managers.InstrumentManager.Close();
            Xceed.Zip.Licenser.LicenseKey = "YOUR-XCEED-ZIP-LICENSE-KEY";
            string path = System.Windows.Forms.Application.StartupPath + "\\dBUpdateFiles\\"; ;
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            Xceed.Zip.QuickZip.Unzip(filename, path, true, true, false, "*");

            //move files now
            string[] files = System.IO.Directory.GetFiles(path);
            foreach (string file in files)
            {
                System.IO.FileInfo info = new System.IO.FileInfo(file);
                string fullname = System.Windows.Forms.Application.StartupPath + "\\" + info.Name;
                if (System.IO.File.Exists(fullname))
                {
                    System.IO.File.Delete(fullname);
                }
                System.IO.File.Move(file, System.Windows.Forms.Application.StartupPath + "\\" + info.Name);
            }
            System.IO.FileInfo info2 = new System.IO.FileInfo(filename);
            string filedate = info2.Name.Replace(info2.Extension, "");
            DateTime date = System.DateTime.ParseExact(filedate, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo);
            UpdateTable u = new UpdateTable(date, UpdateTypes.Instruments, DataDownloadCommands.NoAction);
            UpdatesManager.Save(u);

            System.IO.File.Delete(filename);
            System.IO.Directory.Delete(path, true);
            Alvero.Trader.Managers.InstrumentManager.Open();
        }

        /// <summary>
        /// Extracts into dBUpdateFiles and moves each file into the startup folder. An existing
        /// file is first renamed to a GUID ".tnt.old" name rather than deleted, which keeps the old
        /// copy on disk. It records the date from the yyyy-MM-dd base name as the EasyChart update
        /// with ReinstallOnStart, then deletes the archive and the temporary folder.
        /// </summary>
        public void UpgradeFiles(string filename)
        {
            Xceed.Zip.Licenser.LicenseKey = "YOUR-XCEED-ZIP-LICENSE-KEY";
            string path = System.Windows.Forms.Application.StartupPath + "\\dBUpdateFiles\\"; ;
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            Xceed.Zip.QuickZip.Unzip(filename, path, true, true, false, "*");

            //move files now
            string[] files = System.IO.Directory.GetFiles(path);
            foreach (string file in files)
            {
                System.IO.FileInfo info = new System.IO.FileInfo(file);
                string fullname = System.Windows.Forms.Application.StartupPath + "\\" + info.Name;
                if (System.IO.File.Exists(fullname))
                {
                    System.IO.File.Move(fullname, System.Windows.Forms.Application.StartupPath + "\\" + System.Guid.NewGuid().ToString() + ".tnt.old");
                }
                System.IO.File.Move(file, System.Windows.Forms.Application.StartupPath + "\\" + info.Name);
            }
            System.IO.FileInfo info2 = new System.IO.FileInfo(filename);
            string filedate = info2.Name.Replace(info2.Extension, "");
            DateTime date = System.DateTime.ParseExact(filedate, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo);
            UpdateTable u = new UpdateTable(date, UpdateTypes.EasyCharInterface, DataDownloadCommands.ReinstallOnStart);
            UpdatesManager.Save(u);

            System.IO.File.Delete(filename);
            System.IO.Directory.Delete(path, true);
        }

        /// <summary>
        /// Same as the single-argument overload, except that existing files are only moved aside
        /// when deletePrevious is true. With false, the startup folder must not already hold a file
        /// of the same name, because File.Move will not overwrite it.
        /// </summary>
        public void UpgradeFiles(string filename, bool deletePrevious)
        {
            Xceed.Zip.Licenser.LicenseKey = "YOUR-XCEED-ZIP-LICENSE-KEY";
            string path = System.Windows.Forms.Application.StartupPath + "\\dBUpdateFiles\\"; ;
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            Xceed.Zip.QuickZip.Unzip(filename, path, true, true, false, "*");

            //move files now
            string[] files = System.IO.Directory.GetFiles(path);
            foreach (string file in files)
            {
                System.IO.FileInfo info = new System.IO.FileInfo(file);
                string fullname = System.Windows.Forms.Application.StartupPath + "\\" + info.Name;
                if (System.IO.File.Exists(fullname) && deletePrevious)
                {
                    System.IO.File.Move(fullname, System.Windows.Forms.Application.StartupPath + "\\" + System.Guid.NewGuid().ToString() + ".tnt.old");
                }
                System.IO.File.Move(file, System.Windows.Forms.Application.StartupPath + "\\" + info.Name);
            }
            System.IO.FileInfo info2 = new System.IO.FileInfo(filename);
            string filedate = info2.Name.Replace(info2.Extension, "");
            DateTime date = System.DateTime.ParseExact(filedate, "yyyy-MM-dd", System.Globalization.DateTimeFormatInfo.CurrentInfo);
            UpdateTable u = new UpdateTable(date, UpdateTypes.EasyCharInterface, DataDownloadCommands.ReinstallOnStart);
            UpdatesManager.Save(u);

            System.IO.File.Delete(filename);
            System.IO.Directory.Delete(path, true);
        }

        /// <summary>
        /// Fetches the class logger again when the form loads.
        /// </summary>
        private void frmUpdater_Load(object sender, EventArgs e)
        {
            log = NLog.LogManager.GetCurrentClassLogger();
        }
        #endregion

        #endregion

        /// <summary>
        /// Wired to the memo's double-click. It hides the release notes and uncovers the file list
        /// at the same position.
        /// </summary>
        private void memoEdit1_Click(object sender, EventArgs e)
        {
            if (this.memoEdit1.Visible)
            {
                this.memoEdit1.Visible = false;
            }
        }

        
    }
}
