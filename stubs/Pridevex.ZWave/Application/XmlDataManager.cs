// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.Application): XmlDataManager, the Z-Wave command-class definitions
// (generic device types, command classes, commands, parameters) read from the program's ZWave_cmd_classes.xml.
using System;
using System.Collections.Generic;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.XmlSerialization;

namespace Pridevex.ZWave
{
	public class XmlDataManager
	{
		private List<GenericDevice> mGenericDevices = new List<GenericDevice>();
		private List<CommandClass> mCommandClasses = new List<CommandClass>();

		/// <summary>Reads the definitions file, replacing the definitions read before.</summary>
		public void Load(string fileName)
		{
			List<GenericDevice> genericDevices = new List<GenericDevice>();
			List<CommandClass> commandClasses = new List<CommandClass>();
			DefinitionsReader.Read(fileName, genericDevices, commandClasses);
			mGenericDevices = genericDevices;
			mCommandClasses = commandClasses;
		}

		public GenericDevice FindGenericDevice(byte key)
		{
			return mGenericDevices.Find(delegate(GenericDevice gd) { return gd.KeyId == key; });
		}

		public GenericDevice FindGenericDevice(string name)
		{
			return mGenericDevices.Find(delegate(GenericDevice gd) { return gd.Name == name; });
		}

		/// <summary>Key of the named generic device type; 0 if unknown.</summary>
		public byte GetGenericDeviceKey(string name)
		{
			GenericDevice gd = FindGenericDevice(name);
			return gd != null ? gd.KeyId : (byte)0;
		}

		/// <summary>Key of the named command class (its highest version); 0 if unknown.</summary>
		public byte GetCommandClassKey(string name)
		{
			CommandClass found = null;
			foreach (CommandClass cc in mCommandClasses)
			{
				if (cc.Name == name && (found == null || cc.Version > found.Version))
				{
					found = cc;
				}
			}
			return found != null ? found.KeyId : (byte)0;
		}

		public CommandClass FindCommandClass(string name, byte version)
		{
			return mCommandClasses.Find(delegate(CommandClass cc) { return cc.Name == name && cc.Version == version; });
		}

		/// <summary>Every version of the command class with the key, lowest version first; empty if unknown.</summary>
		public List<CommandClass> FindCommandClasses(byte keyId)
		{
			List<CommandClass> ret = mCommandClasses.FindAll(delegate(CommandClass cc) { return cc.KeyId == keyId; });
			ret.Sort(delegate(CommandClass x, CommandClass y) { return x.Version.CompareTo(y.Version); });
			return ret;
		}

		public Command FindCommand(string cmdClassName, byte version, string commandName)
		{
			CommandClass cc = FindCommandClass(cmdClassName, version);
			return cc != null ? cc.Command.Find(delegate(Command cmd) { return cmd.Name == commandName; }) : null;
		}

		/// <summary>
		/// The parameters' bytes one after the other: a fixed-size parameter gives exactly its Size bytes
		/// (zeros added in front, or the first bytes dropped), a variable one all its bytes. Null for no bytes.
		/// </summary>
		public byte[] FillParameters(List<ParamValue> values)
		{
			if (values == null)
			{
				return null;
			}
			List<byte> ret = new List<byte>();
			foreach (ParamValue value in values)
			{
				List<byte> bytes = value.ByteValueList ?? new List<byte>();
				int size = value.ParamDefinition != null && value.ParamDefinition.Size > 0 ? value.ParamDefinition.Size : bytes.Count;
				for (int i = bytes.Count - size; i < bytes.Count; i++)
				{
					ret.Add(i < 0 ? (byte)0 : bytes[i]);
				}
			}
			return ret.Count > 0 ? ret.ToArray() : null;
		}

		/// <summary>
		/// Parses payload [command class, command, parameters...] into one CommandClassValue (the highest version of the class
		/// that knows the command), its parameters split and named per their definitions; values is null for an unknown command.
		/// </summary>
		public void ParseApplicationObject(byte[] payload, ref CommandClassValue[] values)
		{
			values = null;
			Command cmd = payload != null && payload.Length >= 2 ? FindCommand(payload[0], payload[1]) : null;
			if (cmd != null)
			{
				CommandClassValue ccValue = new CommandClassValue();
				ccValue.CommandValue = new CommandValue();
				ccValue.CommandValue.ParamValues = ParseParams(cmd.Param, payload);
				values = new CommandClassValue[] { ccValue };
			}
		}

		/// <summary>The command as the highest version of the class that knows it defines it; null if none does.</summary>
		internal Command FindCommand(byte classKey, byte commandKey)
		{
			List<CommandClass> classes = FindCommandClasses(classKey);
			for (int i = classes.Count - 1; i >= 0; i--)
			{
				Command cmd = classes[i].Command.Find(delegate(Command c) { return c.KeyId == commandKey; });
				if (cmd != null)
				{
					return cmd;
				}
			}
			return null;
		}

		private List<ParamValue> ParseParams(List<Param> parameters, byte[] payload)
		{
			List<ParamValue> ret = new List<ParamValue>();
			GenericDevice genericDevice = null;
			int pos = 2;
			for (int i = 0; i < parameters.Count; i++)
			{
				Param param = parameters[i];
				int size = param.Size;
				if (size == 0)
				{
					int tail = 0;
					for (int j = i + 1; j < parameters.Count; j++)
					{
						tail += parameters[j].Size;
					}
					size = Math.Max(0, payload.Length - pos - tail);
				}
				size = Math.Min(size, payload.Length - pos);

				ParamValue value = new ParamValue(param);
				for (int j = 0; j < size; j++)
				{
					value.ByteValueList.Add(payload[pos + j]);
				}
				pos += size;
				if (size > 0)
				{
					if (param.Type == ParamTypes.GENERIC_DEVICE)
					{
						genericDevice = FindGenericDevice(value.ByteValueList[0]);
					}
					AddTexts(value, genericDevice);
				}
				ret.Add(value);
			}
			return ret;
		}

		private void AddTexts(ParamValue value, GenericDevice genericDevice)
		{
			Param param = value.ParamDefinition;
			byte first = value.ByteValueList[0];
			switch (param.Type)
			{
				case ParamTypes.BYTE:
				case ParamTypes.WORD:
					uint number = 0;
					foreach (byte b in value.ByteValueList)
					{
						number = (number << 8) | b;
					}
					Define define = param.Defines.Find(delegate(Define d) { return d.KeyId == number; });
					value.TextValueList.Add(define != null ? define.Name : number.ToString());
					break;
				case ParamTypes.BITMASK:
					foreach (Define flag in param.Defines)
					{
						if (flag.KeyId != 0 && (first & flag.KeyId) == flag.KeyId)
						{
							value.TextValueList.Add(flag.Name);
						}
					}
					break;
				case ParamTypes.GENERIC_DEVICE:
					value.TextValueList.Add(genericDevice != null ? DeviceText(genericDevice.Name, genericDevice.Text) : Hex(first));
					break;
				case ParamTypes.SPECIFIC_DEVICE:
					SpecificDevice sd = genericDevice != null ? genericDevice.SpecificDevice.Find(delegate(SpecificDevice s) { return s.KeyId == first; }) : null;
					value.TextValueList.Add(sd != null ? DeviceText(sd.Name, sd.Text) : Hex(first));
					break;
				case ParamTypes.CMD_CLASS_LIST:
					foreach (byte key in value.ByteValueList)
					{
						List<CommandClass> classes = FindCommandClasses(key);
						value.TextValueList.Add(classes.Count > 0 ? classes[classes.Count - 1].Name : Hex(key));
					}
					break;
			}
		}

		private static string DeviceText(string name, string text)
		{
			return string.IsNullOrEmpty(text) ? name : text;
		}

		private static string Hex(byte value)
		{
			return "0x" + value.ToString("X2");
		}
	}
}
