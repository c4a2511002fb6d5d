namespace Alvero.Trader.Framework.Controls
{
    partial class InstrumentSideBar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstrumentSideBar));
            this.tlInstrument = new DevExpress.XtraTreeList.TreeList();
            this.tlcInstrument = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcSectorCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.toolBar = new DevExpress.XtraBars.Bar();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.bbiInstrumentSearch = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.bbiAddWatchlist = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDeleteWatchlist = new DevExpress.XtraBars.BarButtonItem();
            this.bbiNotes = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.mnuInstruments = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tlInstrument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuInstruments)).BeginInit();
            this.SuspendLayout();
            // 
            // tlInstrument
            // 
            this.tlInstrument.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcInstrument,
            this.tlcSectorCode});
            this.tlInstrument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlInstrument.KeyFieldName = "SectorCode";
            this.tlInstrument.Location = new System.Drawing.Point(0, 26);
            this.tlInstrument.Name = "tlInstrument";
            this.tlInstrument.OptionsBehavior.AutoChangeParent = false;
            this.tlInstrument.OptionsBehavior.AutoNodeHeight = false;
            this.tlInstrument.OptionsBehavior.DragNodes = true;
            this.tlInstrument.OptionsBehavior.Editable = false;
            this.tlInstrument.OptionsBehavior.KeepSelectedOnClick = false;
            this.tlInstrument.OptionsBehavior.SmartMouseHover = false;
            this.tlInstrument.OptionsView.ShowColumns = false;
            this.tlInstrument.OptionsView.ShowHorzLines = false;
            this.tlInstrument.OptionsView.ShowIndicator = false;
            this.tlInstrument.OptionsView.ShowVertLines = false;
            this.tlInstrument.Size = new System.Drawing.Size(212, 315);
            this.tlInstrument.TabIndex = 0;
            this.tlInstrument.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tlInstrument_MouseDown);
            this.tlInstrument.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tlInstrument_MouseDoubleClick);
            this.tlInstrument.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.tlInstrument_BeforeDragNode);
            this.tlInstrument.DragEnter += new System.Windows.Forms.DragEventHandler(this.tlInstrument_DragEnter);
            // 
            // tlcInstrument
            // 
            this.tlcInstrument.Caption = "Instrument";
            this.tlcInstrument.FieldName = "Instrument";
            this.tlcInstrument.Name = "tlcInstrument";
            this.tlcInstrument.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.tlcInstrument.Visible = true;
            this.tlcInstrument.VisibleIndex = 0;
            // 
            // tlcSectorCode
            // 
            this.tlcSectorCode.Caption = "SectorCode";
            this.tlcSectorCode.FieldName = "SectorCode";
            this.tlcSectorCode.Name = "tlcSectorCode";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.toolBar});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList2;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barEditItem1,
            this.bbiInstrumentSearch,
            this.bbiAddWatchlist,
            this.bbiDeleteWatchlist,
            this.bbiNotes});
            this.barManager1.MaxItemId = 23;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemImageEdit1,
            this.repositoryItemPictureEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit3});
            // 
            // toolBar
            // 
            this.toolBar.BarName = "Tools";
            this.toolBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 0;
            this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barEditItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiInstrumentSearch)});
            this.toolBar.OptionsBar.AllowQuickCustomization = false;
            this.toolBar.OptionsBar.DrawDragBorder = false;
            this.toolBar.OptionsBar.RotateWhenVertical = false;
            this.toolBar.OptionsBar.UseWholeRow = true;
            this.toolBar.Text = "Tools";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "Live !";
            this.barEditItem1.Edit = this.repositoryItemCheckEdit3;
            this.barEditItem1.EditValue = false;
            this.barEditItem1.Glyph = global::Alvero.Trader.Framework.Controls.Properties.Resources.database_lightning;
            this.barEditItem1.Id = 15;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barEditItem1.Width = 16;
            this.barEditItem1.EditValueChanged += new System.EventHandler(this.barEditItem1_EditValueChanged);
            if (Alvero.Trader.Shared.ApplicationSettings.ApplicationFlavour == Alvero.Trader.Shared.AppFlavour.EodOnly)
            {
                this.barEditItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            // 
            // repositoryItemCheckEdit3
            // 
            this.repositoryItemCheckEdit3.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit3.Appearance.Options.UseBackColor = true;
            this.repositoryItemCheckEdit3.AppearanceDisabled.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit3.AppearanceDisabled.Options.UseBackColor = true;
            this.repositoryItemCheckEdit3.AppearanceFocused.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit3.AppearanceFocused.Options.UseBackColor = true;
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Caption = "";
            this.repositoryItemCheckEdit3.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            // 
            // bbiInstrumentSearch
            // 
            this.bbiInstrumentSearch.Caption = "Search";
            this.bbiInstrumentSearch.Id = 18;
            this.bbiInstrumentSearch.ImageIndex = 21;
            this.bbiInstrumentSearch.Name = "bbiInstrumentSearch";
            this.bbiInstrumentSearch.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbiInstrumentSearch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiInstrumentSearch_ItemClick);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            this.imageList2.Images.SetKeyName(3, "search.ico");
            this.imageList2.Images.SetKeyName(4, "");
            this.imageList2.Images.SetKeyName(5, "");
            this.imageList2.Images.SetKeyName(6, "");
            this.imageList2.Images.SetKeyName(7, "");
            this.imageList2.Images.SetKeyName(8, "");
            this.imageList2.Images.SetKeyName(9, "");
            this.imageList2.Images.SetKeyName(10, "");
            this.imageList2.Images.SetKeyName(11, "");
            this.imageList2.Images.SetKeyName(12, "");
            this.imageList2.Images.SetKeyName(13, "");
            this.imageList2.Images.SetKeyName(14, "");
            this.imageList2.Images.SetKeyName(15, "");
            this.imageList2.Images.SetKeyName(16, "");
            this.imageList2.Images.SetKeyName(17, "");
            this.imageList2.Images.SetKeyName(18, "");
            this.imageList2.Images.SetKeyName(19, "");
            this.imageList2.Images.SetKeyName(20, "search.ico");
            this.imageList2.Images.SetKeyName(21, "magnifier.png");
            // 
            // bbiAddWatchlist
            // 
            this.bbiAddWatchlist.Caption = "Add Watchlist";
            this.bbiAddWatchlist.Id = 20;
            this.bbiAddWatchlist.Name = "bbiAddWatchlist";
            this.bbiAddWatchlist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAddWatchlist_ItemClick);
            // 
            // bbiDeleteWatchlist
            // 
            this.bbiDeleteWatchlist.Caption = "Delete Watchlist";
            this.bbiDeleteWatchlist.Id = 21;
            this.bbiDeleteWatchlist.Name = "bbiDeleteWatchlist";
            this.bbiDeleteWatchlist.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDeleteWatchlist_ItemClick);
            // 
            // bbiNotes
            // 
            this.bbiNotes.Caption = "Open Notes";
            this.bbiNotes.Id = 22;
            this.bbiNotes.Name = "bbiNotes";
            this.bbiNotes.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiNotes_ItemClick);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AllowFocused = false;
            this.repositoryItemTextEdit1.AppearanceFocused.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemTextEdit1.AppearanceFocused.Options.UseBackColor = true;
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AllowFocused = false;
            this.repositoryItemCheckEdit1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit1.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit1.Appearance.Options.UseBackColor = true;
            this.repositoryItemCheckEdit1.AppearanceDisabled.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit1.AppearanceDisabled.BackColor2 = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit1.AppearanceDisabled.Options.UseBackColor = true;
            this.repositoryItemCheckEdit1.AppearanceFocused.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit1.AppearanceFocused.BackColor2 = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit1.AppearanceFocused.Options.UseBackColor = true;
            this.repositoryItemCheckEdit1.AppearanceReadOnly.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit1.AppearanceReadOnly.BackColor2 = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit1.AppearanceReadOnly.Options.UseBackColor = true;
            this.repositoryItemCheckEdit1.Caption = "EOD";
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.repositoryItemCheckEdit1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.RadioGroupIndex = 1;
            this.repositoryItemCheckEdit1.ValueGrayed = false;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AllowFocused = false;
            this.repositoryItemCheckEdit2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit2.Appearance.BackColor2 = System.Drawing.Color.Gray;
            this.repositoryItemCheckEdit2.Appearance.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.repositoryItemCheckEdit2.Appearance.Options.UseBackColor = true;
            this.repositoryItemCheckEdit2.Appearance.Options.UseBorderColor = true;
            this.repositoryItemCheckEdit2.AppearanceDisabled.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit2.AppearanceDisabled.Options.UseBackColor = true;
            this.repositoryItemCheckEdit2.AppearanceReadOnly.BackColor = System.Drawing.Color.Transparent;
            this.repositoryItemCheckEdit2.AppearanceReadOnly.Options.UseBackColor = true;
            this.repositoryItemCheckEdit2.Caption = "Live!";
            this.repositoryItemCheckEdit2.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.repositoryItemCheckEdit2.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit2.RadioGroupIndex = 1;
            this.repositoryItemCheckEdit2.ValueGrayed = false;
            // 
            // repositoryItemImageEdit1
            // 
            this.repositoryItemImageEdit1.AutoHeight = false;
            this.repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiAddWatchlist),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiDeleteWatchlist)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // mnuInstruments
            // 
            this.mnuInstruments.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiNotes)});
            this.mnuInstruments.Manager = this.barManager1;
            this.mnuInstruments.Name = "mnuInstruments";
            // 
            // InstrumentSideBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlInstrument);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "InstrumentSideBar";
            this.Size = new System.Drawing.Size(212, 341);
            ((System.ComponentModel.ISupportInitialize)(this.tlInstrument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mnuInstruments)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList tlInstrument;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcInstrument;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar toolBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private System.Windows.Forms.ImageList imageList2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcSectorCode;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraBars.BarButtonItem bbiInstrumentSearch;
        private DevExpress.XtraBars.BarButtonItem bbiAddWatchlist;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem bbiDeleteWatchlist;
        private DevExpress.XtraBars.BarButtonItem bbiNotes;
        private DevExpress.XtraBars.PopupMenu mnuInstruments;
    }
}
