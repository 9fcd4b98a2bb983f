namespace MiscLib.Clocks.Controls
{
	partial class ClocksControl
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
			this.MainStrip = new System.Windows.Forms.ToolStrip();
			this.MainStatus = new System.Windows.Forms.StatusStrip();
			this.Tlp_Main = new System.Windows.Forms.TableLayoutPanel();
			this.Grb_Clock3 = new System.Windows.Forms.GroupBox();
			this.Lbl_Diff = new System.Windows.Forms.Label();
			this.Nud_CL3_Diff = new System.Windows.Forms.NumericUpDown();
			this.Cla_DT3 = new MiscLib.Clocks.Controls.ClockAnalog3Control(this.components);
			this.Grb_Clock2 = new System.Windows.Forms.GroupBox();
			this.Cla_DT2 = new MiscLib.Clocks.Controls.ClockAnalog2Control();
			this.Grb_Clock1 = new System.Windows.Forms.GroupBox();
			this.Cla_DT1 = new MiscLib.Clocks.Controls.ClockAnalog1Control();
			this.Grb_Clock4 = new System.Windows.Forms.GroupBox();
			this.Cla_DT4 = new MiscLib.Clocks.Controls.ClockAnalog4Control();
			this.Tlp_Main.SuspendLayout();
			this.Grb_Clock3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Nud_CL3_Diff)).BeginInit();
			this.Grb_Clock2.SuspendLayout();
			this.Grb_Clock1.SuspendLayout();
			this.Grb_Clock4.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainStrip
			// 
			this.MainStrip.Location = new System.Drawing.Point(0, 0);
			this.MainStrip.Name = "MainStrip";
			this.MainStrip.Size = new System.Drawing.Size(728, 25);
			this.MainStrip.TabIndex = 0;
			this.MainStrip.Text = "toolStrip1";
			// 
			// MainStatus
			// 
			this.MainStatus.Location = new System.Drawing.Point(0, 444);
			this.MainStatus.Name = "MainStatus";
			this.MainStatus.Size = new System.Drawing.Size(728, 22);
			this.MainStatus.TabIndex = 1;
			this.MainStatus.Text = "statusStrip1";
			// 
			// Tlp_Main
			// 
			this.Tlp_Main.ColumnCount = 4;
			this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
			this.Tlp_Main.Controls.Add(this.Grb_Clock3, 2, 0);
			this.Tlp_Main.Controls.Add(this.Grb_Clock2, 1, 0);
			this.Tlp_Main.Controls.Add(this.Grb_Clock1, 0, 0);
			this.Tlp_Main.Controls.Add(this.Grb_Clock4, 3, 0);
			this.Tlp_Main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Tlp_Main.Location = new System.Drawing.Point(0, 25);
			this.Tlp_Main.Name = "Tlp_Main";
			this.Tlp_Main.RowCount = 2;
			this.Tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.Tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.Tlp_Main.Size = new System.Drawing.Size(728, 419);
			this.Tlp_Main.TabIndex = 2;
			// 
			// Grb_Clock3
			// 
			this.Grb_Clock3.Controls.Add(this.Lbl_Diff);
			this.Grb_Clock3.Controls.Add(this.Nud_CL3_Diff);
			this.Grb_Clock3.Controls.Add(this.Cla_DT3);
			this.Grb_Clock3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Grb_Clock3.Location = new System.Drawing.Point(367, 3);
			this.Grb_Clock3.Name = "Grb_Clock3";
			this.Grb_Clock3.Size = new System.Drawing.Size(176, 203);
			this.Grb_Clock3.TabIndex = 12;
			this.Grb_Clock3.TabStop = false;
			this.Grb_Clock3.Text = "Clock3";
			// 
			// Lbl_Diff
			// 
			this.Lbl_Diff.AutoSize = true;
			this.Lbl_Diff.Location = new System.Drawing.Point(59, 168);
			this.Lbl_Diff.Name = "Lbl_Diff";
			this.Lbl_Diff.Size = new System.Drawing.Size(23, 13);
			this.Lbl_Diff.TabIndex = 14;
			this.Lbl_Diff.Text = "Diff";
			// 
			// Nud_CL3_Diff
			// 
			this.Nud_CL3_Diff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Nud_CL3_Diff.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.Nud_CL3_Diff.Location = new System.Drawing.Point(88, 166);
			this.Nud_CL3_Diff.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.Nud_CL3_Diff.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.Nud_CL3_Diff.Name = "Nud_CL3_Diff";
			this.Nud_CL3_Diff.Size = new System.Drawing.Size(82, 20);
			this.Nud_CL3_Diff.TabIndex = 13;
			this.Nud_CL3_Diff.ValueChanged += new System.EventHandler(this.Nud_Clock3_ValueChanged);
			// 
			// Cla_DT3
			// 
			this.Cla_DT3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.Cla_DT3.DateTimeDiff = System.TimeSpan.Parse("00:00:00");
			this.Cla_DT3.Location = new System.Drawing.Point(6, 19);
			this.Cla_DT3.Minute1TicksEnabled = false;
			this.Cla_DT3.Name = "Cla_DT3";
			this.Cla_DT3.Size = new System.Drawing.Size(164, 141);
			this.Cla_DT3.TabIndex = 5;
			this.Cla_DT3.Text = "clockAnalog3Control1";
			// 
			// Grb_Clock2
			// 
			this.Grb_Clock2.Controls.Add(this.Cla_DT2);
			this.Grb_Clock2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Grb_Clock2.Location = new System.Drawing.Point(185, 3);
			this.Grb_Clock2.Name = "Grb_Clock2";
			this.Grb_Clock2.Size = new System.Drawing.Size(176, 203);
			this.Grb_Clock2.TabIndex = 11;
			this.Grb_Clock2.TabStop = false;
			this.Grb_Clock2.Text = "Clock 2";
			// 
			// Cla_DT2
			// 
			this.Cla_DT2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Cla_DT2.Location = new System.Drawing.Point(3, 16);
			this.Cla_DT2.Name = "Cla_DT2";
			this.Cla_DT2.Size = new System.Drawing.Size(170, 184);
			this.Cla_DT2.TabIndex = 4;
			this.Cla_DT2.Text = "clockAnalog2Control1";
			// 
			// Grb_Clock1
			// 
			this.Grb_Clock1.Controls.Add(this.Cla_DT1);
			this.Grb_Clock1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Grb_Clock1.Location = new System.Drawing.Point(3, 3);
			this.Grb_Clock1.Name = "Grb_Clock1";
			this.Grb_Clock1.Size = new System.Drawing.Size(176, 203);
			this.Grb_Clock1.TabIndex = 10;
			this.Grb_Clock1.TabStop = false;
			this.Grb_Clock1.Text = "Clock 1";
			// 
			// Cla_DT1
			// 
			this.Cla_DT1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Cla_DT1.Draw1MinuteTicks = true;
			this.Cla_DT1.Draw5MinuteTicks = true;
			this.Cla_DT1.HourHandColor = System.Drawing.Color.Black;
			this.Cla_DT1.Location = new System.Drawing.Point(3, 16);
			this.Cla_DT1.MinuteHandColor = System.Drawing.Color.Black;
			this.Cla_DT1.Name = "Cla_DT1";
			this.Cla_DT1.SecondHandColor = System.Drawing.Color.Black;
			this.Cla_DT1.Size = new System.Drawing.Size(184, 184);
			this.Cla_DT1.TabIndex = 3;
			this.Cla_DT1.TicksColor = System.Drawing.Color.Black;
			// 
			// Grb_Clock4
			// 
			this.Grb_Clock4.Controls.Add(this.Cla_DT4);
			this.Grb_Clock4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Grb_Clock4.Location = new System.Drawing.Point(549, 3);
			this.Grb_Clock4.Name = "Grb_Clock4";
			this.Grb_Clock4.Size = new System.Drawing.Size(176, 203);
			this.Grb_Clock4.TabIndex = 13;
			this.Grb_Clock4.TabStop = false;
			this.Grb_Clock4.Text = "Clock 4";
			// 
			// Cla_DT4
			// 
			this.Cla_DT4.BackColor = System.Drawing.SystemColors.Control;
			this.Cla_DT4.CalendarType = MiscLib.Clocks.Controls.ClockAnalog4Control.CalendarTypes.Gregorian;
			this.Cla_DT4.Caption = "SCT";
			this.Cla_DT4.ClockStyle = MiscLib.Clocks.Controls.ClockAnalog4Control.ClockStyles.Classic;
			this.Cla_DT4.DateStyle = MiscLib.Clocks.Controls.ClockAnalog4Control.DateStyles.Full;
			this.Cla_DT4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Cla_DT4.Enabled = false;
			this.Cla_DT4.ForeColor = System.Drawing.Color.IndianRed;
			this.Cla_DT4.HandColor = System.Drawing.Color.Black;
			this.Cla_DT4.HandStyle = MiscLib.Clocks.Controls.ClockAnalog4Control.HandStyles.Uniform;
			this.Cla_DT4.InnerColor = System.Drawing.Color.SkyBlue;
			this.Cla_DT4.Location = new System.Drawing.Point(3, 16);
			this.Cla_DT4.MinimumSize = new System.Drawing.Size(50, 50);
			this.Cla_DT4.Name = "Cla_DT4";
			this.Cla_DT4.NumberStyle = MiscLib.Clocks.Controls.ClockAnalog4Control.NumberStyles.All;
			this.Cla_DT4.OuterColor = System.Drawing.Color.SteelBlue;
			this.Cla_DT4.SecondHandColor = System.Drawing.Color.Red;
			this.Cla_DT4.Size = new System.Drawing.Size(170, 184);
			this.Cla_DT4.TabIndex = 6;
			this.Cla_DT4.TextColor = System.Drawing.Color.Black;
			this.Cla_DT4.TickColor = System.Drawing.Color.Black;
			this.Cla_DT4.TickStyle = MiscLib.Clocks.Controls.ClockAnalog4Control.TickStyles.All;
			// 
			// ClocksControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Tlp_Main);
			this.Controls.Add(this.MainStatus);
			this.Controls.Add(this.MainStrip);
			this.Name = "ClocksControl";
			this.Size = new System.Drawing.Size(728, 466);
			this.Tlp_Main.ResumeLayout(false);
			this.Grb_Clock3.ResumeLayout(false);
			this.Grb_Clock3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.Nud_CL3_Diff)).EndInit();
			this.Grb_Clock2.ResumeLayout(false);
			this.Grb_Clock1.ResumeLayout(false);
			this.Grb_Clock4.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

                #endregion

		private System.Windows.Forms.ToolStrip MainStrip;
		private System.Windows.Forms.StatusStrip MainStatus;
		private System.Windows.Forms.TableLayoutPanel Tlp_Main;
		private ClockAnalog1Control Cla_DT1;
		private ClockAnalog3Control Cla_DT3;
		private ClockAnalog4Control Cla_DT4;
		private ClockAnalog2Control Cla_DT2;
		private System.Windows.Forms.GroupBox Grb_Clock3;
		private System.Windows.Forms.NumericUpDown Nud_CL3_Diff;
		private System.Windows.Forms.Label Lbl_Diff;
		private System.Windows.Forms.GroupBox Grb_Clock2;
		private System.Windows.Forms.GroupBox Grb_Clock1;
		private System.Windows.Forms.GroupBox Grb_Clock4;

	}
}
