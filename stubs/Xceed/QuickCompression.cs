// Stands in for Xceed.Compression (Xceed Compression for .NET): QuickCompression, Licenser and the
// method and level enums, handing on to System.IO.Compression's DeflateStream.
using System.IO;
using System.IO.Compression;

namespace Xceed.Compression
{
    public enum CompressionMethod
    {
        Deflated
    }

    public enum CompressionLevel
    {
        Highest
    }

    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    public static class QuickCompression
    {
        /// <summary>
        /// Method and level are ignored here: this stub always writes raw Deflate at the Optimal
        /// level, whereas Xceed compresses with the method and level that are passed in.
        /// </summary>
        public static byte[] Compress(byte[] buffer, CompressionMethod method, CompressionLevel level)
        {
            MemoryStream destination = new MemoryStream();
            using (DeflateStream output = new DeflateStream(destination, System.IO.Compression.CompressionLevel.Optimal))
            {
                output.Write(buffer, 0, buffer.Length);
            }
            return destination.ToArray();
        }

        public static byte[] Decompress(byte[] buffer, CompressionMethod method)
        {
            MemoryStream destination = new MemoryStream();
            using (DeflateStream input = new DeflateStream(new MemoryStream(buffer), CompressionMode.Decompress))
            {
                input.CopyTo(destination);
            }
            return destination.ToArray();
        }
    }
}
