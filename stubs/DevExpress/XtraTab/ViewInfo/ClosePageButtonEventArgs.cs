// Stands in for DevExpress.XtraTab.ViewInfo.ClosePageButtonEventArgs (DevExpress.XtraTab): the page
// whose close button was pressed; the product names its namespace only.
namespace DevExpress.XtraTab.ViewInfo
{
    using System;

    /// <summary>
    /// The page whose close button was pressed.
    /// </summary>
    public class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(XtraTabPage page)
        {
            Page = page;
        }

        public XtraTabPage Page { get; private set; }
    }
}
