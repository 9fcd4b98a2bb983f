/*
 * Draws a plain analog clock on every paint, reading DateTime.Now each time, while a one-second
 * timer only triggers Refresh.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MiscLib.Clocks.Controls
{
	public partial class ClockAnalog2Control : Control
	{

		//-------------------------------------------

		private System.Windows.Forms.Timer Tmr_Refresh;

		//-------------------------------------------

		private void OnTimerTick(object sender, EventArgs e) => Refresh();

		//-------------------------------------------

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawClock(e.Graphics);
		}

		//-------------------------------------------

		private void DrawClock(Graphics G)
		{
			int width = this.Width;
			int height = this.Height;
			int centerX = width / 2;
			int centerY = height / 2;
			// A 10-pixel margin keeps the circle inside the smaller dimension: 170×184 gives
			// centre (85, 92) and radius 75.
			int radius = Math.Min(centerX, centerY) - 10;

			// Clear-Clock

			G.Clear(BackColor);

			// Draw-Circle

			G.DrawEllipse(Pens.Black, centerX - radius, centerY - radius, radius * 2, radius * 2);

			// Read-Time

			DateTime time = DateTime.Now;

			// Draw-Hands
			DrawHand(G, ((time.Hour % 12) * 30) + (time.Minute / 2), radius * 0.5f, centerX, centerY, Pens.Black); // Hour-Hand
			DrawHand(G, time.Minute * 6, radius * 0.7f, centerX, centerY, Pens.Blue); // Minute-Hand
			DrawHand(G, time.Second * 6, radius * 0.9f, centerX, centerY, Pens.Red); // Second-Hand
		}

		private void DrawHand(Graphics g, float angle, float length, int centerX, int centerY, Pen pen)
		{
			// Angles arrive as degrees clockwise from 12 o'clock; subtracting 90 moves cos/sin,
			// which start at 3 o'clock, to the top. The hour angle uses integer Minute / 2, so
			// 3:30 gives 105 degrees.
			angle -= 90;
			float rad = angle * (float)Math.PI / 180.0f;
			int endX = centerX + (int)(length * Math.Cos(rad));
			int endY = centerY + (int)(length * Math.Sin(rad));

			g.DrawLine(pen, centerX, centerY, endX, endY);
		}

		//-------------------------------------------

		public ClockAnalog2Control()
		{
			InitializeComponent();

			// Created with components so the designer's Dispose also disposes the timer.
			Tmr_Refresh = new Timer(components) { Interval = 1000 };
			Tmr_Refresh.Tick += OnTimerTick;
			Tmr_Refresh.Start();
		}
	}
}
