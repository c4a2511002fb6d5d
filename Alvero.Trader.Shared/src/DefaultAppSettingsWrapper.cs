/*
 * Exposes the application defaults to a property grid. No property has storage of its own: each
 * reads or writes the matching member of DefaultAppSettings directly, so every wrapper instance
 * shows the same values and an edit takes effect at once. The Category, DisplayName and
 * Description attributes decide how the grid groups and labels each entry. Browsable(false) keeps
 * an entry out of the grid while leaving it usable from code. Some properties convert types on the
 * way: decimals are truncated to int, and enums are mapped to a stored int or to another enum by
 * numeric value.
 */
using System;
using Alvero.Trader.Shared;
using System.ComponentModel;
namespace Alvero.Trader.Shared
{
    public class DefaultAppSettingsWrapper
    {
        #region Alert sounds
        /// <summary>
        /// Shown under the same "Alert Sounds" heading as the three properties that follow it.
        /// </summary>
        [Category("Alert Sounds")]
        [DisplayName("Play Sound file")]
        [Browsable(true)]
        [Description("Select Play Sounds if your PC has an sound card and speakers.")]
        public bool PlaySound
        {
            get
            {
                return DefaultAppSettings.PlayWav;
            }
            set
            {
                DefaultAppSettings.PlayWav = value;
            }
        }
        [Category("Alert Sounds")]
        [DisplayName("Alert Sound")]
        [Browsable(true)]
        [Description("Select the Alert Sound to play when a alert is triggered.")]
        public AlertSounds SoundFile
        {
            get
            {
                // The stored int is cast to AlertSounds without a check, so a stored number with
                // no named member comes back as an unnamed enum value rather than failing.
                return (AlertSounds)DefaultAppSettings.WavFile;
            }
            set
            {
                // Stored as the enum's underlying number, so renumbering AlertSounds members
                // changes which sound an existing setting selects.
                DefaultAppSettings.WavFile = (int)value;
            }
        }
        [Category("Alert Sounds")]
        [DisplayName("Custom Alert Sound")]
        [Browsable(true)]
        [Description("Select a custom alert sound to play when an alert is triggered.")]
        public string CustomFile
        {
            get
            {
                return DefaultAppSettings.CustomWav;
            }
            set
            {
                DefaultAppSettings.CustomWav = value;
            }
        }
        /// <summary>
        /// Exposed as decimal although the stored value is an int; the getter widens it with no
        /// loss.
        /// </summary>
        [Category("Alert Sounds")]
        [DisplayName("Repeat Alert Sound")]
        [Browsable(true)]
        [Description("How many time the Alert sound must be repeated for each alert triggered.")]
        public decimal SoundFileRepeat
        {
            get
            {
                return DefaultAppSettings.WavLoop;
            }
            set
            {
                // The cast truncates toward zero, so 2.9 is stored as 2 and -0.5 as 0; a value
                // outside the int range throws OverflowException here.
                DefaultAppSettings.WavLoop = (int)value;
            }
        }
        #endregion

        #region Connection
        /// <summary>
        /// The only entry in the Connection group; it reads and writes the startup flag with no
        /// side effects of its own.
        /// </summary>
        [Category("Connection")]
        [DisplayName("Connect The Program At Startup")]
        [Browsable(true)]
        [Description("If you want the program to automatically connect at startup.")]
        public bool ConnectProvidersAtStartup
        {
            get
            {
                return DefaultAppSettings.ConnectAtStartup;
            }
            set
            {
                DefaultAppSettings.ConnectAtStartup = value;
            }
        }
        #endregion

        #region Grids
        /// <summary>
        /// Any string is stored as is; nothing here checks that it names an existing grid style.
        /// </summary>
        [Category("Grids")]
        [DisplayName("Look and Feel")]
        [Browsable(true)]
        [Description("The default look and feel for grids in the application.")]
        public string GridLookAndFeel
        {
            get
            {
                return DefaultAppSettings.GridLook;
            }
            set
            {
                DefaultAppSettings.GridLook = value;
            }
        }
        #endregion

        #region Layouts
        /// <summary>
        /// The four Layouts options are independent flags; this wrapper does not tie SaveLayout to
        /// ConfirmSave, or SaveLayoutOnLoad to ConfirmSaveOnLoad.
        /// </summary>
        [Category("Layouts")]
        [DisplayName("Save Current Layout on Exit")]
        [Browsable(true)]
        [Description("Save the current layout as the default layout on application exit.")]
        public bool SaveLayoutOnExit
        {
            get
            {
                return DefaultAppSettings.SaveLayout;
            }
            set
            {
                DefaultAppSettings.SaveLayout = value;
            }
        }
        [Category("Layouts")]
        [DisplayName("Save Current Layout on Load Layout")]
        [Browsable(true)]
        [Description("Save the current before loading an other layout.")]
        public bool SaveLayoutOnLoadlayout
        {
            get
            {
                return DefaultAppSettings.SaveLayoutOnLoad;
            }
            set
            {
                DefaultAppSettings.SaveLayoutOnLoad = value;
            }
        }
        [Category("Layouts")]
        [DisplayName("Confirm Layout Save on Exit")]
        [Browsable(true)]
        [Description("Display the Save layout confirmation window on exit.")]
        public bool ShowSaveLayoutConfirmation
        {
            get
            {
                return DefaultAppSettings.ConfirmSave;
            }
            set
            {
                DefaultAppSettings.ConfirmSave = value;
            }
        }
        [Category("Layouts")]
        [DisplayName("Confirm Save Current Layout on Load Layout")]
        [Browsable(true)]
        [Description("Display the Save current layout confirmation window on Load Layout button click.")]
        public bool ShowSaveLayoutConfirmationOnLoadlayout
        {
            get
            {
                return DefaultAppSettings.ConfirmSaveOnLoad;
            }
            set
            {
                DefaultAppSettings.ConfirmSaveOnLoad = value;
            }
        }
        /// <summary>
        /// Browsable(false) hides it from the grid even though it has a category and description,
        /// so it changes only through code.
        /// </summary>
        [Category("Layouts")]
        [DisplayName("Start-up Layout Name")]
        [Browsable(false)]
        [Description("The name of the layout that will load when the program starts/opens. This will be the last loaded/saved layout")]
        public string LastLoadedLayoutToStartupWith
        {
            get
            {
                return DefaultAppSettings.LastLoadedLayout2;
            }
            set
            {
                DefaultAppSettings.LastLoadedLayout2 = value;
            }
        }        
        #endregion

        #region News
        [Category("News Articles")]
        [DisplayName("Show General News for Days")]
        [Browsable(true)]
        [Description("Set the default number of days for which General News Articles should be shown.")]
        public decimal NewsForDays
        {
            get
            {
                // Widened from the stored int in the same way as SoundFileRepeat.
                return DefaultAppSettings.NewsDays;
            }
            set
            {
                // Truncated in the same way as SoundFileRepeat, so 7.5 days is stored as 7.
                DefaultAppSettings.NewsDays = (int)value;
            }
        }        
        #endregion

        #region Page default
        [Category("Page Default")]
        [DisplayName("Default Page Type")]
        [Browsable(true)]
        [Description("Set the default page type to use when opening a new page via double click or drag and drop actions.")]
        public PageType DefaultPageType
        {
            get
            {
                // The stored value is a ControlHostStyle read back as PageType by numeric value.
                // The two enums must therefore give each page the same number: a member with value
                // 2 in one enum round-trips as the member with value 2 in the other.
                return (PageType)DefaultAppSettings.DefaultPage;
            }
            set
            {
                // Cast from PageType to ControlHostStyle by underlying number, with no name
                // lookup.
                DefaultAppSettings.DefaultPage = (ControlHostStyle)value;
            }
        }
        [Category("Page Default")]
        [DisplayName("Show First Time Provider Setup Screens")]
        [Browsable(true)]
        [Description("Shows the setup screens for first time users when the program opens.")]
        public bool ShowProviderFirstSetup
        {
            get
            {
                return DefaultAppSettings.ProversFirstSetup;
            }
            set
            {
                DefaultAppSettings.ProversFirstSetup = value;
            }
        }
        [Category("Page Default")]
        [DisplayName("Sort Tabs in Tab Groups Alphabetically")]
        [Browsable(true)]
        [Description("Enable the sorting of Tabs Alphabetically when adding new Tabs to a Tab Group.")]
        public bool SortTabPages
        {
            get
            {
                return DefaultAppSettings.SortTabs;
            }
            set
            {
                DefaultAppSettings.SortTabs = value;
            }
        }     
        #endregion

        #region Quick Search default
        [Category("Quick Search Default")]
        [DisplayName("Default Search Type")]
        [Browsable(true)]
        [Description("Set the default search type of the quick search box, Symbol or Name")]
        public SearchType QuickSearchType
        {
            get
            {
                // No cast is needed because the stored value is already a SearchType.
                return DefaultAppSettings.QuickSearch;
            }
            set
            {
                DefaultAppSettings.QuickSearch = value;
            }
        }
        #endregion

        #region Support
        [Category("Support")]
        [DisplayName("Support Email Address")]
        [Browsable(true)]
        [Description("The default support email address log files will be mailed to.")]
        public string SupportEmail
        {
            get
            {
                // Stored as free text with no format check.
                return DefaultAppSettings.SupportEmail;
            }
            set
            {
                DefaultAppSettings.SupportEmail = value;
            }
        }
        #endregion

        #region Non-visilble Settings
        /// <summary>
        /// Browsable(false) with no category or label, so it never appears in the grid and is set
        /// only from code.
        /// </summary>
        [Browsable(false)]
        public bool RememberSingleLoginPassword
        {
            get
            {
                return DefaultAppSettings.RememberSingleLoginPassword;
            }
            set
            {
                DefaultAppSettings.RememberSingleLoginPassword = value;
            }
        }
        #endregion
    }
}
