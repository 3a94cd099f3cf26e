//-----------------------------------------------------------------------------
// Description: Defines a Float1 class and Float1TypeConverter to be used by
// the Float1UITypeEditor.
//-----------------------------------------------------------------------------
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DataTypes.GenericControls;

namespace DataTypes
{
	//Set the UIEditor for the Float1 as the Float1 UITypeEditor class created below
	[Editor(typeof(Float1UITypeEditor), typeof(UITypeEditor)), TypeConverterAttribute(typeof(Float1TypeConverter))]
	public class Float1
	{
		/// <summary>
		/// No range is enforced here; the 0 to 1 limit exists only as the editor slider's range.
		/// </summary>
		protected float m_value;

		public Float1(float f)
		{
			m_value = f;
		}

		public Float1()
		{
			m_value = 0.0f;
		}

		[System.Xml.Serialization.XmlIgnore]
		public float Value
		{
			set
			{
				m_value = value;
			}
			get
			{
				return m_value;
			}
		}

		/// <summary>
		/// Reads and writes the same field as Value; only X remains for XML serialization, since
		/// Value is excluded.
		/// </summary>
		public float X
		{
			set
			{
				m_value = value;
			}
			get
			{
				return m_value;
			}
		}

		public override string ToString()
		{
			return Convert.ToString( m_value );
		}

		/// <summary>
		/// Exact float equality, on the same runtime type only. GetHashCode is not overridden to
		/// match.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj != null)
			{
				if (GetType() == obj.GetType())
				{
					if (((Float1)obj).m_value == m_value)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
	
	// Converter class for the UIEditor class above
	class Float1TypeConverter : TypeConverter 
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, 
			Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, 
			CultureInfo culture, object value)
		{
			if (value.GetType() == typeof(string))
			{
				// Parses with the current culture; bad text throws FormatException back to the
				// grid.
				return new Float1(Convert.ToSingle((string)value));
			}

			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, 
			CultureInfo culture, object value, 
			Type destinationType)
		{
			// This compares the Type object's own type, never typeof(string), so every call goes
			// to the base converter.
			if (destinationType.GetType() == typeof(string))
			{
				return ((Float1)value).ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
	
	// Class which actually defines the property grid editor dropdown control for Float1 type
	class Float1UITypeEditor : UITypeEditor
	{
		public Float1UITypeEditor() 
		{ 
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			//We want the drop down list 
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
		{
			if (context != null && provider != null && value != null)
			{
				Float1 curProperty = (Float1)value;

				Float1Editor myDropDownControl = new Float1Editor();
				myDropDownControl.Value = curProperty;

				IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (edSvc != null)
				{
					edSvc.DropDownControl(myDropDownControl);

					// Returns a new value only when the user touched the slider or text box.
					if (myDropDownControl.ValueChanged)
					{

						// A new object is returned, so the grid sees a changed value and writes it
						// back.
						return myDropDownControl.Value;
					}
				}

				return value;   // can be used to return the current value if a control is not available
			}
			return value;
		}

		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return false;
		}
	}
}
