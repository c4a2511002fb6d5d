/*
 * Builds a side-bar tree of sectors, child sectors, instruments and watch lists from
 * InstrumentManager and WatchListsManager, and turns clicks on it into selection state, events and
 * context menus. IniControl must run first: it picks the image lists, fills the tree through
 * PopulateInstrumentTree and subscribes to watch-list changes. Every node is keyed by its
 * SectorCode value and tagged with a DragObjectClass whose object type and control type decide how
 * clicks, double-clicks and right-clicks treat it. With a pro licence the tree also shows
 * tri-state check images, and toggling one node propagates to its descendants and ancestors. The
 * Live toolbar checkbox is kept in step with DefaultChartSettings.LiveData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Alvero.Trader.Data;
using Alvero.Trader.Shared.WinForm.Controls;
using DevExpress.XtraBars;
using Alvero.Providers;
using Alvero.Trader.Data.WatchList;
using Alvero.Trader.Managers;
using Alvero.Trader.Shared;
using Alvero.Trader.Shared.Imagelist;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Alvero.Trader.Shared.Chart;
using DevExpress.XtraTreeList.Nodes;

namespace Alvero.Trader.Framework.Controls
{
    public partial class InstrumentSideBar : MenuSideBarBase
    {
        /// <summary>
        /// Exposes the Live checkbox as an integer, 1 for checked and 0 for unchecked.
        /// </summary>
        public int LiveData
        {
            get { return (bool)barEditItem1.EditValue ? 1 : 0; }
            set
            {
                // Zero clears the box and any other value, negative included, sets it; a change
                // raises EditValueChanged, which copies the state into
                // DefaultChartSettings.LiveData.
                if(value == 0)
                    barEditItem1.EditValue = false;
                else
                    barEditItem1.EditValue = true;
            }
        }

        #region Sector Property
        /// <summary>
        /// Holds the current selection; PopulateNodeVariables writes these fields directly,
        /// bypassing the setters.
        /// </summary>
        private Sector sector;
        public Sector Sector
        {
            get { return sector; }
            set
            {
                sector = value;
            }
        }
        #endregion

        #region Instrument Property
        private Instrument instrument;
        public Instrument Instrument
        {
            get { return instrument; }
            set
            {
                instrument = value;
            }
        }

        
        #endregion

        /// <summary>
        /// Raised on double-click for nodes whose ControlType is not None, and by the Notes menu
        /// item with ControlTypes.Note.
        /// </summary>
        public event ControlDoubleClickEventDelegate OnControlDoubleClick;
        public event ControlClickEventDelegate OnSearchClicked;
        /// <summary>
        /// Raised by PopulateNodeVariables with the node's DragObjectClass as sender and null event
        /// arguments.
        /// </summary>
        public event EventHandler<EventArgs> OnItemSelected;

        #region Variable Delcarations

        /// <summary>
        /// Set by the constructors before IniControl, which reads it to decide whether check-state
        /// images and the Space key handler are installed.
        /// </summary>
        bool license;
        /// <summary>
        /// In edit mode, left clicks update Sector and Instrument and instrument nodes get their
        /// symbol as a key; outside it, right-clicking an instrument can enable Notes.
        /// </summary>
        private bool editMode = false;

        #endregion

        #region Constructor + Destructor

        /// <summary>
        /// Builds the controls only; the tree stays empty until IniControl is called.
        /// </summary>
        public InstrumentSideBar()
        {
            InitializeComponent();
        }

        public InstrumentSideBar(string datapath)
            : this()
        {
            license = false;
            IniControl();
        }

        public InstrumentSideBar(string datapath, bool proLicense)
            : this()
        {
            license = proLicense;
            IniControl();
        }

        #endregion

        public void IniControl()
        {
            IniControl(false);
        }

        /// <summary>
        /// Each call refills the tree and adds the WatchListsManager handlers again, and with a
        /// licence also the GetStateImage and KeyDown handlers.
        /// </summary>
        public void IniControl(bool editmode)
        {
            editMode = editmode;
            // The licensed branch replaces this selection image list with imageList2 as state
            // images, whose first three entries GetStateImage maps to the three check states.
            tlInstrument.SelectImageList = CustomImageList.Imagelist;
            if (license)
            {
                tlInstrument.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(tlInstrument_GetStateImage);
                tlInstrument.KeyDown += new System.Windows.Forms.KeyEventHandler(tlInstrument_KeyDown);

                tlInstrument.SelectImageList = null;
                tlInstrument.StateImageList = imageList2;
            }

            // Filled before the subscriptions below, so watch-list events only ever update a tree
            // that already has its sector nodes.
            PopulateInstrumentTree();


            WatchListsManager.UpdatedWatchList += WatchListsManager_UpdatedWatchList;
            WatchListsManager.DeletedWatchList += WatchListsManager_DeletedWatchList;
        }

        /// <summary>
        /// Hides the Live checkbox, as the designer already does for the EodOnly application
        /// flavour.
        /// </summary>
        public void HideLiveCheckbox()
        {
            barEditItem1.Visibility = BarItemVisibility.Never;
        }

        #region Populate Instrument Tree

        /// <summary>
        /// Returns the sectors whose ParentSector equals parent by ==, in list order; passing null
        /// yields the root sectors.
        /// </summary>
        private List<Sector> GetSector(List<Sector> SectorList, Sector parent)
        {
            List<Sector> returnsector = new List<Sector>();
            foreach (Sector s in SectorList)
            {
                
                 if(s.ParentSector == parent)
                     returnsector.Add(s);
            }
            return returnsector;
        }

        /// <summary>
        /// Rebuilds the whole tree in three stages: root sectors, then child sectors placed under
        /// parents found by code, then instruments under the sector keyed by asset class plus
        /// sector code, and finally the watch lists.
        /// </summary>
        public void PopulateInstrumentTree()
        {
            var SectorList = InstrumentManager.GetSectors();

            List<Sector> Sectorfilteredlist = GetSector(SectorList, null);

            // Unbound load batches the node appends so the tree is not refreshed per node until
            // EndUnboundLoad below.
            tlInstrument.BeginUnboundLoad();

            tlInstrument.ClearNodes();

            //// populate folders
            foreach (Sector subsector in Sectorfilteredlist)
            {
                // The tree was just cleared, so a match here means two root sectors share a code;
                // only the first gets a node and the others stay in SectorList.
                TreeListNode node = tlInstrument.FindNodeByKeyID(subsector.Code);
                if (node == null)
                {
                    node = tlInstrument.AppendNode(new[] { subsector.Name }, null);
                    node.SetValue("SectorCode", subsector.Code);
                    node.ImageIndex = CustomImageList.Imagelist.Images.IndexOfKey("feed");
                    node.SelectImageIndex = node.ImageIndex;
                    // Root sectors are tagged as Sector with their code as the drag object, which
                    // PopulateNodeVariables resolves through InstrumentManager.GetSector.
                    DragObjectClass dragClass = new DragObjectClass(DragObjectTypes.Sector, ControlTypes.None,subsector.Code);
                    dragClass.CheckState = CheckState.Unchecked;
                    node.Tag = dragClass;
                    // Removing placed sectors leaves only those still waiting for a parent node,
                    // and the loop below works on that remainder.
                    SectorList.Remove(subsector);
                }
            }
            
            // Repeats passes until every sector is placed or a pass places none. A child is appended only once its
            // parent node exists, so a sector three levels deep is placed on the third pass at the
            // earliest.
            var previousCount = -1;
            while (SectorList.Count != 0)
            {
                // A pass that placed nothing means the remaining sectors have no parent node in
                // the tree, so they are left out rather than looping forever.
                if (SectorList.Count == previousCount)
                    break;
                previousCount = SectorList.Count;
                 Sectorfilteredlist =new List<Sector>();
                // Iterating a copy lets placed sectors be removed from SectorList during the pass.
                Sectorfilteredlist.AddRange(SectorList);
            foreach (Sector Subsubsector in Sectorfilteredlist)
            {
                // The parent is found through the tree key, so a sector is placed only if a node
                // with its parent's code already exists.
                TreeListNode parentnode = tlInstrument.FindNodeByKeyID(Subsubsector.ParentSector.Code);

                if (parentnode != null)
                {
                        TreeListNode node = tlInstrument.AppendNode(new[] { Subsubsector.Name }, parentnode);
                    node.SetValue("SectorCode", Subsubsector.Code);
                    node.ImageIndex = CustomImageList.Imagelist.Images.IndexOfKey("Charts");
                        node.SelectImageIndex = CustomImageList.Imagelist.Images.IndexOfKey("Charts_o");
                    // Child sectors are tagged as Instrument type with their code, so double-click
                    // ignores them (ControlType None) while selection still resolves them as a
                    // sector.
                    DragObjectClass dragClass = new DragObjectClass(DragObjectTypes.Instrument, ControlTypes.None,Subsubsector.Code);
                    dragClass.CheckState = CheckState.Unchecked;
                    node.Tag = dragClass;
                        SectorList.Remove(Subsubsector);
                }

                
            }
            }


            // Instruments go under sector nodes only, never under other instruments, so every
            // placeable one is placed on the first pass.
            List<Instrument> instrumentlist = InstrumentManager.GetInstruments();
            List<Instrument> unaddedinstruments = null;
            //// populate child nodes
            while( instrumentlist.Count != 0)
            {
                var unpopulated = 0;
                unaddedinstruments =new List<Instrument>();
                unaddedinstruments.AddRange(instrumentlist);
                foreach (Instrument instrument in unaddedinstruments)
                {
                    
                    // The parent key is the asset class name followed by the sector code, so
                    // sector codes must be stored in that combined form for instruments to find
                    // their node.
                    var parentNode = tlInstrument.FindNodeByKeyID(instrument.AssetClass.ToString() + instrument.SectorCode);
                    
                    if (parentNode != null)
                    {
                        TreeListNode node = tlInstrument.AppendNode(new[] { instrument.Name }, parentNode);
                        // Instrument nodes get a key only in edit mode, so FindNode and
                        // RemoveSymbolNode can reach an instrument by its symbol only then.
                        if (editMode)
                            node.SetValue("SectorCode", instrument.Symbol);
                        node.ImageIndex = CustomImageList.Imagelist.Images.IndexOfKey("chartline");
                        node.SelectImageIndex = CustomImageList.Imagelist.Images.IndexOfKey("chartlineadd");
                        // The drag object here is the Instrument itself, which
                        // PopulateNodeVariables and the Notes menu use directly.
                        DragObjectClass dragClass = new DragObjectClass(DragObjectTypes.Symbol, ControlTypes.Chart,instrument);
                        dragClass.CheckState = CheckState.Unchecked;
                        node.Tag = dragClass;
                        instrumentlist.Remove(instrument);
                        
                        
                    }
                    
                    // Counts every instrument tried in the pass, placed or not, so the count
                    // equals the pass's starting size.
                    unpopulated++;
                }

                // True only when the pass placed nothing: with 10 instruments and 8 placed, pass
                // one compares 10 with 2 and continues, pass two compares 2 with 2 and stops.
                if (unpopulated == instrumentlist.Count)
                {
                    break;
                }
            }
            //// watched lists
            PopulateTreeWithWatchLists();

            // Closes the load opened above; the nested load in PopulateTreeWithWatchLists is
            // opened and closed within it.
            tlInstrument.EndUnboundLoad();
        }

        #endregion

        #region WatchList

        private void PopulateTreeWithWatchLists()
        {
            PopulateTreeWithWatchLists(WatchListsManager.GetWatchLists());
        }

        /// <summary>
        /// Adds or refreshes nodes for the given watch lists only; lists not in watchLists keep
        /// their current nodes.
        /// </summary>
        private void PopulateTreeWithWatchLists(List<Watchlist> watchLists)
        {
            tlInstrument.BeginUnboundLoad();
            // The root is found by its displayed text, because it is never given a SectorCode key.
            TreeListNode node = tlInstrument.FindNodeByFieldValue("Instrument", "Watch Lists");
            

            if (node == null)
            {
                node = tlInstrument.AppendNode(new[] { "Watch Lists" }, null);
                node.ImageIndex = CustomImageList.Imagelist.Images.IndexOfKey("book_open");
                node.SelectImageIndex = node.ImageIndex;
                // A WatchList tag with a null drag object marks this root; the right-click menu
                // uses that to offer Add rather than Delete.
                DragObjectClass dragClass = new DragObjectClass(DragObjectTypes.WatchList, ControlTypes.None,null);
                dragClass.CheckState = CheckState.Unchecked;
                node.Tag = dragClass;
            }
            
            foreach (Watchlist watchList in watchLists)
            {
                // Watch-list keys are prefixed with the root text and an underscore, so a list
                // named Tech is keyed Watch Lists_Tech.
                TreeListNode wnode = tlInstrument.FindNodeByKeyID("Watch Lists" + "_" + watchList.Name);
                if (wnode == null)
                {
                    wnode = tlInstrument.AppendNode(new[] { watchList.Name }, node);
                    wnode.SetValue("SectorCode", "Watch Lists" + "_" + watchList.Name);
                    wnode.ImageIndex = CustomImageList.Imagelist.Images.IndexOfKey("page_find");
                    wnode.SelectImageIndex = wnode.ImageIndex;
                    DragObjectClass dragClass = new DragObjectClass(DragObjectTypes.WatchList, ControlTypes.WatchlistGrid,watchList);
                    dragClass.CheckState = CheckState.Unchecked;
                    wnode.Tag = dragClass;
                }
                else
                {
                    // An existing list is refreshed by dropping its symbol nodes and replacing its
                    // tag, so the loop below re-adds every symbol from the current list contents.
                    wnode.Nodes.Clear();
                    DragObjectClass dragClass = new DragObjectClass(DragObjectTypes.WatchList, ControlTypes.WatchlistGrid, watchList);
                    dragClass.CheckState = CheckState.Unchecked;
                    wnode.Tag = dragClass;
                }

                // Symbol keys extend the list key, so symbol ABC in list Tech becomes Watch
                // Lists_Tech_ABC and the same symbol may appear in several lists.
                foreach (InstrumentSymbol instrumentSymbol in watchList.InstrumentSymbols)
                {
                    TreeListNode snode =
                        tlInstrument.FindNodeByKeyID("Watch Lists" + "_" + watchList.Name + "_" + instrumentSymbol.Code);
                    if (snode == null)
                    {
                        snode = tlInstrument.AppendNode(new[] { instrumentSymbol.Name + " (" + instrumentSymbol.Code + ")" }, wnode);
                        snode.SetValue("SectorCode", "Watch Lists" + "_" + watchList.Name + "_" + instrumentSymbol.Code);
                        snode.ImageIndex = CustomImageList.Imagelist.Images.IndexOfKey("chart_line_find");
                        snode.SelectImageIndex = snode.ImageIndex;

                        // The drag object is whatever GetInstrument returns for the code; when it
                        // is null, right-clicking disables Notes for this node.
                        DragObjectClass dragClass = new DragObjectClass(DragObjectTypes.Symbol, ControlTypes.Chart,
                                                                        InstrumentManager.GetInstrument(instrumentSymbol.Code));
                        dragClass.CheckState = CheckState.Unchecked;
                        snode.Tag = dragClass;
                    }
                }
            }
            tlInstrument.EndUnboundLoad();
        }


        /// <summary>
        /// Focuses the node keyed by symbol and updates the selection from it; an unknown key does
        /// nothing.
        /// </summary>
        public void FindNode(string symbol)
        {
            TreeListNode foundNode = tlInstrument.FindNodeByKeyID(symbol);
            if (foundNode != null)
            {
                tlInstrument.SetFocusedNode(foundNode);
                PopulateNodeVariables(foundNode);
            }

        }

        /// <summary>
        /// Deletes the node with the given key, if any, together with its child nodes.
        /// </summary>
        public void RemoveSymbolNode(string symbol)
        {
            TreeListNode foundNode = tlInstrument.FindNodeByKeyID(symbol);
            if (foundNode != null)
            {
                tlInstrument.DeleteNode(foundNode);
            }

        }

        /// <summary>
        /// The tree is refreshed only for the lists carried in the event, through the same
        /// add-or-refresh path used at start-up.
        /// </summary>
        private void WatchListsManager_UpdatedWatchList(object sender, FinancialEventArgs<Watchlist> e)
        {
            PopulateTreeWithWatchLists(e.List);
        }

        /// <summary>
        /// Removes the list node found by its prefixed name, which also removes its symbol nodes.
        /// </summary>
        private void WatchListsManager_DeletedWatchList(object sender, WatchListEventArg<Watchlist> e)
        {
            TreeListNode node = tlInstrument.FindNodeByKeyID("Watch Lists" + "_" + e.Object.Name);

            if(node != null)            
                tlInstrument.DeleteNode(node);
        }

        private void WatchListsManager_DeletedWatchListItem(object sender, WatchListEventArg<InstrumentSymbol> e)
        {
            TreeListNode node = tlInstrument.FindNodeByKeyID("Watch Lists" + "_" + e.Object.ListName + "_" + e.Object.Code);

            if (node != null)
                tlInstrument.DeleteNode(node);
        }




        #endregion

        #region Button Events

        /// <summary>
        /// Copies the checkbox state into the shared chart setting as 1 or 0.
        /// </summary>
        private void barEditItem1_EditValueChanged(object sender, EventArgs e)
        {
            if ((bool)barEditItem1.EditValue)
            {
                DefaultChartSettings.LiveData = 1;
            }
            else
            {
                DefaultChartSettings.LiveData = 0;
            }
        }

        /// <summary>
        /// Passes the toolbar click arguments on to the OnSearchClicked subscribers.
        /// </summary>
        private void bbiInstrumentSearch_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnSearchClicked != null)
                OnSearchClicked(this, e);
        }


        #endregion

        

        #region Windows Control Event

        /// <summary>
        /// Raises OnControlDoubleClick only for nodes tagged with exactly DragObjectClass whose
        /// ControlType is not None: instruments, watch lists and watch-list symbols, but no sectors
        /// and not the watch-list root.
        /// </summary>
        private void tlInstrument_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DevExpress.XtraTreeList.TreeListHitInfo hitInfo = tlInstrument.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.Node != null)
                if (hitInfo.Node.Tag != null)
                    if (hitInfo.Node.Tag.GetType() == typeof(DragObjectClass))
                        if ((ControlTypes) ((DragObjectClass) hitInfo.Node.Tag).ControlType != ControlTypes.None)
                        {
                            if (OnControlDoubleClick != null)
                                OnControlDoubleClick((DragObjectClass) hitInfo.Node.Tag);
                        }
        }


        public void SelectInstrument(int symbolkey)
        {
        }


        /// <summary>
        /// Treats a missing value as Unchecked; any other value must be a boxed CheckState.
        /// </summary>
        private CheckState GetCheckState(object obj)
        {
            return obj == null ? CheckState.Unchecked : (CheckState)obj;
        }

        /// <summary>
        /// Toggles one node's check state and then fixes up its subtree and ancestors inside
        /// BeginUpdate and EndUpdate, so the tree is repainted once.
        /// </summary>
        void SetCheckedNode(TreeListNode node)
        {
            CheckState check;
            try
            {
                // Nodes without a DragObjectClass tag keep their state as a boxed CheckState in
                // Tag, which the catch block reads instead.
                check = GetCheckState((((DragObjectClass)node.Tag).CheckState));
            }
            catch
            {
                check = GetCheckState((node.Tag));
            }
            // Indeterminate counts as off, so a partly checked parent becomes fully checked when
            // toggled.
            if (check == CheckState.Indeterminate || check == CheckState.Unchecked)
                check = CheckState.Checked;
            else check = CheckState.Unchecked;


            tlInstrument.BeginUpdate();
            try
            {
                ((DragObjectClass)node.Tag).CheckState = check;
            }
            catch
            {
                node.Tag = check;
            }
            SetCheckedChildNodes(node, check);
            SetCheckedParentNodes(node, check);
            tlInstrument.EndUpdate();
        }

        /// <summary>
        /// Walks the whole subtree depth-first, giving every descendant the same state.
        /// </summary>
        void SetCheckedChildNodes(TreeListNode node, CheckState check)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                try
                {
                    ((DragObjectClass) node.Nodes[i].Tag).CheckState = check;
                }
                catch
                {
                    node.Nodes[i].Tag = check;
                }
                SetCheckedChildNodes(node.Nodes[i], check);
            }
        }

       

        /// <summary>
        /// Sets the parent to check when all its children match check, otherwise to Indeterminate,
        /// then repeats one level up with the same check.
        /// </summary>
        void SetCheckedParentNodes(TreeListNode node, CheckState check)
        {
            if (node.ParentNode != null)
            {
                bool b = false;
                CheckState c;
                for (int i = 0; i < node.ParentNode.Nodes.Count; i++)
                {

                    // Children without a tag count as Unchecked.
                    if (node.ParentNode.Nodes[i].Tag == null)
                        c = CheckState.Unchecked;
                    else
                        try
                        {

                            c = (CheckState)(((DragObjectClass)node.ParentNode.Nodes[i].Tag).CheckState);
                        }
                        catch
                        {
                            c = (CheckState)(node.ParentNode.Nodes[i].Tag);
                        }
                    // One differing child is enough: with three children and only the toggled one
                    // Checked, the parent becomes Indeterminate.
                    if (!check.Equals(c))
                    {
                        b = !b;
                        break;
                    }
                }
                try
                {
                    ((DragObjectClass)node.ParentNode.Tag).CheckState = b ? CheckState.Indeterminate : check;
                }
                catch
                {
                    node.ParentNode.Tag = b ? CheckState.Indeterminate : check;
                }
                // An Indeterminate parent differs from check, so every ancestor above it also
                // becomes Indeterminate.
                SetCheckedParentNodes(node.ParentNode, check);
            }
        }

        /// <summary>
        /// Picks state image 0 for Unchecked, 1 for Checked and 2 for Indeterminate from
        /// imageList2.
        /// </summary>
        void tlInstrument_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            CheckState check;
            try
            {
                check =GetCheckState( ((DragObjectClass)e.Node.Tag).CheckState);
            }
            catch
            {
                check = GetCheckState(e.Node.Tag);
            }
            if (check == CheckState.Unchecked)
                e.NodeImageIndex = 0;
            else if (check == CheckState.Checked)
                e.NodeImageIndex = 1;
            else e.NodeImageIndex = 2;
        }

        /// <summary>
        /// With a licence, Space toggles the focused node just as clicking its state image does.
        /// </summary>
        void tlInstrument_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
                SetCheckedNode(tlInstrument.FocusedNode);
        }

        /// <summary>
        /// Left clicks toggle check state images and, in edit mode, update the selection; right
        /// clicks prepare and show the watch-list or instrument context menu.
        /// </summary>
        void tlInstrument_MouseDown(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = tlInstrument.CalcHitInfo(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left)
            {
                if (hitInfo.HitInfoType == HitInfoType.StateImage)
                    SetCheckedNode(hitInfo.Node);

                // Outside edit mode a left click does not change Sector, Instrument or raise
                // OnItemSelected.
                if (editMode == false)
                {
                    
                    return;
                }
                PopulateNodeVariables(hitInfo.Node);
            }
            if (e.Button == MouseButtons.Right)
            {
                // Cleared first so Delete cannot act on a list remembered from an earlier
                // right-click.
                bbiDeleteWatchlist.Tag = null;
                if (hitInfo.Node != null)
                {
                    if (hitInfo.Node.Tag != null)
                    {
                        if (hitInfo.Node.Tag.GetType() == typeof(DragObjectClass))
                        {
                            if (((DragObjectClass)hitInfo.Node.Tag).DragObjectType == DragObjectTypes.WatchList)
                            {
                                bbiAddWatchlist.Enabled = false;
                                bbiDeleteWatchlist.Enabled = false;

                                // A null drag object marks the watch-list root, which allows Add;
                                // a list node allows Delete and hands its Watchlist to the delete
                                // handler through the button's Tag.
                                if (((DragObjectClass)hitInfo.Node.Tag).DragObject == null)
                                {
                                    bbiAddWatchlist.Enabled = true;
                                }
                                else
                                {
                                    bbiDeleteWatchlist.Tag = ((DragObjectClass)hitInfo.Node.Tag).DragObject;
                                    bbiDeleteWatchlist.Enabled = true;
                                }

                                popupMenu1.ShowPopup(new Point(MousePosition.X, MousePosition.Y));
                            }


                            if (((DragObjectClass)hitInfo.Node.Tag).DragObjectType == DragObjectTypes.Symbol)
                            {
                                if (((DragObjectClass)hitInfo.Node.Tag).DragObject == null)
                                {
                                    bbiNotes.Enabled = false;
                                }
                                else
                                {
                                    // In edit mode bbiNotes keeps the Enabled state and Tag left
                                    // by the previous right-click.
                                    if (editMode == false)
                                    {
                                        bbiNotes.Tag = ((DragObjectClass) hitInfo.Node.Tag).DragObject;
                                        bbiNotes.Enabled = true;
                                    }
                                }
                                mnuInstruments.ShowPopup(new Point(MousePosition.X, MousePosition.Y));
                            }
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Root and child sector nodes set Sector from their code and clear Instrument; symbol
        /// nodes set Instrument and take Sector from it; watch-list nodes change neither, yet all
        /// of them raise OnItemSelected.
        /// </summary>
        private void PopulateNodeVariables(TreeListNode node)
        {
            if (node != null)
            {
                if (node.Tag != null)
                {
                    if (node.Tag.GetType() == typeof(DragObjectClass))
                    {
                        if (((DragObjectClass)node.Tag).DragObjectType == DragObjectTypes.Sector)
                        {
                            sector = InstrumentManager.GetSector(((DragObjectClass)node.Tag).DragObject as string);
                            instrument = null;
                        }
                        if (((DragObjectClass)node.Tag).DragObjectType == DragObjectTypes.Instrument)
                        {
                            sector = InstrumentManager.GetSector(((DragObjectClass)node.Tag).DragObject as string);
                            instrument = null;
                        }
                        if (((DragObjectClass)node.Tag).DragObjectType == DragObjectTypes.Symbol)
                        {
                            instrument = ((DragObjectClass) node.Tag).DragObject as Instrument;
                            sector = instrument != null ? instrument.Sector : null;
                        }
                       if (OnItemSelected != null)
                            OnItemSelected(node.Tag, null);

                    }
                }
            }
            
            
        }

        #endregion

        /// <summary>
        /// Sets no allowed effect when a drag enters the tree.
        /// </summary>
        private void tlInstrument_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Nodes with no Tag cannot be dragged; all others keep the tree's default.
        /// </summary>
        void tlInstrument_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            try
            {
                if (e.Node.Tag == null)
                    e.CanDrag = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reuses OnControlDoubleClick to ask for a note view of the instrument stored in
        /// bbiNotes.Tag by the last right-click.
        /// </summary>
        private void bbiNotes_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (OnControlDoubleClick != null)
                OnControlDoubleClick(new DragObjectClass(DragObjectTypes.Symbol, ControlTypes.Note, bbiNotes.Tag));
        }


        private void bbiAddWatchlist_ItemClick(object sender, ItemClickEventArgs e)
        {
            CntrlInputFrm x = new CntrlInputFrm("Add New Watchlist", "Watchlist name");
            // The name handler is attached only while the modal dialog is open and detached once
            // it closes.
            x.OnNameChange += f_OnNameChange;
            x.TopMost = true;
            x.ShowDialog(this);
            x.OnNameChange -= f_OnNameChange;
        }

        /// <summary>
        /// The dialog passes the entered name as sender; a name already in use is refused with a
        /// message, otherwise a new empty Watchlist is saved.
        /// </summary>
        void f_OnNameChange(object sender, EventArgs e)
        {
            Watchlist q = WatchListsManager.GetWatchList(sender.ToString());

            if (q != null)
            {
                XtraMessageBox.Show("A watchlist with this name already exist!");
                return;
            }

            // No node is added here; the tree shows the new list only through
            // WatchListsManager_UpdatedWatchList or a full PopulateInstrumentTree.
            q = new Watchlist(sender.ToString(), "", DateTime.Now);
            WatchListsManager.Save(q);
        }

        private void bbiDeleteWatchlist_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The Watchlist was stored in Tag by the right-click; when Tag is null nothing
            // happens, and on Yes the node is removed through the DeletedWatchList handler.
            var q = bbiDeleteWatchlist.Tag as Watchlist;
            if (q != null)
            {
                if (XtraMessageBox.Show("Delete Watchlist " + q.Name + " !", "Delete watchlist", MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    WatchListsManager.DeleteWatchList(q);
                }
            }
        }
    }
}
