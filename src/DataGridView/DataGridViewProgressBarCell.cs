/*
 * Draws an int cell value as a partly filled bar with its percentage as text, over the usual
 * image-cell background and border. GetFormattedValue hands the image column a shared 1×1 bitmap
 * so that it has an image to work with. Paint then leaves out the content foreground, so that
 * image is never drawn.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MiscLib.DataGridView
{
	/// <summary>
	/// Paints its integer value 0..100 as a filled bar with the percentage as text.
	/// </summary>
	public class DataGridViewProgressBarCell : DataGridViewImageCell
	{
		private static readonly Image EmptyImage = new Bitmap(1, 1);

		public DataGridViewProgressBarCell()
		{
			ValueType = typeof(int);
		}

		public override object DefaultNewRowValue => 0;

		/// <summary>
		/// The image column asks for an image; the bar is painted instead.
		/// </summary>
		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
			System.ComponentModel.TypeConverter valueTypeConverter,
			System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			return EmptyImage;
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue,
				errorText, cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
			// A null or non-int value, such as DBNull, is drawn as 0 %.
			int percent = value is int ? (int)value : 0;
			// The integer maths multiplies before it divides, so 50 % of a 104-pixel-wide cell
			// gives (104 - 4) * 50 / 100 = 50 pixels of bar, inside a 2-pixel margin on each side.
			Rectangle bar = new Rectangle(cellBounds.X + 2, cellBounds.Y + 2, (cellBounds.Width - 4) * percent / 100, cellBounds.Height - 4);
			using (Brush barBrush = new SolidBrush(Color.LightSkyBlue))
			using (Brush textBrush = new SolidBrush(cellStyle.ForeColor))
			{
				graphics.FillRectangle(barBrush, bar);
				graphics.DrawString(percent + "%", cellStyle.Font, textBrush, cellBounds.X + 4, cellBounds.Y + 2);
			}
		}
	}
}
