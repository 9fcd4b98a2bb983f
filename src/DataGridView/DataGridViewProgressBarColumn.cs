/*
 * Image column whose new cells are copied from a DataGridViewProgressBarCell template.
 */
namespace MiscLib.DataGridView
{
	public class DataGridViewProgressBarColumn :
		System.Windows.Forms.DataGridViewImageColumn
	{
		public DataGridViewProgressBarColumn()
		{
			CellTemplate = new DataGridViewProgressBarCell();
		}
	}
}
