using System.IO;

namespace Alvero.Trader.Shared
{
    /// <summary>
    /// Stream helpers for the compressed data files.
    /// </summary>
    public static class CompressionHelper
    {
        /// <summary>
        /// Copies the source from its current position to the end into the destination, in 32 KB blocks.
        /// </summary>
        public static void StreamCopy(Stream sourceStream, Stream destStream)
        {
            int bytesRead;
            byte[] buffer = new byte[32768];
            do
            {
                bytesRead = sourceStream.Read(buffer, 0, buffer.Length);
                if (bytesRead > 0) destStream.Write(buffer, 0, bytesRead);
            } while (bytesRead > 0);
        }
    }
}
