/*
 * Reads a stream of MarkToMarket records and keeps only futures, keyed 1, 2, 3 and so on in the
 * order they are kept.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
	public class MarkToMarkets : FileMessage
	{
		public MarkToMarkets()
		{
			this.MessageNumber = SyvirixMessageNumber.File;
		}

		public override void Read(BinaryReader br)
		{
			int num = 1;
			while (br.BaseStream.Position < br.BaseStream.Length)
			{
				MarkToMarket markToMarket = new MarkToMarket();
				// Any exception from a record is swallowed and that record is dropped.
				try
				{
					markToMarket.Read(br);
					// The counter advances only for kept records: the sequence future, option,
					// future gives keys 1 and 2.
					if (markToMarket.InstrumentClass == InstrumentClass.Future)
					{
						base.Add((long)num, markToMarket);
						num++;
					}
				}
				catch (Exception exception)
				{
				}
			}
		}

		public override void Write(BinaryWriter bw)
		{
		}
	}
}
