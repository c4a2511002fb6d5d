/*
 * Keeps the application's user settings in static fields with built-in defaults, each exposed by a
 * get/set property, and moves all of them to and from a SerializationWriter or
 * SerializationReader. The stream carries no field names or count. Write emits the fields in one
 * fixed sequence: booleans as they are, ints and enum values through the optimized int encoding,
 * and strings through the direct string encoding. Read takes them back purely by position. Until
 * Read runs, the initializers below are the values in effect, and WavPlayer reads the sound fields
 * through the properties each time it sets up or plays an alert.
 */
using System;
using Alvero.Serialization.Fast;

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// Application settings, kept in data\AppSettings.alvero. Write and Read must keep the same
    /// field order and encodings; new fields go at the end of both.
    /// </summary>
    [Serializable]
    public static class DefaultAppSettings
    {
        // Remember to also edit DefaultAppSettingsWrapper when adding new settings.
        private static bool playWav = true;
        /// <summary>
        /// When false, WavPlayer.Alert returns at once and nothing is played.
        /// </summary>
        public static bool PlayWav
        {
            get { return playWav; }
            set { playWav = value; }
        }

        /// <summary>
        /// An AlertSounds value.
        /// </summary>
        private static int wavFile = 0;
        /// <summary>
        /// WavPlayer.SetSound casts this to AlertSounds, and any value other than 1 to 4, such as 0
        /// or 9, gives the Asterisk sound.
        /// </summary>
        public static int WavFile
        {
            get { return wavFile; }
            set { wavFile = value; }
        }

        /// <summary>
        /// A .wav file played instead of WavFile when set.
        /// </summary>
        private static string customWav = string.Empty;
        /// <summary>
        /// WavPlayer.SetSound uses this path only when it is non-empty and the file exists;
        /// otherwise the WavFile sound plays.
        /// </summary>
        public static string CustomWav
        {
            get { return customWav; }
            set { customWav = value; }
        }

        private static int wavLoop = 1;
        /// <summary>
        /// Number of times an alert repeats. WavPlayer.Alert clamps it with Math.Max(1, ...), so 0
        /// or -3 still plays once and 3 plays three times.
        /// </summary>
        public static int WavLoop
        {
            get { return wavLoop; }
            set { wavLoop = value; }
        }

        private static bool connectAtStartup = false;
        public static bool ConnectAtStartup
        {
            get { return connectAtStartup; }
            set { connectAtStartup = value; }
        }

        /// <summary>
        /// The grid colour scheme, see GridAppearances.
        /// </summary>
        private static string gridLook = string.Empty;
        public static string GridLook
        {
            get { return gridLook; }
            set { gridLook = value; }
        }

        private static bool saveLayout = false;
        public static bool SaveLayout
        {
            get { return saveLayout; }
            set { saveLayout = value; }
        }

        private static bool saveLayoutOnLoad = false;
        public static bool SaveLayoutOnLoad
        {
            get { return saveLayoutOnLoad; }
            set { saveLayoutOnLoad = value; }
        }

        private static bool confirmSave = true;
        public static bool ConfirmSave
        {
            get { return confirmSave; }
            set { confirmSave = value; }
        }

        private static bool confirmSaveOnLoad = true;
        public static bool ConfirmSaveOnLoad
        {
            get { return confirmSaveOnLoad; }
            set { confirmSaveOnLoad = value; }
        }

        /// <summary>
        /// The layout to start with: a name in the layouts folder or a full path.
        /// </summary>
        private static string lastLoadedLayout2 = "default";
        public static string LastLoadedLayout2
        {
            get { return lastLoadedLayout2; }
            set { lastLoadedLayout2 = value; }
        }

        private static int newsDays = 7;
        public static int NewsDays
        {
            get { return newsDays; }
            set { newsDays = value; }
        }

        /// <summary>
        /// Stored as its int value by Write and cast back by Read.
        /// </summary>
        private static ControlHostStyle defaultPage = ControlHostStyle.TABBED_SINGLE_PAGE;
        public static ControlHostStyle DefaultPage
        {
            get { return defaultPage; }
            set { defaultPage = value; }
        }

        private static bool proversFirstSetup = true;
        public static bool ProversFirstSetup
        {
            get { return proversFirstSetup; }
            set { proversFirstSetup = value; }
        }

        private static bool sortTabs = false;
        public static bool SortTabs
        {
            get { return sortTabs; }
            set { sortTabs = value; }
        }

        private static SearchType quickSearch = SearchType.Symbol;
        public static SearchType QuickSearch
        {
            get { return quickSearch; }
            set { quickSearch = value; }
        }

        private static string supportEmail = "support@helpdesk.example";
        public static string SupportEmail
        {
            get { return supportEmail; }
            set { supportEmail = value; }
        }

        private static bool rememberSingleLoginPassword = false;
        public static bool RememberSingleLoginPassword
        {
            get { return rememberSingleLoginPassword; }
            set { rememberSingleLoginPassword = value; }
        }

        /// <summary>
        /// Fields must be read in exactly the order and with the same encodings that Write uses.
        /// </summary>
        public static void Read(SerializationReader sr)
        {
            // Each read must match the type and encoding of the write at the same position in
            // Write; a boolean read where an optimized int was written, for example, shifts every
            // later field. Fields are assigned one by one, so if a read throws partway, the fields
            // before it already hold stored values and those after it keep their current ones.
            playWav = sr.ReadBoolean();
            wavFile = sr.ReadOptimizedInt32();
            customWav = sr.ReadStringDirect();
            wavLoop = sr.ReadOptimizedInt32();
            connectAtStartup = sr.ReadBoolean();
            gridLook = sr.ReadStringDirect();
            saveLayout = sr.ReadBoolean();
            saveLayoutOnLoad = sr.ReadBoolean();
            confirmSave = sr.ReadBoolean();
            confirmSaveOnLoad = sr.ReadBoolean();
            lastLoadedLayout2 = sr.ReadStringDirect();
            newsDays = sr.ReadOptimizedInt32();
            // The cast does no range check, so a stored number with no ControlHostStyle member is
            // kept as that raw value.
            defaultPage = (ControlHostStyle)sr.ReadOptimizedInt32();
            proversFirstSetup = sr.ReadBoolean();
            sortTabs = sr.ReadBoolean();
            quickSearch = (SearchType)sr.ReadOptimizedInt32();
            supportEmail = sr.ReadStringDirect();
            rememberSingleLoginPassword = sr.ReadBoolean();
        }

        /// <summary>
        /// Writes every field, including the enum fields as ints. An appended setting needs a
        /// matching write here and a matching read at the same place in Read.
        /// </summary>
        public static void Write(SerializationWriter sw)
        {
            sw.Write(playWav);
            // WriteOptimized pairs with ReadOptimizedInt32 and Write(bool) with ReadBoolean;
            // mixing encodings between the two methods breaks the layout.
            sw.WriteOptimized(wavFile);
            sw.WriteStringDirect(customWav);
            sw.WriteOptimized(wavLoop);
            sw.Write(connectAtStartup);
            sw.WriteStringDirect(gridLook);
            sw.Write(saveLayout);
            sw.Write(saveLayoutOnLoad);
            sw.Write(confirmSave);
            sw.Write(confirmSaveOnLoad);
            sw.WriteStringDirect(lastLoadedLayout2);
            sw.WriteOptimized(newsDays);
            sw.WriteOptimized((int)defaultPage);
            sw.Write(proversFirstSetup);
            sw.Write(sortTabs);
            sw.WriteOptimized((int)quickSearch);
            sw.WriteStringDirect(supportEmail);
            sw.Write(rememberSingleLoginPassword);
        }
    }
}
