/*
 * Shows string cell values masked with one PasswordChar per character, and applies the same mask
 * to the text box used for editing.
 */
using System.Windows.Forms;

namespace MiscLib.DataGridView
{
	public class DataGridViewPasswordCell : DataGridViewTextBoxCell
	{
		public DataGridViewPasswordCell()
		{
			
		}

		private char _passwordChar = '*';

		public char PasswordChar
		{
			get
			{
				return _passwordChar;
			}
			set
			{
				_passwordChar = value;
			}
		}

		public override void InitializeEditingControl(
			int rowIndex, object initialFormattedValue,
			DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Passes the stored value instead of the masked formatted value, so editing starts
			// from the real text rather than the mask.
			base.InitializeEditingControl(
				rowIndex, this.GetValue(rowIndex), dataGridViewCellStyle);
			DataGridViewTextBoxEditingControl control = 
				DataGridView.EditingControl as DataGridViewTextBoxEditingControl;
			control.PasswordChar = PasswordChar;
		}

		protected override object GetFormattedValue(
			object value, int rowIndex,
			ref DataGridViewCellStyle cellStyle,
			System.ComponentModel.TypeConverter valueTypeConverter,
			System.ComponentModel.TypeConverter formattedValueTypeConverter,
			DataGridViewDataErrorContexts context)
		{
			string sz = value as string;
			// Any non-string value, null included, is displayed as the literal text (null).
			if (sz == null)
				return "(null)";

			// A PasswordChar of '\0' turns masking off; otherwise "abc" with '*' is displayed as
			// "***".
			if (PasswordChar != 0)
				return new string(PasswordChar, sz.Length);
			else
				return sz;
		}
	}
}
