namespace MiscLib.Calibration
{
    partial class CalibrationTestControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalibrationTestControl));
            this.Tls_Test = new System.Windows.Forms.ToolStrip();
            this.Tsb_TestClear = new System.Windows.Forms.ToolStripButton();
            this.Tsb_TestRun = new System.Windows.Forms.ToolStripButton();
            this.Tmr_Test = new System.Windows.Forms.Timer(this.components);
            this.CalibrationDataView = new CalibrationControl();
            this.Tsb_TestStep = new System.Windows.Forms.ToolStripButton();
            this.Tls_Test.SuspendLayout();
            this.SuspendLayout();
            // 
            // Tls_Test
            // 
            this.Tls_Test.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsb_TestClear,
            this.Tsb_TestStep,
            this.Tsb_TestRun});
            this.Tls_Test.Location = new System.Drawing.Point(0, 0);
            this.Tls_Test.Name = "Tls_Test";
            this.Tls_Test.Size = new System.Drawing.Size(594, 25);
            this.Tls_Test.TabIndex = 2;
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
            // Tmr_Test
            // 
            this.Tmr_Test.Interval = 4000;
            this.Tmr_Test.Tick += new System.EventHandler(this.Tmr_Test_Tick);
            // 
            // CalibrationDataView
            // 
            this.CalibrationDataView.Calibration = null;
            this.CalibrationDataView.Channel = 0;
            this.CalibrationDataView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CalibrationDataView.Location = new System.Drawing.Point(0, 25);
            this.CalibrationDataView.Name = "CalibrationDataView";
            this.CalibrationDataView.Size = new System.Drawing.Size(594, 413);
            this.CalibrationDataView.TabIndex = 3;
            // 
            // Tsb_TestStep
            // 
            this.Tsb_TestStep.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_TestStep.Image")));
            this.Tsb_TestStep.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_TestStep.Name = "Tsb_TestStep";
            this.Tsb_TestStep.Size = new System.Drawing.Size(73, 22);
            this.Tsb_TestStep.Text = "Test Step";
            this.Tsb_TestStep.Click += new System.EventHandler(this.Tsb_TestStep_Click);
            // 
            // CalibrationTestControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CalibrationDataView);
            this.Controls.Add(this.Tls_Test);
            this.Name = "CalibrationTestControl";
            this.Size = new System.Drawing.Size(594, 438);
            this.Tls_Test.ResumeLayout(false);
            this.Tls_Test.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip Tls_Test;
        private System.Windows.Forms.ToolStripButton Tsb_TestClear;
        private System.Windows.Forms.ToolStripButton Tsb_TestRun;
        private CalibrationControl CalibrationDataView;
        private System.Windows.Forms.Timer Tmr_Test;
        private System.Windows.Forms.ToolStripButton Tsb_TestStep;
    }
}
