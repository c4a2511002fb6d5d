/*
 * Declares the numeric codes, each a named constant with the comms prefix, that stand for login,
 * order, deal, depth, graph, user, dealer, file, spot and other message kinds; no two constants
 * share a value. Because they are const fields, callers compile the numbers in, so changing a
 * value means rebuilding every assembly that uses it. The codes come in numbered runs with gaps
 * between them.
 */
namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Holds only const members, so no instance is needed, although the class itself can still be
	/// constructed.
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// Numbering starts at 1; no constant uses 0.
		/// </summary>
		public const byte commsLogin=1;
		public const byte commsATSStatus=2;
		public const byte commsExchangeStatus=3;
		public const byte commsMarketTime=4;
		public const byte commsClientParams=5;
		public const byte commsLoginDenied=6;
		public const byte commsMarketClosed=7;
        public const byte commsNewLogin = 8;
		public const byte commsUpgradeMsg=9;
		public const byte commsInstrument=10;
		/// <summary>
		/// No constant takes the value 11.
		/// </summary>
		public const byte commsOrders=12;
		public const byte commsDeals=13;
		public const byte commsDepth=14;
		public const byte commsFailedOrders=15;
		public const byte commsStoplossOrders=16;
		public const byte commsPosition=17;
		public const byte commsCDD=18;
		public const byte commsStoplossOrder=19;
		public const byte commsNewOrder=20;
		public const byte commsSuspendOrder=21;
		public const byte commsSendStoplossOrder=22;
		public const byte commsCancelStoplossOrder=23;
		public const byte commsFailedOrder=24;
		public const byte commsSuspendStoplossOrder=25;
		/// <summary>
		/// Values 26 to 29 are not assigned, so this group starts at 30.
		/// </summary>
		public const byte commsMessage=30;
		public const byte commsWarning=31;
		public const byte commsTradeMessage=32;
		public const byte commsClientDetails=33;
		public const byte commsCancelOrder=34;
		public const byte commsRemoveDeal=35;
		public const byte commsExcerciseOption=36;
		public const byte commsAssignDeal=37;
		public const byte commsAssignDealMember=38;
		public const byte commsNewLimitOrder=39;
		public const byte commsSuspendLimitOrder=40;
		public const byte commsLimitOrder=41;
		public const byte commsMemberFile=42;
		public const byte commsClientFile=43;
		public const byte commsUserAssign=44;
		public const byte commsUser=45;
		public const byte commsUserAll=46;
		public const byte commsUserSave=47;
		public const byte commsUserDelete=48;
		public const byte commsUserInvalid=49;
		public const byte commsCheckOrders=50;
		public const byte commsCheckDeals=51;
		public const byte commsOrderDeleted=52;
		public const byte commsCheckFailedOrders=54;
		public const byte commsCheckStoplossOrders=55;
		public const byte commsContractData=56;
		/// <summary>
		/// Values 57 to 59 are not assigned; StartInit and EndInit are the adjacent pair 60 and 61.
		/// </summary>
		public const byte commsStartInit=60;
		public const byte commsEndInit=61;
		public const byte commsMTM=65;
		public const byte commsYOP=66;
		public const byte commsAssignClient=67;
		public const byte commsTraders=68;
		/// <summary>
		/// The three Begin codes (69 to 71) and the three End codes (72 to 74) list Deals, Orders
		/// and Positions in the same order, so each End code equals its Begin code plus 3; the
		/// single-record Refresh codes 75 to 77 keep that order too.
		/// </summary>
		public const byte commsBeginRefreshDeals=69;
		public const byte commsBeginRefreshOrders=70;
		public const byte commsBeginRefreshPositions=71;
		public const byte commsEndRefreshDeals=72;
		public const byte commsEndRefreshOrders=73;
		public const byte commsEndRefreshPositions=74;
		public const byte commsRefreshOrder=75;
		public const byte commsRefreshDeal=76;
		public const byte commsRefreshPosition=77;
		public const byte commsUpgradeReturnMsg=78;
		public const byte commsChat=79;
		public const byte commsOrderOKFail=80;
		public const byte commsClientParamsAll=81;    
		public const byte commsDeleteClient=82;    
		public const byte commsGraphBroadcast=83;    
		public const byte commsGraphRequest=84;    
		public const byte commsGraphCollection=85;
		public const byte commsDealerInvalid=86;
		public const byte commsDealer=87;
		public const byte commsAddDeals=88;
		public const byte commsChangePassword=89;
		public const byte commsGetVersions =90;
		public const byte commsGetFile=91;
		public const byte commsFileSize=92;
		/// <summary>
		/// 93 is not assigned; OrderOK and OrderFail take 94 and 95 as separate codes beside the
		/// combined OrderOKFail at 80.
		/// </summary>
		public const byte commsOrderOK =94;
		public const byte commsOrderFail =95;
		public const byte commsDealerFile =96;
		/// <summary>
		/// Values 97 to 99 are skipped so KeepAlive sits at 100, and 101 to 109 are skipped before
		/// ChatAll at 110.
		/// </summary>
		public const byte commsKeepAlive=100;	
		public const byte commsChatAll=110;	
		public const byte commsYesterdaysPosition=111;	
		/// <summary>
		/// 112 is not assigned.
		/// </summary>
		public const byte commsMarkToMarketAll=113;	
		public const byte commsContractAll=114;	
		public const byte commsContract=115;	
		public const byte commsGraphAll=116;	
		public const byte commsUserLogin=117;	
		public const byte commsLoginReply=118;	
		public const byte commsOrder=119;	
		public const byte commsDealerAll=120;	
		public const byte commsDepthAll=121;	
		public const byte commsDeal=122;	
		public const byte commsMarkToMarket=123;
		public const byte commsGraph=124;
		public const byte commsSplitDeal=125;
		public const byte commsRequestReport=126;
		public const byte commsDealReport=127;
		public const byte commsUserReport=128;
		public const byte commsGraphData=129;
		public const byte commsMTMAll=130;
		public const byte commsTelnedorDealReport=131;
        /// <summary>
        /// Values 132 to 149 are not assigned; from here to 171 the codes run without gaps.
        /// </summary>
        public const byte commsDepthObj = 150;
        public const byte commsDepthObjAll = 151;
        public const byte commsDealsAll = 152;
        public const byte commsRemoveAssignDeals = 153;
        /// <summary>
        /// RefreshOrdersDone (154), RefreshDealsDone (160) and RefreshPositionsDone (170) are codes
        /// separate from the End codes 72 to 74.
        /// </summary>
        public const byte commsRefreshOrdersDone = 154;
        public const byte commsNewStoplossOrder = 155;
        public const byte commsDealerDelete = 156;
        public const byte commsDealerSave = 157;
        public const byte commsUserConnect = 158;
        public const byte commsUserDisConnect = 159;
        public const byte commsRefreshDealsDone = 160;
        /// <summary>
        /// Save and delete outcomes each have their own code: user success 161 and failure 164,
        /// dealer success 166 and failure 167, and delete success 168 for dealers and 169 for
        /// users.
        /// </summary>
        public const byte commsUserSavedSuccess = 161;
        public const byte commsResetUserPassword = 162;
        public const byte commsResetDealerPassword = 163;
        public const byte commsUserSavedFailure = 164;
        public const byte commsDealSaves = 165;
        public const byte commsDealerSavedSuccess = 166;
        public const byte commsDealerSavedFailure = 167;
        public const byte commsDealerDeleteSuccess = 168;
        public const byte commsUserDeleteSuccess = 169;
        public const byte commsRefreshPositionsDone = 170;
        public const byte commsImportBalances = 171;
        /// <summary>
        /// Values 172 to 174 and 177 to 179 are not assigned.
        /// </summary>
        public const byte commsRequestTrades = 175;
        public const byte commsRequestTradesReply = 176;
        
        public const byte commsRequestFiles=180;
        public const byte commsRequestFilesReply=181;
		
        public const byte commsDepthFast=182;
		public const byte commsDepthFastAll=183;
        public const byte commsMembers = 184;
        public const byte commsContractsFast = 185;
        public const byte commsGraphsFast = 186;
        public const byte commsGraphFast = 187;
        public const byte commsMTMFast = 188;
        public const byte commsGraphRequestFast = 189;
        public const byte commsTradeHistory = 190;
        public const byte commsTrade = 191;
        /// <summary>
        /// Values 192 to 199 are not assigned; Echo takes 200.
        /// </summary>
        public const byte commsEcho = 200;

        /// <summary>
        /// Values 201 to 209 and 211 to 213 are not assigned; from 214 the codes run without gaps
        /// to 230.
        /// </summary>
        public const byte commsDealAction = 210;
        public const byte commsOrderAction = 214;
        public const byte commsPositionAction = 215;
        public const byte commsUnmatchedDealAction=216;
        public const byte commsUnmatchedDealFile = 217;
        public const byte commsSingleOrder = 218;
        public const byte commsExecutionReport = 219;
        public const byte commsFailedSingleOrder = 220;
        public const byte commsCurrencyFutureQuote = 221;
        public const byte commsExecutionReports = 222;
        public const byte commsCurrencyFutureQuotes = 223;
        public const byte commsTelnedorOrder = 224;

        public const byte commsSiloAuctionFiles = 225;
        public const byte commsSiloAuctionAction = 226;
        public const byte commsSiloAuctionOrderAction = 227;
        public const byte commsSiloAuctionOrder = 228;
        public const byte commsSiloAuctionOrderCancel = 229;

        public const byte commsSubscribe = 230;

        /// <summary>
        /// 231 and 232 are not assigned; the codes then run without gaps from 233 to 252.
        /// </summary>
        public const byte commsCFDHolding = 233;
        public const byte commsCancelReplaceOrder = 234;
        public const byte commsCFDAccountsList = 235;
        
        public const byte commsCFDOrders = 236;
        public const byte commsCFDDeals = 237;
        public const byte commsCFDHoldings = 238;
        public const byte commsCFDAccountsSave = 239;

        public const byte commsLoginReplyNew = 240; 

        public const byte commsInsertSpotOrder = 241;
        public const byte commsDeleteSpotOrder = 242;
        public const byte commsSplitSpotDeal = 243;
        public const byte commsSpotFiles = 244;
        public const byte commsSpotActiveOrderAction = 245;
        public const byte commsSpotDealAction = 246;
        public const byte commsSpotContractAction = 247;
        public const byte commsSpotSiloCertificateAction = 248;

        /// <summary>
        /// The mobile password change request and its reply are the adjacent pair 249 and 250.
        /// </summary>
        public const byte commsChangePasswordMobile = 249;
        public const byte commsChangePasswordMobileReply = 250;

        /// <summary>
        /// These two are typed int, so expressions using them are int-typed; since 251 and 252 fit
        /// in a byte, C# still lets them be assigned directly to a byte as constant expressions.
        /// </summary>
        public const int commsReportOnlyDeal = 251;
        public const int commsReportyOnlyDeals = 252;

        /// <summary>
        /// Values 253 and 254 are not assigned; 255 is the largest value a byte can hold.
        /// </summary>
        public const byte commsSwitchOff=255;
	}
}
