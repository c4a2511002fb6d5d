/*
 * Builds a settings dialog. A navigation bar on the left lists Application, Chart and provider
 * items, and clicking an item loads the object stored in its Tag into the property grid on the
 * right. The constructor fills the bar according to the AppFlavour and the licence, then hooks the
 * grid so that rows with certain names get shared custom editors, including a popup formula editor
 * while Formula Helpers is checked. OK and Apply Now both write the providers and the default
 * chart and app settings to .alvero files, plus a flavour-specific file for TeltaDex, Demo or
 * IxbezoMMW. Apply Now also compares the default formulas against a snapshot to set change flags,
 * applies the grid style and raises OnApplyNow; OK closes the form instead.
 */
using Alvero.Providers;
using DevExpress.XtraEditors;
using Alvero.Serialization.Fast;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using Alvero.Trader.Shared;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared.Chart;

namespace Alvero.Trader.Framework.Forms {
    /// <summary>
    /// Settings dialog whose pages are NavBarItems; each item's Tag holds the object the property
    /// grid edits, so adding a page means creating an item, setting its Tag and wiring a
    /// LinkClicked handler that selects that Tag.
    /// </summary>
    public class frmSettings : XtraForm {
        #region Designer Variables
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup nbgChart;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraNavBar.NavBarGroup nbgProviders;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        /// <summary>
        /// Hosts the vertical grid reached through Properties.PropertyGrid; every page switch
        /// replaces its SelectedObject.
        /// </summary>
        private DevExpress.DXperience.Demos.XtraPropertyGrid Properties;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.SimpleButton btnApplyNow;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraNavBar.NavBarGroup nbgApplication;
        /// <summary>
        /// Starts checked (EditValue = true in InitializeComponent); while unchecked, the formula
        /// rows keep the grid's default editor instead of the popup.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit ceFormulaHelpers;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Variables and User defined events and functions
        /// <summary>
        /// Popup editor shared by all six formula and cycle rows; riPopup_QueryPopUp reconfigures
        /// it for whichever row is focused each time it opens.
        /// </summary>
        private RepositoryItemPopupContainerEdit riPopup = new RepositoryItemPopupContainerEdit();
        /// <summary>
        /// Container that riPopup shows; CustomPropertyEditor puts ce inside it and
        /// riPopup_QueryPopUp resizes it to ce.PanelSize.
        /// </summary>
        private PopupContainerControl pop = new PopupContainerControl();
        /// <summary>
        /// Single editor instance reused by every formula row; its SetupEditor call decides what it
        /// shows, and its DefaultValues become the row's new value.
        /// </summary>
        private customEdit ce = new customEdit();
        /// <summary>
        /// Button editor for rowCustomFile; its button opens a .wav file picker.
        /// </summary>
        private RepositoryItemButtonEdit riBE = new RepositoryItemButtonEdit();

        /// <summary>
        /// Grid style list for rowGridLookAndFeel; SetUPEditors fills it per flavour.
        /// </summary>
        RepositoryItemComboBox riCB = new RepositoryItemComboBox();
        RepositoryItemSpinEdit riSE = new RepositoryItemSpinEdit();
        RepositoryItemTextEdit riTe = new RepositoryItemTextEdit();

        /// <summary>
        /// Stored by the constructor and read again by the save handlers to decide which
        /// flavour-specific settings file to write.
        /// </summary>
        AppFlavour appFlavour;

        /// <summary>
        /// Snapshot of DefaultChartSettings.EODDefaultFormulas taken in PopulateChartDefault; Apply
        /// Now compares against it to set StaticVariables.EODFormulasChanged, then moves it forward
        /// to the applied value.
        /// </summary>
        string eodFormulas = "";
        string liveFormulas = "";

        /// <summary>
        /// Raised only at the end of btnApplyNow_Click, after every save and both formula flags are
        /// set, with the clicked button as the argument.
        /// </summary>
        public event SettingsFormEventDelegate OnApplyNow;
        #endregion
        #region Editor Setup
        /// <summary>
        /// Sets up the shared editors that frmSettings_CustomRecordCellEdit hands to rows by name.
        /// The TeltaDex flavour is offered a single grid style, not the full list.
        /// </summary>
        private void SetUPEditors() {
            // Masks rowPassword, the only row that gets riTe.
            riTe.PasswordChar = '*';
            // The Demo flavour falls into the else branch and gets every style, even though it
            // shares the TeltaDex Trading page.
            if (appFlavour == AppFlavour.TeltaDex)
                riCB.Items.Add("High Contrast Black");
            else {
                var styles = GridAppearances.GetStyles();
                foreach (var style in styles)
                    riCB.Items.Add(style);
            }

            // Restricts rowSoundFileRepeat to whole numbers from 1 to 10, stepping by 1.
            riSE.IsFloatValue = false;
            riSE.MinValue = 1;
            riSE.MaxValue = 10;
            riSE.Increment = 1;

            // Subscribed once here; riBE is one shared instance, so subscribing again would open
            // the file dialog more than once per click.
            riBE.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(riBE_ButtonClick);

        }

        /// <summary>
        /// Runs each time the grid asks for a cell editor and picks a shared repository item by row
        /// name. The names are distinct, so at most one branch matches, and any row not listed
        /// keeps the editor the grid would use anyway.
        /// </summary>
        private void frmSettings_CustomRecordCellEdit(object sender, DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventArgs e) {
            if (e.Row.Name == "rowGridLookAndFeel")
                e.RepositoryItem = riCB;

            if (e.Row.Name == "rowCustomFile")
                e.RepositoryItem = riBE;

            if (e.Row.Name == "rowSoundFileRepeat")
                e.RepositoryItem = riSE;


            // ceFormulaHelpers is read when the grid requests the editor, so the popup is offered
            // only while the box is checked at that moment.
            if (e.Row.Name == "rowEODDefaultFormulas" && ceFormulaHelpers.Checked)
                e.RepositoryItem = riPopup;
            if (e.Row.Name == "rowEODFavoriteFormulas" && ceFormulaHelpers.Checked)
                e.RepositoryItem = riPopup;
            if (e.Row.Name == "rowEODFavoriteCycles" && ceFormulaHelpers.Checked)
                e.RepositoryItem = riPopup;

            if (e.Row.Name == "rowLIVEDefaultFormulas" && ceFormulaHelpers.Checked)
                e.RepositoryItem = riPopup;
            if (e.Row.Name == "rowLIVEFavoriteFormulas" && ceFormulaHelpers.Checked)
                e.RepositoryItem = riPopup;
            if (e.Row.Name == "rowLIVEFavoriteCycles" && ceFormulaHelpers.Checked)
                e.RepositoryItem = riPopup;

            if (e.Row.Name == "rowPassword")
                e.RepositoryItem = riTe;
        }
        #endregion
        #region Initialisation
        /// <summary>
        /// Order matters: InitializeComponent must create navBarControl1, the groups and Properties
        /// before anything fills them, and the popup and shared editors are prepared before the
        /// grid can ask for them. The Application item added by PopulateAppDefault becomes the
        /// grid's first selection, and the TeltaDex and Ixbezo Trading items added later do not
        /// change that.
        /// </summary>
        public frmSettings(AppFlavour fmc) {
            appFlavour = fmc;
            InitializeComponent();

            CustomPropertyEditor();
            SetUPEditors();

            // Without the TrendLink right, no provider items are added, so the Providers group
            // stays empty and SaveProviders has nothing to update.
            if (LicenseManagerV2.Rights(LicenseLevels.TrendLink))
                PopulateProviders(fmc);

            PopulateChartDefault(fmc);

            PopulateAppDefault(fmc);

            if (fmc == AppFlavour.TeltaDex || fmc == AppFlavour.Demo) {
                PopulateTeltaDexAppDefault();
            }

            if (fmc == AppFlavour.IxbezoMMW) {
                PopulateIxbezoAppDefault();
            }

            // Hides only the group. If the licence check above already added provider items for
            // these flavours, SaveProviders still walks them.
            if (fmc == AppFlavour.EndOfDay || fmc == AppFlavour.Viewer)
                nbgProviders.Visible = false;

            // set up editor for grid look and feel
            this.Properties.PropertyGrid.CustomRecordCellEdit += new DevExpress.XtraVerticalGrid.Events.GetCustomRowCellEditEventHandler(frmSettings_CustomRecordCellEdit);
        }

        /// <summary>
        /// Shows the picker preset to DefaultAppSettings.CustomWav and ignores the dialog result.
        /// After a cancel, FileName still holds that preset path, so the box is refilled with it if
        /// the file exists and cleared if it does not.
        /// </summary>
        private void riBE_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            DevExpress.XtraEditors.ButtonEdit be = sender as DevExpress.XtraEditors.ButtonEdit;

            OpenFileDialog of = new OpenFileDialog();
            of.FileName = DefaultAppSettings.CustomWav;
            of.Filter = "Wave files (*.wav)|*.wav";
            of.DefaultExt = "wav";
            of.ShowDialog();

            // Cleared first so that a path that does not exist on disk leaves the box empty.
            be.Text = "";
            if (File.Exists(of.FileName))
                be.Text = of.FileName;

        }

        #region Populate Menu Lists
        /// <summary>
        /// Adds the Trading item for the TeltaDex and Demo flavours, editing
        /// teltaDexAppSettingsWrapper.
        /// </summary>
        private void PopulateTeltaDexAppDefault() {
            // Replaces the Application group images set by PopulateAppDefault, because the
            // constructor calls this method afterwards.
            NavBarItem nb = navBarControl1.Items.Add();
            nbgApplication.LargeImage = nbgApplication.SmallImage = null;
            nb.LargeImage = null;
            nbgApplication.LargeImage = Forms.Properties.Resources.float_large;
            nb.LargeImage = Forms.Properties.Resources.float_large;
            nb.SmallImage = Forms.Properties.Resources.float_small;
            nb.Caption = "Trading";
            nb.Tag = new teltaDexAppSettingsWrapper();
            nb.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(appGeneral_LinkClicked);

            navBarControl1.Groups["nbgApplication"].ItemLinks.Add(nb);
        }
        /// <summary>
        /// Adds the Trading item for IxbezoMMW. The group keeps no small image because only the
        /// large one is set again.
        /// </summary>
        private void PopulateIxbezoAppDefault()
        {
            // Runs after PopulateAppDefault and sets the same AppLogo images again for the group
            // and the new item.
            NavBarItem nb = navBarControl1.Items.Add();
            nbgApplication.LargeImage = nbgApplication.SmallImage = null;
            nb.LargeImage = null;
            nbgApplication.LargeImage = Forms.Properties.Resources.AppLogoLrg;
            nb.LargeImage = Forms.Properties.Resources.AppLogoLrg;
            nb.SmallImage = Forms.Properties.Resources.AppLogoSml;
            nb.Caption = "Trading";
            nb.Tag = new ixbezoAppSettingsWrapper();
            nb.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(appGeneral_LinkClicked);

            navBarControl1.Groups["nbgApplication"].ItemLinks.Add(nb);
        }
        /// <summary>
        /// Adds the Application item for every flavour. The switch chooses the group and item
        /// icons; only Compact also sets a small group icon, so the other flavours keep the null
        /// small image set just before the switch.
        /// </summary>
        private void PopulateAppDefault(AppFlavour fmc) {
            NavBarItem nb = navBarControl1.Items.Add();
            nbgApplication.LargeImage = nbgApplication.SmallImage = null;
            nb.LargeImage = null;

            switch (fmc) {
                case AppFlavour.Compact:
                    nbgApplication.LargeImage = Forms.Properties.Resources.information;
                    nbgApplication.SmallImage = Forms.Properties.Resources.information;
                    nb.LargeImage = Forms.Properties.Resources.information;
                    nb.SmallImage = Forms.Properties.Resources.information;
                    break;

                case AppFlavour.IxbezoMMW:
                    nbgApplication.LargeImage = Forms.Properties.Resources.AppLogoLrg;
                    nb.LargeImage = Forms.Properties.Resources.AppLogoLrg;
                    nb.SmallImage = Forms.Properties.Resources.AppLogoSml;
                    break;

                case AppFlavour.EndOfDayWithRadar:
                    nbgApplication.LargeImage = Forms.Properties.Resources.floating_lrg;
                    nb.LargeImage = Forms.Properties.Resources.floating_lrg;
                    nb.SmallImage = Forms.Properties.Resources.floating_sml24;
                    break;

                default:
                    nbgApplication.LargeImage = Forms.Properties.Resources.float_large;
                    nb.LargeImage = Forms.Properties.Resources.float_large;
                    nb.SmallImage = Forms.Properties.Resources.float_small;
                    break;
            }




            nb.Caption = "Application";
            nb.Tag = new DefaultAppSettingsWrapper();
            nb.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(appGeneral_LinkClicked);

            // Looks the group up by the name "nbgApplication" set in InitializeComponent, so
            // renaming the group in the designer would break this lookup.
            navBarControl1.Groups["nbgApplication"].ItemLinks.Add(nb);

            // by default populate the defaults
            Properties.PropertyGrid.SelectedObject = nb.Tag;
            // Set after SelectedObject so that rows are generated for the wrapper that was just
            // selected.
            Properties.PropertyGrid.AutoGenerateRows = true;
        }
        /// <summary>
        /// Adds the single Chart "General" item and records the current default formulas so that
        /// Apply Now can detect later edits.
        /// </summary>
        private void PopulateChartDefault(AppFlavour fmc) {
            NavBarItem nb = navBarControl1.Items.Add();
            nbgChart.LargeImage = nbgChart.SmallImage = null;
            nb.LargeImage = null;

            switch (fmc) {
                case AppFlavour.Compact:
                    nbgChart.LargeImage = Forms.Properties.Resources.chart_curve;
                    nbgChart.SmallImage = Forms.Properties.Resources.chart_curve;
                    nb.LargeImage = Forms.Properties.Resources.chart_curve;
                    nb.SmallImage = Forms.Properties.Resources.chart_curve;
                    break;

                case AppFlavour.IxbezoMMW:
                    nbgChart.LargeImage = Forms.Properties.Resources.btnLiveChartLrg;
                    nb.LargeImage = Forms.Properties.Resources.btnLiveChartLrg;
                    nb.SmallImage = Forms.Properties.Resources.btnLiveChartSml;
                    break;

                case AppFlavour.EndOfDayWithRadar:
                    nbgChart.LargeImage = Forms.Properties.Resources.eod_chart_lrg;
                    nb.LargeImage = Forms.Properties.Resources.eod_chart_lrg;
                    nb.SmallImage = Forms.Properties.Resources.eod_chart_sml24;
                    break;

                default:
                    nbgChart.LargeImage = Forms.Properties.Resources.chart_large;
                    nb.LargeImage = Forms.Properties.Resources.chart_large;
                    nb.SmallImage = Forms.Properties.Resources.chart_small;
                    break;
            }


            nb.Caption = "General";
            nb.Tag = new DefaultChartSettingsWrapper();
            nb.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(chartGeneral_LinkClicked);

            navBarControl1.Groups["nbgChart"].ItemLinks.Add(nb);

            // update the formulas to detect a change
            eodFormulas = DefaultChartSettings.EODDefaultFormulas;
            liveFormulas = DefaultChartSettings.LIVEDefaultFormulas;
        }
        /// <summary>
        /// Sets the Providers group icon by flavour, then adds one item per entry in
        /// ProviderManager.Providers, captioned with the provider's Name and tagged with the
        /// provider object itself, which SaveProviders later casts back.
        /// </summary>
        private void PopulateProviders(AppFlavour fmc) {
            // populate the providers
            nbgProviders.LargeImage = nbgProviders.SmallImage = null;

            switch (fmc) {
                case AppFlavour.Compact:
                    // Compact uses one image for both sizes; the other branches set only the large
                    // group image, leaving the small one null.
                    nbgProviders.LargeImage = nbgProviders.SmallImage = Forms.Properties.Resources.transmit;
                    break;

                case AppFlavour.IxbezoMMW:
                    nbgProviders.LargeImage = Forms.Properties.Resources.btnProvidersLrg;
                    break;

                default:
                    nbgProviders.LargeImage = Forms.Properties.Resources.providers_large;
                    break;
            }


            // Provider order follows the dictionary's Values enumeration; an empty dictionary
            // leaves the group with no items.
            foreach (IProvider provider in ProviderManager.Providers.Values) {
                NavBarItem nb = navBarControl1.Items.Add();

                switch (fmc) {
                    case AppFlavour.Compact:
                        nb.LargeImage = nb.SmallImage = Forms.Properties.Resources.transmit;
                        break;

                    case AppFlavour.IxbezoMMW:
                        nb.LargeImage = Forms.Properties.Resources.btnProvidersLrg;
                        nb.SmallImage = Forms.Properties.Resources.btnProvidersSml;
                        break;

                    default:
                        nb.LargeImage = Forms.Properties.Resources.providers_large;
                        nb.SmallImage = Forms.Properties.Resources.providers_small;
                        break;

                }

                nb.Caption = provider.Name;
                nb.Tag = provider;
                // Every provider item shares one handler, which recovers the provider from the Tag
                // rather than from the caption.
                nb.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(provider_LinkClicked);

                navBarControl1.Groups["nbgProviders"].ItemLinks.Add(nb);

            }
        }
        #endregion
        #region Setup Editors
        /// <summary>
        /// Places ce inside pop and attaches pop to riPopup. PopupFormMinSize takes pop's size at
        /// this moment, before any row has configured ce.
        /// </summary>
        private void CustomPropertyEditor() {
            ce.Dock = System.Windows.Forms.DockStyle.Fill;
            pop.Controls.Add(ce);
            pop.AutoSize = true;


            riPopup.PopupControl = pop;
            riPopup.PopupFormMinSize = pop.Size;
            riPopup.AutoHeight = false;
            // The popup does not use the control's own minimum size and cannot be resized, so its
            // size is whatever QueryPopUp gives pop; it also stays open when the user clicks
            // outside it.
            riPopup.UsePopupControlMinSize = false;
            riPopup.PopupSizeable = false;
            riPopup.CloseOnOuterMouseClick = false;
            riPopup.QueryPopUp += new CancelEventHandler(riPopup_QueryPopUp);
            riPopup.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(riPopup_QueryResultValue);
        }

        /// <summary>
        /// Loads ce with the editor kind and the current stored value for the focused row, then
        /// resizes pop to fit before it is shown. EOD and LIVE rows share the same kind key and
        /// differ only in the value passed. A focused row not listed leaves ce as it was last set.
        /// </summary>
        private void riPopup_QueryPopUp(object sender, CancelEventArgs e) {
            switch (this.Properties.PropertyGrid.FocusedRow.Name) {
                case "rowEODDefaultFormulas":
                    ce.SetupEditor("DefaultFormulas", Alvero.Trader.Shared.Chart.DefaultChartSettings.EODDefaultFormulas);
                    pop.Size = ce.PanelSize;
                    break;

                case "rowLIVEDefaultFormulas":
                    ce.SetupEditor("DefaultFormulas",  Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEDefaultFormulas);
                    pop.Size = ce.PanelSize;
                    break;

                case "rowEODFavoriteCycles":
                    ce.SetupEditor("FavouriteCycles", Alvero.Trader.Shared.Chart.DefaultChartSettings.EODFavoriteCycles);
                    pop.Size = ce.PanelSize;
                    break;

                case "rowLIVEFavoriteCycles":
                    ce.SetupEditor("FavouriteCycles", Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEFavoriteCycles);
                    pop.Size = ce.PanelSize;
                    break;

                case "rowEODFavoriteFormulas":
                    ce.SetupEditor("FavouriteFormulas", Alvero.Trader.Shared.Chart.DefaultChartSettings.EODFavoriteFormulas);
                    pop.Size = ce.PanelSize;
                    break;

                case "rowLIVEFavoriteFormulas":
                    ce.SetupEditor("FavouriteFormulas", Alvero.Trader.Shared.Chart.DefaultChartSettings.LIVEFavoriteFormulas);
                    pop.Size = ce.PanelSize;
                    break;

            }
        }

        /// <summary>
        /// Whatever ce holds when the popup closes becomes the cell's new value.
        /// </summary>
        private void riPopup_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e) {
            e.Value = ce.DefaultValues;
        }

        #endregion
        #endregion
        #region Event
        /// <summary>
        /// Selects the clicked item's wrapper and regenerates the grid rows.
        /// chartGeneral_LinkClicked does the same for the chart item.
        /// </summary>
        private void appGeneral_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
            Properties.PropertyGrid.SelectedObject = e.Link.Item.Tag;
            this.Properties.PropertyGrid.AutoGenerateRows = true;
        }

        private void chartGeneral_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
            Properties.PropertyGrid.SelectedObject = e.Link.Item.Tag;
            this.Properties.PropertyGrid.AutoGenerateRows = true;
        }

        /// <summary>
        /// Tags in the Providers group are always IProvider instances set by PopulateProviders; if
        /// another object type were stored there, the as-cast would select null.
        /// </summary>
        private void provider_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
            var provider = e.Link.Item.Tag as IProvider;
            Properties.PropertyGrid.SelectedObject = provider;
            this.Properties.PropertyGrid.AutoGenerateRows = true;
        }

        /// <summary>
        /// Not wired to any control in InitializeComponent.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Writes the same files as Apply Now, but leaves the formula change flags and the grid
        /// style untouched and does not raise OnApplyNow before closing.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            SaveProviders();
            SaveDefaultChartSettings();
            SaveDefaultAppSettings();

            if (appFlavour == AppFlavour.TeltaDex || appFlavour == AppFlavour.Demo)
                SaveTeltadexAppSettings();

            if (appFlavour == AppFlavour.IxbezoMMW)
                SaveIxbezoAppSettings();

            // Called after all settings files are written.
            WavPlayer.SetSound();
            Close();
        }

        /// <summary>
        /// Saves first, then compares the live DefaultChartSettings values with the snapshots.
        /// Example: opened with EOD formulas "A", edited to "B", Apply gives EODFormulasChanged
        /// true and moves the snapshot to "B"; a second Apply with no edit gives false.
        /// </summary>
        private void btnApplyNow_Click(object sender, EventArgs e) {
            SaveProviders();
            SaveDefaultChartSettings();
            SaveDefaultAppSettings();
            WavPlayer.SetSound();

            // determine if we need to refresh charts
            if (eodFormulas != DefaultChartSettings.EODDefaultFormulas)
            {
                StaticVariables.EODFormulasChanged = true;
                eodFormulas = DefaultChartSettings.EODDefaultFormulas;
            }
            else
            {
                StaticVariables.EODFormulasChanged = false;
            }

            if (liveFormulas != DefaultChartSettings.LIVEDefaultFormulas)
            {
                StaticVariables.LiveFormulasChanged = true;
                liveFormulas = DefaultChartSettings.LIVEDefaultFormulas;
            }
            else
            {
                StaticVariables.LiveFormulasChanged = false;
            }

            // check the grid style
            GridAppearances.SetStyle(DefaultAppSettings.GridLook);

            if (appFlavour == AppFlavour.TeltaDex || appFlavour == AppFlavour.Demo)
                SaveTeltadexAppSettings();

            if (appFlavour == AppFlavour.IxbezoMMW)
                SaveIxbezoAppSettings();

            if(OnApplyNow!= null)
                OnApplyNow(sender);
        }

        #endregion
        #region Save Providers and Default
        /// <summary>
        /// FileMode.Create replaces any existing file. The path is built by plain string
        /// concatenation, so PathSettings.SettingsPath must already end with a separator. The
        /// nested using blocks dispose the writer, then the buffer, then the file, so buffered
        /// bytes are flushed before the file closes. The other Save methods follow the same pattern
        /// with a different file name and source.
        /// </summary>
        private void SaveIxbezoAppSettings() {
            using (FileStream fileStream = new FileStream(PathSettings.SettingsPath + "ixbezoAppSettings.alvero", FileMode.Create, FileAccess.Write)) {
                using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                    using (SerializationWriter reader = new SerializationWriter(bufferedStream, false)) {
                        ixbezoAppSettings.Write(reader);
                        reader.Close();
                    }
                    bufferedStream.Close();
                }
                fileStream.Close();
            }
        }
        private void SaveTeltadexAppSettings() {
            using (FileStream fileStream = new FileStream(PathSettings.SettingsPath + "teltaDexSettings.alvero", FileMode.Create, FileAccess.Write)) {
                using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                    using (SerializationWriter reader = new SerializationWriter(bufferedStream, false)) {
                        teltaDexAppSettings.Write(reader);
                        reader.Close();
                    }
                    bufferedStream.Close();
                }
                fileStream.Close();
            }
        }
        /// <summary>
        /// Writes to AppSettings.alvero on both OK and Apply Now, for every flavour.
        /// </summary>
        private void SaveDefaultAppSettings() {
            using (FileStream fileStream = new FileStream(PathSettings.SettingsPath + "AppSettings.alvero", FileMode.Create, FileAccess.Write)) {
                using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                    using (SerializationWriter reader = new SerializationWriter(bufferedStream, false)) {
                        DefaultAppSettings.Write(reader);
                        reader.Close();
                    }
                    bufferedStream.Close();
                }
                fileStream.Close();
            }
        }

        /// <summary>
        /// Writes the chart defaults, including the formulas compared in btnApplyNow_Click, to
        /// settings.alvero.
        /// </summary>
        private void SaveDefaultChartSettings() {
            using (FileStream fileStream = new FileStream(PathSettings.SettingsPath + "settings.alvero", FileMode.Create, FileAccess.Write)) {
                using (BufferedStream bufferedStream = new BufferedStream(fileStream)) {
                    using (SerializationWriter reader = new SerializationWriter(bufferedStream, false)) {
                        DefaultChartSettings.Write(reader);
                        reader.Close();
                    }
                    bufferedStream.Close();
                }
                fileStream.Close();
            }
        }

        /// <summary>
        /// Hands each provider in the Providers group back to ProviderManager. The objects are the
        /// same ones the grid edited, so any edits made in the grid are included; with no licence
        /// the loop does nothing.
        /// </summary>
        private void SaveProviders() {
            foreach (NavBarItemLink item in navBarControl1.Groups["nbgProviders"].ItemLinks) {
                Alvero.Trader.Managers.ProviderManager.UpdateProvider((IProvider)item.Item.Tag);
            }
        }
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Disposes designer components; the riPopup, pop, ce and editor items created in field
        /// initialisers are not added to components.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the nav bar sits on the left beside a splitter, the property grid on
        /// the right, and Formula Helpers, Apply Now and OK run along the bottom. The groups are
        /// named nbgApplication, nbgChart and nbgProviders, the names the Populate methods use to
        /// look them up.
        /// </summary>
        private void InitializeComponent() {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ceFormulaHelpers = new DevExpress.XtraEditors.CheckEdit();
            this.Properties = new DevExpress.DXperience.Demos.XtraPropertyGrid();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnApplyNow = new DevExpress.XtraEditors.SimpleButton();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.nbgChart = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbgApplication = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbgProviders = new DevExpress.XtraNavBar.NavBarGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceFormulaHelpers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.ceFormulaHelpers);
            this.layoutControl1.Controls.Add(this.Properties);
            this.layoutControl1.Controls.Add(this.btnSave);
            this.layoutControl1.Controls.Add(this.btnApplyNow);
            this.layoutControl1.Controls.Add(this.navBarControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(494, 408);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ceFormulaHelpers
            // 
            this.ceFormulaHelpers.EditValue = true;
            this.ceFormulaHelpers.Location = new System.Drawing.Point(151, 380);
            this.ceFormulaHelpers.Name = "ceFormulaHelpers";
            this.ceFormulaHelpers.Properties.Caption = "Formula Helpers";
            this.ceFormulaHelpers.Size = new System.Drawing.Size(100, 19);
            this.ceFormulaHelpers.StyleController = this.layoutControl1;
            this.ceFormulaHelpers.TabIndex = 11;
            // 
            // Properties
            // 
            this.Properties.Location = new System.Drawing.Point(141, 7);
            this.Properties.Name = "Properties";
            this.Properties.Size = new System.Drawing.Size(347, 362);
            this.Properties.TabIndex = 9;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(378, 380);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 22);
            this.btnSave.StyleController = this.layoutControl1;
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "OK";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnApplyNow
            // 
            this.btnApplyNow.Location = new System.Drawing.Point(262, 380);
            this.btnApplyNow.Name = "btnApplyNow";
            this.btnApplyNow.Size = new System.Drawing.Size(105, 22);
            this.btnApplyNow.StyleController = this.layoutControl1;
            this.btnApplyNow.TabIndex = 10;
            this.btnApplyNow.Text = "Apply Now";
            this.btnApplyNow.Click += new System.EventHandler(this.btnApplyNow_Click);
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.nbgChart;
            this.navBarControl1.AllowDrop = false;
            this.navBarControl1.ContentButtonHint = null;
            this.navBarControl1.DragDropFlags = DevExpress.XtraNavBar.NavBarDragDrop.None;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbgApplication,
            this.nbgChart,
            this.nbgProviders});
            this.navBarControl1.Location = new System.Drawing.Point(7, 7);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsNavPane.ExpandedWidth = 100;
            this.navBarControl1.Size = new System.Drawing.Size(117, 395);
            this.navBarControl1.TabIndex = 4;
            this.navBarControl1.Text = "navBarControl1";
            this.navBarControl1.View = new DevExpress.XtraNavBar.ViewInfo.SkinExplorerBarViewInfoRegistrator();
            // 
            // nbgChart
            // 
            this.nbgChart.Caption = "Chart";
            this.nbgChart.Name = "nbgChart";
            // 
            // nbgApplication
            // 
            this.nbgApplication.Caption = "Application";
            this.nbgApplication.Expanded = true;
            this.nbgApplication.Name = "nbgApplication";
            // 
            // nbgProviders
            // 
            this.nbgProviders.Caption = "Providers";
            this.nbgProviders.Expanded = true;
            this.nbgProviders.Name = "nbgProviders";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.splitterItem1,
            this.emptySpaceItem3,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.emptySpaceItem1,
            this.layoutControlItem4});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(494, 408);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.navBarControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(128, 406);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(128, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(6, 406);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(482, 373);
            this.emptySpaceItem3.MaxSize = new System.Drawing.Size(10, 33);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(10, 33);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(10, 33);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.Properties;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(134, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(358, 373);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.btnApplyNow;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(255, 373);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(116, 33);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(116, 33);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(116, 33);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "layoutControlItem3";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.btnSave;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem5.Location = new System.Drawing.Point(371, 373);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(111, 33);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(111, 33);
            this.layoutControlItem5.Name = "layoutControlItem3";
            this.layoutControlItem5.Size = new System.Drawing.Size(111, 33);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "layoutControlItem3";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(134, 373);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(10, 33);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.ceFormulaHelpers;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(144, 373);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(111, 33);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 408);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(485, 434);
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceFormulaHelpers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
