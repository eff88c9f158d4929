/*
 * Checks ByteArray round trips: numbers and UTF-8 text under both byte orders, byte blocks with
 * offsets and lengths, and indexer and length resizing. It also checks zlib compression both in
 * place and through the static ZOutput, including that bad input throws without changing the
 * buffer. ByteArray converts implicitly from byte[], which several tests use to start from known
 * bytes.
 */
using System.IO;
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    public class ByteArrayTests
    {
        [Theory]
        [InlineData(Endian.BIG_ENDIAN)]
        [InlineData(Endian.LITTLE_ENDIAN)]
        public void NumbersAndTextReadBackInEitherByteOrder(Endian endian)
        {
            ByteArray ba = new ByteArray();
            ba.endian = endian;
            // Text after one byte, so it does not start on a multiple of four.
            ba.writeByte(7);
            // Two characters at three UTF-8 bytes each plus two bytes for ab make 8, the length
            // read back below.
            ba.writeMultiByte("装备ab", "utf-8");
            ba.writeInt(-123456);
            ba.writeUnsignedInt(4000000000);
            ba.writeShort(-2);
            // 65535 written as a short comes back unchanged through readUnsignedShort.
            ba.writeShort(65535);
            ba.writeByte(200);

            Assert.Equal(7, ba.readByte());
            Assert.Equal("装备ab", ba.readMultiByte(8, "utf-8"));
            Assert.Equal(-123456, ba.readInt());
            Assert.Equal(4000000000u, ba.readUnsignedInt());
            Assert.Equal(-2, ba.readShort());
            Assert.Equal(65535u, ba.readUnsignedShort());
            Assert.Equal(200, ba.readByte());
            // Nothing left: 0, and the cursor stays.
            Assert.Equal(0, ba.readInt());
            Assert.Equal(ba.length, ba.position);
        }

        [Fact]
        public void ByteOrderSetsTheLayoutOfLaterNumbersOnly()
        {
            ByteArray ba = new ByteArray();
            ba.writeInt(0x01020304);
            ba.endian = Endian.LITTLE_ENDIAN;
            ba.writeShort(0x0506);
            ba.writeMultiByte("ab", "utf-8");
            // The int written before the switch stays big-endian, the short after it is
            // little-endian, and text bytes are the same either way.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 6, 5, 97, 98 }, ba.bytes);

            ByteArray received = new byte[] { 7, 0, 1, 2, 0, 0, 0 };
            Assert.Equal(7, received.readByte());
            // Big-endian by default, so bytes 0,1 give 1; the little-endian int then reads 2,0,0,0
            // as 2.
            Assert.Equal(1, received.readShort());
            received.endian = Endian.LITTLE_ENDIAN;
            Assert.Equal(2, received.readInt());
        }

        [Fact]
        public void ByteBlocksWithAndWithoutOffsets()
        {
            ByteArray data = new byte[] { 1, 2, 3, 4, 5, 6 };
            ByteArray ba = new ByteArray();
            ba.writeBytes(data);
            // With only an offset, bytes from index 2 to the end (3 to 6) are copied; with an
            // offset and a length, three bytes from index 1 are copied.
            ba.writeBytes(data, 2);
            ba.writeBytes(data, 1, 3);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 3, 4, 5, 6, 2, 3, 4 }, ba.bytes);

            ByteArray read;
            ba.position = 1;
            ba.readBytes(out read, 2);
            Assert.Equal(new byte[] { 2, 3 }, read.bytes);
            // The offset skips bytes from the cursor: from position 3 the read starts at 4, takes
            // 5,6,3 and leaves the cursor at 7.
            ba.readBytes(out read, 1, 3);
            Assert.Equal(new byte[] { 5, 6, 3 }, read.bytes);
            Assert.Equal(7, ba.position);
            // Length 0 reads everything left after position 7.
            ba.readBytes(out read, 0);
            Assert.Equal(new byte[] { 4, 5, 6, 2, 3, 4 }, read.bytes);
        }

        [Fact]
        public void IndexerAndLengthResizeTheBuffer()
        {
            ByteArray ba = new byte[] { 1, 2 };
            // Reads outside the buffer give 0, and a write past the end grows it with zero fill.
            Assert.Equal(0, ba[5]);
            Assert.Equal(0, ba[-1]);
            ba[3] = 9;
            Assert.Equal(new byte[] { 1, 2, 0, 9 }, ba.bytes);
            ba.length = 1;
            Assert.Equal(new byte[] { 1 }, ba.bytes);
            ba.length = 3;
            Assert.Equal(new byte[] { 1, 0, 0 }, ba.bytes);
        }

        [Fact]
        public void CompressesAndUncompressesInPlaceAndStatically()
        {
            string text = new string('装', 100);
            ByteArray ba = new ByteArray();
            ba.writeMultiByte(text, "utf-8");
            byte[] raw = ba.bytes;

            ba.compress();
            Assert.True(ba.length < raw.Length);
            // 0x78 is the usual first byte of a zlib stream, and the in-place result matches the
            // static deflate of the same bytes.
            Assert.Equal(0x78, ba[0]);
            Assert.Equal(ba.bytes, ByteArray.ZOutput(raw, true));

            ba.uncompress();
            // Uncompressing resets the cursor to 0.
            Assert.Equal(0, ba.position);
            Assert.Equal(text, ba.readMultiByte(ba.length, "utf-8"));
            Assert.Equal(raw, ByteArray.ZOutput(ByteArray.ZOutput(raw, true), false));
        }

        [Fact]
        public void InvalidDataIsLeftAsItWas()
        {
            ByteArray ba = new byte[] { 1, 2, 3 };
            ba.position = 2;
            Assert.Throws<InvalidDataException>(() => ba.uncompress());
            Assert.Equal(new byte[] { 1, 2, 3 }, ba.bytes);
            Assert.Equal(2, ba.position);
            Assert.Throws<InvalidDataException>(() => ByteArray.ZOutput(new byte[] { 1, 2, 3 }, false));
        }
    }
}
