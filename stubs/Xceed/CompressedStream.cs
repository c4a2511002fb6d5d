// Stands in for Xceed.Compression's CompressedStream: a stream that compresses what is written to it
// into the inner stream, or decompresses the inner stream on read, handing on to DeflateStream.
using System;
using System.IO;
using System.IO.Compression;

namespace Xceed.Compression
{
    public class CompressedStream : Stream
    {
        private readonly Stream inner;
        private DeflateStream deflate;

        public CompressedStream(Stream inner)
        {
            this.inner = inner;
        }

        public override bool CanRead { get { return deflate == null ? inner.CanRead : deflate.CanRead; } }
        public override bool CanWrite { get { return deflate == null ? inner.CanWrite : deflate.CanWrite; } }
        public override bool CanSeek { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (deflate == null)
                deflate = new DeflateStream(inner, CompressionMode.Decompress);
            return deflate.Read(buffer, offset, count);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (deflate == null)
                deflate = new DeflateStream(inner, System.IO.Compression.CompressionLevel.Optimal);
            deflate.Write(buffer, offset, count);
        }

        public override void Flush()
        {
            if (deflate != null)
                deflate.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }

        /// <summary>Finishes the compressed data and closes the inner stream.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (deflate != null)
                    deflate.Dispose();
                else
                    inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
