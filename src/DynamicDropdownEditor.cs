//-----------------------------------------------------------------------------
// Description: Defines a DynamicDropdownEditor class that creates dynamic
// drop-down list in the PropertyGrid control.
//-----------------------------------------------------------------------------
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace DataTypes
{
	// Run time 
	public class DynamicDropdownEditor : UITypeEditor
	{
		/// <summary>
		/// Kept as a field so the selection handler can close the drop-down it opened.
		/// </summary>
		private IWindowsFormsEditorService edSvc = null;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (null != context && null != provider && null != value)
			{
				if (typeof(DynamicDropdown) == value.GetType())
				{
					edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
					if (edSvc != null)
					{
						// The choices are fetched again on every open, so the list shows what the
						// function returns at that moment; each item must be a string or the cast
						// throws.
						object[] listObjects = ((DynamicDropdown)value).getFunctionPointer()();

						ListBox myDropDownListBoxControl = new ListBox();

						//Fill the drop-down list against its function pointer called from this function
						for (int ndx = 0; ndx < listObjects.Length; ndx++)
						{
							myDropDownListBoxControl.Items.Add((string)listObjects[ndx]);
						}
						//Feed listbox
						myDropDownListBoxControl.SelectionMode = SelectionMode.One; //Can only select one at a time

						//Handle the selected event to close the dropdown box upon making a selection 
						myDropDownListBoxControl.SelectedIndexChanged += new EventHandler(OnSelectedChange);

						//Put the control in the DropDown mode
						edSvc.DropDownControl(myDropDownListBoxControl);

						if (myDropDownListBoxControl.SelectedIndex < 0)
						{
							// Closing without a selection keeps the old object, with its list
							// function intact.
							return value;
						}
						// The new value keeps the list function of the one it replaces, so the list
						// still opens after the grid stores it.
						return new DynamicDropdown(myDropDownListBoxControl.SelectedItem.ToString(), ((DynamicDropdown)value).getFunctionPointer());
					}
				}
			}
			return base.EditValue(context, provider, value);
		}
    
		private void OnSelectedChange(object sender, EventArgs e)
		{
			edSvc.CloseDropDown();
		}
	}
}
