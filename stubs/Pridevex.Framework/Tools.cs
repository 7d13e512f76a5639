// Stand-in for the maker's framework library (Pridevex.Framework), which cannot be had here: hex formatting helpers.
using System;
using System.Text;

namespace Pridevex.Framework
{
	public static class Tools
	{
		/// <summary>"1A"</summary>
		public static string GetHex(byte value)
		{
			return value.ToString("X2");
		}

		/// <summary>"01 AB 3C": upper-case bytes separated by spaces; "" for null.</summary>
		public static string GetHex(byte[] data)
		{
			return data == null ? "" : BitConverter.ToString(data).Replace('-', ' ');
		}

		/// <summary>"1A2B" -> { 0x1A, 0x2B }; whitespace is ignored.</summary>
		public static byte[] FromHexString(string hex)
		{
			StringBuilder digits = new StringBuilder();
			foreach (char c in hex)
			{
				if (!char.IsWhiteSpace(c))
					digits.Append(c);
			}
			if (digits.Length % 2 != 0)
				throw new FormatException("A hex string needs two digits per byte: " + hex);
			byte[] result = new byte[digits.Length / 2];
			for (int i = 0; i < result.Length; i++)
				result[i] = Convert.ToByte(digits.ToString(i * 2, 2), 16);
			return result;
		}

		/// <summary>"1A2B"</summary>
		public static string ToHexString(ushort value)
		{
			return value.ToString("X4");
		}
	}
}
