/*
 * Shows the notifications for a single order in a DevExpress grid. The constructor builds the grid
 * and binds it to the order's notification list through a RealTimeSource. It then sets captions,
 * time formatting, widths and read-only flags on the visible columns and hides the rest. Only
 * after the grid is set up does it pass the order id to OrderManager's orders table update and its
 * notifications-read call.
 */
using Alvero.Trader.Data;
using Alvero.Trader.Managers;

using DevExpress.Data;
using DevExpress.XtraEditors;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

namespace Alvero.Trader.UserControls.QuotesTrading
{
    /// <summary>
    /// Notification form
    /// </summary>
    public class frmOrderNotification : XtraForm
    {
        #region Private Controls

        /// <summary>
        /// Grid that fills the form; InitializeComponent makes gvNotifications its main view.
        /// </summary>
        private GridControl gcNotifications;
        private GridView gvNotifications;

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Construciton

        /// <summary>
        /// .ctor
        /// </summary>
        public frmOrderNotification(int orderid)
        {
            // Must run first, because it creates the grid and view that the following lines use.
            InitializeComponent();

            // Replaces the designer title; order id 57 gives "Order Notification(s) [57]".
            Text = "Order Notification(s) [" + orderid.ToString() + "]";

            gcNotifications.DataSource = new RealTimeSource() { DataSource = OrderManager.NotificationsForOrderId(orderid) };
            // Creates the grid columns from the bound data now, so the Columns["..."] lookups
            // below find them instead of returning null.
            gcNotifications.ForceInitialize();
            gvNotifications.Columns["CreationDate"].Caption = "Time";
            gvNotifications.Columns["CreationDate"].DisplayFormat.FormatType = FormatType.Custom;
            // Shows only the time of day, such as 14:05:09, and drops the date.
            gvNotifications.Columns["CreationDate"].DisplayFormat.FormatString = "HH:mm:ss";
            gvNotifications.Columns["CreationDate"].OptionsColumn.AllowEdit = false;
            gvNotifications.Columns["CreationDate"].Width = 20;

            gvNotifications.Columns["Message"].Caption = "Notification";
            gvNotifications.Columns["Message"].OptionsColumn.AllowEdit = false;

            gvNotifications.Columns["PriorityDescription"].Caption = "Priority";
            gvNotifications.Columns["PriorityDescription"].OptionsColumn.AllowEdit = false;
            gvNotifications.Columns["PriorityDescription"].Width = 30;

            // These fields stay in the bound data but get no visible column; any name not in the
            // data would make the lookup fail with a null reference.
            gvNotifications.Columns["Id"].Visible = false;
            gvNotifications.Columns["OrderId"].Visible = false;
            gvNotifications.Columns["OrderStatusId"].Visible = false;
            gvNotifications.Columns["Priority"].Visible = false;
            gvNotifications.Columns["MessageRead"].Visible = false;
            gvNotifications.Columns["UserId"].Visible = false;

            // Update the order in the orders table
            OrderManager.OrdersTable.Update(orderid, 2);

            // Mark the order's notifications read
            OrderManager.NotificationsRead(orderid);
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Disposes the object
        /// </summary>
        /// <param name="disposing">Disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called whether disposing is true or false, so the base form always releases its own
            // resources.
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Initializes the component
        /// </summary>
        private void InitializeComponent()
        {
            gcNotifications = new GridControl();
            gvNotifications = new GridView();
            ((ISupportInitialize)gcNotifications).BeginInit();
            ((ISupportInitialize)gvNotifications).BeginInit();
            SuspendLayout();
            // 
            // gcNotifications
            // 
            gcNotifications.Dock = DockStyle.Fill;
            gcNotifications.Location = new Point(0, 0);
            gcNotifications.MainView = gvNotifications;
            gcNotifications.Name = "gcNotifications";
            gcNotifications.Size = new Size(513, 266);
            gcNotifications.TabIndex = 0;
            gcNotifications.ViewCollection.AddRange(new BaseView[] { gvNotifications });
            // 
            // gvNotifications
            // 
            gvNotifications.GridControl = gcNotifications;
            gvNotifications.Name = "gvNotifications";
            gvNotifications.OptionsView.ShowGroupPanel = false;
            // 
            // frmOrderNotification
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(513, 266);
            Controls.Add(gcNotifications);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmOrderNotification";
            ShowIcon = false;
            Text = "Order Notification(s)";
            TopMost = true;
            ((ISupportInitialize)gcNotifications).EndInit();
            ((ISupportInitialize)gvNotifications).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
