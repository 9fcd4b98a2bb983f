/*
 * Shows one number with its unit beside an optional caption, and briefly flashes the value box
 * yellow when the value or the timestamp changes. The Value and DateTime setters record a change
 * in _New and call ViewRefresh. ViewRefresh starts Tmr_NewValue, saves the current back color and
 * paints the box yellow. The Tick handler stops the timer and restores that saved color. The
 * timestamp only triggers the flash and is never displayed, and CaptionText reaches the caption
 * box only during a refresh, so setting it alone shows nothing until the next Value or DateTime
 * assignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiscLib.DataValue
{
    /// <summary>
    /// Generic Data Value View Control, value text with timestamp color
    /// and control color on new value.
    /// </summary>
    public class DataValueSmallViewControl : UserControl
    {
        private string _CaptionText;
        /// <summary>
        /// Back color saved when a flash starts and put back by the Tick handler; it is captured
        /// only while no flash is running, so it never holds the yellow.
        /// </summary>
        private Color _Value_BackColor;
        /// <summary>
        /// Set by the Value and DateTime setters when an assignment differs from the stored value;
        /// ViewRefresh consumes it and clears it.
        /// </summary>
        private bool _New;
        private double _Value = double.NaN;
        private DateTime _DateTime = DateTime.MinValue;

        private IContainer components;
        private TableLayoutPanel Tlp_Main;
        private RichTextBox Rtb_Value;
        private TextBox Txb_Caption;
        private Timer Tmr_NewValue;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DataValueSmallViewControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Caption text of control.
        /// </summary>
        [Category("MyCategory")]
        public string CaptionText
        {
            get => _CaptionText;
            set => _CaptionText = value;
        }

        /// <summary>
        /// Caption is visible or collapsed.
        /// </summary>
        [Category("MyCategory")]
        public bool CaptionVisible
        {
            get => Tlp_Main.ColumnStyles[0].Width > 0f;
            // Column 0 is sized by percent, so 24 acts as a weight against the value column's 50,
            // giving the caption about a third of the width (24 / 74); 0 collapses it.
            set => Tlp_Main.ColumnStyles[0].Width = value ? 24 : 0;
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
                // NaN never equals itself, so assigning NaN while the value is already NaN still
                // counts as a change and flashes.
                if (value != _Value)
                    _New = true;

                _Value = value;
                ViewRefresh();
            }
        }

        /// <summary>
        /// Value on new color time.
        /// </summary>
        [Category("MyCategory")]
        public int ValueColorTime { get; set; } = 500;

        /// <summary>
        /// Data Format in Numeric.
        /// </summary>
        [Category("MyCategory")]
        public string Format { get; set; }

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

        private void ViewRefresh()
        {
            if (_New)
            {
                _New = false;

                // A change during a running flash does not restart it, so each flash ends
                // ValueColorTime ms (500 by default) after its first change. This interval
                // overrides the designer's 1000 ms.
                if (!Tmr_NewValue.Enabled)
                {
                    // Set Yellow back color
                    Tmr_NewValue.Interval = ValueColorTime;
                    Tmr_NewValue.Enabled = true;
                    _Value_BackColor = Rtb_Value.BackColor;
                    Rtb_Value.BackColor = Color.Yellow;
                }
            }

            // Caption text
            Txb_Caption.Text = CaptionText;

            // Data Value - value text
            Rtb_Value.Text = Value.ToString(Format) + " " + Unit;
        }

        /// <summary>
        /// Event new value color timer
        /// </summary>
        private void Tmr_NewValue_Tick(object sender, EventArgs e)
        {
            // Stopping the timer first makes each flash one-shot; the next change seen by
            // ViewRefresh starts a new one.
            Tmr_NewValue.Enabled = false;
            Rtb_Value.BackColor = _Value_BackColor;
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
            this.Tlp_Main = new System.Windows.Forms.TableLayoutPanel();
            this.Rtb_Value = new System.Windows.Forms.RichTextBox();
            this.Txb_Caption = new System.Windows.Forms.TextBox();
            this.Tmr_NewValue = new System.Windows.Forms.Timer(this.components);
            this.Tlp_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tlp_Main
            // 
            this.Tlp_Main.ColumnCount = 2;
            this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Tlp_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Tlp_Main.Controls.Add(this.Rtb_Value, 1, 0);
            this.Tlp_Main.Controls.Add(this.Txb_Caption, 0, 0);
            this.Tlp_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tlp_Main.Location = new System.Drawing.Point(0, 0);
            this.Tlp_Main.Margin = new System.Windows.Forms.Padding(0);
            this.Tlp_Main.Name = "Tlp_Main";
            this.Tlp_Main.RowCount = 1;
            this.Tlp_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Tlp_Main.Size = new System.Drawing.Size(417, 26);
            this.Tlp_Main.TabIndex = 10;
            // 
            // Rtb_Value
            // 
            this.Rtb_Value.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Rtb_Value.Location = new System.Drawing.Point(211, 3);
            this.Rtb_Value.Multiline = false;
            this.Rtb_Value.Name = "Rtb_Value";
            this.Rtb_Value.ReadOnly = true;
            this.Rtb_Value.Size = new System.Drawing.Size(203, 20);
            this.Rtb_Value.TabIndex = 11;
            this.Rtb_Value.Text = "";
            // 
            // Txb_Caption
            // 
            this.Txb_Caption.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Txb_Caption.Cursor = System.Windows.Forms.Cursors.Default;
            this.Txb_Caption.Location = new System.Drawing.Point(3, 3);
            this.Txb_Caption.Name = "Txb_Caption";
            this.Txb_Caption.ReadOnly = true;
            this.Txb_Caption.Size = new System.Drawing.Size(202, 20);
            this.Txb_Caption.TabIndex = 10;
            // 
            // Tmr_NewValue
            // 
            this.Tmr_NewValue.Interval = 1000;
            this.Tmr_NewValue.Tick += new System.EventHandler(this.Tmr_NewValue_Tick);
            // 
            // DataValueSmallViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tlp_Main);
            this.Name = "DataValueSmallViewControl";
            this.Size = new System.Drawing.Size(417, 26);
            this.Tlp_Main.ResumeLayout(false);
            this.Tlp_Main.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
