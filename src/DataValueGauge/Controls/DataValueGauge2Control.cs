/*
 * Draws a value as a needle on an analog dial, with a labelled scale, optional coloured range
 * bands, a caption, a value readout and a right-click menu for scale settings. Setters store a
 * value, then call Refresh(true) when the static dial changes, or a plain or false refresh when
 * only the needle, hub or readout changes. OnPaint works out the layout on every paint, rebuilds a
 * cached background bitmap only when flagged, and then draws the foreground over it. Timers step
 * the needle toward its clamped target, end a half-second hub highlight and periodically recompute
 * automatic scale ends, which are kept in separate current min/max fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MiscLib.DataValueGauge.Controls
{
    /// <summary>
    /// DataValueGauge2Control class.
    /// </summary>
    [Description("Displays a value on an analog gauge. Raises an event if the value enters one of the definable ranges.")]
    public class DataValueGauge2Control : Control
    {
        #region Constants and Types

        /// <summary>
        /// The Text positions.
        /// </summary>
        public enum TextPositions
        {
            /// <summary>
            /// None makes OnPaint give the whole padded area to the scale, with no caption. Top and
            /// Bottom reserve a horizontal caption strip one text line high. Left and Right reserve
            /// a vertical strip one text line wide.
            /// </summary>
            None = 0,
            Top,
            Left,
            Bottom,
            Right
        }

        /// <summary>
        /// The Value 3 phases method.
        /// </summary>
        public enum Value3Types
        {
            /// <summary>
            /// With None, Value is set directly and the readout shows it alone. With Separate, the
            /// three phase values are appended to the readout but Value is not derived from them.
            /// With Average and Sum, ValueCompute recalculates Value from the phases each time a
            /// phase changes.
            /// </summary>
            None = 0,
            Separate,
            Average,
            Sum
        }

        /// <summary>
        /// The Highlight types.
        /// </summary>
        public enum HighlightTypes
        {
            None = 0,
            ValueNew,
            ValueChange
        }

        #endregion

        #region Accessing

        /// <summary>
        /// The text position.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(TextPositions.Top)]
        public TextPositions TextPosition
        {
            get => _TextPosition;
            set
            {
                // Setters in this class skip unchanged values. Refresh(true) marks the cached
                // background bitmap stale, so OnPaint rebuilds the whole dial before drawing the
                // needle.
                if (value != _TextPosition)
                {
                    _TextPosition = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The start Angle of base-Arc.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Arc")]
        [Description("The start angle of the base arc.")]
        [Browsable(true)]
        public int BaseArcStart
        {
            get => _BaseArcStart;
            set
            {
                // Angles are in degrees as GDI+ measures them: 0 points right and positive angles
                // turn clockwise on screen. The default start of 135 is therefore lower left, and
                // the default sweep of 270 ends at lower right.
                if (value != _BaseArcStart)
                {
                    _BaseArcStart = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The sweep Angle of base-Arc.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Arc")]
        [Description("The sweep angle of the base arc.")]
        [Browsable(true)]
        public int BaseArcSweep
        {
            get => _BaseArcSweep;
            set
            {
                // OnPaint samples the arc in steps of sweep/100 while the angle is below the
                // sweep, and every value-to-angle mapping multiplies by it. A sweep of zero or
                // less therefore samples nothing.
                if (value != _BaseArcSweep)
                {
                    _BaseArcSweep = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The width of base-Arc.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Arc")]
        [Description("The width of the base arc.")]
        [Browsable(true)]
        public int BaseArcWidth
        {
            get => _BaseArcWidth;
            set
            {
                if (value != _BaseArcWidth)
                {
                    _BaseArcWidth = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The color of base-Arc.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Arc")]
        [Description("The color of the base arc.")]
        [Browsable(true)]
        public Color BaseArcColor
        {
            get => _BaseArcColor;
            set
            {
                if (value != _BaseArcColor)
                {
                    _BaseArcColor = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The Scale Values multiplier.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        [Browsable(true)]
        [DefaultValue(0)]
        public int ScaleExponent
        {
            get => _ScaleExponent;
            set
            {
                // Scale labels are divided by 10 to this power, and the unit prefix is chosen from
                // this plus ValueExponent. With exponent 3, a tick at 2000 is labelled 2, and unit
                // V becomes kV when ValueExponent is 0.
                if (value != _ScaleExponent)
                {
                    _ScaleExponent = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// Flag: scale minimum is computed automatically.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Scales")]
        [Description("The minimum value enable automatic compute.")]
        [DefaultValue(false)]
        public bool ScaleMinAuto
        {
            get => _ScaleMinAuto;
            set
            {
                if (value != _ScaleMinAuto)
                {
                    _ScaleMinAuto = value;
                    // Turning auto on snaps the displayed minimum to the step below the present
                    // value, and turning it off restores the configured minimum. The periodic
                    // timer is not started here; ScaleTimerStart runs on the next Value
                    // assignment.
                    _ScaleMinCurr = value ? ScaleMinCompute(_Value) : _ScaleMinValue;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The minimum Value of the scale.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Scales")]
        [Description("The minimum value to show on the scale.")]
        [Browsable(true)]
        public float ScaleMinValue
        {
            get => _ScaleMinValue;
            set
            {
                // A minimum that is not below the configured maximum is silently ignored, so the
                // configured span stays positive. When raising both limits, set the maximum first.
                if (value < _ScaleMaxValue)
                {
                    if (value != _ScaleMinValue)
                    {
                        // Both the configured and the displayed minimum change, so any
                        // auto-computed or menu-set minimum is overridden at once.
                        _ScaleMinValue = _ScaleMinCurr = value;
                        // The needle target is clamped to the configured limits, and the hand
                        // timer is started so the needle glides to its new position.
                        _ValueDraw = Math.Min(
                            Math.Max(_Value, _ScaleMinValue),
                            _ScaleMaxValue);
                        HandTimer.Enabled = true;
                        Refresh(true);
                    }
                }
            }
        }

        /// <summary>
        /// Flag: scale maximum is computed automatically.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Scales")]
        [Description("The maximum value enable automatic compute.")]
        [DefaultValue(false)]
        public bool ScaleMaxAuto
        {
            get => _ScaleMaxAuto;
            set
            {
                if (value != _ScaleMaxAuto)
                {
                    _ScaleMaxAuto = value;
                    _ScaleMaxCurr = value ? ScaleMaxCompute(_Value) : _ScaleMaxValue;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The maximum Value of the scale.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Scales")]
        [Description("The maximum value to show on the scale.")]
        [Browsable(true)]
        public float ScaleMaxValue
        {
            get => _ScaleMaxValue;
            set
            {
                // This mirrors ScaleMinValue: a maximum not above the configured minimum is
                // ignored. When lowering both limits, set the minimum first.
                if (value > _ScaleMinValue)
                {
                    if (value != _ScaleMaxValue)
                    {
                        _ScaleMaxValue = _ScaleMaxCurr = value;
                        _ValueDraw = Math.Min(
                            Math.Max(_Value, _ScaleMinValue),
                            _ScaleMaxValue);
                        HandTimer.Enabled = true;
                        Refresh(true);
                    }
                }
            }
        }

        /// <summary>
        /// The format of scale Values.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Scales")]
        [Description("The format value of scale values.")]
        [Browsable(true)]
        [DefaultValue("")]
        public string ScaleFormat
        {
            get => _ScaleFormat;
            set
            {
                if (value != _ScaleFormat)
                {
                    _ScaleFormat = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// Count of the Ticks.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Scales")]
        [Description("The count value of the major scale lines.")]
        [Browsable(true)]
        [DefaultValue(6)]
        public int ScaleLinesMajorCount
        {
            get => _ScaleLinesMajorCount;
            set
            {
                // Zero or negative counts are ignored, which keeps the major step in OnPaint
                // finite. As a result, the menu's decrease item cannot take the count below 1.
                if (value > 0)
                {
                    if (value != _ScaleLinesMajorCount)
                    {
                        _ScaleLinesMajorCount = value;
                        Refresh(true);
                    }
                }
            }
        }

        /// <summary>
        /// The width of ScaleLinesMajor.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Scales")]
        [Description("The width of the major scale lines.")]
        [Browsable(true)]
        public int ScaleLinesMajorWidth
        {
            get => _ScaleLinesMajorWidth;
            set
            {
                if (value != _ScaleLinesMajorWidth)
                {
                    _ScaleLinesMajorWidth = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// Array ranges enabled.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Ranges")]
        [Browsable(false)]
        public bool[] RangesEnabled
        {
            get => _RangeEnabled;

            // The setter stores the array as given. The drawing loop and the per-range properties
            // index it from 0 to RangeCount - 1, so a replacement array needs at least five
            // elements. The same holds for the three range arrays below.
            set => _RangeEnabled = value;
        }

        /// <summary>
        /// Array ranges color.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Browsable(false)]
        public Color[] RangesColor
        {
            get => _RangeColor;

            set => _RangeColor = value;
        }

        /// <summary>
        /// Array ranges start Value.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Browsable(false)]
        public float[] RangesStartValue
        {
            get => _RangeStartValue;

            set => _RangeStartValue = value;
        }

        /// <summary>
        /// Array ranges stop Value.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Browsable(false)]
        public float[] RangesStopValue
        {
            get => _RangeStopValue;

            set => _RangeStopValue = value;
        }

        /// <summary>
        /// The index of range.
        /// </summary>
        [Category("AGauge Ranges")]
        [Description("The range index. set this to a value of 0 up to 4 to change the corresponding range's properties.")]
        [Browsable(true)]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        public int Range_Idx
        {
            get => _RangeIdx;

            set
            {
                // Indexes outside 0 to RangeCount - 1 are ignored. The index only selects which
                // slot RangeEnabled, RangeColor, RangeStartValue and RangeStopValue read and
                // write. RefreshProperties.All makes the designer re-read those four after it
                // changes.
                if (value >= 0 && value < RangeCount)
                {
                    if (value != _RangeIdx)
                    {
                        _RangeIdx = value;
                        Refresh(true);
                    }
                }
            }
        }

        /// <summary>
        /// Flag: range enabled.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Ranges")]
        [Description("Enables or disables the range selected by Range_Idx.")]
        [Browsable(true)]
        public bool RangeEnabled
        {
            get => _RangeEnabled[_RangeIdx];
            set
            {
                // Writes go into the stored array in place, so the array a caller passed to
                // RangesEnabled sees the change too.
                if (value != _RangeEnabled[_RangeIdx])
                {
                    _RangeEnabled[_RangeIdx] = value;
                    RangesEnabled = _RangeEnabled;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The range color.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Ranges")]
        [Description("The color of the range.")]
        [Browsable(true)]
        public Color RangeColor
        {
            get => _RangeColor[_RangeIdx];
            set
            {
                if (value != _RangeColor[_RangeIdx])
                {
                    _RangeColor[_RangeIdx] = value;
                    RangesColor = _RangeColor;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The range start Value.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Ranges")]
        [Description("The start value of the range, must be less than RangeEndValue.")]
        [Browsable(true)]
        public float RangeStartValue
        {
            get => _RangeStartValue[_RangeIdx];
            set
            {
                // A start that is not below the stop of the same slot is ignored, so to move a
                // range upward past its old stop, set the stop first. A range may reach beyond the
                // scale, because OnPaint clips it to the displayed ends.
                if (value < _RangeStopValue[_RangeIdx])
                {
                    if (value != _RangeStartValue[_RangeIdx])
                    {
                        _RangeStartValue[_RangeIdx] = value;
                        RangesStartValue = _RangeStartValue;
                        Refresh(true);
                    }
                }
            }
        }

        /// <summary>
        /// The range stop Value.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge Ranges")]
        [Description("The end value of the range. Must be greater than RangeStartValue.")]
        [Browsable(true)]
        public float RangeStopValue
        {
            get => _RangeStopValue[_RangeIdx];
            set
            {
                // A stop that is not above the slot's start is ignored, so to move a range
                // downward past its old start, set the start first.
                if (value > _RangeStartValue[_RangeIdx])
                {
                    if (value != _RangeStopValue[_RangeIdx])
                    {
                        _RangeStopValue[_RangeIdx] = value;
                        RangesStopValue = _RangeStopValue;
                        Refresh(true);
                    }
                }
            }
        }

        /// <summary>
        /// The physical dimension.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        [Description("The unit.")]
        [Browsable(true)]
        public string Unit
        {
            get => _Unit;
            set
            {
                // The unit appears in square brackets in the readout. When the dial radius exceeds
                // 50 pixels, it also appears in bold inside the dial, with the prefix from
                // MultiplyPrefix.
                if (value != _Unit)
                {
                    _Unit = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        [Browsable(true)]
        [DefaultValue("0")]
        public string ValueFormat
        {
            get => _ValueFormat;
            set
            {
                // There is no refresh here because the readout is formatted on every paint, so the
                // new format shows at the next repaint.
                if (value != _ValueFormat)
                {
                    _ValueFormat = value;
                }
            }
        }

        /// <summary>
        /// The font of Value.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        [Browsable(true)]
        [DefaultValue(typeof(Font), "Microsoft Sans Serif, 8.25pt")]
        public Font ValueFont
        {
            get => _ValueFont;
            set
            {
                // OnPaint measures the readout with this font, while Value_Draw builds bold and
                // regular fonts from only its name and size.
                if (value != _ValueFont)
                {
                    _ValueFont = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The auto size of Value font.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool ValueFontAutosize
        {
            get => _ValueFontAutosize;
            set
            {
                // When on, OnPaint reserves at most 12 pixels, or a tenth of the control height,
                // for the readout, and Value_Draw scales the font to fit that strip.
                if (value != _ValueFontAutosize)
                {
                    _ValueFontAutosize = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The triple gauge.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        [Description("Triple gauge Value compute.")]
        [Browsable(true)]
        [DefaultValue(Value3Types.None)]
        public Value3Types Value3Type
        {
            get => _Value3Type;
            set
            {
                // The plain Refresh keeps the cached background, since only the readout prefix and
                // phase list depend on this setting. Value itself is not recomputed until a phase
                // value next changes.
                if (value != _Value3Type)
                {
                    _Value3Type = value;
                    Refresh();
                }
            }
        }

        /// <summary>
        /// The Value on top text.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        [Description("The Value.")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool ValueView
        {
            get => _ValueView;
            set
            {
                if (value != _ValueView)
                {
                    // Showing the readout takes a strip at the bottom of the layout, or just above
                    // a bottom caption. That shrinks the dial, so the background is rebuilt.
                    _ValueView = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The Value exponent.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        [Browsable(true)]
        [DefaultValue(0)]
        public int ValueExponent
        {
            get => _ValueExponent;
            set
            {
                if (value != _ValueExponent)
                {
                    // This exponent is used only for the unit prefix drawn inside the dial; the
                    // readout number itself is not scaled by it.
                    _ValueExponent = value;
                    Refresh(true);
                }
            }
        }

        /// <summary>
        /// The Value.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        [Description("The Value.")]
        [Browsable(true)]
        [DefaultValue(Single.NaN)]
        public float Value
        {
            get => _Value;
            set
            {
                // NaN never equals itself, so assigning NaN always takes this branch and starts
                // the highlight again.
                if (value != _Value)
                {
                    ValueHighlight();
                    _Value = value;
                    // HandTarget clamps the new value to the displayed scale and starts the needle
                    // animation. For example, 80 on a -50 to 50 scale puts the needle at 50, and
                    // OnPaint fills the hub red.
                    HandTarget();

                    // Outside the designer only the foreground is repainted, because the needle
                    // and readout are not part of the cached background. In the designer the whole
                    // dial is rebuilt.
                    Refresh(DesignMode);
                }

                // This runs on every assignment, changed or not, so the state of the 30-second
                // auto-scale timer follows the current auto flags.
                ScaleTimerStart();
            }
        }

        /// <summary>
        /// The Value phase R.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        public float ValueR
        {
            get => _ValueR;
            set
            {
                if (value != _ValueR)
                {
                    // With Average or Sum, ValueCompute assigns Value and so runs the full Value
                    // setter. With the other modes, only the readout's phase list changes.
                    _ValueR = value;
                    ValueCompute();
                    Refresh();
                }
            }
        }

        /// <summary>
        /// The Value phase S.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        public float ValueS
        {
            get => _ValueS;
            set
            {
                if (value != _ValueS)
                {
                    _ValueS = value;
                    ValueCompute();
                    Refresh();
                }
            }
        }

        /// <summary>
        /// The Value phase T.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        public float ValueT
        {
            get => _ValueT;
            set
            {
                if (value != _ValueT)
                {
                    _ValueT = value;
                    ValueCompute();
                    Refresh();
                }
            }
        }

        /// <summary>
        /// The error flag.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        [Category("AGauge")]
        public bool Error { get; set; }

        #endregion

        #region Fields

        private TextPositions _TextPosition = TextPositions.Top;
        private bool _ValueView = false;
        private Value3Types _Value3Type = Value3Types.None;
        private string _Unit = "";

        private int _ValueExponent = 0;
        private string _ValueFormat = "0";
        private Font _ValueFont = new Font(
                "Microsoft Sans Serif", 8.25f,
                FontStyle.Regular,
                GraphicsUnit.Point,
                ((byte)(238)));
        private bool _ValueFontAutosize = false;
        /// <summary>
        /// The flag is set by ValueHighlight and cleared by the highlight timer's tick. While it is
        /// set, OnPaint fills the hub yellow.
        /// </summary>
        private bool _ValueHighlight;

        /// <summary>
        /// All values start as NaN. The readout formats NaN as text, and Hand_Draw treats a NaN
        /// needle position as no needle.
        /// </summary>
        private float _Value = Single.NaN;
        private float _ValueR = Single.NaN;
        private float _ValueS = Single.NaN;
        private float _ValueT = Single.NaN;

        /// <summary>
        /// OnPaint recomputes the centre and radius on every paint. OnMouseClick also reads them to
        /// decide whether a click hit the dial.
        /// </summary>
        private PointF _ArcCenter;
        private int _ArcRadius;

        /// <summary>
        /// _ValueDraw is the needle's target, meaning the value clamped to the scale. _HandDraw is
        /// the position actually drawn, which the hand timer moves toward the target.
        /// </summary>
        private float _ValueDraw = Single.NaN;
        private float _HandDraw = Single.NaN;

        private Color _BaseArcColor = Color.Black;
        private int _BaseArcStart = 135;
        private int _BaseArcSweep = 270;
        private int _BaseArcWidth = 2;

        private int _ScaleExponent = 0;
        private float _ScaleMinValue = -50;
        private bool _ScaleMinAuto = false;
        /// <summary>
        /// The Curr fields hold the scale ends actually drawn. They start equal to the configured
        /// ScaleMinValue and ScaleMaxValue, and automatic scaling, the reset methods and the
        /// context menu move them.
        /// </summary>
        private float _ScaleMinCurr = -50;
        private float _ScaleMaxValue = 50;
        private bool _ScaleMaxAuto = false;
        private float _ScaleMaxCurr = 50;
        private Timer ScaleTimer;
        private string _ScaleFormat = "";
        private Color _ScaleLinesInterColor = Color.Black;
        private int _ScaleLinesInterWidth = 1;
        private Color _ScaleLinesMajorColor = Color.Black;
        private int _ScaleLinesMajorWidth = 2;
        private int _ScaleLinesMajorCount = 6;
        /// <summary>
        /// This is the number of minor intervals between major lines. With 10 there are nine minor
        /// ticks, and the fifth is drawn longer as the midpoint mark.
        /// </summary>
        private int _ScaleLinesMinorNumOf = 10;
        private Color _ScaleLinesMinorColor = Color.Black;
        private int _ScaleLinesMinorWidth = 1;

        /// <summary>
        /// There is a fixed number of range slots. The default start and stop arrays tile -50 to 50
        /// in five bands of 20 units, and all of them are disabled at first.
        /// </summary>
        private const int RangeCount = 5;

        private int _RangeIdx = 0;
        private bool[] _RangeEnabled = new bool[RangeCount];
        private Color[] _RangeColor = {
                Color.Red, Color.Orange, Color.Green, Color.Orange, Color.Red };
        private float[] _RangeStartValue = {
                -50.0f, -30.0f, -10.0f, 10.0f, 30.0f };
        private float[] _RangeStopValue = {
                -30.0f, -10.0f, 10.0f, 30.0f, 50.0f };

        private Color _HandColor = Color.DarkRed;
        private Color _HandCenterColor = Color.DarkRed;
        private int _HandWidth = 2;
        private Timer HandTimer;

        private PointF _MouseLocation;

        /// <summary>
        /// Refresh(true) sets this flag, and OnPaint clears it once it has rebuilt
        /// _BackgroundBitmap. While the flag is false, OnPaint only copies the bitmap and draws the
        /// foreground.
        /// </summary>
        private bool _BackgroundDrawNeed = true;
        private Bitmap _BackgroundBitmap;
        private Timer HighlightTimer;
        /// <summary>
        /// This container owns the three timers. InitializeComponent creates it, and Dispose
        /// releases it.
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Interface

        /// <summary>
        /// Method Refresh.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        public void Refresh(bool Need)
        {
            // The flag is assigned before the base Refresh, which invalidates the control and
            // repaints it immediately, so OnPaint sees the new flag.
            _BackgroundDrawNeed = Need;
            Refresh();
        }

        /// <summary>
        /// Method ScaleMinReset.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        public void ScaleMinReset()
        {
            // This recomputes the displayed minimum from the current value's step, then retargets
            // the needle because the clamp range moved, then rebuilds the dial. For example, Value
            // -25 gives a minimum of -30.
            _ScaleMinCurr = ScaleMinCompute(Value);
            HandTarget();
            Refresh(true);
        }

        /// <summary>
        /// Method ScaleMaxReset.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        public void ScaleMaxReset()
        {
            // For example, Value 25 gives a displayed maximum of 30.
            _ScaleMaxCurr = ScaleMaxCompute(Value);
            // Both ends at zero would make the span a zero divisor in the angle formulas, so the
            // maximum is raised to 1.
            if (_ScaleMaxCurr == 0 && _ScaleMinCurr == 0)
            {
                _ScaleMaxCurr = 1;
            }

            HandTarget();
            Refresh(true);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DataValueGauge2Control"/> class.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        public DataValueGauge2Control()
        {
            // InitializeComponent creates the components container that the timers below are added
            // to, so it must run first.
            InitializeComponent();

            // Double buffering keeps the bitmap copy and the foreground drawing in OnPaint from
            // flickering.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Each timer is created in the container so that Dispose releases it. The hand timer
            // keeps the WinForms default interval, while the other two set their intervals before
            // they start.
            HighlightTimer = new Timer(components);
            HighlightTimer.Tick += Handler_NewValueTimer_Tick;

            HandTimer = new Timer(components);
            HandTimer.Tick += Handler_HandTimer_Tick;

            ScaleTimer = new Timer(components);
            ScaleTimer.Tick += Handler_ScaleTimer_Tick;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clamps the raw value between the displayed scale ends to get the needle target. The hand
        /// timer starts only when the drawn needle is not already at that target. A NaN value stays
        /// NaN through the clamp.
        /// </summary>
        private void HandTarget()
        {
            _ValueDraw = Math.Min(
                Math.Max(_Value, _ScaleMinCurr),
                 _ScaleMaxCurr);
            if (_HandDraw != _ValueDraw)
            {
                HandTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Every 30 seconds the timer handler recalculates whichever ends are automatic, which lets
        /// the scale shrink again after a peak. With neither end automatic, the timer is stopped.
        /// </summary>
        private void ScaleTimerStart()
        {
            if (_ScaleMaxAuto || _ScaleMinAuto)
            {
                ScaleTimer.Interval = 30000;
                ScaleTimer.Enabled = true;
            }
            else
            {
                ScaleTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Maps the combined exponent to an SI-style prefix: 3 gives k, -3 gives m and -6 gives u.
        /// Any exponent not listed, such as 6 or -1, gives an empty prefix.
        /// </summary>
        private string MultiplyPrefix(
            int MultExp,
            int ValueExp)
        {
            string S;
            switch (MultExp + ValueExp)
            {
                case 3: S = "k"; break;
                case 2: S = "h"; break;
                case 1: S = "da"; break;
                case 0: S = ""; break;
                case -3: S = "m"; break;
                case -6: S = "u"; break;
                default: S = ""; break;
            }

            return S;
        }

        /// <summary>
        /// Average divides the phase sum by 3, so 229, 231 and 230 give 230. None and Separate
        /// leave Value alone. A NaN phase makes the result NaN.
        /// </summary>
        private void ValueCompute()
        {
            switch (_Value3Type)
            {
                case Value3Types.Average:
                    Value = (_ValueR + _ValueS + _ValueT) / 3; break;
                case Value3Types.Sum:
                    Value = (_ValueR + _ValueS + _ValueT); break;
            }
        }

        /// <summary>
        /// Sets the highlight flag and starts a 500 ms timer whose tick clears it. Meanwhile,
        /// OnPaint paints the hub yellow.
        /// </summary>
        private void ValueHighlight()
        {
            _ValueHighlight = true;
            HighlightTimer.Interval = 500;
            HighlightTimer.Start();
        }

        /// <summary>
        /// Returns the spread of the phase magnitudes divided by the magnitude of their mean. For
        /// example, 230, 230 and 150 give (230 - 150) / 203.3 = 0.39, above OnPaint's 0.30
        /// threshold, while 230, 220 and 200 give 0.14. While the phases are NaN the result is NaN,
        /// and no mark is drawn.
        /// </summary>
        private float AsymmetricCompute()
        {
            // Compute Asymmetry
            float max = Math.Max(Math.Abs(_ValueR),
                     Math.Max(Math.Abs(_ValueS),
                              Math.Abs(_ValueT)));
            float min = Math.Min(Math.Abs(_ValueR),
                     Math.Min(Math.Abs(_ValueS),
                              Math.Abs(_ValueT)));
            float avg = Math.Abs(_ValueR + _ValueS + _ValueT) / 3;
            return (max - min) / avg;
        }

        /// <summary>
        /// Draws the caption inside its strip. Top and Bottom align the text to the strip's top or
        /// bottom edge, and Left and Right use vertical-text flags. Any other position draws
        /// nothing.
        /// </summary>
        private void Text_Draw(
            Graphics G,
            RectangleF RectF,
            TextPositions TP,
            string TT)
        {
            switch (TP)
            {
                case TextPositions.Top:
                    G.DrawString(TT,
                        Font,
                        Brushes.Black,
                        RectF,
                        new StringFormat(StringFormat.GenericDefault)
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Near
                        });
                    break;

                case TextPositions.Left:
                    G.DrawString(TT,
                        Font,
                        new SolidBrush(Color.Black),
                        RectF,
                        new StringFormat(StringFormat.GenericDefault)
                        {
                            FormatFlags =
                           StringFormatFlags.DirectionRightToLeft
                          | StringFormatFlags.DirectionVertical,
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Near
                        });
                    break;

                case TextPositions.Bottom:
                    G.DrawString(TT,
                        Font,
                        new SolidBrush(Color.Black),
                        RectF,
                        new StringFormat(StringFormat.GenericDefault)
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Far
                        });
                    break;

                case TextPositions.Right:
                    G.DrawString(TT,
                        Font,
                        new SolidBrush(Color.Black),
                        RectF,
                        new StringFormat(StringFormat.GenericDefault)
                        {
                            FormatFlags =
                           StringFormatFlags.DirectionRightToLeft
                          | StringFormatFlags.DirectionVertical,
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Near
                        });
                    break;
            }
        }

        /// <summary>
        /// Draws a three-armed orange mark. Its arms are 10 pixels long at -90, 30 and 150 degrees,
        /// 120 apart, with a 4-pixel dot on each tip, and its centre is 4 * Radius below the dial
        /// centre. OnPaint passes twice the hub radius, so with the default hand width of 2 the
        /// mark sits 32 pixels below the centre.
        /// </summary>
        private void Asymmetric_Draw(
            Graphics G,
            int Radius)
        {
            // Draw Asymmetry indication arrows
            int DD = 10;  // pixel distance of arrow from arc-center
            PointF Org = new PointF(
                _ArcCenter.X,
                _ArcCenter.Y + 4 * Radius
                );

            PointF P1 = new PointF(
                Org.X + DD * (float)Math.Cos((-90.0) * Math.PI / 180),
                Org.Y + DD * (float)Math.Sin((-90.0) * Math.PI / 180));

            PointF P2 = new PointF(
                Org.X + DD * (float)Math.Cos((+30.0) * Math.PI / 180),
                Org.Y + DD * (float)Math.Sin((+30.0) * Math.PI / 180));

            PointF P3 = new PointF(
                Org.X + DD * (float)Math.Cos((150.0) * Math.PI / 180),
                Org.Y + DD * (float)Math.Sin((150.0) * Math.PI / 180));

            G.DrawLine(new Pen(Color.Orange, 2), Org, P1);
            G.DrawLine(new Pen(Color.Orange, 2), Org, P2);
            G.DrawLine(new Pen(Color.Orange, 2), Org, P3);

            G.FillEllipse(
                new SolidBrush(Color.Orange),
                P1.X - 2, P1.Y - 2, 4, 4);
            G.FillEllipse(
                new SolidBrush(Color.Orange),
                P2.X - 2, P2.Y - 2, 4, 4);
            G.FillEllipse(
                new SolidBrush(Color.Orange),
                P3.X - 2, P3.Y - 2, 4, 4);
        }

        /// <summary>
        /// Method Hand_Draw.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        private void Hand_Draw(
            Graphics G,
            int CenterRadius)
        {
            if (!Single.IsNaN(_HandDraw))
            {
                float Angle;
                // The drawn position maps linearly onto the arc, and the result is truncated to
                // whole degrees. With the defaults, position 0 gives 135 + (0 - -50) * 270 / 100 =
                // 270, which points straight up in screen coordinates.
                Angle = ((int)(    _BaseArcStart
                                 + ((_HandDraw - _ScaleMinCurr))
                                 * _BaseArcSweep
                                 / (_ScaleMaxCurr - _ScaleMinCurr))) % 360;
                double Phi = Angle * Math.PI / 180.0;

                // The needle runs from the hub rim to 78% of the dial radius, so it stops short of
                // the tick ring, which begins at 90%.
                int Length = (int)(_ArcRadius * 0.78);

                PointF Beg = new PointF(
                    _ArcCenter.X + CenterRadius * (float)Math.Cos(Phi),
                    _ArcCenter.Y + CenterRadius * (float)Math.Sin(Phi));

                PointF End = new PointF(
                    _ArcCenter.X + Length * (float)Math.Cos(Phi),
                    _ArcCenter.Y + Length * (float)Math.Sin(Phi));

                // Turning by pi gives the opposite direction for the short tail, which extends an
                // eighth of the needle length past the hub rim.
                Phi = Phi + Math.PI;

                PointF Beg2 = new PointF(
                    _ArcCenter.X + CenterRadius * (float)Math.Cos(Phi),
                    _ArcCenter.Y + CenterRadius * (float)Math.Sin(Phi));

                PointF End2 =
                new PointF(
                  _ArcCenter.X + ((CenterRadius) + (Length / 8))
                  * (float)Math.Cos(Phi),
                  _ArcCenter.Y + ((CenterRadius) + (Length / 8))
                  * (float)Math.Sin(Phi));

                G.DrawLine(new Pen(_HandColor, _HandWidth), Beg, End);
                G.DrawLine(new Pen(_HandColor, _HandWidth), Beg2, End2);
            }
        }

        /// <summary>
        /// Nothing is drawn when the area has zero width or height, which is how the readout stays
        /// hidden when ValueView is off.
        /// </summary>
        private void Value_Draw(
            Graphics G,
            RectangleF RectF,
            string    ValueStr)
        {
            if (RectF.Width == 0 || RectF.Height == 0) return;

            // The string is split at the first '=' when it is not the first character: the part
            // before is drawn bold, and the rest, including '=', in regular weight. For example,
            // 'Φ 230 = 229 | 231 | 230 [V]' yields a bold 'Φ 230 ' and a regular '= 229 | 231 |
            // 230 [V]'. A string without '=' is drawn regular only.
            int RelationSign = ValueStr.IndexOf('=');

            string Value1 = RelationSign > 0 ?
                ValueStr.Substring(0, RelationSign) : "";
            string Value2 = RelationSign > 0 ?
                ValueStr.Substring(RelationSign) : ValueStr;
            Font Font1;
            Font Font2;
            // Autosize scales the font by the smaller of the height and width ratios, so the whole
            // string fits the area. For example, a 12-pixel strip and a 15-pixel font height give
            // 0.8, but if the string measures 300 pixels in a 200-pixel-wide area, 0.67 is used.
            if (_ValueFontAutosize)
            {
                float YFact = RectF.Height / _ValueFont.GetHeight();
                float XFact = RectF.Width
                    / G.MeasureString(ValueStr, _ValueFont).Width;
                float Fact = Math.Min(XFact, YFact);
                Font1 = new Font(_ValueFont.Name,
                    _ValueFont.Size * Fact, FontStyle.Bold);
                Font2 = new Font(_ValueFont.Name,
                    _ValueFont.Size * Fact);
            }
            else
            {
                Font1 = new Font(_ValueFont.Name,
                    _ValueFont.Size, FontStyle.Bold);
                Font2 = new Font(_ValueFont.Name,
                    _ValueFont.Size);
            }

            SizeF Size1 = G.MeasureString(Value1, Font1);
            SizeF Size2 = G.MeasureString(Value2, Font2);

            // The two parts are measured separately and placed side by side, and the pair is
            // centred horizontally in the area.
            float XBeg =
                RectF.X
                + (RectF.Width - Size1.Width - Size2.Width) / 2;

            RectangleF Area1 =
                new RectangleF(
                    XBeg,
                    RectF.Y,
                    Size1.Width,
                    Size1.Height);

            RectangleF Area2 =
                new RectangleF(
                    XBeg + Size1.Width,
                    RectF.Y,
                    Size2.Width,
                    Size2.Height);

            G.DrawString(Value1,
                Font1,
                new SolidBrush(Color.Black),
                Area1,
                new StringFormat(StringFormat.GenericDefault)
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Far
                });

            G.DrawString(Value2,
                Font2,
                new SolidBrush(Color.Black),
                Area2,
                new StringFormat(StringFormat.GenericDefault)
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Far
                });
            Font1.Dispose();
            Font2.Dispose();
        }

        /// <summary>
        /// Returns the largest listed step that lies strictly below Val, or 0 when Val is positive,
        /// because each test overwrites V and the last true test wins. For example, -25 passes the
        /// tests through -30 but fails -20, giving -30. An input of 0 gives -1, values at or below
        /// -5000 come back unchanged, and NaN returns the configured minimum.
        /// </summary>
        private float ScaleMinCompute(float Val)
        {
            float V = Val;

            if (Single.IsNaN(Val)) return _ScaleMinValue;
            if (Val > -5000) V = -5000;
            if (Val > -3000) V = -3000;
            if (Val > -2000) V = -2000;
            if (Val > -1000) V = -1000;
            if (Val >  -500) V =  -500;
            if (Val >  -300) V =  -300;
            if (Val >  -200) V =  -200;
            if (Val >  -100) V =  -100;
            if (Val >   -50) V =   -50;
            if (Val >   -30) V =   -30;
            if (Val >   -20) V =   -20;
            if (Val >   -10) V =   -10;
            if (Val >    -5) V =    -5;
            if (Val >    -3) V =    -3;
            if (Val >    -2) V =    -2;
            if (Val >    -1) V =    -1;
            if (Val >     0) V =     0;
            return V;
        }

        /// <summary>
        /// Returns the smallest listed step strictly above Val, or 0 when Val is negative. For
        /// example, 25 gives 30 and 0 gives 1. Values of 10000 or more come back unchanged, and NaN
        /// returns the configured maximum.
        /// </summary>
        private float ScaleMaxCompute(float Val)
        {
            float V = Val;

            if (Single.IsNaN(Val)) return _ScaleMaxValue;
            if (Val < 10000) V = 10000;
            if (Val <  5000) V =  5000;
            if (Val <  3000) V =  3000;
            if (Val <  2000) V =  2000;
            if (Val <  1000) V =  1000;
            if (Val <   500) V =   500;
            if (Val <   300) V =   300;
            if (Val <   200) V =   200;
            if (Val <   100) V =   100;
            if (Val <    50) V =    50;
            if (Val <    30) V =    30;
            if (Val <    20) V =    20;
            if (Val <    10) V =    10;
            if (Val <     5) V =     5;
            if (Val <     3) V =     3;
            if (Val <     2) V =     2;
            if (Val <     1) V =     1;
            if (Val <     0) V =     0;
            return V;
        }

        /// <summary>
        /// A new menu is built on each right click, so checkmarks and labels reflect the state at
        /// that moment. The range label shows the displayed ends, the Min/Max 'to' items show the
        /// configured values, and the major-line items show the count they would set.
        /// </summary>
        private ContextMenuStrip ContextMenuBuild()
        {
            var Menu = new ContextMenuStrip();

            var ItemShowValue = new ToolStripMenuItem(
                "Show Value")
            {
                CheckOnClick = true,
                Checked = ValueView
            };
            ItemShowValue.Click += new EventHandler(Handler_CM_ShowValue_Click);
            Menu.Items.Add(ItemShowValue);

            var ItemAutosizeValue = new ToolStripMenuItem(
                "Auto size Value")
            {
                CheckOnClick = true,
                Checked = ValueFontAutosize
            };
            ItemAutosizeValue.Click += new EventHandler(Handler_CM_AutosizeValue_Click);
            Menu.Items.Add(ItemAutosizeValue);

            ToolStripItem Separator = new ToolStripSeparator();
            Menu.Items.Add(Separator);

            // This item has no handler and only reports the displayed range.
            ToolStripItem LabelRange = new ToolStripLabel(String.Format(
                "Range is {0} ... {1}",
                _ScaleMinCurr, _ScaleMaxCurr));
            Menu.Items.Add(LabelRange);

            // The parent item shows the current exponent; only its three sub-items change it.
            var ItemScaleExponent = new ToolStripMenuItem(String.Format(
                "Scale exponent is {0}", _ScaleExponent));
            Menu.Items.Add(ItemScaleExponent);

            var ItemExponentM3 = new ToolStripMenuItem("-3");
            ItemExponentM3.Click += new EventHandler(Handler_CM_MultiplyExponentM3_Click);
            ItemScaleExponent.DropDownItems.Add(ItemExponentM3);

            var ItemExponent0 = new ToolStripMenuItem("0");
            ItemExponent0.Click += new EventHandler(Handler_CM_MultiplyExponent0_Click);
            ItemScaleExponent.DropDownItems.Add(ItemExponent0);

            var ItemExponentP3 = new ToolStripMenuItem("+3");
            ItemExponentP3.Click += new EventHandler(Handler_CM_MultiplyExponentP3_Click);
            ItemScaleExponent.DropDownItems.Add(ItemExponentP3);

            var ItemScaleMinAuto = new ToolStripMenuItem("Scale Min auto")
            {
                CheckOnClick = true,
                Checked = ScaleMinAuto
            };
            ItemScaleMinAuto.Click += new EventHandler(Handler_CM_ItemScaleMinAuto_Click);
            Menu.Items.Add(ItemScaleMinAuto);

            ToolStripItem ItemScaleMinReset = new ToolStripMenuItem("Scale Min reset");
            ItemScaleMinReset.Click += new EventHandler(Handler_CM_ItemScaleMinReset_Click);
            Menu.Items.Add(ItemScaleMinReset);

            ToolStripItem ItemScaleMinValue = new ToolStripMenuItem(String.Format(
                "Scale Min to {0}", ScaleMinValue));
            ItemScaleMinValue.Click += new EventHandler(Handler_CM_ItemScaleMinValue_Click);
            Menu.Items.Add(ItemScaleMinValue);

            var ItemScaleMaxAuto = new ToolStripMenuItem("Scale Max auto")
            {
                CheckOnClick = true,
                Checked = ScaleMaxAuto
            };
            ItemScaleMaxAuto.Click += new EventHandler(Handler_CM_ItemScaleMaxAuto_Click);
            Menu.Items.Add(ItemScaleMaxAuto);

            ToolStripItem ItemScaleMaxReset = new ToolStripMenuItem("Scale Max reset");
            ItemScaleMaxReset.Click += new EventHandler(Handler_CM_ItemScaleMaxReset_Click);
            Menu.Items.Add(ItemScaleMaxReset);

            ToolStripItem ItemScaleMaxValue = new ToolStripMenuItem(String.Format(
                "Scale Max to {0}", ScaleMaxValue));
            ItemScaleMaxValue.Click += new EventHandler(Handler_CM_ItemScaleMaxValue_Click);
            Menu.Items.Add(ItemScaleMaxValue);

            ToolStripItem ItemScaleMajorInc = new ToolStripMenuItem(String.Format(
                "Scale lines Major Increase to {0}",
                ScaleLinesMajorCount + 1));
            ItemScaleMajorInc.Click += new EventHandler(Handler_CM_ItemScaleMajorInc_Click);
            Menu.Items.Add(ItemScaleMajorInc);

            ToolStripItem ItemScaleMajorDec = new ToolStripMenuItem(String.Format(
                "Scale lines Major Decrease to {0}",
                ScaleLinesMajorCount - 1));
            ItemScaleMajorDec.Click += new EventHandler(Handler_CM_ItemScaleMajorDec_Click);
            Menu.Items.Add(ItemScaleMajorDec);

            return Menu;
        }

        private void Handler_CM_ShowValue_Click(object sender, EventArgs e)
        {
            // CheckOnClick flips the item's own checkmark, while the property is toggled here; the
            // next menu is built from the property.
            ValueView = !ValueView;
        }

        private void Handler_CM_AutosizeValue_Click(object sender, EventArgs e)
        {
            ValueFontAutosize = !ValueFontAutosize;
        }

        private void Handler_CM_MultiplyExponentM3_Click(object sender, EventArgs e)
        {
            ScaleExponent = -3;
        }

        private void Handler_CM_MultiplyExponent0_Click(object sender, EventArgs e)
        {
            ScaleExponent = 0;
        }

        private void Handler_CM_MultiplyExponentP3_Click(object sender, EventArgs e)
        {
            ScaleExponent = 3;
        }

        private void Handler_CM_ItemScaleMinAuto_Click(object sender, EventArgs e)
        {
            ScaleMinAuto = !ScaleMinAuto;
        }

        private void Handler_CM_ItemScaleMinReset_Click(object sender, EventArgs e)
        {
            ScaleMinReset();
        }

        /// <summary>
        /// Puts the configured minimum back on the display without touching the auto flag, so a
        /// later timer tick or an out-of-range paint can replace it again.
        /// </summary>
        private void Handler_CM_ItemScaleMinValue_Click(object sender, EventArgs e)
        {
            _ScaleMinCurr = ScaleMinValue;
            Refresh(true);
        }

        private void Handler_CM_ItemScaleMaxAuto_Click(object sender, EventArgs e)
        {
            ScaleMaxAuto = !ScaleMaxAuto;
        }

        private void Handler_CM_ItemScaleMaxReset_Click(object sender, EventArgs e)
        {
            ScaleMaxReset();
        }

        private void Handler_CM_ItemScaleMaxValue_Click(object sender, EventArgs e)
        {
            _ScaleMaxCurr = ScaleMaxValue;
            Refresh(true);
        }

        /// <summary>
        /// Increases the count of major scale lines.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        private void Handler_CM_ItemScaleMajorInc_Click(object sender, EventArgs e)
        {
            // The item's label was computed from the count at the time the menu was built.
            ScaleLinesMajorCount++;
        }

        /// <summary>
        /// Decreases the count of major scale lines.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        private void Handler_CM_ItemScaleMajorDec_Click(object sender, EventArgs e)
        {
            // The ScaleLinesMajorCount setter refuses counts below 1, so this has no effect at 1.
            ScaleLinesMajorCount--;
        }

        /// <summary>
        /// Method Value_Highlight_Off.
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        private void Handler_NewValueTimer_Tick(
                  object sender, EventArgs e)
        {
            // Clears the highlight after one tick, stops the timer and repaints only the
            // foreground.
            _ValueHighlight = false;
            HighlightTimer.Stop();
            Refresh();
        }

        private void Handler_HandTimer_Tick(
                  object sender, EventArgs e)
        {
            // Each tick moves the needle 10% of the remaining distance, so it slows as it nears
            // the target, and it snaps into place once within 0.1 units. For example, going from 0
            // toward 10 it reads 1, then 1.9, then 2.71, and so on. The timer disables itself on
            // the tick after the needle arrives.
            if (_HandDraw != _ValueDraw)
            {
                // The first value after NaN is shown at once instead of being animated.
                if (Single.IsNaN(_HandDraw))
                {
                    _HandDraw = _ValueDraw;
                }
                else
                {
                    float DeltaHand = _ValueDraw - _HandDraw;
                    if (Math.Abs(DeltaHand) > 0.1)
                        _HandDraw += 0.1f * DeltaHand;
                    else
                        _HandDraw = _ValueDraw;
                }
            }
            else
            {
                HandTimer.Enabled = false;
            }

            // Only the foreground changes, so the cached background is kept.
            Refresh();
        }

        private void Handler_ScaleTimer_Tick(
                  object sender, EventArgs e)
        {
            // The maximum is reset before the minimum. ScaleMaxReset's zero-span check therefore
            // reads the minimum as it was before this tick.
            if (_ScaleMaxAuto)
            {
                ScaleMaxReset();
            }

            if (_ScaleMinAuto)
            {
                ScaleMinReset();
            }
        }

        /// <summary>
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        protected override void OnPaint(
                  PaintEventArgs e)
        {
            // Controls smaller than 20 pixels in either direction paint nothing, not even the
            // background.
            if (Width < 20 || Height < 20) { return; }

            Graphics G = e.Graphics;

            // Text
            SizeF TextSize = G.MeasureString(Text, Font);

            // Value
            string SValue = "";
            // The readout is built from a prefix, the value, an optional phase list and a
            // bracketed unit, then trimmed. Value_Draw later splits it at the '='.
            switch (_Value3Type)
            {
                case Value3Types.Average: SValue = "Φ "; break;
                case Value3Types.Sum: SValue = "∑ "; break;
                case Value3Types.None:
                case Value3Types.Separate:
                default: break;
            }

            SValue += _Value.ToString(_ValueFormat);
            if (_Value3Type != Value3Types.None)
                SValue += " = " + _ValueR.ToString(_ValueFormat).Trim()
               + " | " + _ValueS.ToString(_ValueFormat).Trim()
               + " | " + _ValueT.ToString(_ValueFormat).Trim();
            if (!String.IsNullOrEmpty(_Unit))
                SValue += " [" + _Unit + "]";
            SValue = SValue.Trim();

            SizeF ValueSize = G.MeasureString(SValue, _ValueFont);
            // With autosize, the measured height is replaced by 12 pixels or a tenth of the
            // control height, whichever is smaller; for example, an 80-pixel-high control gets 8
            // pixels.
            if (_ValueFontAutosize)
            {
                ValueSize.Height = Math.Min(12, 0.1f * Height);
            }

            RectangleF AreaText;
            RectangleF AreaValue = new RectangleF();
            RectangleF AreaScale;
            // Each case divides the padded client area into caption, readout and scale areas, with
            // 3-pixel gaps between them. For example, Top with the readout on puts the caption
            // strip at the top, the readout strip at the bottom and the scale in between.
            switch (_TextPosition)
            {
                case TextPositions.Top:
                {
                    AreaText = new RectangleF(
                        Padding.Left,
                        Padding.Top,
                        Width - Padding.Left - Padding.Right,
                        TextSize.Height);

                    if (!_ValueView)
                    {
                        AreaValue = new RectangleF();
                        AreaScale = new RectangleF(
                            Padding.Left,
                            Padding.Top + AreaText.Height + 3,
                            Width - Padding.Left - Padding.Right,
                            Height - Padding.Top - Padding.Bottom - 3 - AreaText.Height);
                    }
                    else
                    {
                        AreaValue = new RectangleF(
                            Padding.Left,
                            Height - Padding.Bottom - ValueSize.Height,
                            Width - Padding.Left - Padding.Right,
                            ValueSize.Height);
                        AreaScale = new RectangleF(
                            Padding.Left,
                            Padding.Top + AreaText.Height + 3,
                            Width - Padding.Left - Padding.Right,
                            Height - Padding.Top - Padding.Bottom - 3 - AreaText.Height
                            - 3 - AreaValue.Height);
                    }
                    break;
                }
                // The caption strip is one text line wide and full height. The readout and scale
                // sit to its right, with the readout at the bottom.
                case TextPositions.Left:
                {
                    AreaText = new RectangleF(
                        Padding.Left,
                        Padding.Top,
                        TextSize.Height,
                        Height - Padding.Top - Padding.Bottom);

                    if (!_ValueView)
                    {
                        AreaValue = new RectangleF();
                        AreaScale = new RectangleF(
                            Padding.Left + AreaText.Width + 3,
                            Padding.Top,
                            Width - Padding.Left - Padding.Right - AreaText.Width - 3,
                            Height - Padding.Top - Padding.Bottom);
                    }
                    else
                    {
                        AreaValue = new RectangleF(
                            Padding.Left + AreaText.Width + 3,
                            Height - Padding.Bottom - ValueSize.Height,
                            Width - Padding.Left - Padding.Right - 3 - TextSize.Height,
                            ValueSize.Height);
                        AreaScale = new RectangleF(
                            Padding.Left + AreaText.Width + 3,
                            Padding.Top,
                            Width - Padding.Left - Padding.Right - 3 - AreaText.Width,
                            Height - Padding.Top - Padding.Bottom - 3 - ValueSize.Height);
                    }
                    break;
                }
                // The readout sits just above the caption strip, and the scale takes the rest of
                // the area above it.
                case TextPositions.Bottom:
                {
                    AreaText = new RectangleF(
                        Padding.Left,
                        Height - Padding.Bottom - TextSize.Height,
                        Width - Padding.Left - Padding.Right,
                        TextSize.Height);
                    if (!_ValueView)
                    {
                        AreaValue = new RectangleF();
                        AreaScale = new RectangleF(
                            Padding.Left,
                            Padding.Top,
                            Width - Padding.Left - Padding.Right,
                            Height - Padding.Top - Padding.Bottom - 3 - AreaText.Height);
                    }
                    else
                    {
                        AreaValue = new RectangleF(
                            Padding.Left,
                            Height - Padding.Bottom - AreaText.Height - 3 - ValueSize.Height,
                            Width - Padding.Left - Padding.Right,
                            ValueSize.Height);
                        AreaScale = new RectangleF(
                            Padding.Left,
                            Padding.Top,
                            Width - Padding.Left - Padding.Right,
                            Height - Padding.Top - Padding.Bottom - 3 - AreaText.Height - 3 - ValueSize.Height);
                    }
                    break;
                }
                // The caption strip sits at the right edge, and the readout and scale share the
                // width to its left.
                case TextPositions.Right:
                {
                    AreaText = new RectangleF(
                        Width - Padding.Left - TextSize.Height,
                        Padding.Top,
                        TextSize.Height,
                        Height - Padding.Top - Padding.Bottom);
                    if (!_ValueView)
                    {
                        AreaValue = new RectangleF();
                        AreaScale = new RectangleF(
                            Padding.Left,
                            Padding.Top,
                            Width - Padding.Left - Padding.Right - 3 - AreaText.Width,
                            Height - Padding.Top - Padding.Bottom);
                    }
                    else
                    {
                        AreaValue = new RectangleF(
                            Padding.Left,
                            Height - Padding.Bottom - ValueSize.Height,
                            Width - Padding.Left - Padding.Right - 3 - TextSize.Height,
                            ValueSize.Height);
                        AreaScale = new RectangleF(
                            Padding.Left,
                            Padding.Top,
                            Width - Padding.Left - Padding.Right - 3 - AreaText.Width,
                            Height - Padding.Top - Padding.Bottom - 3 - ValueSize.Height);
                    }

                    break;
                }
                // None, or any undefined enum value, gets an empty caption area.
                default:
                {
                    AreaText = new RectangleF();
                    if (!_ValueView)
                    {
                        AreaValue = new RectangleF();
                        AreaScale = new RectangleF(
                            Padding.Left,
                            Padding.Top,
                            Width - Padding.Left - Padding.Right,
                            Height - Padding.Top - Padding.Bottom);
                    }
                    else
                    {
                        AreaValue = new RectangleF(
                                Padding.Left,
                                Height - Padding.Bottom - ValueSize.Height,
                                Width - Padding.Left - Padding.Right,
                                ValueSize.Height);
                        AreaScale = new RectangleF(
                            Padding.Left,
                            Padding.Top,
                            Width - Padding.Left - Padding.Right,
                            Height - ValueSize.Height - Padding.Top - Padding.Bottom - 3);
                    }

                    break;
                }
            }

            // The arc's extent on a unit circle is found by sampling 100 angles. Starting the box
            // at (0,0) keeps the centre inside it. With the defaults of 135 and 270, x spans about
            // -1 to 1 and y about -1 to 0.71, so the box is 2 by about 1.71 radii.
            PointF ArcBoxMin = new PointF();
            PointF ArcBoxMax = new PointF();
            for (float Ang = 0; Ang < _BaseArcSweep; Ang += _BaseArcSweep / 100f)
            {
                ArcBoxMin.X = (float)Math.Min(ArcBoxMin.X,
                    Math.Cos((_BaseArcStart + Ang) * Math.PI / 180));
                ArcBoxMax.X = (float)Math.Max(ArcBoxMax.X,
                    Math.Cos((_BaseArcStart + Ang) * Math.PI / 180));
                ArcBoxMin.Y = (float)Math.Min(ArcBoxMin.Y,
                    Math.Sin((_BaseArcStart + Ang) * Math.PI / 180));
                ArcBoxMax.Y = (float)Math.Max(ArcBoxMax.Y,
                    Math.Sin((_BaseArcStart + Ang) * Math.PI / 180));
            }

            SizeF AreaSizeXY = new SizeF(
                Math.Abs(ArcBoxMax.X) + Math.Abs(ArcBoxMin.X),
                Math.Abs(ArcBoxMax.Y) + Math.Abs(ArcBoxMin.Y));

            // The radius is the largest that fits the box into the scale area, reduced by 10%. For
            // example, a 300 by 200 scale area with the default arc gives 0.9 * min(150, 117) =
            // 105 pixels.
            _ArcRadius =
                (int)(0.9f * Math.Min(
                    AreaScale.Width / AreaSizeXY.Width,
                    AreaScale.Height / AreaSizeXY.Height));

            // The scaled box is centred in the scale area.
            RectangleF AreaArc =
                new RectangleF(
                    AreaScale.X + (AreaScale.Width - _ArcRadius * AreaSizeXY.Width) / 2,
                    AreaScale.Y + (AreaScale.Height - _ArcRadius * AreaSizeXY.Height) / 2,
                    _ArcRadius * AreaSizeXY.Width,
                    _ArcRadius * AreaSizeXY.Height);

            // ArcBoxMin holds the negative extremes, so subtracting it moves the centre inside the
            // box by the amount the arc reaches left of and above the centre.
            _ArcCenter = new PointF(
                    AreaArc.X - _ArcRadius * ArcBoxMin.X,
                    AreaArc.Y - _ArcRadius * ArcBoxMin.Y);

            // Tick rings: major lines span 0.9 to 1.0 of the radius, minor lines start at 0.95,
            // and the middle minor line starts at 0.92.
            int MajorRadOut = _ArcRadius;
            int MajorRadIn = (int)(_ArcRadius * 0.9);
            int MinorRadOut = _ArcRadius;
            int MinorRadIn = (int)(_ArcRadius * 0.95);
            int IntMinorRadOut = _ArcRadius;
            int IntMinorRadIn = (int)(_ArcRadius * 0.92);

            // The static dial is redrawn only when flagged or on the first paint; otherwise the
            // cached bitmap is reused.
            if (_BackgroundDrawNeed || (_BackgroundBitmap == null))
            {
                _BackgroundDrawNeed = false;

                _BackgroundBitmap?.Dispose();
                // The bitmap matches the control's size, which is why OnResize requests a rebuild.
                _BackgroundBitmap = new Bitmap(Width, Height, G);

                // Background bitmap to be drawn
                using Graphics G2 = Graphics.FromImage(_BackgroundBitmap);

                // Background-fill
                G2.FillRectangle(
                    new SolidBrush(BackColor),
                    0, 0, Width, Height);

                // Draw the text
                Text_Draw(G2, AreaText, _TextPosition, Text);

                // Activate AntiAlias
                G2.SmoothingMode =
                  System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                G2.PixelOffsetMode =
                  System.Drawing.Drawing2D.PixelOffsetMode.Default;
                // One path is reused for every clip shape and is reset before each use.
                GraphicsPath Path = new GraphicsPath();

                // Draw the colored bow-segments of the ranges
                for (int I = 0; I < RangeCount; I++)
                {
                    // Disabled slots are skipped, and all five are disabled by default.
                    if (!_RangeEnabled[I]) continue;

                    // Each band is clipped to the displayed scale and skipped when nothing
                    // remains, as with a -50 to -30 band on a -20 to 50 scale.
                    float ClippedStart = Math.Max(_RangeStartValue[I], _ScaleMinCurr);
                    float ClippedStop = Math.Min(_RangeStopValue[I], _ScaleMaxCurr);

                    if (ClippedStop <= ClippedStart) continue;

                    // Values map linearly to angles. The default band from -10 to 10 on -50 to 50
                    // starts at 135 + 40 * 270 / 100 = 243 degrees and sweeps 20 * 2.7 = 54
                    // degrees.
                    float ArcAngStart =
                        _BaseArcStart
                      + ((ClippedStart - _ScaleMinCurr))
                      * _BaseArcSweep
                      / (_ScaleMaxCurr - _ScaleMinCurr);
                    float ArcAngSweep =
                        (ClippedStop - ClippedStart) * _BaseArcSweep
                      / (_ScaleMaxCurr - _ScaleMinCurr);
                    int RadOut = _ArcRadius;
                    int RadIn = (int)(_ArcRadius * 0.9);

                    // An outer pie and an inner pie at 90% radius overlap. Under the path's
                    // default alternate fill mode the overlap is excluded, so the clip becomes the
                    // outer 10% ring, and the filled pie shows only there.
                    Path.Reset();
                    Path.AddPie(
                        new Rectangle(
                            (int)_ArcCenter.X - RadOut,
                            (int)_ArcCenter.Y - RadOut,
                            2 * RadOut,
                            2 * RadOut),
                            ArcAngStart,
                            ArcAngSweep);
                    Path.Reverse();
                    Path.AddPie(
                        new Rectangle(
                            (int)_ArcCenter.X - RadIn,
                            (int)_ArcCenter.Y - RadIn,
                            2 * RadIn,
                            2 * RadIn),
                            ArcAngStart,
                            ArcAngSweep);
                    Path.Reverse();

                    G2.SetClip(Path);
                    G2.FillPie(new SolidBrush(_RangeColor[I]),
                        new Rectangle(
                            (int)_ArcCenter.X - RadOut,
                            (int)_ArcCenter.Y - RadOut,
                            2 * RadOut,
                            2 * RadOut),
                        ArcAngStart,
                        ArcAngSweep);
                }

                // This resets the clip from the last band's ring to the whole scale area before
                // the base arc is drawn.
                G2.SetClip(AreaScale);

                // Draw the base-arc
                if (_ArcRadius > 0)
                {
                    G2.DrawArc(new Pen(_BaseArcColor, _BaseArcWidth),
                        new Rectangle(
                            (int)_ArcCenter.X - _ArcRadius,
                            (int)_ArcCenter.Y - _ArcRadius,
                            2 * _ArcRadius,
                            2 * _ArcRadius),
                            _BaseArcStart,
                            _BaseArcSweep);
                }

                // Draw the scale-lines
                SizeF ScaleSizeMax = new SizeF();
                // The step is in scale units, not degrees. For -50..50 with 6 major lines the step
                // is 16.67, which puts labelled ticks at -50, -33.3, ... 50, seven in all.
                float MajorScaleStep = (
                    _ScaleMaxCurr
                    - _ScaleMinCurr) / _ScaleLinesMajorCount;
                float ScaleOffset = 0.0f;
                int Count = 0;
                // ScaleOffset runs from 0 to the span inclusive, so both end values get a tick.
                // The counter below stops the loop after 101 passes whatever the span and step
                // are.
                while (ScaleOffset <= (_ScaleMaxCurr - _ScaleMinCurr))
                {
                    // Labels are divided by 10 to the scale exponent, so 2000 with exponent 3
                    // prints as 2. This pass only measures the labels; the next loop draws them.
                    float ExpVal = (float)Math.Pow(10.0, _ScaleExponent);
                    string S = ((_ScaleMinCurr + ScaleOffset) / ExpVal).ToString(_ScaleFormat);
                    double Phi =
                          (_BaseArcStart
                           + ScaleOffset * _BaseArcSweep
                           / (_ScaleMaxCurr - _ScaleMinCurr))
                         * Math.PI / 180;

                    G2.ResetTransform();
                    // ScaleMaxSize takes the whole size of any label wider or taller than the
                    // current maximum. Its width later sets how far inside the arc the labels sit.
                    SizeF ScaleSize = G2.MeasureString(
                        S, Font, -1, StringFormat.GenericTypographic);
                    if (ScaleSize.Width > ScaleSizeMax.Width)
                        ScaleSizeMax = ScaleSize;
                    if (ScaleSize.Height > ScaleSizeMax.Height)
                        ScaleSizeMax = ScaleSize;

                    // Each major line is drawn from the centre to twice the radius and clipped to
                    // the major ring, which leaves only the segment between 0.9 and 1.0 of the
                    // radius.
                    Path.Reset();
                    Path.AddEllipse(new Rectangle(
                        (int)_ArcCenter.X - MajorRadOut,
                        (int)_ArcCenter.Y - MajorRadOut,
                            2 * MajorRadOut,
                            2 * MajorRadOut));
                    Path.Reverse();
                    Path.AddEllipse(new Rectangle(
                        (int)_ArcCenter.X - MajorRadIn,
                        (int)_ArcCenter.Y - MajorRadIn,
                            2 * MajorRadIn,
                            2 * MajorRadIn));
                    Path.Reverse();

                    G2.SetClip(Path);
                    G2.DrawLine(
                        new Pen(_ScaleLinesMajorColor,
                            _ScaleLinesMajorWidth),
                        _ArcCenter.X,
                        _ArcCenter.Y,
                        (float)(_ArcCenter.X
                          + 2 * MajorRadOut * Math.Cos(Phi)),
                        (float)(_ArcCenter.Y
                          + 2 * MajorRadOut * Math.Sin(Phi)));

                    // Minor ticks fill the interval after each major line, so none follow the line
                    // at the scale's end.
                    if (ScaleOffset < (_ScaleMaxCurr - _ScaleMinCurr))
                    {
                        for (int I = 1; I < _ScaleLinesMinorNumOf; I++)
                        {
                            // The minor angle is the major line's angle plus I /
                            // _ScaleLinesMinorNumOf of the major spacing. With the defaults there
                            // are 270 / 6 = 45 degrees between majors, so minor ticks fall every
                            // 4.5 degrees.
                            float MinorAngle = ScaleOffset
                                * _BaseArcSweep
                                / (_ScaleMaxCurr - _ScaleMinCurr)
                                + I
                                * _BaseArcSweep
                                / (((_ScaleMaxCurr - _ScaleMinCurr)
                                  / MajorScaleStep)
                                  * _ScaleLinesMinorNumOf);

                            // Ticks past the end of the sweep are dropped.
                            if (MinorAngle <= _BaseArcSweep)
                            {
                                // With an even number of intervals, the middle tick is longer. For
                                // 10 intervals, (10 - 1) % 2 is 1 and the middle index is 9 / 2 +
                                // 1 = 5, so the fifth of the nine ticks uses the 0.92 ring and the
                                // inter colour and width.
                                if (((_ScaleLinesMinorNumOf - 1) % 2) == 1
                                    && ((_ScaleLinesMinorNumOf - 1) / 2 + 1) == I)
                                {
                                    Path.Reset();
                                    Path.AddEllipse(new Rectangle(
                                        (int)_ArcCenter.X - IntMinorRadOut,
                                        (int)_ArcCenter.Y - IntMinorRadOut,
                                        2 * IntMinorRadOut,
                                        2 * IntMinorRadOut));
                                    Path.Reverse();
                                    Path.AddEllipse(new Rectangle(
                                        (int)_ArcCenter.X - IntMinorRadIn,
                                        (int)_ArcCenter.Y - IntMinorRadIn,
                                        2 * IntMinorRadIn,
                                        2 * IntMinorRadIn));
                                    Path.Reverse();

                                    G2.SetClip(Path);
                                    G2.DrawLine(
                                        new Pen(_ScaleLinesInterColor,
                                        _ScaleLinesInterWidth),
                                        _ArcCenter.X,
                                        _ArcCenter.Y,
                                        (_ArcCenter.X
                                        + 2 * MinorRadOut * (float)Math.Cos(
                                            (_BaseArcStart + MinorAngle) * Math.PI / 180)),
                                        (_ArcCenter.Y + 2 * MinorRadOut
                                        * (float)Math.Sin(
                                            (_BaseArcStart + MinorAngle) * Math.PI / 180)));
                                }
                                else
                                {
                                    Path.Reset();
                                    Path.AddEllipse(new Rectangle(
                                        (int)_ArcCenter.X - MinorRadOut,
                                        (int)_ArcCenter.Y - MinorRadOut,
                                        2 * MinorRadOut,
                                        2 * MinorRadOut));
                                    Path.Reverse();
                                    Path.AddEllipse(new Rectangle(
                                        (int)_ArcCenter.X - MinorRadIn,
                                        (int)_ArcCenter.Y - MinorRadIn,
                                        2 * MinorRadIn,
                                        2 * MinorRadIn));
                                    Path.Reverse();

                                    G2.SetClip(Path);
                                    G2.DrawLine(
                                        new Pen(_ScaleLinesMinorColor,
                                        _ScaleLinesMinorWidth),
                                        _ArcCenter.X,
                                        _ArcCenter.Y,
                                        (_ArcCenter.X
                                        + 2 * MinorRadOut * (float)Math.Cos(
                                            (_BaseArcStart + MinorAngle) * Math.PI / 180)),
                                        (_ArcCenter.Y + 2 * MinorRadOut
                                        * (float)Math.Sin(
                                            (_BaseArcStart + MinorAngle) * Math.PI / 180)));
                                }
                            }
                        }
                    }

                    ScaleOffset += MajorScaleStep;
                    Count++;
                    if (Count > 100)    // Prevent infinite loop
                    { break; }
                }

                // Draw the scale-value labels
                Count = 0;
                ScaleOffset = 0.0f;
                // Labels are centred on a circle at 85% of the radius, moved inward by half the
                // widest label's width.
                int RadLabel = (int)(_ArcRadius * 0.85 - ScaleSizeMax.Width / 2);
                while (ScaleOffset <= (_ScaleMaxCurr - _ScaleMinCurr))
                {
                    float ExpVal = (float)Math.Pow(10.0, _ScaleExponent);
                    string S = ((_ScaleMinCurr + ScaleOffset) / ExpVal).ToString(_ScaleFormat);
                    double Phi =
                          (_BaseArcStart
                           + ScaleOffset * _BaseArcSweep
                           / (_ScaleMaxCurr - _ScaleMinCurr))
                         * Math.PI / 180;

                    // The transform is reset on each pass and then translated to the label's
                    // centre, so DrawString at (0, 0) with centre alignment centres the text on
                    // that point.
                    G2.ResetTransform();
                    G2.SetClip(AreaScale);
                    G2.TranslateTransform(
                        (float)(_ArcCenter.X + RadLabel * Math.Cos(Phi)),
                        (float)(_ArcCenter.Y + RadLabel * Math.Sin(Phi)),
                        MatrixOrder.Append);
                    G2.DrawString(
                        S,
                        Font, new SolidBrush(Color.Black),
                        0, 0,
                        new StringFormat()
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center
                        });

                    ScaleOffset += MajorScaleStep;
                    Count++;
                    if (Count > 100)    // Prevent infinite loop
                    { break; }
                }

                G2.ResetTransform();
                G2.SetClip(AreaScale);

                // The unit caption appears only when the unit is set and the dial radius is above
                // 50 pixels.
                if (!String.IsNullOrEmpty(_Unit) && _ArcRadius > 50)
                {
                    string S = MultiplyPrefix(_ScaleExponent, _ValueExponent) + _Unit;

                    Font Font2 = new Font(Font.Name, Font.Size * 1.5f, FontStyle.Bold);

                    // Subtracting a point at 180 degrees plus the arc's midpoint angle places the
                    // caption a third of the radius from the centre, toward the arc's middle. The
                    // defaults give 270 degrees, which is straight up. _ArcRadius / 3 is integer
                    // division.
                    float X = (float)(_ArcCenter.X - _ArcRadius / 3 * Math.Cos((180 + (_BaseArcStart + _BaseArcSweep / 2)) * Math.PI / 180));
                    float Y = (float)(_ArcCenter.Y - _ArcRadius / 3 * Math.Sin((180 + (_BaseArcStart + _BaseArcSweep / 2)) * Math.PI / 180));
                    G2.DrawString(
                        S,
                        Font2,
                        new SolidBrush(Color.Black),
                        X, Y,
                        new StringFormat(StringFormat.GenericTypographic)
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center
                        });
                }
            }

            // Copy background to front
            G.DrawImageUnscaled(_BackgroundBitmap, 0, 0);

            // Everything below is drawn on every paint, on the screen graphics, over the copied
            // bitmap.
            G.SmoothingMode = SmoothingMode.AntiAlias;
            G.PixelOffsetMode = PixelOffsetMode.HighQuality;

            G.ResetTransform();

            // Hand-center
            int HandCenterRadius = _HandWidth * 2;
            // The hub radius is twice the hand width, capped at 20 pixels.
            if (HandCenterRadius > 20) HandCenterRadius = 20;
            // Later tests override earlier ones. The order is the base colour, then lime green
            // while the needle moves, then red when the value is outside the displayed scale, then
            // yellow while highlighted.
            Color BrushColor = _HandCenterColor;
            if (HandTimer.Enabled) BrushColor = Color.LimeGreen;
            if (_Value < _ScaleMinCurr)
            {
                BrushColor = Color.Red;
                // With automatic scaling, an out-of-range value makes ScaleMinReset recompute that
                // end and call Refresh(true), so the dial is redrawn with the widened scale.
                if (_ScaleMinAuto)
                {
                    ScaleMinReset();
                }
            }

            if (_Value > _ScaleMaxCurr)
            {
                BrushColor = Color.Red;
                if (_ScaleMaxAuto)
                {
                    ScaleMaxReset();
                }
            }

            if (_ValueHighlight) BrushColor = Color.Yellow;

            // Hand-center pixel
            G.FillEllipse(
                new SolidBrush(BrushColor),
                _ArcCenter.X - HandCenterRadius,
                _ArcCenter.Y - HandCenterRadius,
                2 * HandCenterRadius,
                2 * HandCenterRadius);
            // The outline always uses the base hub colour, so the state colour shows only in the
            // fill.
            G.DrawEllipse(new Pen(_HandCenterColor, _HandWidth),
                 _ArcCenter.X - HandCenterRadius,
                 _ArcCenter.Y - HandCenterRadius,
                 2 * HandCenterRadius,
                 2 * HandCenterRadius);

            // Draw asymmetric arrows
            float asymVal = AsymmetricCompute();
            if (asymVal > 0.30) // (30%)
            {
                // The mark is drawn before the needle, so the needle paints over it.
                Asymmetric_Draw(G, 2 * HandCenterRadius);
            }

            // Draw Hand
            Hand_Draw(G, HandCenterRadius);

            // Draw Value
            Value_Draw(G, AreaValue, SValue);
        }

        /// <summary>
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            // The cached bitmap has the old size, so a resize must rebuild it.
            base.OnResize(e);
            Refresh(true);
        }

        /// <summary>
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            _MouseLocation = e.Location;

            double Dist = Math.Sqrt(
                Math.Pow(_MouseLocation.X - _ArcCenter.X, 2)
              + Math.Pow(_MouseLocation.Y - _ArcCenter.Y, 2));

            // Only clicks closer to the centre than the dial radius react; other clicks get only
            // the base handling.
            if (Dist < _ArcRadius)
            {
                // Any click on the dial flashes the hub highlight. A right click also opens a
                // freshly built menu at the pointer.
                ValueHighlight();
                Refresh(true);

                if (e.Button == MouseButtons.Right)
                {
                    var Menu = ContextMenuBuild();
                    Menu.Show(this, e.Location);
                }
            }
        }

        #endregion

        /// <summary>
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The timers belong to components, so disposing the container releases all three.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// <inheritdoc cref="DataValueGauge2Control"/>
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion
    }
}
