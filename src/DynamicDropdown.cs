//-----------------------------------------------------------------------------
// Description: Defines a DynamicDropdown class that is used by the
// DynamicDropdownEditor class.
//-----------------------------------------------------------------------------
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace DataTypes
{
	/// <summary>
	/// Returns the strings that the drop-down list shows.
	/// </summary>
	public delegate object[] getDropDownListObjects();

	/// <summary>
	/// These attributes give the grid DynamicDropdownEditor for the drop-down list and
	/// DynamicDropdownConverter for typed text.
	/// </summary>
	[Editor(typeof(DynamicDropdownEditor), typeof(UITypeEditor)), TypeConverterAttribute(typeof(DynamicDropdownConverter))]
	public class DynamicDropdown : IDisposable
	{
		// Fields
		private string m_currentValue;
		/// <summary>
		/// The editor calls this delegate each time the list opens to get its items. It can be null
		/// when the object was made from text without a current value to take it from.
		/// </summary>
		private getDropDownListObjects m_ptrFunction;
		// End 	Fields 
		
		public DynamicDropdown(string path, getDropDownListObjects ptrFunction)
		{
			m_currentValue = path;
			m_ptrFunction = ptrFunction;
		}

		[System.ComponentModel.Browsable(true)]
		public string CurrentValue
		{
			get
			{ 
				return m_currentValue; 
			}
			set
			{ 
				m_currentValue = value; 
			}
		}

		/// <summary>
		/// Disposing only drops the current string; the list delegate is kept.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
            if ( disposing )
            {
               if ( m_currentValue != null )
               {
                  m_currentValue = null;
               }         
            }
		}

		// Methods
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The grid shows this string as the property's text. It is null after Dispose.
		/// </summary>
		public override string ToString()
		{
			return m_currentValue;
		}
		
		public getDropDownListObjects getFunctionPointer()
		{
			return m_ptrFunction;
		}
	}
}
