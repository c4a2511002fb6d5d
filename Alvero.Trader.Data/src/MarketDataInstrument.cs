/*
 * Pairs a MarketData value with an Instrument as two plain references with no defaults, so either
 * may be null.
 */
namespace Alvero.Trader.Data
{
	public class MarketDataInstrument
	{
		private MarketData marketData;
		private Instrument instrument;
		
		public MarketData  MarketData
		{
			get
			{
				return marketData;
			}
			
			set
			{
				marketData = value;
			}
		}
		
		public Instrument Instrument
		{
			get
			{
				return instrument;
			}
			
			set
			{
				instrument=value;
			}
		}
	
		
	}
}
