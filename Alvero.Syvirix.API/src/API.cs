/*
 * Declares the fixed numeric codes for instruments, markets, orders, deal origins, report-only
 * reasons, message numbers and trade status. Every enum names its underlying type, and many pin
 * explicit values, so casting a raw number yields a named member only when it matches a listed
 * value. Several members are aliases that share another member's value.
 */
using System;
namespace Alvero.Syvirix.API 
{ 
	/// <summary>
	/// Members carry no explicit values, so they run from Future = 0 up to SpotAgri = 13 in
	/// declaration order; reordering them changes their numbers.
	/// </summary>
	public enum InstrumentClass : int
	{
		Future,
		Option,
		Spread,
		Split,
		DeltaOption,
		Bond,
		Carry,
		Repo,
		NominalSwitch,
		RandPerPointSwitch,
		Swap,
		NotionalSwap,
		FixedRateDerivative,
		SpotAgri
	}
	public enum InstrumentType : byte
	{
		None = 0,
		/// <summary>
		/// Obsolete members keep their values so that stored or received codes still cast to a
		/// name; using them in source only raises a compiler warning.
		/// </summary>
		[Obsolete("Legacy")]
		SingleStockFuture = 1,
		[Obsolete("Legacy")]
		IndexFuture = 2,
		[Obsolete]
		BondFuture = 3,
		[Obsolete]
		Bond = 4,
		[Obsolete]
		JBARQuotation = 5,
		InterestRateSwap = 6,
		[Obsolete]
		JROD = 7,
		[Obsolete]
		JBARFuture = 8,
		AgriFuture = 13,
		CanDoFuture = 15,
		AgriPhysical = 17,
		DividendFuture = 18,
		HardCommodity = 19,
		CurrencyFuture = 20,
		CustomIndex = 22,
		InternationalFuture = 23,
		InternationalDividendFuture = 24,
		DividendNeutralFutures = 25,
		VarianceFuture = 26,
		CommodityFuture = 27,
		AfricanFuture = 28,
		AfricanDividendFuture = 29,
		FixedInterestDerivative = 30,
		LiveIndex = 31,
		SpotBasis = 35,
		VolatilityIndex = 40,
		AfricanCommodityFuture = 41,
		InterestRateCanDo = 43,
		InterestRateAnyDayExpiry = 44,
		ECFD = 47,
		/// <summary>
		/// FutureCFD is an alias of ECFD, so both are 47, and formatting the value may print either
		/// name.
		/// </summary>
		FutureCFD = ECFD
	}
	public enum MarketNumber : int
	{
		FileDownload,
		Financial,
		Agricultural,
		GardeVex,
		Global,
		InterestRate,
		GlobalMarket
	}
	public enum OptionExerciseAbandonAction : short
	{
		Exercise,
		/// <summary>
		/// Exercise is 0 and Abandon is 2; the value 1 has no name.
		/// </summary>
		Abandon = 2
	}
	public enum OrderStatus : byte
	{
		Cancelled = 1,
		Filled,
		Expired,
		New,
		PartiallyFilled,
		PendingCancel,
		PendingNew,
		Rejected,
		Stopped,
		Suspended,
		Trade,
		DoneForDay,
		PendingReplace,
		Replaced,
		Calculated
	}
	[Flags]
	public enum OrderType : byte
	{
		Normal,
		TakeOrKill,
		FillOrKill,
		Iceberg = 4,
		StopOrder = 8,
		AtBest = 16,
		AllOrNothing = 32,
		AtClose = 128
	}
	public enum Origin : byte
	{
		None = 32,
		Accumulate = 65,
		Principal_Change = 68,
		Assign_Send = 81,
		Assing_Receive = 70,
		Rolling_Position_Forward = 82,
		Tripartiate_Receive = 84,
		On_Screen = 79,
		Report_Only = 80,
		Sub_Account_Modification = 83,
		Option_Exercise = 69,
		Option_Abandon = 66,
		Tripartiate_Send = 87,
		Allocate_Send = 76,
		Allocate_Receive = 77,
		Corporate_Action = 67,
		Sub_Account_Change = 72,
		Allocation_Error = 71,
		Allocation_Correction = 73,
		Principle_Correction = 78,
		Transfer = 75,
		Report_Only_After_Roll = 56,
		Report_Only_Correction = 85,
		Report_Only_Cancellation = 86
	}
	public enum OrionExchange : byte
	{
		SyvirixAgricultural,
		SyvirixFinancial,
		GardeVex,
		ALMELIO
	}
	public enum PrincipalAgencyValue : byte
	{
		Principal = 80,
		Agency = 65,
		/// <summary>
		/// P aliases Principal, so both hold 80.
		/// </summary>
		P = Principal
	}
	public enum ReportOnlyReason : byte
	{
		Correction_Trade = 65,
		Misdeal = 66,
		Mismatch = 67,
		Structured_Trade = 68,
		Normal_Trade = 78,
		Corporate_Action = 82,
		Allocation_Correction = 76,
		Exchange_For_Physical = 69,
		Exchange_For_Risk = 70,
		Delta_Option_Trade = 71,
		Structured_Option_Trade = 72,
		Nett_Off_Client = 73,
		Ring_Fenced_Client = 74,
		Delivery = 54,
		/// <summary>
		/// CrossNotMatch aliases Mismatch, so both are 67.
		/// </summary>
		CrossNotMatch = Mismatch
	}
	public enum SyvirixMessageNumber : byte
	{
		LogIn,
		LoginReply,
		RequestDepth = 3,
		LogOut,
		Bid,
		ChangeMemberLimits,
		ChangeMemberSubscritpion,
		SuspendDeleteOrder,
		EditSubAccount,
		ServerHeartBeat,
		SpotSuspendDeleteActiveOrder,
		DeleteSuspendedOrder = 15,
		LogInKey,
		SplitDeal = 22,
		SpotSplitDeal,
		AddDeals,
		EditReportOnlyDeal = 26,
		ResubmitOrder,
		InsertReportOnlyDeal,
		AllocationCorrection,
		DeleteReportOnlyDeal,
		OptionExercise,
		OptionAbandon = 33,
		RequestDataDownload = 36,
		FailoverRecovery,
		AcceptReportOnlyDeal = 40,
		UnsubscribeSyvirixSymbol = 42,
		[Obsolete("No longer supported as J-Switch has been decom")]
		AccumulateJFIX = 39,
		InsertOrder = 56,
		SpotInsertOrder,
		PriceUpdate = 59,
		RequestDailyTrend = 61,
		TriPartDealEntry,
		AssignDeal = 64,
		OptionSubscription = 67,
		Spot = 77,
		Group = 79,
		HeartBeat = 84,
		CancelOrder,
		ChangePassword = 88,
		FutureSubscription = 99,
		CreateClient = 102,
		ReduceActiveOrderQuantity = 104,
		PositionRollForward = 115,
		AddFlexFuture = 117,
		EditSuspendedOrder,
		File = 123,
		ClientVerification,
		InformationError,
		OrderRejection,
		NotificationOfFailureRecovery,
		AddSiloCertificate = 129,
		SiloAuctionBid,
		EditSiloCertificate,
		SiloAuctionDeleteBid,
		SiloAuctionSubscribe = 151,
		SiloAuctionDepthRetrieve,
		EditActiveOrderBySequence = 160,
		EditActiveOrderByUserReference,
		CancelActiveOrderByUserReference,
		KeepAlive = 250,
		Nothing = 255,
		/// <summary>
		/// These aliases reuse the values 40 and 30, so lookups by value cannot tell the names
		/// apart.
		/// </summary>
		ReportOnlyAccept = AcceptReportOnlyDeal,
		ReportOnlyDelete = DeleteReportOnlyDeal
	}
	public enum TradeStatus : byte
	{
		BidOfferNoBBBOChange,
		BidBBChange,
		OfferBOChange,
		BidOfferBBBOChange,
		TradeNoBBBOChange,
		TradeBBChange,
		TradeBOChange,
		TradeBBBOChange
	}
}
