/*
 * Converts between hex text and byte arrays and compares two arrays by length and then byte by
 * byte. Spaces are removed before parsing, so the spaced output of ByteArrayToHexString can be
 * parsed back.
 */
using System;
namespace MiscLib.BinaryBuffer
{
	public class ByteArrayConvert
	{
		public static byte[] HexStringToByteArray(String s)
		{
			s = s.Replace(" ", "");
			byte[] buffer = new byte[s.Length / 2];
			for (int i = 0; i < s.Length; i += 2)
				buffer[i / 2] = Convert.ToByte(s.Substring(i, 2), 16);
			return buffer;
		}
		public static string ByteArrayToHexString(byte[] data)
		{
			string s = "";
			foreach (byte b in data)
				s += Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' ');
			return s.ToUpper();
		}

		public static bool ByteArrayCompare(byte[] a1, byte[] a2)
		{
			if (a1.Length != a2.Length)
				return false;
			else
			{
				for (int i = 0; i < a1.Length; i++)
				{
					if (a1[i] != a2[i])
					{
						return false;
					}


				}

			}
			return true;
		}
	}
}
