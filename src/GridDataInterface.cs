/*
 * Declares grid contracts: supply a list with a table style, or parse an object from a
 * DataGridView and format it.
 */
using System.Collections;
using System.Windows.Forms;

namespace DataTypes
{
	public interface IGridData
	{
		System.Collections.IList GetTableSource();
		System.Windows.Forms.DataGridTableStyle GetTableStyle();
	}
    public interface IGridSourceData
    {
        object parseFromGridData(System.Windows.Forms.DataGridView dataGrid);
        void formatGridView(ref System.Windows.Forms.DataGridView dataGrid);
    }	
}
