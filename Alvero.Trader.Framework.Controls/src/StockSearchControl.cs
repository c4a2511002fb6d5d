/*
 * Filters the instruments InstrumentManager offers for search on every change to the search box,
 * and binds a new list to the grid, which Results then returns. A double-click turns the focused
 * row into a chart payload for ControlDoubleClick. Key presses in either child are passed on
 * through ControlKeyDown with this control as sender, so the owner sees a single source.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;

namespace Alvero.Trader.Framework.Controls
{
    /// <summary>
    /// Search box over a grid of instruments: typing lists those whose symbol or name contains the
    /// text; double-clicking a row raises ControlDoubleClick with a chart payload for it.
    /// </summary>
    public class StockSearchControl : XtraUserControl
    {
        private TextEdit teSearch;
        private GridControl gcInstruments;
        private GridView gvInstruments;

        public event KeyEventHandler ControlKeyDown;
        public event ControlDoubleClickEventDelegate ControlDoubleClick;

        public StockSearchControl()
        {
            teSearch = new TextEdit();
            teSearch.Dock = DockStyle.Top;
            teSearch.EditValueChanged += new EventHandler(teSearch_EditValueChanged);
            teSearch.KeyDown += new KeyEventHandler(child_KeyDown);

            gvInstruments = new GridView();
            gcInstruments = new GridControl();
            gcInstruments.Dock = DockStyle.Fill;
            gcInstruments.MainView = gvInstruments;
            gcInstruments.DoubleClick += new EventHandler(gcInstruments_DoubleClick);
            gcInstruments.KeyDown += new KeyEventHandler(child_KeyDown);

            // The Fill grid goes in before the top-docked box, so the box is laid out first and
            // the grid fills only the space below it.
            Controls.Add(gcInstruments);
            Controls.Add(teSearch);
        }

        /// <summary>
        /// The instruments listed for the current search text.
        /// </summary>
        public List<Instrument> Results
        {
            // Null until the search text first changes, because only the edit handler sets
            // DataSource.
            get { return gcInstruments.DataSource as List<Instrument>; }
        }

        private void teSearch_EditValueChanged(object sender, EventArgs e)
        {
            // Empty or blank text skips the scan and binds an empty list, which clears the grid.
            string text = teSearch.Text.Trim();
            List<Instrument> found = new List<Instrument>();
            if (text.Length > 0)
            {
                foreach (Instrument instrument in InstrumentManager.GetSearchInstruments())
                {
                    // Case-insensitive ordinal substring match on symbol or name, skipping null
                    // fields; for example, "msf" matches symbol "MSFT". An instrument is added
                    // once even when both fields match.
                    if ((instrument.Symbol != null && instrument.Symbol.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                        || (instrument.Name != null && instrument.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0))
                        found.Add(instrument);
                }
            }
            gcInstruments.DataSource = found;
        }

        private void gcInstruments_DoubleClick(object sender, EventArgs e)
        {
            // The "as" cast yields null when the focused handle gives no Instrument, and then no
            // event is raised.
            Instrument instrument = gvInstruments.GetRow(gvInstruments.FocusedRowHandle) as Instrument;
            if (instrument != null && ControlDoubleClick != null)
                ControlDoubleClick(new DragObjectClass(DragObjectTypes.ChartGridSingleInstrument, ControlTypes.Chart, instrument));
        }

        private void child_KeyDown(object sender, KeyEventArgs e)
        {
            if (ControlKeyDown != null)
                ControlKeyDown(this, e);
        }
    }
}
