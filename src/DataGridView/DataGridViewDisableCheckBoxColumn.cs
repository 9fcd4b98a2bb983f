/*
 * Checkbox column whose new cells are copied from a DataGridViewDisableCheckBoxCell template.
 */
namespace MiscLib.DataGridView
{
	public class DataGridViewDisableCheckBoxColumn :
		System.Windows.Forms.DataGridViewCheckBoxColumn
	{
		public DataGridViewDisableCheckBoxColumn()
			: base()
		{
			CellTemplate = new DataGridViewDisableCheckBoxCell();
		}
	}
}
