using System;
using System.IO;
using System.Windows.Forms;

namespace Alvero.Trader.Shared
{
    public static class PathSettings
    {
        /// <summary>
        /// Every path is fixed once from the startup folder when the class is first used.
        /// </summary>
        private static string layoutPath = Application.StartupPath + @"\layouts\";
        private static string defaultLayoutFile = Application.StartupPath + @"\layouts\default.xml";
        private static string userControlsPath = Application.StartupPath;
        private static string scansPath = Application.StartupPath + @"\custom\scans\";
        private static string notesPath = Application.StartupPath + @"\custom\notes\";
        private static string chartPlugins = Application.StartupPath + @"\chart\plugins\";
        private static string chartImages = Application.StartupPath + @"\chart\images\";
        private static string chartIcons = Application.StartupPath + @"\chart\icon\";
        private static string chartLayoutPath = Application.StartupPath + @"\chart\layout\";
        private static string chartSkinPath = Application.StartupPath + @"\chart\skin\";
        /// <summary>
        /// OrdersPath and AppPath are plain fields. Unlike the properties below, they are not
        /// created on disk and not lowercased.
        /// </summary>
        public static string OrdersPath = Application.StartupPath + @"\Data\Orders\";
        /// <summary>
        /// Ends with a separator, so file names can be appended directly.
        /// </summary>
        public static string AppPath = Application.StartupPath + @"\";
        /// <summary>
        /// The settings folder and OrdersPath point into the same folder, because Windows folder
        /// names ignore case.
        /// </summary>
        private static string settingsPath = Application.StartupPath + @"\data\";
        private static string updatePath = Application.StartupPath + @"\data\update\";
        /// <summary>
        /// Stays empty until a caller sets it.
        /// </summary>
        private static string controlHostID = string.Empty;

        /// <summary>
        /// Application layouts Path.
        /// </summary>
        public static string LayoutPath
        {
            // Each read checks the folder and creates it if missing, so callers never need to
            // create it themselves.
            get
            {
                // Make sure path are there...
                if (!Directory.Exists(layoutPath))
                    Directory.CreateDirectory(layoutPath);
                // The path is lowercased. This is harmless for Windows lookups, but string
                // comparisons against paths that were not lowercased will not match.
                return layoutPath.ToLower();
            }
        }
        /// <summary>
        /// Default layout file.
        /// </summary>
        public static string DefaultLayoutFile
        {
            get
            {
                // Make sure path are there...
                if (!Directory.Exists(layoutPath))
                    Directory.CreateDirectory(layoutPath);
                // Only the layouts folder is created; the default.xml file itself may still not
                // exist.
                return defaultLayoutFile.ToLower();
            }
        }
        /// <summary>
        /// Contains our user controls, EquityTabControl etc...
        /// </summary>
        public static string UserControlsPath
        {
            // This is the startup folder itself, with no subfolder.
            get
            {
                // Make sure path are there...
                if (!Directory.Exists(userControlsPath))
                    Directory.CreateDirectory(userControlsPath);
                return userControlsPath.ToLower();
            }
        }
        /// <summary>
        /// Market scans should be stored in this path.
        /// </summary>
        public static string ScansPath
        {
            get
            {
                // Make sure path are there...
                if (!Directory.Exists(scansPath))
                    Directory.CreateDirectory(scansPath);
                return scansPath.ToLower();
            }
        }
        /// <summary>
        /// Notes path.
        /// </summary>
        public static string NotesPath
        {
            get
            {
                // Make sure path are there...
                if (!Directory.Exists(notesPath))
                    Directory.CreateDirectory(notesPath);
                return notesPath.ToLower();
            }
        }
        /// <summary>
        /// Chart plugins path.
        /// </summary>
        public static string ChartPlugins
        {
            get
            {
                // Make sure path are there...
                if (!Directory.Exists(chartPlugins))
                    Directory.CreateDirectory(chartPlugins);
                return chartPlugins.ToLower();
            }
        }
        /// <summary>
        /// Chart images path.
        /// </summary>
        public static string ChartImages
        {
            get
            {
                // Make sure path are there...
                if (!Directory.Exists(chartImages))
                    Directory.CreateDirectory(chartImages);
                return chartImages.ToLower();
            }
        }
        /// <summary>
        /// Chart icon path.
        /// </summary>
        public static string ChartIcons
        {
            get
            {
                // Make sure path are there...
                if (!Directory.Exists(chartIcons))
                    Directory.CreateDirectory(chartIcons);
                return chartIcons.ToLower();
            }
        }
        /// <summary>
        /// Chart layout path.
        /// </summary>
        public static string ChartLayoutPath
        {
            get
            {
                // Make sure path are there...
                if (!Directory.Exists(chartLayoutPath))
                    Directory.CreateDirectory(chartLayoutPath);
                return chartLayoutPath.ToLower();
            }
        }
        /// <summary>
        /// Chart skin path.
        /// </summary>
        public static string ChartSkinPath
        {
            get
            {
                // Creates the folder on first read, like the other path properties.
                if (!Directory.Exists(chartSkinPath))
                    Directory.CreateDirectory(chartSkinPath);
                return chartSkinPath.ToLower();
            }
        }
        /// <summary>
        /// Settings Path.
        /// </summary>
        public static string SettingsPath
        {
            get
            {
                if (!Directory.Exists(settingsPath))
                    Directory.CreateDirectory(settingsPath);
                return settingsPath.ToLower();
            }
        }
        /// <summary>
        /// Update Path.
        /// </summary>
        public static string UpdatePath
        {
            get
            {
                if (!Directory.Exists(updatePath))
                    Directory.CreateDirectory(updatePath);
                return updatePath;
            }
        }

        /// <summary>
        /// Theses is the controlid of the controlhost we are searching for when two controlhosts with the samde id exist.
        /// This could happen when switching between layouts while the detail is open.
        /// </summary>
        public static string ControlHostID
        {
            get
            {
                return controlHostID;
            }
            set
            {
                controlHostID = value;
            }
        }
    }
}
