/*
 * Shows published financial statements for one or more instruments in a pivot grid, one statement
 * type at a time. Instruments arrive by drag and drop, through UpdateInstrument, from saved
 * settings, or again when the manager reports a financial file update. AddFinancial turns each
 * instrument's Financials into flat report rows kept in the shared list, which it binds as the
 * grid's data source. It then applies the combo box's text as a filter on the hidden Description
 * field. IniUserControl must run first, because it builds the components, fills the combo box and
 * subscribes to UpdateFinished (Dispose unsubscribes).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Alvero.Trader.Data;
using Alvero.Trader.Managers;
using DevExpress.XtraPivotGrid;
using Alvero.Trader.Shared;


namespace Alvero.Trader.UserControls.Financials
{
    public partial class FinancialsControl : Alvero.Trader.UserControls.Base.UserControlBase
    {
        /// <summary>
        /// Static, but assigned again on every IniUserControl call. It is only used to log errors
        /// from LoadProperties.
        /// </summary>
        private static NLog.Logger log;

        public override ControlTypes ControlType { get { return ControlTypes.Financials; } }
        public override string Description { get { return "Financials Viewer"; } }
        public override string FriendlyName { get { return "Financials"; } }
        public override string Namespace { get { return this.GetType().Namespace; } }
        public override string FullName { get { return this.GetType().FullName; } }
        public override string MenuGroup { get { return "Viewers"; } }
        public override string ImageKey { get { return "financial"; } }

        /// <summary>
        /// Set by DragEnter when an acceptable node is dragged in, used by DragDrop, and cleared by
        /// DragLeave so a cancelled drag leaves nothing behind.
        /// </summary>
        DragObjectClass dragObject = null;

        /// <summary>
        /// All rows currently shown, across instruments in compare mode. After the first
        /// AddFinancial it is the grid's data source, and CustomFieldSort indexes it by list source
        /// row, so it must stay the same object the grid is bound to.
        /// </summary>
        List<FinancialsReportClass> list = new List<FinancialsReportClass>();

        /// <summary>
        /// Empty means nothing is shown yet, and the update handler then does nothing. In compare
        /// mode it holds semicolon-joined symbols, such as "ABC;XYZ", which AddFinancial(string)
        /// splits again on reload.
        /// </summary>
        string symbol = "";
        /// <summary>
        /// Copy of the checkbox state taken at the last AddFinancial; it is saved with the other
        /// properties.
        /// </summary>
        bool compare = false;

        public FinancialsControl()
        {
            this.Name = this.ID;
        }

        /// <summary>
        /// Order matters: InitializeComponent must create cbPubFinancials before PopulateFilter
        /// fills it, and the event is hooked last so no update reaches a half-built control.
        /// </summary>
        public override void IniUserControl()
        {
            log = NLog.LogManager.GetCurrentClassLogger();
            base.IniUserControl();
            InitializeComponent();

            PopulateFilter();
            FinancialsManager.UpdateFinished += new EventHandler<Providers.UpdateEventArgs>(FinancialsManager_UpdateFinished);
        }

        /// <summary>
        /// Reloads every stored symbol when a financial file changes; other file types are ignored.
        /// </summary>
        void FinancialsManager_UpdateFinished(object sender, Providers.UpdateEventArgs e)
        {
            if (symbol == "")
                return;
            if (e.FileUpdated == Providers.EODFileUpdated.Financial)
                AddFinancial(symbol);
        }

        /// <summary>
        /// Each entry must match a statement Description exactly, because FilterDescription uses
        /// the selected text as the single included filter value.
        /// </summary>
        void PopulateFilter()
        {
            cbPubFinancials.Properties.Items.Clear();
            cbPubFinancials.Properties.Items.Add("Published Financials - Balance Sheet");
            cbPubFinancials.Properties.Items.Add("Published Financials - Income Statement");
            cbPubFinancials.Properties.Items.Add("Standardised Financials - Cash Flow Statement");
            cbPubFinancials.Properties.Items.Add("Standardised Financials - Income Statement General Supplementary Data");
            cbPubFinancials.Properties.Items.Add("Standardised - Listed - Gold - Cash Flow Statement");
            cbPubFinancials.Properties.Items.Add("Standardised - Listed - Gold - Sundry Data");
            cbPubFinancials.Properties.Items.Add("Standardised Financials - Sundry Data");

            cbPubFinancials.SelectedIndex = 0;
        }

        /// <summary>
        /// Flattens the nested data into one row per line item, repeating the company and statement
        /// fields on each row; for example, 2 years × 3 statements × 40 items gives 240 rows.
        /// </summary>
        List<FinancialsReportClass> GetReportData(string symbol)
        {
            List<Data.Financial.Financials> fin = FinancialsManager.GetFinancialFiles(symbol);

            List<FinancialsReportClass> list = new List<FinancialsReportClass>();

            foreach (Data.Financial.Financials f in fin)
            {
                FinancialsReportClass frc = new FinancialsReportClass();

                string FinancialSymbol = f.Symbol;
                string CompanyFullName = f.CompanyFullName;
                string CompanyShortName = f.CompanyShortName;
                int FinancialYear = f.FinancialYear;
                string Currency = f.Currency;
                int YearEndMonth = f.YearEndMonth;
                int MonthsCovered = f.MonthsCovered;

                foreach (Data.Financial.FinancialStatement fs in f.FinancialStatements)
                {
                    string Code = fs.Code;
                    string Description = fs.Description;

                    foreach (Data.Financial.StatementLineItem sli in fs.LineItems)
                    {
                        list.Add(new FinancialsReportClass(
                            f.Symbol,
                            f.CompanyShortName,
                            f.CompanyFullName,
                            f.FinancialYear,
                            f.Currency,
                            f.YearEndMonth,
                            f.MonthsCovered,
                            fs.Code,
                            fs.Description,
                            sli.LineItem,
                            sli.ShortName,
                            sli.FinancialData
                        ));
                    }
                }
            }

            return list;
        }

        void AddFinancial(string symbol)
        {
            // Each semicolon-separated part is looked up as its own instrument, so a saved compare
            // set reloads every member.
            string[] valrstrs = symbol.Split(';');
            foreach (string s in valrstrs)
            {
                AddFinancial(InstrumentManager.GetInstrument(s));
            }
        }
        void AddFinancial(Instrument ins)
        {
            compare = chCompareMode.Checked;

            // Without compare mode, the new instrument replaces whatever was shown.
            if( !chCompareMode.Checked )
            {
                symbol = ins.Symbol;
                list.Clear();
            }
            else
            {
                // In compare mode the symbol is appended unless the joined string already contains
                // it.
                if (symbol == "")
                    symbol = ins.Symbol;
                else if (!symbol.Contains(ins.Symbol))
                    symbol = symbol + ";" + ins.Symbol;
                
            }


            // Skips loading if rows for this instrument already exist, matched on the first three
            // characters of its symbol; for example, "ABC.XX" matches rows whose Symbol is "ABC".
            // Symbols shorter than three characters make Substring throw.
            foreach (var f in list)
            {
                if (f.Symbol == ins.Symbol.Substring(0, 3))
                    return;
            }

            List<FinancialsReportClass> rlist = new List<FinancialsReportClass>();

            rlist = GetReportData(ins.Symbol);

            list.AddRange(rlist);

            // The list is rebound inside Begin/EndUpdate so the grid redraws once; the item column
            // is then sized to its new contents.
            pivotGridControl1.BeginUpdate();
            pivotGridControl1.DataSource = list;
            pivotGridControl1.RefreshData();
            pivotGridControl1.EndUpdate();
            pivotGridControl1.BestFit(pivotGridControl1.Fields["ShortName"]);

            // Applied again after rebinding so the new rows show only the chosen statement.
            FilterDescription(cbPubFinancials.Text);
        }

        /// <summary>
        /// Replaces any earlier filter with exactly one included value. Description is a hidden row
        /// field, so it filters without taking up a column.
        /// </summary>
        void FilterDescription(string filterstring)
        {
            var field = this.pivotGridControl1.Fields["Description"];
            this.pivotGridControl1.BeginUpdate();
            try
            {
                field.FilterValues.Clear();
                field.FilterValues.FilterType = DevExpress.XtraPivotGrid.PivotFilterType.Included;
                field.FilterValues.Add(filterstring);
            }
            finally
            {
                this.pivotGridControl1.EndUpdate();
            }
        }


        public override void SavePropertiesToFile(string filename, bool binaryformatter)
        {
            // The grid layout goes to a sibling file, for example "view.xbs" becomes
            // "view_pgl.xbs".
            string pglfilename = filename.Replace(".xbs", "_pgl.xbs");
            this.pivotGridControl1.SaveLayoutToXml(pglfilename);

            if (symbol != "")
                SaveProperty("symbol", symbol);
            SaveProperty("compare", compare);

            

            base.SavePropertiesToFile(filename, binaryformatter);
        }

        /// <summary>
        /// A missing or bad layout file is ignored so the saved properties still load.
        /// </summary>
        public override void LoadProperties(string filename, bool binaryformatter)
        {
            try
            {
                string pglfilename = filename.Replace(".xbs", "_pgl.xbs");
                this.pivotGridControl1.RestoreLayoutFromXml(pglfilename);
            }
            catch (Exception)
            {
            }
            try
            {
                base.LoadProperties(filename, binaryformatter);

                Hashtable htGenProps = Properties;

                // compare is restored before symbol because AddFinancial reads the checkbox to
                // decide whether to replace or append.
                if (htGenProps.ContainsKey("compare"))
                {
                    object sym = Properties["compare"];
                    // A value that is not a bool throws here and lands in the catch below, which
                    // skips the remaining properties.
                    chCompareMode.Checked = (bool)sym;
                    htGenProps.Remove("compare");
                }

                if (htGenProps.ContainsKey("symbol"))
                {
                    object sym = Properties["symbol"];
                    AddFinancial(sym as string);
                    htGenProps.Remove("symbol");
                }

                // Now set all the other properties that were saved
                foreach (DictionaryEntry kvp in htGenProps)
                {
                    // Any remaining saved key that names a public property of this control is
                    // assigned back by reflection; other keys are dropped.
                    System.Reflection.PropertyInfo pinfo = this.GetType().GetProperty(kvp.Key.ToString());
                    if (pinfo != null)
                    {
                        pinfo.SetValue(this, kvp.Value, null);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
            }
        }

        void gridControl_ProcessGridKey(object sender, KeyEventArgs e)
        {
            // Ctrl+E and Ctrl+P only show messages; nothing is printed or exported.
            if (e.Control && (e.KeyCode == Keys.E || e.KeyCode == Keys.P))
            {                
                MessageBox.Show( "FIX Printing" );
                MessageBox.Show("Printing Library is not found...", "Information",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                
            }
            
        }
        /// <summary>
        /// Only tree list nodes are accepted, and their Tag is cast to DragObjectClass; the loop
        /// stops at the first such format.
        /// </summary>
        private void FinancialsControl_DragEnter(object sender, DragEventArgs e)
        {
            dragObject = null;
            string[] list = e.Data.GetFormats();
            foreach (string s in list)
            {
                if (s.Equals("DevExpress.XtraTreeList.Nodes.TreeListNode"))
                {
                    DragObjectClass temp = (DragObjectClass)((DevExpress.XtraTreeList.Nodes.TreeListNode)e.Data.GetData(s)).Tag;
                    switch (temp.DragObjectType)
                    {
                        case DragObjectTypes.CCY:
                        case DragObjectTypes.INS:
                            dragObject = temp;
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

        private void FinancialsControl_DragDrop(object sender, DragEventArgs e)
        {
            if (dragObject != null)
            {
                DragObjectTypes selType = dragObject.DragObjectType;
                switch (selType)
                {
                    // Instruments are loaded here, while currencies (also accepted on enter) are
                    // passed to the base drag-drop event.
                    case DragObjectTypes.INS:
                        AddFinancial((Instrument)dragObject.DragObject);
                        break;
                    default:
                        FireBaseDragDropEvent(dragObject);
                        break;
                }
            }
        }

        private void FinancialsControl_DragLeave(object sender, EventArgs e)
        {
            dragObject = null;
        }

        /// <summary>
        /// An instrument chosen elsewhere takes the same path as a drop, so compare mode applies to
        /// it too.
        /// </summary>
        public override void UpdateInstrument(Instrument instrument)
        {
            AddFinancial(instrument);
        }

        private void cbPubFinancials_SelectedValueChanged(object sender, EventArgs e)
        {
            FilterDescription(cbPubFinancials.Text);
        }

        private void pivotGridControl1_CustomFieldSort(object sender, PivotGridCustomFieldSortEventArgs e)
        {
            // to sort these items the way they appear on the report rather than 
            // sorting the descriptions alphabetically we need to look up the report
            // row index of the items being cross referenced.
            if (e.Field.Caption == "Item")
            {
                // When either value is null the grid's default ordering is kept.
                if (e.Value1 == null || e.Value2 == null)
                    return;

                e.Handled = true;

                // Compares the underlying rows' LineItem strings, so items follow the report's
                // line order instead of their names.
                string i1 = list[e.ListSourceRowIndex1].LineItem;
                string i2 = list[e.ListSourceRowIndex2].LineItem;

                if (e.SortOrder == DevExpress.XtraPivotGrid.PivotSortOrder.Ascending)
                {
                    e.Result = i1.CompareTo(i2);
                }
                else
                {
                    e.Result = i2.CompareTo(i1);
                }
            }
        }

        private void pivotGridControl1_CustomUnboundFieldData(object sender, DevExpress.XtraPivotGrid.CustomFieldDataEventArgs e)
        {
            if (e.Field.FieldName == "Year End")
            {
                // Builds the "Year End" column text, for example FinancialYear 2020 and
                // YearEndMonth 6 give "2020 - 6"; the designer sorts this field in descending
                // order.
                e.Value = e.GetListSourceColumnValue("FinancialYear").ToString() + " - " + e.GetListSourceColumnValue("YearEndMonth").ToString();
            }
        }

    }


}
