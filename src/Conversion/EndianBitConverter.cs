/*
 * Reads and writes integers and IEEE floats as runs of bytes in one byte order, chosen by using
 * the shared Little or Big instance. Every read goes through FromBytes and every write through
 * ToBytes. Both move the bytes from most to least significant and ask ByteIndex where each one
 * sits, so ByteIndex is the only place the order matters. Signed and floating types reuse the
 * unsigned paths by casting or by reinterpreting their bits.
 */
using System;

namespace MiscLib.Conversion
{
    /// <summary>
    /// Reads and writes typed values in a fixed byte order: Little puts the least significant byte
    /// first, Big the most significant. Float and double go through their IEEE bit patterns.
    /// </summary>
    public class EndianBitConverter
    {
        public static readonly EndianBitConverter Little = new EndianBitConverter(Endianness.LittleEndian);
        public static readonly EndianBitConverter Big = new EndianBitConverter(Endianness.BigEndian);

        public Endianness Endianness { get; }

        private EndianBitConverter(Endianness endianness)
        {
            Endianness = endianness;
        }

        /// <summary>
        /// Index of the count bytes at startIndex holding the i-th most significant byte.
        /// </summary>
        private int ByteIndex(int startIndex, int count, int i)
        {
            // Example with count 4 at startIndex 10: Big gives indexes 10, 11, 12, 13 for i =
            // 0..3, while Little gives 13, 12, 11, 10, so its most significant byte is the last
            // one.
            return startIndex + (Endianness == Endianness.LittleEndian ? count - 1 - i : i);
        }

        private ulong FromBytes(byte[] value, int startIndex, int count)
        {
            ulong result = 0;
            for (int i = 0; i < count; i++)
                result = (result << 8) | value[ByteIndex(startIndex, count, i)];
            return result;
        }

        private void ToBytes(ulong value, int count, byte[] buffer, int index)
        {
            // Starts at the least significant position, i = count - 1, and shifts value right by 8
            // each step, so only the low count bytes are written and any higher bits of value are
            // dropped.
            for (int i = count - 1; i >= 0; i--, value >>= 8)
                buffer[ByteIndex(index, count, i)] = (byte)value;
        }

        public ushort ToUInt16(byte[] value, int startIndex) => (ushort)FromBytes(value, startIndex, 2);
        public short ToInt16(byte[] value, int startIndex) => (short)FromBytes(value, startIndex, 2);
        public uint ToUInt32(byte[] value, int startIndex) => (uint)FromBytes(value, startIndex, 4);
        public int ToInt32(byte[] value, int startIndex) => (int)FromBytes(value, startIndex, 4);
        public ulong ToUInt64(byte[] value, int startIndex) => FromBytes(value, startIndex, 8);
        public long ToInt64(byte[] value, int startIndex) => (long)FromBytes(value, startIndex, 8);
        public float ToSingle(byte[] value, int startIndex) => BitConverter.ToSingle(BitConverter.GetBytes(ToInt32(value, startIndex)), 0);
        public double ToDouble(byte[] value, int startIndex) => BitConverter.Int64BitsToDouble(ToInt64(value, startIndex));

        public void CopyBytes(ushort value, byte[] buffer, int index) => ToBytes(value, 2, buffer, index);
        public void CopyBytes(short value, byte[] buffer, int index) => ToBytes((ushort)value, 2, buffer, index);
        public void CopyBytes(uint value, byte[] buffer, int index) => ToBytes(value, 4, buffer, index);
        public void CopyBytes(int value, byte[] buffer, int index) => ToBytes((uint)value, 4, buffer, index);
        public void CopyBytes(ulong value, byte[] buffer, int index) => ToBytes(value, 8, buffer, index);
        public void CopyBytes(long value, byte[] buffer, int index) => ToBytes((ulong)value, 8, buffer, index);
        public void CopyBytes(float value, byte[] buffer, int index) => CopyBytes(BitConverter.ToInt32(BitConverter.GetBytes(value), 0), buffer, index);
        public void CopyBytes(double value, byte[] buffer, int index) => CopyBytes(BitConverter.DoubleToInt64Bits(value), buffer, index);
    }
}
