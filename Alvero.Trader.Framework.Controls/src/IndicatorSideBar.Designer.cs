namespace Alvero.Trader.Framework.Controls
{
    partial class IndicatorSideBar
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndicatorSideBar));
            this.tlIndicators = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.tlIndicators)).BeginInit();
            this.SuspendLayout();
            // 
            // tlIndicators
            // 
            this.tlIndicators.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.tlIndicators.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlIndicators.Location = new System.Drawing.Point(0, 0);
            this.tlIndicators.Name = "tlIndicators";
            this.tlIndicators.OptionsBehavior.AutoChangeParent = false;
            this.tlIndicators.OptionsBehavior.AutoNodeHeight = false;
            this.tlIndicators.OptionsBehavior.CloseEditorOnLostFocus = false;
            this.tlIndicators.OptionsBehavior.DragNodes = true;
            this.tlIndicators.OptionsBehavior.Editable = false;
            this.tlIndicators.OptionsBehavior.KeepSelectedOnClick = false;
            this.tlIndicators.OptionsBehavior.SmartMouseHover = false;
            this.tlIndicators.OptionsView.ShowColumns = false;
            this.tlIndicators.OptionsView.ShowIndicator = false;
            this.tlIndicators.Size = new System.Drawing.Size(245, 219);
            this.tlIndicators.TabIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Indicator";
            this.treeListColumn1.FieldName = "Indicator";
            this.treeListColumn1.MinWidth = 43;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "application_side_expand.png");
            this.imageList1.Images.SetKeyName(1, "bullet_go.png");
            this.imageList1.Images.SetKeyName(2, "calendar_view_week.png");
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList2.Images.SetKeyName(0, "");
            this.imageList2.Images.SetKeyName(1, "");
            this.imageList2.Images.SetKeyName(2, "");
            // 
            // IndicatorSideBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlIndicators);
            this.Name = "IndicatorSideBar";
            this.Size = new System.Drawing.Size(245, 219);
            ((System.ComponentModel.ISupportInitialize)(this.tlIndicators)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList tlIndicators;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageList2;
    }
}
