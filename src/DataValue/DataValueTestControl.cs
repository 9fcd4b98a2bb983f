/*
 * Test harness that feeds one growing number to a counter display and a dial gauge. While the Test
 * Run button is checked, each timer tick adds a random step to TestValue, and ValueUpdate pushes
 * the total to both controls. Test Clear resets the total to zero and pushes it at once. The gauge
 * is set up for 0 to 600, with a green range from 100 to 450 and a red range from 300 to 400.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AGaugeApp;

namespace MiscLib.DataValue
{
    /// <summary>
    /// Data Value Test Control.
    /// Timer and data Value button "Run/Clear".
    /// </summary>
    public class DataValueTestControl : UserControl
    {
        private double TestValue;

        private readonly Random Rnd = new Random();

        private IContainer components;
        private DataValueCounterControl Dvc_Test;
        private Timer Tmr_Test;
        private ToolStrip Tls_Test;
        private ToolStripButton Tsb_TestRun;
        private ToolStripButton Tsb_TestClear;
        private DataValueGaugeControl Dvg_Test;

        #region Constructor, Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public DataValueTestControl()
        {
            InitializeComponent();

            TestValue = 0D;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Event Test Run - Timer active/disable
        /// </summary>
        private void Tmr_Test_Tick(object sender, EventArgs e)
        {
            // Rnd.Next(0, 1000) yields 0 to 999, so each tick adds 0.000 to 0.999; ten ticks
            // averaging 0.5 raise the total by about 5.
            TestValue += Rnd.Next(0, 1000) / 1000D;
            ValueUpdate(TestValue);
        }

        /// <summary>
        /// Button RUN - Test active, Run timer ON/OFF
        /// </summary>
        private void Tsb_TestRun_Click(object sender, EventArgs e)
        {
            // With CheckOnClick set, the button's checked state has already flipped when Click
            // fires, so the timer follows the new state.
            Tmr_Test.Enabled = Tsb_TestRun.Checked;
        }

        /// <summary>
        /// Button Clear - Test Value is Zero
        /// </summary>
        private void Tsb_TestClear_Click(object sender, EventArgs e)
        {
            TestValue = 0D;
            ValueUpdate(TestValue);
        }

        /// <summary>
        /// Update data
        /// </summary>
        /// <param name="NewValue">New value</param>
        private void ValueUpdate(double NewValue)
        {
            Dvc_Test.Value = NewValue;
            // The gauge takes a float, so the double is narrowed here.
            Dvg_Test.Value = (float)NewValue;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataValueTestControl));
            this.Tmr_Test = new System.Windows.Forms.Timer(this.components);
            this.Tls_Test = new System.Windows.Forms.ToolStrip();
            this.Tsb_TestClear = new System.Windows.Forms.ToolStripButton();
            this.Tsb_TestRun = new System.Windows.Forms.ToolStripButton();
            this.Dvg_Test = new AGaugeApp.DataValueGaugeControl();
            this.Dvc_Test = new MiscLib.DataValue.DataValueCounterControl();
            this.Tls_Test.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tmr_Test
            // 
            this.Tmr_Test.Tick += new System.EventHandler(this.Tmr_Test_Tick);
            // 
            // Tls_Test
            // 
            this.Tls_Test.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsb_TestClear,
            this.Tsb_TestRun});
            this.Tls_Test.Location = new System.Drawing.Point(0, 0);
            this.Tls_Test.Name = "Tls_Test";
            this.Tls_Test.Size = new System.Drawing.Size(382, 25);
            this.Tls_Test.TabIndex = 1;
            this.Tls_Test.Text = "toolStrip1";
            // 
            // Tsb_TestClear
            // 
            this.Tsb_TestClear.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_TestClear.Image")));
            this.Tsb_TestClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_TestClear.Name = "Tsb_TestClear";
            this.Tsb_TestClear.Size = new System.Drawing.Size(77, 22);
            this.Tsb_TestClear.Text = "Test Clear";
            this.Tsb_TestClear.Click += new System.EventHandler(this.Tsb_TestClear_Click);
            // 
            // Tsb_TestRun
            // 
            this.Tsb_TestRun.CheckOnClick = true;
            this.Tsb_TestRun.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_TestRun.Image")));
            this.Tsb_TestRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_TestRun.Name = "Tsb_TestRun";
            this.Tsb_TestRun.Size = new System.Drawing.Size(71, 22);
            this.Tsb_TestRun.Text = "Test Run";
            this.Tsb_TestRun.Click += new System.EventHandler(this.Tsb_TestRun_Click);
            // 
            // Dvg_Test
            // 
            this.Dvg_Test.BaseArcColor = System.Drawing.Color.Gray;
            this.Dvg_Test.BaseArcRadius = 80;
            this.Dvg_Test.BaseArcStart = 135;
            this.Dvg_Test.BaseArcSweep = 270;
            this.Dvg_Test.BaseArcWidth = 2;
            this.Dvg_Test.Cap_Idx = 1;
            this.Dvg_Test.CapColors = new System.Drawing.Color[] {
            System.Drawing.Color.Black,
            System.Drawing.Color.Black,
            System.Drawing.Color.Black,
            System.Drawing.Color.Black,
            System.Drawing.Color.Black};
            this.Dvg_Test.CapPosition = new System.Drawing.Point(10, 10);
            this.Dvg_Test.CapsPosition = new System.Drawing.Point[] {
            new System.Drawing.Point(10, 10),
            new System.Drawing.Point(10, 10),
            new System.Drawing.Point(10, 10),
            new System.Drawing.Point(10, 10),
            new System.Drawing.Point(10, 10)};
            this.Dvg_Test.CapsText = new string[] {
            "",
            "",
            "",
            "",
            ""};
            this.Dvg_Test.CapText = "";
            this.Dvg_Test.Center = new System.Drawing.Point(120, 100);
            this.Dvg_Test.Location = new System.Drawing.Point(3, 68);
            this.Dvg_Test.MaxValue = 600F;
            this.Dvg_Test.MinValue = 0F;
            this.Dvg_Test.Name = "Dvg_Test";
            this.Dvg_Test.NeedleColor1 = AGaugeApp.DataValueGaugeControl.NeedleColorEnum.Gray;
            this.Dvg_Test.NeedleColor2 = System.Drawing.Color.DimGray;
            this.Dvg_Test.NeedleRadius = 80;
            this.Dvg_Test.NeedleType = 0;
            this.Dvg_Test.NeedleWidth = 4;
            this.Dvg_Test.Range_Idx = 0;
            this.Dvg_Test.RangeColor = System.Drawing.Color.Lime;
            this.Dvg_Test.RangeEnabled = true;
            this.Dvg_Test.RangeEndValue = 450F;
            this.Dvg_Test.RangeInnerRadius = 70;
            this.Dvg_Test.RangeOuterRadius = 80;
            this.Dvg_Test.RangesColor = new System.Drawing.Color[] {
            System.Drawing.Color.Lime,
            System.Drawing.Color.Red,
            System.Drawing.SystemColors.Control,
            System.Drawing.SystemColors.Control,
            System.Drawing.SystemColors.Control};
            this.Dvg_Test.RangesEnabled = new bool[] {
            true,
            true,
            false,
            false,
            false};
            this.Dvg_Test.RangesEndValue = new float[] {
            450F,
            400F,
            0F,
            0F,
            0F};
            this.Dvg_Test.RangesInnerRadius = new int[] {
            70,
            70,
            70,
            70,
            70};
            this.Dvg_Test.RangesOuterRadius = new int[] {
            80,
            80,
            80,
            80,
            80};
            this.Dvg_Test.RangesStartValue = new float[] {
            100F,
            300F,
            0F,
            0F,
            0F};
            this.Dvg_Test.RangeStartValue = 100F;
            this.Dvg_Test.ScaleLinesInterColor = System.Drawing.Color.Black;
            this.Dvg_Test.ScaleLinesInterInnerRadius = 73;
            this.Dvg_Test.ScaleLinesInterOuterRadius = 80;
            this.Dvg_Test.ScaleLinesInterWidth = 1;
            this.Dvg_Test.ScaleLinesMajorColor = System.Drawing.Color.Black;
            this.Dvg_Test.ScaleLinesMajorInnerRadius = 70;
            this.Dvg_Test.ScaleLinesMajorOuterRadius = 80;
            this.Dvg_Test.ScaleLinesMajorStepValue = 50F;
            this.Dvg_Test.ScaleLinesMajorWidth = 2;
            this.Dvg_Test.ScaleLinesMinorColor = System.Drawing.Color.Gray;
            this.Dvg_Test.ScaleLinesMinorInnerRadius = 75;
            this.Dvg_Test.ScaleLinesMinorNumOf = 9;
            this.Dvg_Test.ScaleLinesMinorOuterRadius = 80;
            this.Dvg_Test.ScaleLinesMinorWidth = 1;
            this.Dvg_Test.ScaleNumbersColor = System.Drawing.Color.Black;
            this.Dvg_Test.ScaleNumbersFormat = null;
            this.Dvg_Test.ScaleNumbersRadius = 95;
            this.Dvg_Test.ScaleNumbersRotation = 0;
            this.Dvg_Test.ScaleNumbersStartScaleLine = 0;
            this.Dvg_Test.ScaleNumbersStepScaleLines = 1;
            this.Dvg_Test.Size = new System.Drawing.Size(376, 229);
            this.Dvg_Test.TabIndex = 2;
            this.Dvg_Test.Text = "Dvg_Test";
            this.Dvg_Test.Value = 0F;
            // 
            // Dvc_Test
            // 
            this.Dvc_Test.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Dvc_Test.DecimalDigit = 6;
            this.Dvc_Test.IntegerDigit = 12;
            this.Dvc_Test.Location = new System.Drawing.Point(3, 28);
            this.Dvc_Test.MinimumSize = new System.Drawing.Size(0, 24);
            this.Dvc_Test.Name = "Dvc_Test";
            this.Dvc_Test.Size = new System.Drawing.Size(376, 24);
            this.Dvc_Test.TabIndex = 0;
            // 
            // DataValueTestControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Dvg_Test);
            this.Controls.Add(this.Tls_Test);
            this.Controls.Add(this.Dvc_Test);
            this.Name = "DataValueTestControl";
            this.Size = new System.Drawing.Size(382, 300);
            this.Tls_Test.ResumeLayout(false);
            this.Tls_Test.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
