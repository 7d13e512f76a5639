/*
 * Shows a list of ParamValue in a PropertyGrid as dynamic string properties, one per parameter,
 * named by its definition text. Each value appears as hex bytes, and an edit is parsed back into
 * bytes. Descriptors are built anew on each GetProperties call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pridevex.Framework;
using Pridevex.ZWave.Application;

namespace Pridevex.PCController.Classes
{
	/// <summary>
	/// The parameters of a command as the PropertyGrid shows them: one row per parameter, its value as hex bytes.
	/// </summary>
	public class ParameterWrapperCollection : CustomTypeDescriptor
	{
		#region Variables

		private List<ParamValue> mParamValues = new List<ParamValue>();

		#endregion //Variables

		#region Methods

		public void Add(ParamValue paramValue)
		{
			mParamValues.Add(paramValue);
		}

		public List<ParamValue> ToParamValueList()
		{
			// A new list holding the same ParamValue objects, so edits made in the grid show
			// through it.
			return new List<ParamValue>(mParamValues);
		}

		public override PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The attribute filter is ignored; every parameter is listed.
			PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
			foreach (ParamValue paramValue in mParamValues)
			{
				properties.Add(new ParamValuePropertyDescriptor(paramValue));
			}
			return properties;
		}

		public override object GetPropertyOwner(PropertyDescriptor pd)
		{
			// This collection owns every property, since the values live in the ParamValue objects
			// it holds.
			return this;
		}

		#endregion //Methods

		#region ParamValuePropertyDescriptor

		private class ParamValuePropertyDescriptor : PropertyDescriptor
		{
			private ParamValue mParamValue;

			public ParamValuePropertyDescriptor(ParamValue paramValue)
				: base(paramValue.ParamDefinition.Text, null)
			{
				mParamValue = paramValue;
			}

			public override Type ComponentType
			{
				get { return typeof(ParameterWrapperCollection); }
			}

			public override bool IsReadOnly
			{
				get { return false; }
			}

			public override Type PropertyType
			{
				get { return typeof(string); }
			}

			public override object GetValue(object component)
			{
				return Tools.GetHex(mParamValue.ByteValueList.ToArray());
			}

			public override void SetValue(object component, object value)
			{
				// A null value becomes an empty byte list. The byte list is replaced whole, and
				// listeners are then told the value changed.
				mParamValue.ByteValueList = new List<byte>(Tools.FromHexString((string)value ?? ""));
				OnValueChanged(component, EventArgs.Empty);
			}

			public override bool CanResetValue(object component)
			{
				// Values cannot be reset to a default.
				return false;
			}

			public override void ResetValue(object component)
			{
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}

		#endregion //ParamValuePropertyDescriptor
	}
}
