//-----------------------------------------------------------------------------
// Description: Defines a CustomPropertyCollection class that can be used
// by the PropertyGrid to display the properties in the name-value list.
//-----------------------------------------------------------------------------
using System;
using System.Collections;
using System.Reflection; 
using System.ComponentModel;

namespace DataTypes
{
	[DefaultMember("Item")]
    public class CustomPropertiesCollection : CollectionBase, ICustomTypeDescriptor
    {
		/// <summary>
		/// Clears this collection first, then adds a new CustomProperty for each entry of other
		/// using the five-argument constructor. Only name, value, category, read-only and visible
		/// are carried over, so the copies get the name as their description, no tag, no type
		/// converter and no event handlers. The new entries hold the same Value object reference as
		/// the source entries.
		/// </summary>
		public void CopyFrom(CustomPropertiesCollection other)
		{
			List.Clear();
			int i;
			for (i=0; i < other.List.Count; i++)
			{
				CustomProperty copyProperty = other.GetProperty(i);
				CustomProperty newProperty = new CustomProperty(copyProperty.Name, copyProperty.Value, copyProperty.Category, copyProperty.ReadOnly, copyProperty.Visible);
				this.List.Add(newProperty);
			}
		}

		/// <summary>
		/// Elements are disposed only when deleteProperties is true, and only if they implement
		/// IDisposable. The list is cleared in both cases.
		/// </summary>
		public void CleanUp(bool deleteProperties)
		{
			//First lets dispose all elements of the List collection if desired			
			if (deleteProperties)
			{
				for ( int i = 0; i < List.Count; i++)
				{
					//Dispose each element only if they are disposable to avoid error
					if ( (GetProperty(i)) is IDisposable)
					{
						((IDisposable)GetProperty(i)).Dispose();
					}
				}
			}
			//Then clear the list regardless happens
			List.Clear();
		}

        /// <summary>
        /// Any object is accepted here, but GetProperty, Remove and GetProperties later cast every
        /// entry to CustomProperty. Anything else makes those calls throw InvalidCastException.
        /// </summary>
        public void Add(object value)
		{
			List.Add(value);
		} 

        /// <summary>
        /// propIndex must be within 0 to Count-1, or the underlying list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public CustomProperty GetProperty(int propIndex)
        {
            return (CustomProperty)List[propIndex];     
        }

		/// <summary>
		/// This is a linear search with exact, case-sensitive string equality. Only the first entry
		/// with that name is removed, and an unknown name leaves the list unchanged.
		/// </summary>
		public void Remove(string name)
		{
			for (int index = 0; index < List.Count; index++)
			{
				CustomProperty element = (CustomProperty)List[index];
				if (element.Name == name)
				{
					List.Remove(element);
					break;
				}
			}
		}
    
		//The following code is required for the interface we are extending
		public virtual string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public virtual AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public virtual string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		} 

		public virtual TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		} 

		public virtual EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		} 

		public virtual PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public virtual object GetEditor( Type editorBaseType )
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		} 

		public virtual EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		} 

		public virtual EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public virtual PropertyDescriptorCollection GetProperties()
		{
			// Passing null means no extra attributes are attached to entries without a converter.
			// The cast picks the array overload.
			return GetProperties((Attribute[])null);
		}
    
		public virtual PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The array is sized to Count, so every hidden entry leaves a null slot that is
			// filtered out at the end. For example, with three entries where the middle one is
			// hidden, the array is [d0, null, d2] and the grid receives two descriptors.
			PropertyDescriptor[] properties = new PropertyDescriptor[this.Count];

			for (int i = 0; i < this.Count; i++)
			{
				CustomProperty entry = (CustomProperty)List[i];
				if (!entry.Visible)
				{
					continue;
				}

				// An entry with a converter type gets a TypeConverterAttribute naming that type by
				// its assembly-qualified name. The grid then uses that converter for this property
				// only.
				if (entry.TypeConverterValue != null)
				{
					if (attributes != null)
					{
						// The caller's attributes are copied into an array one longer, so the
						// caller's array is not changed. With two incoming attributes, the new
						// array has three, with the converter attribute last.
						int oldLength = attributes.Length;
						Attribute[] updatedAttr = new Attribute[oldLength + 1];
						for (int j = 0; j < attributes.Length; j++)
						{
							updatedAttr[j] = attributes[j];
						}

						updatedAttr[ attributes.Length] = new TypeConverterAttribute(entry.TypeConverterValue.AssemblyQualifiedName);

						properties[i] = new CustomPropertyDescriptor(entry, updatedAttr);
					}
					else
					{
						Attribute[] updatedAttr = new Attribute[1];
						updatedAttr[0] = new TypeConverterAttribute(entry.TypeConverterValue.AssemblyQualifiedName);

						properties[i] = new CustomPropertyDescriptor(entry, updatedAttr);
					}
				}
				else
				{
					// Items with no converter still appear; invisible ones were skipped above.
					properties[i] = new CustomPropertyDescriptor(entry, attributes);
				}
			}

			return new PropertyDescriptorCollection(Array.FindAll(properties, p => p != null));

		}

		/// <summary>
		/// The collection itself is the owner of every property, which matches the ComponentType
		/// that the descriptors report.
		/// </summary>
		public virtual object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

    }
}
