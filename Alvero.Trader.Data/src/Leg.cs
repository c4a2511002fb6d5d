/*
 * Pairs an instrument with a side and a ratio quantity; the side is stored as an integer and cast
 * back to Side when read.
 */
namespace Alvero.Trader.Data
{
	public class Leg
	{
		protected int side;
		private double ratioQty;
		private Instrument instrument;

		public Side Side
		{
			get {return (Side)side;}
			set {side = (byte)value;}
		}

		public double RatioQty
		{
			get {return ratioQty;}
			set {ratioQty = value;}
		}
		
		public Instrument Instrument
		{
			get {return instrument;}
			set {instrument = value;}
		}
	}
}
