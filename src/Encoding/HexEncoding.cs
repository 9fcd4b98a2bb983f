/*
 * Converts byte arrays to upper-case hex text and parses hex text back into bytes or a UInt64.
 * Every ToString overload ends in the four-argument form, which writes two digits per byte after
 * an optional "0x". ToBytes strips that prefix, pairs hex digits into bytes through HexToByte, and
 * by default skips every other character.
 */
using System;
using System.Text;

namespace MiscLib.Encoding
{
	public class HexEncoding
	{
		#region Declaration
		public const string StringPrefix = "0x";
		#endregion

		#region Methods
        #region ToString
        public static string ToString(byte[] data)
		{
			return HexEncoding.ToString(data, true);
		}

		public static string ToString(byte[] data, bool usePrefix)
		{
			// A null array gives an empty string with no prefix.
			if (data != null)
				return HexEncoding.ToString(data, 0, data.Length, usePrefix);
			else
				return String.Empty;
        }

        public static string ToString(byte[] data, long offset, long count)
		{
			return HexEncoding.ToString(data, offset, count, true);
        }

        public static string ToString(byte[] data, long offset, long count, bool usePrefix)
		{
			if (data == null)
				return String.Empty;
			string ret = usePrefix ? StringPrefix : String.Empty;
			// The end is clamped to the array length, so a count past the end is cut short. For
			// {0x1F,0xA0}, offset 1 and count 5 give "0xA0".
			for (long i = offset; i < Math.Min(offset + count, data.Length); i++)
				ret += data[i].ToString("X2");
			return ret;
        }
        #endregion
        #region ToUint64
        public static UInt64 ToUint64(string data)
        {
            byte[] bytes = ToBytes(data, true);
            // BitConverter needs 8 bytes from index 0: fewer throw ArgumentException, and extra
            // bytes are ignored. The byte order follows BitConverter.IsLittleEndian of the
            // machine.
            return BitConverter.ToUInt64(bytes, 0);
        }
        #endregion
        #region ToBytes
        public static byte[] ToBytes(string data)
		{
			return ToBytes(data, true);
		}

		public static byte[] ToBytes(string data, bool ignoreInvalidCharacters)
		{
			if (data == null)
				return null;
			data = data.Trim();
			// The prefix match ignores case, so "0X" is stripped too.
			if (StringPrefix.Length > 0 && data.Length >= StringPrefix.Length && String.Compare(data.Substring(0, StringPrefix.Length), StringPrefix, true) == 0)
				data = data.Substring(StringPrefix.Length);
			string buffer = "";
			// The capacity is only an initial size; the stream grows as needed.
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(data.Length / 2);
			try
			{
				for (int i = 0; i < data.Length; i++)
					if (IsHexDigit(data[i]))
					{
						// The buffer carries over skipped characters, so "A-B" gives {0xAB}. A
						// trailing odd digit never fills a pair and is dropped, so "ABC" gives
						// {0xAB}.
						buffer += data[i].ToString();
						if (buffer.Length == 2)
						{
							memoryStream.WriteByte(HexEncoding.HexToByte(buffer));
							buffer = "";
						}
					} else
					{
						// Only outer whitespace was trimmed, so with false an inner space or dash
						// makes this throw.
						if (!ignoreInvalidCharacters)
							throw new ArgumentException("Argument data contains some invalid characters!");
					}
				return memoryStream.ToArray();
			}
			finally
			{
				memoryStream.Close();
			}
		}

		public static bool IsHexDigit(char ch)
		{
			return ("0123456789ABCDEFabcdef".IndexOf(ch) >= 0);
		}

		/// <summary>
		/// Accepts one or two hex characters; "F" gives 15.
		/// </summary>
		public static byte HexToByte(string hex)
		{
			if (hex == null)
				throw new ArgumentNullException("Argument hex cannot be null.");
			if (hex.Length > 2 || hex.Length == 0)
				throw new ArgumentException("Argument hex must be 1 or 2 characters long");
			return Byte.Parse(hex, System.Globalization.NumberStyles.HexNumber);
		}
        #endregion
        #endregion
    }
}
