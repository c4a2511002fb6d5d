/*
 * Creates the main form's hosted user controls and places them in DevExpress dock panels, saves
 * and restores whole layouts, reads default chart and application settings, and patches a saved
 * dock XML file. A layout is a set of files named from the base of one chosen file name: the dock
 * XML, a ".tv" tabbed-view file, a "_rc.xbs" toolbar file, a "_stylesettings.xbs" file, one
 * "_<panel ID>.xbs" property file per hosting panel, and a "_cntrlpnlids.pid" map from panel ID to
 * control type. Saving writes the map after every panel's control is recorded. Loading needs the
 * reverse order: docking is restored first so the panels and their IDs exist, then htControlIDs is
 * reloaded, then a control is rebuilt for each listed panel. Both directions share
 * dockManagerMain, the stillLoading flag and the cursor saved by Wait.
 */
using System;
using System.IO;
using System.Collections;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Collections.Generic;

using Alvero.Trader.Shared;
using Alvero.Trader.Shared.Chart;

using DevExpress.XtraBars.Docking;

using Alvero.Trader.UserControls.Base;

using Alvero.Trader.UserControls.Financials;
using Alvero.Trader.UserControls.EasyChart;
using Alvero.Trader.UserControls.QuotesTrading;
using Alvero.Trader.UserControls.PortFolioManager;

using Alvero.Serialization.Fast;

namespace Alvero.Trader.Framework
{
    public partial class Main : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// SINGLE_TAB_BASED and TABBED add no panel to dockManagerMain and Floating opens a floating
        /// ControlHost; the other styles add one. The style is stored in Tag, and each panel gets a
        /// unique GUID name.
        /// </summary>
        void AddDockPage(Alvero.Trader.Shared.ControlHostStyle cntrlStyle)
        {
           // Starts as a detached panel so the Tag and Name assignments after the switch always
           // have an object to set, even for the styles that add nothing to dockManagerMain.
           DockPanel newPanel = new DockPanel();

            switch (cntrlStyle)
            {
                case Alvero.Trader.Shared.ControlHostStyle.SINGLE_TAB_BASED:
                    break;
                case Alvero.Trader.Shared.ControlHostStyle.TABBED:
                    break;
                case Alvero.Trader.Shared.ControlHostStyle.SingleForm:
                // SingleForm and TABBED_SINGLE_PAGE are handled exactly like AddPage and
                // VERTICAL_TABBED_NAV: a Top panel that is then shown as a tabbed document.
                case Alvero.Trader.Shared.ControlHostStyle.TABBED_SINGLE_PAGE:
                    newPanel = dockManagerMain.AddPanel(DockingStyle.Top);
                    newPanel.DockedAsTabbedDocument = true;
                    break;
                case Alvero.Trader.Shared.ControlHostStyle.VERTICAL_TABBED:
                    // VERTICAL_TABBED is the one style that yields a free floating dock panel
                    // rather than a tabbed document.
                    newPanel = dockManagerMain.AddPanel(DockingStyle.Float);
                    break;
                case Alvero.Trader.Shared.ControlHostStyle.AddPage:
                case Alvero.Trader.Shared.ControlHostStyle.VERTICAL_TABBED_NAV:
                    newPanel = dockManagerMain.AddPanel(DockingStyle.Top);
                    newPanel.DockedAsTabbedDocument = true;
                    break;
                case Alvero.Trader.Shared.ControlHostStyle.Floating:
                    // The style's name is passed as the string argument, with an empty size and an
                    // empty location.
                    AddFloatingPage(false, cntrlStyle.ToString(), null, System.Drawing.Size.Empty, System.Drawing.Point.Empty, null);
                    break;
            }

            newPanel.Tag = cntrlStyle;
            newPanel.Name = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Convenience overload that supplies TABBED as the style and forwards the docking style,
        /// which defaults to Top.
        /// </summary>
        void AddDockPage(DragObjectClass newObject, DockingStyle dockingStyle = DockingStyle.Top)
        {

            AddDockPage(newObject, ControlHostStyle.TABBED, dockingStyle);

        }
        
        /// <summary>
        /// Puts the control described by newObject into an empty panel if one exists, or else into
        /// a new panel docked with dockingStyle. For example, with panels A (empty), B (holding a
        /// control) and C (empty), C is used, because the search does not stop at the first match.
        /// If CreateControl hands the request off and returns null, the chosen or new panel is left
        /// without controls, so a later call can reuse it.
        /// </summary>
        void AddDockPage(DragObjectClass newObject, ControlHostStyle cntrlStyle, DockingStyle dockingStyle = DockingStyle.Top)
        {
            string TypeName = String.Empty;

            DockPanel tempPanel = null;

            foreach (DockPanel panel in dockManagerMain.Panels)
            {
                // A panel counts as free only when it has no child controls at all; the last free
                // panel in enumeration order wins.
                if (panel.Controls.Count == 0)
                    tempPanel = panel;
            }

            if (tempPanel == null)
            {
                tempPanel = dockManagerMain.AddPanel(dockingStyle);
                tempPanel.Name = Guid.NewGuid().ToString();
                // Float keeps the new panel as its own floating window; every other docking style
                // turns it into a tabbed document.
                tempPanel.DockedAsTabbedDocument = (dockingStyle != DockingStyle.Float);
            }

            // Null here means the drag object was passed on to controlhost_OnControlDropThrough,
            // so nothing is parented.
            UserControlBase uc = CreateControl(newObject);

            if (uc != null)
            {
                // The panel caption comes from the control's FriendlyName. ChangeTitle runs only
                // after the control is parented to the panel.
                tempPanel.Text = uc.FriendlyName;

                uc.Dock = DockStyle.Fill;
                uc.Parent = tempPanel;
                uc.ChangeTitle();

                tempPanel.Controls.Add(uc);
            }
        }

        /// <summary>
        /// Create any embeddable Control
        /// </summary>
        /// <param name="newObject"></param>
        /// <returns></returns>
        public UserControlBase CreateControl(DragObjectClass newObject)
        {

            // Starts as a bare UserControlBase, so a ControlType with no case below returns that
            // empty base control rather than null. Only the two drop-through types return null.
            UserControlBase retVal = new UserControlBase();

            // Each case builds one control and passes it with the drag object to the two-argument
            // overload, which initialises it and loads its data. Several types share a class:
            // ORDERENTRY, TRADECONTROL and QUOTETRADER build OrderEntryControl; QUOTECONTROL and
            // WATCHLIST build QuoteControl; DEPTHVIEW and REFERENCE_CARD build DepthControl;
            // QUOTEVIEW and STATUTORYVIEW build SENSViewer. Within such a group, only the drag
            // object handed to LoadData differs.
            switch (newObject.ControlType)
            {
                #region Charts

                // The three chart types share UserChartControl and differ only in the
                // ChartDataType given to the constructor: the default, INTRADAY, or REPORTING.
                case ControlTypes.HISTORICALCHART:
                    retVal = CreateControl(
                                            new UserChartControl(),
                                            newObject
                                            );
                    break;
                case ControlTypes.INTRADAYCHART:
                    retVal = CreateControl(
                                            new UserChartControl(ChartDataType.INTRADAY),
                                            newObject
                                            );
                    break;
                case ControlTypes.REPORTINGDATA:
                    retVal = CreateControl(
                                            new UserChartControl(ChartDataType.REPORTING),
                                            newObject
                                            );
                    break;

                #endregion
                #region Trading

                case ControlTypes.QUOTEVIEW:
                    retVal = CreateControl(
                                            new SENSViewer(),
                                            newObject
                                            );
                    break;
                case ControlTypes.ORDERBOOK:
                    retVal = CreateControl(
                                            new OrderBookControl(),
                                            newObject
                                            );
                    break;
                case ControlTypes.ORDERENTRY:
                    // Controls built with appFlavour receive it in their constructor and receive
                    // it again through ApplicationFlavour in the overload below.
                    retVal = CreateControl(
                                            new OrderEntryControl(appFlavour),
                                            newObject
                                            );
                    break;
                case ControlTypes.ORDERTICKET:
                    retVal = CreateControl(
                                            new OrderTicketGrid(),
                                            newObject
                                        ); 
                    break;
                case ControlTypes.QUOTECONTROL:
                    retVal = CreateControl(
                                            new QuoteControl(appFlavour),
                                            newObject
                                            );
                    break;
                case ControlTypes.QUOTECONTROLOPTION_SPRD:
                    retVal = CreateControl(
                                            new QuoteControlOptionSpreadsSplits(appFlavour),
                                            newObject
                                            );
                    break;
                case ControlTypes.LINKED_QUOTECONTROL:
                    retVal = CreateControl(
                                            new QuoteControlOptionSpreadsSplits(appFlavour),
                                            newObject
                                            );
                    break;
                case ControlTypes.TRADECONTROL:
                    retVal = CreateControl(
                                            new OrderEntryControl(appFlavour),
                                            newObject
                                            );
                    break;
                case ControlTypes.WATCHLIST:
                    retVal = CreateControl(
                                            new QuoteControl(appFlavour),
                                            newObject
                                            );
                    break;
                case ControlTypes.QUOTETRADER:
                    retVal = CreateControl(
                                            new OrderEntryControl(appFlavour),
                                            newObject
                                            );
                    break;
                case ControlTypes.DEPTHVIEW:
                    retVal = CreateControl(
                                            new DepthControl(),
                                            newObject
                                            );
                    break;
                case ControlTypes.REFERENCE_CARD:
                    retVal = CreateControl(
                                            new DepthControl(),
                                            newObject
                                            );
                    break;

                case ControlTypes.AUDIT_TRAIL:
                    retVal = CreateControl(
                                            new OpenOrders(),
                                            newObject
                                            );
                    break;

                #endregion
                #region FuturesTrading

                case ControlTypes.ACCOUNT_CASH:

                    retVal = CreateControl(
                                            new FuturesAccountViewer(),
                                            newObject
                                            );
                    break;

                case ControlTypes.ACCOUNT_POSITION:

                    retVal = CreateControl(
                                            new Positions(), 
                                            newObject
                                            );
                    break;

                case ControlTypes.ACCOUNT_MOVEMENT:

                    retVal = CreateControl(
                                            new ExecutionReports(), 
                                            newObject
                                            );
                    break;

                case ControlTypes.REPORTONLYTRADES:
                    retVal = CreateControl(
                                            new ReportOnlyDeals(),
                                            newObject
                                            );
                    break;

                #endregion
                #region Utils

                // ALERTMANAGER and PORTFOLIOMANAGER both build a PortfolioManagerControl with the
                // same arguments.
                case ControlTypes.ALERTMANAGER:
                    retVal = CreateControl(
                                            new PortfolioManagerControl(appFlavour), 
                                            newObject
                                            );
                    break;
                case ControlTypes.PORTFOLIOMANAGER:
                    retVal = CreateControl(
                                            new PortfolioManagerControl(appFlavour), 
                                            newObject
                                            );
                    break;

                case ControlTypes.BLINKTRADES:
                case ControlTypes.PORTFOLIOTRADES:
                    // These types create no control here. The drag object is routed to
                    // controlhost_OnControlDropThrough and null is returned; AddDockPage checks
                    // for that null before using the result.
                    controlhost_OnControlDropThrough(newObject);
                    return null;

                case ControlTypes.NEWSVIEW:
                    retVal = CreateControl(
                                            new NewsControl(), 
                                            newObject
                                            );
                    break;
                case ControlTypes.STATUTORYVIEW:
                    retVal = CreateControl(
                                            new SENSViewer(), 
                                            newObject
                                            );
                    break;

                #endregion

            }

            return retVal;
        }

        /// <summary>
        /// Initialises a freshly built control in a fixed order: flavour, then IniUserControl, then
        /// Name taken from ID, then LoadData with the drag object. Any exception is logged and
        /// swallowed, and the same control is still returned, possibly only partly initialised.
        /// Because the catch swallows everything, ResumeLayout always runs and always matches the
        /// SuspendLayout at the start.
        /// </summary>
        public UserControlBase CreateControl(UserControlBase uc, DragObjectClass dragObject)
        {
            SuspendLayout();

            try
            {
                uc.ApplicationFlavour = appFlavour;
                uc.IniUserControl();
                uc.Name = uc.ID;

                //NB!!!!! This should be the only call to LoadData.
                uc.LoadData(dragObject);
            }
            catch (Exception ex)
            {
                // Only the message is logged; the stack trace and the type of the failing control
                // are not recorded.
                log.Error("Error: " + ex.Message);
            }

            ResumeLayout();

            return uc;
        }

        #region Tabbed control Operations

        /// <summary>
        /// Creates a panel with the given style, fills it with ctrl, and, when a neighbour is
        /// given, docks the new panel against that neighbour at the neighbour's Index. The re-dock
        /// happens between BeginUpdate and EndUpdate so the manager updates once. With a null
        /// neighbour, the panel stays where AddPanel placed it.
        /// </summary>
        DockPanel DockTo(Control ctrl, DockingStyle style, DockPanel neighbourPanel)
        {
            DockPanel dockPage = this.dockManagerMain.AddPanel(style);

            ctrl.Dock = DockStyle.Fill;
            ctrl.Parent = dockPage;

            dockManagerMain.BeginUpdate();

            if (neighbourPanel != null)
            {
                dockPage.DockTo(neighbourPanel, style, neighbourPanel.Index);
            }

            dockManagerMain.EndUpdate();

            return dockPage;
        }

        /// <summary>
        /// Forwards to AddDockPage, which means TABBED style and Top docking.
        /// </summary>
        void AddTabbedControlPage(DragObjectClass newObject)
        {
            AddDockPage(newObject);
        }

        /// <summary>
        /// When PathSettings.ControlHostID names a pending target, the control is created inside
        /// the open ControlHost form that has that ID. The ID is then cleared, so the next request
        /// no longer goes to that host. The form test is an exact type match, so subclasses of
        /// ControlHost are not considered. If no open host matches, the ID stays set.
        /// </summary>
        void AddTabbedControlPage(DragObjectClass newObject, ControlHostStyle cntrlStyle)
        {
            if (PathSettings.ControlHostID != string.Empty)
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType() == typeof(ControlHost))
                    {
                        ControlHost c = f as ControlHost;

                        if (c.ID == PathSettings.ControlHostID)
                        {
                            c.CreateControl(newObject);
                            PathSettings.ControlHostID = String.Empty;
                            return;
                        }
                    }
                }
            }

            ResumeLayout();
        }

        void RemoveSelectedTabbedPage()
        {
            
        }
        #endregion

        /// <summary>
        /// Calls must come in true/false pairs. A true call stores the current cursor and shows the
        /// wait cursor; a false call restores whatever was stored. Two true calls in a row would
        /// store the wait cursor itself, and the later false would then leave it on screen. Refresh
        /// repaints at once so the change shows before long synchronous work starts.
        /// </summary>
        private void Wait(bool isWait)
        {
            if (isWait)
            {
                currentCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }
            else
                Cursor.Current = currentCursor;

            this.Refresh();
        }

        void DeleteDefaultLayout()
        {
            // Matches every file whose name starts with "default", which covers the default layout
            // XML together with all the companion files SaveLayout writes under the same base
            // name.
            string[] oldFiles = Directory.GetFiles(PathSettings.LayoutPath, "default*.*");

            foreach (string filename in oldFiles)
            {
                File.Delete(filename);
            }
        }

        /// <summary>
        /// Lets the user pick a layout file in the layout folder and saves to it, except when the
        /// pick is the default layout file.
        /// </summary>
        private void SaveLayout()
        {
            SaveFileDialog openFileDialog1 = new SaveFileDialog();
            openFileDialog1.InitialDirectory = PathSettings.LayoutPath;
            openFileDialog1.Filter = "XML files (*.xml)|*.xml";
            openFileDialog1.DefaultExt = "xml";
            openFileDialog1.AddExtension = true;
            openFileDialog1.Title = "Save Custom Layout";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The full chosen path is lower-cased before it is compared with
                // PathSettings.DefaultLayoutFile; any path that differs goes straight on to the
                // save.
                if (openFileDialog1.FileName.ToLower()!= PathSettings.DefaultLayoutFile)
                {
                    SaveLayout(openFileDialog1.FileName);
                }
                else
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show( "Cannot Save a Custom Layout as Default.XML \n\r To save a default layout use the Save Default layout option.",
                        "Error Saving Custom Layout", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Writes every file of one layout. For example, "C:\L\my.layout.xml" gives base name
        /// "my.layout" and produces my.layout.xml, my.layout.xml.tv, my.layout_rc.xbs,
        /// my.layout_stylesettings.xbs, one my.layout_&lt;panel ID&gt;.xbs per panel that hosts a
        /// control, and my.layout_cntrlpnlids.pid. Any exception is logged, and the files written
        /// before it stay on disk.
        /// </summary>
        private void SaveLayout(string filename)
        {
            try
            {
                Wait(true);

                siStatus1.Caption = "Saving current layout...";

                FileInfo fileInfo = new FileInfo(filename);

                // Cuts the name at its last dot, so only the final extension is dropped. A name
                // with no dot makes Remove(-1) throw, and the catch logs it before any file is
                // written.
                string fNameNoExt = fileInfo.Name.Remove(fileInfo.Name.LastIndexOf('.'));
                dockManagerMain.SaveLayoutToXml(filename);
                // The tabbed-view file name appends ".tv" to the full file name, keeping the
                // extension, unlike the other companion files.
                tabbedView1.SaveLayoutToXml(filename + ".tv");

                rcMain.Toolbar.SaveLayoutToXml(fileInfo.DirectoryName + @"\" + fNameNoExt + "_rc.xbs");

                SaveStylesToFile(fileInfo.DirectoryName + @"\" + fNameNoExt + "_stylesettings.xbs", false);

                // Only direct children of a panel, and the children one level below them, are
                // searched for hosted controls. Each one found records its ControlType against the
                // panel ID and writes its properties to that panel's file, which LoadLayout later
                // reads back by the same panel ID.
                foreach (DockPanel page in dockManagerMain.Panels)
                {                   
                    foreach(Control ctrl in page.Controls)
                    {
                        // True for UserControlBase itself and for any subclass of it.
                        if (ctrl.GetType().IsSubclassOf(typeof(UserControlBase)) || ctrl.GetType() == typeof(UserControlBase))
                        {
                            SaveControlProperty(
                                                    page.ID.ToString(), 
                                                    (ctrl as UserControlBase).ControlType
                                                );

                            (ctrl as UserControlBase).SavePropertiesToFile(
                                                            fileInfo.DirectoryName + @"\" + fNameNoExt + "_" + page.ID.ToString() + ".xbs"
                                                            , false
                                                            );
                        }
                        else if (ctrl.HasChildren)
                        {
                            int childCount = ctrl.Controls.Count;

                            foreach (Control child in ctrl.Controls)
                            {
                                if (child.GetType().IsSubclassOf(typeof(UserControlBase)) || child.GetType() == typeof(UserControlBase))
                                {
                                    SaveControlProperty(
                                                    page.ID.ToString(),
                                                    (child as UserControlBase).ControlType
                                                );
                                    (child as UserControlBase).SavePropertiesToFile(
                                                                                    fileInfo.DirectoryName + @"\" + fNameNoExt + "_" + page.ID.ToString() + ".xbs", 
                                                                                    false
                                                                                );
                                }
                            }
                        }
                    }
                }

                // Written last, after SaveControlProperty has recorded every panel. LoadLayout
                // reads this file back to decide which control type to rebuild in each panel.
                SaveControlIDToFile(fileInfo.DirectoryName + @"\" + fNameNoExt + "_cntrlpnlids.pid", false );

                siStatus1.Caption = "Current layout saved successfully";

                statusTimer.Enabled = true;
                Wait(false);
            }
            catch (Exception ex) { log.Error(ex.Message); }
        }

        /// <summary>
        /// Writes the whole Hashtable to filename in binary or SOAP format, replacing any existing
        /// file. Every key and value must be serializable, or the formatter throws. Nothing here
        /// catches that exception, and the file may then be left incomplete. Whatever reads the
        /// file back must use the same format.
        /// </summary>
        void SaveFloatingControlHosts(System.Collections.Hashtable cntrlHosts, string filename, bool binaryformatter)
        {
            if (File.Exists(filename))
                File.Delete(filename);

            if (binaryformatter)
            {
                BinaryFormatter bf = new BinaryFormatter();

                using (FileStream fs = new FileStream(filename, FileMode.Create))
                {
                    bf.Serialize(fs, cntrlHosts);
                }
            }
            else
            {
                SoapFormatter sf = new SoapFormatter();

                using (FileStream fs = new FileStream(filename, FileMode.Create))
                {
                    sf.Serialize(fs, cntrlHosts);
                }
            }
        }

        /// <summary>
        /// Reads chart defaults from settings.alvero until the file stream reports end of file.
        /// Without the file, LiveData and LIVEBase get fixed starting values and everything else
        /// keeps its current value. Read errors are logged, and whatever was read before the error
        /// is kept.
        /// </summary>
        private void LoadDefaultChartSettings()
        {
            try
            {
                if (File.Exists(PathSettings.SettingsPath + "settings.alvero"))
                {
                    using (FileStream fsRead = new FileStream(PathSettings.SettingsPath + "settings.alvero", FileMode.Open, FileAccess.Read))
                    {
                        using (BufferedStream bsRead = new BufferedStream(fsRead))
                        {
                            using (SerializationReader readSettings = new SerializationReader(bsRead, false))
                            {
                                while (fsRead.Position < fsRead.Length)
                                {
                                    DefaultChartSettings.Read(readSettings);
                                }
                                readSettings.Close();
                            }
                            bsRead.Close();
                        }
                        fsRead.Close();
                    }
                }
                else
                {
                    DefaultChartSettings.LiveData = 1;
                    DefaultChartSettings.LIVEBase = 2;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        /// <summary>
        /// Reads application defaults from AppSettings.alvero when that file exists. Unlike the
        /// chart settings, nothing is assigned when the file is missing. The two corrections after
        /// the read run in either case, but a read error jumps to the catch and skips them.
        /// </summary>
        private void LoadDefaultAppSettings()
        {
            try
            {
                if (File.Exists(PathSettings.SettingsPath + "AppSettings.alvero"))
                {
                    using (FileStream fsRead = new FileStream(PathSettings.SettingsPath + "AppSettings.alvero", FileMode.Open, FileAccess.Read))
                    {
                        using (BufferedStream bsRead = new BufferedStream(fsRead))
                        {
                            using (SerializationReader readSettings = new SerializationReader(bsRead, false))
                            {
                                while (fsRead.Position < fsRead.Length)
                                {
                                    DefaultAppSettings.Read(readSettings);
                                }
                                readSettings.Close();
                            }
                            bsRead.Close();
                        }
                        fsRead.Close();
                    }
                }

                // Replaces one specific stored support contact value with a different fixed value;
                // any other value is kept.
                if (DefaultAppSettings.SupportEmail == "support@placeholder.example")
                    DefaultAppSettings.SupportEmail = "support@helpdesk.example";

                // SINGLE_TAB_BASED is never kept as the default page. It becomes
                // TABBED_SINGLE_PAGE, a style for which AddDockPage adds a Top panel shown as a
                // tabbed document.
                if (DefaultAppSettings.DefaultPage == ControlHostStyle.SINGLE_TAB_BASED)
                    DefaultAppSettings.DefaultPage = ControlHostStyle.TABBED_SINGLE_PAGE;
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        private void InjectXmlForDockmanager(string filename)
        {
            bool hasProperties = false;
            bool hasStatusLog = false;
            bool hasDrawTools = false;
            bool injectionPoint = false;

            int propertiesLoc = 0;
            int statusLogLoc = 0;

            List<string> file = new List<string>();
            List<string> newFile = new List<string>();

            string lastLine = String.Empty;

            //Parsing file and read in lines
            using (FileStream fsRead = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {                
                using (StreamReader swRead = new StreamReader(fsRead))
	            {
                    String line;
                    // Read lines from the file until the end of 
                    // the file is reached.
                    while ((line = swRead.ReadLine()) != null)
                    {
                        file.Add(line);
                    }
	            }

                //Finding what really needs to be added to the file
                for (int i = 0; i < file.Count; i++)
			    {
                    // Matches are plain substring tests, so indentation does not matter but
                    // attribute order and spacing must match exactly. The loop does not stop, so
                    // the last matching line sets each location.
                    if (file[i].Contains("<property name=\"Panels\" iskey=\"true\" value=\"1\">"))
                    {
                        hasProperties = true;
                        propertiesLoc = i;
                    }

                    if (file[i].Contains("<property name=\"Text\">Status Log</property>"))
                    {
                        hasStatusLog = true;
                        statusLogLoc = i;
                    }

                    if (file[i].Contains("<property name=\"Text\">Draw Tools</property>"))
                    {
                        hasDrawTools = true;

                    }

                }

                if (hasProperties)
                {
                    if (hasStatusLog)
                    {
                        if (!hasDrawTools )
                        {
                            // A Status Log caption on the very first line (index 0) is treated as
                            // not found.
                            if (statusLogLoc > 0)
                            {
                                int injectLocation = GetInjectLocation(file, statusLogLoc);

                                // 0 means the marker was not found; a real result is always at
                                // least two past the Status Log line.
                                if (injectLocation > 0)
                                {
                                    injectionPoint = true;

                                    //injecting and correcting panels
                                    newFile = new List<string>();

                                    for (int i = 0; i < file.Count; i++)
                                    {
                                        string line = file[i];

                                        // The whole count line is replaced, so any leading
                                        // whitespace it had is lost.
                                        if (i == propertiesLoc )
                                            line = "<property name=\"Panels\" iskey=\"true\" value=\"3\">";
                                        
                                        // The injected block goes in front of the original line at
                                        // this index, and that line is still written right after
                                        // it.
                                        if (i == injectLocation)
                                        {
                                            List<string> addedPropperties = ManuallyGetAddedPropperties();

                                            foreach (string item in addedPropperties)
                                            {
                                                newFile.Add(item);                                                
                                            }                                            
                                        }

                                        newFile.Add(line);

                                    }
                                }                                
                            }
                        }
                    }
                }
            }

            //Writing out parsed File
            if (injectionPoint)
            {
                // FileMode.Create truncates the original. Each line is written back with
                // WriteLine, so line endings become the platform newline.
                using (FileStream fsWrite = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter swWrite = new StreamWriter(fsWrite))
                    {
                        foreach (string item in newFile)
                            swWrite.WriteLine(item);
                    }

                }
            }
        }

        /// <summary>
        /// Searches from startFrom inclusive for the first XtraAutoHideContainerDock property. In
        /// the item layout that ManuallyGetAddedPropperties also follows, this marker is an item's
        /// last property and the next line closes the item. So i + 2 is the first line after the
        /// Status Log item.
        /// </summary>
        private int GetInjectLocation(List<string> file, int startFrom)
        {
            //Find the "<property name="XtraAutoHideContainerDock" iskey="true">" from startFrom
            for (int i = startFrom; i < file.Count; i++)
            {
                if (file[i].Contains("name=\"XtraAutoHideContainerDock\""))
                {
                    return i + 2;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns a new list of 78 XML lines holding two complete panel items, Item2 captioned
        /// "Properties" and Item3 captioned "Draw Tools". Both float and are hidden, with XtraID 1
        /// and 2, fixed ID values, and float sizes 200x321 and 200x200. Each item ends with its
        /// XtraAutoHideContainerDock property and a closing line, the same shape GetInjectLocation
        /// relies on.
        /// </summary>
        private List<string> ManuallyGetAddedPropperties()
        {
            List<string> newFile = new List<string>();

            newFile.Add("<property name=\"Item2\" isnull=\"true\" iskey=\"true\">");
            newFile.Add("<property name=\"FloatSize\">@3,Width=200@3,Height=321</property>");
            newFile.Add("<property name=\"FloatVertical\">false</property>");
            newFile.Add("<property name=\"DockVertical\">Default</property>");
            newFile.Add("<property name=\"TabText\" />");
            newFile.Add("<property name=\"XtraParentID\">-1</property>");
            newFile.Add("<property name=\"Options\" isnull=\"true\" iskey=\"true\">");
            newFile.Add("<property name=\"ShowMaximizeButton\">true</property>");
            newFile.Add("<property name=\"AllowDockFill\">false</property>");
            newFile.Add("<property name=\"ShowAutoHideButton\">true</property>");
            newFile.Add("<property name=\"FloatOnDblClick\">true</property>");
            newFile.Add("<property name=\"ShowCloseButton\">true</property>");
            newFile.Add("<property name=\"AllowDockLeft\">true</property>");
            newFile.Add("<property name=\"AllowFloating\">true</property>");
            newFile.Add("<property name=\"AllowDockRight\">true</property>");
            newFile.Add("<property name=\"AllowDockBottom\">false</property>");
            newFile.Add("<property name=\"AllowDockTop\">false</property>");
            newFile.Add("</property>");
            newFile.Add("<property name=\"Text\">Properties</property>");
            newFile.Add("<property name=\"TabsPosition\">Bottom</property>");
            newFile.Add("<property name=\"TabsScroll\">false</property>");
            newFile.Add("<property name=\"ImageIndex\">6</property>");
            newFile.Add("<property name=\"Tabbed\">false</property>");
            newFile.Add("<property name=\"FloatLocation\">@3,X=714@3,Y=275</property>");
            newFile.Add("<property name=\"Dock\">Float</property>");
            newFile.Add("<property name=\"Visibility\">Hidden</property>");
            newFile.Add("<property name=\"XtraID\">1</property>");
            newFile.Add("<property name=\"Count\">0</property>");
            newFile.Add("<property name=\"ID\">8def36c4-2feb-49a0-94d1-d976db1425ba</property>");
            newFile.Add("<property name=\"XtraActiveChildID\">-1</property>");
            newFile.Add("<property name=\"Hint\" />");
            newFile.Add("<property name=\"XtraZIndex\">-1</property>");
            newFile.Add("<property name=\"XtraBounds\">@6,X=-32768@6,Y=-32768@3,Width=200@3,Height=321</property>");
            newFile.Add("<property name=\"SavedIndex\">1</property>");
            newFile.Add("<property name=\"XtraSavedParentID\">-1</property>");
            newFile.Add("<property name=\"SavedTabbed\">false</property>");
            newFile.Add("<property name=\"SavedDock\">Float</property>");
            newFile.Add("<property name=\"XtraAutoHideContainerDock\">Float</property>");
            newFile.Add("</property>");
            newFile.Add("<property name=\"Item3\" isnull=\"true\" iskey=\"true\">");
            newFile.Add("<property name=\"FloatSize\">@3,Width=200@3,Height=200</property>");
            newFile.Add("<property name=\"FloatVertical\">false</property>");
            newFile.Add("<property name=\"DockVertical\">Default</property>");
            newFile.Add("<property name=\"TabText\" />");
            newFile.Add("<property name=\"XtraParentID\">-1</property>");
            newFile.Add("<property name=\"Options\" isnull=\"true\" iskey=\"true\">");
            newFile.Add("<property name=\"ShowMaximizeButton\">true</property>");
            newFile.Add("<property name=\"AllowDockFill\">false</property>");
            newFile.Add("<property name=\"ShowAutoHideButton\">true</property>");
            newFile.Add("<property name=\"FloatOnDblClick\">true</property>");
            newFile.Add("<property name=\"ShowCloseButton\">true</property>");
            newFile.Add("<property name=\"AllowDockLeft\">true</property>");
            newFile.Add("<property name=\"AllowFloating\">true</property>");
            newFile.Add("<property name=\"AllowDockRight\">true</property>");
            newFile.Add("<property name=\"AllowDockBottom\">false</property>");
            newFile.Add("<property name=\"AllowDockTop\">false</property>");
            newFile.Add("</property>");
            newFile.Add("<property name=\"Text\">Draw Tools</property>");
            newFile.Add("<property name=\"TabsPosition\">Bottom</property>");
            newFile.Add("<property name=\"TabsScroll\">false</property>");
            newFile.Add("<property name=\"ImageIndex\">2</property>");
            newFile.Add("<property name=\"Tabbed\">false</property>");
            newFile.Add("<property name=\"FloatLocation\">@3,X=322@3,Y=302</property>");
            newFile.Add("<property name=\"Dock\">Float</property>");
            newFile.Add("<property name=\"Visibility\">Hidden</property>");
            newFile.Add("<property name=\"XtraID\">2</property>");
            newFile.Add("<property name=\"Count\">0</property>");
            newFile.Add("<property name=\"ID\">3c6d6826-6963-4fbe-8274-4df0462d8136</property>");
            newFile.Add("<property name=\"XtraActiveChildID\">-1</property>");
            newFile.Add("<property name=\"Hint\" />");
            newFile.Add("<property name=\"XtraZIndex\">-1</property>");
            newFile.Add("<property name=\"XtraBounds\">@6,X=-32768@6,Y=-32768@3,Width=200@3,Height=200</property>");
            newFile.Add("<property name=\"SavedIndex\">1</property>");
            newFile.Add("<property name=\"XtraSavedParentID\">-1</property>");
            newFile.Add("<property name=\"SavedTabbed\">false</property>");
            newFile.Add("<property name=\"SavedDock\">Float</property>");
            newFile.Add("<property name=\"XtraAutoHideContainerDock\">Float</property>");
            newFile.Add("</property>");

            return newFile;
        }


        /// <summary>
        /// Lets the user choose a layout file and loads it. stillLoading is cleared here after the
        /// call, which also covers an exception inside LoadLayout(string) that leaves the flag set.
        /// </summary>
        private void LoadLayout()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = PathSettings.LayoutPath;
            openFileDialog1.DefaultExt = "xml";
            openFileDialog1.Filter = "XML files (*.xml)|*.xml|All files|*.*";
            openFileDialog1.AddExtension = true;
            openFileDialog1.Multiselect = false;
            openFileDialog1.Title = "Load Custom Layout";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {

                stillLoading = true;
                LoadLayout(openFileDialog1.FileName);
                stillLoading = false;
            }
        }

        /// <summary>
        /// Restores a layout in dependency order: docking first, so the panels and their saved IDs
        /// exist; then the tabbed view when its ".tv" file exists; then the toolbar and styles.
        /// Next the panel-ID map is read back and a control is rebuilt in each listed panel. A
        /// missing file returns at once with nothing changed. Any exception is logged; the wait
        /// cursor and stillLoading are then not reset here.
        /// </summary>
        private void LoadLayout(string filename)
        {
            try
            {
                if (!File.Exists(filename))
                    return;

                stillLoading = true;

                Wait(true);

                siStatus1.Caption = "Loading custom layout...";

                SuspendLayout();

                FileInfo fileInfo = new FileInfo(filename);
                // Same base-name rule as SaveLayout, so the companion file names line up with
                // those written at save time.
                string fNameNoExt = fileInfo.Name.Remove(fileInfo.Name.LastIndexOf('.'));

                dockManagerMain.RestoreLayoutFromXml(filename);
                if ( File.Exists(filename + ".tv"))
                    tabbedView1.RestoreLayoutFromXml(filename + ".tv");

                rcMain.Manager.RestoreLayoutFromXml(fileInfo.DirectoryName + @"\" + fNameNoExt + "_rc.xbs");
                if (File.Exists(fileInfo.DirectoryName + @"\" + fNameNoExt + "_rc.xbs"))
                    rcMain.Toolbar.RestoreLayoutFromXml(fileInfo.DirectoryName + @"\" + fNameNoExt + "_rc.xbs");

                siStatus1.Caption = "Loading custom layout...Docking restored...";
                ReLoadStyleSettings(fileInfo.DirectoryName + @"\" + fNameNoExt + "_stylesettings.xbs", false);

                siStatus1.Caption = "Loading custom layout...Style settings restored...";


                string restoreTest = "go through tabs, check name, load controls";

                // Resuming and then suspending again applies the layout queued by the docking and
                // style restore before any control is created.
                ResumeLayout(); SuspendLayout();


                // Fills htControlIDs from the ".pid" file. It is then read as a map from panel ID
                // string to ControlTypes value.
                ReloadControlIDFromFile(fileInfo.DirectoryName + @"\" + fNameNoExt + "_cntrlpnlids.pid", false);

                

                foreach (DockPanel page in dockManagerMain.Panels)
                {
                    // Panels whose ID is not in the map, such as panels that had no hosted control
                    // when saved, keep their restored state and get no control.
                    if (htControlIDs.ContainsKey(page.ID.ToString()))
                    {
                        object objControlType = htControlIDs[page.ID.ToString()];
                        
                        // The control first gets LoadData with a drag object whose third argument
                        // is null. Its saved properties are then loaded from the per-panel file,
                        // after LoadData has run. Example: a map entry for a panel ID with
                        // ORDERBOOK yields a new OrderBookControl filled from "<base>_<that
                        // ID>.xbs".
                        UserControlBase uc = CreateControl(
                                                new DragObjectClass(
                                                    DragObjectTypes.CONTROL,
                                                    (ControlTypes)objControlType,
                                                    null
                                                    )
                                            );

                        uc.Dock = DockStyle.Fill;

                        uc.LoadProperties(fileInfo.DirectoryName + @"\" + fNameNoExt + "_" + page.ID.ToString() + ".xbs", false);

                        page.Controls.Add(uc);
                    }
                }

                siStatus1.Caption = "Loading custom layout...Tab Controls restored...";

                #region Dock Friendly tab name

                DockPanel providerPanel = null;
                DockPanel tradingPanel = null;
                
                bool providerSet = false;
                bool tradindSet = false;
                
                // Looks for the panels captioned "Providers" and "Trading", stopping once both
                // have been seen, and then removes both from the dock manager.
                foreach (DockPanel page in dockManagerMain.Panels)
                {
                    if (providerSet && tradindSet)
                    {
                        break;
                    }
                    else
                    {
                        if (page.Text == "Providers")
                        {
                            providerPanel = page as DockPanel;
                            providerSet = true;
                        }
                        
                        if (page.Text == "Trading")
                        {
                            tradingPanel = page as DockPanel;
                            tradindSet = true;
                        }
                    }
                }

                dockManagerMain.RemovePanel(providerPanel);
                dockManagerMain.RemovePanel(tradingPanel);
                

                #endregion



                ResumeLayout();

                siStatus1.Caption = "Custom layout loaded successfully";
                statusTimer.Enabled = true;

                log.Info("Layout Loaded - OK");
                // Recorded only when the whole load succeeds, and then shown to the user.
                DefaultAppSettings.LastLoadedLayout2 = filename;
                DisplayLastLoadedLayout();

                Wait(false);

                // Cleared only on the success path.
                stillLoading = false;

            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }


    }
}
