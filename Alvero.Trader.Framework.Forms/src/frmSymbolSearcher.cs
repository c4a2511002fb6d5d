/*
 * A small tool window for picking an instrument from a searchable lookup and applying it to the
 * control passed in at construction. There are two ways to make a pick: pressing Return in the
 * lookup or clicking Add. Both look up the current symbol through InstrumentManager and, if an
 * instrument is found, call DoAddSymbol. DoAddSymbol updates the control, raises onAddQuickSymbol
 * and closes the form. KeyUp keeps the edit value in step with the popup's highlighted row, so a
 * Return after arrow-key browsing uses that row.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.Data;
using Alvero.Trader.UserControls.Base;
using Alvero.Trader.Data.Common;

namespace Alvero.Trader.Framework.Forms
{
    public partial class frmSymbolSearcher : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The control passed to the one-argument constructor; DoAddSymbol casts it to
        /// UserControlBase to update it and also hands it to event subscribers.
        /// </summary>
        private object uc;
        public event AddQuickSymbol onAddQuickSymbol;

        /// <summary>
        /// Chains to the parameterless constructor first, so the lookup is fully configured before
        /// the control is stored.
        /// </summary>
        public frmSymbolSearcher(object usercntrl)
            : this()
        {
            uc = usercntrl;
        }

        public frmSymbolSearcher()
        {
            InitializeComponent();
             
            luSymbolSearch.Properties.DataSource = InstrumentManager.GetInstrumentQuickSearchSource();
            // With Symbol as the value member, EditValue holds the symbol string that the handlers
            // pass to GetInstrument; the display member only changes which text is shown.
            luSymbolSearch.Properties.ValueMember = "Symbol";
            if (DefaultAppSettings.QuickSearch == SearchType.Name) luSymbolSearch.Properties.DisplayMember = "Name";
            else luSymbolSearch.Properties.DisplayMember = "Symbol";
            
            // Col up the columsn
            LookUpColumnInfoCollection coll = luSymbolSearch.Properties.Columns;
            coll.Add(new LookUpColumnInfo("Symbol", "Symbol", 0));
            coll.Add(new LookUpColumnInfo("Name", "Name", 0));
            coll.Add(new LookUpColumnInfo("Sector", "Sector", 0));

            // These indexes follow the order the columns were added: Symbol 70, Name 100, Sector
            // 200.
            luSymbolSearch.Properties.Columns[0].Width = 70;
            luSymbolSearch.Properties.Columns[1].Width = 100;
            luSymbolSearch.Properties.Columns[2].Width = 200;
            
            luSymbolSearch.Properties.SortColumnIndex = 0;
            luSymbolSearch.Properties.PopupWidth = 370;
            
            Shown += new EventHandler(frmSymbolSearcher_Shown);
            luSymbolSearch.KeyDown += new KeyEventHandler(luSymbolSearch_KeyDown);
            luSymbolSearch.KeyUp += new KeyEventHandler(luSymbolSearch_KeyUp);

        }

        void frmSymbolSearcher_Shown(object sender, EventArgs e)
        {
            luSymbolSearch.Focus();
        }

        private DragObjectClass AddSymbolFromQuickSearch(Instrument ins)
        {           
            if (ins != null)
            {
                DragObjectClass dObject = new DragObjectClass(DragObjectTypes.Symbol, ControlTypes.UserControlBase,ins);
                return dObject;
            }
            else return new DragObjectClass();
        }

        void luSymbolSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                LookUpEdit luEdit = sender as LookUpEdit;
                // With nothing chosen EditValue is null, so returning here avoids calling ToString
                // on null.
                if (luEdit.EditValue == null) return;
                Instrument ins = InstrumentManager.GetInstrument(luEdit.EditValue.ToString());
                if (ins != null) DoAddSymbol(ins);
            }
        }

        void luSymbolSearch_KeyUp(object sender, KeyEventArgs e)
        {
            LookUpEdit luEdit = sender as LookUpEdit;
            // Arrow keys move the popup highlight without committing it; copying CurrentValue on
            // each key release makes a later Return add the highlighted row.
            if (luEdit.IsPopupOpen && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up))
            {
                DevExpress.XtraEditors.Popup.PopupLookUpEditForm popupLookUpEditForm =
                    luEdit.PopupWindow as DevExpress.XtraEditors.Popup.PopupLookUpEditForm;
                luEdit.EditValue = popupLookUpEditForm.CurrentValue;
            }
        }

        /// <summary>
        /// The control is updated before subscribers are notified, and the form closes last.
        /// </summary>
        private void DoAddSymbol(Instrument ins)
        {
            // Add the instrument to the user control
            UserControlBase ub = (uc as UserControlBase);
            ub.UpdateInstrument(ins);

            // Invoke the delegate so other items can update.
            if(onAddQuickSymbol != null) onAddQuickSymbol.Invoke(ins, uc);
            
            this.Close();
        }

        private void btnAddSymbol_Click(object sender, EventArgs e)
        {
            if (luSymbolSearch.EditValue == null) return;
            Instrument ins = InstrumentManager.GetInstrument(luSymbolSearch.EditValue.ToString());
            if (ins != null) DoAddSymbol(ins);
        }
    }
}
