/*
 * Exercises the byte buffer and the Intel HEX reader end to end. Each typed setter is checked
 * twice: once against the raw bytes it laid down, and once by reading the value back. Both byte
 * orders from the Orders theory data are covered, and the Wire helper turns a big-endian byte list
 * into whichever order the run expects. Further tests cover fixed, length-prefixed and
 * zero-terminated strings in ASCII and UTF-8, file and stream round trips, range errors, and HEX
 * files with gaps, bad checksums or unknown record types.
 */
using System;
using System.IO;
using MiscLib.BinaryBuffer;
using MiscLib.Conversion;
using MiscLib.Encoding;
using Xunit;

namespace MiscLib.Tests
{
    public class BinaryBufferTests
    {
        /// <summary>
        /// Feeds false (little-endian) and then true (big-endian) into each theory run.
        /// </summary>
        public static TheoryData<bool> Orders => new TheoryData<bool> { false, true };

        /// <summary>
        /// A stream whose Read never returns more than three bytes, so a loader that expects one
        /// Read call to fill its request comes up short at 105.
        /// </summary>
        private class ShortReads : MemoryStream
        {
            public ShortReads(byte[] data) : base(data) { }
            public override int Read(byte[] array, int offset, int count) => base.Read(array, offset, Math.Min(count, 3));
        }

        /// <summary>
        /// Copies the big-endian bytes and reverses the copy for little-endian, leaving the
        /// caller's array untouched; for example Wire(false, 0x01, 0x02) gives { 0x02, 0x01 }.
        /// </summary>
        private static byte[] Wire(bool big, params byte[] bigEndianBytes)
        {
            byte[] bytes = (byte[])bigEndianBytes.Clone();
            if (!big) Array.Reverse(bytes);
            return bytes;
        }

        [Theory]
        [MemberData(nameof(Orders))]
        public void TypedValuesRoundTripInTheConvertersByteOrder(bool big)
        {
            var converter = big ? EndianBitConverter.Big : EndianBitConverter.Little;
            using (var buffer = new BinaryBuffer.BinaryBuffer(converter))
            {
                buffer.SetUInt16(0, 0x0102);
                buffer.SetInt16(2, -2);
                buffer.SetUInt32(4, 0x01020304);
                buffer.SetInt32(8, -0x01020304);
                buffer.SetUInt64(12, 0x0102030405060708);
                buffer.SetInt64(20, -5);
                buffer.SetSingle(28, 1.5f);
                buffer.SetDouble(32, -2.25);
                // Each value gets its full width at offsets 0, 2, 4, 8, 12, 20, 28 and 32, then
                // the block at 40.
                buffer.SetVarBlock(40, new byte[] { 9, 8, 7 });

                Assert.Equal(Wire(big, 0x01, 0x02), buffer.GetBlock(0, 2));
                // -2 as a 16-bit two's complement value is 0xFFFE.
                Assert.Equal(Wire(big, 0xFF, 0xFE), buffer.GetBlock(2, 2));
                Assert.Equal(Wire(big, 0x01, 0x02, 0x03, 0x04), buffer.GetBlock(4, 4));
                Assert.Equal(Wire(big, 1, 2, 3, 4, 5, 6, 7, 8), buffer.GetBlock(12, 8));
                // 1.5f in IEEE 754 single precision is 0x3FC00000, and -2.25 as a double is
                // 0xC002000000000000.
                Assert.Equal(Wire(big, 0x3F, 0xC0, 0, 0), buffer.GetBlock(28, 4));
                Assert.Equal(Wire(big, 0xC0, 0x02, 0, 0, 0, 0, 0, 0), buffer.GetBlock(32, 8));
                // SetVarBlock put a 4-byte length in front of the data, so offset 40 holds the
                // count 3 in the buffer's byte order and the bytes 9, 8, 7 follow at 44.
                Assert.Equal(Wire(big, 0, 0, 0, 3), buffer.GetBlock(40, 4));

                Assert.Equal(0x0102, buffer.GetUInt16(0));
                Assert.Equal(-2, buffer.GetInt16(2));
                Assert.Equal(0x01020304u, buffer.GetUInt32(4));
                Assert.Equal(-0x01020304, buffer.GetInt32(8));
                Assert.Equal(0x0102030405060708UL, buffer.GetUInt64(12));
                Assert.Equal(-5L, buffer.GetInt64(20));
                Assert.Equal(1.5f, buffer.GetSingle(28));
                Assert.Equal(-2.25, buffer.GetDouble(32));
                Assert.Equal(new byte[] { 9, 8, 7 }, buffer.GetVarBlock(40));

                var other = big ? EndianBitConverter.Little : EndianBitConverter.Big;
                // Passing the opposite converter reads the same two bytes swapped, so 0x0102 comes
                // back as 0x0201.
                Assert.Equal(0x0201, buffer.GetUInt16(0, other));
            }
        }

        [Fact]
        public void UInt24ReadsThreeBytesInEitherOrderWhateverTheScratchHeld()
        {
            // No converter is given here, and the expected 0x030201 at 73 shows the bytes are read
            // little-endian by default.
            var buffer = new BinaryBuffer.BinaryBuffer(new byte[] { 0xAA, 0xBB, 0xCC, 0xDD, 0x01, 0x02, 0x03 });
            // Reading four non-zero bytes first means a 24-bit read that kept any of them would
            // show it in the top byte of its result.
            buffer.GetUInt32(0);
            Assert.Equal(0x030201u, buffer.GetUInt24(4));
            buffer.GetUInt32(0);
            Assert.Equal(0x010203u, buffer.GetUInt24(4, EndianBitConverter.Big));
        }

        [Fact]
        public void StringsBlocksAndFilesKeepTheirBytes()
        {
            var buffer = new BinaryBuffer.BinaryBuffer { Encoding = System.Text.Encoding.ASCII };
            // The 5-byte field cuts "abcdef" to "abcde"; the 4-byte field at 5 holds "xy" plus
            // padding, which GetString drops again.
            buffer.SetString(0, "abcdef", 5);
            buffer.SetString(5, "xy", 4);
            // A 4-byte length plus 5 ASCII bytes fill 9 through 17, so the zero-terminated string
            // starts at 18 and takes "zz" plus its terminator, the 3 bytes reported as count.
            buffer.SetVarString(9, "hello");
            buffer.SetNullString(18, "zz");
            buffer.FillBlock(21, 3, 0xEE);

            Assert.Equal("abcde", buffer.GetString(0, 5));
            Assert.Equal("xy", buffer.GetString(5, 4));
            Assert.Equal("hello", buffer.GetVarString(9));
            Assert.Equal("zz", buffer.GetNullString(18, out long count));
            Assert.Equal(3, count);
            // Asking for 10 bytes at 21 yields only the 3 that exist, because the data ends at 24.
            Assert.Equal(new byte[] { 0xEE, 0xEE, 0xEE }, buffer.GetBlock(21, 10));
            Assert.Equal(21, buffer.FindByte(0xEE));

            string file = Path.GetTempFileName();
            try
            {
                buffer.WriteTo(file);
                var loaded = new BinaryBuffer.BinaryBuffer(file);
                Assert.Equal(buffer.ToArray(), loaded.ToArray());
                // Changes the first byte so the reload from the file can be seen to overwrite it.
                loaded.SetByte(0, 0x41);
                loaded.ReadFrom(file);
                Assert.Equal((byte)'a', loaded[0]);
                // ShortReads hands out at most three bytes per call, so this checks that ReadFrom
                // keeps reading until all 24 bytes are in.
                loaded.ReadFrom(new ShortReads(buffer.ToArray()));
                Assert.Equal(buffer.ToArray(), loaded.ToArray());
            }
            finally { File.Delete(file); }

            var utf8 = new BinaryBuffer.BinaryBuffer { Encoding = System.Text.Encoding.UTF8 };
            // In UTF-8 "é" takes two bytes and "héllo" six, so the length-prefixed string fills 4
            // through 13 and the zero-terminated one starts at 14.
            utf8.SetString(0, "é", 4);
            utf8.SetVarString(4, "héllo");
            utf8.SetNullString(14, "ü");
            Assert.Equal("é", utf8.GetString(0, 4));
            Assert.Equal("héllo", utf8.GetVarString(4));
            Assert.Equal("ü", utf8.GetNullString(14, out count));
        }

        [Fact]
        public void ReadsAndWritesOutsideTheDataThrow()
        {
            var buffer = new BinaryBuffer.BinaryBuffer(new byte[] { 1, 2, 3 });
            // Bytes 1 to 4 are needed but only 0 to 2 exist; the exception reports the requested
            // offset and count.
            var ex = Assert.Throws<BufferOutOfRangeException>(() => buffer.GetUInt32(1));
            Assert.Equal(1, ex.Offset);
            Assert.Equal(4, ex.Count);
            // Offset 4 lies one past the end and throws, while the write at 128 to index 3,
            // directly at the end, grows the data by one byte instead.
            Assert.Throws<BufferOutOfRangeException>(() => buffer.SetUInt16(4, 1));
            Assert.Throws<BufferOutOfRangeException>(() => buffer[3]);
            buffer[3] = 4;
            Assert.Equal(4, buffer.Size);
            Assert.Throws<ArgumentNullException>(() => buffer.Converter = null);
        }

        /// <summary>
        /// Five records; judging by the expected result at 147, their data lands at offsets 0 to 3
        /// and 6 to 7.
        /// </summary>
        private const string Hex =
            ":020000040001F9\n" +
            ":0400000001020304F2\n" +
            ":02000600AABB93\n" +
            ":0400000312345678E5\n" +
            ":00000001FF\n";

        [Fact]
        public void IntelHexFileBecomesBytesWithGapsFilled()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, Hex);
                // Bytes 4 and 5 are written by no record and come out as 0xFF.
                Assert.Equal(new byte[] { 1, 2, 3, 4, 0xFF, 0xFF, 0xAA, 0xBB }, HexSoftware.ToBinary(file));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void IntelHexWithBadChecksumOrUnknownRecordFails()
        {
            // The record bytes 04+00+00+00+01+02+03+04 sum to 0x0E, whose two's complement is
            // 0xF2, so the final F3 fails the check.
            byte[] badCrc = System.Text.Encoding.ASCII.GetBytes(":0400000001020304F3\n");
            Assert.Throws<InvalidCRCException>(() => HexSoftware.ToBinary(badCrc));

            byte[] unknown = System.Text.Encoding.ASCII.GetBytes(":0400000001020304F2\n:0400000612345678E2\n");
            var ex = Assert.Throws<InvalidOperationException>(() => HexSoftware.ToBinary(unknown));
            // The second line's record type byte is 06, and the inner exception names that type
            // together with the line number.
            Assert.Equal("Unsupported record type '6' at line 2", ex.InnerException.Message);
        }
    }
}
