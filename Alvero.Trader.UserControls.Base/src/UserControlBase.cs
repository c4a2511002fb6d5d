/*
 * A base for hosted user controls. It keeps a key/value property table that can be written to a
 * file and read back with binary or SOAP serialization. It lets hosts hook drag-drop,
 * instrument-selection and closing events, and offers virtual members that subclasses override.
 * The ID and Name setters copy their values into the table so they are saved with it, and Closing
 * is raised from Dispose. Layout setup runs only when IniUserControl is called.
 */
using DevExpress.XtraEditors;
using Alvero.Trader.Data;
using Alvero.Trader.Shared;
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;

namespace Alvero.Trader.UserControls.Base
{
    public delegate void UserControlBaseDragEventDelegate(DragObjectClass sender);
    public delegate void UserControlBaseFocusEventDelegate(object sender, EventArgs e);
    public delegate void UserControlBaseNameEventDelegate(ControlActions action, UserControlBase sender, object data);
    public delegate void SelectControlEventDelegate(Instrument instrument);

    public class UserControlBase : XtraUserControl
    {
        public event UserControlBaseDragEventDelegate OnBaseDragDrop;
        public event UserControlBaseNameEventDelegate OnNameChangeRequest;
        public event SelectControlEventDelegate OnInstrumentSelection;

        private string id;
        private AppFlavour appflavour;

        /// <summary>
        /// These descriptive members default to ControlTypes.Default or empty strings, and their
        /// setters throw the value away, so subclasses override the ones they use.
        /// </summary>
        public virtual ControlTypes ControlType { get { return ControlTypes.Default; } }
        public virtual string Description { get { return string.Empty; } set { } }
        public virtual string FriendlyName { get { return string.Empty; } set { } }
        public virtual string Namespace { get { return string.Empty; } }
        public virtual string FullName { get { return string.Empty; } }
        public virtual string MenuGroup { get { return string.Empty; } }
        public virtual string ImageKey { get { return string.Empty; } }
        public virtual string Title { get { return string.Empty; } set { } }

        public event EventHandler<EventArgs> Closing;

        private void OnClosing() {
            if (Closing != null)
                Closing(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            // Closing is raised before the base disposal runs, so handlers still see a live
            // control; it fires whether disposing is true or false.
            OnClosing();
            base.Dispose(disposing);
        }

        private Hashtable properties = new Hashtable();
        public Hashtable Properties
        {
            // Returns a shallow copy, so callers who add or remove keys leave the control's own
            // table unchanged, though the stored values are shared.
            get { return (Hashtable)properties.Clone(); }
        }

        public string ID
        {
            get
            {
                // The first read makes a new GUID and stores it under "ID", so a control whose ID
                // was never set still saves one with its properties.
                if (id == null)
                {
                    id = Guid.NewGuid().ToString();
                    this.SaveProperty("ID", id);
                }
                return id;

            }
            set { id = value; this.SaveProperty("ID", value); }
        }

        /// <summary>
        /// Hides the control's Name so that each assignment through this type, including the one in
        /// InitializeComponent, is also stored under "Name" in the property table.
        /// </summary>
        public string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
                SaveProperty("Name", value);
            }
        }

        public AppFlavour ApplicationFlavour
        {
            get { return appflavour; }
            set { appflavour = value; }
        }

        public UserControlBase()
        {
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControlBase
            // 
            this.AllowDrop = true;
            this.Name = "UserControlBase";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// AllowDrop and the "UserControlBase" name are applied here rather than in the
        /// constructor, so they take effect only once a host or subclass calls this.
        /// </summary>
        public virtual void IniUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised only when there are subscribers; with none the call does nothing.
        /// </summary>
        public void FireBaseDragDropEvent(DragObjectClass sender)
        {
            if (OnBaseDragDrop != null)
                OnBaseDragDrop(sender);
        }

        public void FireBaseInstrumentSelect(Instrument sender)
        {
            if (OnInstrumentSelection != null)
                OnInstrumentSelection(sender);

        }

        /// <summary>
        /// Only CHANGENAME has an effect: it sets the Text of the parent's parent to data, which
        /// must be a string. Other actions, a missing parent chain or null data change nothing, and
        /// any exception, such as a failed cast, is caught and goes no further.
        /// </summary>
        public void FireActionRequestEvent(ControlActions action, object data)
        {
            try
            {
                switch (action)
                {
                    case ControlActions.CHANGENAME:
                        if (this.Parent != null && this.Parent.Parent != null)
                            if (data != null)
                                this.Parent.Parent.Text = (string)data;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                string st = "why?" + ex.Message;
            }
        }

        public virtual void ChangeTitle()
        {
        }

        /// <summary>
        /// Adds the key or replaces its value, so a key is never stored twice; a null key makes
        /// Hashtable throw.
        /// </summary>
        public void SaveProperty(String key, Object value)
        {
            if (properties.ContainsKey(key))
            {
                properties[key] = value;
            }
            else
            {
                properties.Add(key, value);
            }
        }
        /// <summary>
        /// Returns null both when the key is absent and when it was stored with a null value.
        /// </summary>
        public Object GetProperty(String key)
        {
            if (properties.ContainsKey(key))
            {
                return properties[key];
            }
            else return null;
        }

        /// <summary>
        /// Any existing file is deleted and recreated, and the whole table, including the ID and
        /// Name entries, is written with the chosen formatter; LoadProperties must be given the
        /// same flag.
        /// </summary>
        public virtual void SavePropertiesToFile(string filename, bool binaryformatter)
        {
            if (File.Exists(filename))
                File.Delete(filename);
            if (binaryformatter)
            {
                BinaryFormatter bf = new BinaryFormatter();
                using (FileStream fs = new FileStream(filename, FileMode.Create))
                {
                    bf.Serialize(fs, properties);
                }
            }
            else
            {
                SoapFormatter bf = new SoapFormatter();
                using (FileStream fs = new FileStream(filename, FileMode.Create))
                {
                    bf.Serialize(fs, properties);
                }
            }
        }
        /// <summary>
        /// A missing file leaves the current table as it is. Otherwise the table is cleared first,
        /// so if deserialization throws it stays empty. The loaded ID and Name entries are not
        /// applied back to the id field or the control's name.
        /// </summary>
        public virtual void LoadProperties(string filename, bool binaryformatter)
        {
            if (File.Exists(filename))
            {
                properties.Clear();
                if (binaryformatter)
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    using (FileStream fs = new FileStream(filename, FileMode.Open))
                    {
                        properties = (Hashtable)bf.Deserialize(fs);
                    }
                }
                else
                {
                    SoapFormatter bf = new SoapFormatter();
                    using (FileStream fs = new FileStream(filename, FileMode.Open))
                    {
                        properties = (Hashtable)bf.Deserialize(fs);
                    }
                }
            }
        }

        /// <summary>
        /// By default both arguments are ignored and 0 is returned; subclasses supply the real
        /// behaviour.
        /// </summary>
        public virtual int ChangeSymbol(string datapath, int updown)
        {
            return 0;
        }

        public virtual void LoadData(DragObjectClass dragObject)
        {
        }

        public virtual void UpdateInstrument(Instrument instrument)
        {
        }

        public virtual void ApplySettings()
        {
        }
    }
}
