/*
 * Draws an analog clock face from the time held in dateTime, which the one-second timer updates
 * before each repaint. Resize keeps the control square and derives radius, centre, hand lengths
 * and thicknesses from Height; Paint uses those values to draw the hour and minute hands as filled
 * kites, the second hand as a line, the 60 ticks and a centre dot. Load captures the time and runs
 * Resize once so the first paint already has geometry. Start and Stop only switch the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MiscLib.Clocks.Controls
{
	public partial class ClockAnalog1Control : UserControl
	{
		#region Declarations
		const float PI = (float)Math.PI; //3.1415927
		bool bDraw5MinuteTicks = true;
		bool bDraw1MinuteTicks = true;
		DateTime dateTime;
		float fRadius, fCenterX, fCenterY, fCenterCircleRadius, fHourLength, fMinLength, fSecLength,
				fHourThickness, fMinThickness, fSecThickness, fTicksThickness = 2f;
		System.Windows.Forms.Timer Tmr_Refresh;
		Color hrColor = Color.Black,
				minColor = Color.Black,
				secColor = Color.Black,
				circleColor = Color.Black,
				ticksColor = Color.Black;
		#endregion

		#region Public Properties
		public Color HourHandColor
		{
			get { return hrColor; }
			set { hrColor = value; }
		}

		public Color MinuteHandColor
		{
			get { return minColor; }
			set { minColor = value; }
		}

		public Color SecondHandColor
		{
			get { return secColor; }
			// The centre dot follows the second hand's colour, so setting this property changes
			// both.
			set { secColor = value; circleColor = value; }
		}

		public Color TicksColor
		{
			get { return ticksColor; }
			set { ticksColor = value; }
		}

		public bool Draw1MinuteTicks
		{
			get { return bDraw1MinuteTicks; }
			set { bDraw1MinuteTicks = value; }
		}

		public bool Draw5MinuteTicks
		{
			get { return bDraw5MinuteTicks; }
			set { bDraw5MinuteTicks = value; }
		}
		#endregion

		#region Private Methods
		/*
		 The following drawing methods are for Simple types of hands with basic shapes.
		 */
		//Method to Draw a Line from Center to the Controls Side
		private void DrawLine(float fThickness, float fLength, Color color, float fRadians, PaintEventArgs e)
		{ //Line from the Center
			// Angles run clockwise from 12 o'clock: x adds sin and y subtracts cos because screen
			// y grows downward. The line starts length/9 behind the centre, so a 54-pixel hand has
			// a 6-pixel tail.
			using var pen = new Pen(color, fThickness);
			e.Graphics.DrawLine(pen,
				(fCenterX - (float)(fLength / 9 * Math.Sin(fRadians))), //Backward line to balance string
				(fCenterY + (float)(fLength / 9 * Math.Cos(fRadians))),
				(fCenterX + (float)(fLength * Math.Sin(fRadians))),
				(fCenterY - (float)(fLength * Math.Cos(fRadians)))
				);
		}

		//Method to Draw a Polygon
		private void DrawPolygon(float fThickness, float fLength, Color color, float fRadians, PaintEventArgs e)
		{
			// cent1 and cent2 sit 2·thickness to either side of the centre, cent3 is the tip at
			// full length and cent4 a tail 4·thickness behind; listing them side, tail, side, tip
			// gives a kite.
			PointF cent1 = new PointF((float)(fCenterX + fThickness * 2 * Math.Sin(fRadians + (PI / 2))),
											(float)(fCenterY - fThickness * 2 * Math.Cos(fRadians + (PI / 2))));
			PointF cent2 = new PointF((float)(fCenterX + fThickness * 2 * Math.Sin(fRadians - (PI / 2))),
											(float)(fCenterY - fThickness * 2 * Math.Cos(fRadians - (PI / 2))));
			PointF cent3 = new PointF((float)(fCenterX + fLength * Math.Sin(fRadians)),
											(float)(fCenterY - fLength * Math.Cos(fRadians)));
			PointF cent4 = new PointF((float)(fCenterX - fThickness * 4 * Math.Sin(fRadians)),
											(float)(fCenterY + fThickness * 4 * Math.Cos(fRadians)));
			PointF[] pts = new[] { cent1, cent4, cent2, cent3 };
			using var brush = new SolidBrush(color);
			e.Graphics.FillPolygon(brush, pts);
		}
		#endregion

		#region Event Handler
		public ClockAnalog1Control()
		{
			InitializeComponent();
			// Started once here, so a later Stop holds through resizes.
			Tmr_Refresh.Start();
		}

		private void ClockAnalogControl_Load(object sender, EventArgs e)
		{
			// Without this first capture the face would show the default DateTime, midnight, until
			// the first tick.
			dateTime = DateTime.Now;
			ClockAnalogControl_Resize(sender, e);
		}

		private void ClockAnalogControl_Paint(object sender, PaintEventArgs e)
		{
			// Hours take 30 degrees each plus a share for elapsed minutes: 3:30 gives (3 + 0.5) ·
			// 30 = 105 degrees. Minute and second hands move 6 degrees per whole unit, so they
			// jump rather than sweep.
			float fHourHand = ((dateTime.Hour % 12) + ((float)dateTime.Minute / 60)) * 30 * PI / 180;
			float fMinuteHand = dateTime.Minute * 6 * PI / 180;
			float fSecondHand = dateTime.Second * 6 * PI / 180;
			//Hour Hand
			DrawPolygon(fHourThickness, fHourLength, hrColor, fHourHand, e);
			//Minute Hand
			DrawPolygon(fMinThickness, fMinLength, minColor, fMinuteHand, e);
			//Second Hand
			DrawLine(fSecThickness, fSecLength, secColor, fSecondHand, e);
			//Ticks
			using var ticksPen = new Pen(ticksColor, fTicksThickness);
			// Ticks every 6 degrees run inward from radius/1.5, to radius/1.65 for five-minute
			// marks and to radius/1.55 for the shorter rest. With 5-minute ticks off, multiples of
			// five fall into the short branch when 1-minute ticks are on.
			for (int i = 0; i < 60; i++)
			{
				if (bDraw5MinuteTicks && i % 5 == 0)
				{
					e.Graphics.DrawLine(ticksPen,
											 fCenterX + (float)(fRadius / 1.5f * Math.Sin(i * 6 * PI / 180)),
											 fCenterY - (float)(fRadius / 1.5f * Math.Cos(i * 6 * PI / 180)),
											 fCenterX + (float)(fRadius / 1.65f * Math.Sin(i * 6 * PI / 180)),
											 fCenterY - (float)(fRadius / 1.65f * Math.Cos(i * 6 * PI / 180))
											 );
				}
				else if (bDraw1MinuteTicks)
				{
					e.Graphics.DrawLine(ticksPen,
										 fCenterX + (float)(fRadius / 1.5f * Math.Sin(i * 6 * PI / 180)),
										 fCenterY - (float)(fRadius / 1.5f * Math.Cos(i * 6 * PI / 180)),
										 fCenterX + (float)(fRadius / 1.55f * Math.Sin(i * 6 * PI / 180)),
										 fCenterY - (float)(fRadius / 1.55f * Math.Cos(i * 6 * PI / 180))
										 );
				}
			}
			//Center Circle
			using var circleBrush = new SolidBrush(circleColor);
			e.Graphics.FillEllipse(circleBrush,
				fCenterX - fCenterCircleRadius / 2,
				fCenterY - fCenterCircleRadius / 2,
				fCenterCircleRadius, fCenterCircleRadius);
		}

		private void ClockAnalogControl_Resize(object sender, EventArgs e)
		{

			// Scaling
			this.Width = this.Height;

			// Height / 2 is integer division, so odd heights round down: Height 184 gives radius
			// 92, hour hand 184/3/1.85 ≈ 33, minute ≈ 51, second ≈ 53, and ticks starting near 61.
			fRadius = this.Height / 2;
			fCenterX = this.ClientSize.Width / 2;
			fCenterY = this.ClientSize.Height / 2;
			fHourLength = (this.Height / 3f) / 1.85f;
			fMinLength = (this.Height / 3f) / 1.2f;
			fSecLength = (this.Height / 3f) / 1.15f;
			fHourThickness = this.Height / 100f;
			fMinThickness = this.Height / 150f;
			fSecThickness = this.Height / 200f;
			// Integer division again: Height 184 gives a 3-pixel dot.
			fCenterCircleRadius = (this.Height / 50);
		}

		private void Tmr_Refresh_Tick(object sender, EventArgs e)
		{
			dateTime = DateTime.Now;
			this.Refresh();
		}
		#endregion

		public void Start()
		{
			Tmr_Refresh.Enabled = true;
			// Repaints at once with the last captured time; the time itself changes only on the
			// next tick.
			this.Refresh();
		}
		public void Stop()
		{
			Tmr_Refresh.Enabled = false;
		}

	}
}
