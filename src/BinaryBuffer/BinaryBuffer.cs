using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MiscLib.Conversion;
using MiscLib.Encoding;

namespace MiscLib.BinaryBuffer
{
    /// <summary>
    /// Considered to be used in protocol encoders and decoders. Generally derrived classes should use the
    /// BinaryBuffer methods only for reading and writing the information to/from the buffer.
    /// </summary>
    public class BinaryBuffer : IDisposable
    {
        /// <summary>
        /// Lower bound the CacheSize setter enforces; the scratch array is never shrunk below this,
        /// so every typed read or write of up to 8 bytes fits.
        /// </summary>
        protected const int MinCacheSize = 32;

        /// <summary>
        /// Holds the actual content; Size, the indexer and every Get/Set method work on this
        /// stream, while the byte array below is only scratch space.
        /// </summary>
        private readonly MemoryStream MStream = new MemoryStream();

        /// <summary>
        /// Default byte order used by every typed accessor overload that takes no converter
        /// argument.
        /// </summary>
        private EndianBitConverter converter = EndianBitConverter.Little;

        /// <summary>
        /// Used by GetString and SetString; SetString truncates by characters and pads by encoded
        /// bytes, so a multi-byte encoding can write more bytes than count.
        /// </summary>
        private System.Text.Encoding encoding = System.Text.Encoding.Default;

        /// <summary>
		/// Array will be resized only if asked explicitly.
		/// </summary>
		private byte[] buffer = new byte[MinCacheSize];

        /// <summary>
        /// Initializes new instance of BinaryBuffer.
        /// </summary>
        public BinaryBuffer() : this(null, EndianBitConverter.Little ) { }

        /// <summary>
        /// Initializes new instance of BinaryBuffer with predefined endian converter.
        /// </summary>
        /// <param name="Converter"></param>
        public BinaryBuffer( EndianBitConverter Converter ) : this( null, Converter ) { }

        /// <summary>
        /// Initializes new instance of BinaryBuffer with predefined size.
        /// </summary>
        public BinaryBuffer(int InitialSize ) : this(new byte[InitialSize], 
                    EndianBitConverter.Little ) { }

        /// <summary>
        /// Initializes new instance of BinaryBuffer with predefined size and converter.
        /// </summary>
        public BinaryBuffer(int InitialSize, EndianBitConverter converter ) : this(new byte[InitialSize], converter ) { }

        /// <summary>
        /// Initializes new instance of BinaryBuffer on top of existing fixed buffer.
        /// </summary>
        public BinaryBuffer(byte[] buffer) : this(buffer, EndianBitConverter.Little) { }

        /// <summary>
        /// Initializes new instance of BinaryBuffer on top of existing fixed buffer
        /// with predefined endian converter.
        /// </summary>
        public BinaryBuffer(byte[] buffer, EndianBitConverter converter) : 
            this(buffer, 0, buffer != null ? buffer.Length : 0, converter) { }

        /// <summary>
        /// Initializes new instance of BinaryBuffer on top of existing fixed
        /// buffer with initial size.
        /// </summary>
        public BinaryBuffer(byte[] buffer, int offset, int count) : this(buffer, offset, count, 
            EndianBitConverter.Little ) { }

        /// <summary>
        /// Initializes new instance of BinaryBuffer on top of existing fixex buffer
        /// with initial size and pre-defined endian converter.
        /// </summary>
        public BinaryBuffer(byte[] buffer, int offset, int count, EndianBitConverter converter)
        {
            // Checked before the data is copied, so a null converter throws without writing
            // anything to the stream.
            this.converter = converter ?? throw new ArgumentNullException("converter");
            
            if (buffer != null)
            {
                // Copies the bytes into the stream, so later changes to the caller's array are not
                // seen here; the stream position ends at offset + count.
                MStream.Write( buffer, offset, count );
            }

        }

        /// <summary>
        /// Loads BinaryBuffer from the specified Stream.
        /// </summary>
        public BinaryBuffer(Stream Stream) : this(null, EndianBitConverter.Little)
        {
            // The stream is closed even when ReadFrom throws, so this constructor takes ownership
            // of the stream it is given.
            try
            {
                ReadFrom(Stream);
            }
            finally
            {
                Stream.Close();
            }
        }

        /// <summary>
        /// Loads BinaryBuffer from the specified file.
        /// </summary>
        public BinaryBuffer(string FileName) : this(new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
        }

        /// <summary>
		/// Gets and sets the BinaryBuffer size in bytes.
		/// </summary>
		public long Size
        {
            get => MStream.Length;

            // Setting a larger value pads the end with zero bytes; setting a smaller one cuts the
            // data off.
            set => MStream.SetLength(value);
        }

        /// <summary>
        /// Gets and sets the size of the cache in bytes.
        /// </summary>
        public int CacheSize
        {
            get => buffer.Length;

            set
            {
                // Values below MinCacheSize, or equal to the current length, are silently ignored
                // rather than rejected.
                if (value >= MinCacheSize && value != buffer.Length)
                    Array.Resize(ref buffer, value);
            }
        }

        /// <summary>
        /// Gets and sets the endian converter.
        /// </summary>
        public EndianBitConverter Converter
        {
            get => converter;

            set
            {
                if ( value != null )
                    converter = value;
                else throw new ArgumentNullException("converter");
            }
        }

        /// <summary>
        /// Gets and sets the text encoding.
        /// </summary>
        public System.Text.Encoding Encoding
        {
            get => encoding;

            set
            {
                if (value != null)
                    encoding = value;
                else throw new ArgumentNullException("encoding");
            }
        }

        /// <summary>
        /// Gets and sets the byte at the specified index.
        /// </summary>
        /// <remarks>
        /// Getting the byte out of range -see <see cref="Size"/> property-
        /// will cause a <see cref="BufferOutOfRangeException"/> exception.
        /// Setting the byte at the next index (-see <see cref="Size"/> property-
        /// will increase the size of the BinaryBuffer.
        /// </remarks>
        public byte this[long index]
        {
            get
            {
                // Reads only inside the data. The exception reports the scratch array length as
                // its size, not Size.
                if( index >= 0 && index < Size )
                {
                    MStream.Position = index;
                    return (byte)(MStream.ReadByte() & 0xFF);
                }
                else
                    throw new BufferOutOfRangeException(buffer.Length, index, 1);
            }

            set
            {
                // Accepts index == Size, so writing one past the end appends a byte and grows Size
                // by one.
                if( index >= 0 && index <= Size )
                {
                    MStream.Position = index;
                    MStream.WriteByte(value);
                }
                else
                    throw new BufferOutOfRangeException(buffer.Length, index, 1);
            }
        }

        /// <summary>
        /// Clears the BinaryBuffer.
        /// </summary>
        public void Clear() 
        {
            // Truncates the data to zero length; the position is then moved to the end, which is
            // now 0.
            Size = 0;
            MStream.Position = MStream.Length;
        }

        /// <summary>
        /// Reads the specified amount from the BinaryBuffer.
        /// </summary>
        /// <param name="offset">Position of data which will be read.</param>
        /// <param name="count">Amount of data which will be read.</param>
        /// <exception cref="BufferOutOfRangeException">Requested data are out of BinaryBuffer size range.</exception>
        protected void ReadInternal(long offset, int count)
        {
            // Reads into the scratch array starting at index 0; if fewer than count bytes remain
            // it throws BufferOutOfRangeException.
            MStream.Position = offset;

            if ( MStream.Read(buffer, 0, count) != count )
            {
                throw new BufferOutOfRangeException(buffer.Length, offset, count);
            }
        }

        /// <summary>
        /// Same as above but places the bytes at DstOffset in the scratch array, which lets a value
        /// be put together from pieces.
        /// </summary>
        protected void ReadInternal(long offset, int count, int DstOffset)
        {
            MStream.Position = offset;

            if (MStream.Read(buffer, DstOffset, count) != count)
            {
                throw new BufferOutOfRangeException(buffer.Length, offset, count);
            }
        }

        /// <summary>
        /// Writes the specified amount to the BinaryBuffer.
        /// </summary>
        /// <param name="offset">BinaryBuffer index at which the data will be written.</param>
        /// <param name="count">Amount of data which will be written.</param>
        /// <exception cref="BufferOutOfRangeException">Index and count parameters are out of range.</exception>
        protected void WriteInternal(long offset, int count)
        {
            // offset may equal Length, so a write may append at the end; any offset past the end
            // throws instead of leaving a gap.
            if (offset >= 0 && offset <= MStream.Length )
            {
                MStream.Position = offset;
                MStream.Write( buffer, 0, count );
            }
            else
                throw new BufferOutOfRangeException(buffer.Length, offset, 0);
        }

        /// <summary>
        /// Gets the binary value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Value at the specified offset.</returns>
        public bool GetBit( long offset )
        {
            // Bits are numbered LSB first inside each byte. Offset 11 gives byte 1, bit 3, mask
            // 0x08.
            long idx = offset / 8;
            int bit = (int)(offset - idx * 8);
            byte value = this[idx]; 

            return (value & (1 << bit)) > 0;
        }

        /// <summary>
        /// Gets the unsigned character at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Character at the specified offset.</returns>
        public byte GetByte(long offset) => this[offset];

        /// <summary>
        /// Gets the signed character at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Character at the specified offset.</returns>
        public sbyte GetSByte(long offset) => (sbyte)this[offset];

        /// <summary>
        /// Gets the character at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Character at the specified offset.</returns>
        public char GetChar(long offset) => (char)this[offset];

        /// <summary>
        /// Stores the specified binary value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        public void SetByte( long offset, byte value ) => this[offset] = value;

        /// <summary>
        /// Stores the specified binary value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        public void SetSByte( long offset, sbyte value ) => this[offset] = (byte)value;


        /// <summary>
        /// Gets the unsigned 16bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Value at the specified offset.</returns>
        public ushort GetUInt16( long offset ) => GetUInt16(offset, Converter);
        
        /// <summary>
        /// Gets the unsigned 16bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="converter">Specified endian converter.</param>
        /// <returns>Value at the specified offset.</returns>
        public ushort GetUInt16( long offset, EndianBitConverter converter )
        {
            ReadInternal(offset, 2);

            return converter.ToUInt16( buffer, 0 );
        }

        /// <summary>
        /// Stores the specified unsigned 16bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        public void SetUInt16( long offset, ushort value ) => SetUInt16(offset, value, Converter);
        
        /// <summary>
        /// Stores the specified unsigned 16bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        /// <param name="converter">Specified endian converter.</param>
        public void SetUInt16( long offset, ushort value, EndianBitConverter converter )
        {
            // The value is encoded into the scratch array first, then WriteInternal copies its
            // first 2 bytes to the stream.
            converter.CopyBytes( value, buffer, 0 );

            WriteInternal(offset, 2);
        }

        /// <summary>
        /// Gets the signed 16bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Value at the specified offset.</returns>
        public short GetInt16( long offset ) => GetInt16(offset, Converter);

        /// <summary>
        /// Gets the signed 16bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="converter">Specified endian converter.</param>
        /// <returns>Value at the specified offset.</returns>
        public short GetInt16( long offset, EndianBitConverter converter )
        {
            ReadInternal( offset, 2 );

            return converter.ToInt16( buffer, 0 );
        }

        /// <summary>
        /// Stores the specified signed 16bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        public void SetInt16( long offset, short value ) => SetInt16(offset, value, Converter);

        /// <summary>
        /// Stores the specified signed 16bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        /// <param name="converter">Specified endian converter.</param>
        public void SetInt16( long offset, short value, EndianBitConverter converter )
        {
            converter.CopyBytes( value, buffer, 0 );

            WriteInternal(offset, 2);
        }

        /// <summary>
        /// Gets the unsigned 24bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Value at the specified offset.</returns>
        public uint GetUInt24( long offset ) => GetUInt24(offset, Converter);
        
        /// <summary>
        /// Gets the unsigned 24bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="converter">Specified endian converter.</param>
        /// <returns>Value at the specified offset.</returns>
        public uint GetUInt24( long offset, EndianBitConverter converter )
        {
            ReadInternal( offset, 3 );

			// Decodes 4 bytes of the scratch array, the 4th being whatever an earlier read left
			// there: big-endian shifts it out, little-endian masks it off.
			uint value = converter.ToUInt32(buffer, 0);
			return converter.Endianness == Endianness.BigEndian ? value >> 8 : value & 0xFFFFFF;
        }

        /// <summary>
        /// Gets the unsigned 32bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Value at the specified offset.</returns>
        public uint GetUInt32( long offset ) => GetUInt32(offset, Converter);
        
        /// <summary>
        /// Gets the unsigned 32bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="converter">Specified endian converter.</param>
        /// <returns>Value at the specified offset.</returns>
        public uint GetUInt32( long offset, EndianBitConverter converter )
        {
            ReadInternal(offset, 4);

            return converter.ToUInt32( buffer, 0 );
        }

        /// <summary>
        /// Stores the specified unsigned 32bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        public void SetUInt32( long offset, uint value ) => SetUInt32(offset, value, Converter);
        
        /// <summary>
        /// Stores the specified unsigned 32bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        /// <param name="converter">Specified endian converter.</param>
        public void SetUInt32( long offset, uint value, EndianBitConverter converter )
        {
            converter.CopyBytes( value, buffer, 0 );

            WriteInternal(offset, 4);
        }

        /// <summary>
        /// Gets the signed 32bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Value at the specified offset.</returns>
        public int GetInt32( long offset ) => GetInt32(offset, Converter);

        /// <summary>
        /// Gets the signed 32bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="converter">Specified endian converter.</param>
        /// <returns>Value at the specified offset.</returns>
        public int GetInt32( long offset, EndianBitConverter converter )
        {
            ReadInternal(offset, 4);

            return converter.ToInt32( buffer, 0 );
        }

        /// <summary>
        /// Stores the specified signed 32bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        public void SetInt32( long offset, int value ) => SetInt32(offset, value, Converter);
        
        /// <summary>
        /// Stores the specified signed 32bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        /// <param name="converter">Specified endian converter.</param>
        public void SetInt32( long offset, int value, EndianBitConverter converter )
        {
            converter.CopyBytes( value, buffer, 0 );

            WriteInternal(offset, 4);
        }

        /// <summary>
        /// Gets the unsigned 64bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Value at the specified offset.</returns>
        public ulong GetUInt64( long offset ) => GetUInt64(offset, Converter);
        
        /// <summary>
        /// Gets the unsigned 64bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="converter">Specified endian converter.</param>
        /// <returns>Value at the specified offset.</returns>
        public ulong GetUInt64( long offset, EndianBitConverter converter )
        {
            ReadInternal(offset, 8);

            return converter.ToUInt64( buffer, 0 );
        }

        /// <summary>
        /// Stores the specified unsigned 64bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        public void SetUInt64( long offset, ulong value ) => SetUInt64(offset, value, Converter);
        
        /// <summary>
        /// Stores the specified unsigned 64bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        /// <param name="converter">Specified endian converter.</param>
        public void SetUInt64( long offset, ulong value, EndianBitConverter converter )
        {
            converter.CopyBytes( value, buffer, 0 );

            WriteInternal(offset, 8);
        }

        /// <summary>
        /// Gets the signed 64bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Value at the specified offset.</returns>
        public long GetInt64( long offset ) => GetInt64(offset, Converter);
        
        /// <summary>
        /// Gets the signed 64bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="converter">Specified endian converter.</param>
        /// <returns>Value at the specified offset.</returns>
        public long GetInt64( long offset, EndianBitConverter converter )
        {
            ReadInternal(offset, 8);

            return converter.ToInt64( buffer, 0 );
        }

        /// <summary>
        /// Stores the specified signed 64bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        public void SetInt64( long offset, long value ) => SetInt64(offset, value, Converter);

        /// <summary>
        /// Stores the specified signed 64bit value at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        /// <param name="converter">Specified endian converter.</param>
        public void SetInt64( long offset, long value, EndianBitConverter converter )
        {
            converter.CopyBytes( value, buffer, 0 );

            WriteInternal(offset, 8);
        }

        /// <summary>
        /// Gets the 32bit floating point value in specified endian.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Value at the specified offset.</returns>
        public float GetSingle( long offset ) => GetSingle(offset, this.Converter);
        
        /// <summary>
        /// Gets the 32bit floating point value in specified endian.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="converter">Specified endian converter.</param>
        /// <returns>Value at the specified offset.</returns>
        public float GetSingle( long offset, EndianBitConverter converter )
        {
            ReadInternal(offset, 4);

            return converter.ToSingle( buffer, 0 );
        }

        /// <summary>
        /// Reads a 32-bit float stored with its two 16-bit halves in swapped order.
        /// </summary>
        public float GetSingle2 ( long offset) => GetSingle2(offset, this.Converter);
        public float GetSingle2 ( long offset, EndianBitConverter converter)
        {
            // Bytes offset+2..3 go to scratch 0..1 and offset+0..1 go to scratch 2..3; with offset
            // 0, bytes 2,3,0,1 are then decoded as one float.
            ReadInternal(offset + 2, 2, 0);
            ReadInternal(offset + 0, 2, 2);
            return converter.ToSingle(buffer, 0);
        }

        /// <summary>
        /// Stores the 32bit floating point value in specified endian.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        public void SetSingle( long offset, float value ) => SetSingle(offset, value, this.Converter);

        /// <summary>
        /// Stores the 32bit floating point value in specified endian.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        /// <param name="converter">Specified endian converter.</param>
        public void SetSingle( long offset, float value, EndianBitConverter converter )
        {
            converter.CopyBytes( value, buffer, 0 );

            WriteInternal(offset, 4);
        }

        /// <summary>
        /// Gets the 64bit floating point value in specified endian.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Value at the specified offset.</returns>
        public double GetDouble( long offset ) => GetDouble(offset, this.Converter);

        /// <summary>
        /// Gets the 64bit floating point value in specified endian.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="converter">Specified endian converter.</param>
        /// <returns>Value at the specified offset.</returns>
        public double GetDouble( long offset, EndianBitConverter converter )
        {
            ReadInternal( offset, 8 );

            return converter.ToDouble( buffer, 0 );
        }

        /// <summary>
        /// Stores the 64bit floating point value in specified endian.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        public void SetDouble( long offset, double value ) => SetDouble(offset, value, Converter);

        /// <summary>
        /// Stores the 64bit floating point value in specified endian.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        /// <param name="converter">Specified endian converter.</param>
        public void SetDouble( long offset, double value, EndianBitConverter converter )
        {
            converter.CopyBytes( value, buffer, 0 );

            WriteInternal(offset, 8);
        }

        /// <summary>
        /// Returns specified amount of bytes from the BinaryBuffer. If there is not enough
        /// data in the BinaryBuffer the ethier part of specified amount of bytes or
        /// no data at all may be returned.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="count">Amount of data.</param>
        /// <returns>Non null array each element containing binary value.</returns>
        public byte[] GetBlock(long offset, int count)
        {
            // Clamps count to what is available, so reading past the end gives a short or empty
            // array and never throws. Size 10, offset 8, count 5 gives 2 bytes.
            count = (int)Math.Max(0, Math.Min(count, Size - offset));

            byte[] data = new byte[count];

            if (count > 0)
            {
                MStream.Position = offset;
                MStream.Read(data, 0, count);
            }

            return data;
        }

        /// <summary>
        /// Reads the specified amount of bytes to the destination block.
        /// </summary>
        /// <param name="offset">Absolute source offset.</param>
        /// <param name="count">Amount of data.</param>
        /// <param name="block">Destination binary block.</param>
        /// <param name="blockOffset">Destination block offset.</param>
        /// <returns>Amount of the data copied.</returns>
        public int GetBlock(long offset, int count, byte[] block, int blockOffset)
        {
            if (block == null) return 0;

            // Also clamped to the space left in block after blockOffset; the return value is the
            // number of bytes actually copied.
            count = (int)Math.Max(0, Math.Min(Math.Min(Size - offset, count), block.Length - blockOffset));

            if (count > 0)
            {
                MStream.Position = offset;
                MStream.Read(block, blockOffset, count);
            }

            return count;
        }

        /// <summary>
        /// Copies data from the given block to the BinaryBuffer.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="block">Data to be stored.</param>
        public void SetBlock(long offset, byte[] block)
        {
            if (block != null)
                SetBlock(offset, block, 0, block.Length);
        }

        /// <summary>
        /// Copies data from the given block to the BinaryBuffer.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="block">Data to be stored.</param>
        public void SetBlock(long offset, byte[] block, int blockOffset, int blockCount)
        {
            // The position is set even when block is null; no length check is made, so a position
            // past the end leaves a zero-filled gap once data is written.
            MStream.Position = offset;

            if ( block != null )
                MStream.Write(block, blockOffset, blockCount);
        }

        /// <summary>
        /// Gets the 32bit length varibale data block in specified endian from the BinaryBuffer.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>Data block or null if not available.</returns>
        public byte[] GetVarBlock(long offset) => GetVarBlock(offset, Converter);

        /// <summary>
        /// Gets the 32bit length varibale data block in specified endian from the BinaryBuffer.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="converter">Specfied endian converter.</param>
        /// <returns>Data block or null if not available.</returns>
        public byte[] GetVarBlock(long offset, EndianBitConverter converter)
        {
            ReadInternal(offset, 4);

            // A negative length prefix is treated as 0. The data is not clamped to Size, so a
            // short tail leaves the rest of the array zero.
            int count = Math.Max( 0, converter.ToInt32(this.buffer, 0) );

            byte[] block = new byte[count];

            if (count > 0)
            {
                MStream.Position = offset + 4;
                MStream.Read(block, 0, count);
            }

            return block;
        }

        /// <summary>
        /// Stores the 32bit length variable data block to the BinaryBuffer.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="block">Data block.</param>
        public void SetVarBlock(long offset, byte[] block) => SetVarBlock(offset, block, Converter);

        /// <summary>
        /// Stores the 32bit length variable data block to the BinaryBuffer.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="block">Data block.</param>
        public void SetVarBlock(long offset, byte[] block, EndianBitConverter converter)
        {
            SetVarBlock(offset, block, 0, block.Length, converter);
        }

        /// <summary>
        /// Stores the 32bit length variable data block to the BinaryBuffer.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="block">Data block.</param>
        public void SetVarBlock(long offset, byte[] block, int blockOffset, int blockCount,
            EndianBitConverter converter)
        {
            // The stored prefix is the clamped count, so it always matches the number of bytes
            // that follow.
            int count = Math.Max(0, Math.Min(block.Length - blockOffset, blockCount));

            converter.CopyBytes(count, this.buffer, 0);

            // Writes the 4-byte length before the data, so offset must already lie within the data
            // or at its end.
            WriteInternal(offset, 4);

            if( count > 0 )
            {
                MStream.Position = offset + 4;
                MStream.Write( block, blockOffset, count );
            }
        }

        /// <summary>
        /// Fills the BinaryBuffer with given value.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="count">Amount of values.</param>
        /// <param name="value">Value to be stored.</param>
        public void FillBlock(long offset, long count, byte value)
        {
            MStream.Position = offset;

            // Fills the whole scratch array once, then writes it in chunks of its length until
            // count bytes are done; count <= 0 writes nothing.
            for( int i = 0; i < buffer.Length; i++ )
                 buffer[i] = value;

            while( count > 0 )
            {
                if (count > buffer.Length)
                    MStream.Write(buffer, 0, buffer.Length);
                else
                    MStream.Write(buffer, 0, (int)count);
               
                count -= buffer.Length;
            }
        }

        /// <summary>
        /// Returns complete raw data of the BinaryBuffer.
        /// </summary>
        /// <returns>Array containing the RAW data.</returns>
        public byte[] GetRAW()
        {
            // The cast limits this to data up to int.MaxValue bytes.
            return GetBlock(0, (int)Size);
        }

        /// <summary>
        /// Stores the RAW data into the BinaryBuffer from the beggining.
        /// </summary>
        /// <param name="RAW">Array of the RAW data.</param>
        public void SetRAW(byte[] RAW)
        {
            SetBlock(0, RAW);
        }

        /// <summary>
        /// Stores the RAW data into the BinaryBuffer from the beggining.
        /// </summary>
        /// <param name="RAW">Array containing RAW data.</param>
        /// <param name="Size">Size of the RAW data which will be copied.</param>
        public void SetRAW(byte[] RAW, int Size)
        {
            SetBlock(0, RAW, 0, Size);
        }

        /// <summary>
        /// Gets the string with given amount of character from the BinaryBuffer.
        /// </summary>
        /// <param name="offset">Offset to the first character.</param>
        /// <param name="count">Amount of characters to read.</param>
        /// <returns>String composed from readed characters, cut at the first NULL character.</returns>
        public string GetString(long offset, int count)
        {
            byte[] value = new byte[count];

            MStream.Position = offset;

            // Needs the full count bytes, otherwise it throws; the decoded text is cut at the
            // first NUL character, so trailing zero padding is dropped.
            if( MStream.Read(value, 0, count) == count )
            {
                string result = Encoding.GetString(value);

                int idx = result.IndexOf('\0');

                if (idx >= 0) result = result.Remove(idx);
                
                return result;
            }
            else
                throw new BufferOutOfRangeException( buffer.Length, offset, count );
        }

        /// <summary>
        /// Stores the string in the BinaryBuffer starting at given offset. The length of the string
        /// will determine the amount of data written.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">String which will be stored.</param>
        public void SetString(long offset, string value)
        {
            SetString(offset, value, value.Length);
        }

        /// <summary>
        /// Stores the string in the BinaryBuffer starting at given offset.
        /// If the string is shorter than count, the count will be filled with zeroes.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="count">Amount of bytes/characters to be written.</param>
        /// <param name="value">String which will be stored.</param>
        public void SetString(long offset, string value, int count)
        {
            // Truncation is by characters, not encoded bytes.
            if (value.Length > count)
                value = value.Remove(count);

            byte[] data = Encoding.GetBytes(value);

            if (value.Length > 0)
            {
                MStream.Position = offset;
                MStream.Write(data, 0, data.Length);
            }

            // Zero-pads from the end of the encoded bytes up to count; if value already filled
            // count, nothing is padded.
            FillBlock(offset + data.Length, (count - data.Length), 0);
        }

        /// <summary>
        /// Gets the 32bit length of the string at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <returns>String at the specified offset.</returns>
        public string GetVarString( long offset ) => GetVarString(offset, Converter);

        /// <summary>
        /// Gets the 32bit length of the string at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="converter">Specified endian converter.</param>
        /// <returns>String at the specified offset.</returns>
        public string GetVarString( long offset, EndianBitConverter converter )
        {
            ReadInternal(offset, 4);

            int strSize = converter.ToInt32( buffer, 0 );

            return GetString(offset + 4, strSize);
        }

        /// <summary>
        /// Stores the 32bit length of the string followed by the string itself to the BinaryBuffer.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        public void SetVarString(long offset, string value) => SetVarString(offset, value, Converter);

        /// <summary>
        /// Stores the 32bit length of the string followed by the string itself to the BinaryBuffer.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">Value to be stored.</param>
        /// <param name="converter">Specified endian converter.</param>
        public void SetVarString(long offset, string value, EndianBitConverter converter)
        {
            // The prefix holds the encoded byte count, which GetVarString reads back.
            converter.CopyBytes(Encoding.GetByteCount(value), buffer, 0);

            WriteInternal(offset, 4);

            SetString(offset + 4, value);
        }

        /// <summary>
        /// Gets the NULL terminated string at the specified offset.
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="count">Amount of bytes in the string -including NULL character.</param>
        /// <returns>Null terminated string at the specified offset.</returns>
        public string GetNullString(long offset, out long count)
        {
            // Scans for the first zero byte, or stops at the end of the data.
            count = offset;
            while (count < Size && GetByte(count) != 0) ++count;

            count = count - offset;

            // count includes the terminator. If no NUL is found before the end, GetString then
            // asks for one byte too many and throws.
            ++count; //NULL

            return GetString(offset, (int)count);
        }

        /// <summary>
        /// Stores the string into the BinaryBuffer starting at the specified offset. The
        /// NULL character will be added at the and of the stored string (source string length + 1)
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">String to be stored.</param>
        public void SetNullString(long offset, string value)
        {
            SetNullString(offset, value, int.MaxValue, true);
        }

        /// <summary>
        /// Stores the string into the BinaryBuffer starting at the specified offset. The
        /// NULL character will be added at the and of the stored string if the storing string
        /// length is lower than maximum. 
        /// </summary>
        /// <param name="offset">Absolute offset.</param>
        /// <param name="value">String to be stored.</param>
        /// <param name="maxLength">Maximum length -truncating.</param>
        public void SetNullString(long offset, string value, int maxLength)
        {
            SetNullString(offset, value, maxLength, false);
        }

        /// <summary>
        /// Stores the string into the BinaryBuffer starting at the specified offset. The
        /// NULL character will be added at the and of the stored string (source string length + 1)
        /// </summary>
        public void SetNullString(long offset, string value, int maxLength, bool forceNullChar)
        {
            if (value == null)
                throw new ArgumentNullException("value");

            // A string shorter than maxLength is written in full and followed by a NUL.
            if (value.Length < maxLength)
            {
                SetString(offset, value);
                SetByte(offset + Encoding.GetByteCount(value), 0x00); //NULL
            }
            else
            {
                //trunc
                SetString(offset, value.Substring(0, maxLength));

                // When forced, the truncated string's last character is replaced with NUL, so the
                // stored field stays exactly maxLength long.
                if (forceNullChar)
                    //put NULL at the last place
                    SetByte(offset + maxLength - 1, 0x00);
            }
        }

        /// <summary>
        /// Reads whole the stream into the BinaryBuffer. Do not close or move position of the stream
        /// if you would like to append the next portion of data.
        /// </summary>
        public void ReadFrom(Stream stream)
        {
            // The old content is discarded first; the source stream must be seekable because
            // Position and Length are used.
            Clear();

            stream.Position = 0;

            byte[] Arr = new byte[4096];
            while (stream.Position < stream.Length)
            {
                int Count = (int)Math.Min(Arr.Length, stream.Length - stream.Position);
                // Only the bytes Read returns are copied.
                Count = stream.Read(Arr, 0, Count);
                MStream.Write(Arr, 0, Count);
            }
        }

        /// <summary>
        /// Reads whole file into the BinaryBuffer. The BinaryBuffer is cleard at first.
        /// </summary>
        /// <param name="FileName">Name of the file.</param>
        public void ReadFrom( string FileName )
        {
            FileStream F = null;

            try
            {
                F = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);

                ReadFrom(F);
            }
            finally
            {
                if (F != null)
                    F.Close();
            }
        }

        /// <summary>
        /// Writes the whole BinaryBuffer to the specified file with overwriting.
        /// </summary>
        /// <param name="FileName">Name of the file.</param>
        public void WriteTo( string FileName )
        {
            FileStream F = null;
			
			try
			{
				// FileMode.Create overwrites an existing file.
				F = new FileStream( FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);

                WriteTo(F);
			}
			finally
            {
                if (F != null)
                    F.Close();
            }
        }

        /// <summary>
        /// Writes the whole BinaryBuffer to the specified Stream without closing it.
        /// </summary>
        /// <param name="Stream">Stream to be used.</param>
        public void WriteTo(Stream stream)
        {
            MStream.WriteTo( stream );
        }

        /// <summary>
        /// Writes the whole BinaryBuffer to the specified BinaryBuffer at the specified offset.
        /// </summary>
        public void WriteTo(BinaryBuffer buffer, long destOffset)
        {
            // destOffset may equal the target Size, which appends; any gap beyond that throws.
            if (buffer.Size >= destOffset)
            {
                buffer.MStream.Position = destOffset;

                // Copies this buffer's whole content regardless of its position and overwrites
                // bytes in the target, growing it if needed.
                MStream.WriteTo(buffer.MStream);
            }
            else
                throw new BufferOutOfRangeException(this.buffer.Length, destOffset, 0);
        }

        /// <summary>
        /// Writes the specified amount of data to the specified BinaryBuffer at the specified offset.
        /// </summary>
        public void WriteTo(BinaryBuffer buffer, long sourceOffset, int sourceCount, long destOffset)
        {
            if (sourceOffset > Size || sourceOffset < 0)
                throw new BufferOutOfRangeException(this.buffer.Length, sourceOffset, sourceCount);

            // Clamped so no more than the data after sourceOffset is copied; a negative count
            // copies nothing.
            sourceCount = (int)Math.Max(0, Math.Min(Size - sourceOffset, sourceCount));

            if (buffer.Size >= destOffset)
            {
                buffer.MStream.Position = destOffset;

                MStream.Position = sourceOffset;

                while (sourceCount > 0)
                {
                    //integrity  of this.buffer during read sourceCount has been checked before
                    MStream.Read(this.buffer, 0, this.buffer.Length);

                    // Each chunk reads a full scratch array, but only the bytes still needed are
                    // written.
                    if (sourceCount > this.buffer.Length)
                        buffer.MStream.Write(this.buffer, 0, this.buffer.Length);
                    else
                        buffer.MStream.Write(this.buffer, 0, sourceCount);

                    sourceCount -= this.buffer.Length;
                }
            }
            else
                throw new BufferOutOfRangeException(this.buffer.Length, destOffset, 0);
        }

        /// <summary>
        /// Converts internal buffer into the hexadecimal encoded string.
        /// </summary>
        /// <returns>Hexadecimal encoded string of the internal buffer</returns>
        public override string ToString() => HexEncoding.ToString(ToArray());

        /// <summary>
        /// Gets internal buffer.
        /// </summary>
        /// <returns>Array of octets.</returns>
        public byte[] ToArray() => MStream.ToArray();

        /// <summary>
        /// Used to free internal allocated memory.
        /// </summary>
        public void Dispose() => MStream.Close();

        public long FindByte(int value) => FindByte(value, 0);
        
        public long FindByte(int value, long startOffset)
        {
            // Only values 0..255 are accepted because the stream returns bytes as ints and -1 at
            // the end.
            if (value < 0 || value > 0xFF)
                throw new ArgumentException("Incorrect value.");

            MStream.Position = startOffset;
            int Value = MStream.ReadByte();
            while (Value >= 0 && Value != value)
                Value = MStream.ReadByte();

            // Returns the absolute offset of the first match at or after startOffset, or -1 if
            // none is found.
            if (Value == value)
                return MStream.Position - 1;
            return -1;
        }
    }
}
