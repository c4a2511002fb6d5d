/*
 * Shows futures positions from FuturesAccountManager.FuturePositionsTable in a DevExpress grid,
 * formats and colours the profit and loss columns, and follows shared grid style changes.
 * IniUserControl must run after the constructor, because it binds the data and then looks up
 * columns by name. The StyleChanged subscription it adds is removed in Dispose. The drag handlers
 * share dragObject: DragEnter sets or clears it, DragDrop passes it on to FireBaseDragDropEvent,
 * and DragLeave clears it. Grid layout is saved to and loaded from a file next to the base
 * properties file.
 */
using System;
using System.Windows.Forms;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Alvero.Trader.UserControls.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using DevExpress.XtraGrid;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    public partial class Positions : UserControlBase
    {
        #region Private

        private string title;
        /// <summary>
        /// Holds the object from the current drag only while it is an Instrument; null means a drop
        /// does nothing.
        /// </summary>
        private DragObjectClass dragObject = null;

        #endregion

        #region Constructors

        public Positions()
        {
            InitializeComponent();      
        }

        #region Properties

        public override ControlTypes ControlType
        {
            get { return ControlTypes.Positions; }
        }

        public override string Description
        {
            get { return "Positions Viewer"; }
        }

        public override string FriendlyName
        {
            get { return "Positions"; }
        }

        public override string Namespace
        {
            // Namespace and FullName come from the runtime type, so a subclass reports its own
            // names rather than these.
            get { return GetType().Namespace; }
        }

        public override string FullName
        {
            get { return GetType().FullName; }
        }

        public override string MenuGroup
        {
            get { return "Prices & Trading"; }
        }

        public override string ImageKey
        {
            get { return "qoute"; }
        }

        #endregion

        #endregion

        #region Overriden Methods

        public override string Title
        {
            get { return title; }
            set { title = value; }
        }

        #endregion

        #region Public Methods

        public override void IniUserControl()
        {
            // Columns come from this table, so the lookups below need this line to run first. They
            // also need the table to have columns named "Nett P/L", "Gross P/L", "Trading Costs",
            // "Exchange" and "Symbol", because the Columns indexer yields null for an unknown
            // name.
            gridPositions.DataSource = new DevExpress.Data.RealTimeSource() { DataSource = FuturesAccountManager.FuturePositionsTable };

            gridViewPositions.OptionsSelection.EnableAppearanceFocusedRow = false;

            // Only the Nett P/L cell is coloured, not the row: below zero is red and above zero is
            // green. For example, -150 shows red, 200 shows green, and exactly 0 keeps the row's
            // black text.
            var style = new DevExpress.XtraGrid.StyleFormatCondition();
            style.Appearance.ForeColor = Color.Red;
            style.Appearance.Options.UseForeColor = true;
            style.ApplyToRow = false;
            style.Condition = DevExpress.XtraGrid.FormatConditionEnum.Less;
            style.Value1 = 0;
            style.Column = gridViewPositions.Columns["Nett P/L"];
            gridViewPositions.FormatConditions.Add(style);

            style = new DevExpress.XtraGrid.StyleFormatCondition();
            style.Appearance.ForeColor = Color.Green;
            style.Appearance.Options.UseForeColor = true;
            style.ApplyToRow = false;
            style.Condition = DevExpress.XtraGrid.FormatConditionEnum.Greater;
            style.Value1 = 0;
            style.Column = gridViewPositions.Columns["Nett P/L"];
            gridViewPositions.FormatConditions.Add(style);

            // "c0" is currency with no decimals in the current culture, so under en-US 1234.56
            // displays as $1,235.
            gridViewPositions.Columns["Nett P/L"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewPositions.Columns["Nett P/L"].DisplayFormat.FormatString = "c0";

            gridViewPositions.Columns["Gross P/L"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewPositions.Columns["Gross P/L"].DisplayFormat.FormatString = "c0";

            gridViewPositions.Columns["Trading Costs"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gridViewPositions.Columns["Trading Costs"].DisplayFormat.FormatString = "c0";

            gridViewPositions.Columns["Exchange"].Visible = true;
            gridViewPositions.Columns["Symbol"].Visible = false;

            gridViewPositions.BestFitColumns();

            // Calling IniUserControl twice would subscribe twice. SetViewStyle is called here as
            // well so that the current style applies now, not only after the next change.
            GridAppearances.StyleChanged += GridAppearances_StyleChanged;
            GridAppearances.SetViewStyle(gridViewPositions);
        }

        private void GridAppearances_StyleChanged(object sender, EventArgs e)
        {
            GridAppearances.SetViewStyle(gridViewPositions);
        }

        private void QuoteControl_DragEnter(object sender, DragEventArgs e)
        {
            // Reset first so that a drag of anything unsupported leaves nothing for DragDrop to
            // use.
            dragObject = null;
            string[] formats = e.Data.GetFormats();

            foreach (var format in formats)
            {
                // Only the first TreeListNode format is examined, since the loop breaks after it.
                // The node's Tag is assumed to be a DragObjectClass.
                if (format.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
                {
                    var dragObj = (DragObjectClass)((DevExpress.XtraTreeList.Nodes.TreeListNode)e.Data.GetData(format)).Tag;

                    switch (dragObj.DragObjectType)
                    {
                        case DragObjectTypes.Instrument:
                            dragObject = dragObj;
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

        private void QuoteControl_DragDrop(object sender, DragEventArgs e)
        {
            if (dragObject != null)
            {
                FireBaseDragDropEvent(dragObject);                
            }
        }

        private void QuoteControl_DragLeave(object sender, EventArgs e)
        {
            dragObject = null;
        }

        public override void SavePropertiesToFile(string filename, bool binaryformatter)
        {
            // The layout goes to a sibling file, for example "ws.xbs" becomes "ws_pos.xbs". If the
            // name has no ".xbs", the layout path is the same path passed to the base call.
            gridViewPositions.SaveLayoutToXml(filename.Replace(".xbs", "_pos.xbs"));
            base.SavePropertiesToFile(filename, binaryformatter);
        }

        public override void LoadProperties(string filename, bool binaryformatter)
        {
            // Any exception, including a missing layout file, is swallowed. A layout failure does
            // not skip base.LoadProperties.
            try
            {
                gridViewPositions.RestoreLayoutFromXml(filename.Replace(".xbs", "_pos.xbs"));
            }
            catch (Exception)
            {
            }

            // Failures in base loading are swallowed as well, so the control keeps whatever state
            // it already had.
            try
            {
                base.LoadProperties(filename, binaryformatter);
            }
            catch (Exception)
            {
            }
        }

        #endregion 

        ////////////////////
        // For Grid Print //
        ////////////////////
        private void gridControl_KeyDown(object sender, KeyEventArgs e)
        {
            PrintPreview(e.Control, e.KeyCode, gridPositions);
        }

        private void PrintPreview(bool cntrlKey, Keys key, DevExpress.XtraPrinting.IPrintable cntrl)
        {
            // Only Ctrl+E and Ctrl+P are handled here; all other keys fall through with no effect.
            if (cntrlKey && (key == Keys.E || key == Keys.P))
            {
                MessageBox.Show("FIX Printing");
                MessageBox.Show("Printing Library is not found...", "Information",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        } 
    }
}
