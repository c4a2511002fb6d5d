/*
 * Serializes a trade print. Write emits price, quantity, four time-of-day bytes, the instrument
 * class and type bytes, and the length-prefixed symbol and name. ReadFull reads that whole layout
 * back, while Read stops after the time bytes.
 */
using System;
using Newtonsoft.Json;
using System.IO;

namespace Alvero.Syvirix.API {
	public class Trade : SyvirixInstrument, IMessage, ITradeMessage {
		double price;
		public double Price { get { return price; } set { price = value; } }

		int quantity;
		public int Quantity { get { return quantity; } set { quantity = value; } }

		DateTime time;
		public DateTime Time { get { return time; } set { time = value; } }
		byte[] timedata;
		
		public override string ToString() {
			return string.Format("{0} Price {1} Size {2} ", time.ToLongTimeString(), price, quantity);
		}
		public void Write(BinaryWriter bw) {
			bw.Write(price);
			bw.Write(quantity);
			// The time bytes are built once and then reused, so changing Time after a Write or
			// Read leaves the stored bytes unchanged. Millisecond fits one byte only up to 255, so
			// 500 ms is written as 244.
			if (timedata == null) {
				timedata = new byte[4];
				timedata[0] = (byte)time.Hour;
				timedata[1] = (byte)time.Minute;
				timedata[2] = (byte)time.Second;
				timedata[3] = (byte)time.Millisecond;
			}
			bw.Write(timedata);
			bw.Write((byte)InstrumentClass);
			bw.Write((byte)InstrumentType);
			bw.Write(this.Symbol);
			bw.Write(this.SyvirixName);
		}

		public void Read(BinaryReader br) {
			price = br.ReadDouble();
			quantity = br.ReadInt32();
			timedata = br.ReadBytes(4);
			// Only the time of day comes from the data; the date is today's date at the moment of
			// reading.
			time = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, (int)timedata[0], (int)timedata[1], (int)timedata[2], (int)timedata[3]);
		}
		public void ReadFull(BinaryReader br) {
			price = br.ReadDouble();
			quantity = br.ReadInt32();
			
			timedata = br.ReadBytes(4);
			time = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, (int)timedata[0], (int)timedata[1], (int)timedata[2], (int)timedata[3]);
			this.InstrumentClass = (InstrumentClass)br.ReadByte();
			this.InstrumentType = (InstrumentType)br.ReadByte();
			this.Symbol = br.ReadString();
			this.SyvirixName = br.ReadString();
		}
		/// <summary>
		/// Always reports Spot and ignores assignments.
		/// </summary>
		public SyvirixMessageNumber MessageNumber { get => SyvirixMessageNumber.Spot; set { } }
	}
}
