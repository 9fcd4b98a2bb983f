/*
 * Draws a numeric value as a row of digit tiles, one per place, with integer places first, then
 * decimal places, each group in its own colours, plus an optional caption, unit label and
 * date-time line. Paint work is split in two: the border, caption, empty tiles and unit go into a
 * cached background bitmap, which is rebuilt only when a layout-affecting setter or a resize flags
 * it through Refresh(true); each paint then copies that bitmap and draws only the digit characters
 * on top. Setting Value can widen the integer places first, through Digit_Check, and then starts a
 * timed highlight that paints the digits yellow until the timer tick clears it and repaints.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace MiscLib.DataValue.Controls
{
    public class DataValueCounter2Control : Control
    {
        #region EnumTypes
        /// <summary>
        /// Where the caption is placed. The layout code gives Top its own row; every other value is
        /// laid out like None, and Text_Draw draws the caption only for Top.
        /// </summary>
        public enum TextPositions
        {
            None,
            Top,
            Left,
            Bottom,
            Right
        }
        /// <summary>
        /// Chooses what the bottom date-time line shows: nothing, the clock at paint time, or the
        /// timestamp stored in ValueDateTime.
        /// </summary>
        public enum DateTimeStateViews
        {
            None,
            DateTime,
            ValueDateTime
        }
        /// <summary>
        /// ValueNew highlights on every Value assignment, even an unchanged one, while ValueChange
        /// highlights only when the value differs.
        /// </summary>
        public enum HighlightTypes
        {
            None,
            ValueNew,
            ValueChange
        }

        #endregion

        #region PrivateData
        /// <summary>
        /// Border stroke width in pixels. It also insets every layout rectangle except in the
        /// TextPositions.None / DateTimeStateViews.None layout.
        /// </summary>
        int _BorderWidth = 0;
        private Color _BorderColor = Color.Black;
        private TextPositions _TextPosition = TextPositions.Top;
        /// <summary>
        /// Gap in pixels between neighbouring digit tiles, counted once between each pair of tiles.
        /// </summary>
        private int _DigitSpace = 1;
        /// <summary>
        /// When true, each tile gets a lighter band fading in over its top 30% and fading out over
        /// its bottom 30%.
        /// </summary>
        private bool _DigitGradient = true;
        /// <summary>
        /// Number of tiles before the decimal point. Digit_Check may raise it at run time so that a
        /// larger value fits.
        /// </summary>
        private int _IntegerDigit = 3;
        private Color _IntegerBackColor = Color.Black;
        private Color _IntegerForeColor = Color.White;
        private int _DecimalDigit = 2;
        private Color _DecimalBackColor = Color.Red;
        private Color _DecimalForeColor = Color.White;
        private DateTimeStateViews _DateTimeStateView = DateTimeStateViews.None;
        private String _Unit = "";

        private HighlightTypes _HighlightType = HighlightTypes.ValueChange;
        private int _HighlightTime = 500;
        /// <summary>
        /// True from HighlightStart until the timer tick. While it holds, digits are painted in
        /// _HighlightColor instead of their fore colours.
        /// </summary>
        private bool _ValueIsHighlight;
        private readonly Color _HighlightColor = Color.Yellow;
        private readonly Timer HighlightTimer;

        private Double _Value = 0;
        private DateTime _ValueDateTime = DateTime.MinValue;
        /// <summary>
        /// Cached background holding the border, caption, tile fills and unit, sized to the
        /// control. It is replaced whenever _BackgroundDrawNeed is set.
        /// </summary>
        private Bitmap _BackgroundBitmap;
        /// <summary>
        /// Starts true so that the first paint builds the background bitmap.
        /// </summary>
        private bool _BackgroundDrawNeed = true;
        #endregion

        #region Properties
        [DefaultValue(0)]
        [Category("Counter Setup")]
        public int BorderWidth { get { return _BorderWidth; } set { if (value != _BorderWidth) { _BorderWidth = value; Refresh(true); } } }
        [DefaultValue(typeof(Color), "Black")]
        [Category("Counter Setup")]
        public Color BorderColor
        {
            get { return _BorderColor; }
            set { if (value != _BorderColor) { _BorderColor = value; Refresh(true); } }
        }
        [DefaultValue(TextPositions.Top)]
        [Category("Counter Setup")]
        public TextPositions TextPosition
        {
            get { return _TextPosition; }
            set { if (value != _TextPosition) { _TextPosition = value; Refresh(true); } }
        }
        [DefaultValue(3)]
        [Category("Counter Setup")]
        public int IntegerDigit
        {
            get { return this._IntegerDigit; }
            set
            {
                if (value != _IntegerDigit)
                {
                    _IntegerDigit = value;
                    Refresh(true);
                }
            }
        }
        [DefaultValue(2)]
        [Category("Counter Setup")]
        public int DecimalDigit
        {
            get { return this._DecimalDigit; }
            set
            {
                if (value != _DecimalDigit)
                {
                    _DecimalDigit = value;
                    Refresh(true);
                }
            }
        }
        [DefaultValue(DateTimeStateViews.None)]
        [Category("Counter Setup")]
        public DateTimeStateViews DateTimeStateView
        {
            get { return this._DateTimeStateView; }
            set
            {
                if (value != _DateTimeStateView)
                {
                    // Changing the view starts a highlight and then forces a background rebuild,
                    // because the date-time row changes the layout of the value and unit areas.
                    _DateTimeStateView = value; HighlightStart(); Refresh(true);
                }
            }
        }
        [DefaultValue("")]
        [Category("Counter Setup")]
        public string Unit
        {
            get { return _Unit; }
            set { if (value != _Unit) { _Unit = value; Refresh(true); } }
        }
        [DefaultValue(500)]
        [Category("Counter Setup")]
        public int HighlightTime { get { return _HighlightTime; } set { _HighlightTime = value; } }

        [Category("Counter Value")]
        public double Value
        {
            get { return _Value; }
            set
            {
                // NaN never compares equal to itself, so assigning NaN always counts as a change
                // here.
                if (value != _Value)
                {
                    _Value = value;
                    // Runs before any repaint so that a widened IntegerDigit is already part of
                    // the layout when the digits are drawn.
                    Digit_Check(_Value);
                    // HighlightStart does its own refresh. The else branch covers highlight types
                    // that only need the digits redrawn.
                    if (_HighlightType == HighlightTypes.ValueChange) { HighlightStart(); } else { Refresh(); }
                }
                if (_HighlightType == HighlightTypes.ValueNew) { HighlightStart(); }
            }
        }
        [Category("Counter Value")]
        public DateTime ValueDateTime
        {
            get { return _ValueDateTime; }
            set
            {
                // Any new timestamp starts a highlight, even though the highlight colour only
                // affects the digits and not the date-time line.
                if (value != _ValueDateTime)
                {
                    _ValueDateTime = value;
                    HighlightStart();
                    Refresh();
                }
            }
        }
        #endregion

        public DataValueCounter2Control()
        {
            // Must run first, because the timer below is created inside the components container
            // that this call builds, so the timer is disposed along with that container.
            InitializeComponent();
            // Double buffering lets each repaint, a bitmap copy followed by the digit text, reach
            // the screen as one frame.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            HighlightTimer = new Timer(components);
            HighlightTimer.Tick += new EventHandler(HighlightTimer_Tick);
        }

        /// <summary>
        /// With true, the cached background is marked stale and is rebuilt on the next paint. With
        /// false, the repaint only copies the existing bitmap and redraws the digits.
        /// </summary>
        public void Refresh(bool BackRefresh) // using for ReDraw Background
        {
            if (BackRefresh) { this._BackgroundDrawNeed = true; }
            base.Refresh();
        }
        /// <summary>
        /// Ends a highlight: it clears the flag, stops the one-shot timer and repaints the digits
        /// in their normal colours without rebuilding the background.
        /// </summary>
        void HighlightTimer_Tick(object sender, EventArgs e)
        {
            this._ValueIsHighlight = false;
            this.HighlightTimer.Stop();
            base.Refresh();
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics G = e.Graphics;

            string TT = Text;
            // In the designer an empty caption is replaced so the caption row still has a
            // measurable height.
            if (String.IsNullOrEmpty(TT) && DesignMode) TT = "Empty in Design ...";
            SizeF TTSize = G.MeasureString(TT, Font);
            String DS;
            // A NaN value is shown as the three letters "NAN" across the first three tiles.
            if (double.IsNaN(_Value))
            {
                DS = "NAN";
            }
            else
            {
                // Builds a fixed-point format with one zero per tile, for example "000.00" for 3
                // integer and 2 decimal places, so every place is zero-padded.
                String Form = "";
                for (int i = _IntegerDigit; i-- > 0;) { Form += "0"; }
                Form += ".";
                for (int i = _DecimalDigit; i-- > 0;) { Form += "0"; }
                // The sign is dropped and the point removed, so each character maps to one tile.
                // For example, with 3 integer and 2 decimal places, -12.5 becomes "012.50" and
                // then "01250".
                DS = Math.Abs(_Value).ToString(Form, CultureInfo.InvariantCulture).Replace(".", "");
            }
            // More characters than tiles means the integer part does not fit. With 3 and 2 places,
            // 1234.5 formats to "123450", which is 6 characters for 5 tiles.
            if (DS.Length > (_IntegerDigit + _DecimalDigit))
            {
                DS = "OVR";
                // Left-pads "OVR" with spaces up to IntegerDigit, so with 5 integer places it
                // reads "  OVR" and sits at the right of the integer tiles.
                for (; DS.Length < _IntegerDigit; DS = (" " + DS)) ;
            }
            SizeF USize = G.MeasureString(_Unit, Font);

            // If the unit text is wider than the space inside the padding, the method returns and
            // nothing is painted, not even the background.
            if (USize.Width > Width - Padding.Left - Padding.Right) return;

            RectangleF TextRect, ValueRect, UnitRect, DateTimeRect;

            // Every branch below assigns all four rectangles. Empty rectangles stand for areas
            // that are not shown.
            switch (_TextPosition)
            {
                case TextPositions.Top:
                    // The caption row spans the inner width at the top, one text line high. The
                    // value and unit areas start below it after a second Padding.Top gap.
                    TextRect = new RectangleF(_BorderWidth + Padding.Left, _BorderWidth + Padding.Top, Width - _BorderWidth - Padding.Left - Padding.Right - _BorderWidth,
                                            TTSize.Height);
                    if (_DateTimeStateView == DateTimeStateViews.None)
                    {
                        // The unit column sits at the right edge with exactly the unit text's
                        // width. The value area takes the remaining width, minus one more
                        // Padding.Right as a gap.
                        UnitRect = new RectangleF(Width - Padding.Right - USize.Width, _BorderWidth + Padding.Top + TTSize.Height + Padding.Top, USize.Width,
                            Height - _BorderWidth - Padding.Top - TTSize.Height - Padding.Top - Padding.Bottom - _BorderWidth);
                        ValueRect = new RectangleF(_BorderWidth + Padding.Left, _BorderWidth + Padding.Top + TTSize.Height + Padding.Top,
                            Width - _BorderWidth - Padding.Left - Padding.Right - USize.Width - Padding.Right - _BorderWidth,
                                Height - _BorderWidth - Padding.Top - TTSize.Height - Padding.Top - Padding.Bottom - _BorderWidth);
                        DateTimeRect = new RectangleF();
                    }
                    else
                    {
                        // With a date-time line, one more text-line height plus Padding.Bottom is
                        // taken off the height of the value and unit areas.
                        UnitRect = new RectangleF(Width - _BorderWidth - Padding.Right - USize.Width, _BorderWidth + Padding.Top + TTSize.Height + Padding.Top,
                            USize.Width,
                            Height - _BorderWidth - Padding.Top - TTSize.Height - Padding.Top - 0 - Padding.Bottom - TTSize.Height - Padding.Bottom - _BorderWidth);
                        ValueRect = new RectangleF(_BorderWidth + Padding.Left, _BorderWidth + Padding.Top + TTSize.Height + Padding.Top,
                            Width - _BorderWidth - Padding.Left - Padding.Right - USize.Width - Padding.Right - _BorderWidth,
                                Height - _BorderWidth - Padding.Top - TTSize.Height - Padding.Top - 0 - Padding.Bottom - TTSize.Height - Padding.Bottom - _BorderWidth);
                        // The date-time line is one caption-text height, anchored to the bottom
                        // inside the border and padding.
                        DateTimeRect = new RectangleF(_BorderWidth + Padding.Left, Height - _BorderWidth - Padding.Bottom - TTSize.Height,
                            Width - _BorderWidth - Padding.Left - Padding.Right - _BorderWidth,
                            TTSize.Height);
                    }
                    break;
                case TextPositions.None:
                default:
                    // Left, Right and Bottom also land here, so they get no caption row.
                    TextRect = new RectangleF();
                    if (_DateTimeStateView == DateTimeStateViews.None)
                    {// No Text No State View
                        UnitRect = new RectangleF(Width - Padding.Right - USize.Width, Padding.Top, USize.Width, Height - Padding.Top - Padding.Bottom);
                        // This layout ignores the border width and leaves a fixed 3-pixel gap
                        // before the unit column.
                        ValueRect = new RectangleF(Padding.Left, Padding.Top, Width - Padding.Left - Padding.Right - 3 - UnitRect.Width, Height - Padding.Top - Padding.Bottom);
                        DateTimeRect = new RectangleF();
                    }
                    else
                    {
                        UnitRect = new RectangleF(Width - _BorderWidth - Padding.Right - USize.Width, _BorderWidth + Padding.Top, USize.Width, Height - _BorderWidth - Padding.Top - Padding.Bottom - TTSize.Height - Padding.Bottom - _BorderWidth);
                        ValueRect = new RectangleF(_BorderWidth + Padding.Left, _BorderWidth + Padding.Top,
                            Width - _BorderWidth - Padding.Left - Padding.Right - USize.Width - Padding.Right - _BorderWidth,
                            Height - _BorderWidth - Padding.Top - Padding.Bottom - TTSize.Height - Padding.Bottom - _BorderWidth);
                        DateTimeRect = new RectangleF(_BorderWidth + Padding.Left, Height - _BorderWidth - Padding.Bottom - TTSize.Height,
                            Width - _BorderWidth - Padding.Left - Padding.Right - _BorderWidth,
                            TTSize.Height);
                    }
                    break;
            }

            // This is zero when both place counts are 0. In that case DigitW below is a division
            // by zero and no tiles are drawn.
            int TotalDigitCount = _IntegerDigit + _DecimalDigit;
            // Shares the value width evenly after the gaps. For example, a width of 104 with 5
            // tiles and a 1-pixel gap gives (104 - 4) / 5 = 20 pixels per tile.
            float DigitW = (ValueRect.Width - (TotalDigitCount - 1) * _DigitSpace) / TotalDigitCount;
            float DigitH = Math.Max(ValueRect.Height, 0);
            SizeF StandardDS = G.MeasureString("0", Font);
            // Scales the font so one "0" fits the tile in both directions; the tighter ratio wins.
            // A tile of no size still gets a 1 px font, as a Font needs a positive size.
            float DigitAdj = Math.Min((DigitW / StandardDS.Width), (DigitH / StandardDS.Height));
            using Font DigitF = new Font(Font.Name, Math.Max(DigitAdj * Font.Size, 1), Font.Style | FontStyle.Bold, GraphicsUnit.Pixel);

            if (_BackgroundDrawNeed)
            {
                _BackgroundDrawNeed = false;
                _BackgroundBitmap?.Dispose();
                // Created from the paint Graphics so the bitmap matches the screen's resolution,
                // then filled with BackColor over the whole client area.
                _BackgroundBitmap = new Bitmap(Width, Height, G);
                using Graphics BMG = Graphics.FromImage(_BackgroundBitmap);

                using (var BackBrush = new SolidBrush(BackColor)) BMG.FillRectangle(BackBrush, ClientRectangle);
                if (_BorderWidth > 0)
                {
                    using Pen p = new Pen(_BorderColor, _BorderWidth);
                    // A pen stroke is centred on its path, so offsetting by half the width keeps
                    // the whole border inside the control.
                    BMG.DrawRectangle(p, _BorderWidth / 2, _BorderWidth / 2, Width - _BorderWidth, Height - _BorderWidth);
                }
                Text_Draw(BMG, TextRect, this._TextPosition, TT);

                // Print Counter Back
                for (int i = 0; i < _IntegerDigit; i++)
                {
                    // The tile x-position steps by one tile width plus one gap. With 20-pixel
                    // tiles and a 1-pixel gap, tiles start at 0, 21 and 42 from ValueRect.X.
                    float x = ValueRect.X + i * (DigitW + _DigitSpace);
                    RectangleF DigitBack = new RectangleF(x, ValueRect.Y, DigitW, DigitH);
                    BMG.FillRectangle(new SolidBrush(_IntegerBackColor), DigitBack);
                    if (_DigitGradient)
                    {
                        // The top band runs from the base colour lightened twice by
                        // ControlPaint.LightLight down to the base colour. The bottom band below
                        // reverses this, which gives the tile a rounded look.
                        RectangleF DigitBack2 = new RectangleF(DigitBack.X, DigitBack.Y, DigitBack.Width, (float)(0.3 * DigitBack.Height));
                        var GradientBrush = new LinearGradientBrush(DigitBack2, ControlPaint.LightLight(_IntegerBackColor), _IntegerBackColor, LinearGradientMode.Vertical);
                        BMG.FillRectangle(GradientBrush, DigitBack2);
                        DigitBack2 = new RectangleF(DigitBack.X, (float)(DigitBack.Y + 0.7 * DigitBack.Height), DigitBack.Width, (float)(0.3 * DigitBack.Height));
                        GradientBrush = new LinearGradientBrush(DigitBack2, _IntegerBackColor, ControlPaint.LightLight(_IntegerBackColor), LinearGradientMode.Vertical);
                        BMG.FillRectangle(GradientBrush, DigitBack2);
                    }
                }
                for (int i = 0; i < _DecimalDigit; i++)
                {
                    // Decimal tiles continue right after all integer tiles. With 3 integer tiles
                    // of 20 pixels and 1-pixel gaps, the first decimal tile starts at ValueRect.X
                    // + 63.
                    float x = ValueRect.X + IntegerDigit * (DigitW + _DigitSpace) + i * (DigitW + _DigitSpace);
                    RectangleF DigitBack = new RectangleF(x, ValueRect.Y, DigitW, DigitH);
                    BMG.FillRectangle(new SolidBrush(_DecimalBackColor), DigitBack);
                    if (_DigitGradient)
                    {
                        RectangleF DigitBack2 = new RectangleF(DigitBack.X, DigitBack.Y, DigitBack.Width, (float)(0.3 * DigitBack.Height));
                        var GradientBrush = new LinearGradientBrush(DigitBack2, ControlPaint.LightLight(_DecimalBackColor), _DecimalBackColor, LinearGradientMode.Vertical);
                        BMG.FillRectangle(GradientBrush, DigitBack2);
                        DigitBack2 = new RectangleF(DigitBack.X, (float)(DigitBack.Y + 0.7 * DigitBack.Height), DigitBack.Width, (float)(0.3 * DigitBack.Height));
                        GradientBrush = new LinearGradientBrush(DigitBack2, _DecimalBackColor, ControlPaint.LightLight(_DecimalBackColor), LinearGradientMode.Vertical);
                        BMG.FillRectangle(GradientBrush, DigitBack2);
                    }
                }

                Unit_Draw(BMG, UnitRect, _Unit);
            }
            // The background is drawn on every paint. Everything after this line is repainted each
            // time.
            G.DrawImageUnscaled(_BackgroundBitmap, 0, 0);

            // Print Counter Color
            G.ResetTransform();
            G.SmoothingMode = SmoothingMode.AntiAlias;
            G.PixelOffsetMode = PixelOffsetMode.HighQuality;
            // Moves the origin to the value area, so the tile rectangles below use offsets
            // relative to it. The transform is reset again before the date-time line is drawn.
            G.TranslateTransform(ValueRect.X, ValueRect.Y);
            int DS_Index = 0;

            for (int i = 0; i < _IntegerDigit; i++)
            {
                float x = i * (DigitW + _DigitSpace);
                RectangleF DigitBack = new RectangleF(x, 0, DigitW, DigitH);
                // When DS is shorter than the tile count, for example "NAN" across 5 tiles, the
                // extra tiles get an empty string and show only their background.
                String DigitT = (DS_Index < DS.Length) ? DS[DS_Index].ToString() : "";
                Digit_Draw(G, DigitBack, DigitF, _ValueIsHighlight ? _HighlightColor : _IntegerForeColor, DigitT);
                DS_Index++;
            }
            for (int i = 0; i < _DecimalDigit; i++)
            {
                float x = IntegerDigit * (DigitW + _DigitSpace) + i * (DigitW + _DigitSpace);
                RectangleF DigitBack = new RectangleF(x, 0, DigitW, DigitH);
                String DigitT = (DS_Index < DS.Length) ? DS[DS_Index].ToString() : "";
                Digit_Draw(G, DigitBack, DigitF, _ValueIsHighlight ? _HighlightColor : _DecimalForeColor, DigitT);
                DS_Index++;
            }

            G.ResetTransform();
            switch (_DateTimeStateView)
            {
                case DateTimeStateViews.DateTime:
                    // The clock is read only when a paint happens, so this line advances only when
                    // something else causes a repaint.
                    DateTime_Draw(G, DateTimeRect, System.DateTime.Now);
                    break;
                case DateTimeStateViews.ValueDateTime:
                    DateTime_Draw(G, DateTimeRect, _ValueDateTime);
                    break;
                case DateTimeStateViews.None:
                default:
                    break;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A resize changes the size of every rectangle and of the bitmap, so the background is
            // always rebuilt.
            Refresh(true);
        }

        /// <summary>
        /// Raises IntegerDigit when the magnitude needs more integer places than there are. It
        /// never lowers it.
        /// </summary>
        private void Digit_Check(double Val)
        {
            // Only magnitudes above 1 can widen the display. Zero and fractions never change
            // IntegerDigit.
            if (Math.Abs(Val) > 1)
            {
                double log10 = Math.Log10(Math.Abs(Val));
                // Counts integer digits, then adds one spare. For example, 1234.5 has log10 of
                // about 3.09, floor 3, giving 4 digits and 5 places.
                int DigitCount = (int)Math.Floor(log10) + 1;
                DigitCount++;

                if (IntegerDigit < DigitCount)
                {
                    // Goes through the property setter, which flags a background rebuild and
                    // repaints, so the new tile count appears immediately.
                    IntegerDigit = DigitCount;

                }
            }
        }
        private void HighlightStart()
        {
            // A HighlightTime of 0 or less disables highlighting, and the call then only repaints.
            if (_HighlightTime > 0)
            {
                _ValueIsHighlight = true;
                // The interval is set again on every start, so the latest HighlightTime applies.
                // The tick handler stops the timer after one interval.
                HighlightTimer.Interval = _HighlightTime;
                HighlightTimer.Start();
            }
            // Rebuilds the background only in the designer. At run time only the digits are
            // repainted, in the highlight colour while it lasts.
            Refresh(this.DesignMode);
        }
        /// <summary>
        /// Draws the caption in ForeColor, left-aligned. It draws only for TextPositions.Top, and
        /// every other position leaves the caption out.
        /// </summary>
        private void Text_Draw(Graphics G, RectangleF RectF, TextPositions TP, string TT)
        {
            switch (TP)
            {
                case TextPositions.Top:
                    G.DrawString(TT, Font, new SolidBrush(ForeColor), RectF, new StringFormat(StringFormat.GenericDefault) { Alignment = StringAlignment.Near });
                    break;
            }
        }
        /// <summary>
        /// Centres one character in its tile, using the scaled bold digit font built in OnPaint.
        /// </summary>
        private void Digit_Draw(Graphics G, RectangleF RF, Font CF, Color DC, string DS)
        {
            using Brush TB = new SolidBrush(DC);
            using var SF = new StringFormat(StringFormat.GenericTypographic) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            G.DrawString(DS, CF, TB, RF, SF);
        }
        /// <summary>
        /// The unit is drawn in black, centred in its column, using the control's font without
        /// scaling.
        /// </summary>
        private void Unit_Draw(Graphics G, RectangleF RectF, string U)
        {
            G.DrawString(U, Font, System.Drawing.Brushes.Black, RectF, new StringFormat(StringFormat.GenericTypographic) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
        }
        private void DateTime_Draw(Graphics G, RectangleF RF, DateTime DT)
        {
            // The timestamp uses a fixed year-month-day 24-hour format, drawn in black from the
            // top-left of its line.
            string BS = DT.ToString("yyyy-MM-dd HH:mm:ss");
            G.DrawString(BS, Font, new SolidBrush(System.Drawing.Color.Black), RF, new StringFormat(StringFormat.GenericTypographic) { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Near });
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing the container also disposes the highlight timer, which was created inside
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
