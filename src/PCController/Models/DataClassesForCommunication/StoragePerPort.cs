using System;
using System.Text;
using Pridevex.Framework;

namespace Pridevex.PCController.Models.DataClassesForCommunication
{
	/// <summary>
	/// Keeps a byte array per port in one settings string: "port=hex;port=hex".
	/// </summary>
	public static class StoragePerPort
	{
		private const char EntrySeparator = ';';
		private const char ValueSeparator = '=';

		/// <summary>
		/// Sets data to the array stored for the port; false (data unchanged) when the store holds none.
		/// </summary>
		public static bool GetData(string store, string port, ref byte[] data)
		{
			// A null store is treated as empty. For example, with "COM3=0A1B;COM4=FF" and port
			// "COM3", the hex text "0A1B" is decoded.
			foreach (string entry in Entries(store))
			{
				if (PortOf(entry) == port)
				{
					// Skips the port name and the '=' that follows it.
					data = Tools.FromHexString(entry.Substring(port.Length + 1));
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the store with the port's array replaced by data.
		/// </summary>
		public static string StoreData(string store, string port, byte[] data)
		{
			// Entries for this port, including duplicates, and entries without a port are dropped.
			// The new entry is appended last.
			StringBuilder result = new StringBuilder();
			foreach (string entry in Entries(store))
			{
				string entryPort = PortOf(entry);
				if (entryPort != null && entryPort != port)
					result.Append(entry).Append(EntrySeparator);
			}
			// BitConverter gives "0A-1B", which becomes "0A1B". A null data array throws here.
			result.Append(port).Append(ValueSeparator).Append(BitConverter.ToString(data).Replace("-", "")).Append(EntrySeparator);
			return result.ToString();
		}

		private static string[] Entries(string store)
		{
			return (store ?? "").Split(new char[] { EntrySeparator }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// The port an entry "port=hex" is for; null for an entry without one.
		/// </summary>
		private static string PortOf(string entry)
		{
			int index = entry.IndexOf(ValueSeparator);
			// Index 0, as in "=0A", also counts as an entry without a port.
			return index > 0 ? entry.Substring(0, index) : null;
		}
	}
}
