/*
 * Loads a file of Instrument records until the stream ends, keying each one by its
 * InstrumentSequence.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
	public class Instruments : FileMessage
	{
		public Instruments()
		{
			this.MessageNumber = SyvirixMessageNumber.File;
		}

		public override void Read(BinaryReader br)
		{
			while (br.BaseStream.Position < br.BaseStream.Length)
			{
				Instrument instrument = new Instrument();
				instrument.Read(br);
				try
				{
					// A failed Add is printed to the console and the loop goes on, but an
					// exception from instrument.Read above is not caught and ends the load.
					base.Add((long)instrument.InstrumentSequence, instrument);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.ToString());
				}
			}
		}

		public override void Write(BinaryWriter bw)
		{
		}
	}
}
