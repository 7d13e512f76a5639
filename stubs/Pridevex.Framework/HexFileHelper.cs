// Stand-in for the maker's framework library (Pridevex.Framework), which cannot be had here: Intel-HEX reading.
// Records 00 (data), 01 (end of file), 02 (extended segment address) and 04 (extended linear address) are read and
// every record's checksum is verified. The data is kept as 16-byte lines keyed by their start address; the bytes a line
// lacks hold the filler. Addresses must stay within the 64 KB the short keys can express.
using System;
using System.Collections.Generic;
using System.IO;

namespace Pridevex.Framework
{
	public static class HexFileHelper
	{
		private const int LineSize = 16;

		private static readonly IComparer<short> mAddressComparer =
			Comparer<short>.Create(delegate(short a, short b) { return ((ushort)a).CompareTo((ushort)b); });

		public static SortedList<short, List<byte>> ReadIntelHexFile(string fileName, byte filler)
		{
			SortedList<short, List<byte>> lines = new SortedList<short, List<byte>>(mAddressComparer);
			int baseAddress = 0;
			int lineNumber = 0;
			foreach (string text in File.ReadAllLines(fileName))
			{
				lineNumber++;
				string record = text.Trim();
				if (record.Length == 0)
					continue;
				if (record[0] != ':')
					throw new FormatException(string.Format("Line {0}: a record starts with ':'.", lineNumber));
				byte[] bytes = Tools.FromHexString(record.Substring(1));
				if (bytes.Length < 5 || bytes.Length != bytes[0] + 5)
					throw new FormatException(string.Format("Line {0}: the record length does not match its byte count.", lineNumber));
				byte sum = 0;
				foreach (byte b in bytes)
					sum += b;
				if (sum != 0)
					throw new FormatException(string.Format("Line {0}: checksum error.", lineNumber));

				int count = bytes[0];
				int offset = (bytes[1] << 8) | bytes[2];
				byte type = bytes[3];
				switch (type)
				{
					case 0x00:
						for (int i = 0; i < count; i++)
						{
							int address = baseAddress + offset + i;
							if (address > 0xFFFF)
								throw new FormatException(string.Format("Line {0}: address {1:X} lies beyond 64 KB.", lineNumber, address));
							short key = (short)(address - address % LineSize);
							List<byte> line;
							if (!lines.TryGetValue(key, out line))
							{
								line = new List<byte>();
								for (int j = 0; j < LineSize; j++)
									line.Add(filler);
								lines.Add(key, line);
							}
							line[address % LineSize] = bytes[4 + i];
						}
						break;
					case 0x01:
						return lines;
					case 0x02:
						baseAddress = ((bytes[4] << 8) | bytes[5]) << 4;
						break;
					case 0x04:
						baseAddress = ((bytes[4] << 8) | bytes[5]) << 16;
						break;
					default:
						// 03 and 05 give a start address, which a flash image does not need
						break;
				}
			}
			throw new FormatException("The file has no end-of-file record.");
		}

		/// <summary>
		/// The image from address 0 to the last line's end; addresses no line covers hold the filler.
		/// </summary>
		public static byte[] GetBytes(SortedList<short, List<byte>> lines, byte filler)
		{
			int length = 0;
			foreach (KeyValuePair<short, List<byte>> line in lines)
				length = Math.Max(length, (ushort)line.Key + line.Value.Count);
			byte[] result = new byte[length];
			for (int i = 0; i < length; i++)
				result[i] = filler;
			foreach (KeyValuePair<short, List<byte>> line in lines)
				line.Value.CopyTo(result, (ushort)line.Key);
			return result;
		}
	}
}
