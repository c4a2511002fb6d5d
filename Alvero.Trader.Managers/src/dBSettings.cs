/*
 * Central store of the application's file locations: data folders under the startup directory,
 * database file paths built by joining those folders with fixed file names, and settable locations
 * for XML files and web feed queries. Most getters that return a folder or database path first
 * create the folder if it is missing, so callers can open or write a file right away. The root,
 * personal and financial folders can be reassigned, and getters that join them with a file name
 * read the field on every call, so they follow the change. The fin, cmp, brc and drd subfolders
 * are built once from the startup path and do not follow it.
 */
using System.IO;
using System.Windows.Forms;

namespace Alvero.Trader.Managers
{
    /// <summary>
    /// Every field is set when the type is first used, from Application.StartupPath, so the paths
    /// depend on where the executable runs from.
    /// </summary>
    public static class dBSettings
	{
		/// <summary>
		/// Gets or sets the location of db files. 
		/// Root folder for the application dB.
		/// </summary>
		static string dBRootPath		=	Application.StartupPath + "\\data\\";
		/// <summary>
		/// Keep a trailing separator on any new value: UpdatedB appends its file name without
		/// adding one. Changing this does not move the personal or financial folders, which are
		/// separate fields.
		/// </summary>
		public static string DBRootPath        
		{
			get { return dBRootPath; }
			set { dBRootPath = value; }
		}
        
		/// <summary>
		/// Gets or sets the location of db files. 
		/// Personal folder for the application dB.
		/// </summary>
		static string dBPersonalPath	=	Application.StartupPath + "\\data\\Personal\\";
		/// <summary>
		/// Read on every call by WatchListdB, PortfoliodB, PortfoliodBPerFix and AlertsdB, so a new
		/// value (ending in a separator) redirects all four.
		/// </summary>
		public static string DBPersonalPath        
		{
			get { return dBPersonalPath; }
			set { dBPersonalPath = value; }
		}
        
		/// <summary>
		/// Gets or sets the location of db files. 
		/// Financials folder for the application dB.
		/// </summary>
		static string dBFinancialPath	=	Application.StartupPath + "\\data\\financial\\";
		/// <summary>
		/// Base for the calendar, company, consensus, forecast, dealings, dividend, financial,
		/// financial-type and news database paths. It is not the base for the fin, cmp, brc and drd
		/// subfolders below.
		/// </summary>
		public static string DBFinancialPath        
        {
			get { return dBFinancialPath; }
			set { dBFinancialPath = value; }
		}

        static string dBFinFinancialsPath = Application.StartupPath + "\\data\\financial\\fin\\";
		/// <summary>
		/// Read-only. Directory.CreateDirectory also creates missing parent folders, so the first
		/// call can build data\financial\fin in one step.
		/// </summary>
		public static string DBFinFinancialsPath
		{
			get 
            {
                if (!Directory.Exists(dBFinFinancialsPath))                    
                    Directory.CreateDirectory(dBFinFinancialsPath);
                
                return dBFinFinancialsPath; 
            }
		}

        static string dBFinCompInfoPath = Application.StartupPath + "\\data\\financial\\cmp\\";
		/// <summary>
		/// Folder for the per-symbol .cmp files that CompanyInfoFileDataServer writes, lists and
		/// deletes. DeleteCompanyInfoFile appends symbol + ".cmp" directly, which relies on the
		/// trailing separator kept here.
		/// </summary>
		public static string DBFinCompInfoPath
		{
			get 
			{
                if (!Directory.Exists(dBFinCompInfoPath))
                    Directory.CreateDirectory(dBFinCompInfoPath);
                
                return dBFinCompInfoPath; 
        
            }
		}

        static string dBFinConsensusPath = Application.StartupPath + "\\data\\financial\\brc\\";
		/// <summary>
		/// Folder for the per-symbol .brc files of BrokerConsensusFileDataServer. The existence
		/// check runs on each access, so a folder deleted while the program runs is recreated on
		/// the next call.
		/// </summary>
		public static string DBFinConsensusPath
		{
			get
			{
                if (!Directory.Exists(dBFinConsensusPath))
                    Directory.CreateDirectory(dBFinConsensusPath);
                
				return dBFinConsensusPath; 
			
            }
		}

        static string dBFinDealingsPath = Application.StartupPath + "\\data\\financial\\drd\\";
		/// <summary>
		/// Same create-on-demand rule as the other financial subfolders, for the drd folder.
		/// </summary>
		public static string DBFinDealingsPath
		{
			get
			{
                if (!Directory.Exists(dBFinDealingsPath))
                    Directory.CreateDirectory(dBFinDealingsPath);
                
                return dBFinDealingsPath; 
			
            }
		}

        // Store updated db dates
        static string updatedB			=	"update.db4";
        public static string UpdatedB
        {
            get 
            {
                if (!Directory.Exists(dBRootPath))                    
                    Directory.CreateDirectory(dBRootPath); 
                
                return dBRootPath + updatedB; 
            }
        }

        // Instruments Information
		static string instrumentdB		=	"\\Instruments.db4";
        /// <summary>
        /// The field starts with a backslash because Application.StartupPath has no trailing
        /// separator. This file sits beside the executable rather than under data, and no folder is
        /// created.
        /// </summary>
        public static string InstrumentdB
        {
            get { return Application.StartupPath + instrumentdB; }

        }

        // User instrument watch datafiles
        static string watchListdB		=	"watchlist.db4";
		/// <summary>
		/// Watch list, portfolio and alert files share the personal folder and its create-on-demand
		/// check.
		/// </summary>
		public static string WatchListdB
		{
			get 
			{
                if (!Directory.Exists(dBPersonalPath))                    
                    Directory.CreateDirectory(dBPersonalPath); 
                
                return dBPersonalPath + watchListdB; 
			}
		}
        
        static string portfoliodB		=	"portfolio.db4";
		public static string PortfoliodB
        {
			get 
            {
                if (!Directory.Exists(dBPersonalPath))                    
                    Directory.CreateDirectory(dBPersonalPath); 
                
                return dBPersonalPath + portfoliodB; 
			}
		}

		/// <summary>
		/// The stored file name is portfolioPerfix.db4, which differs in spelling from the property
		/// name.
		/// </summary>
		static string portfoliodBPerFix = "portfolioPerfix.db4";
		public static string PortfoliodBPerFix
		{
			get
			{
                if (!Directory.Exists(dBPersonalPath))                    
                    Directory.CreateDirectory(dBPersonalPath); 
                
                return dBPersonalPath + portfoliodBPerFix; 
			
            }
		}

		// User alert datafiles
		static string alertsdB			=	"alerts.db4";
		public static string AlertsdB
        {
			get 
            {
                if (!Directory.Exists(dBPersonalPath))                    
                    Directory.CreateDirectory(dBPersonalPath); 
                
                return dBPersonalPath + alertsdB; 
            }
		}

		//	Calendar Events 
		static string calendardB		=	"calendar.db4";
		/// <summary>
		/// Calendar data lives in the financial folder, like the other feed databases below.
		/// </summary>
		public static string CalendardB
		{
			get 
			{
                if (!Directory.Exists(dBFinancialPath))                    
                    Directory.CreateDirectory(dBFinancialPath); 
                
                return dBFinancialPath + calendardB; 
			}
		}

		static string calendarXML		=	"c:\\EODData\\EventsCalendar.xml";
		/// <summary>
		/// An absolute path fixed outside the startup directory and freely settable. Unlike the
		/// database getters, it never creates a folder, so the directory must already exist for
		/// file access to succeed.
		/// </summary>
		public static string CalendarXML
		{
			get { return calendarXML; }
			set { calendarXML = value; }
		}

		static string calendarHTTP		=	"http://feeds1.mcgbfa.com/engine.asmx/getEventsCalendar?SubFeed=1&newfeed=true&CompanyKey=YOUR_COMPANY_KEY";
		/// <summary>
		/// A full feed query string, returned exactly as stored.
		/// </summary>
		public static string CalendarHTTP
		{
			get { return calendarHTTP; }
			set { calendarHTTP = value; }
		}

		//	Company Information 
		static string companyInfodB		=	"companyinformation.db4";
		public static string CompanyInfoDB
		{
			get 
			{
                if (!Directory.Exists(dBFinancialPath))                    
                    Directory.CreateDirectory(dBFinancialPath); 
                
                return dBFinancialPath + companyInfodB; 
			}
		}

		static string companyInfoXML	=	"c:\\EODData\\companyinfo.xml";
		public static string CompanyInfoXML
		{
			get { return companyInfoXML; }
			set { companyInfoXML = value; }
		}

		static string companyInfoHTTP	=	"http://feeds1.mcgbfa.com/engine.asmx/getStatutory?SubFeed=1&newfeed=true&CompanyKey=YOUR_COMPANY_KEY&symbols=";
		/// <summary>
		/// The query ends with an open symbols parameter, so callers append the symbol list to this
		/// value before sending it. The dealings, dividend and financials queries end the same way.
		/// </summary>
		public static string CompanyInfoHTTP
		{
			get { return companyInfoHTTP; }
			set { companyInfoHTTP = value; }
		}

		//	Financial Broker Consensus
        static string consensusHTTP = "//http://feeds1.mcgbfa.com/engine.asmx/getBrokerConsensus?SubFeed=1&newfeed=true&CompanyKey=YOUR_COMPANY_KEY";
		public static string ConsensusHTTP
		{
			get { return consensusHTTP; }
			set { consensusHTTP = value; }
		}

		static string consensusdB		=	"consensus.db4";
		/// <summary>
		/// Follows the financial database pattern: ensure the financial folder exists, then append
		/// the file name.
		/// </summary>
		public static string ConsensusdB
		{
			get 
			{
                if (!Directory.Exists(dBFinancialPath))
                    Directory.CreateDirectory(dBFinancialPath);
                
                return dBFinancialPath + consensusdB; 
			}
		}

		static string consensusXML		=	"c:\\EODData\\BrokerConsensus.xml";
		public static string ConsensusXML
		{
			get { return consensusXML; }
			set { consensusXML = value; }
		}

		//	Financial Broker Forecast
		static string foreCastHTTP		=	"http://feeds1.mcgbfa.com/engine.asmx/getBrokerForecast?SubFeed=1&newfeed=true&CompanyKey=YOUR_COMPANY_KEY";
		public static string ForeCastHTTP
		{
			get { return foreCastHTTP; }
			set { foreCastHTTP = value; }
		}

		static string foreCastdB		=	"forecast.db4";
		/// <summary>
		/// Forecast data gets the same trio as the other feeds: a query string, a database path in
		/// the financial folder and an XML file location.
		/// </summary>
		public static string ForeCastdB
		{
			get 
			{
                if (!Directory.Exists(dBFinancialPath))                    
                    Directory.CreateDirectory(dBFinancialPath); 
                
                return dBFinancialPath + foreCastdB; 
			}
		}

		static string foreCastXML		=	"c:\\EODData\\BrokerForecast.xml";
		public static string ForeCastXML
		{
			get { return foreCastXML; }
			set { foreCastXML = value; }
		}

		//	Financial Director Dealings
		static string directorDealingsHTTP = "http://feeds1.mcgbfa.com/engine.asmx/getDirectorDealingsHistory?SubFeed=1&newfeed=true&CompanyKey=YOUR_COMPANY_KEY&symbols=";
		public static string DirectorDealingsHTTP
		{
			get { return directorDealingsHTTP; }
			set { directorDealingsHTTP = value; }
		}

		static string directorDealingsdB = "dealings.db4";
		/// <summary>
		/// Returns the dealings database path in the financial folder. The per-symbol dealings
		/// folder is DBFinDealingsPath.
		/// </summary>
		public static string DirectorDealingsdB
		{
			get 
			{
                if (!Directory.Exists(dBFinancialPath))                    
                    Directory.CreateDirectory(dBFinancialPath); 
                
                return dBFinancialPath + directorDealingsdB; 
			}
		}

		static string directorDealingsXML = "c:\\EODData\\DirectorDealings.XML";
		public static string DirectorDealingsXML
		{
			get { return directorDealingsXML; }
			set { directorDealingsXML = value; }
		}

		//	Financial Dividend History
		static string dividendHTTP		=	"http://feeds1.mcgbfa.com/engine.asmx/getDividendHistory?SubFeed=1&newfeed=true&CompanyKey=YOUR_COMPANY_KEY&symbols=";
		public static string DividendHTTP
		{
			get { return dividendHTTP; }
			set { dividendHTTP = value; }
		}

		static string dividenddB		=	"dividend.db4";
		public static string DividenddB
		{
			get 
			{
                if (!Directory.Exists(dBFinancialPath))                    
                    Directory.CreateDirectory(dBFinancialPath); 
                
                return dBFinancialPath + dividenddB; 
			}
		}

		static string dividendXML		=	"c:\\EODData\\DividendHistory.xml";
		public static string DividendXML
		{
			get { return dividendXML; }
			set { dividendXML = value; }
		}

		// Financials 
		static string financialHTTP		=	"http://feeds1.mcgbfa.com/engine.asmx/getFinancials?SubFeed=1&newfeed=true&CompanyKey=YOUR_COMPANY_KEY&startdate=1999&enddate=2006&symbols=";
		/// <summary>
		/// The stored query fixes its start and end parameters in the string. Callers that need
		/// another range must set the whole value.
		/// </summary>
		public static string FinancialHTTP
		{
			get { return financialHTTP; }
			set { financialHTTP = value; }
		}

		static string financialdB		=	"companyfinancial.db4";
		/// <summary>
		/// The file is companyfinancial.db4 in the financial folder. It is separate from the fin
		/// subfolder returned by DBFinFinancialsPath.
		/// </summary>
		public static string FinancialdB
		{
			get 
			{
                if (!Directory.Exists(dBFinancialPath))                    
                    Directory.CreateDirectory(dBFinancialPath); 
                
                return dBFinancialPath + financialdB; 
			}
		}

		static string financialXML		=	"c:\\EODData\\Financials.xml";
		public static string FinancialXML
		{
			get { return financialXML; }
			set { financialXML = value; }
		}

		// Financial Types 
		static string financialTypesdB	=	"financialTypes.db4";
		/// <summary>
		/// Has a database path only, with no feed query or XML location beside it.
		/// </summary>
		public static string FinancialTypesdB
		{
			get 
			{
                if (!Directory.Exists(dBFinancialPath))                    
                    Directory.CreateDirectory(dBFinancialPath); 
                
                return dBFinancialPath + financialTypesdB; 
			}
		}

		// Financial News 
		static string financialNewsHTTP	=	"http://feeds1.mcgbfa.com/engine.asmx/getNews?SubFeed=1&newfeed=true&CompanyKey=YOUR_COMPANY_KEY";
		/// <summary>
		/// The property names use the plural Financials while the fields use Financial. Callers
		/// must use the property names.
		/// </summary>
		public static string FinancialsNewsHTTP
		{
			get { return financialNewsHTTP; }
			set { financialNewsHTTP = value; }
		}

		static string financialNewsdB	=	"news.db4";
		public static string FinancialsNewsdB
		{
			get 
			{
                if (!Directory.Exists(dBFinancialPath))                    
                    Directory.CreateDirectory(dBFinancialPath); 
                
                return dBFinancialPath + financialNewsdB; 
			}
		}

		static string financialNewsXML	=	"c:\\EODData\\News.xml";
		public static string FinancialsNewsXML
		{
			get { return financialNewsXML; }
			set { financialNewsXML = value; }
		}	


	}
}
