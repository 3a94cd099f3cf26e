//-----------------------------------------------------------------------------
// Description: Defines a custom property, which is very similar to
// a System.ComponentModel.PropertyDescriptor.
//-----------------------------------------------------------------------------
using System;

namespace DataTypes
{
	/// <summary>
	/// Holds one grid entry: its name, its value and its display settings. After construction, only
	/// Value can change, and it passes through the validation event first.
	/// </summary>
	public class CustomProperty
	{
		//Fields
		private string				m_name;
		private string				m_category;
		private string				m_description;
		private bool				m_readOnly;
		private bool				m_visible;
		private object				m_objectValue;
		private object				m_tag;
		private Type				m_typeConverter;
		/// <summary>
		/// One event-args object is reused for every Value assignment, so handlers receive the same
		/// instance each time.
		/// </summary>
		private CustomPropertyChangeEventArgs	m_eventArgs;
//-----------------------------------------------------------------------------
		public event EventHandler<CustomPropertyChangeEventArgs> OnValidateValue;
		/// <summary>
		/// Raised only when validation did not cancel, after the new value has been stored.
		/// </summary>
		public event EventHandler<CustomPropertyChangeEventArgs> OnValueChanged;
		//Constructors
		public CustomProperty( string name, object value, string category,
							   bool readOnly, bool visible )
		{
			m_name = name;
			m_readOnly = readOnly;
			m_visible = visible;
			m_objectValue = value;
			m_category = category;
			m_tag = null;
			// This constructor uses the name as the description.
			m_description = name;
			m_typeConverter = null;
			m_eventArgs = new CustomPropertyChangeEventArgs();
		}

		public CustomProperty( string name, object value, string category,
							   bool readOnly, bool visible, object tag )
		{
			m_name = name;
			m_readOnly = readOnly;
			m_visible = visible;
			m_objectValue = value;
			m_tag = tag;
			m_category = category;
			// The description becomes the runtime type name of value, so a null value throws
			// NullReferenceException here.
			m_description = value.GetType().ToString();
			m_typeConverter = null;
			m_eventArgs = new CustomPropertyChangeEventArgs();
		}

		public CustomProperty( string name, object value, string category,
							   bool readOnly, bool visible, object tag,
							   string description )
		{
			m_name = name;
			m_readOnly = readOnly;
			m_visible = visible;
			m_objectValue = value;
			m_tag = tag;
			m_category = category;
			m_description = description;
			m_typeConverter = null;
			m_eventArgs = new CustomPropertyChangeEventArgs();
		}

		public CustomProperty( string name, object value, string category,
							   bool readOnly, bool visible, object tag,
							   string description, Type typeConverter )
		{
			m_name = name;
			m_readOnly = readOnly;
			m_visible = visible;
			m_objectValue = value;
			m_tag = tag;
			m_category = category;
			m_description = description;
			m_typeConverter = typeConverter;
			m_eventArgs = new CustomPropertyChangeEventArgs();
		}

		//Constructor
		public CustomProperty()
		{
			m_name = null;
			m_category = null;
			// The parameterless constructor starts read-only and visible, with every other field
			// null.
			m_readOnly = true;
			m_visible = true;
			m_objectValue = null;
			m_tag = null;
			m_description = null;
			m_typeConverter = null;
			m_eventArgs = new CustomPropertyChangeEventArgs();
		}

		public bool ReadOnly
		{
			get
			{ 
				return m_readOnly; 
			}
		}

		public string Name
		{
			get
			{
				return m_name;
			}
		}

		public string Description
		{
			get
			{ 
				return m_description; 
			}		  
		}

		public string Category
		{
			get
			{ 
				return m_category; 
			}
		}

		public bool Visible
		{
			get
			{ 
				return m_visible; 
			}
		}

		public object Tag
		{
			get
			{ 
				return m_tag; 
			} 
		}

		public Type TypeConverterValue
		{
			get
			{ 
				return m_typeConverter; 
			}
		}

		public object Value 
		{
			set
			{
				// Cancel must be reset because the args object is reused; otherwise one cancelled
				// assignment would block every later one.
				m_eventArgs.Cancel = false;
				m_eventArgs.NewValue = value;

				if (OnValidateValue != null)
				{
					OnValidateValue(this, m_eventArgs);
				}
			
				if ( !m_eventArgs.Cancel )
				{  
					// NewValue is read again after the validators run, so a handler can replace
					// the value. For example, a validator that changes 7 to 5 makes the property
					// store 5, and OnValueChanged also sees 5.
					m_objectValue = m_eventArgs.NewValue;
					if (OnValueChanged != null)
					{
						OnValueChanged(this, m_eventArgs); 
					}
				}
			} 
			get
			{ 
				return m_objectValue; 
			} 
		}

		/// <summary>
		/// The editor is looked up from the runtime type of the current value. A null value gives
		/// no editor.
		/// </summary>
		public object GetEditor( Type editorBaseType )
		{
			if (m_objectValue != null)
			{
				return System.ComponentModel.TypeDescriptor.GetEditor(m_objectValue.GetType(), editorBaseType, true);
			}
			return null;
		}
	}
}
