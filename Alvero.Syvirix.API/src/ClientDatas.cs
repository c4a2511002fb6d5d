/*
 * Reads a download of client records into a FileMessage keyed by ClientSequence, one record after
 * another until the stream ends. Any record that throws while being read or added is dropped.
 */
using System;
using System.IO;

namespace Alvero.Syvirix.API
{
    public class ClientDatas : FileMessage
    {
        public ClientDatas()
        {
            MessageNumber = SyvirixMessageNumber.File;
        }

        /// <summary>
        /// The catch swallows every exception, so reading resumes at whatever stream position the
        /// failed record left behind.
        /// </summary>
        public override void Read(BinaryReader br)
        {
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                ClientData c = new ClientData();

                try
                {
                    c.Read(br);
                    Add(c.ClientSequence, c);
                }
                catch (Exception)
                {
                }
            }
        }

        public override void Write(BinaryWriter bw)
        {
        }
    }
}
