/*
 * Shows a caption and a value side by side, with the value rendered as a number with an optional
 * unit, a date, a date with time, or a free string, depending on ViewType. Each paint splits the
 * width between the caption and the value in proportion to their measured text widths, then scales
 * each font to fill its area. Setting a value starts a one-shot timer highlight that paints the
 * value background yellow until the tick repaints it normally, and an Error flag turns the
 * background red when no highlight is active.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace MiscLib.DataValue.Controls
{
    public class DataValueSmallTextControl : Control
    {
        public enum ViewTypes
        {
            Value,
            DateTime,
            String,
            Date
        }

        public enum HighlightTypes
        {
            None,
            ValueNew,
            ValueChange
        }

        #region defines

        /// <summary>
        /// SetBoundsCore raises any requested size below these limits, so the control is never
        /// smaller than 50 by 12 pixels.
        /// </summary>
        private const int MinWidth = 50;
        private const int MinHeight = 12;

        #endregion

        #region members

        private int _BorderWidth = 0;
        private Color _BorderColor = Color.Black;
        /// <summary>
        /// When true, the caption area has the fixed width _SplitterPos. Otherwise the width is
        /// shared by measured text width in OnPaint.
        /// </summary>
        private bool _SplitterFixed = false;
        private int _SplitterPos = 50;
        /// <summary>
        /// When false, the caption and value fonts keep the control's font size instead of scaling
        /// to their areas.
        /// </summary>
        private bool _TextAutoSize = true;
        private ViewTypes _ViewType = ViewTypes.Value;
        /// <summary>
        /// A .NET numeric format string applied to Value in the Value and String views. Empty means
        /// the default formatting.
        /// </summary>
        private String _Format = "";
        private Color _ValueBackColor = Control.DefaultBackColor;
        private Color _ValueForeColor = Color.Black;
        private String _Unit = "";

        private HighlightTypes _HighlightType = HighlightTypes.ValueChange;
        private int _HighlightTime = 500;
        private bool _ValueIsHighlight;
        private readonly Color _HighlightColor = Color.Yellow;
        private readonly Timer HighlightTimer;

        /// <summary>
        /// Starts as NaN, so an unset value shows the NaN symbol of the current culture.
        /// </summary>
        private double _Value = Double.NaN;
        private String _ValueStr = "";
        private bool _Error = false;
        private DateTime _ValueDateTime = DateTime.MinValue;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Properties
        [DefaultValue(0)]
        [Category("ValueText Setup")]
        public int BorderWidth
        {
            get { return _BorderWidth; }
            set { if (value != _BorderWidth) { _BorderWidth = value; Refresh(); } }
        }
        [DefaultValue(typeof(Color), "Black")]
        [Category("ValueText Setup")]
        public Color BorderColor
        {
            get { return _BorderColor; }
            set { if (value != _BorderColor) { _BorderColor = value; Refresh(); } }
        }

        /// <summary>
        /// Overridden only so that a caption change repaints at once.
        /// </summary>
        public override string Text { get => base.Text; set { if (value != base.Text) { base.Text = value; Refresh(); } } }
        [DefaultValue(500)]
        [Category("ValueText Setup")]
        public int HighlightTime { get { return _HighlightTime; } set { _HighlightTime = value; } }
        [DefaultValue(ViewTypes.Value)]
        [Category("ValueText Setup")]
        public ViewTypes ViewType
        {
            get { return _ViewType; }
            set { if (value != _ViewType) { _ViewType = value; HighlightStart(); Refresh(); } }
        }
        [DefaultValue("")]
        [Category("ValueText Setup")]
        public String Format { get { return _Format; } set { _Format = value; Refresh(); } }
        [DefaultValue("")]
        [Category("ValueText Setup")]
        public String Unit
        {
            get { return _Unit; }
            set { if (value != _Unit) { _Unit = value; HighlightStart(); Refresh(); } }
        }

        [DefaultValue(Double.NaN)]
        [Category("ValueText Value")]
        public double Value
        {
            get { return _Value; }
            set
            {
                // NaN never equals itself, so assigning NaN again always counts as a change.
                if (value != _Value)
                {
                    _Value = value;
                    if (_HighlightType == HighlightTypes.ValueChange)
                    { HighlightStart(); }
                    else
                    { Refresh(); }
                }
                if (_HighlightType == HighlightTypes.ValueNew)
                {
                    HighlightStart();
                }
            }
        }
        [DefaultValue("")]
        [Category("ValueText Value")]
        public String ValueStr { get { return _ValueStr; } set { if (value != _ValueStr) { _ValueStr = value; HighlightStart(); } } }
        [DefaultValue(typeof(Color), "Control")]
        [Category("ValueText Value")]
        public Color ValueBackColor
        {
            get { return _ValueBackColor; }
            set { if (value != _ValueBackColor) { _ValueBackColor = value; } }
        }
        [DefaultValue(false)]
        [Category("ValueText Value")]
        public bool Error
        {
            get { return _Error; }
            // Setting Error to true always restarts the highlight, even when it is already true.
            // Setting it to false acts only on a change.
            set { if (value != _Error || value) { _Error = value; HighlightStart(); Refresh(); } }
        }
        [Category("ValueText Value")]
        public DateTime ValueDateTime
        {
            get { return _ValueDateTime; }
            set { if (value != _ValueDateTime) { _ValueDateTime = value; HighlightStart(); Refresh(); } }
        }

        #endregion

        #region Event_Handlers

        public DataValueSmallTextControl()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            HighlightTimer = new Timer(components);
            HighlightTimer.Tick += new EventHandler(HighlightTimer_Tick);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics G = e.Graphics;
            if (_BorderWidth > 0)
            {
                // The border is inset by half the pen width, because strokes are centred on their
                // path.
                using (var BorderPen = new Pen(_BorderColor, _BorderWidth)) G.DrawRectangle(BorderPen, _BorderWidth / 2f, _BorderWidth / 2f, this.Width - _BorderWidth, this.Height - _BorderWidth);
            }
            RectangleF TextRect, ValueRect;

            SizeF TTSize = G.MeasureString(Text, this.Font);
            String SVal;
            switch (_ViewType)
            {
                case ViewTypes.Date:
                    SVal = _ValueDateTime.ToString("yyyy-MM-dd");
                    break;
                case ViewTypes.DateTime:
                    // The embedded newline puts the date and time on two lines, and Value_Draw
                    // sizes the font for that line count.
                    SVal = _ValueDateTime.ToString("yyyy-MM-dd\nHH:mm:ss");
                    break;
                case ViewTypes.String:
                    // Falls back to the formatted Value only when ValueStr is null. An empty
                    // string is shown as empty.
                    SVal = _ValueStr ?? _Value.ToString(_Format);
                    break;
                case ViewTypes.Value:
                default:
                    SVal = _Value.ToString(_Format);
                    // The unit is appended only in the Value view.
                    if (!String.IsNullOrEmpty(_Unit)) SVal = SVal + " " + _Unit;
                    break;
            }
            SizeF VVSize = G.MeasureString(SVal, this.Font);
            // The caption's share of the width. For example, a 40-pixel caption with a 60-pixel
            // value gives 0.4, so the caption gets 40% of the space left after the gaps.
            float TextHW = TTSize.Width / (TTSize.Width + VVSize.Width);
            if (_SplitterFixed)
            {
                TextRect = new RectangleF(this.Padding.Left, this.Padding.Top, this._SplitterPos, (this.Height - this.Padding.Top - this.Padding.Bottom));
                ValueRect = new RectangleF(this.Padding.Left + TextRect.Width + 3, this.Padding.Top, this.Width - this.Padding.Left - this.Padding.Right - TextRect.Width - 3, (this.Height - this.Padding.Top - this.Padding.Bottom));
            }
            else
            {
                TextRect = new RectangleF(this.Padding.Left + 1, this.Padding.Top + 1, (this.Width - this.Padding.Left - this.Padding.Right - 3 - 2) * TextHW, (this.Height - this.Padding.Top - this.Padding.Bottom - 2));
                // The value area is also shifted down by the border width and shrunk by it, with 3
                // pixels kept between caption and value.
                ValueRect = new RectangleF(this.Padding.Left + 1 + TextRect.Width + 3, this.Padding.Top + _BorderWidth + 1, this.Width - this.Padding.Left - this.Padding.Right - TextRect.Width - 3 - 2 - _BorderWidth, (this.Height - this.Padding.Top - this.Padding.Bottom - 2 - _BorderWidth));
            }

            Text_Draw(G, TextRect, Text);
            Color BC;
            if (_ValueIsHighlight)
            {
                BC = _HighlightColor;
            }
            else
            {
                // The highlight takes precedence over the error red, so a highlighted error
                // appears yellow until the timer ends.
                BC = this._Error ? Color.Red : _ValueBackColor;
            }
            Value_Draw(G, ValueRect, BC, SVal);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // Enforcing the minimum here catches every way bounds can change, including designer
            // drags, Size and Width assignments.
            if (width < MinWidth) { width = MinWidth; }
            if (height < MinHeight) { height = MinHeight; }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>
        /// Clears the highlight after one interval and repaints, which returns the background to
        /// the error or normal colour.
        /// </summary>
        private void HighlightTimer_Tick(object sender, EventArgs e)
        {
            _ValueIsHighlight = false;
            HighlightTimer.Stop();
            Refresh();

        }

        private void HighlightStart()
        {
            if (_HighlightTime > 0)
            {
                _ValueIsHighlight = true;
                HighlightTimer.Interval = _HighlightTime;
                HighlightTimer.Start();
            }
            // Repaints even when highlighting is disabled, so callers can rely on this call to
            // show the new state.
            Refresh();
        }
        #endregion

        private void Text_Draw(Graphics G, RectangleF RectF, string TT)
        {
            Font F;
            float AdjR1;
            float AdjR2;

            // Scale factors for height and width. For example, a 30-pixel-high area with a
            // 15-pixel font line gives 2, and if the width ratio is 1.5, the smaller, 1.5, wins.
            AdjR1 = RectF.Height / this.Font.GetHeight();
            // An empty caption keeps a width factor of 1, which avoids dividing by its zero width.
            AdjR2 = String.IsNullOrEmpty(TT) ? 1 : RectF.Width / G.MeasureString(TT, this.Font).Width;
            float AdjTextSize = this._TextAutoSize ? Math.Min(AdjR2, AdjR1) : 1;

            // A new font is built on each paint and disposed right after drawing.
            F = new Font(this.Font.Name, this.Font.Size * AdjTextSize);
            using (F)
            using (var SF = new StringFormat(StringFormat.GenericDefault) { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center })
                G.DrawString(TT, F, System.Drawing.Brushes.Black, RectF, SF);
        }

        private void Value_Draw(Graphics G, RectangleF RectF, Color BC, string TT)
        {
            // An area under one pixel in either direction is skipped entirely, including its
            // background fill.
            if ((RectF.Height < 1) || (RectF.Width < 1)) return;
            using (var BackBrush = new SolidBrush(BC)) G.FillRectangle(BackBrush, RectF);

            // Counts lines across all newline styles, so the height factor below gives each line
            // an equal share of the area.
            int TLines = TT.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None).Length;

            float AdjR1 = RectF.Height / (this.Font.GetHeight() * TLines);
            float AdjR2 = RectF.Width / G.MeasureString(TT, this.Font).Width;
            // A NaN ratio falls back to 1, which leaves the width factor neutral.
            if (float.IsNaN(AdjR2)) AdjR2 = 1;
            float AdjTextSize = this._TextAutoSize ? Math.Min(AdjR2, AdjR1) : 1;

            using Font F = new Font(this.Font.Name, this.Font.Size * AdjTextSize);

            G.SmoothingMode = SmoothingMode.HighQuality;
            G.PixelOffsetMode = PixelOffsetMode.HighQuality;
            using var ForeBrush = new SolidBrush(this._ValueForeColor);
            G.DrawString(TT, F, ForeBrush, RectF, new StringFormat(StringFormat.GenericDefault) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
        }

        protected override void Dispose(bool disposing)
        {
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
