namespace MiscLib.Calibration
{
    partial class CalibrationControl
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.Grb_CalibTable = new System.Windows.Forms.GroupBox();
            this.Tab_CalibData = new System.Windows.Forms.TabControl();
            this.Tab_Grid = new System.Windows.Forms.TabPage();
            this.Dgv_CalibData = new System.Windows.Forms.DataGridView();
            this.Tag_Graph = new System.Windows.Forms.TabPage();
            this.Crt_CalibData = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.Sts_Calib = new System.Windows.Forms.StatusStrip();
            this.Tssl_CalibSetupK = new System.Windows.Forms.ToolStripStatusLabel();
            this.Tssl_CalibSetupQ = new System.Windows.Forms.ToolStripStatusLabel();
            this.Tssl_ErrorCalibMax = new System.Windows.Forms.ToolStripStatusLabel();
            this.Tssl_ErrorCompMax = new System.Windows.Forms.ToolStripStatusLabel();
            this.Tssl_Range = new System.Windows.Forms.ToolStripStatusLabel();
            this.Tssl_ErrorMax = new System.Windows.Forms.ToolStripStatusLabel();
            this.Grb_CalibTable.SuspendLayout();
            this.Tab_CalibData.SuspendLayout();
            this.Tab_Grid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_CalibData)).BeginInit();
            this.Tag_Graph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Crt_CalibData)).BeginInit();
            this.Sts_Calib.SuspendLayout();
            this.SuspendLayout();
            // 
            // Grb_CalibTable
            // 
            this.Grb_CalibTable.Controls.Add(this.Tab_CalibData);
            this.Grb_CalibTable.Controls.Add(this.Sts_Calib);
            this.Grb_CalibTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grb_CalibTable.Location = new System.Drawing.Point(0, 0);
            this.Grb_CalibTable.Name = "Grb_CalibTable";
            this.Grb_CalibTable.Size = new System.Drawing.Size(844, 357);
            this.Grb_CalibTable.TabIndex = 0;
            this.Grb_CalibTable.TabStop = false;
            this.Grb_CalibTable.Text = "Calib Data";
            // 
            // Tab_CalibData
            // 
            Tab_CalibData.Controls.Add(Tab_Grid);
            Tab_CalibData.Controls.Add(Tag_Graph);
            Tab_CalibData.Dock = System.Windows.Forms.DockStyle.Fill;
            Tab_CalibData.Location = new System.Drawing.Point(3, 16);
            Tab_CalibData.Name = "Tab_CalibData";
            Tab_CalibData.SelectedIndex = 0;
            Tab_CalibData.Size = new System.Drawing.Size(838, 316);
            Tab_CalibData.TabIndex = 6;
            // 
            // Tab_Grid
            // 
            Tab_Grid.Controls.Add(this.Dgv_CalibData);
            Tab_Grid.Location = new System.Drawing.Point(4, 22);
            Tab_Grid.Name = "Tab_Grid";
            Tab_Grid.Padding = new System.Windows.Forms.Padding(3);
            Tab_Grid.Size = new System.Drawing.Size(830, 290);
            Tab_Grid.TabIndex = 0;
            Tab_Grid.Text = "Grid";
            Tab_Grid.UseVisualStyleBackColor = true;
            // 
            // Dgv_CalibData
            // 
            Dgv_CalibData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            Dgv_CalibData.Dock = System.Windows.Forms.DockStyle.Fill;
            Dgv_CalibData.Location = new System.Drawing.Point(3, 3);
            Dgv_CalibData.Name = "Dgv_CalibData";
            Dgv_CalibData.Size = new System.Drawing.Size(824, 284);
            Dgv_CalibData.TabIndex = 0;
            // 
            // Tag_Graph
            // 
            Tag_Graph.Controls.Add(this.Crt_CalibData);
            Tag_Graph.Location = new System.Drawing.Point(4, 22);
            Tag_Graph.Name = "Tag_Graph";
            Tag_Graph.Padding = new System.Windows.Forms.Padding(3);
            Tag_Graph.Size = new System.Drawing.Size(830, 290);
            Tag_Graph.TabIndex = 1;
            Tag_Graph.Text = "Graph";
            Tag_Graph.UseVisualStyleBackColor = true;
            // 
            // Crt_CalibData
            // 
            chartArea1.Name = "ChartArea1";
            this.Crt_CalibData.ChartAreas.Add(chartArea1);
            this.Crt_CalibData.Dock = System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            this.Crt_CalibData.Legends.Add(legend1);
            this.Crt_CalibData.Location = new System.Drawing.Point(3, 3);
            this.Crt_CalibData.Name = "Crt_CalibData";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.XValueMember = "AD";
            series1.YValueMembers = "ValueCalib";
            this.Crt_CalibData.Series.Add(series1);
            this.Crt_CalibData.Size = new System.Drawing.Size(824, 284);
            this.Crt_CalibData.TabIndex = 0;
            this.Crt_CalibData.Text = "chart1";
            // 
            // Sts_Calib
            // 
            this.Sts_Calib.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tssl_CalibSetupK,
            this.Tssl_CalibSetupQ,
            this.Tssl_ErrorCalibMax,
            this.Tssl_ErrorCompMax,
            this.Tssl_Range,
            this.Tssl_ErrorMax});
            this.Sts_Calib.Location = new System.Drawing.Point(3, 332);
            this.Sts_Calib.Name = "Sts_Calib";
            this.Sts_Calib.Size = new System.Drawing.Size(838, 22);
            this.Sts_Calib.TabIndex = 5;
            this.Sts_Calib.Text = "statusStrip1";
            // 
            // Tssl_CalibSetupK
            // 
            this.Tssl_CalibSetupK.Name = "Tssl_CalibSetupK";
            this.Tssl_CalibSetupK.Size = new System.Drawing.Size(37, 17);
            this.Tssl_CalibSetupK.Text = "K=???";
            // 
            // Tssl_CalibSetupQ
            // 
            this.Tssl_CalibSetupQ.Name = "Tssl_CalibSetupQ";
            this.Tssl_CalibSetupQ.Size = new System.Drawing.Size(39, 17);
            this.Tssl_CalibSetupQ.Text = "Q=???";
            // 
            // Tssl_ErrorCalibMax
            // 
            this.Tssl_ErrorCalibMax.Name = "Tssl_ErrorCalibMax";
            this.Tssl_ErrorCalibMax.Size = new System.Drawing.Size(105, 17);
            this.Tssl_ErrorCalibMax.Text = "ErrorCalibMax=???";
            // 
            // Tssl_ErrorCompMax
            // 
            this.Tssl_ErrorCompMax.Name = "Tssl_ErrorCompMax";
            this.Tssl_ErrorCompMax.Size = new System.Drawing.Size(111, 17);
            this.Tssl_ErrorCompMax.Text = "ErrorCompMax=???";
            // 
            // Tssl_Range
            // 
            this.Tssl_Range.Name = "Tssl_Range";
            this.Tssl_Range.Size = new System.Drawing.Size(63, 17);
            this.Tssl_Range.Text = "Range=???";
            // 
            // Tssl_ErrorMax
            // 
            this.Tssl_ErrorMax.Name = "Tssl_ErrorMax";
            this.Tssl_ErrorMax.Size = new System.Drawing.Size(78, 17);
            this.Tssl_ErrorMax.Text = "ErrorMax=???";
            this.Tssl_ErrorMax.ToolTipText = "Error Max";
            // 
            // CalibrationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Grb_CalibTable);
            this.Name = "CalibrationControl";
            this.Size = new System.Drawing.Size(844, 357);
            this.Grb_CalibTable.ResumeLayout(false);
            this.Grb_CalibTable.PerformLayout();
            this.Tab_CalibData.ResumeLayout(false);
            Tab_Grid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_CalibData)).EndInit();
            Tag_Graph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Crt_CalibData)).EndInit();
            this.Sts_Calib.ResumeLayout(false);
            this.Sts_Calib.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox Grb_CalibTable;
        private System.Windows.Forms.DataGridView Dgv_CalibData;
        private System.Windows.Forms.StatusStrip Sts_Calib;
        private System.Windows.Forms.ToolStripStatusLabel Tssl_CalibSetupK;
        private System.Windows.Forms.ToolStripStatusLabel Tssl_CalibSetupQ;
        private System.Windows.Forms.ToolStripStatusLabel Tssl_ErrorCalibMax;
        private System.Windows.Forms.ToolStripStatusLabel Tssl_ErrorCompMax;
        private System.Windows.Forms.TabControl Tab_CalibData;
        private System.Windows.Forms.TabPage Tab_Grid;
        private System.Windows.Forms.TabPage Tag_Graph;
        private System.Windows.Forms.DataVisualization.Charting.Chart Crt_CalibData;
        private System.Windows.Forms.ToolStripStatusLabel Tssl_Range;
        private System.Windows.Forms.ToolStripStatusLabel Tssl_ErrorMax;
    }
}
