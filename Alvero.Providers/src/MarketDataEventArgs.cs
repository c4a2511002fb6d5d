/*
 * Event arguments for market data. Trades, trade lists, uncrossing prices and market data derive
 * from InstrumentEventArgs, so each carries its instrument next to the payload, and a handler
 * typed for InstrumentEventArgs can take any of them. Full quotes, snapshots, SENS announcements,
 * instrument definitions and FinancialEventArgs<T> derive straight from EventArgs and carry no
 * separate instrument. Every constructor stores the reference it is given, lists included, without
 * checks or copies.
 */
using System;
using System.Collections.Generic;
using Alvero.Trader.Data;

namespace Alvero.Providers
{
    /// <summary>
    /// Market data about one instrument. Handlers typed for it also take the events of the
    /// classes derived from it.
    /// </summary>
    public class InstrumentEventArgs : EventArgs
    {
        private Instrument instrument;

        public InstrumentEventArgs(Instrument instrument)
        {
            this.instrument = instrument;
        }

        public Instrument Instrument { get { return instrument; } }
    }

    public class TradeEventArgs : InstrumentEventArgs
    {
        private Trade trade;

        /// <summary>
        /// The payload comes first and the instrument second; the instrument is passed to the base
        /// class, so Instrument reads the same way on every derived type.
        /// </summary>
        public TradeEventArgs(Trade trade, Instrument instrument) : base(instrument)
        {
            this.trade = trade;
        }

        public Trade Trade { get { return trade; } }
    }

    public class TradeListEventArgs : InstrumentEventArgs
    {
        private List<Trade> trades;

        public TradeListEventArgs(List<Trade> trades, Instrument instrument) : base(instrument)
        {
            this.trades = trades;
        }

        public List<Trade> Trades { get { return trades; } }
    }

    public class UncrossingPriceEventArgs : InstrumentEventArgs
    {
        private UncrossingPrice uncrossingPrice;

        public UncrossingPriceEventArgs(UncrossingPrice uncrossingPrice, Instrument instrument) : base(instrument)
        {
            this.uncrossingPrice = uncrossingPrice;
        }

        public UncrossingPrice UncrossingPrice { get { return uncrossingPrice; } }
    }

    /// <summary>
    /// Like the trade and uncrossing-price args, it pairs one payload with one instrument through
    /// the base constructor.
    /// </summary>
    public class MarketDataEventArgs : InstrumentEventArgs
    {
        private MarketData marketData;

        public MarketDataEventArgs(MarketData marketData, Instrument instrument) : base(instrument)
        {
            this.marketData = marketData;
        }

        public MarketData MarketData { get { return marketData; } }
    }

    /// <summary>
    /// It holds many instruments, not one, so it derives from EventArgs rather than
    /// InstrumentEventArgs.
    /// </summary>
    public class MarketDataSnapshotEventArgs : EventArgs
    {
        private List<MarketDataInstrument> list;

        public MarketDataSnapshotEventArgs(List<MarketDataInstrument> list)
        {
            this.list = list;
        }

        public List<MarketDataInstrument> List { get { return list; } }
    }

    /// <summary>
    /// Unlike the trade args, it has no Instrument property, so any instrument data a handler needs
    /// has to come from the FullQuote itself.
    /// </summary>
    public class FullQuoteEventArgs : EventArgs
    {
        private FullQuote fullQuote;

        public FullQuoteEventArgs(FullQuote fullQuote)
        {
            this.fullQuote = fullQuote;
        }

        public FullQuote FullQuote { get { return fullQuote; } }
    }

    public class FullQuoteSnapshotEventArgs : EventArgs
    {
        private List<FullQuote> fullQuoteList;

        public FullQuoteSnapshotEventArgs(List<FullQuote> fullQuoteList)
        {
            this.fullQuoteList = fullQuoteList;
        }

        public List<FullQuote> FullQuoteList { get { return fullQuoteList; } }
    }

    /// <summary>
    /// The providers declare these events but raise none of them.
    /// </summary>
    public class BarEventArgs : EventArgs
    {
    }

    public class DailyEventArgs : EventArgs
    {
    }

    public class QuoteEventArgs : EventArgs
    {
    }

    public class OrderBookEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The single-item args for ISENSProvider.SENS; SENSListEventArgs below serves SENSList.
    /// </summary>
    public class SENSEventArgs : EventArgs
    {
        private SENS sens;

        public SENSEventArgs(SENS sens)
        {
            this.sens = sens;
        }

        public SENS Sens { get { return sens; } }
    }

    public class SENSListEventArgs : EventArgs
    {
        private List<SENS> sensList;

        public SENSListEventArgs(List<SENS> sensList)
        {
            this.sensList = sensList;
        }

        public List<SENS> SensList { get { return sensList; } }
    }

    /// <summary>
    /// Used by both IInstrumentProvider.InstrumentDefinition and
    /// ITelnedorProvider.OtherInstrumentDefinition, and one event can deliver many instruments.
    /// </summary>
    public class InstrumentDefinitionEventArgs : EventArgs
    {
        private List<Instrument> instruments;

        public InstrumentDefinitionEventArgs(List<Instrument> instruments)
        {
            this.instruments = instruments;
        }

        public List<Instrument> Instruments { get { return instruments; } }
    }

    /// <summary>
    /// A request for instrument definitions; the Telnedor link answers it with all it has.
    /// </summary>
    public class InstrumentDefinitionRequest
    {
    }

    /// <summary>
    /// Carries a collection of watch lists or other records.
    /// </summary>
    public class FinancialEventArgs<T> : EventArgs
    {
        /// <summary>
        /// The list is stored as given and exposed unchanged, so T decides what kind of record the
        /// event carries.
        /// </summary>
        private List<T> list;

        public FinancialEventArgs(List<T> list)
        {
            this.list = list;
        }

        public List<T> List { get { return list; } }
    }
}
