// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.XmlSerialization): reads the command-class definitions file (ZWave_cmd_classes.xml).
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Pridevex.ZWave.Application;

namespace Pridevex.ZWave.XmlSerialization
{
	/// <summary>
	/// Reads &lt;ZWave&gt; with &lt;GenericDevice key name text&gt; (holding &lt;SpecificDevice key name text/&gt;) and
	/// &lt;CommandClass key version name text&gt; / &lt;Command key name text&gt; / &lt;Param name type size group&gt; (holding &lt;Define key name/&gt;).
	/// Numbers are written 0x.. (hex) or decimal.
	/// </summary>
	public static class DefinitionsReader
	{
		public static void Read(string fileName, List<GenericDevice> genericDevices, List<CommandClass> commandClasses)
		{
			XElement root = XDocument.Load(fileName).Root;
			foreach (XElement gdElement in root.Elements("GenericDevice"))
			{
				GenericDevice gd = new GenericDevice();
				gd.KeyId = ToByte(gdElement, "key", 0);
				gd.Name = (string)gdElement.Attribute("name");
				gd.Text = (string)gdElement.Attribute("text");
				foreach (XElement sdElement in gdElement.Elements("SpecificDevice"))
				{
					SpecificDevice sd = new SpecificDevice();
					sd.KeyId = ToByte(sdElement, "key", 0);
					sd.Name = (string)sdElement.Attribute("name");
					sd.Text = (string)sdElement.Attribute("text");
					gd.SpecificDevice.Add(sd);
				}
				genericDevices.Add(gd);
			}
			foreach (XElement ccElement in root.Elements("CommandClass"))
			{
				CommandClass cc = new CommandClass();
				cc.KeyId = ToByte(ccElement, "key", 0);
				cc.Version = ToByte(ccElement, "version", 1);
				cc.Name = (string)ccElement.Attribute("name");
				cc.Text = (string)ccElement.Attribute("text");
				foreach (XElement cmdElement in ccElement.Elements("Command"))
				{
					Command cmd = new Command();
					cmd.KeyId = ToByte(cmdElement, "key", 0);
					cmd.Name = (string)cmdElement.Attribute("name");
					cmd.Text = (string)cmdElement.Attribute("text");
					foreach (XElement paramElement in cmdElement.Elements("Param"))
					{
						cmd.Param.Add(ReadParam(paramElement, (byte)cmd.Param.Count));
					}
					cc.Command.Add(cmd);
				}
				commandClasses.Add(cc);
			}
		}

		private static Param ReadParam(XElement element, byte key)
		{
			Param param = new Param();
			param.Key = key;
			param.Name = (string)element.Attribute("name");
			param.Text = (string)element.Attribute("text") ?? param.Name;
			param.GroupName = (string)element.Attribute("group");
			string type = (string)element.Attribute("type");
			param.Type = type == null ? ParamTypes.BYTE : (ParamTypes)Enum.Parse(typeof(ParamTypes), type);
			byte defaultSize = 0;
			switch (param.Type)
			{
				case ParamTypes.BYTE:
				case ParamTypes.BITMASK:
				case ParamTypes.GENERIC_DEVICE:
				case ParamTypes.SPECIFIC_DEVICE:
					defaultSize = 1;
					break;
				case ParamTypes.WORD:
					defaultSize = 2;
					break;
			}
			param.Size = ToByte(element, "size", defaultSize);
			foreach (XElement defineElement in element.Elements("Define"))
			{
				Define define = new Define();
				define.KeyId = ToByte(defineElement, "key", 0);
				define.Name = (string)defineElement.Attribute("name");
				param.Defines.Add(define);
			}
			return param;
		}

		private static byte ToByte(XElement element, string attributeName, byte defaultValue)
		{
			string value = (string)element.Attribute(attributeName);
			if (value == null)
			{
				return defaultValue;
			}
			return value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Convert.ToByte(value.Substring(2), 16) : Convert.ToByte(value);
		}
	}
}
