/*
 * Shows a caption, one main value, a timestamp and an OK/Error state in a three-row grid, and
 * flashes the value box yellow when any of these changes. The Value, ValueStr, DateTime and Error
 * setters set _New and call ViewRefresh, which starts the flash and rewrites every text box.
 * ViewType chooses whether the main box shows the number with its unit, the timestamp or the user
 * string. Writing the value text and every resize call FitValueFont, which rescales the font to
 * the box. When the flash ends, the box turns red if Error is set, otherwise it returns to the
 * color captured at construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiscLib.DataValue
{
    /// <summary>
    /// Data Value View Type
    /// </summary>
    public enum DataValueViewType
    {
        /// <summary>
        /// Numeric Value
        /// </summary>
        Value,

        /// <summary>
        /// DateTime
        /// </summary>
        DateTime,

        /// <summary>
        /// String, User Defined
        /// </summary>
        String,
    }

    /// <summary>
    /// Generic Data Value View Control, value text with timestamp color
    /// and control color on new value.
    /// </summary>
    public class DataValueViewControl : UserControl
    {
        // Value data Color when no Error, Normal situation.
        private readonly Color _Value_BackColor;

        private string _CaptionText;

        private double _Value = double.NaN;

        /// <summary>
        /// Shown in the value box only when ViewType is String.
        /// </summary>
        private string _ValueStr = string.Empty;

        private IContainer components;
        private Timer Tmr_NewValue;
        private TableLayoutPanel Tlp_Main;
        private TextBox Txb_Caption;
        private RichTextBox Rtb_Value;
        private TextBox Txb_TimeStamp;
        private TextBox Txb_State;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DataValueViewControl()
        {
            InitializeComponent();
            // Read right after InitializeComponent, so it holds the designer's normal back color,
            // which the Tick handler restores when no error is set.
            _Value_BackColor = Rtb_Value.BackColor;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// View type
        /// </summary>
        [Category("MyCategory")]
        public DataValueViewType ViewType { get; set; }

        /// <summary>
        /// Caption state Collapsed/Hidden or Expanded. By default Expanded.
        /// </summary>
        [Category("MyCategory")]
        public bool CaptionCollapsed
        {
            get => Tlp_Main.RowStyles[0].Height == 0f;
            // Row 0 is an absolute 20-pixel row; height 0 hides the caption, and the percent row
            // below takes the freed space.
            set => Tlp_Main.RowStyles[0].Height = value ? 0 : 20;
        }

        /// <summary>
        /// Caption text.
        /// </summary>
        [Category("MyCategory")]
        public string CaptionText
        {
            get => _CaptionText;
            set => _CaptionText = value;
        }

        /// <summary>
        /// Current value, double Not a Number by default.
        /// </summary>
        [Category("MyCategory")]
        [DefaultValue(double.NaN)]
        public double Value
        {
            get => _Value;
            set
            {
                // Only a differing value starts a flash, and ViewRefresh does nothing without one,
                // so reassigning an equal value leaves every text box as it is.
                if (value != _Value)
                    _New = true;

                _Value = value;
                ViewRefresh();
            }
        }

        /// <summary>
        /// Current value as string, "" by default.
        /// </summary>
        [Category("MyCategory")]
        [DefaultValue("")]
        public string ValueStr
        {
            get => _ValueStr;
            set
            {
                if (value != _ValueStr)
                    _New = true;

                _ValueStr = value;
                ViewRefresh();
            }
        }

        /// <summary>
        /// Value on new color time.
        /// </summary>
        [Category("MyCategory")]
        public int ValueColorTime { get; set; } = 500;

        /// <summary>
        /// Data Format in Numeric terms. Null by default.
        /// </summary>
        [Category("MyCategory")]
        public string Format { get; set; } = null;

        /// <summary>
        /// Unit text, used for value visualization.
        /// </summary>
        [Category("MyCategory")]
        public string Unit { get; set; }

        /// <summary>
        /// Timestamp with date and time.
        /// </summary>
        [Category("MyCategory")]
        public DateTime DateTime
        {
            get => _DateTime;
            set
            {
                if (value != _DateTime)
                    _New = true;

                _DateTime = value;
                ViewRefresh();
            }
        }

        /// <summary>
        /// DateTime state Collapsed/Hidden or Expanded. By default Expanded.
        /// </summary>
        [Category("MyCategory")]
        public bool DateTimeCollapsed
        {
            get => Tlp_Main.RowStyles[2].Height == 0f;
            // Row 2 holds both the timestamp box and the state box, so collapsing it hides both.
            set => Tlp_Main.RowStyles[2].Height = value ? 0 : 20;
        }

        /// <summary>
        /// Error state.
        /// </summary>
        [Category("MyCategory")]
        public bool Error
        {
            get => _Error;
            set
            {
                // Returns early only when clearing an error that is already clear; setting true
                // again still flashes and refreshes each time.
                if (!value && value == _Error)
                    return;

                _Error = value;

                _New = true;
                ViewRefresh();
            }
        }

        private bool _New;
        private DateTime _DateTime = DateTime.MinValue;
        /// <summary>
        /// Shown as Error or OK in the state box, and makes the box red instead of its normal color
        /// when a flash ends.
        /// </summary>
        private bool _Error;

        /// <summary>
        /// Rewrites every box only after a change. For the Value view, a value box taller than it
        /// is wide puts the unit after a carriage return so it sits on a second line; the default
        /// 240x80 box gives a space instead, as in 12.5 V.
        /// </summary>
        private void ViewRefresh()
        {
            if (!_New)
                return;

            _New = false;

            // A change during a running flash does not restart it; the flash ends ValueColorTime ms
            // (500 by default) after its first change.
            if (!Tmr_NewValue.Enabled)
            {
                // Set Yellow back color
                Tmr_NewValue.Interval = ValueColorTime;
                // The interval is read when a flash starts, so a ValueColorTime change applies
                // from the next flash and replaces the designer's 1000 ms.
                Tmr_NewValue.Enabled = true;
                // Yellow also covers the red error color until the Tick handler repaints the box,
                // so a new error shows red only after the flash ends.
                Rtb_Value.BackColor = Color.Yellow;
            }

            // Caption text
            Txb_Caption.Text = CaptionText;

            // Data Value - value text
            Rtb_Value.Text = ViewType switch
            {
                DataValueViewType.Value      => Value.ToString(Format) + (Rtb_Value.Height > Rtb_Value.Width ? "\r" : " ") + Unit,
                DataValueViewType.DateTime   => DateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                DataValueViewType.String     => ValueStr,
                _ => Value.ToString(Format) + (Rtb_Value.Height > Rtb_Value.Width ? "\r" : " ") + Unit,
            };

            // Data status - TimeStamp
            Txb_TimeStamp.Text = DateTime.ToString("yyyy-MM-dd HH:mm:ss");

            // Data status - Value state
            Txb_State.Text = _Error ? "Error" : "OK";
        }

        /// <summary>
        /// Scales the value font in 10 percent steps. It first grows the font until the measured
        /// text reaches at least the box height and width, then shrinks it until the text fits
        /// inside both. For example, a 40x13 pixel text in a 240x80 box grows past both 240 and 80,
        /// then steps back down until neither is exceeded.
        /// </summary>
        private void FitValueFont()
        {
            if (Rtb_Value.TextLength == 0) return;

            int h = Rtb_Value.Height;
            int w = Rtb_Value.Width;

            Rtb_Value.SuspendLayout();

            Font f = Rtb_Value.Font;

            // Raises a size below 0.2 points so the 1.1 growth factor starts from a usable size.
            if (f.Size < 0.2)
                f = new Font(f.FontFamily, 0.2f, f.Style);

            Size s = TextRenderer.MeasureText(Rtb_Value.Text, Rtb_Value.Font);

            while (s.Height < h || s.Width < w)
            {
                f = new Font(f.FontFamily, f.Size * 1.1f, f.Style);
                s = TextRenderer.MeasureText(Rtb_Value.Text, f);
            }

            while (s.Height > h || s.Width > w)
            {
                // Stops shrinking at 0.1 points when even a tiny font cannot fit the box.
                if (f.Size <= 0.1)
                    break;

                f = new Font(f.FontFamily, f.Size * 0.9f, f.Style);
                s = TextRenderer.MeasureText(Rtb_Value.Text, f);
            }

            Rtb_Value.Font = f;
            // RichTextBox alignment applies to the selection, so all text is selected before
            // centering, including a unit on its own line.
            Rtb_Value.SelectAll();
            Rtb_Value.SelectionAlignment = HorizontalAlignment.Center;

            Rtb_Value.ResumeLayout();
            Rtb_Value.ScrollToCaret();
        }

        private void CtrDataValueView_Resize(object sender, EventArgs e)
        {
            FitValueFont();
        }

        private void Rtb_Value_TextChanged(object sender, EventArgs e)
        {
            // Each text written by ViewRefresh arrives here, so every new value is refit even when
            // the box size is unchanged.
            FitValueFont();
        }

        private void Tmr_NewValue_Tick(object sender, EventArgs e)
        {
            Tmr_NewValue.Enabled = false;
            Rtb_Value.BackColor = _Error ? Color.Red : _Value_BackColor;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Tmr_NewValue = new System.Windows.Forms.Timer(this.components);
            this.Tlp_Main = new System.Windows.Forms.TableLayoutPanel();
            this.Txb_Caption = new System.Windows.Forms.TextBox();
            this.Rtb_Value = new System.Windows.Forms.RichTextBox();
            this.Txb_TimeStamp = new System.Windows.Forms.TextBox();
            this.Txb_State = new System.Windows.Forms.TextBox();
            this.Tlp_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tmr_NewValue
            // 
            this.Tmr_NewValue.Interval = 1000;
            this.Tmr_NewValue.Tick += new System.EventHandler(this.Tmr_NewValue_Tick);
            // 
            // Tlp_Main
            // 
            this.Tlp_Main.ColumnCount = 2;
            this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Tlp_Main.Controls.Add(this.Txb_Caption, 0, 0);
            this.Tlp_Main.Controls.Add(this.Rtb_Value, 0, 1);
            this.Tlp_Main.Controls.Add(this.Txb_TimeStamp, 0, 2);
            this.Tlp_Main.Controls.Add(this.Txb_State, 1, 2);
            this.Tlp_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tlp_Main.Location = new System.Drawing.Point(0, 0);
            this.Tlp_Main.Margin = new System.Windows.Forms.Padding(0);
            this.Tlp_Main.Name = "Tlp_Main";
            this.Tlp_Main.RowCount = 3;
            this.Tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.Tlp_Main.Size = new System.Drawing.Size(240, 120);
            this.Tlp_Main.TabIndex = 0;
            // 
            // Txb_Caption
            // 
            this.Txb_Caption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Tlp_Main.SetColumnSpan(this.Txb_Caption, 2);
            this.Txb_Caption.Cursor = System.Windows.Forms.Cursors.Default;
            this.Txb_Caption.Location = new System.Drawing.Point(0, 0);
            this.Txb_Caption.Margin = new System.Windows.Forms.Padding(0);
            this.Txb_Caption.Name = "Txb_Caption";
            this.Txb_Caption.ReadOnly = true;
            this.Txb_Caption.Size = new System.Drawing.Size(240, 20);
            this.Txb_Caption.TabIndex = 1;
            // 
            // Rtb_Value
            // 
            this.Rtb_Value.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Tlp_Main.SetColumnSpan(this.Rtb_Value, 2);
            this.Rtb_Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Rtb_Value.Location = new System.Drawing.Point(0, 20);
            this.Rtb_Value.Margin = new System.Windows.Forms.Padding(0);
            this.Rtb_Value.Name = "Rtb_Value";
            this.Rtb_Value.ReadOnly = true;
            this.Rtb_Value.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.Rtb_Value.Size = new System.Drawing.Size(240, 80);
            this.Rtb_Value.TabIndex = 2;
            this.Rtb_Value.Text = "";
            this.Rtb_Value.TextChanged += new System.EventHandler(this.Rtb_Value_TextChanged);
            // 
            // Txb_TimeStamp
            // 
            this.Txb_TimeStamp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Txb_TimeStamp.Cursor = System.Windows.Forms.Cursors.Default;
            this.Txb_TimeStamp.Location = new System.Drawing.Point(0, 100);
            this.Txb_TimeStamp.Margin = new System.Windows.Forms.Padding(0);
            this.Txb_TimeStamp.Name = "Txb_TimeStamp";
            this.Txb_TimeStamp.ReadOnly = true;
            this.Txb_TimeStamp.Size = new System.Drawing.Size(120, 20);
            this.Txb_TimeStamp.TabIndex = 3;
            // 
            // Txb_State
            // 
            this.Txb_State.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Txb_State.Cursor = System.Windows.Forms.Cursors.Default;
            this.Txb_State.Location = new System.Drawing.Point(120, 100);
            this.Txb_State.Margin = new System.Windows.Forms.Padding(0);
            this.Txb_State.Name = "Txb_State";
            this.Txb_State.ReadOnly = true;
            this.Txb_State.Size = new System.Drawing.Size(120, 20);
            this.Txb_State.TabIndex = 4;
            // 
            // DataValueViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tlp_Main);
            this.MinimumSize = new System.Drawing.Size(60, 30);
            this.Name = "DataValueViewControl";
            this.Size = new System.Drawing.Size(240, 120);
            this.Resize += new System.EventHandler(this.CtrDataValueView_Resize);
            this.Tlp_Main.ResumeLayout(false);
            this.Tlp_Main.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
