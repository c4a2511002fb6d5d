/*
 * Shows the two share-trading settings as instance properties with category, caption and
 * description attributes for a property grid. Each getter reads and each setter writes the
 * matching static property of teltaDexAppSettings, whose setter also updates perFixAppSettings, so
 * the wrapper holds no state and many instances can share the same values.
 */
using System.ComponentModel;

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// Property-grid view of teltaDexAppSettings; edits go straight to the static settings.
    /// </summary>
    public class teltaDexAppSettingsWrapper
    {
        [Category("Share trading")]
        [DisplayName("Order Confirmation")]
        [Browsable(true)]
        [Description("Show confirmation message before placing a order.")]
        public bool OrderConfirmation
        {
            get
            {
                return teltaDexAppSettings.OrderConfirmation;
            }
            set
            {
                teltaDexAppSettings.OrderConfirmation = value;
            }
        }
        /// <summary>
        /// No range attribute or check is applied here or in the static setter, so the grid passes
        /// any int, including zero or a negative number, straight through.
        /// </summary>
        [Category("Share trading")]
        [DisplayName("Default Order Quantity")]
        [Browsable(true)]
        [Description("Default Order Quantity setting for: Equity, CFD and SSF.")]
        public int DefaultOrderQuantity
        {
            get
            {
                return teltaDexAppSettings.DefaultOrderQuantity;
            }
            set
            {
                teltaDexAppSettings.DefaultOrderQuantity = value;
            }
        }
    }
}
