//-----------------------------------------------------------------------------
// Description: Defines a CustomPropertyDescriptor class used by the
// CustomPropertiesCollection class.
//-----------------------------------------------------------------------------
using System;
using System.ComponentModel;

namespace DataTypes
{
	/// <summary>
	/// Adapts a CustomProperty to the grid. The component argument is ignored throughout because
	/// each descriptor is bound to a single property.
	/// </summary>
	public class CustomPropertyDescriptor : System.ComponentModel.PropertyDescriptor
	{
		//Fields
		private CustomProperty m_property;
	//-----------------------------------------------------------------------------
		//Constructor
		public CustomPropertyDescriptor(CustomProperty myProperty, Attribute[] attributes)
			: base(myProperty.Name, attributes)
		{
			m_property = myProperty;
		}

		public CustomProperty Property
		{
			get
			{ 
				return m_property; 
			}
		}

		public override bool CanResetValue(object component)
		{ 
			return false; 
		}

		public override Type ComponentType
		{
			get
			{ 
				// Every descriptor belongs to a CustomPropertiesCollection, whatever its value.
				return typeof(CustomPropertiesCollection);
			}
		}

		public override object GetValue(object component)
		{ 
			return m_property.Value;
		}

		public override string Description
		{
			get
			{ 
				return m_property.Description; 
			}
		}

		public override string Category
		{
			get
			{ 
				return m_property.Category; 
			}
		}

		public override string DisplayName
		{
			get
			{ 
				return m_property.Name; 
			}
		}

		public override bool IsReadOnly
		{
			get
			{ 
				return m_property.ReadOnly; 
			}	   
		}
    
		public override void ResetValue(object component)
		{
		}
    
		public override bool ShouldSerializeValue(object component)
		{ 
			return false; 
		}

		public override void SetValue(object component, object value)
		{
			// Goes through CustomProperty.Value so validation and change events still run for grid
			// edits.
			m_property.Value = value;
		}

		public override Type PropertyType
		{ 
			get {return m_property.Value == null ? typeof(object) : m_property.Value.GetType(); } 
		}

		public override object GetEditor( Type editorBaseType )
		{
            // Looks up the editor from the value instance, so attributes such as [Editor] on
            // Float1 or DynamicDropdown pick the drop-down UI; a null value has no editor.
            return m_property.Value == null ? null : TypeDescriptor.GetEditor(m_property.Value, editorBaseType, true);
		}
	}
}
