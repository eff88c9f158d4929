using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace InterMsg
{
    public enum Endian
    {
        BIG_ENDIAN,
        LITTLE_ENDIAN,
    }

    /// <summary>
    /// A growable byte buffer with a single read cursor, position. Writes always append at the end
    /// and ignore position. Reads advance position. The byte order applies to numbers, both read
    /// and written, and big endian is the default.
    /// </summary>
    public class ByteArray
    {
        private enum ValueType
        {
            BYTE,
            SHORT,
            INT,
        }

        /// <summary>
        /// Public and replaced wholesale on every append and resize, so holding a reference to the
        /// old array will not see later writes.
        /// </summary>
        public byte[] bytes;
        public int position = 0;
        private Endian _endian = Endian.BIG_ENDIAN;

        public ByteArray()
        {
            this.bytes = new byte[0];
        }

        /// <summary>
        /// Reading out of range returns 0 rather than throwing.
        /// </summary>
        public byte this[int index]
        {
            get
            {
                if (index >= 0 && index < this.length)
                {
                    return this.bytes[index];
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // Setting past the end grows the array to index + 1. A negative index is silently
                // ignored.
                if (index >= this.length) { this.length = index + 1; }
                if (index >= 0) { this.bytes[index] = value; }
            }
        }

        /// <summary>
        /// Wraps the caller's array without copying it, so later changes through either one are
        /// seen by both. position starts at 0.
        /// </summary>
        public static implicit operator ByteArray(byte[] bytes)
        {
            ByteArray byteArray = new ByteArray();
            byteArray.bytes = bytes;
            return byteArray;
        }

        public int readShort()
        {
            // The argument is the byte count minus one, so 1 reads 2 bytes and 3 reads 4. On short
            // data it returns 0 and leaves position unchanged.
            return ReadData(1, ValueType.SHORT);
        }

        public int readInt()
        {
            return ReadData(3, ValueType.INT);
        }
        public int readByte()
        {
            return ReadData(0, ValueType.BYTE);
        }

        /// <summary>
        /// Copies bytes starting at the cursor. A length of 0 or less means "everything that is
        /// left".
        /// </summary>
        public void readBytes(out ByteArray _bytes, int length)
        {
            readBytes(out _bytes, 0, length);
        }

        public void readBytes(out ByteArray _bytes, int offset, int length)
        {
            // Both lines clamp the count so the copy never runs past the end of the buffer. For
            // example, with length 10, position 8 and length 0 requested, 2 bytes are copied.
            length = (length <= 0) ? this.length - this.position - offset : length;
            length = (length + this.position + offset > this.length) ? this.length - offset - position : length;

            byte[] temp = new byte[length];
            while (length > 0)
            {
                temp[temp.Length - length] = bytes[this.position + offset];
                offset++;
                length--;
            }
            this.position += offset;
            _bytes = temp;
        }

        /// <summary>
        /// Decodes length bytes at the cursor with the named code page. For example, "utf-8" reads
        /// multibyte text. The count is clamped to what remains.
        /// </summary>
        public string readMultiByte(int length, string charSet)
        {
            length = (length + this.position > this.length) ? this.length - this.position : length;
            // Text has no byte order, so it is decoded as it stands in either mode, as
            // writeMultiByte stores it.
            string value = System.Text.Encoding.GetEncoding(charSet).GetString(this.bytes, this.position, length);
            this.position += length;
            return value;
        }

        public uint readUnsignedShort()
        {
            return UReadData(1, ValueType.SHORT);
        }

        public uint readUnsignedInt()
        {
            return UReadData(3, ValueType.INT);
        }

        /// <summary>
        /// Only the low 8 bits of num are kept.
        /// </summary>
        public void writeByte(int num)
        {
            byte[] temp = new byte[1];
            temp[0] = (byte)num;
            WriteData(temp, 1);
        }
        public void writeShort(int num)
        {
            // BitConverter yields bytes in the machine's own order, which is little endian on
            // common .NET hosts. WriteData reorders them when the buffer's order differs from it.
            WriteData(BitConverter.GetBytes((short)num), 2);
        }

        public void writeInt(int num)
        {
            WriteData(BitConverter.GetBytes(num), 4);
        }

        public void writeUnsignedInt(uint num)
        {
            WriteData(BitConverter.GetBytes(num), 4);
        }

        /// <summary>
        /// Appends all of data. An offset skips that many leading bytes, and a length of 0 or less
        /// means "to the end".
        /// </summary>
        public void writeBytes(ByteArray data)
        {
            writeBytes(data, 0, 0);
        }

        public void writeBytes(ByteArray data, int offset)
        {
            writeBytes(data, offset, 0);
        }

        public void writeBytes(ByteArray data, int offset, int length)
        {
            // Clamp so that offset + length stays within data.length. For example, with
            // data.length 6, offset 0 and length 0, all 6 bytes are copied.
            length = (length <= 0) ? data.length - offset : length;
            length = (length + offset > data.length) ? data.length - offset : length;

            byte[] temp = new byte[length];
            for (int i = 0; i < length; i++)
            {
                temp[i] = data[i + offset];
            }
            // Appends to the end, so position is not affected.
            this.AddRange(temp);
        }

        public void writeMultiByte(string value, string charSet)
        {
            byte[] bytes = System.Text.Encoding.GetEncoding(charSet).GetBytes(value);
            this.AddRange(bytes);
        }
        /// <summary>
        /// Compresses the whole buffer in place with zlib at the default level. Afterwards position
        /// is length - 1, not the end.
        /// </summary>
        public void compress()
        {
            CompressAndUncompress(true);
        }

        /// <summary>
        /// Inflates the whole buffer in place and resets position to 0, so the result can be read
        /// from the start. Data that is not zlib throws and leaves the buffer and position as they
        /// were.
        /// </summary>
        public void uncompress()
        {
            CompressAndUncompress(false);
        }


        //----------------------

        /// <summary>
        /// Applies to later reads and writes; the bytes already in the buffer stay as they are.
        /// </summary>
        public Endian endian { get { return this._endian; } set { this._endian = value; } }

        /// <summary>
        /// True when the buffer's byte order differs from the machine's, so numbers are reversed.
        /// </summary>
        private bool ReorderNumbers { get { return (this._endian == Endian.BIG_ENDIAN) == BitConverter.IsLittleEndian; } }

        /// <summary>
        /// Setting a smaller value truncates the array, and a larger one pads it with zeros.
        /// </summary>
        public int length { get { return this.bytes.Length; } set { if (this.bytes.Length != value) { this.NewBytes(value); } } }

        /// <summary>
        /// Copies as many of the old bytes as fit into the new size.
        /// </summary>
        private void NewBytes(int length)
        {
            byte[] temp = new byte[length];
            if (length > 0) { Array.Copy(this.bytes, temp, Math.Min(length, this.bytes.Length)); }
            this.bytes = temp;
        }

        /// <summary>
        /// Grows the array by byteValue.Length and copies the new bytes after the old end. Each
        /// append reallocates, so many small writes cost time proportional to the square of the
        /// total size.
        /// </summary>
        private void AddRange(byte[] byteValue)
        {
            int valueLength = this.length;
            this.NewBytes(valueLength + byteValue.Length);
            for (int i = 0; i < byteValue.Length; i++)
            {
                this.bytes[i + valueLength] = byteValue[i];
            }
        }

        private void WriteData(byte[] byteValue, int length)
        {
            // Only length bytes are taken from byteValue through EndianData. For a 2-byte short
            // this swaps the two bytes.
            if (this.ReorderNumbers) { byteValue = EndianData(length, byteValue); }
            this.AddRange(byteValue);
        }

        /// <summary>
        /// offset is the size minus one. The check position + offset &lt; bt.Length makes sure the
        /// last needed byte exists.
        /// </summary>
        private int ReadData(int offset, ValueType type)
        {
            byte[] bt = this.bytes;
            int i = 0;
            if (this.position + offset < bt.Length)
            {
                int readIndex = 0;
                // When the buffer's order differs from the machine's, the bytes at
                // position..position+offset are copied in reverse into a new array. The value is
                // then read from index 0 of that array, which is why readIndex stays 0.
                if (this.ReorderNumbers) { bt = Reversal(this.position, offset, this.bytes).ToArray(); }
                else { readIndex = this.position; }
                switch (type)
                {
                    case ValueType.BYTE:
                        i = bt[readIndex];
                        break;
                    case ValueType.SHORT:
                        i = BitConverter.ToInt16(bt, readIndex);
                        break;
                    case ValueType.INT:
                        i = BitConverter.ToInt32(bt, readIndex);
                        break;
                    default:
                        return i;
                }
                // Advances by the value's full size, for example 4 for an int.
                this.position += offset + 1;
            }
            return i;
        }

        /// <summary>
        /// Same as ReadData but unsigned. It returns 0 and leaves position unchanged when there is
        /// too little data.
        /// </summary>
        private uint UReadData(int offset, ValueType type)
        {
            byte[] bt = this.bytes;
            uint i = 0;
            if (this.position + offset < bt.Length)
            {
                int readIndex = 0;
                if (this.ReorderNumbers) { bt = Reversal(this.position, offset, this.bytes).ToArray(); }
                else { readIndex = this.position; }
                switch (type)
                {
                    case ValueType.SHORT:
                        i = BitConverter.ToUInt16(bt, readIndex);
                        break;
                    case ValueType.INT:
                        i = BitConverter.ToUInt32(bt, readIndex);
                        break;
                    case ValueType.BYTE:
                        i = bt[readIndex];
                        break;
                    default:
                        return i;
                }
                this.position += offset + 1;
            }
            return i;
        }

        /// <summary>
        /// Reverses each full 4-byte group, so 1 2 3 4 5 6 becomes 4 3 2 1 6 5. The trailing length
        /// % 4 bytes are reversed as one group. Only the first length bytes are used.
        /// </summary>
        private byte[] EndianData(int length, byte[] bytes)
        {
            List<byte> list = new List<byte>();
            int b = length / 4;
            int r = length % 4;
            for (int i = 0; i < b; i++)
            {
                list.Add(bytes[i * 4 + 3]);
                list.Add(bytes[i * 4 + 2]);
                list.Add(bytes[i * 4 + 1]);
                list.Add(bytes[i * 4 + 0]);
            }
            for (int i = 0; i < r; i++)
            {
                list.Add(bytes[b * 4 + r - i - 1]);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Returns the length + 1 bytes from position to position + length, in reverse order. The
        /// end index is inclusive.
        /// </summary>
        public List<byte> Reversal(int position, int length, byte[] bytes)
        {
            List<byte> list = new List<byte>();
            for (int i = position + length; i >= position; i--)
            {
                list.Add(bytes[i]);
            }
            return list;
        }
        /// <summary>
        /// A ZOutputStream made without a level inflates, and one made with a level deflates.
        /// Either way the whole bytes array is run through it.
        /// </summary>
        private void CompressAndUncompress(bool compress)
        {
            try
            {
                using (var readStream = new MemoryStream(this.bytes))
                {
                    var writeStream = new MemoryStream();

                    ComponentAce.Compression.Libs.zlib.ZOutputStream compressStream;
                    if (!compress)
                    {
                        compressStream = new ComponentAce.Compression.Libs.zlib.ZOutputStream(writeStream);
                    }
                    else
                    {
                        compressStream = new ComponentAce.Compression.Libs.zlib.ZOutputStream(writeStream, ComponentAce.Compression.Libs.zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                    }
                    CopyStream(readStream, compressStream);
                    // Closing the zlib stream flushes its last block into writeStream. It must
                    // come before ToArray, or the output is cut short. ToArray still works after a
                    // MemoryStream is closed.
                    compressStream.Close();
                    writeStream.Close();
                    this.bytes = writeStream.ToArray();
                }
            }
            catch (Exception)
            {
                InterClientEvent.debug("Error---> ZOutput");
                throw;
            }
            if (compress) { this.position = this.length - 1; }
            else { this.position = 0; }
        }

        /// <summary>
        /// A static form of CompressAndUncompress that works on a plain array and returns a new
        /// one. It throws without logging.
        /// </summary>
        public static byte[] ZOutput(byte[] _bytes, bool compress)
        {
            using (var readStream = new MemoryStream(_bytes))
            {
                var writeStream = new MemoryStream();

                ComponentAce.Compression.Libs.zlib.ZOutputStream compressStream;
                if (!compress)
                {
                    compressStream = new ComponentAce.Compression.Libs.zlib.ZOutputStream(writeStream);
                }
                else
                {
                    compressStream = new ComponentAce.Compression.Libs.zlib.ZOutputStream(writeStream, ComponentAce.Compression.Libs.zlib.zlibConst.Z_DEFAULT_COMPRESSION);
                }
                CopyStream(readStream, compressStream);
                compressStream.Close();
                writeStream.Close();
                _bytes = writeStream.ToArray();
            }
            return _bytes;
        }

        /// <summary>
        /// Copies in blocks of 4 KB until Read returns 0.
        /// </summary>
        private static void CopyStream(Stream input, Stream output)
        {
            int streamSize = 1024 * 4;
            byte[] data = new byte[streamSize];
            while (true)
            {
                int readCount = input.Read(data, 0, data.Length);
                if (readCount <= 0) break;
                output.Write(data, 0, readCount);
            }
        }
    }
}
