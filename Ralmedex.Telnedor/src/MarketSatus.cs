/*
 * Wraps an ExchangeStatus; its default 0 matches no named status.
 */
using System;

namespace Ralmedex.Telnedor
{
	[Serializable()]
    public class MarketSatus
	{

        public ExchangeStatus Status;
    }

}
