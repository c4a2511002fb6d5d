/*
 * Property-grid facade over ixbezoAppSettings, with one property per setting and each get and set
 * passed straight through. The grid groups them into two categories, web addresses and share
 * trading. The three share trading entries are the ones whose setters in ixbezoAppSettings also
 * copy into perFixAppSettings.
 */
using Alvero.Trader.Shared;
using System.ComponentModel;

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// Property-grid view of ixbezoAppSettings. Edits go straight to the static settings and are
    /// saved only when ixbezoAppSettings.Write runs.
    /// </summary>
    public class ixbezoAppSettingsWrapper
    {
        #region Ixbezo web addresses...
        /// <summary>
        /// The entries in this web address group go to setters that store only in
        /// ixbezoAppSettings, with no copy to perFixAppSettings.
        /// </summary>
        [Category("Ixbezo Web Addresses")]
        [DisplayName("Global Market Address")]
        [Browsable(true)]
        [Description("The default internet address for the Online Share trading site.")]
        public string GlobalMarketHttp
        {
            get
            {
                return ixbezoAppSettings.GlobalMarketHttp;
            }
            set
            {
                ixbezoAppSettings.GlobalMarketHttp = value;
            }
        }
        [Category("Ixbezo Web Addresses")]
        [DisplayName("Morning Note Address")]
        [Browsable(true)]
        [Description("The default internet address for the Online Share trading site.")]
        public string MorningNoteHttp
        {
            get
            {
                return ixbezoAppSettings.MorningNoteHttp;
            }
            set
            {
                ixbezoAppSettings.MorningNoteHttp = value;
            }
        }
        [Category("Ixbezo Web Addresses")]
        [DisplayName("Prime Service Address")]
        [Browsable(true)]
        [Description("The default internet address for the Online Share trading site.")]
        public string PrimeServiceHttp
        {
            get
            {
                return ixbezoAppSettings.PrimeServiceHttp; ;
            }
            set
            {
                ixbezoAppSettings.PrimeServiceHttp = value;
            }
        }
        /// <summary>
        /// Its default in ixbezoAppSettings is a relative path rather than a full address, and any
        /// text typed here is stored as is.
        /// </summary>
        [Category("Ixbezo Web Addresses")]
        [DisplayName("Account Information Address")]
        [Browsable(true)]
        [Description("The default internet address for the Account Information page.")]
        public string AccountInformationHttp
        {
            get
            {
                return ixbezoAppSettings.AccountInformationHttp;
            }
            set
            {
                ixbezoAppSettings.AccountInformationHttp = value;
            }
        }
        [Category("Ixbezo Web Addresses")]
        [DisplayName("Portfolio Reports Address")]
        [Browsable(true)]
        [Description("The default internet address for the Portfolio Reports page.")]
        public string PortfolioReportsHttp
        {
            get
            {
                return ixbezoAppSettings.PortfolioReportsHttp;
            }
            set
            {
                ixbezoAppSettings.PortfolioReportsHttp = value;
            }
        }
        [Category("Ixbezo Web Addresses")]
        [DisplayName("Statement Address")]
        [Browsable(true)]
        [Description("The default internet address for the Statement page.")]
        public string StatementsHttp
        {
            get
            {
                return ixbezoAppSettings.StatementsHttp;
            }
            set
            {
                // Statements, portfolio and account addresses are the optional fields in
                // ixbezoAppSettings.Read, so a saved value replaces what is set here only if the
                // stream being read includes it.
                ixbezoAppSettings.StatementsHttp = value;
            }
        }        
        /// <summary>
        /// Setting this also updates perFixAppSettings through ixbezoAppSettings.
        /// </summary>
        [Category("Share trading")]
        [DisplayName("Internet Address")]
        [Browsable(true)]
        [Description("The default internet address for the Online Share trading site.")]
        public string WebTraderHttp
        {
            get
            {
                return ixbezoAppSettings.WebTraderHttp;
            }
            set
            {
                ixbezoAppSettings.WebTraderHttp = value;
            }
        }
        /// <summary>
        /// Setting this through the grid also copies the flag to perFixAppSettings, as with
        /// WebTraderHttp.
        /// </summary>
        [Category("Share trading")]
        [DisplayName("Order Confirmation")]
        [Browsable(true)]
        [Description("Show confirmation message before placing a order.")]
        public bool OrderConfirmation
        {
            get
            {
                return ixbezoAppSettings.OrderConfirmation;
            }
            set
            {
                ixbezoAppSettings.OrderConfirmation = value;
            }
        }
        /// <summary>
        /// Edited as an int with no bounds here, so zero or negative quantities reach both
        /// ixbezoAppSettings and perFixAppSettings.
        /// </summary>
        [Category("Share trading")]
        [DisplayName("Default Order Quantity")]
        [Browsable(true)]
        [Description("Default Order Quantity setting for: Equity, CFD and SSF.")]
        public int DefaultOrderQuantity
        {
            get
            {
                return ixbezoAppSettings.DefaultOrderQuantity;
            }
            set
            {
                // Goes through the ixbezoAppSettings setter, which writes perFixAppSettings before
                // its own field.
                ixbezoAppSettings.DefaultOrderQuantity = value;
            }
        }
        #endregion

    }
}
