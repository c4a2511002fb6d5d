// Stands in for DevExpress.XtraGrid.Views.Base.BaseView (DevExpress.XtraGrid): a view of a grid
// control's data. Update batching, the paint style and the mouse and key events the grid control
// passes on.
namespace DevExpress.XtraGrid.Views.Base
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// A view of a GridControl.
    /// </summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        void System.ComponentModel.ISupportInitialize.BeginInit()
        {
        }

        void System.ComponentModel.ISupportInitialize.EndInit()
        {
        }

        private int updateCount;

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event KeyEventHandler KeyDown;

        /// <summary>
        /// The grid control that shows the view.
        /// </summary>
        public GridControl GridControl { get; set; }

        public string Name { get; set; }
        public string PaintStyleName { get; set; } = "Default";

        internal bool IsUpdateLocked
        {
            get { return updateCount > 0; }
        }

        public void BeginUpdate()
        {
            updateCount++;
        }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0)
                RefreshData();
        }

        /// <summary>
        /// Reads the rows from the data source again and redraws.
        /// </summary>
        public abstract void RefreshData();

        public void Invalidate()
        {
            if (GridControl != null)
                GridControl.Invalidate(true);
        }

        /// <summary>
        /// Saves the column layout to an XML file.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile)
        {
            using (FileStream stream = File.Create(xmlFile))
                SaveLayoutToXml(stream);
        }

        /// <summary>
        /// Saves the column layout; every option set saves the whole layout here.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile, DevExpress.Utils.OptionsLayoutBase options)
        {
            SaveLayoutToXml(xmlFile);
        }

        public abstract void SaveLayoutToXml(Stream stream);

        /// <summary>
        /// Restores the column layout from an XML file written by SaveLayoutToXml.
        /// </summary>
        public void RestoreLayoutFromXml(string xmlFile)
        {
            using (FileStream stream = File.OpenRead(xmlFile))
                RestoreLayoutFromXml(stream);
        }

        public abstract void RestoreLayoutFromXml(Stream stream);

        internal void RaiseClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            if (DoubleClick != null)
                DoubleClick(this, e);
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            if (MouseDown != null)
                MouseDown(this, e);
        }

        internal void RaiseMouseMove(MouseEventArgs e)
        {
            if (MouseMove != null)
                MouseMove(this, e);
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            if (KeyDown != null)
                KeyDown(this, e);
        }
    }
}
