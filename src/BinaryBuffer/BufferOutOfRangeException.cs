using System;

namespace MiscLib.BinaryBuffer
{
    /// <summary>
    /// This exception will be thrown when the sum or sub of provided values will be out
    /// of the internal buffer.
    /// </summary>
    public class BufferOutOfRangeException : Exception
    {
        /// <summary>
        /// Size of the buffer.
        /// </summary>
        private readonly long size;

        /// <summary>
        /// Offset value.
        /// </summary>
        private readonly long offset;

        /// <summary>
        /// Value of count.
        /// </summary>
        private readonly long count;

        /// <summary>
        /// The size reported by BinaryBuffer callers is the length of their scratch array, not the
        /// data size.
        /// </summary>
        public BufferOutOfRangeException(long size, long offset, long count) : base( GetMessage( size, offset, count ) )
        {
            this.size = size;
            this.offset = offset;
            this.count = count;
        }

        /// <summary>
        /// Same as the constructor above, but keeps the exception that caused this one.
        /// </summary>
        public BufferOutOfRangeException(long size, long offset, long count, Exception innerException) : 
            base( GetMessage( size, offset, count ), innerException )
        {
            this.size = size;
            this.offset = offset;
            this.count = count;
        }

        /// <summary>
        /// Gets the Size property.
        /// </summary>
        public long Size => size;

        /// <summary>
        /// Gets the Offset property.
        /// </summary>
        public long Offset => offset;
        
        /// <summary>
        /// Gets the Count property.
        /// </summary>
        public long Count => count;
        
        /// <summary>
        /// Gets the exception message composed from size, offset and count arguments.
        /// </summary>
        protected static string GetMessage(long size, long offset, long count) => 
            string.Format("BinaryBuffer out of range [size={0}, offset={1}, count={2}] exception", size, offset, count);
    }
}
