/*
 * Hosts four clock controls in a grid, starts clocks 1 and 4, and lets a numeric box set clock 3's
 * time offset.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;

namespace MiscLib.Clocks.Controls
{
	public partial class ClocksControl : UserControl
	{

		//-------------------------------------------

		public ClocksControl()
		{
			InitializeComponent();
			Cla_DT1.Start();
			Cla_DT4.Start();
		}

		//-------------------------------------------

		public bool Buttons { get; set; }

		//-------------------------------------------

		private void Nud_Clock3_ValueChanged(object sender, EventArgs e)
		{
			// The decimal value is truncated to whole seconds; the box allows −1000 to 1000 in
			// steps of 5.
			Cla_DT3.DateTimeDiff = new TimeSpan(0, 0, (int)Nud_CL3_Diff.Value);
		}

		//-------------------------------------------

	}
}
