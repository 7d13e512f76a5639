// Stand-in for the Z-Wave controller device: one simulated node of the network and how it answers application commands.
using System;
using System.Collections.Generic;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;

namespace Pridevex.ZWave.Simulation
{
	internal class SimNode
	{
		public byte Id, Basic, Generic, Specific, Security, Value;
		public bool Listening = true, Failed, Exclude, FailInclusion;
		public RoleTypes RoleType = RoleTypes.None;
		public byte[] Classes = new byte[0];
		/// <summary>Nodes in radio range (from the file); Neighbours: those found by the last neighbour discovery.</summary>
		public HashSet<byte> Range = new HashSet<byte>(), Neighbours = new HashSet<byte>();
		public List<byte> ReturnRoutes = new List<byte>();
		public byte GroupCount, MaxNodes = 5;
		public SortedDictionary<byte, List<byte>> Groups = new SortedDictionary<byte, List<byte>>();
		public int WakeUpInterval;
		public byte WakeUpNodeId;
		public DateTime NextWakeUp, AwakeUntil;
		public int FwVersion;
		public ushort Manufacturer, FirmwareId, Checksum, MaxFragment = 40;
		public bool Upgradable = true;
		public ushort[] Targets = new ushort[0];
		private List<byte> mFwImage;
		private int mFwNext;
		private ushort mFwChecksum;
		private byte mFwTarget;

		public bool Reachable { get { return !Failed && (Listening || DateTime.Now < AwakeUntil); } }

		public bool Supports(byte commandClass) { return Array.IndexOf(Classes, commandClass) >= 0; }

		public DeviceInfo ToDeviceInfo()
		{
			return new DeviceInfo
			{
				Id = Id, Generic = Generic, Specific = Specific, Security = Security,
				Capability = (byte)((Listening ? 0x80 : 0x00) | 0x53), IsListening = Listening,
				SupportedCommandClasses = (byte[])Classes.Clone()
			};
		}

		/// <summary>Acts on a frame sent to the node; direct answers go to answers, frames the node sends afterwards on its own go to later.</summary>
		public void Handle(byte[] f, List<byte[]> answers, List<byte[]> later)
		{
			if (f == null || f.Length < 2 || !Supports(f[0]))
				return;
			byte cmd = f[1];
			switch (f[0])
			{
				case 0x20: // BASIC, SWITCH_BINARY, SWITCH_MULTILEVEL: SET / GET / REPORT
				case 0x25:
				case 0x26:
					if (cmd == 0x01 && f.Length > 2) Value = f[2];
					else if (cmd == 0x02) answers.Add(new byte[] { f[0], 0x03, Value });
					break;
				case 0x27: // SWITCH_ALL ON / OFF
					if (cmd == 0x04) Value = 0xFF;
					else if (cmd == 0x05) Value = 0x00;
					break;
				case 0x85:
					Association(f, answers);
					break;
				case 0x84: // WAKE_UP
					if (cmd == 0x04 && f.Length >= 6)
					{
						WakeUpInterval = (f[2] << 16) | (f[3] << 8) | f[4];
						WakeUpNodeId = f[5];
						NextWakeUp = DateTime.Now.AddSeconds(WakeUpInterval);
					}
					else if (cmd == 0x05)
						answers.Add(new byte[] { 0x84, 0x06, (byte)(WakeUpInterval >> 16), (byte)(WakeUpInterval >> 8), (byte)WakeUpInterval, WakeUpNodeId });
					else if (cmd == 0x08)
						AwakeUntil = DateTime.Now;
					break;
				case 0x5E: // ZWAVEPLUS_INFO GET -> REPORT version roleType nodeType
					// The report ends after the node type, without the two 16-bit installer and
					// user icon types that a real Z-Wave Plus node sends, so a reader can rely on
					// the role type at index 3 and nothing past index 4.
					if (cmd == 0x01) answers.Add(new byte[] { 0x5E, 0x02, 0x01, (byte)RoleType, 0x00 });
					break;
				case 0x56: // CRC_16_ENCAP: acts on the inner command only when the CRC is right
					if (cmd == 0x01 && f.Length >= 6 && CrcOk(f))
					{
						byte[] inner = new byte[f.Length - 4];
						Array.Copy(f, 2, inner, 0, inner.Length);
						Handle(inner, answers, later);
					}
					break;
				case 0x7A:
					Firmware(f, answers, later);
					break;
			}
		}

		private void Association(byte[] f, List<byte[]> answers)
		{
			byte cmd = f[1];
			if (cmd == 0x05)
			{
				answers.Add(new byte[] { 0x85, 0x06, GroupCount });
				return;
			}
			byte group = f.Length > 2 ? f[2] : (byte)0;
			List<byte> members;
			bool known = Groups.TryGetValue(group, out members);
			if (cmd == 0x01 && known)
			{
				for (int i = 3; i < f.Length; i++)
					if (!members.Contains(f[i]) && members.Count < MaxNodes) members.Add(f[i]);
			}
			else if (cmd == 0x04)
			{
				foreach (KeyValuePair<byte, List<byte>> g in Groups)
				{
					if (group != 0 && g.Key != group) continue;
					if (f.Length <= 3) g.Value.Clear();
					for (int i = 3; i < f.Length; i++) g.Value.Remove(f[i]);
				}
			}
			else if (cmd == 0x02 && GroupCount > 0)
			{
				if (!known) { group = 1; members = Groups[1]; }
				List<byte> report = new List<byte> { 0x85, 0x03, group, MaxNodes, 0x00 };
				report.AddRange(members);
				answers.Add(report.ToArray());
			}
		}

		private void Firmware(byte[] f, List<byte[]> answers, List<byte[]> later)
		{
			switch (f[1])
			{
				case 0x01: // MD_GET -> MD_REPORT
					List<byte> report = new List<byte> { 0x7A, 0x02 };
					AddU16(report, Manufacturer); AddU16(report, FirmwareId); AddU16(report, Checksum);
					if (FwVersion >= 3)
					{
						report.Add(Upgradable ? (byte)0xFF : (byte)0x00);
						report.Add((byte)Targets.Length);
						AddU16(report, MaxFragment);
						foreach (ushort target in Targets) AddU16(report, target);
					}
					answers.Add(report.ToArray());
					break;
				case 0x03: // REQUEST_GET -> REQUEST_REPORT, then the node asks for report 1
					if (f.Length < 8) return;
					byte target3 = FwVersion >= 3 && f.Length > 8 ? f[8] : (byte)0;
					int fragment = FwVersion >= 3 && f.Length > 10 ? U16(f, 9) : 0;
					byte status = 0xFF;
					if (U16(f, 2) != Manufacturer || target3 > Targets.Length || U16(f, 4) != (target3 == 0 ? FirmwareId : Targets[target3 - 1]))
						status = 0x00;
					else if (FwVersion >= 3 && !Upgradable)
						status = 0x03;
					else if (fragment > MaxFragment)
						status = 0x02;
					answers.Add(new byte[] { 0x7A, 0x04, status });
					mFwImage = null;
					if (status == 0xFF)
					{
						mFwImage = new List<byte>();
						mFwChecksum = U16(f, 6);
						mFwTarget = target3;
						mFwNext = 1;
						later.Add(FragmentGet());
					}
					break;
				case 0x06: // REPORT (fragment)
					if (mFwImage == null || f.Length < 6) return;
					int number = ((f[2] & 0x7F) << 8) | f[3];
					if (!CrcOk(f) || number > mFwNext)
					{
						later.Add(FragmentGet());
						return;
					}
					if (number < mFwNext) return;
					for (int i = 4; i < f.Length - 2; i++) mFwImage.Add(f[i]);
					if ((f[2] & 0x80) == 0)
					{
						mFwNext++;
						later.Add(FragmentGet());
						return;
					}
					bool ok = Crc16.Compute(mFwImage.ToArray(), 0, mFwImage.Count) == mFwChecksum;
					if (ok && mFwTarget == 0) Checksum = mFwChecksum;
					mFwImage = null;
					byte result = ok ? (byte)0xFF : (byte)0x00;
					later.Add(FwVersion >= 3 ? new byte[] { 0x7A, 0x07, result, 0x00, 0x00 } : new byte[] { 0x7A, 0x07, result });
					break;
			}
		}

		private byte[] FragmentGet() { return new byte[] { 0x7A, 0x05, 0x01, (byte)((mFwNext >> 8) & 0x7F), (byte)mFwNext }; }

		private static ushort U16(byte[] f, int i) { return (ushort)((f[i] << 8) | f[i + 1]); }

		/// <summary>True when the frame ends with the CRC-16 of the bytes before it.</summary>
		private static bool CrcOk(byte[] f) { return Crc16.Compute(f, 0, f.Length - 2) == U16(f, f.Length - 2); }

		private static void AddU16(List<byte> list, ushort value) { list.Add((byte)(value >> 8)); list.Add((byte)value); }
	}

	/// <summary>CRC-16/CCITT (poly 0x1021, init 0x1D0F) as Z-Wave uses it.</summary>
	internal static class Crc16
	{
		public static ushort Compute(byte[] data, int offset, int length)
		{
			ushort crc = 0x1D0F;
			for (int i = offset; i < offset + length; i++)
			{
				crc ^= (ushort)(data[i] << 8);
				for (int b = 0; b < 8; b++)
					crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
			}
			return crc;
		}
	}
}
