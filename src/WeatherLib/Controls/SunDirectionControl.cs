/*
 * Draws a round compass dial with a hand pointing to the sun's azimuth, and shows the azimuth in
 * whole degrees in a box below the centre. Setting SunAzimut stores the value and repaints at
 * once. OnPaint sizes the dial from the control, then draws the tick marks, the N/E/S/W labels
 * from CompasDirection, the hand and the value box in that order, all sharing one centre and
 * radius. A NaN azimuth hides both the hand and the value, and Data_Clear sets it without
 * repainting.
 */
using MiscLib;
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Font = System.Drawing.Font;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace WeatherLib.Controls
{

    public class SunDirectionControl : Control
    {


        /// <summary>
        /// Base font for the value box. When _ValueFontAutosize is set, only its name and size are
        /// used, as the starting point for scaling.
        /// </summary>
        private Font _ValueFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point,((byte)(238)));
        private bool _ValueFontAutosize = true;

        public SunDirectionControl()
        {
            // Double buffering avoids flicker, since every azimuth change forces a full repaint.
            DoubleBuffered = true;
            Size = new Size(100, 100);
          
          
        }


 
        /// <summary>
        /// Starts at 0, so a new control shows the hand at north until the azimuth is set or
        /// cleared.
        /// </summary>
        private double _SunAzimut ;
        public double SunAzimut
        {
            get
            {
                return _SunAzimut ;
            }
            set
            {
                _SunAzimut = value;
                // Refresh repaints synchronously, so each assignment redraws the whole dial.
                Refresh();
            }
        }

        public void Data_Clear()
        {
            // NaN makes OnPaint skip the hand and the value. There is no Refresh here, so the dial
            // only changes at the next repaint.
            _SunAzimut = Double.NaN  ;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var Gr = e.Graphics;
            Gr.SmoothingMode = SmoothingMode.AntiAlias;
            RectangleF RectFigure ;
            int Radius ;
            int CX;
            int CY;

                
            // Radius is 95% of half the smaller padded dimension. For example, a 100x100 control
            // without padding gives 0.95*100/2 = 47.5, truncated to 47. The centre is half the
            // full size and is not shifted by padding.
            Radius = (int)(0.95 * Math.Min(Width - Padding.Left - Padding.Right, Height - Padding.Top - Padding.Bottom) / 2);
            CX = Width / 2;
            CY = Height / 2;
            RectFigure = new RectangleF(CX - Radius, CY - Radius, 2 * Radius, 2 * Radius);

            // Order matters: the hand is drawn over the ticks and labels, and the value box's
            // translucent fill is painted last, over part of the hand, so the number stays
            // readable.
            Ticks_Draw(Gr, CX, CY, Radius);
            Number_Draw(Gr, CX, CY, Radius);
          

            if (!double.IsNaN(_SunAzimut))
            {
                Hand_Draw(Gr, CX, CY, Radius); 
            }


            if (!double.IsNaN(_SunAzimut))
            {
                // The box is Radius wide and a third of that tall, starting 3 pixels below the
                // centre. With Radius 47 it is 47 by 15, its left edge at CX - 23 after integer
                // division.
                var RectTextValue = new RectangleF(CX - Radius / 2, CY + 3, Radius, Radius / 3);
                // The "0" format rounds to whole degrees, so 123.6 gives "124°".
                string ValueStr = String.Format("{0:0}°",  _SunAzimut);
                Direction_Draw(Gr, RectTextValue, ValueStr);
            }



        }

        private void Ticks_Draw(Graphics G, int CX, int CY, int Radius)
        {
            int A;
            float X1;
            float Y1;
            float X2;
            float Y2;

            // Ticks run from 0.9 of the radius to the rim, or from 0.95 for the thinnest. Angles
            // here start at the x-axis rather than north, which makes no difference because every
            // set repeats every 90 degrees.
            using (var RimPen = new Pen(Color.Black, 2)) G.DrawEllipse(RimPen, CX - Radius, CY - Radius, 2 * Radius, 2 * Radius);
            // Four heavy ticks at 0, 90, 180 and 270 degrees, each 5% of the radius wide.
            for (A = 0; A <= 3; A++)
            {
                var W = (float)(Radius * 0.05);
                X1 = (float)(Math.Cos(A * 90 * Math.PI / 180) * Radius * 0.9f + CX);
                Y1 = (float)(Math.Sin(A * 90 * Math.PI / 180) * Radius * 0.9f + CY);
                X2 = (float)(Math.Cos(A * 90 * Math.PI / 180) * Radius + CX);
                Y2 = (float)(Math.Sin(A * 90 * Math.PI / 180) * Radius + CY);
                using (var TickPen = new Pen(Color.Black, W)) G.DrawLine(TickPen, X1, Y1, X2, Y2);
            }

            for (A = 0; A <= 11; A++)
            {
                // Skips every third step, where the heavy ticks already sit, leaving eight ticks
                // at 30-degree spacing.
                if (A % 3 != 0)
                {
                    var W = (float)(Radius * 0.03);
                    X1 = (float)(Math.Cos(A * 30 * Math.PI / 180) * Radius * 0.9f + CX);
                    Y1 = (float)(Math.Sin(A * 30 * Math.PI / 180) * Radius * 0.9f + CY);
                    X2 = (float)(Math.Cos(A * 30 * Math.PI / 180) * Radius + CX);
                    Y2 = (float)(Math.Sin(A * 30 * Math.PI / 180) * Radius + CY);
                    using (var TickPen = new Pen(Color.Black, W)) G.DrawLine(TickPen, X1, Y1, X2, Y2);
                }
            }

            for (A = 0; A <= 60 - 1; A++)
            {
                // Skips every fifth of the 60 six-degree steps, which coincide with the 30-degree
                // and heavy ticks, leaving 48 thin grey ticks.
                if (A % 5 != 0)
                {
                    var W = (float)(Radius * 0.01);
                    X1 = (float)(Math.Cos(A * 6 * Math.PI / 180) * Radius * 0.95f + CX);
                    Y1 = (float)(Math.Sin(A * 6 * Math.PI / 180) * Radius * 0.95f + CY);
                    X2 = (float)(Math.Cos(A * 6 * Math.PI / 180) * Radius + CX);
                    Y2 = (float)(Math.Sin(A * 6 * Math.PI / 180) * Radius + CY);
                    using (var TickPen = new Pen(Color.Gray, W)) G.DrawLine(TickPen, X1, Y1, X2, Y2);
                }
            }
        }

        private void Number_Draw(Graphics G, int CX, int CY, int Radius)
        {
            using var Alignment = new StringFormat();
            Alignment.Alignment = StringAlignment.Center;
            Alignment.LineAlignment = StringAlignment.Center;

            for (int A = 0; A <= 12 - 1; A++)
            {
                if (A % 3 == 0)
                {
                    // Only A = 0, 3, 6 and 9 pass, that is 0, 90, 180 and 270 degrees, which
                    // CompasDirection labels N, E, S and W.
                    string WS = CompasDirection.ShortDirection_ToString(A * 30);
                    // Sine for x and negative cosine for y put 0 degrees at the top and turn
                    // clockwise on screen, where y grows downward. Labels sit at 75% of the
                    // radius.
                    float X = (float)(Math.Sin(A * 30 * Math.PI / 180) * Radius * 0.75 + CX);
                    float Y = (float)(-Math.Cos(A * 30 * Math.PI / 180) * Radius * 0.75 + CY);
                    // The label font scales with the dial at 15% of the radius.
                    using (var LabelFont = new Font("Tahoma", (float)(Radius * 0.15), FontStyle.Bold)) G.DrawString(WS, LabelFont, Brushes.Red, X, Y, Alignment);
                }
            }
        }

        /// <summary>
        /// Same fit-to-box text drawing as Direction_Draw, taking a caller-supplied rectangle and
        /// string.
        /// </summary>
        private void Speed_Draw(Graphics G, RectangleF RectF, string ValueStr)
        {
            Font Ft;
            if (_ValueFontAutosize)
            {
                float HeightScale = RectF.Height / _ValueFont.GetHeight();
                float WidthScale = RectF.Width / G.MeasureString(ValueStr, _ValueFont).Width;
                float FontScale = Math.Min(WidthScale, HeightScale);
                Ft = new Font(_ValueFont.Name, _ValueFont.Size * FontScale);
            }
            else
            {
                Ft = new Font(_ValueFont.Name, _ValueFont.Size);
            }
            G.FillRectangle(new SolidBrush(Color.FromArgb(192, BackColor)), RectF);
            StringFormat Alignment;
            Alignment = new StringFormat();
            Alignment.Alignment = StringAlignment.Center;
            Alignment.LineAlignment = StringAlignment.Center;
            G.DrawString(ValueStr, Ft, Brushes.Black, RectF, Alignment);
        }

        private void Direction_Draw(Graphics G, RectangleF RectF, string ValueStr)
        {
            Font Ft;
            if (_ValueFontAutosize)
            {
                // Scales the font so the text fits both the box height and width, using the
                // tighter of the two ratios. For example, a box twice the text's measured width
                // but exactly its line height keeps a scale of 1.
                float HeightScale = RectF.Height / _ValueFont.GetHeight();
                float WidthScale = RectF.Width / G.MeasureString(ValueStr, _ValueFont).Width;
                float FontScale = Math.Min(WidthScale, HeightScale);
                Ft = new Font(_ValueFont.Name, _ValueFont.Size * FontScale);
            }
            else
            {
                Ft = new Font(_ValueFont.Name, _ValueFont.Size);
            }
            // Alpha 192 of 255 lets the hand show faintly through the value box.
            using (var Fill = new SolidBrush(Color.FromArgb(192, BackColor))) G.FillRectangle(Fill, RectF);
            StringFormat Alignment;
            Alignment = new StringFormat();
            Alignment.Alignment = StringAlignment.Center;
            Alignment.LineAlignment = StringAlignment.Center;
            G.DrawString(ValueStr, Ft, Brushes.Black, RectF, Alignment);
            Ft.Dispose();
            Alignment.Dispose();
        }

        private void Hand_Draw(Graphics G, int CX, int CY, int Radius)
        {
            // Subtracting 90 degrees turns a compass azimuth into a screen angle. Azimuth 0 gives
            // cos 0 and sin -1, pointing up; 90 gives angle 0, pointing right.
            double TetaHand = (_SunAzimut - 90) * Math.PI / 180;
            // The hand reaches 85% of the radius, stopping inside the tick ring.
            float X2 = (float)(Math.Cos(TetaHand) * Radius * 0.85 );
            float Y2 = (float)(Math.Sin(TetaHand) * Radius * 0.85 );
            using (var HandPen = new Pen(Brushes.YellowGreen, 4)) G.DrawLine(HandPen, CX + X2, CY + Y2, CX, CY);
        }

        /// <summary>
        /// Thresholds are upper-exclusive: below 2 is LightBlue, 2 is Green, 5 is Orange and 10 or
        /// more is Red.
        /// </summary>
        private Color GetSpeedColor(double speed)
        {
            if (speed < 2) return Color.LightBlue;
            else if (speed < 5) return Color.Green;
            else if (speed < 10) return Color.Orange;
            else return Color.Red;
        }
    }

}
