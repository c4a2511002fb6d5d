/*
 * Hosts trading user controls inside a DevExpress form and saves and restores them as a layout.
 * Controls arrive by drag and drop, by a keyboard shortcut or from a saved layout, and each of
 * these routes ends in AddControl, which records the control in controllist under its ID and adds
 * it to the form. controllist drives saving: one SOAP list file describes the hosted controls, and
 * each control writes its own properties file beside that list. Loading reads the list back,
 * rebuilds each control by reflection and restores its properties. Events raised by hosted
 * controls are either handled here or passed on through the host's own events, depending on the
 * host style.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;

using System.Reflection;
using DevExpress.XtraBars;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NLog;

using Alvero.Trader.Shared;
using Alvero.Trader.Shared.Chart;
using Alvero.Trader.UserControls.Base;
using Alvero.Trader.UserControls.EasyChart;
using Alvero.Trader.UserControls.PortFolioManager;
using Alvero.Trader.UserControls.QuotesTrading;
using Alvero.Trader.UserControls.Financials;
using Alvero.Trader.Framework.Forms;
using Alvero.Trader.Data;

namespace Alvero.Trader.Framework
{
  public class ControlHost : DevExpress.XtraEditors.XtraForm
  {
    private AppFlavour appFlavour;
    /// <summary>
    /// Maps UserControlBase.ID to the hosted control. Saving reads this table rather than Controls,
    /// so a control added without AddControl is not written to the layout.
    /// </summary>
    private System.Collections.Hashtable controllist = new System.Collections.Hashtable();
    /// <summary>
    /// Set by ControlHost_DragEnter and read by ControlHost_DragDrop; DragEnter and DragLeave reset
    /// it to null so a stale object is not dropped.
    /// </summary>
    private DragObjectClass dragObject;

    /// <summary>
    /// Passed through unchanged to every control's LoadProperties and SavePropertiesToFile call, so
    /// the load and save paths always agree on the format.
    /// </summary>
    private bool binaryformatter = false;
    /// <summary>
    /// Static and shared by all hosts; each constructor call reassigns it from LogManager.
    /// </summary>
    private static Logger log;

    /// <summary>
    /// Optional context menu, set only by the four-argument constructor; while it is null, right
    /// clicks do nothing.
    /// </summary>
    private PopupMenu popmenu = null;

    private ControlHostStyle cntrlHostStyle;

    private System.ComponentModel.IContainer components = null;

    private System.Drawing.Icon formIcon;
    public System.Drawing.Icon FormIcon
    {
      get { return formIcon; }
      set { formIcon = value; }
    }

    public ControlHostStyle CntrlHostStyle
    {
      get { return cntrlHostStyle; }
      set { cntrlHostStyle = value; }
    }

    string id = null;
    /// <summary>
    /// Created lazily as a new GUID on first read and kept after that. ControlHost_MouseClick
    /// publishes it so the menu can tell which host opened it.
    /// </summary>
    public string ID
    {
      get
      {
        if (id == null)
        {
          id = Guid.NewGuid().ToString();
        }
        return id;
      }
      set { id = value; }
    }

    public event ControlHasFocusEventDelegate OnControlHasFocus;
    public event ControlNameChangeEventDelegate OnControlNameChange;
    public event ControlDropThroughEventDelegate OnControlDropThrough;

    public event System.Windows.Forms.KeyEventHandler OnMenuPop;

    /// <summary>
    /// Every other constructor chains to this one, so designer setup, the logger and the Disposed
    /// hook always run first.
    /// </summary>
    public ControlHost()
    {
      InitializeComponent();
      log = LogManager.GetCurrentClassLogger();
      this.Disposed +=new EventHandler(ControlHost_Disposed);
    }

    /// <summary>
    /// An empty caption keeps the "ControlFrame" text set by InitializeComponent.
    /// </summary>
    public ControlHost(string caption, AppFlavour applicationFlavour) : this()
    {
      appFlavour = applicationFlavour;
      if (caption != string.Empty)
        this.Text = caption;
    }

    /// <summary>
    /// Only the DockManager style needs extra setup; the other styles rely on the stored value
    /// alone.
    /// </summary>
    public ControlHost(string caption, AppFlavour applicationFlavour, ControlHostStyle hostStyle) : this(caption,applicationFlavour)
    {
      cntrlHostStyle = hostStyle;

      switch (hostStyle)
      {
        case ControlHostStyle.DockManager:
          SetupDockManager();
          break;
      }
    }

    public ControlHost(string caption, AppFlavour applicationFlavour, ControlHostStyle hostStyle, PopupMenu menu)
      : this(caption, applicationFlavour, hostStyle)
    {
      this.popmenu = menu;
    }

    ~ControlHost()
    {
      this.Controls.Clear();
    }

    /// <summary>
    /// Disposes each child control when the form is disposed, including the user controls added
    /// through AddControl.
    /// </summary>
    private void ControlHost_Disposed(object sender, EventArgs e)
    {
      foreach (Control ctr in this.Controls)
      {
        ctr.Dispose();
      }
    }

    private void ControlHost_FormClosed(object sender, FormClosedEventArgs e)
    {
      log.Info(this.Text + " Closed");
    }

    private void ControlHost_FormClosing(object sender, FormClosingEventArgs e)
    {
      log.Info(this.Text + " Closing");
    }

    #region Dragndrop and Events
    /// <summary>
    /// Handles requests raised by hosted controls. For ChangeText, the Tabcontrol style and any
    /// unlisted style pass the new name to OnControlNameChange so the owner can retitle its tab;
    /// the Form and DockManager styles retitle this window instead. Any exception is logged and
    /// swallowed.
    /// </summary>
    private void uc_OnNameChangeRequest(ControlActions action, UserControlBase sender, Object data )
    {
      try
      {
        switch (action)
        {
          case ControlActions.ChangeText:
            string friendlyName = (string)data;
            switch (CntrlHostStyle)
            {
              case ControlHostStyle.Tabcontrol:
                OnControlNameChange.Invoke(sender, friendlyName);
                break;
              case ControlHostStyle.Form:
                this.Text = friendlyName;
                break;
              case ControlHostStyle.DockManager:
                this.Text = friendlyName;
                break;
              default:
                OnControlNameChange.Invoke(sender, friendlyName);
                break;
            }
            break;
          case ControlActions.OnRequestQuickSymbol:
            // Opens a modal symbol search for the requesting control. The add-symbol handler is
            // attached only while ShowDialog blocks and is detached afterwards.
            frmSymbolSearcher frm = new frmSymbolSearcher(sender);
            frm.onAddQuickSymbol +=new AddQuickSymbol(f_onAddQuickSymbol);
            frm.ShowDialog();
            frm.onAddQuickSymbol -= new AddQuickSymbol(f_onAddQuickSymbol);
            frm = null;
            break;
        }
      }
      catch (Exception ex)
      {
        log.Error("Error: " + ex.Message);
      }
    }

    /// <summary>
    /// Wraps the chosen instrument as a Column drag object for a CellQuoteControl and forwards it
    /// through OnControlDropThrough, so the listener handles it like a dropped column.
    /// </summary>
    void f_onAddQuickSymbol(Instrument ins, object usercntrl)
    {
      OnControlDropThrough.Invoke(new DragObjectClass(DragObjectTypes.Column,ControlTypes.CellQuoteControl, ins));
    }

    private void uc_OnControlHasFocus(object sender, System.EventArgs e)
    {
      try
      {
        if (OnControlHasFocus != null)
          OnControlHasFocus.Invoke(sender, e);
      }
      catch (Exception ex) 
      {
        log.Error("Error: " + ex.Message);
      }
    }

    /// <summary>
    /// Handles drops that land on a hosted control. The DockManager style creates a new control
    /// here; the other styles forward the object through OnControlDropThrough.
    /// </summary>
    private void uc_OnBaseDragDrop(Alvero.Trader.Shared.DragObjectClass sender)
    {
      try
      {
        if (CntrlHostStyle == ControlHostStyle.DockManager)
        {
          // By operator precedence this reads (Column and (MonthSpreadsQuotesControl or
          // BaseChart)) or Symbol. A Symbol of any control type creates a control, and a Column of
          // type BaseChart does too, but a Column of any other type is ignored.
          if ((sender.DragObjectType == DragObjectTypes.Column) && 
              ((sender.ControlType == ControlTypes.MonthSpreadsQuotesControl) || 
              (sender.ControlType == ControlTypes.BaseChart)) || 
              sender.DragObjectType == DragObjectTypes.Symbol)
          CreateControl(sender);
        }
        else
        {
          if (OnControlDropThrough != null)
            OnControlDropThrough.Invoke(sender);
        }
      }
      catch (Exception ex)
      {
        log.Error("Error: " + ex.Message);
      }
    }

    /// <summary>
    /// Accepts only data offered in the TreeListNode format and reads the DragObjectClass from the
    /// node's Tag. Symbols get a Copy effect and anything else gets None. The loop stops at the
    /// first matching format. If no format matches, dragObject stays null and the effect is left
    /// unchanged.
    /// </summary>
    private void ControlHost_DragEnter(object sender, DragEventArgs e)
    {
      dragObject = null;

      string[] s = e.Data.GetFormats();

      foreach (string f in s)
      {
        if (f.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
        {

          DragObjectClass tmp =
              (DragObjectClass)((TreeListNode)e.Data.GetData(f)).Tag;

          switch (tmp.DragObjectType)
          {
            case DragObjectTypes.Symbol:
              dragObject = tmp;
              e.Effect = DragDropEffects.Copy;
              break;
            default:
              dragObject = null;
              e.Effect = DragDropEffects.None;
              break;
          }

          break;
        }
      } 
    }

    private void ControlHost_DragDrop(object sender, DragEventArgs e)
    {
      if (dragObject != null)
      {
        switch (dragObject.DragObjectType)
        {
          case DragObjectTypes.Symbol:
            // A dropped symbol fills an empty host. After the first control, only the DockManager
            // style accepts more, so a Form-style host keeps a single control.
            if (controllist.Count == 0 || CntrlHostStyle == ControlHostStyle.DockManager)
            {
              CreateControl(dragObject);
            }
            break;
          default:
            OnControlDropThrough.Invoke(dragObject);
            break;
        }
      }
    }

    private void ControlHost_DragLeave(object sender, EventArgs e)
    {
      dragObject = null;
    }
    #endregion

    #region Layout Sections

    private void SetupDockManager()
    {
      this.SuspendLayout();
      cntrlHostStyle = ControlHostStyle.DockManager;
      
      this.ResumeLayout();
    }

    #endregion

    #region Control Creation Section
    /// <summary>
    /// Rebuilds a control from its saved description. ControlProperties.Namespace is loaded as the
    /// assembly name, and FullName is resolved inside it without throwing. Any entry that is
    /// missing, abstract or not a UserControlBase is rejected with InvalidOperationException before
    /// the parameterless constructor is run. The events are wired before IniUserControl runs, which
    /// matches the order used in CreateControl.
    /// </summary>
    private UserControlBase iniUserControlBase(ControlProperties dropObject)
    {
      UserControlBase uc = null;
      System.Reflection.Assembly ass = null;
      ass = System.AppDomain.CurrentDomain.Load(dropObject.Namespace);
      Type controlType = ass.GetType(dropObject.FullName, false, false);
      if (controlType == null || controlType.IsAbstract || !typeof(UserControlBase).IsAssignableFrom(controlType))
        throw new InvalidOperationException("Layout entry does not describe a user control: " + dropObject.FullName);
      uc = (UserControlBase)Activator.CreateInstance(controlType);
      ((UserControlBase)uc).ApplicationFlavour = appFlavour;
      uc.OnBaseDragDrop += new UserControlBaseDragEventDelegate(uc_OnBaseDragDrop);
      uc.OnNameChangeRequest += new UserControlBaseNameEventDelegate(uc_OnNameChangeRequest);
      uc.IniUserControl();
      uc.Name = uc.ID;
      return uc;
    }

    /// <summary>
    /// Brings a ready-made control into the host in a fixed order: wire events, set the flavour,
    /// initialise, use the ID as Name, add it, then load its data. Any failure is logged.
    /// ResumeLayout sits after the catch, so it runs even on failure.
    /// </summary>
    public void CreateControl(UserControlBase  uc, DragObjectClass dragObject)
    {
      this.SuspendLayout();
      try
      {
        uc.OnBaseDragDrop += new UserControlBaseDragEventDelegate(uc_OnBaseDragDrop);
        uc.OnNameChangeRequest += new UserControlBaseNameEventDelegate(uc_OnNameChangeRequest);
        
        uc.ApplicationFlavour = appFlavour;
        uc.IniUserControl();
        uc.Name = uc.ID;

        this.AddControl(uc);
        if (CntrlHostStyle == ControlHostStyle.DockManager)
          AddControlToLayout(uc);
        
        if (CntrlHostStyle == ControlHostStyle.Form)
          this.Text = uc.FriendlyName;
        
        uc.LoadData(dragObject);
        // Runs for every style after LoadData, so the caption shows the FriendlyName the control
        // has once loading is done.
        this.Text = uc.FriendlyName;
      }
      catch (Exception ex)
      {
        log.Error("Error: " + ex.Message);
      }

      this.ResumeLayout();
    }

    /// <summary>
    /// Maps a control type to the concrete control to build. Several types share one class; for
    /// example, WatchList builds a QuoteControl just as QuoteControl does. AccountGrid,
    /// NonStandardQuoteControl and any unlisted type create nothing.
    /// </summary>
    public void CreateControl(DragObjectClass newObject)
    {
      switch (newObject.ControlType)
      {
        case ControlTypes.AccountGrid:

          break;
        case ControlTypes.BaseChart:
          CreateControl(new UserChartControl(), newObject);
          break;
        case ControlTypes.LowHighChart:
          CreateControl(new UserChartControl(ChartDataType.LowHigh), newObject);
          break;
        case ControlTypes.OHLCChart:
          CreateControl(new UserChartControl(ChartDataType.OHLC), newObject);
          break;
        case ControlTypes.SENSViewer:
          CreateControl(new SENSViewer(), newObject);
          break;
        case ControlTypes.DepthControl:
          CreateControl(new DepthControl(), newObject);
          break;
        case ControlTypes.OrderEntryControl:
          CreateControl(new OrderEntryControl(appFlavour), newObject);
          break;
        case ControlTypes.OrderTicketGrid:
          CreateControl(new OrderTicketGrid(), newObject);
          break;
        case ControlTypes.QuoteControl:
          CreateControl(new QuoteControl(appFlavour), newObject);
          break;
        case ControlTypes.HorizontalQuoteControl:
          CreateControl(new OrderBookControl(), newObject);
          break;
        case ControlTypes.OptionSpreadsSplitsQuotesControl:
          CreateControl(new QuoteControlOptionSpreadsSplits(appFlavour), newObject);
          // Runs after the inner CreateControl has set the caption to the control's FriendlyName,
          // so these fixed titles replace it. Unmatched values keep the FriendlyName.
          switch (newObject.DragObject.ToString())
          {
            case "FuturesOption":
              this.Text = "Global Options";
              break;
            case "FuturesSpread":
              this.Text = "Global Spreads";
              break;
            case "FuturesSplit":
              this.Text = "Global Splits";
              break;
            case "FuturesDeltaOption":
              this.Text = "Global Delta Options";
              break;
            default:
              break;
          }
          break;
        case ControlTypes.VerticalQuoteControl:
          CreateControl(new OrderEntryControl(appFlavour), newObject);
          break;
        case ControlTypes.NonStandardQuoteControl:
          break;
        case ControlTypes.WatchList:
          CreateControl(new QuoteControl(appFlavour), newObject);
          break;
        case ControlTypes.QuoteTrader:
          CreateControl(new OrderEntryControl(appFlavour), newObject);
          break;
        case ControlTypes.Card:
          CreateControl(new DepthControl(), newObject);
          break;
        case ControlTypes.OpenOrders:
          CreateControl(new OpenOrders(), newObject);
          break;
        case ControlTypes.AccountViewer:
          CreateControl(new FuturesAccountViewer(), newObject);
          break;
        case ControlTypes.Positions:
          CreateControl(new Positions(), newObject);
          break;
        case ControlTypes.ExecutionReportsViewer:
          CreateControl(new ExecutionReports(), newObject);
          break;
        case ControlTypes.AlertView:
          CreateControl(new PortfolioManagerControl(appFlavour), newObject);
          break;
        case ControlTypes.PortFolioManager:
          CreateControl(new PortfolioManagerControl(appFlavour), newObject);
          break;
        case ControlTypes.OrderImportControl:
        // These two types are not built here; they are forwarded to the owner, and only when it
        // has subscribed.
        case ControlTypes.ForwardCurveViewerControl:
          if (OnControlDropThrough != null)
            OnControlDropThrough.Invoke(newObject);
          break;
        case ControlTypes.NewsControl:
          CreateControl(new NewsControl(), newObject);
          break;
        case ControlTypes.StatutoryControl:
          CreateControl(new SENSViewer(), newObject);
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Only the DockManager style leaves docking alone; every other style fills the form with the
    /// control. Hashtable.Add throws on a duplicate ID, and in that case the control is not added
    /// to Controls.
    /// </summary>
    public void AddControl(UserControlBase uc)
    {
      if (!(this.CntrlHostStyle == ControlHostStyle.DockManager))
        uc.Dock = System.Windows.Forms.DockStyle.Fill;

      controllist.Add(uc.ID, uc);
      this.Controls.Add(uc);
    }

    private void AddControlToLayout(UserControlBase uc)
    {
      this.SuspendLayout();
      DockControl(uc,uc.FriendlyName);
      this.ResumeLayout();
    }

    private void DockControl(System.Windows.Forms.Control cntrl, string title)
    {
    }

    #endregion

    #region File Handling Section
    /// <summary>
    /// Sets the flavour before loading, because LoadSavedControl checks it to decide whether
    /// OrderEntryControl entries are restored.
    /// </summary>
    public void LoadLayout(AppFlavour appflavour, string layoutpath)
    {
      appFlavour = appflavour;
      LoadLayout(layoutpath);
    }

    /// <summary>
    /// Replaces the current content. For layoutpath "desk1", a file named "desk1_docmanager.xbs"
    /// switches the host to the DockManager style, and then "desk1_Controls.xbs" is read. Errors
    /// are logged, and layout is resumed either way.
    /// </summary>
    public void LoadLayout(string layoutpath)
    {
      this.SuspendLayout();
      try
      {
        if (this.Controls.Count > 0)
        {
          this.Controls.Clear();
        }
        controllist.Clear();

        if (File.Exists(layoutpath + "_docmanager.xbs"))
        {
          SetupDockManager();
          cntrlHostStyle = ControlHostStyle.DockManager;
        }

        LoadControlsFromFile(layoutpath);
      }
      catch (Exception ex)
      {
        log.Error("Error [fn:LoadLayout]: " + ex.Message);
      }

      this.ResumeLayout();
    }

    /// <summary>
    /// Does nothing when the list file is missing. Otherwise each ControlProperties entry in the
    /// SOAP list is restored in file order.
    /// </summary>
    void LoadControlsFromFile(string layoutpath)
    {
      if (File.Exists(layoutpath + "_Controls.xbs"))
      {
        ArrayList controlinilist = new ArrayList();

        SoapFormatter b = new SoapFormatter();
        b.FilterLevel = TypeFilterLevel.Low;
        using (System.IO.FileStream fs = new System.IO.FileStream(layoutpath + "_Controls.xbs", System.IO.FileMode.Open))
        {
          controlinilist = (ArrayList)b.Deserialize(fs);
        }

        // The foreach casts each element, so an entry of any other type throws and stops the
        // remaining entries from loading.
        foreach (ControlProperties iniObject in controlinilist)
        {
          LoadSavedControl(iniObject, layoutpath);
        }
      }
    }

    /// <summary>
    /// Restoring the saved ID matters because the properties file is named after it, for example
    /// "desk1_" + ID + ".xbs". An OrderEntryControl is restored only under the NeptuneExecutionDesk
    /// or FuturesExecutionDesk flavour; otherwise it is dropped without a message. A failure is
    /// logged, and the caller moves on to the next entry.
    /// </summary>
    private void LoadSavedControl(ControlProperties dropObject, string layoutpath)
    {
      try
      {
        UserControlBase uc = iniUserControlBase(dropObject);
        uc.ID = dropObject.ID;
        uc.Name = dropObject.ID;

        if (uc.ControlType != ControlTypes.OrderEntryControl)
        {
          this.AddControl(uc);
          uc.LoadProperties(layoutpath + "_" + dropObject.ID + ".xbs", binaryformatter);
        }
        else
        {
          if (appFlavour == AppFlavour.NeptuneExecutionDesk || appFlavour == AppFlavour.FuturesExecutionDesk)
          {
            this.AddControl(uc);
            uc.LoadProperties(layoutpath + "_" + dropObject.ID + ".xbs", binaryformatter);
          }
        }
        
      }
      catch (Exception ex)
      {
        log.Error("Error: " + ex.Message);
      }
    }

    /// <summary>
    /// Writes the control list first and then one properties file per control, using the same
    /// layoutPath prefix that LoadLayout expects.
    /// </summary>
    public void SaveLayout(string layoutPath)
    {
      try
      {
        SaveControlsToFile(layoutPath + "_Controls.xbs");

        SaveControlProperties(layoutPath);

        if (this.CntrlHostStyle == ControlHostStyle.DockManager)
        {
          SetCloseOnHide(false);
          SetCloseOnHide(true);
        }
      }
      catch (Exception ex)
      {
        log.Error("Error: " + ex.Message);
      }
    }

    /// <summary>
    /// Writes a ControlProperties entry for every control in controllist, copying just enough to
    /// find the type again and restore the ID. Any existing file is deleted and then recreated.
    /// </summary>
    public void SaveControlsToFile(string filename)
    {
      ArrayList controlSaveList = new ArrayList();
      ControlProperties ct = null;
      foreach (UserControlBase ctr in controllist.Values)
      {
          ct = new ControlProperties();
          ct.FullName = ctr.FullName;
          ct.Namespace = ctr.Namespace;
          ct.FriendlyName = ctr.FriendlyName;
          ct.Description = ctr.Description;
          ct.ID = ctr.ID;
          ct.Name = ctr.Name;
          controlSaveList.Add(ct);
      }

      if (File.Exists(filename))
        File.Delete(filename);

      SoapFormatter b = new SoapFormatter();
      using (FileStream fs = new FileStream(filename, FileMode.Create))
      {
        b.Serialize(fs, controlSaveList);
      }
    }

    /// <summary>
    /// Same as the one-argument SaveLayout but uses the filtering list writer. The tab name is used
    /// only in the log text.
    /// </summary>
    public void SaveLayout(string layoutPath, string tabname)
    {
      try
      {
        SaveControlsToFile(layoutPath + "_Controls.xbs", tabname);

        SaveControlProperties(layoutPath);

        if (this.CntrlHostStyle == ControlHostStyle.DockManager)
        {
          SetCloseOnHide(false);
          SetCloseOnHide(true);
        }
      }
      catch (Exception ex)
      {
        log.Error("Error: " + ex.Message);
      }
    }

    /// <summary>
    /// Leaves OrderEntryControl entries out of the list unless the flavour is one of the two
    /// execution desks, and logs a line describing each entry it leaves out.
    /// </summary>
    public void SaveControlsToFile(string filename , string tabname)
    {
      ArrayList controlSaveList = new ArrayList();
      ControlProperties ct = null;
      foreach (UserControlBase ctr in controllist.Values)
      {
        ct = new ControlProperties();
        ct.FullName = ctr.FullName;
        ct.Namespace = ctr.Namespace;
        ct.FriendlyName = ctr.FriendlyName;
        ct.Description = ctr.Description;
        ct.ID = ctr.ID;
        ct.Name = ctr.Name;
        string str = "Tabname:" + tabname + " :: Fullname:" + ct.FullName + " :: Namespace:" + ct.Namespace + " :: FriendlyName:" + ct.FriendlyName + " :: Description:" + ct.Description;
        if (ctr.ControlType != ControlTypes.OrderEntryControl)
        {
          controlSaveList.Add(ct);
        }
        else
        {
          if (appFlavour == AppFlavour.FuturesExecutionDesk || appFlavour == AppFlavour.NeptuneExecutionDesk)
          {
            controlSaveList.Add(ct);
          }
          else
          {
            log.Error(str);
          }
        }
      }

      if (File.Exists(filename))
        File.Delete(filename);

      SoapFormatter b = new SoapFormatter();
      using (FileStream fs = new FileStream(filename, FileMode.Create))
      {
        b.Serialize(fs, controlSaveList);
      }
    }

    /// <summary>
    /// Writes a properties file for every control in controllist, whichever list writer ran, named
    /// "&lt;layoutPath&gt;_&lt;ID&gt;.xbs".
    /// </summary>
    public void SaveControlProperties(string layoutPath)
    {
          foreach (UserControlBase ucb in controllist.Values)
          {
            ucb.SavePropertiesToFile(layoutPath + "_" + ucb.ID + ".xbs", binaryformatter);
          }
    }

    private void SetCloseOnHide(bool value )
    {
    }

    /// <summary>
    /// Sends the symbol step to the focused chart if there is one, otherwise to the first chart in
    /// Controls. It returns that control's result, or 0 when the host has no chart. The BaseType
    /// check matches only direct subclasses of UserControlBase.
    /// </summary>
    public int ChangeSymbolKey(string datapath, int updown)
    {
      foreach (Control ctr in this.Controls)
      {
        if(ctr.GetType().BaseType == typeof(Alvero.Trader.UserControls.Base.UserControlBase) && 
           ((UserControlBase)ctr).ControlType == ControlTypes.BaseChart && 
           ctr.ContainsFocus)
        {
          return CallControlChangeSymbolKey((UserControlBase)ctr,datapath,updown);
          
        }
      }

      //**No control has focus >>>Change first chart Control
      foreach (Control ctr in this.Controls)
      {
        if (ctr.GetType().BaseType == typeof(Alvero.Trader.UserControls.Base.UserControlBase) &&
           ((UserControlBase)ctr).ControlType == ControlTypes.BaseChart)
        {
          return CallControlChangeSymbolKey((UserControlBase)ctr, datapath, updown);
        }
      }

      return 0;
    }

    private int CallControlChangeSymbolKey(UserControlBase c, string datapath, int updown)
    {
      return c.ChangeSymbol(datapath, updown);
    }

    /// <summary>
    /// Pushes the selected instrument to the hosted controls whose type follows instrument
    /// selection. The DockManager style does nothing here. QuoteControl is not in this list.
    /// </summary>
    public void InstrumentSelection(Instrument instrument)
    {
      if (this.CntrlHostStyle == ControlHostStyle.DockManager)
      {
      }
      else
      {
        foreach (Control ctr in this.Controls)
        {
          if (ctr.GetType().BaseType == typeof(Alvero.Trader.UserControls.Base.UserControlBase))
          {
            switch (((UserControlBase)ctr).ControlType)
            {
              case ControlTypes.SpreadLadder:
              case ControlTypes.BaseChart:
              case ControlTypes.StatutoryControl:
              case ControlTypes.DepthControl:
              case ControlTypes.OptionLadder:
              case ControlTypes.NewsControl:
              case ControlTypes.VerticalQuoteControl:
              case ControlTypes.AccountGrid:
              case ControlTypes.OrderTicketGrid:
              case ControlTypes.OrderEntryControl:
                ((UserControlBase)ctr).UpdateInstrument(instrument);
                break;
              default:
                break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Same as the one-argument overload, but QuoteControl is also updated when updateWatchList is
    /// true.
    /// </summary>
    public void InstrumentSelection(Instrument instrument, bool updateWatchList)
    {
      if (this.CntrlHostStyle == ControlHostStyle.DockManager)
      {
      }
      else
      {
        foreach (Control ctr in this.Controls)
        {
          if (ctr.GetType().BaseType == typeof(Alvero.Trader.UserControls.Base.UserControlBase))
          {
            switch (((UserControlBase)ctr).ControlType)
            {
              case ControlTypes.SpreadLadder:
              case ControlTypes.BaseChart:
              case ControlTypes.StatutoryControl:
              case ControlTypes.DepthControl:
              case ControlTypes.OptionLadder:
              case ControlTypes.NewsControl:
              case ControlTypes.VerticalQuoteControl:
              case ControlTypes.AccountGrid:
              case ControlTypes.OrderTicketGrid:
              case ControlTypes.OrderEntryControl:
                ((UserControlBase)ctr).UpdateInstrument(instrument);
                break;
              case ControlTypes.QuoteControl:
                //Dont change quotecontrol if we are setting this instrument as favorite from the QuoteControl.
                if (updateWatchList)
                  ((UserControlBase)ctr).UpdateInstrument(instrument);
                break;
              default:
                break;
            }
          }
        }
      }
    }

    /// <summary>
    /// Calls ApplySettings on each direct UserControlBase subclass except under the DockManager
    /// style. The first exception stops the loop and is logged.
    /// </summary>
    public void ApplySettings()
    {
      try
      {
        if (cntrlHostStyle == ControlHostStyle.DockManager)
        {
        }
        else
        {
          foreach (Control ctr in this.Controls)
          {
            if (ctr.GetType().BaseType == typeof(Alvero.Trader.UserControls.Base.UserControlBase))
            {
              ((UserControlBase)ctr).ApplySettings();
            }
          }
        }
      }
      catch (Exception ex)
      {
        log.Error("Error: " + ex.Message);
      }
    }

    /// <summary>
    /// KeyPreview is set in InitializeComponent, so this handler sees keys before the focused child
    /// does. Ctrl+F11 or Ctrl+Q raises OnMenuPop only in the Form style.
    /// </summary>
    private void ControlHost_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Control && (e.KeyCode == Keys.F11 ||e.KeyCode == Keys.Q))
      {
          if( OnMenuPop!=null && cntrlHostStyle == ControlHostStyle.Form)
            OnMenuPop.Invoke(sender, e);
      }

      // In the two execution-desk flavours these key values open a new OrderEntryControl, built
      // with an empty DragObjectClass.
      if ((e.KeyValue == 111 || e.KeyValue == 191 ) )
      {
        if(appFlavour == AppFlavour.FuturesExecutionDesk || appFlavour== AppFlavour.NeptuneExecutionDesk)
          CreateControl(new OrderEntryControl(this.appFlavour), new DragObjectClass());
      }

    }
    #endregion

    /// <summary>
    /// Publishes this host's ID in PathSettings while the popup is open, so menu actions can find
    /// the host. popmenu_CloseUp clears the ID again.
    /// </summary>
    private void ControlHost_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Right && popmenu != null)
      {
        popmenu.CloseUp += new EventHandler(popmenu_CloseUp);
        PathSettings.ControlHostID = this.ID;
        popmenu.ShowPopup(Control.MousePosition);
      } 
    }

    void popmenu_CloseUp(object sender, EventArgs e)
    {
      PathSettings.ControlHostID = string.Empty;
    }

    /// <summary>
    /// Disposes designer components; the hosted user controls are disposed by ControlHost_Disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Turns on AllowDrop and KeyPreview and wires the form events that the drag-and-drop, key and
    /// menu handlers above depend on.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlHost));
      this.SuspendLayout();
      this.AllowDrop = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(591, 361);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Name = "ControlHost";
      this.ShowInTaskbar = false;
      this.Text = "ControlFrame";
      this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ControlHost_MouseClick);
      this.DragLeave += new System.EventHandler(this.ControlHost_DragLeave);
      this.DragDrop += new System.Windows.Forms.DragEventHandler(this.ControlHost_DragDrop);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ControlHost_FormClosed);
      this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ControlHost_DragEnter);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ControlHost_FormClosing);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ControlHost_KeyDown);
      this.ResumeLayout(false);
    }

    #endregion

  }
}
