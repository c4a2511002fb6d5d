  /*
   * Hosts a StockSearchControl in a tool window. It passes the control's double-clicks on as
   * OnFormDoubleClick and handles its key presses to close the window or change its opacity.
   */
  using System.Windows.Forms;
  using DevExpress.XtraEditors;
  using Alvero.Trader.Framework.Controls;
  using Alvero.Trader.Shared;

  namespace Alvero.Trader.Framework.Forms
  {
      public partial class frmStockSearch : XtraForm
      {
          public event FormDoubleClickEventDelegate OnFormDoubleClick;

          public frmStockSearch()
          {
              InitializeComponent();

              stockSearch1.ControlKeyDown += new KeyEventHandler(stockSearch1_KeyDown);
              stockSearch1.ControlDoubleClick += new ControlDoubleClickEventDelegate(stockSearch1_ControlDoubleClick);
          }

          void stockSearch1_ControlDoubleClick(DragObjectClass sender)
          {
              if (OnFormDoubleClick != null)
                  OnFormDoubleClick(sender);
          }

          /// <summary>
          /// Shift+Add raises opacity by 0.1 only between 0.4 and 1.0, so 0.9 goes to 1.0 and then
          /// stops. Shift+Subtract lowers it only above 0.5, so it stops near 0.5. Escape closes
          /// the form.
          /// </summary>
          void stockSearch1_KeyDown(object sender, KeyEventArgs e)
          {
              if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Add)
              {
                  if (Opacity > 0.4 && Opacity < 1.0)
                      Opacity += 0.1;
              }
              if (e.Modifiers == Keys.Shift && e.KeyCode == Keys.Subtract)
              {
                  if (Opacity > 0.5 && Opacity < 1.1)
                      Opacity -= 0.1;
              }
              if (e.KeyCode == Keys.Escape)
              {
                  this.Close();
              }
          }
      }
  }
