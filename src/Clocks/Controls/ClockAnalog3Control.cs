/*
 * Draws a self-updating analog clock face and reports the clock's current time to subscribers.
 * InitializeComponent starts a one-second Windows Forms timer. Each tick invalidates the control
 * and raises RemoteDateTime. The repaint goes through OnPaint into DrawClock, which draws the
 * ticks, the centre dot, an optional offset label and three hands. Both the painted time and the
 * reported time are DateTime.Now plus DateTimeDiff, each read at its own moment.
 */
using MiscLib.Clocks.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiscLib.Clocks.Controls
{
	public class ClockAnalog3Control : System.Windows.Forms.Control
	{
		#region	Свойства и методы для внешнего использования

		/// <summary>
		/// None of these setters invalidates the control, so a changed value appears on the next
		/// timer tick's repaint.
		/// </summary>
		private bool _Minute1TicksEnabled = true;
		[DefaultValue( true ), Category( "Visual" )]
		public bool Minute1TicksEnabled
		{
			get { return _Minute1TicksEnabled; }
			set { _Minute1TicksEnabled = value; }
		}
		private bool _Minute5TicksEnabled = true;
		[DefaultValue( true ), Category( "Visual" )]
		public bool Minute5TicksEnabled
		{
			get { return _Minute5TicksEnabled; }
			set { _Minute5TicksEnabled = value; }
		}
		private Color _TicksColor = System.Drawing.Color.Black;
		[DefaultValue( typeof( Color ), "Black" ), Category( "Visual" )]
		public Color TicksColor
		{
			get { return _TicksColor; }
			set { _TicksColor = value; }
		}
		private Color _CentralCircleColor = System.Drawing.Color.Gray;
		[DefaultValue( typeof( Color ), "Gray" ), Category( "Visual" )]
		public Color CentralCircleColor
		{
			get { return _CentralCircleColor; }
			set { _CentralCircleColor = value; }
		}

		/// <summary>
		/// Defaults to zero. It is added to DateTime.Now for both drawing and the event, so a
		/// negative value shows an earlier time.
		/// </summary>
		private TimeSpan _DateTimeDiff;
		/// <summary>
		/// смещение текущего времени на указанное
		/// </summary>
		[Category( "Visual" )]
		public TimeSpan DateTimeDiff
		{
			get { return _DateTimeDiff; }
			set { _DateTimeDiff = value; }
		}


		/// <summary>
		/// Raised once per timer tick, carrying the shifted time computed at that tick.
		/// </summary>
		public event Delegate_DateTime RemoteDateTime;

		#endregion

		#region	Методы

		private void DrawClock( Graphics g )
		{
			const int HandleSize = 8;

			int width = Width;
			int height = this.Height;
			int centerX = width / 2;
			int centerY = height / 2;
			// Leaves a 4-pixel margin inside the smaller half-dimension; for a 200x150 control,
			// centerX 100 and centerY 75 give radius 71.
			int radius = Math.Min( centerX, centerY ) - 4;

			// Очистка контртола от ощосенных ранее меток
			g.Clear( this.BackColor );

			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			// черная окружность циферблата
			g.DrawEllipse( System.Drawing.Pens.Black, centerX - radius, centerY - radius, radius * 2, radius * 2 );

			// прорисовка минутных и часовых засечек часов
			using var ticksPen = new System.Drawing.Pen( TicksColor, 2 );
			// Tick i sits at i*6 degrees, using sin for x and minus cos for y, so 0 is at the top
			// and angles run clockwise; i=15 gives 90 degrees, a tick at the right. Both branches
			// draw the same line from 0.9 to 1.0 of the radius. If Minute5TicksEnabled is false,
			// the else branch also draws the multiples of five.
			for( int i = 0; i < 60; i++ )
			{
				if( Minute5TicksEnabled && i % 5 == 0 )
				{
					g.DrawLine( ticksPen,
						centerX + ( float )( radius * 1f * Math.Sin( i * 6 * Math.PI / 180 ) ),
						centerY - ( float )( radius * 1f * Math.Cos( i * 6 * Math.PI / 180 ) ),
						centerX + ( float )( radius * 0.9f * Math.Sin( i * 6 * Math.PI / 180 ) ),
						centerY - ( float )( radius * 0.9f * Math.Cos( i * 6 * Math.PI / 180 ) ) );
				}
				else if( Minute1TicksEnabled )
				{
					g.DrawLine( ticksPen,
						centerX + ( float )( radius * 1f * Math.Sin( i * 6 * Math.PI / 180 ) ),
						centerY - ( float )( radius * 1f * Math.Cos( i * 6 * Math.PI / 180 ) ),
						centerX + ( float )( radius * 0.9f * Math.Sin( i * 6 * Math.PI / 180 ) ),
						centerY - ( float )( radius * 0.9f * Math.Cos( i * 6 * Math.PI / 180 ) ) );
				}
			}

			using( var circleBrush = new SolidBrush( CentralCircleColor ) )
				g.FillEllipse( circleBrush,
				centerX - HandleSize / 2, centerY - HandleSize / 2,
				HandleSize, HandleSize );


			// The offset label is drawn only when the offset is at least one second either way, so
			// sub-second offsets stay invisible.
			if( Math.Abs( DateTimeDiff.TotalSeconds ) >= 1 )
			{
				DrawDiff( g, centerX, centerY, radius, DateTimeDiff );
			}

			// The hour angle is 30 degrees per hour plus Minute/2 in integer division; 14:45 gives
			// 2*30+22 = 82 degrees. The minute and second hands step in 6-degree jumps.
			DateTime dtCurrent = DateTime.Now.Add( DateTimeDiff );

			// progress angles for 3 hands
			float fHour = ( dtCurrent.Hour % 12 ) * 30 + ( ( dtCurrent.Minute ) / 2 );
			float fMin = ( dtCurrent.Minute * 6 );
			float fSec = dtCurrent.Second * 6;


			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			using var hourPen = new Pen( System.Drawing.Color.Black, 3 );
			using var minPen = new Pen( System.Drawing.Color.Blue, 2 );
			// The lengths are 0.6, 0.7 and 0.9 of the radius; the second hand is drawn last, so it
			// lies on top.
			DrawHand( g, fHour, radius * 0.6f, centerX, centerY, hourPen );
			DrawHand( g, fMin, radius * 0.7f, centerX, centerY, minPen );
			DrawHand( g, fSec, radius * 0.9f, centerX, centerY, System.Drawing.Pens.Red );
		}
		private void DrawPolygon( float CenterX, float CenterY,
			float fThickness, float fLength, Color CC, float fRadians, Graphics g )
		{
			System.Drawing.PointF pt1 = new System.Drawing.PointF(
				( float )( CenterX + fThickness * 2 * Math.Sin( fRadians + Math.PI / 2 ) ),
				( float )( CenterY - fThickness * 2 * Math.Cos( fRadians + Math.PI / 2 ) ) );

			System.Drawing.PointF pt2 = new System.Drawing.PointF(
				( float )( CenterX + fThickness * 2 * Math.Sin( fRadians - Math.PI / 2 ) ),
				( float )( CenterY - fThickness * 2 * Math.Cos( fRadians - Math.PI / 2 ) ) );

			System.Drawing.PointF pt3 = new System.Drawing.PointF(
				( float )( CenterX + fLength * Math.Sin( fRadians ) ),
				( float )( CenterY - fLength * Math.Cos( fRadians ) ) );

			System.Drawing.PointF pt4 = new System.Drawing.PointF(
				( float )( CenterX - fThickness * 4 * Math.Sin( fRadians ) ),
				( float )( CenterY + fThickness * 4 * Math.Cos( fRadians ) ) );

			PointF[] points = new[] { pt1, pt4, pt2, pt3 };
			g.FillPolygon( new SolidBrush( CC ),points );
		}
		/// <summary>
		/// Рисует указаткль часовых стрелок.
		/// </summary>
		/// <param name="g">Графическая поверхность для рисования.</param>
		/// <param name="angle">Угол поворота стрелки в градусах.</param>
		/// <param name="length">Длина стрелки.</param>
		/// <param name="centerX">Координата X центра циферблата.</param>
		/// <param name="centerY">Координата Y центра циферблата.</param>
		private void DrawHand( Graphics g, float angle, float length,
			int centerX, int centerY, Pen pen )
		{
			// Смещаем угол на -90 градусов, чтобы 0 градусов было наверху
			angle -= 90;
			// Переводим угол в радианы
			float rad = angle * (float)Math.PI / 180;
			// Вычисляем координаты конца стрелки
			int endX = centerX + (int)(length * Math.Cos( rad ));
			// After the -90 shift, cos gives x and sin gives y, which grows downward; angle 90
			// becomes 0 radians and points right. The int cast truncates toward zero.
			int endY = centerY + (int)(length * Math.Sin( rad ));

			// Рисуем линию стрелки
			g.DrawLine( pen, centerX, centerY, endX, endY );
		}

		void DrawDiff( Graphics g, int centerX, int centerY, int radius, TimeSpan Diff )
		{
			using StringFormat sf = new StringFormat()
			{
				Alignment = StringAlignment.Center,
				LineAlignment = StringAlignment.Center
			};

			// The "+" sign requires a strictly positive offset; Duration takes the absolute value
			// for formatting.
			string s = ( Diff.TotalSeconds > 0 ) ? "+" : "-";
			TimeSpan absDiff = Diff.Duration();
			// Under a minute, -5 s shows "-05". Under an hour, 90 s shows "+01:30". Otherwise the
			// default TimeSpan text is used, so two hours shows "+02:00:00".
			if( absDiff < new TimeSpan( 0, 1, 0 ) )
			{
				s += absDiff.ToString( "ss" );
			}
			else if( absDiff < new TimeSpan( 1, 0, 0 ) )
			{
				s += absDiff.ToString( "mm\\:ss" );
			}
			else s += absDiff.ToString();

			float fs = ( float )( radius * 0.25 );
			// The font size is a quarter of the radius, but anything above 16 drops to 12. Radius
			// 60 gives 15, while radius 80 gives 12.
			if( fs > 16 ) fs = 12;

			using var font = new Font( "Tahoma", fs, FontStyle.Regular );
			g.DrawString( s, font, System.Drawing.Brushes.Black,
				centerX, centerY + ( float )( radius * 0.4 ), sf );
		}

		#endregion

		#region	Реализация интерфейса


		/// <summary>
		/// Конструктор класса
		/// </summary>
		public ClockAnalog3Control()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Конструктор класса
		/// </summary>
		public ClockAnalog3Control( System.ComponentModel.IContainer container )
		{
			// Adding to the container first makes the container's disposal dispose this control
			// too.
			container.Add( this );
			InitializeComponent();
		}

		#endregion

		private void Tmr_Refresh_Tick( object sender, EventArgs e )
		{
			// Invalidate(true) only queues the repaint, so the painted time is read later than the
			// DTS value computed here.
			this.Invalidate( true );
			DateTimeEventArgs arg = new DateTimeEventArgs()
			{
				DTS = System.DateTime.Now.Add( _DateTimeDiff )
			};
			RemoteDateTime?.Invoke( this, arg );
		}
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			DrawClock( e.Graphics );
		}
		protected override void Dispose( bool disposing )
		{
			// components owns the refresh timer, so disposing it stops the ticks.
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// The timer runs from construction onward at 1000 ms, and its Tick is handled on the UI
		/// thread's message loop.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Tmr_Refresh = new System.Windows.Forms.Timer( this.components );
			this.Tmr_Refresh.Interval = 1000;
			this.Tmr_Refresh.Tick += new System.EventHandler( this.Tmr_Refresh_Tick );

			Tmr_Refresh.Start();
		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer Tmr_Refresh;
	}


	/// <summary>
	/// Carries DTS, which is DateTime.Now plus DateTimeDiff at the moment of the tick.
	/// </summary>
	public class DateTimeEventArgs : EventArgs
	{
		public DateTime DTS { get; set; }
	}
}
