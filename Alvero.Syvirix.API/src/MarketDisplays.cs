/*
 * Reads MarketDisplay records until the stream ends and keys each one by its SequenceNumber.
 */
using System.IO;

namespace Alvero.Syvirix.API
{
	public class MarketDisplays : FileMessage
	{
		public MarketDisplays()
		{
			this.MessageNumber = SyvirixMessageNumber.File;
		}

		public override void Read(BinaryReader br)
		{
			while (br.BaseStream.Position < br.BaseStream.Length)
			{
				MarketDisplay marketDisplay = new MarketDisplay();
				try
				{
					marketDisplay.Read(br);
					// Records whose lookup left Symbol null or empty are dropped, and any
					// exception from a record is swallowed so loading continues.
					if (!string.IsNullOrEmpty(marketDisplay.Symbol))
					{
						base.Add((long)marketDisplay.SequenceNumber, marketDisplay);
					}
				}
				catch
				{
				}
			}
		}

		public override void Write(BinaryWriter bw)
		{
		}
	}
}
