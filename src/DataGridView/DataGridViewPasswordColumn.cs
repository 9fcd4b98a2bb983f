/*
 * Text box column whose new cells are copied from a masking DataGridViewPasswordCell template.
 */
namespace MiscLib.DataGridView
{
	public class DataGridViewPasswordColumn : System.Windows.Forms.DataGridViewTextBoxColumn
	{
		public DataGridViewPasswordColumn()
			: base()
		{
			CellTemplate = new DataGridViewPasswordCell();
		}
	}
}
