/*
 * Declares the enumerations shared across the namespace: record actions, comparison kinds, report
 * types, exchanges and their states, order, contract and deal-change kinds, numbered message codes
 * for both directions, market warnings, and system and user types. Most are byte-backed, so their
 * values stay within 0 to 255. Several give provider names as aliases of existing values.
 */
using System;


namespace Ralmedex.Telnedor
{

    #region  General Enum
    public enum Action : int
    {
        /// <summary>
        /// File is 0, so an unset Action defaults to File.
        /// </summary>
        File = 0,
        Insert = 1,
        Update = 2,
        Delete = 3,
        /// <summary>
        /// Insert under the name the provider reads.
        /// </summary>
        New = Insert
    }

    public enum ParamType : byte
    {
        Equal = 0,
        LessThan = 1,
        GreaterThan = 2,
        LessEqualThan = 3,
        GreaterEqualThan = 4
    }

    public enum ReportType : byte
    {
        Deals = 0,
        User = 1,
        TelnedorDeals = 2,
    }

    public enum Exchange : byte
    {
        /// <summary>
        /// SAFEXFIN is 0, so an unset Exchange reads as SAFEXFIN rather than as no exchange.
        /// </summary>
        SAFEXFIN = 0,
        SAFEXAGRI = 1,
        SAFEXFIX = 2,
        GARDEVEX = 3,
        YIELDXFIX = 4,
        CURRENCYSPOT = 5,
    }

    public enum OrderType : byte
    {
        LIMIT = 0,
        STOPLOSS = 1
    }

    /// <summary>
    /// Numbering starts at 1, so default(ExchangeStatus) is 0 and matches no name, as in a fresh
    /// MarketSatus.
    /// </summary>
    public enum ExchangeStatus : byte
    {
        Open = 1,
        Closed = 2,
        Offline = 3,
        Down = 4,
        Suspended = 5
    }

    public enum OrderOKFail : byte
    {
        OK = 1,
        Fail = 2
    }

    #endregion



    #region  Syvirix Messages
  
    public enum BuySell : byte
    {
        BUY = 0,
        SELL = 1
    }

    public enum ContractTypes : byte
    {
        Future = 1,
        Option = 2,
        Spread = 3,
        Delta = 4,
        EquityFuture = 5,
        EquityOption = 6,
        EquitySpread = 7,
        EquityDelta = 8,
        Split = 9,
        SpotAgri = 10,
        CurrencyFuture = 11,
        CommodityFuture = 12,
        /// <summary>
        /// NotSet holds 0, so a new field of this type reads NotSet.
        /// </summary>
        NotSet = 0,
        // Names the provider and its fast decoder use: the same kinds under other names, and the
        // kinds that have none here.
        FUTURE = Future,
        INDOPT = Option,
        EQUITYOPTION = EquityOption,
        EQUITYFUTURE = EquityFuture,
        /// <summary>
        /// EquityFuture, EQUITYFUTURE and SingleStockFuture all share 5, so ToString on that value
        /// may give any of them; compare values, not names.
        /// </summary>
        SingleStockFuture = EquityFuture,
        SingleStockOption = EquityOption,
        SingleStockFutureSpread = EquitySpread,
        /// <summary>
        /// Values 13 to 19 are new kinds, not aliases, and continue after CommodityFuture's 12.
        /// </summary>
        INDOPTC = 13,
        EQUITYOPTIONC = 14,
        EQUITYFUTUREC = 15,
        CALLSTRIP = 16,
        Securities = 17,
        SingleStockFutureOrder = 18,
        SingleStockOptionStrategy = 19
    }

    public enum DealChangeType : byte
    {
        Add = 1,
        Remove = 2,
        Update = 3
    }

    #endregion



    #region  Syvirix Enums

    /// <summary>
    /// The byte codes have gaps, such as 3, 5 and 8, so a received number may cast to a value with
    /// no name here; Enum.IsDefined tells whether it has one.
    /// </summary>
    public enum ReceiveMsgNumbers : byte
    {
        SEQ = 1,
        RQD = 2,
        BST = 4,
        ODR = 6,
        FDL = 7,
        SSR = 9,
        RQQ = 10,
        QIN = 11,
        RCQ = 12,
        DMP = 13,
        GPR = 14,
        CNR = 16,
        BCC = 17,
        SCC = 18,
        SPS = 19,
        SXM = 20,
        SXT = 21,
        PLT = 22,
        PLD = 23,
        CDD = 25,
        MAN = 26,
        RES = 27,
        RAC = 28,
        DLL = 29,
        DCN = 30,
        OXE = 31,
        ZZZ = 32,
        ASS = 33,
        POZ = 34,
        DDD = 35,
        LDD = 36,
        QTO = 37,
        GRQ = 38,
        GQR = 39,
        DDO = 40,
        SMC = 41,
        LMC = 42,
        STA = 43,
        COV = 44,
        IPX = 45,
        STP = 46,
        NST = 47,
        FRS = 48,
        NCT = 49,
        GET1 = 50,
        MEM = 51,
        CRF = 52,
        NUM = 53,
        FWD = 54,
        FWI = 55,
        FRQ = 56,
        NTI = 57,
        NTD = 58,
        UPD = 59,
        OPT = 60,
        DAY = 61,
        TRI = 62,
        PDL = 63,
        ASI = 64,
        ACC = 65,
        SPU = 66,
        GOU = 67,
        PZU = 68,
        GQU = 69,
        CLA = 71,
        CLR = 72,
        DTK = 73,
        SIT = 74,
        SGT = 75,
        HIL = 76,
        SPC = 77,
        KIL = 78,
        GRP = 79,
        OPN = 80,
        REP = 81,
        MTM = 90,
        YPOZ = 91,
        AUC = 103,

        SUSORDERS = 125,
        MSG = 126,
        ERR = 127,
    }

    /// <summary>
    /// Backed by short, the twelve values form three groups of four (Open, Closed, Offline), each
    /// running 5, 2, 1 and then the bare name. So (value - 1) / 4 gives the group: Closed2 is 6,
    /// and 5 / 4 = 1 is the Closed group.
    /// </summary>
    public enum MarketWarnings : short
    {
        Open5 = 1,
        Open2 = 2,
        Open1 = 3,
        Open = 4,
        Closed5 = 5,
        Closed2 = 6,
        Closed1 = 7,
        Closed = 8,
        Offline5 = 9,
        Offline2 = 10,
        Offline1 = 11,
        Offline = 12
    }

    /// <summary>
    /// Several numbers match ReceiveMsgNumbers, such as PLT 22 and MAN 26, while 61 is TRD here but
    /// DAY there, so a number must be read with its direction.
    /// </summary>
    public enum SendMsgNumbers : byte
    {        
        LOG = 0,
        SBT = 3,
        BID = 5,
        SUS = 8,
        CAN = 15,
        PLT = 22,
        CUM = 24,
        MAN = 26,
        DLL = 29,
        OXE = 31,
        LDD = 36,
        DDO = 40,
        NUM = 53,
        UPD = 59,
        TRD = 61,
        ASI = 64,
        GOU = 67,
        ALV = 84
    }

    public enum RequestFileType : byte
    {
        Position = 0,
        Deal = 1,
        Contract = 2,
    }

    public enum SubMsgNumbers : byte
    {
        ANN = 0,
        WRN = 1,
        PRI = 2,
        SPT = 3,
        RDR = 4,
        RQR = 5,
        TIM = 6,
        DED = 7,
        QDD = 8,
        ACT = 9,
        CDT = 10,
        FWE = 11,
        FWJ = 12,
        DUP = 13,
        NUD = 14,
        DEP = 15,
        PKK = 16,
        TMR = 17
    }

    public enum SystemType : byte
    {
        FinancialFutures = 1,
        AgriFutures = 3,
        GardeVexFutures = 4
    }

    #endregion


    #region  User Enums

    /// <summary>
    /// Starts at 1, so an unset UserTypes is 0 and has no name.
    /// </summary>
    public enum UserTypes : byte
	{
        Individual = 1,
        Corporate = 2,
        NonProfitOrganization =3
	}

    #endregion

 }
