/*
 * Reads ReportOnlyDeal records until the stream ends and keeps those with a non-empty Symbol,
 * keyed by SequenceNumber.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
    public class ReportOnlyDeals : FileMessage
    {
        public ReportOnlyDeals()
        {
            this.MessageNumber = SyvirixMessageNumber.File;
        }

        #region IMessage Members

        public override void Read(BinaryReader br)
        {
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                ReportOnlyDeal o = new ReportOnlyDeal();
                o.Read(br);
                // Records with an empty Symbol are still read in full, which keeps alignment, but
                // they are not stored.
                if (!String.IsNullOrEmpty(o.Symbol))
                {
                    this.Add(o.SequenceNumber, o);
                }
            }
        }

        public override void Write(BinaryWriter bw)
        {
        }
	
        #endregion
    }
}
