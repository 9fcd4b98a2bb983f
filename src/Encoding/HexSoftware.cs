/*
 * Converts Intel HEX text into a flat byte image. The file, buffer, byte-array and stream
 * overloads all end in the StreamReader overload. That overload checks each record's checksum and
 * writes data bytes at their address minus the first base address seen. Gaps are padded with 0xFF,
 * and reading stops at an end-of-file record (type 1) or at the end of input.
 */
using System.IO;
using MiscLib.BinaryBuffer;

namespace MiscLib.Encoding {
    public static class HexSoftware {
        public const string BinaryFileExtension = ".bin";

        public const string HexFileExtension = ".hex";

        public static byte[] ToBinary(string FileName) {
            using (FileStream stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                return ToBinary(stream);
            }
        }

        public static byte[] ToBinary(BinaryBuffer.BinaryBuffer buffer) {
            // The buffer is copied into memory and rewound so the reader starts at its first byte.
            MemoryStream stream = new MemoryStream();
            buffer.WriteTo(stream);
            stream.Position = 0;
            return ToBinary(stream);
        }

        public static byte[] ToBinary(byte[] buffer) {
            return ToBinary(new MemoryStream(buffer));
        }

        /// <summary>
        /// Disposing the reader also closes the stream, including one passed in by the caller.
        /// </summary>
        public static byte[] ToBinary(Stream stream) {
            using (StreamReader reader = new StreamReader(stream)) {
                return ToBinary(reader);
            }
        }

        public static byte[] ToBinary(StreamReader reader) {
            BinaryBuffer.BinaryBuffer buffer = new BinaryBuffer.BinaryBuffer();
            string sLine = string.Empty;
            int iHexCount = 0;
            int iHexOffset = 0;
            int iHexCode = 0;
            int iExtendedAddress = 0;
            int iCRCRead, iCRCCalc;
            bool bIsBaseAddressSet = false;
            int iBaseAddress = 0;
            int iLine = 0;
            try {
                // Lines that do not start with ':' are skipped.
                while (iHexCode != 1 && sLine != null) {
                    sLine = reader.ReadLine();
                    iLine++;
                    if (sLine != null && sLine.Length > 0 && sLine[0] == ':') {
                        iHexCount = System.Convert.ToInt32(sLine.Substring(1, 2), 16);
                        iHexOffset = System.Convert.ToInt32(sLine.Substring(3, 4), 16);
                        iHexCode = System.Convert.ToInt32(sLine.Substring(7, 2), 16);
                        iCRCCalc = 0;
                        // The sum covers the count byte, both address bytes, the type byte and
                        // iHexCount data bytes.
                        for (int i = 0; i < (4 + iHexCount); i++) {
                            iCRCCalc += System.Convert.ToInt32(sLine.Substring(1 + (2 * i), 2), 16);
                        }

                        // Two's complement of the low byte. A sum of 0x1F4 has a low byte of 0xF4
                        // (244), and 256 - 244 gives 0x0C.
                        iCRCCalc = ((256 - (iCRCCalc & 0xFF)) & 0xFF);
                        iCRCRead = System.Convert.ToInt32(sLine.Substring(1 + (2 * (4 + iHexCount)), 2), 16);
                        if (iCRCRead != iCRCCalc) {
                            // Passed up unchanged by the first catch below.
                            throw new InvalidCRCException($"CRCr={iCRCRead} CRCc={iCRCCalc}");
                        }

                        switch (iHexCode) {
                            case 0x00: {
                                    // Grows the buffer with 0xFF up to the record's end. With Size
                                    // 16 and a 16-byte record at 0x20 (base 0), 32 bytes are
                                    // filled, and the last 16 are then overwritten.
                                    if (buffer.Size <= (iExtendedAddress + iHexOffset + iHexCount - iBaseAddress)) {
                                        buffer.FillBlock(buffer.Size, (iExtendedAddress + iHexOffset + iHexCount - iBaseAddress) - buffer.Size, 0xFF);
                                    }

                                    for (int i = 0; i < iHexCount; i++) {
                                        buffer.SetByte((iExtendedAddress + iHexOffset + i) - iBaseAddress, System.Convert.ToByte(sLine.Substring(9 + (2 * i), 2), 16));
                                    }

                                    // A data record that arrives before any address record fixes
                                    // the base at 0.
                                    if (!bIsBaseAddressSet) {
                                        iBaseAddress = 0;
                                        bIsBaseAddressSet = true;
                                    }

                                    break;
                                }

                            case 0x01:
                            break;
                            case 0x02: {
                                    int address = System.Convert.ToInt32(sLine.Substring(9, 4), 16);
                                    // A segment address is multiplied by 16, so 0x1000 becomes
                                    // 0x10000.
                                    address <<= 4;
                                    if (!bIsBaseAddressSet) {
                                        // The first address record sets the base, so the image
                                        // begins at that address rather than at 0.
                                        iBaseAddress = address;
                                        bIsBaseAddressSet = true;
                                    }
                                    else {
                                        // Addresses may not decrease between records.
                                        if (address < iExtendedAddress)
                                            throw new System.InvalidOperationException("Wrong order of offsets! Lesser offsets must appear first.");
                                    }

                                    iExtendedAddress = address;
                                    break;
                                }

                            case 0x04: {
                                    int address = System.Convert.ToInt32(sLine.Substring(9, 4), 16);
                                    // A linear address gives the upper 16 bits, so 0x0800 becomes
                                    // 0x08000000.
                                    address <<= 0x10;
                                    if (!bIsBaseAddressSet) {
                                        iBaseAddress = address;
                                        bIsBaseAddressSet = true;
                                    }
                                    else {
                                        if (address < iExtendedAddress)
                                            throw new System.InvalidOperationException("Wrong order of offsets! Lesser offsets must appear first.");
                                    }

                                    iExtendedAddress = address;
                                    break;
                                }

                            // Start address records (types 3 and 5) carry no image data and are ignored.
                            case 0x03:
                            case 0x05:
                            break;
                            default:
                            throw new System.InvalidOperationException($"Unsupported record type '{iHexCode}' at line {iLine}");
                        }
                    }
                }

                return buffer.ToArray();
            }
            catch (InvalidCRCException) {
                // Just rethrow it up
                throw;
            }
            catch(System.Exception ex) {
                // Every other failure is wrapped, with the cause kept as the inner exception. This
                // includes bad hex digits, short lines, the ordering and record-type errors above,
                // and buffer errors.
                throw new System.InvalidOperationException("Error converting software from HEX to BIN!", ex);
            }
        }
    }
}
