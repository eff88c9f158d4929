// Stand-in for the zlib.net package (ComponentAce.Compression.Libs.zlib), which the registry here
// does not serve. Only the members ByteArray calls are here; System.IO.Compression.ZLibStream does
// the zlib work.
using System;
using System.IO;
using System.IO.Compression;

namespace ComponentAce.Compression.Libs.zlib
{
    public static class zlibConst
    {
        public const int Z_DEFAULT_COMPRESSION = -1;
    }

    /// <summary>
    /// Collects what is written and, on Close, inflates it (made without a level) or deflates it
    /// (made with a level) into the given stream, which is left open.
    /// </summary>
    public class ZOutputStream : Stream
    {
        private readonly Stream output;
        private readonly bool deflate;
        private readonly CompressionLevel level;
        private readonly MemoryStream input = new MemoryStream();

        public ZOutputStream(Stream output)
        {
            this.output = output;
        }

        public ZOutputStream(Stream output, int level)
        {
            this.output = output;
            this.deflate = true;
            this.level = level == 0 ? CompressionLevel.NoCompression
                : level == 1 ? CompressionLevel.Fastest
                : level == 9 ? CompressionLevel.SmallestSize
                : CompressionLevel.Optimal;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            input.Write(buffer, offset, count);
        }

        /// <summary>
        /// Throws InvalidDataException when inflating data that is not zlib.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                input.Position = 0;
                if (deflate)
                {
                    using (var zlib = new ZLibStream(output, level, true)) { input.CopyTo(zlib); }
                }
                else
                {
                    using (var zlib = new ZLibStream(input, CompressionMode.Decompress)) { zlib.CopyTo(output); }
                }
            }
            base.Dispose(disposing);
        }

        public override bool CanRead { get { return false; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return true; } }
        public override long Length { get { throw new NotSupportedException(); } }
        public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override void Flush() { }
        public override int Read(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }
    }
}
