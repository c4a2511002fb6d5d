/*
 * Provides one user control that edits three kinds of chart settings strings: the default formula
 * layout, favourite formulas and favourite cycles. SetupEditor must be called first. It shows one
 * of three group panels, fills the left-hand list from the formula or cycle catalogue, and parses
 * the incoming string into the right-hand list. Each button handler then edits that list and
 * rebuilds the single shared defaultValues string, which the caller reads back through
 * DefaultValues. Favourite lists are joined with ';', while default formula entries keep a leading
 * '#' or ';' marker and are concatenated as they are.
 */
using System;
using System.Collections.Generic;
using Easychart.Finance;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Alvero.Trader.Framework.Forms
{
    public partial class customEdit : XtraUserControl
    {
        /// <summary>
        /// Recorded by SetupEditor from the group panel it shows.
        /// </summary>
        private Size panelSize;
        
        public Size PanelSize
        {
            get { return panelSize; }
            set { panelSize = value; }
        }

        /// <summary>
        /// Result string shared by all three panels; each edit in the shown panel overwrites it,
        /// and it stays empty until SetupEditor or an edit sets it.
        /// </summary>
        private string defaultValues = "";

        public string DefaultValues
        {
            get { return defaultValues; }
            set { defaultValues = value; }
        }
               
        public customEdit()
        {
            InitializeComponent();
            
            // Loads chart plugins in the constructor, so this runs before any SetupEditor call
            // lists formulas through FormulaBase.GetAllFormulas.
            PluginManager.Load(Alvero.Trader.Shared.PathSettings.ChartPlugins);
        }

        #region main method
        /// <summary>
        /// We pass in a string that tells us 
        /// which type of editor to show
        /// </summary>
        /// <param name="editor">what editor to show</param>
        public void SetupEditor(string editor, string values)
        {
            // All panels are hidden first so only the matching one shows; an unrecognised editor
            // name leaves all three hidden and panelSize and defaultValues unchanged.
            gcDF.Visible = false;
            gcFC.Visible = false;
            gcFF.Visible = false;

            switch (editor)
            {
                case "DefaultFormulas":
                    gcDF.Visible = true;
                    gcDF.Dock = DockStyle.Fill;
                    panelSize = gcDF.Size;
                    SetupDefaultFormulas(values);
                    break;

                case "FavouriteFormulas":
                    gcFF.Visible = true;
                    gcFF.Dock = DockStyle.Fill;
                    panelSize = gcFF.Size;
                    SetupFavouriteFormulas(values);
                    break;

                case "FavouriteCycles":
                    gcFC.Visible = true;
                    gcFC.Dock = DockStyle.Fill;
                    panelSize = gcFC.Size;
                    SetupFavouriteCycles(values);
                    break;
            }          
        }
        #endregion

        #region Favourite Cycles
        private void SetupFavouriteCycles(string currentFormulas)
        {
            // Exceptions from filling or parsing are caught and dropped, leaving the panel with
            // whatever had loaded before the throw.
            try
            {
                PopulateCycles();
                GetFavouriteCycles(currentFormulas);
            }
            catch (Exception e)
            {
            }
        }
        /// <summary>
        /// Populate checklistbox with 
        /// cycles
        /// </summary>
        private void PopulateCycles()
        {
            ceCycle.Properties.Items.Clear();
            // Every DataCycleBase member becomes a combo item, and the first is selected so
            // btnAddFC has a cycle before the user picks one.
            Array cycles = Enum.GetValues(typeof(DataCycleBase));
            foreach (var c in cycles)
            {
                ceCycle.Properties.Items.Add(c);
            }
            ceCycle.SelectedIndex = 0;
        }

        private void GetFavouriteCycles(string currentFormulas)
        {
            // Empty entries are dropped, so an empty input gives an empty list.
            string[] formulaArray = currentFormulas.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            lbCycles.Items.Clear();
            foreach (var f in formulaArray)
            {
                lbCycles.Items.Add(f);
            }
            // An empty list has no row to select; the value is still rebuilt below.
            if (lbCycles.Items.Count > 0)
                lbCycles.SelectedIndex = 0;
            // Rebuilding here normalises the stored value, e.g. input ';A;;B;' becomes 'A;B'.
            SetFavouriteCycles();
        }

        private void SetFavouriteCycles()
        {
            string val = "";
            foreach (var i in lbCycles.Items)
            {
                val = val + i + ";";
            }
            // Drops the trailing separator, so items A and B give 'A;B'; the length check makes an
            // empty list give an empty string instead of calling Remove(-1).
            defaultValues = val.Length > 0 ? val.Remove(val.Length - 1) : "";

        }
        private void btnAddFC_Click(object sender, EventArgs e)
        {
            // The entry is the combo item's text followed directly by the interval, e.g. item text
            // X with interval 5 gives 'X5'; seCycle only allows whole numbers from 1 to 1000.
            string cycle = ceCycle.SelectedItem?.ToString() + seCycle.Value.ToString();
            // add to favourites form
            if (!lbCycles.Items.Contains(cycle))
            {
                // Duplicates are skipped, so the stored value only changes when a new cycle string
                // is added.
                lbCycles.Items.Add(cycle);
                SetFavouriteCycles();
            }
        }

        private void btnRemoveFC_Click(object sender, EventArgs e)
        {
            if (lbCycles.SelectedItem != null)
            {
                // Removes by index, so only the selected row goes even if equal strings exist.
                lbCycles.Items.RemoveAt(lbCycles.SelectedIndex);
                SetFavouriteCycles();
            }
        }

        private void btnClearFC_Click(object sender, EventArgs e)
        {
            lbCycles.Items.Clear();
            // Sets the value directly, matching what SetFavouriteCycles would produce for an empty
            // list.
            defaultValues = "";
        }
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Moves the selected row up one place: e.g. index 2 is removed, reinserted at 1 and
            // reselected, so repeated clicks keep moving the same entry; index 0 is excluded
            // because nothing lies above it.
            if (lbCycles.SelectedItem != null && lbCycles.SelectedIndex != 0)
            {
                object selectedType = lbCycles.SelectedItem; // select cycle
                int index = lbCycles.SelectedIndex;
                lbCycles.Items.Remove(lbCycles.SelectedItem); // remove source
                lbCycles.Items.Insert(index - 1, selectedType);
                lbCycles.SelectedIndex = index - 1;
                SetFavouriteCycles();
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // After removal the list is one shorter, so for the last row Insert(index + 1) would
            // fall past the end; that row is therefore excluded.
            if (lbCycles.SelectedItem != null && lbCycles.SelectedIndex != (lbCycles.Items.Count - 1))
            {
                object selectedType = lbCycles.SelectedItem; // select cycle
                int index = lbCycles.SelectedIndex;
                lbCycles.Items.Remove(lbCycles.SelectedItem); // remove source
                lbCycles.Items.Insert(index + 1, selectedType);
                lbCycles.SelectedIndex = index + 1;
                SetFavouriteCycles();
            }
        }
        #endregion

        #region Favourite Formulas
        private void SetupFavouriteFormulas(string currentFormulas)
        {
            try
            {
                // Fills the left list from the formula catalogue and the right list from the
                // stored names; failures are dropped as in the cycle setup.
                PopulateFormulaListBox(lbFF);
                GetFavouriteFormulas(currentFormulas);
            }
            catch (Exception e)
            {
            }
        }

        private void GetFavouriteFormulas(string currentFormulas)
        {
            string[] formulaArray = currentFormulas.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            lbFavourite.Items.Clear();
            foreach (var f in formulaArray)
            {
                lbFavourite.Items.Add(f);
            }
            if (lbFavourite.Items.Count > 0)
                lbFavourite.SelectedIndex = 0;
            SetFavouriteFormulas();
        }

        private void SetFavouriteFormulas()
        {
            string val = "";
            foreach (var i in lbFavourite.Items)
            {
                val = val + i + ";";
            }
            defaultValues = val.Length > 0 ? val.Remove(val.Length - 1) : "";

        }
        private void btnAddFF_Click(object sender, EventArgs e)
        {
            if (lbFF.SelectedItem == null) return;

            // Favourites store the formula's Name, whereas the default panel stores DisplayName; a
            // name already in the list is not added again.
            if (!lbFavourite.Items.Contains(((FormulaBase)lbFF.SelectedItem).Name))
            {
                string selected = ((FormulaBase)lbFF.SelectedItem).Name;
                lbFavourite.Items.Add(selected);
                SetFavouriteFormulas();
            }
        }

        private void btnRemoveFF_Click(object sender, EventArgs e)
        {
            if (lbFavourite.SelectedItem != null)
            {
                lbFavourite.Items.RemoveAt(lbFavourite.SelectedIndex);
                SetFavouriteFormulas();
            }
        }

        private void btnClearFF_Click(object sender, EventArgs e)
        {
            lbFavourite.Items.Clear();
            defaultValues = "";
        }
        #endregion

        #region Default Formulas
        /// <summary>
        /// Get all available formulas
        /// from Easychart plugins and put
        /// into list
        /// </summary>
        private void SetupDefaultFormulas(string currentFormulas)
        {
            try
            {
                PopulateFormulaListBox(lbFormulas);
                GetDefaultFormulas(currentFormulas);
                
                // Overwrites the value GetDefaultFormulas just rebuilt with the input as given, so
                // the MAIN fallback in SetDefaultFormulas only applies after the first edit.
                defaultValues = currentFormulas;
            }
            catch (Exception e)
            {
            }
        }
        private void GetDefaultFormulas(string currentFormulas)
        {
            char[] delimiters = new char[] { '#', ';' };

            // Splits at each '#' or ';' and keeps the marker at the start of the next piece:
            // 'MAIN#MA;MACD' yields 'MAIN', '#MA' and ';MACD', which concatenate back to the
            // input. sidx moves to the delimiter itself, not past it, which keeps the marker.
            int nidx = currentFormulas.IndexOfAny(delimiters, 0);
            int sidx = 0;

            lbDefault.Items.Clear();
            while (nidx != -1)
            {
                string s = currentFormulas.Substring(sidx, nidx - sidx);
                lbDefault.Items.Add(s);
                sidx = nidx;
                nidx = currentFormulas.IndexOfAny(delimiters, nidx + 1);
            }

            // Always true once the loop ends; the text after the last delimiter, or the whole
            // string when there is none, becomes the final entry, so an empty input adds one empty
            // entry.
            if (nidx == -1)
            {
                lbDefault.Items.Add(currentFormulas.Substring(sidx));
            }

            SetDefaultFormulas();
        }

        private void SetDefaultFormulas()
        {
            string val = "";
            foreach (var i in lbDefault.Items)
            {
                val = val + i;
            }
            // Entries are joined without a separator because each carries its own marker. If no
            // entry contains MAIN, the value collapses to 'MAIN', although the other entries stay
            // in the list.
            if (!val.Contains("MAIN")) val = "MAIN";
            defaultValues = val;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // validate
            if (lbFormulas.SelectedItem == null) return;
            if (lbDefault.SelectedItem == null) return;

            // The '#' marker puts the formula into the area of the selected entry, so it is
            // inserted directly after that entry; e.g. selecting 'MAIN' and adding MA gives
            // 'MAIN#MA'.
            string selected = ((FormulaBase)lbFormulas.SelectedItem).DisplayName;
            selected = "#" + selected;
            int idx = lbDefault.SelectedIndex;

            lbDefault.Items.Insert(idx + 1, selected);
            SetDefaultFormulas();
        }

        private void btnNewArea_Click(object sender, EventArgs e)
        {
            if (lbFormulas.SelectedItem == null) return;

            string selected = ((FormulaBase)lbFormulas.SelectedItem).DisplayName;
            // The ';' marker starts a new area, so the entry is appended at the end, e.g.
            // 'MAIN#MA' becomes 'MAIN#MA;RSI'.
            selected = ";" + selected;

            // go directly to end
            lbDefault.Items.Add(selected);
            SetDefaultFormulas();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lbDefault.SelectedItem != null)
            {
                // prevent removal of MAIN
                if (lbDefault.SelectedValue.ToString() != "MAIN")
                {
                    lbDefault.Items.RemoveAt(lbDefault.SelectedIndex);
                    SetDefaultFormulas();
                }
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            lbDefault.Items.Clear();
            // Clearing keeps MAIN, so the list is never left empty and the value becomes 'MAIN'.
            lbDefault.Items.Add("MAIN");
            SetDefaultFormulas();
        }
        #endregion

        #region shared methods

        private void PopulateFormulaListBox(ListBoxControl lb)
        {
            try
            {
                // The handler is detached while items are cleared and added, so selection changes
                // during the fill leave the description labels alone.
                lb.SelectedIndexChanged -= lbFormulas_SelectedIndexChanged;
                lb.Items.Clear();
                foreach (FormulaBase f in FormulaBase.GetAllFormulas())
                {
                    // Formulas whose full name contains FML.Trading. or FML.Scan. are left out of
                    // both formula lists.
                    if (f.FullName.Contains("FML.Trading.") || f.FullName.Contains("FML.Scan."))
                        continue;

                    lb.Items.Add(f);
                }
                lb.SelectedIndex = 0;
                lb.SelectedIndexChanged += lbFormulas_SelectedIndexChanged;
            }
            finally
            {
                // Runs even if loading throws, so the list ends sorted ascending with its first
                // row selected.
                lb.SortOrder = SortOrder.Ascending;
                lb.SelectedIndex = 0;
            }
        }

        private void lbFormulas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // One handler serves both formula lists and refreshes both description labels with
            // each list's selected LongName, whichever list changed.
            if (lbFormulas.SelectedItem != null)
                lbDescription.Text = ((FormulaBase)lbFormulas.SelectedItem).LongName;
            
            if (lbFF.SelectedItem != null)
                lbDesc2.Text = ((FormulaBase)lbFF.SelectedItem).LongName;

        }

        private void btnFF_up_Click(object sender, EventArgs e)
        {
            // Same move as btnUp_Click, applied to the favourite formula list.
            if (lbFavourite.SelectedItem != null && lbFavourite.SelectedIndex != 0)
            {
                object selectedType = lbFavourite.SelectedItem; // select formula
                int index = lbFavourite.SelectedIndex;
                lbFavourite.Items.Remove(lbFavourite.SelectedItem); // remove source
                lbFavourite.Items.Insert(index - 1, selectedType);
                lbFavourite.SelectedIndex = index - 1;
                SetFavouriteFormulas();
            }
        }

        private void btnFF_down_Click(object sender, EventArgs e)
        {
            if (lbFavourite.SelectedItem != null && lbFavourite.SelectedIndex != (lbFavourite.Items.Count - 1))
            {
                object selectedType = lbFavourite.SelectedItem; // select formula
                int index = lbFavourite.SelectedIndex;
                lbFavourite.Items.Remove(lbFavourite.SelectedItem); // remove source
                lbFavourite.Items.Insert(index + 1, selectedType);
                lbFavourite.SelectedIndex = index + 1;
                SetFavouriteFormulas();
            }
        }
        #endregion
        #region Change default value
        private void lbDefault_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fills the edit box with the selected entry including its marker, e.g. '#MA', so an
            // update keeps the marker unless the user edits it; MAIN leaves the box blank.
            if (lbDefault.SelectedValue != null && lbDefault.SelectedValue.ToString() != "MAIN")
            {
                txtDefault.Text = lbDefault.SelectedValue.ToString();
            }
            else
            {
                txtDefault.Text = "";
            }

        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // Replaces the selected entry in place with the edit box text between BeginUpdate and
            // EndUpdate, so the list redraws once; the rebuilt value falls back to 'MAIN' if the
            // new text removed it.
            lbDefault.Items.BeginUpdate();
            int idx = lbDefault.SelectedIndex;
            lbDefault.Items.RemoveAt(idx);
            lbDefault.Items.Insert(idx, txtDefault.Text);
            lbDefault.Items.EndUpdate();
            SetDefaultFormulas();
        }
        #endregion  
    }
}
