/*
 * Static helpers for a WinForms app that manage saved layout files and move application data in
 * and out of zip archives through the Xceed zip library. Each layout is a main XML file plus
 * companion files named with the main file's base name and an underscore, and rename or delete
 * always handles them together. The active layout is tracked in
 * DefaultAppSettings.LastLoadedLayout2. Each public backup or restore method shows a file dialog
 * and passes the chosen path to a private worker, which closes the affected database managers,
 * zips or extracts, and reopens them. Workers wrap their work in Wait(true) and Wait(false) and
 * report each step through ProgressMessage.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Xceed.FileSystem;
using Xceed.Zip;
using DevExpress.XtraEditors;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;

namespace Alvero.Trader.Framework.Forms
{
    public static class Utilities
    {
        /// <summary>
        /// Shared NLog logger, created once in the static constructor; every catch block in this
        /// class logs only the exception message to it.
        /// </summary>
        private static NLog.Logger log;
        /// <summary>
        /// Holds the cursor saved by Wait(true) until Wait(false) restores it. There is only one
        /// slot, so Wait calls must alternate and never nest: a second Wait(true) would save the
        /// wait cursor itself, and the next Wait(false) would leave the wait cursor showing.
        /// </summary>
        private static Cursor currentCursor;

        static Utilities()
        {
            log = NLog.LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Returns the OS version string, or an empty string when OSVersion is null or reading it
        /// throws; it never throws to the caller.
        /// </summary>
        public static string GetOSversion()
        {
            string osVersion = string.Empty;
            try
            {
                OperatingSystem os = System.Environment.OSVersion;
                if (os != null)
                    osVersion = os.VersionString;
            }
            catch { }

            return osVersion;
        }

        /// <summary>
        /// Resolves the active layout to a file path. The setting may hold a full path or a bare
        /// name: with 'Swing' and no file of that name in the working directory, the second branch
        /// returns LayoutPath\Swing.xml. Returns an empty string when neither file exists.
        /// </summary>
        public static string LayoutFile()
        {
            if (File.Exists(DefaultAppSettings.LastLoadedLayout2))
            {
                return DefaultAppSettings.LastLoadedLayout2;
            }
            else if (File.Exists(PathSettings.LayoutPath + "\\" + DefaultAppSettings.LastLoadedLayout2 + ".xml"))
            {
                return PathSettings.LayoutPath + "\\" + DefaultAppSettings.LastLoadedLayout2 + ".xml";
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Does the same lookup as LayoutFile but returns the file name with its last extension
        /// removed, so C:\L\Swing.xml gives 'Swing'. When no file is found it returns the setting
        /// unchanged, so the result may still be a path or a name with an extension.
        /// </summary>
        public static string LayoutName()
        {
            FileInfo fInfo;

            if (File.Exists(DefaultAppSettings.LastLoadedLayout2))
            {
                fInfo = new FileInfo(DefaultAppSettings.LastLoadedLayout2);
                return fInfo.Name.Remove(fInfo.Name.LastIndexOf('.'));
            }
            else if (File.Exists(PathSettings.LayoutPath + "\\" + DefaultAppSettings.LastLoadedLayout2 + ".xml"))
            {
                fInfo = new FileInfo(PathSettings.LayoutPath + "\\" + DefaultAppSettings.LastLoadedLayout2 + ".xml");
                return fInfo.Name.Remove(fInfo.Name.LastIndexOf('.'));
            }

            return DefaultAppSettings.LastLoadedLayout2;
        }

        /// <summary>
        /// Lets the user pick a layout file and, after confirmation, deletes it together with its
        /// companions. The out message is set on every path, including the catch, so callers can
        /// always show it. The active layout is protected by comparing the chosen base name with
        /// LayoutName().
        /// </summary>
        public static void DeleteLayout(out string message)
        {
            try
            {
                message = "";
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = PathSettings.LayoutPath;
                dialog.DefaultExt = "xml";
                dialog.Filter = "XML files (*.xml)|*.xml|All files|*.*";
                dialog.AddExtension = true;
                dialog.Multiselect = false;
                dialog.Title = "Select Layout to Delete";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // SafeFileName has no folder part. If the chosen file has no dot, LastIndexOf
                    // returns -1, Remove throws, and the catch sets the error message.
                    string layoutname = dialog.SafeFileName.Remove(dialog.SafeFileName.LastIndexOf('.'));
                    if (layoutname != Utilities.LayoutName())
                    {
                        if (XtraMessageBox.Show("Delete the layout named '" + layoutname + "' ?", "Confirm Layout Delete!", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            // Passes the full path rather than the bare name, because companions
                            // are looked up in the chosen file's own folder.
                            DeleteCurrentLayout(dialog.FileName);
                            message = "Layout '" + layoutname + "' deleted!";
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show("Cannot Delete the current Active layout!", "Delete Layout Cancelled", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        message = "Cannot Delete the current Active layout!";
                    }
                }
                else
                {
                    message = "Delete Cancelled";
                }
                dialog.Dispose();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                message = "An Error occurred deleting layout";
            }
        }

        /// <summary>
        /// Deletes a layout file and every file in its folder named with the base name, an
        /// underscore and anything after it; Swing.xml takes Swing_chart1.xml and Swing_grid.xml
        /// with it. The companion list is read before the try, so a missing folder or a name
        /// without a dot throws to the caller. Errors while deleting are only logged, and files
        /// already deleted stay deleted.
        /// </summary>
        public static void DeleteCurrentLayout(string layoutname)
        {
            FileInfo fInfo = new FileInfo(layoutname);
            string baseFilename = fInfo.Name.Remove(fInfo.Name.LastIndexOf('.'));

            string[] filesToDelete = Directory.GetFiles(fInfo.DirectoryName, baseFilename + "_*.*");

            try
            {
                File.Delete(layoutname);
                foreach (string fileToDelete in filesToDelete)
                {
                    File.Delete(fileToDelete);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Uses two dialogs: the first picks the existing layout and the second chooses its new
        /// name and folder. Both dialogs are disposed in finally on every path, and the out message
        /// is set on each branch, including the catch.
        /// </summary>
        public static void RenameLayoutDialogue(out string message)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            SaveFileDialog saveDialog = new SaveFileDialog();
            try
            {
                message = "";
                dialog.InitialDirectory = PathSettings.LayoutPath;
                dialog.DefaultExt = "xml";
                dialog.Filter = "XML files (*.xml)|*.xml|All files|*.*";
                dialog.AddExtension = true;
                dialog.Multiselect = false;
                dialog.Title = "Select Layout to Rename";

                saveDialog.InitialDirectory = PathSettings.LayoutPath;
                saveDialog.Filter = "XML files (*.xml)|*.xml";
                saveDialog.DefaultExt = "xml";
                saveDialog.AddExtension = true;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    bool changeLayoutName = false;
                    string layoutname = dialog.SafeFileName.Remove(dialog.SafeFileName.LastIndexOf('.'));

                    saveDialog.Title = "Save Layout '" + layoutname + "' as:";

                    // Checked before the save dialog so that, if the active layout is the one
                    // being renamed, the setting can be pointed at the new file afterwards.
                    if (LayoutName() == layoutname) changeLayoutName = true;
                    if (saveDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Companions are matched by base name plus '_', so a layout named
                        // 'Swing_2' would later be treated as a companion of 'Swing' by
                        // DeleteCurrentLayout and RenameLayout. The test runs on the full path, so
                        // an underscore in any folder name also rejects the rename.
                        if (!saveDialog.FileName.Contains("_"))
                        {
                            FileInfo fInfo = new FileInfo(saveDialog.FileName);
                            string newlayoutname = fInfo.Name.Remove(fInfo.Name.LastIndexOf('.'));

                            RenameLayout(dialog.FileName, saveDialog.FileName);

                            message = "Layout '" + layoutname + "' renamed to '" + newlayoutname + "' !";

                            // Stores the full new path, which LayoutFile and LayoutName then
                            // resolve through their first branch.
                            if (changeLayoutName) DefaultAppSettings.LastLoadedLayout2 = saveDialog.FileName;
                        }
                        else
                        {
                            XtraMessageBox.Show("Custom Layout name may not contain an underscore \"_\" ", "Error Renaming Layout", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            message = "Rename Cancelled, Custom Layout name may not contain an underscore \"_\" !";
                        }
                    }
                    else
                    {
                        message = "Rename Cancelled";
                    }
                }
                else
                {
                    message = "Rename Cancelled";
                }
            }
            catch (Exception ex)
            {
                message = "An Error occurred renaming layout";
                log.Error(ex.Message);
            }
            finally
            {
                if (dialog != null)
                    dialog.Dispose();
                if (saveDialog != null)
                    saveDialog.Dispose();
            }
        }

        /// <summary>
        /// Moves the main file first, then each companion, keeping each companion's suffix.
        /// Renaming C:\L\Swing.xml to C:\L\Day.xml moves C:\L\Swing_chart.xml to
        /// C:\L\Day_chart.xml, because the suffix is the text after 'Swing', here '_chart.xml'. The
        /// companion list is gathered before anything moves. Errors inside the try are only logged,
        /// and moves already made stay in place.
        /// </summary>
        public static void RenameLayout(string oldName, string newName)
        {
            string oldlayoutname = oldName.Remove(oldName.LastIndexOf('.'));

            FileInfo fInfo = new FileInfo(oldName);
            FileInfo fInfoNew = new FileInfo(newName);
            string oldBaseFilename = fInfo.Name.Remove(fInfo.Name.LastIndexOf('.'));

            string[] filesToMove = Directory.GetFiles(fInfo.DirectoryName, oldBaseFilename + "_*.*");

            try
            {
                FileInfo fInfoA = new FileInfo(newName);
                // Full target path without its extension, so companions end up in the new file's
                // folder even when that differs from the old one.
                string newBaseFilename = fInfoA.FullName.Remove(fInfoA.FullName.LastIndexOf('.'));

                File.Move(oldName, newName);
                foreach (string fileToMove in filesToMove)
                {
                    string ext = fileToMove.Substring(fileToMove.IndexOf(oldBaseFilename) + oldBaseFilename.Length);
                    File.Move(fileToMove, newBaseFilename + ext);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Asks for a .data archive and, after confirmation, replaces the bar, tick and financial
        /// data with its contents. UnzipData gets false so the chosen file is kept. Errors raised
        /// here are logged and not rethrown.
        /// </summary>
        public static void ImportCompressedDataFile()
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();

                dialog.Filter = "Compressed files (*.data)|*.data";
                dialog.DefaultExt = "data";
                dialog.Multiselect = false;
                dialog.InitialDirectory = Application.StartupPath;

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (XtraMessageBox.Show("Replace Current Data with Selected Data file content?", "Update Data from file", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        UnzipData(dialog.FileName, false);
                        AlertMessageManager.AddMessageToShow("Data Update", "Databases have been updated!", AlertIcon.Information, null);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Replaces the market data under the startup folder's Data directory with the archive's
        /// contents. Databases are closed before their folders are deleted and reopened only after
        /// extraction. DailyBars, financial, Ticks and update.db4 are removed first, so no old
        /// files remain beside the extracted ones. The wait cursor is restored in finally whether
        /// or not a step fails.
        /// </summary>
        public static void UnzipData(string filename, bool deletefile)
        {
            try
            {
                Wait(true);
                Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";
                string newpath = System.Windows.Forms.Application.StartupPath;

                ProgressMessage("Closing Databases");
                BarTickManager.CloseDatabases();

                if (Directory.Exists(newpath + "\\Data"))
                {
                    ProgressMessage("Deleting old Data files");
                    DeleteDirectory(newpath + "\\Data\\DailyBars");
                    DeleteDirectory(newpath + "\\Data\\financial");
                    DeleteDirectory(newpath + "\\Data\\Ticks");
                    if (File.Exists(newpath + "\\Data\\update.db4"))
                    {
                        // The update database is closed only when its file exists, right before
                        // the delete, so the file is not in use while it is removed.
                        UpdatesManager.CloseDatabase();
                        File.Delete(newpath + "\\Data\\update.db4");
                    }
                }
                // A separate check rather than an else, so Data exists afterwards whether or not
                // it existed before.
                if (!Directory.Exists(newpath + "\\Data"))
                {
                    Directory.CreateDirectory(newpath + "\\Data");
                }

                ProgressMessage("Uncompressing Data files");
                QuickZip.Unzip(filename, newpath, true, true, true, new string[] { "*" });
                // The caller decides whether the source archive is removed;
                // ImportCompressedDataFile passes false.
                if (deletefile) File.Delete(filename);

                ProgressMessage("Opening Databases");
                BarTickManager.OpenDatabases();
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
            finally
            {
                Wait(false);
            }
        }

        /// <summary>
        /// Deletes a folder and everything in it; a missing folder is skipped instead of raising an
        /// exception.
        /// </summary>
        private static void DeleteDirectory(string path)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }

        /// <summary>
        /// Asks where to save a .sfzip backup of the two settings files. The success alert appears
        /// only if the worker returns without throwing, because neither method catches.
        /// </summary>
        public static void BackupSettingFiles()
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "Settings Backup files (*.sfzip)|*.sfzip";
            saveDialog.DefaultExt = "sfzip";
            saveDialog.InitialDirectory = Application.StartupPath;
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                BackupSettingFiles(saveDialog.FileName);
                AlertMessageManager.AddMessageToShow("Setting Files Backup", "Setting files have been backed up successfully!", AlertIcon.Information, null);
            }
        }

        /// <summary>
        /// Archives the two settings files in Data while the update database is closed. There is no
        /// exception handling here, so errors go to the caller.
        /// </summary>
        private static void BackupSettingFiles(string filename)
        {
            ProgressMessage("Backup started");
            string[] skipDirs = new string[] { Application.StartupPath + "\\Data\\settings.alvero",
                                               Application.StartupPath + "\\Data\\AppSettings.alvero"};

            Wait(true);

            ProgressMessage("Closing Databases");
            UpdatesManager.CloseDatabase();

            Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";

            DiskFile diskfile = new DiskFile(filename);
            // Any existing archive at the chosen path is deleted first, so the backup starts from
            // an empty file.
            if (diskfile.Exists) diskfile.Delete();
            ZipArchive zipArchive = new ZipArchive(diskfile);
            ProgressMessage("Backup in progress");
            // The two settings file paths in skipDirs are the items passed to QuickZip.Zip.
            QuickZip.Zip(filename, true, false, false, skipDirs);

            ProgressMessage("Opening Databases");
            UpdatesManager.OpenDatabase();                        

            Wait(false);
            ProgressMessage("Backup completed");
        }

        /// <summary>
        /// Mirrors BackupSettingFiles: the user picks a .sfzip to restore from, and the alert
        /// appears only after the worker returns.
        /// </summary>
        public static void RestoreSettingFiles()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Settings Backup files (*.sfzip)|*.sfzip";
            dialog.DefaultExt = "sfzip";
            dialog.InitialDirectory = Application.StartupPath;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                RestoreSettingFiles(dialog.FileName);
                AlertMessageManager.AddMessageToShow("Setting Files Restore", "Setting Files have been restored successfully!", AlertIcon.Information, null);
            }
        }

        /// <summary>
        /// Extracts only the two named settings files into the Data folder, with the update
        /// database closed during extraction.
        /// </summary>
        private static void RestoreSettingFiles(string filename)
        {
            ProgressMessage("Restore Started");
            Wait(true);

            ProgressMessage("Closing Databases");
            UpdatesManager.CloseDatabase();

            Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";

            string newpath = Application.StartupPath + "\\Data\\";
            string[] onlyDirs = new string[] { "settings.alvero",                                               
                                               "AppSettings.alvero" 
                                             };

            ProgressMessage("Restore in Progress");
            QuickZip.Unzip(filename, newpath, true, true, false, onlyDirs);

            ProgressMessage("Opening Databases");
            UpdatesManager.OpenDatabase();

            Wait(false);
            ProgressMessage("Restore Completed");
        }

        /// <summary>
        /// Asks where to save a .pdzip holding the custom, chart and layouts folders and the
        /// personal databases.
        /// </summary>
        public static void BackupPersonalData()
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "Personal Data files (*.pdzip)|*.pdzip";
            saveDialog.DefaultExt = "pdzip";
            saveDialog.InitialDirectory = Application.StartupPath;
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                BackupPersonalData(saveDialog.FileName);
                AlertMessageManager.AddMessageToShow("Personal Data Backup", "Personal Databases have been backed up!", AlertIcon.Information, null);
            }
        }

        /// <summary>
        /// Creates whichever of the four personal folders are missing, so backup and restore can
        /// always copy from or into each of them.
        /// </summary>
        private static void CheckPersonalDirs()
        {
            if (!Directory.Exists(Application.StartupPath + "\\custom\\"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\custom\\");
            }

            if (!Directory.Exists(Application.StartupPath + "\\chart\\"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\chart\\");
            }

            if (!Directory.Exists(Application.StartupPath + "\\layouts\\"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\layouts\\");
            }

            if (!Directory.Exists(Application.StartupPath + "\\data\\Personal\\"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\data\\Personal\\");
            }
        }

        /// <summary>
        /// Each folder is copied into the archive under its own name, so data\Personal is stored as
        /// "Personal\", not "data\Personal\".
        /// </summary>
        private static void BackupPersonalData(string filename)
        {
            ProgressMessage("Backup Started");
            CheckPersonalDirs();

            string[] onlyDirs = new string[] { "\\custom\\" ,
                                               "\\chart\\" ,
                                               "\\layouts\\" ,
                                               "\\data\\Personal\\" 
                                             };
                                             
            Wait(true);

            ProgressMessage("Closing Databases");
            // The watch list, portfolio and alert managers are closed so their files are not in
            // use while they are copied, and they are reopened afterwards.
            WatchListsManager.Close();
            PortfoliosManager.Close();
            AlertsManager.Close();

            Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";

            DiskFile diskfile = new DiskFile(filename);
            if (diskfile.Exists) diskfile.Delete();
            ZipArchive zipArchive = new ZipArchive(diskfile);

            // Adds the four folders to the same archive one after another.
            foreach (string onlyDir in onlyDirs)
            {
                DiskFolder diskFolder = new DiskFolder(Application.StartupPath + onlyDir);
                ProgressMessage("Backup in Progress, Backing up directory: " + onlyDir);
                diskFolder.CopyTo(zipArchive, true);
            }

            string[] removeExt = new string[] { "\\chart\\images\\Thumbs.db" };
            // Removes the Thumbs.db entry under chart\images from the finished archive.
            QuickZip.Remove(filename, removeExt);

            ProgressMessage("Opening Databases");
            AlertsManager.Open();
            WatchListsManager.Open();
            PortfoliosManager.Open();

            Wait(false);
            ProgressMessage("Backup complete");
        }

        /// <summary>
        /// Lets the user pick a .pdzip and restores the personal folders and databases from it.
        /// </summary>
        public static void RestorePersonalData()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Personal Data files (*.pdzip)|*.pdzip";
            dialog.DefaultExt = "pdzip";
            dialog.InitialDirectory = Application.StartupPath;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                RestorePersonalData(dialog.FileName);
                AlertMessageManager.AddMessageToShow("Personal Data Restore", "Personal Data have been restored successfully!", AlertIcon.Information, null);
            }
        }

        /// <summary>
        /// Restores custom, chart and layouts into the startup folder one at a time, then Personal
        /// into data. The three personal-data managers stay closed the whole time.
        /// </summary>
        private static void RestorePersonalData(string filename)
        {
            ProgressMessage("Restore Started");
            ProgressMessage("Closing Databases");
            Wait(true);
            AlertsManager.Close();
            WatchListsManager.Close();
            PortfoliosManager.Close();
            Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";

            string newpath = Application.StartupPath;

            // Ensures every target folder exists before anything is extracted into it.
            CheckPersonalDirs();

            string[] onlyDirs = new string[] { "\\custom\\",
                                               "\\chart\\",
                                               "\\layouts\\"
                                             };

            foreach (string onlyDir in onlyDirs)
            {
                ProgressMessage("Restore in Progress, Restoring directory: " + onlyDir);
                QuickZip.Unzip(filename, newpath, true, true, true, onlyDir);
            }            

            newpath = Application.StartupPath + "\\data\\";
            onlyDirs = new string[] { "\\Personal\\" };
            ProgressMessage("Restore in Progress, Restoring directory: " + onlyDirs[0]);
            // Personal was stored at the archive root, so it is extracted into data to land back
            // in data\Personal.
            QuickZip.Unzip(filename, newpath, true, true, true, onlyDirs);

            ProgressMessage("Opening Databases");
            AlertsManager.Open();
            WatchListsManager.Open();
            PortfoliosManager.Open();

            Wait(false);
            ProgressMessage("Restore Completed");
        }

        /// <summary>
        /// Asks where to save a .adzip of the market, financial and personal databases.
        /// </summary>
        public static void BackupDataFiles()
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = "Application Data files (*.adzip)|*.adzip";
            saveDialog.DefaultExt = "adzip";
            saveDialog.InitialDirectory = Application.StartupPath;
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                BackupDataFiles(saveDialog.FileName);
                AlertMessageManager.AddMessageToShow("Application Data Backup", "Application Databases have been backed up!", AlertIcon.Information, null);
            }
        }

        /// <summary>
        /// Closes every database manager, then archives Instruments.db4 from the startup folder,
        /// update.db4 from Data, and the DailyBars, Financial, Personal and Ticks folders under
        /// Data, and finally reopens the managers. RestoreDataFiles extracts the same items back to
        /// these locations.
        /// </summary>
        private static void BackupDataFiles(string filename)
        {
            ProgressMessage("Backup started");

            string[] onlyDirs = new string[] { "\\DailyBars\\", "\\Financial\\", "\\Personal\\", "\\Ticks\\" };

            Wait(true);

            ProgressMessage("Closing Databases");
            BarTickManager.CloseDatabases();
            WatchListsManager.Close();
            PortfoliosManager.Close();
            AlertsManager.Close();
            UpdatesManager.CloseDatabase();
            InstrumentManager.Close();
            FinancialsManager.Close();

            Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";

            DiskFile diskfile = new DiskFile(filename);
            if (diskfile.Exists) diskfile.Delete();
            ZipArchive zipArchive = new ZipArchive(diskfile);

            ProgressMessage("Backup in progress, Backing up - Instruments");
            DiskFile sourceFile = new DiskFile(Application.StartupPath + "\\Instruments.db4");
            sourceFile.CopyTo(zipArchive, true);

            ProgressMessage("Backup in progress, Backing up - Update.db4");
            // Reuses sourceFile for the second single file.
            sourceFile = new DiskFile(Application.StartupPath + "\\Data\\update.db4");
            sourceFile.CopyTo(zipArchive, true);

            foreach (string onlyDir in onlyDirs)
            {
                DiskFolder sourceFolder = new DiskFolder(Application.StartupPath + "\\Data" + onlyDir);
                ProgressMessage("Backup in progress, Backing up directory: " + onlyDir);
                sourceFolder.CopyTo(zipArchive, true);
            }

            ProgressMessage("Opening Databases");
            AlertsManager.Open();
            WatchListsManager.Open();
            PortfoliosManager.Open();
            InstrumentManager.Open();
            UpdatesManager.OpenDatabase();
            BarTickManager.OpenDatabases();
            FinancialsManager.Open();

            Wait(false);
            ProgressMessage("Backup complete");
        }

        /// <summary>
        /// Lets the user pick a .adzip and restores all application data from it.
        /// </summary>
        public static void RestoreDataFiles()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Application Data files (*.adzip)|*.adzip";
            dialog.DefaultExt = "adzip";
            dialog.InitialDirectory = Application.StartupPath;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                RestoreDataFiles(dialog.FileName);
                AlertMessageManager.AddMessageToShow("Application Data Restore", "Application Data files have been restored successfully!", AlertIcon.Information, null);
            }
        }

        /// <summary>
        /// Reverses BackupDataFiles: the four folders and update.db4 go back under Data, and
        /// Instruments.db4 goes back into the startup folder. Every manager stays closed until all
        /// items have been extracted.
        /// </summary>
        private static void RestoreDataFiles(string filename)
        {
            ProgressMessage("Restore Started");
            ProgressMessage("Closing Databases");
            BarTickManager.CloseDatabases();
            WatchListsManager.Close();
            PortfoliosManager.Close();
            AlertsManager.Close();
            UpdatesManager.CloseDatabase();
            InstrumentManager.Close();
            FinancialsManager.Close();
            Wait(true);
            Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";

            string newpath = Application.StartupPath + "\\Data";

            string[] onlyDirs = new string[] { "\\DailyBars\\", "\\Financial\\", "\\Personal\\", "\\Ticks\\" };

            foreach (string onlyDir in onlyDirs)
            {
                ProgressMessage("Restore in progress, Restoring directory: " + onlyDir);
                QuickZip.Unzip(filename, newpath, true, true, true, onlyDir);
            }

            onlyDirs = new string[] { "update.db4" };
            ProgressMessage("Restoring - update.db4");
            QuickZip.Unzip(filename, newpath, true, true, false, onlyDirs);

            // Instruments.db4 lives in the startup folder rather than Data, so the target changes
            // for this last item.
            newpath = Application.StartupPath;
            onlyDirs = new string[] { "Instruments.db4" };
            ProgressMessage("Restoring - Instruments");
            QuickZip.Unzip(filename, newpath, true, true, false, onlyDirs);

            ProgressMessage("Opening Databases");
            AlertsManager.Open();
            WatchListsManager.Open();
            PortfoliosManager.Open();
            InstrumentManager.Open();
            UpdatesManager.OpenDatabase();
            BarTickManager.OpenDatabases();
            FinancialsManager.Open();

            Wait(false);
            ProgressMessage("Restore Completed");

        }

        /// <summary>
        /// Zips a single log file into zipfilename, replacing any existing archive. Returns true on
        /// success; on any exception it logs the message and returns false instead of throwing.
        /// </summary>
        public static bool ZipLogFiles(string filename, string zipfilename)
        {
            try
            {
                ProgressMessage("Compressing log file");
                string[] onlyDirs = new string[] { filename };

                Wait(true);
                Licenser.LicenseKey = "XCEED-ZIP-LICENSE-KEY";

                DiskFile diskfile = new DiskFile(zipfilename);
                if (diskfile.Exists) diskfile.Delete();
                ZipArchive zipArchive = new ZipArchive(diskfile);

                QuickZip.Zip(zipfilename, true, false, false, onlyDirs);

                Wait(false);
                ProgressMessage("Compressing of log file completed");

                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Logs the step at Info level and calls Application.DoEvents, so pending window messages
        /// are handled while long work runs on the UI thread.
        /// </summary>
        private static void ProgressMessage(string message)
        {
            log.Info(message);
            Application.DoEvents();
        }

        /// <summary>
        /// True saves the current cursor and shows the wait cursor; false puts the saved cursor
        /// back.
        /// </summary>
        public static void Wait(bool isWait)
        {
            if (isWait)
            {
                currentCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }
            else Cursor.Current = currentCursor;
        }
    }
}
