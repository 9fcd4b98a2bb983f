namespace MiscLib.DataValue.Controls
{
    partial class DataValue_TestControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataValue_TestControl));
            this.Tmr_Test = new System.Windows.Forms.Timer(this.components);
            this.Tls_Test = new System.Windows.Forms.ToolStrip();
            this.Tsb_TestClear = new System.Windows.Forms.ToolStripButton();
            this.Tsb_TestRun = new System.Windows.Forms.ToolStripButton();
            this.Tlp_Test = new System.Windows.Forms.TableLayoutPanel();
            this.Dvc_Test4 = new MiscLib.DataValue.Controls.DataValueCounter2Control();
            this.Dvc_Test2 = new MiscLib.DataValue.Controls.DataValueCounter2Control();
            this.Dvt_Test4 = new MiscLib.DataValue.Controls.DataValueText2Control();
            this.Dvt_Test3 = new MiscLib.DataValue.Controls.DataValueText2Control();
            this.Dvc_Test1 = new MiscLib.DataValue.Controls.DataValueCounter2Control();
            this.Dvt_Test2 = new MiscLib.DataValue.Controls.DataValueText2Control();
            this.Dvt_Test1 = new MiscLib.DataValue.Controls.DataValueText2Control();
            this.Dvc_Test3 = new MiscLib.DataValue.Controls.DataValueCounter2Control();
            this.Dvg_Test = new MiscLib.DataValueGauge.Controls.DataValueGauge1Control();
            this.Tls_Test.SuspendLayout();
            this.Tlp_Test.SuspendLayout();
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
            this.Tls_Test.Size = new System.Drawing.Size(1144, 25);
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
            // Tlp_Test
            // 
            this.Tlp_Test.ColumnCount = 4;
            this.Tlp_Test.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.Tlp_Test.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.Tlp_Test.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.Tlp_Test.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.Tlp_Test.Controls.Add(this.Dvc_Test4, 2, 1);
            this.Tlp_Test.Controls.Add(this.Dvc_Test2, 2, 0);
            this.Tlp_Test.Controls.Add(this.Dvt_Test4, 3, 3);
            this.Tlp_Test.Controls.Add(this.Dvt_Test3, 2, 3);
            this.Tlp_Test.Controls.Add(this.Dvc_Test1, 0, 0);
            this.Tlp_Test.Controls.Add(this.Dvt_Test2, 3, 2);
            this.Tlp_Test.Controls.Add(this.Dvt_Test1, 2, 2);
            this.Tlp_Test.Controls.Add(this.Dvc_Test3, 0, 1);
            this.Tlp_Test.Controls.Add(this.Dvg_Test, 0, 2);
            this.Tlp_Test.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tlp_Test.Location = new System.Drawing.Point(0, 25);
            this.Tlp_Test.Name = "Tlp_Test";
            this.Tlp_Test.RowCount = 4;
            this.Tlp_Test.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 86F));
            this.Tlp_Test.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 101F));
            this.Tlp_Test.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Tlp_Test.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.Tlp_Test.Size = new System.Drawing.Size(1144, 521);
            this.Tlp_Test.TabIndex = 5;
            // 
            // Dvc_Test4
            // 
            this.Dvc_Test4.BorderWidth = 5;
            this.Tlp_Test.SetColumnSpan(this.Dvc_Test4, 2);
            this.Dvc_Test4.DateTimeStateView = MiscLib.DataValue.Controls.DataValueCounter2Control.DateTimeStateViews.ValueDateTime;
            this.Dvc_Test4.DecimalDigit = 3;
            this.Dvc_Test4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dvc_Test4.IntegerDigit = 8;
            this.Dvc_Test4.Location = new System.Drawing.Point(575, 89);
            this.Dvc_Test4.MinimumSize = new System.Drawing.Size(0, 24);
            this.Dvc_Test4.Name = "Dvc_Test4";
            this.Dvc_Test4.Padding = new System.Windows.Forms.Padding(5);
            this.Dvc_Test4.Size = new System.Drawing.Size(566, 95);
            this.Dvc_Test4.TabIndex = 8;
            this.Dvc_Test4.Text = "Test4";
            this.Dvc_Test4.TextPosition = MiscLib.DataValue.Controls.DataValueCounter2Control.TextPositions.None;
            this.Dvc_Test4.Unit = "m^3";
            this.Dvc_Test4.Value = 0D;
            this.Dvc_Test4.ValueDateTime = new System.DateTime(((long)(0)));
            // 
            // Dvc_Test2
            // 
            this.Tlp_Test.SetColumnSpan(this.Dvc_Test2, 2);
            this.Dvc_Test2.DecimalDigit = 6;
            this.Dvc_Test2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dvc_Test2.IntegerDigit = 12;
            this.Dvc_Test2.Location = new System.Drawing.Point(575, 3);
            this.Dvc_Test2.MinimumSize = new System.Drawing.Size(0, 24);
            this.Dvc_Test2.Name = "Dvc_Test2";
            this.Dvc_Test2.Padding = new System.Windows.Forms.Padding(5);
            this.Dvc_Test2.Size = new System.Drawing.Size(566, 80);
            this.Dvc_Test2.TabIndex = 7;
            this.Dvc_Test2.TextPosition = MiscLib.DataValue.Controls.DataValueCounter2Control.TextPositions.None;
            this.Dvc_Test2.Unit = "m^3";
            this.Dvc_Test2.Value = 0D;
            this.Dvc_Test2.ValueDateTime = new System.DateTime(((long)(0)));
            // 
            // Dvt_Test4
            // 
            this.Dvt_Test4.DateTimeStateView = MiscLib.DataValue.Controls.DataValueText2Control.DateTimeStateViews.ValueDateTime;
            this.Dvt_Test4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dvt_Test4.Format = "0.000";
            this.Dvt_Test4.Location = new System.Drawing.Point(861, 357);
            this.Dvt_Test4.Name = "Dvt_Test4";
            this.Dvt_Test4.Padding = new System.Windows.Forms.Padding(5);
            this.Dvt_Test4.Size = new System.Drawing.Size(280, 161);
            this.Dvt_Test4.StateStr = "XXX";
            this.Dvt_Test4.TabIndex = 6;
            this.Dvt_Test4.Text = "DataValueText2Control1";
            this.Dvt_Test4.TextPosition = MiscLib.DataValue.Controls.DataValueText2Control.TextPositions.None;
            this.Dvt_Test4.Unit = "V";
            this.Dvt_Test4.ValueBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Dvt_Test4.ValueDateTime = new System.DateTime(2025, 1, 1, 0, 0, 0, 0);
            // 
            // Dvt_Test3
            // 
            this.Dvt_Test3.BorderWidth = 5;
            this.Dvt_Test3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dvt_Test3.Format = "0.000";
            this.Dvt_Test3.Location = new System.Drawing.Point(575, 357);
            this.Dvt_Test3.Name = "Dvt_Test3";
            this.Dvt_Test3.Padding = new System.Windows.Forms.Padding(5);
            this.Dvt_Test3.Size = new System.Drawing.Size(280, 161);
            this.Dvt_Test3.StateStr = "XXX";
            this.Dvt_Test3.TabIndex = 5;
            this.Dvt_Test3.Text = "DataValueText2Control1";
            this.Dvt_Test3.TextPosition = MiscLib.DataValue.Controls.DataValueText2Control.TextPositions.None;
            this.Dvt_Test3.Unit = "V";
            this.Dvt_Test3.ValueBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Dvt_Test3.ValueDateTime = new System.DateTime(2025, 1, 1, 0, 0, 0, 0);
            // 
            // Dvc_Test1
            // 
            this.Tlp_Test.SetColumnSpan(this.Dvc_Test1, 2);
            this.Dvc_Test1.DateTimeStateView = MiscLib.DataValue.Controls.DataValueCounter2Control.DateTimeStateViews.ValueDateTime;
            this.Dvc_Test1.DecimalDigit = 6;
            this.Dvc_Test1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dvc_Test1.IntegerDigit = 12;
            this.Dvc_Test1.Location = new System.Drawing.Point(3, 3);
            this.Dvc_Test1.MinimumSize = new System.Drawing.Size(0, 24);
            this.Dvc_Test1.Name = "Dvc_Test1";
            this.Dvc_Test1.Padding = new System.Windows.Forms.Padding(5);
            this.Dvc_Test1.Size = new System.Drawing.Size(566, 80);
            this.Dvc_Test1.TabIndex = 0;
            this.Dvc_Test1.Unit = "m^3";
            this.Dvc_Test1.Value = 0D;
            this.Dvc_Test1.ValueDateTime = new System.DateTime(((long)(0)));
            // 
            // Dvt_Test2
            // 
            this.Dvt_Test2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Dvt_Test2.Format = "0.000";
            this.Dvt_Test2.Location = new System.Drawing.Point(861, 190);
            this.Dvt_Test2.Name = "Dvt_Test2";
            this.Dvt_Test2.Padding = new System.Windows.Forms.Padding(5);
            this.Dvt_Test2.Size = new System.Drawing.Size(280, 161);
            this.Dvt_Test2.StateStr = "XXX";
            this.Dvt_Test2.TabIndex = 4;
            this.Dvt_Test2.Text = "DataValueText2Control1";
            this.Dvt_Test2.Unit = "V";
            this.Dvt_Test2.ValueBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.Dvt_Test2.ValueDateTime = new System.DateTime(2025, 1, 1, 0, 0, 0, 0);
            // 
            // Dvt_Test1
            // 
            this.Dvt_Test1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Dvt_Test1.BorderWidth = 5;
            this.Dvt_Test1.DateTimeStateView = MiscLib.DataValue.Controls.DataValueText2Control.DateTimeStateViews.ValueDateTime;
            this.Dvt_Test1.Format = "0.000";
            this.Dvt_Test1.Location = new System.Drawing.Point(575, 190);
            this.Dvt_Test1.Name = "Dvt_Test1";
            this.Dvt_Test1.Padding = new System.Windows.Forms.Padding(5);
            this.Dvt_Test1.Size = new System.Drawing.Size(280, 161);
            this.Dvt_Test1.StateStr = "XXX";
            this.Dvt_Test1.TabIndex = 4;
            this.Dvt_Test1.Text = "DataValueText2Control1";
            this.Dvt_Test1.Unit = "V";
            this.Dvt_Test1.ValueBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Dvt_Test1.ValueDateTime = new System.DateTime(2025, 1, 1, 0, 0, 0, 0);
            // 
            // Dvc_Test3
            // 
            this.Dvc_Test3.BorderWidth = 5;
            this.Tlp_Test.SetColumnSpan(this.Dvc_Test3, 2);
            this.Dvc_Test3.DateTimeStateView = MiscLib.DataValue.Controls.DataValueCounter2Control.DateTimeStateViews.ValueDateTime;
            this.Dvc_Test3.DecimalDigit = 3;
            this.Dvc_Test3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dvc_Test3.IntegerDigit = 10;
            this.Dvc_Test3.Location = new System.Drawing.Point(3, 89);
            this.Dvc_Test3.MinimumSize = new System.Drawing.Size(0, 24);
            this.Dvc_Test3.Name = "Dvc_Test3";
            this.Dvc_Test3.Padding = new System.Windows.Forms.Padding(5);
            this.Dvc_Test3.Size = new System.Drawing.Size(566, 95);
            this.Dvc_Test3.TabIndex = 3;
            this.Dvc_Test3.Text = "Test3";
            this.Dvc_Test3.Unit = "m^3";
            this.Dvc_Test3.Value = 0D;
            this.Dvc_Test3.ValueDateTime = new System.DateTime(((long)(0)));
            // 
            // Dvg_Test
            // 
            this.Dvg_Test.BaseArcColor = System.Drawing.Color.Gray;
            this.Dvg_Test.BaseArcRadius = 80;
            this.Dvg_Test.BaseArcStart = 135;
            this.Dvg_Test.BaseArcSweep = 270;
            this.Dvg_Test.BaseArcWidth = 2;
            this.Dvg_Test.Cap_Idx = ((byte)(1));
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
            this.Dvg_Test.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Dvg_Test.HandColorInner = System.Drawing.Color.DimGray;
            this.Dvg_Test.HandColorOuter = System.Drawing.Color.Gray;
            this.Dvg_Test.HandRadius = 80;
            this.Dvg_Test.HandWidth = 4;
            this.Dvg_Test.Location = new System.Drawing.Point(3, 190);
            this.Dvg_Test.Name = "Dvg_Test";
            this.Dvg_Test.NeedleType = MiscLib.DataValueGauge.Controls.DataValueGauge1Control.HandTypes.Arrow;
            this.Dvg_Test.Range_Idx = ((byte)(0));
            this.Dvg_Test.RangeColor = System.Drawing.Color.Lime;
            this.Dvg_Test.RangeEnabled = true;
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
            this.Dvg_Test.RangeStopValue = 450F;
            this.Tlp_Test.SetRowSpan(this.Dvg_Test, 2);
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
            this.Dvg_Test.Size = new System.Drawing.Size(280, 328);
            this.Dvg_Test.TabIndex = 2;
            this.Dvg_Test.Text = "Dvg_Test";
            this.Dvg_Test.Unit = "";
            this.Dvg_Test.UnitPosition = new System.Drawing.Point(100, 80);
            this.Dvg_Test.Value = 0F;
            this.Dvg_Test.ValueMax = 600F;
            this.Dvg_Test.ValueMin = 0F;
            // 
            // DataValue_TestControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Tlp_Test);
            this.Controls.Add(this.Tls_Test);
            this.Name = "DataValue_TestControl";
            this.Size = new System.Drawing.Size(1144, 546);
            this.Tls_Test.ResumeLayout(false);
            this.Tls_Test.PerformLayout();
            this.Tlp_Test.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Timer Tmr_Test;
        private System.Windows.Forms.ToolStrip Tls_Test;
        private System.Windows.Forms.ToolStripButton Tsb_TestRun;
        private System.Windows.Forms.ToolStripButton Tsb_TestClear;
        private MiscLib.DataValueGauge.Controls.DataValueGauge1Control Dvg_Test;
        private DataValueCounter2Control Dvc_Test1;
        private DataValueCounter2Control Dvc_Test3;
        private DataValueText2Control Dvt_Test1;
        private System.Windows.Forms.TableLayoutPanel Tlp_Test;
        private DataValueText2Control Dvt_Test2;
        private DataValueText2Control Dvt_Test4;
        private DataValueText2Control Dvt_Test3;
        private DataValueCounter2Control Dvc_Test4;
        private DataValueCounter2Control Dvc_Test2;
    }
}
