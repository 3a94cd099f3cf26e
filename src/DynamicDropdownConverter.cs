//-----------------------------------------------------------------------------
// Description: Defines a DynamicDropdownConverter class that is used to
// convert the properties obtained from the dynamic dropdown.
//-----------------------------------------------------------------------------
using System;
using System.ComponentModel;
using System.Globalization;

namespace DataTypes
{
	//Conversion routine : This class defines how OPM will convert DynamicDropDownList data type
	//to the right format to display and how if a user makes changes OPM will convert the displayed format to the updated DynamicDropDownList type
	public class DynamicDropdownConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// A null value throws here rather than falling through to the base converter.
			if (value.GetType() == typeof(string))
			{
				// An object made from typed text takes the list function of the value it replaces,
				// where the grid names that value through the context.
				DynamicDropdown current = context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.GetValue(context.Instance) as DynamicDropdown : null;
				return new DynamicDropdown((string)value, current != null ? current.getFunctionPointer() : null);
			}
			return base.ConvertFrom(context, culture, value);
		}
    
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(typeof(DynamicDropdown));
		}
    
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			// Returning false stops the grid from expanding the value into sub-properties, so
			// GetProperties above is not used by it.
			return false;
    }     	
	}
}
