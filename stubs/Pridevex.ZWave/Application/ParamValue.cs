// Stand-in for the maker's Z-Wave library (Pridevex.ZWave.Application): parameter values of a command, made or parsed by XmlDataManager.
using System.Collections.Generic;

namespace Pridevex.ZWave.Application
{
	public class ParamValue
	{
		public Param ParamDefinition { get; set; }
		public List<byte> ByteValueList { get; set; }
		public List<string> TextValueList { get; set; }

		public ParamValue(Param paramDefinition)
		{
			ParamDefinition = paramDefinition;
			ByteValueList = new List<byte>();
			TextValueList = new List<string>();
		}

		/// <summary>A value of the parameter's fixed size filled with zeros (empty for a variable size).</summary>
		public static ParamValue CreateParamValue(Param param)
		{
			ParamValue ret = new ParamValue(param);
			ret.ByteValueList.AddRange(new byte[param.Size]);
			return ret;
		}
	}

	public class CommandValue
	{
		public List<ParamValue> ParamValues { get; set; }

		public CommandValue()
		{
			ParamValues = new List<ParamValue>();
		}
	}

	public class CommandClassValue
	{
		public CommandValue CommandValue { get; set; }
	}
}
