/*
 * Draws a round LED indicator as a Windows Forms control, with an optional header caption, a
 * percentage inside the lamp and a date-time line underneath. Painting has two layers. The back
 * color, border and header are rendered into a cached bitmap, which is rebuilt only when a setter,
 * a resize or a design-mode highlight calls Refresh(true). The lamp, its value text and the date
 * line are drawn fresh on every paint. Assigning Value or ValueDateTime can start a highlight that
 * paints the lamp yellow until a one-shot timer clears the flag and repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiscLib.DataValue.Controls
{
    /// <summary>LED indicator</summary>
    public class DataValueLedControl : Control
    {
        #region User Properties

        private int _BorderWidth = 0;

        [Category("Led")]
        [DefaultValue(0)]
        public int BorderWidth
        {
            get
            {
                return _BorderWidth;
            }

            set
            {
                // Assigning the same width is ignored, so no repaint happens. A new width rebuilds
                // the cached background, because the border is drawn into that bitmap.
                if (value != _BorderWidth)
                {
                    _BorderWidth = value;
                    //  Nature of property changed
                    Refresh(true);
                }
            }
        }

        private Color _BorderColor = Color.Black;

        [Category("Led")]
        [DefaultValue(typeof(Color), "Black")]
        public Color BorderColor
        {
            get
            {
                return _BorderColor;
            }

            set
            {
                if (value != _BorderColor)
                {
                    _BorderColor = value;
                    //  Nature of property changed
                    Refresh(true);
                }
            }
        }

        private TextPositions _TextPosition = TextPositions.None;

        [Category("Appearance")]
        [DefaultValue(TextPositions.None)]
        public TextPositions TextPosition
        {
            get
            {
                return _TextPosition;
            }

            set
            {
                if (value != _TextPosition)
                {
                    // The header is part of the cached background, so a new position forces a
                    // rebuild. It also changes how OnPaint splits the area into header, lamp and
                    // date rectangles.
                    _TextPosition = value;
                    //  Nature of property changed
                    Refresh(true);
                }
            }
        }

        private ValueTypes _ValueType = ValueTypes.Boolean;

        [Category("Led")]
        [DefaultValue(ValueTypes.Boolean)]
        public ValueTypes ValueType
        {
            get
            {
                return _ValueType;
            }

            set
            {
                if (value != _ValueType)
                {
                    // The value type only changes what is drawn over the lamp on each paint, not
                    // the cached layer.
                    _ValueType = value;
                    //  Nature of property changed
                    Refresh(true);
                }
            }
        }

        private Color _LedOffColor = Color.LightGray;
        private Color _LedOnColor = Color.Lime;

        [Category("Led")]
        [DefaultValue(typeof(Color), "Lime")]
        public Color LedOnColor
        {
            get
            {
                return _LedOnColor;
            }

            set
            {
                if (value != _LedOnColor)
                {
                    _LedOnColor = value;

                    // Lamp colors are applied by Led_Draw on every paint and are not cached in the
                    // background bitmap, so a plain Refresh without a rebuild is enough.
                    Refresh();
                }

            }
        }

        [Category("Led")]
        [DefaultValue(typeof(Color), "LightGray")]
        public Color LedOffColor
        {
            get
            {
                return _LedOffColor;
            }

            set
            {
                if (value != _LedOffColor)
                {
                    _LedOffColor = value;

                    Refresh();
                }

            }
        }

        #region DateTimeView ...

        private DateTimeStateViews _DateTimeStateView = DateTimeStateViews.None;

        [Category("Led")]
        [DefaultValue(DateTimeStateViews.None)]
        public DateTimeStateViews DateTimeStateView
        {
            get
            {
                return _DateTimeStateView;
            }

            set
            {
                if (value != _DateTimeStateView)
                {
                    // Switching the date view also starts a highlight. Refresh(true) afterwards
                    // rebuilds the background, since the lamp and date rectangles change.
                    _DateTimeStateView = value;
                    //  Nature of property changed
                    HighlightStart();
                    Refresh(true);
                }
            }
        }

        #endregion

        #region Highlight parameters

        private HighlightTypes _HighlightType = HighlightTypes.ValueChange;

        [Category("Led")]
        [DefaultValue(HighlightTypes.ValueChange)]
        public HighlightTypes HighlightType
        {
            get
            {
                return _HighlightType;
            }

            set
            {
                // There is no repaint here; the new mode only affects later assignments to Value.
                _HighlightType = value;
            }
        }

        private int _HighlightTime = 500;

        /// <summary>Время подсветки</summary>
        [Category("Led")]
        [DefaultValue(500)]
        public int HighlightTime
        {
            get
            {
                return _HighlightTime;
            }

            set
            {
                // HighlightStart reads this value as the timer interval in milliseconds. Zero or a
                // negative number turns highlighting off, because HighlightStart then skips the
                // timer.
                _HighlightTime = value;
            }
        }

        /// <summary> Цвет подсветки </summary>
        private readonly Color _HighlightColor = Color.Yellow;

        #endregion



        private int _Value = 0;

        [Category("Led")]
        [DefaultValue(0)]
        public int Value
        {
            get
            {
                return _Value;
            }

            set
            {
                // With ValueChange, a different value starts a highlight, which also repaints.
                // With ValueNew or None, a different value only repaints.
                if (value != _Value)
                {
                    _Value = value;
                    if (HighlightType == HighlightTypes.ValueChange)
                    {
                        HighlightStart();
                    }
                    else
                    {
                        Refresh();
                    }
                }

                // ValueNew highlights on every assignment, even when the same number is written
                // again; for example, writing 5 twice highlights twice.
                if (HighlightType == HighlightTypes.ValueNew)
                {
                    HighlightStart();
                }
            }

        }

        private DateTime _ValueDateTime = DateTime.MinValue;

        [Category("Led")]
        public DateTime ValueDateTime
        {

            get
            {
                return _ValueDateTime;
            }

            set
            {
                // A new time stamp starts a highlight whatever HighlightType is. This stamp is
                // what the ValueDateTime date view shows.
                if (value != _ValueDateTime)
                {
                    _ValueDateTime = value;
                    //  Этого достаточно
                    HighlightStart();
                    Refresh();
                }
            }
        }


        #endregion

        #region Design views

        /// <summary>
        /// Passing true marks the cached bitmap as stale, so the next OnPaint redraws back color,
        /// border and header before the lamp. base.Refresh then invalidates the control and
        /// repaints it at once.
        /// </summary>
        public void Refresh(bool BackRefresh)
        {
            if (BackRefresh)
            {
                _BackgroundDrawNeed = true;
            };

            base.Refresh();
        }

        #endregion

        #region Highlight ...

        /// <summary>
        /// This flag is true between HighlightStart and the timer tick. While it is set, Led_Draw
        /// uses the highlight color instead of the on or off color.
        /// </summary>
        private bool _ValueIsHighlight;

        /// <summary>Таймер - сброса подсветки</summary>
        private readonly Timer HighlightTimer;

        /// <summary>
        /// Запуск подсветки
        /// </summary>
        private void HighlightStart()
        {
            // Only a positive time starts the timer. With zero, the flag keeps its current state
            // and the call just repaints.
            if (_HighlightTime > 0)
            {
                _ValueIsHighlight = true;

                // The interval is set on each start, so a HighlightTime changed since the previous
                // highlight takes effect.
                HighlightTimer.Interval = _HighlightTime;
                HighlightTimer.Start();
            }

            //  Design need BackRefresh = true
            Refresh(DesignMode);
        }

        /// <summary>
        /// Обработа сигнала таймера сброса подсветки
        /// </summary>
        private void HighlightTimer_Tick(object sender, EventArgs e)
        {
            // Stopping the timer makes each highlight fire once; the next HighlightStart starts it
            // again.
            _ValueIsHighlight = false;
            HighlightTimer.Stop();

            Refresh();
        }

        #endregion




        #region Background

        /// <summary>
        /// This is the cached background layer, sized to the control. OnPaint disposes and replaces
        /// it whenever _BackgroundDrawNeed is set.
        /// </summary>
        private Bitmap _BackgroundBitmap = null;

        /// <summary>Признак необходимости перерисовать фон</summary>
        private bool _BackgroundDrawNeed = true;

        #endregion



        #region Draw functions

        private void Text_Draw(Graphics G, RectangleF RectF, TextPositions TP, string TT)
        {
            // Only Top and Left draw a header. None, Bottom and Right fall to default and draw
            // nothing.
            switch (TP)
            {
                case TextPositions.Top:
                    G.DrawString(TT, Font, new SolidBrush(ForeColor), RectF,
                        new StringFormat(StringFormat.GenericDefault) { Alignment = StringAlignment.Near });
                    break;

                case TextPositions.Left:
                    // Left draws the caption vertically in the left column, using the vertical and
                    // right-to-left flags.
                    G.DrawString(TT, Font, new SolidBrush(ForeColor), RectF,
                        new StringFormat(StringFormat.GenericDefault)
                        {
                            FormatFlags = StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical,
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Near
                        });
                    break;

                default:
                    break;
            }
        }

        private void Led_Draw(Graphics G, Point Center, int Radius)
        {
            Color LedColor;

            // A running highlight overrides the on and off colors.
            if (_ValueIsHighlight)
            {
                LedColor = _HighlightColor;
            }
            else
            {
                // Any positive Value counts as on, so in Pwm mode 1 to 100 all light the lamp, and
                // 0 or a negative number shows the off color.
                LedColor = Value > 0 ? _LedOnColor : _LedOffColor;
            }

            // Both calls use the square that bounds the circle. Center (50,40) with Radius 24
            // gives a 48 by 48 square at (26,16). The 2-pixel rim is centered on the edge of the
            // fill.
            using (var LedBrush = new SolidBrush(LedColor)) G.FillEllipse(LedBrush, Center.X - Radius, Center.Y - Radius, 2 * Radius, 2 * Radius);
            using (var LedPen = new Pen(_BorderColor, 2)) G.DrawEllipse(LedPen, Center.X - Radius, Center.Y - Radius, 2 * Radius, 2 * Radius);
        }

        private void Value_Draw(Graphics G, RectangleF RectF)
        {
            // The font is scaled so the text fills 95 percent of the rectangle width. A 9 pt font,
            // text measuring 30 px and a 60 px rectangle give 9 * 60 / 30 * 0.95 = 17.1 pt.
            string TEXT = $"{Value}%";
            // Измерить размер строки для заданного шрифта
            SizeF TextSize = G.MeasureString(TEXT, Font, -1, StringFormat.GenericDefault);
            // Вычислить шрифт строки для максимального заполнения габарита
            // A lamp of no size still gets a 1 pt font, as a Font needs a positive size.
            using Font ValueFont = new Font(Font.Name, Math.Max(Font.Size * RectF.Width / TextSize.Width * 0.95f, 1), FontStyle.Bold);

            G.DrawString(TEXT, ValueFont, Brushes.Black, RectF,
                new StringFormat(StringFormat.GenericDefault)
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center
                });
        }

        private void DateTime_Draw(Graphics G, RectangleF RF, DateTime DT)
        {
            // The time uses a fixed year-month-day hour:minute:second format with a 24-hour clock
            // and is drawn at the top left of the rectangle.
            string TEXT = DT.ToString("yyyy-MM-dd HH:mm:ss");
            G.DrawString(TEXT, Font, new SolidBrush(Color.Black), RF,
                new StringFormat(StringFormat.GenericTypographic) { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Near });
        }

        #endregion


        #region Enums

        /// <summary>
        /// Bottom and Right have no drawing of their own: OnPaint lays them out like None, and
        /// Text_Draw draws no header for them.
        /// </summary>
        public enum TextPositions
        {
            None = 0,
            Top = 1,
            Left = 2,
            Bottom = 3,
            Right = 4
        }

        /// <summary>
        /// Pwm draws Value followed by a percent sign inside the lamp; Boolean draws the lamp
        /// alone.
        /// </summary>
        public enum ValueTypes
        {
            Boolean = 0,
            Pwm = 1
        }

        /// <summary>
        /// DateTime shows the clock at the moment of painting, and ValueDateTime shows the last
        /// stamp assigned. None leaves no date rectangle, so the lamp uses the whole padded area.
        /// </summary>
        public enum DateTimeStateViews
        {
            None = 0,
            DateTime = 1,
            ValueDateTime = 2
        }

        public enum HighlightTypes
        {
            None = 0,       // Never
            ValueNew = 1,   // When object is refresh
            ValueChange = 2// When value is changed
        }

        #endregion


        /// <summary>
        /// This container owns the highlight timer, so Dispose releases the timer with the control.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        public DataValueLedControl()
        {
            // This call is required by the Windows.Forms Component Designer.
            InitializeComponent();

            //	Style declare
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            //	Highlight behavior creation
            HighlightTimer = new Timer(components);
            // The timer is created after InitializeComponent because it is added to components,
            // which that call creates. It is a Windows Forms timer, so the tick runs on the UI
            // thread and can repaint directly.
            HighlightTimer.Tick += new EventHandler(HighlightTimer_Tick);
        }

        /// <summary>
        /// Callback перерисовки объекта
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics G = e.Graphics;

            //  Проверка на пустую строку заголовка в Дизайн
            string HeaderText = Text;
            // In the designer, an empty Text is replaced by a placeholder so the header area is
            // visible. At run time, an empty Text draws nothing.
            if (string.IsNullOrEmpty(HeaderText) && DesignMode) HeaderText = "Empty in Design ...";

            // The height of this measurement sets the thickness of the Top header, the width of
            // the Left header column and the height of the date rectangle.
            SizeF HeaderSize = G.MeasureString(Text, Font, -1, StringFormat.GenericTypographic);

            RectangleF HeaderRect;
            RectangleF LedRect;
            RectangleF ViewRect;
            switch (_TextPosition)
            {
                case TextPositions.Top:
                    // For Top, the header spans the inner width at the top. Without a date view,
                    // the lamp rectangle covers the whole padded client area. With one, the lamp
                    // sits between the header and a bottom date strip of the same height.
                    HeaderRect = new RectangleF(_BorderWidth + Padding.Left, _BorderWidth + Padding.Top, Width - _BorderWidth - Padding.Left - Padding.Right - _BorderWidth, HeaderSize.Height);

                    if (_DateTimeStateView == DateTimeStateViews.None)
                    {
                        LedRect = new RectangleF(Padding.Left, Padding.Top, Width - Padding.Left - Padding.Right, Height - Padding.Top - Padding.Bottom);
                        ViewRect = new RectangleF();
                    }
                    else
                    {
                        LedRect = new RectangleF(_BorderWidth + Padding.Left, _BorderWidth + Padding.Top + HeaderRect.Height + Padding.Top, Width - _BorderWidth - Padding.Left - Padding.Right - _BorderWidth, Height - _BorderWidth - Padding.Top - HeaderRect.Height - Padding.Top - Padding.Bottom - HeaderSize.Height - Padding.Bottom - _BorderWidth);
                        ViewRect = new RectangleF(_BorderWidth + Padding.Left, Height - _BorderWidth - Padding.Bottom - HeaderSize.Height, Width - _BorderWidth - Padding.Left - Padding.Right - _BorderWidth, HeaderSize.Height);
                    }

                    break;

                case TextPositions.Left:
                    // For Left, the header is a column as wide as the text height, and the lamp
                    // and date strip are shifted to its right.
                    HeaderRect = new RectangleF(_BorderWidth + Padding.Left, _BorderWidth + Padding.Top, HeaderSize.Height, Height - _BorderWidth - Padding.Top - Padding.Bottom - _BorderWidth);

                    if (_DateTimeStateView == DateTimeStateViews.None)
                    {
                        LedRect = new RectangleF(Padding.Left, Padding.Top, Width - Padding.Left - Padding.Right, Height - Padding.Top - Padding.Bottom);
                        ViewRect = new RectangleF();
                    }
                    else
                    {
                        LedRect = new RectangleF(_BorderWidth + Padding.Left + HeaderRect.Width + Padding.Left, _BorderWidth + Padding.Top, Width - _BorderWidth - Padding.Left - HeaderRect.Width - Padding.Right - _BorderWidth, Height - _BorderWidth - Padding.Top - Padding.Top - Padding.Bottom - HeaderSize.Height - Padding.Bottom - _BorderWidth);
                        ViewRect = new RectangleF(_BorderWidth + Padding.Left + HeaderRect.Width + Padding.Left, Height - _BorderWidth - Padding.Bottom - HeaderSize.Height, Width - _BorderWidth - Padding.Left - HeaderRect.Width - Padding.Left - Padding.Right - _BorderWidth, HeaderSize.Height);
                    }

                    break;

                default:
                    // No header rectangle is used here; the date strip, if any, still takes the
                    // bottom.
                    HeaderRect = new RectangleF();
                    if (_DateTimeStateView == DateTimeStateViews.None)
                    {
                        LedRect = new RectangleF(Padding.Left, Padding.Top, Width - Padding.Left - Padding.Right, Height - Padding.Top - Padding.Bottom);
                        ViewRect = new RectangleF();
                    }
                    else
                    {
                        LedRect = new RectangleF(_BorderWidth + Padding.Left, _BorderWidth + Padding.Top, Width - _BorderWidth - Padding.Left - Padding.Right - _BorderWidth, Height - _BorderWidth - Padding.Top - Padding.Bottom - HeaderSize.Height - Padding.Bottom - _BorderWidth);
                        ViewRect = new RectangleF(_BorderWidth + Padding.Left, Height - _BorderWidth - Padding.Bottom - HeaderSize.Height, Width - _BorderWidth - Padding.Left - Padding.Right - _BorderWidth, HeaderSize.Height);
                    }

                    break;
            }

            //  Фоновый слой
            if (_BackgroundDrawNeed)
            {
                // The flag is cleared before drawing, so only a later Refresh(true) or resize
                // causes the next rebuild.
                _BackgroundDrawNeed = false;

                _BackgroundBitmap?.Dispose();
                // The bitmap is recreated at the current Width and Height after the old one is
                // disposed, which is why every size change needs a rebuild.
                _BackgroundBitmap = new Bitmap(Width, Height, G);      //   Для совместимости с форматом используемым экраном G

                using Graphics TG = Graphics.FromImage(_BackgroundBitmap);   //   При построении G создается соглашение о пределах координат - По размеру
                TG.FillRectangle(new SolidBrush(BackColor), ClientRectangle);
                if (_BorderWidth > 0)
                {
                    Pen BorderPen = new Pen(_BorderColor, _BorderWidth);
                    // A pen is centered on its line, so the rectangle is inset by half the width
                    // to keep the stroke inside. With width 4 the rectangle starts at (2,2) and is
                    // Width-4 by Height-4. Odd widths round the inset down.
                    TG.DrawRectangle(BorderPen, _BorderWidth / 2, _BorderWidth / 2, Width - _BorderWidth, Height - _BorderWidth);
                }

                // The header lives in the bitmap, so a Text change appears only once something
                // requests a background rebuild.
                Text_Draw(TG, HeaderRect, _TextPosition, HeaderText);
            }

            //  Вывод фона без изменения координат
            G.DrawImageUnscaled(_BackgroundBitmap, 0, 0);


            //  Сама индикация
            G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // The lamp is centered on the whole control; LedRect only limits the radius.
            Point Center = new Point(Width / 2, Height / 2);
            // The radius is 80 percent of the smaller half-side after padding is removed once
            // more. A 100 by 60 LedRect with no padding gives min(50, 30) * 0.8 = 24.
            int Radius = (int)(0.8* Math.Min((LedRect.Width - Padding.Left - Padding.Right) / 2, (LedRect.Height - Padding.Top - Padding.Bottom) / 2));

            Led_Draw(G, Center, Radius);

            switch (_ValueType)
            {
                case ValueTypes.Pwm:
                    // The value text gets a square inside the lamp with sides 1.4 times the
                    // radius; a radius of 24 gives a 33.6 px square.
                    float RR = Radius * 0.7f;
                    RectangleF RF = new RectangleF(Center.X - RR, Center.Y - RR, 2 * RR, 2 * RR);
                    Value_Draw(G, RF);
                    break;
                default:
                    break;
            }


            //  Сброс преобразований осей координат
            G.ResetTransform();

            switch (_DateTimeStateView)
            {
                case DateTimeStateViews.DateTime:
                    // The time shown is that of this paint, so it only advances when something
                    // repaints the control.
                    DateTime_Draw(G, ViewRect, DateTime.Now);
                    break;
                case DateTimeStateViews.ValueDateTime:
                    DateTime_Draw(G, ViewRect, _ValueDateTime);
                    break;
                default:
                    break;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The cached bitmap still has the old size, so it is marked for rebuild.
            Refresh(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposing the container also disposes the highlight timer added to it.
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
