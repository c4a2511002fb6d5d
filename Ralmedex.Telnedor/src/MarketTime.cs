/*
 * Reads a market schedule from a binary stream: it consumes a uint, then three 4-byte time fields
 * that Helper.CalcTime turns into today's open, close and offline times, then a trailing ushort,
 * always in that order.
 */
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.IO;



namespace Ralmedex.Telnedor
{
	/// <summary>
	/// Summary description for MarketTime.
	/// </summary>
	[Serializable] 
	public class MarketTime
	{
		public DateTime OpenTime;
		public DateTime CloseTime;
		public DateTime OfflineTime;

		public void Read(BinaryReader br)
		{
			uint i = br.ReadUInt32();

			OpenTime = Helper.CalcTime(DateTime.Today,br.ReadBytes(4),false);
			CloseTime = Helper.CalcTime(DateTime.Today,br.ReadBytes(4),false);
			OfflineTime = Helper.CalcTime(DateTime.Today,br.ReadBytes(4),false);
			int sDay = Conversions.ToInteger(br.ReadUInt16().ToString());
		
		}
	}
}
