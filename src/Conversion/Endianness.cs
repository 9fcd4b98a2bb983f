/*
 * Byte order choice; BinaryBuffer's GetUInt24 tests for BigEndian to decode its values.
 */
namespace MiscLib.Conversion
{
    public enum Endianness { LittleEndian, BigEndian }
}
