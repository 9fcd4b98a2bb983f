using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace MiscLib.DataGridView
{
	/// <summary>
	/// A check box cell that can be disabled: it then paints its box greyed and a click or the
	/// space key leaves its value as it was.
	/// </summary>
	public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
	{
		public bool Enabled { get; set; } = true;

		public override object Clone()
		{
			DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell)base.Clone();
			cell.Enabled = Enabled;
			return cell;
		}

		protected override void OnContentClick(DataGridViewCellEventArgs e)
		{
			if (Enabled) base.OnContentClick(e);
		}

		protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
		{
			if (Enabled) base.OnMouseUp(e);
		}

		protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
		{
			if (Enabled) base.OnKeyUp(e, rowIndex);
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
			DataGridViewPaintParts paintParts)
		{
			// Disabled: background and border as usual, then the box in its disabled look.
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
				cellStyle, advancedBorderStyle, Enabled ? paintParts : paintParts & ~DataGridViewPaintParts.ContentForeground);
			if (Enabled) return;
			CheckBoxState state = true.Equals(formattedValue) || CheckState.Checked.Equals(formattedValue)
				? CheckBoxState.CheckedDisabled : CheckBoxState.UncheckedDisabled;
			Size glyph = CheckBoxRenderer.GetGlyphSize(graphics, state);
			Point location = new Point(cellBounds.X + (cellBounds.Width - glyph.Width) / 2,
				cellBounds.Y + (cellBounds.Height - glyph.Height) / 2);
			CheckBoxRenderer.DrawCheckBox(graphics, location, state);
		}
	}
}
