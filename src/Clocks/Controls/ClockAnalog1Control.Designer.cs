using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MiscLib.Clocks.Controls
{
    partial class ClockAnalog1Control
	{

                /// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

                /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			} base.Dispose(disposing);
		}

                #region Component Designer generated code

                /// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Tmr_Refresh = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// Tmr_Refresh
			// 
			this.Tmr_Refresh.Interval = 1000;
			this.Tmr_Refresh.Tick += new System.EventHandler(this.Tmr_Refresh_Tick);
			// 
			// ClockAnalog1Control
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ClockAnalog1Control";
			this.Size = new System.Drawing.Size(445, 316);
			this.Load += new System.EventHandler(this.ClockAnalogControl_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ClockAnalogControl_Paint);
			this.Resize += new System.EventHandler(this.ClockAnalogControl_Resize);
			this.ResumeLayout(false);

		}

                #endregion

	}
}
