namespace MiscLib.DataChart
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using MiscLib.Components.StatusStripItems;

    partial class DataChartControl : global::System.Windows.Forms.UserControl
    {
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
            components = new global::System.ComponentModel.Container();
            global::System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new global::System.Windows.Forms.DataVisualization.Charting.ChartArea();
            global::System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new global::System.Windows.Forms.DataVisualization.Charting.Legend();
            global::System.Windows.Forms.DataVisualization.Charting.Series series1 = new global::System.Windows.Forms.DataVisualization.Charting.Series();
            global::System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::MiscLib.DataChart.DataChartControl));
            Crt_Graph = new global::System.Windows.Forms.DataVisualization.Charting.Chart();
            Tls_Graph = new global::System.Windows.Forms.ToolStrip();
            Tsb_ChartInit = new global::System.Windows.Forms.ToolStripButton();
            Tsb_ChartFirstErase = new global::System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            Tsl_HistoryCount = new global::System.Windows.Forms.ToolStripLabel();
            Tscb_HistoryCount = new global::System.Windows.Forms.ToolStripComboBox();
            Tsb_HistoryCountError = new global::System.Windows.Forms.ToolStripButton();
            Tsb_LegendView = new global::System.Windows.Forms.ToolStripButton();
            Tsb_Points = new global::System.Windows.Forms.ToolStripButton();
            toolStripSeparator2 = new global::System.Windows.Forms.ToolStripSeparator();
            Sts_Graph = new global::System.Windows.Forms.StatusStrip();
            Tssl_AxisX1Info = new global::System.Windows.Forms.ToolStripStatusLabel();
            Tssl_AxisY1Info = new global::System.Windows.Forms.ToolStripStatusLabel();
            Tssl_AxisY2Info = new global::System.Windows.Forms.ToolStripStatusLabel();
            Tsb_AxisY1Zero = new global::System.Windows.Forms.ToolStripButton();
            Tsb_AxisY2Zero = new global::System.Windows.Forms.ToolStripButton();
            Sss_AxisX1Info = new global::MiscLib.Components.StatusStripItems.StatusStripSeparator(components);
            Sss_AxisY1Info = new global::MiscLib.Components.StatusStripItems.StatusStripSeparator(components);
            Sss_AxisY2Info = new global::MiscLib.Components.StatusStripItems.StatusStripSeparator(components);
            ((global::System.ComponentModel.ISupportInitialize)(Crt_Graph)).BeginInit();
            Tls_Graph.SuspendLayout();
            Sts_Graph.SuspendLayout();
            SuspendLayout();
            // 
            // Crt_Graph
            // 
            chartArea1.Name = "ChartArea1";
            Crt_Graph.ChartAreas.Add(chartArea1);
            Crt_Graph.Dock = global::System.Windows.Forms.DockStyle.Fill;
            legend1.Name = "Legend1";
            Crt_Graph.Legends.Add(legend1);
            Crt_Graph.Location = new global::System.Drawing.Point(0, 25);
            Crt_Graph.Name = "Crt_Graph";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            Crt_Graph.Series.Add(series1);
            Crt_Graph.Size = new global::System.Drawing.Size(710, 415);
            Crt_Graph.TabIndex = 1;
            Crt_Graph.Text = "chart1";
            // 
            // Tls_Graph
            // 
            Tls_Graph.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { Tsb_ChartInit, Tsb_ChartFirstErase, toolStripSeparator1, Tsl_HistoryCount, Tscb_HistoryCount, Tsb_HistoryCountError, Tsb_AxisY1Zero, Tsb_AxisY2Zero, Tsb_Points, Tsb_LegendView, toolStripSeparator2 });
            Tls_Graph.Location = new global::System.Drawing.Point(0, 0);
            Tls_Graph.Name = "Tls_Graph";
            Tls_Graph.Size = new global::System.Drawing.Size(710, 25);
            Tls_Graph.TabIndex = 0;
            Tls_Graph.Text = "toolStrip1";
            // 
            // Tsb_ChartInit
            // 
            Tsb_ChartInit.Image = ((global::System.Drawing.Image)(resources.GetObject("Tsb_ChartInit.Image")));
            Tsb_ChartInit.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            Tsb_ChartInit.Name = "Tsb_ChartInit";
            Tsb_ChartInit.Size = new global::System.Drawing.Size(44, 22);
            Tsb_ChartInit.Text = "Init";
            Tsb_ChartInit.Click += Tsb_ChartInit_Click;
            // 
            // Tsb_ChartFirstErase
            // 
            Tsb_ChartFirstErase.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            Tsb_ChartFirstErase.Image = ((global::System.Drawing.Image)(resources.GetObject("Tsb_ChartFirstErase.Image")));
            Tsb_ChartFirstErase.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            Tsb_ChartFirstErase.Name = "Tsb_ChartFirstErase";
            Tsb_ChartFirstErase.Size = new global::System.Drawing.Size(23, 22);
            Tsb_ChartFirstErase.Text = "Erase First";
            Tsb_ChartFirstErase.Click += Tsb_ChartFirstErase_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new global::System.Drawing.Size(6, 25);
            // 
            // Tsl_HistoryCount
            // 
            Tsl_HistoryCount.Name = "Tsl_HistoryCount";
            Tsl_HistoryCount.Size = new global::System.Drawing.Size(45, 22);
            Tsl_HistoryCount.Text = "History";
            // 
            // Tscb_HistoryCount
            // 
            Tscb_HistoryCount.Items.AddRange(new object[] { "00:15:00", "00:30:00", "01:00:00" });
            Tscb_HistoryCount.Name = "Tscb_HistoryCount";
            Tscb_HistoryCount.Size = new global::System.Drawing.Size(75, 25);
            Tscb_HistoryCount.TextChanged += Tscb_HistoryCount_TextChanged;
            // 
            // Tsb_HistoryCountError
            // 
            Tsb_HistoryCountError.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            Tsb_HistoryCountError.Image = ((global::System.Drawing.Image)(resources.GetObject("Tsb_HistoryCountError.Image")));
            Tsb_HistoryCountError.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            Tsb_HistoryCountError.Name = "Tsb_HistoryCountError";
            Tsb_HistoryCountError.Size = new global::System.Drawing.Size(23, 22);
            Tsb_HistoryCountError.Text = "Addr error";
            // 
            // Tsb_LegendView
            // 
            Tsb_LegendView.Checked = true;
            Tsb_LegendView.CheckOnClick = true;
            Tsb_LegendView.CheckState = global::System.Windows.Forms.CheckState.Checked;
            Tsb_LegendView.Image = ((global::System.Drawing.Image)(resources.GetObject("Tsb_LegendView.Image")));
            Tsb_LegendView.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            Tsb_LegendView.Name = "Tsb_LegendView";
            Tsb_LegendView.Size = new global::System.Drawing.Size(66, 22);
            Tsb_LegendView.Text = "Legend";
            Tsb_LegendView.Click += Tsb_LegendView_Click;
            // 
            // Tsb_Points
            // 
            Tsb_Points.Checked = true;
            Tsb_Points.CheckOnClick = true;
            Tsb_Points.CheckState = global::System.Windows.Forms.CheckState.Checked;
            Tsb_Points.Image = ((global::System.Drawing.Image)(resources.GetObject("Tsb_Points.Image")));
            Tsb_Points.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            Tsb_Points.Name = "Tsb_Points";
            Tsb_Points.Size = new global::System.Drawing.Size(60, 22);
            Tsb_Points.Text = "Points";
            Tsb_Points.ToolTipText = "Points view";
            Tsb_Points.Click += Tsb_Points_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new global::System.Drawing.Size(6, 25);
            // 
            // Sts_Graph
            // 
            Sts_Graph.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { Tssl_AxisX1Info, Sss_AxisX1Info, Tssl_AxisY1Info, Sss_AxisY1Info, Tssl_AxisY2Info, Sss_AxisY2Info });
            Sts_Graph.Location = new global::System.Drawing.Point(0, 440);
            Sts_Graph.Name = "Sts_Graph";
            Sts_Graph.Size = new global::System.Drawing.Size(710, 23);
            Sts_Graph.TabIndex = 2;
            Sts_Graph.Text = "statusStrip1";
            // 
            // Tssl_AxisX1Info
            // 
            Tssl_AxisX1Info.Name = "Tssl_AxisX1Info";
            Tssl_AxisX1Info.Size = new global::System.Drawing.Size(20, 18);
            Tssl_AxisX1Info.Text = "X1";
            // 
            // Tssl_AxisY1Info
            // 
            Tssl_AxisY1Info.Name = "Tssl_AxisY1Info";
            Tssl_AxisY1Info.Size = new global::System.Drawing.Size(20, 18);
            Tssl_AxisY1Info.Text = "Y1";
            // 
            // Tssl_AxisY2Info
            // 
            Tssl_AxisY2Info.Name = "Tssl_AxisY2Info";
            Tssl_AxisY2Info.Size = new global::System.Drawing.Size(20, 18);
            Tssl_AxisY2Info.Text = "Y2";
            // 
            // Tsb_AxisY1Zero
            // 
            Tsb_AxisY1Zero.CheckOnClick = true;
            Tsb_AxisY1Zero.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            Tsb_AxisY1Zero.Image = ((global::System.Drawing.Image)(resources.GetObject("Tsb_AxisY1Zero.Image")));
            Tsb_AxisY1Zero.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            Tsb_AxisY1Zero.Name = "Tsb_AxisY1Zero";
            Tsb_AxisY1Zero.Size = new global::System.Drawing.Size(49, 22);
            Tsb_AxisY1Zero.Text = "Y1 zero";
            Tsb_AxisY1Zero.Click += Tsb_AxisY1Zero_Click;
            // 
            // Tsb_AxisY2Zero
            // 
            Tsb_AxisY2Zero.CheckOnClick = true;
            Tsb_AxisY2Zero.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            Tsb_AxisY2Zero.Image = ((global::System.Drawing.Image)(resources.GetObject("Tsb_AxisY2Zero.Image")));
            Tsb_AxisY2Zero.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            Tsb_AxisY2Zero.Name = "Tsb_AxisY2Zero";
            Tsb_AxisY2Zero.Size = new global::System.Drawing.Size(49, 22);
            Tsb_AxisY2Zero.Text = "Y2 zero";
            Tsb_AxisY2Zero.Click += Tsb_AxisY2Zero_Click;
            // 
            // Sss_AxisX1Info
            // 
            Sss_AxisX1Info.Name = "Sss_AxisX1Info";
            Sss_AxisX1Info.Size = new global::System.Drawing.Size(6, 23);
            // 
            // Sss_AxisY1Info
            // 
            Sss_AxisY1Info.Name = "Sss_AxisY1Info";
            Sss_AxisY1Info.Size = new global::System.Drawing.Size(6, 23);
            // 
            // Sss_AxisY2Info
            // 
            Sss_AxisY2Info.Name = "Sss_AxisY2Info";
            Sss_AxisY2Info.Size = new global::System.Drawing.Size(6, 23);
            // 
            // DataChartControl
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(Crt_Graph);
            Controls.Add(Sts_Graph);
            Controls.Add(Tls_Graph);

            Name = "DataChartControl";
            Size = new global::System.Drawing.Size(710, 463);
            Resize += DataChartControl_Resize;
            ((global::System.ComponentModel.ISupportInitialize)(Crt_Graph)).EndInit();
            Tls_Graph.ResumeLayout(false);
            Tls_Graph.PerformLayout();
            Sts_Graph.ResumeLayout(false);
            Sts_Graph.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private global::System.Windows.Forms.DataVisualization.Charting.Chart Crt_Graph;
        private global::System.Windows.Forms.ToolStrip Tls_Graph;
        private global::System.Windows.Forms.ToolStripButton Tsb_ChartInit;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private global::System.Windows.Forms.ToolStripLabel Tsl_HistoryCount;
        private global::System.Windows.Forms.ToolStripComboBox Tscb_HistoryCount;
        private global::System.Windows.Forms.ToolStripButton Tsb_LegendView;
        private global::System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private global::System.Windows.Forms.ToolStripButton Tsb_ChartFirstErase;
        private global::System.Windows.Forms.ToolStripButton Tsb_HistoryCountError;
        private global::System.Windows.Forms.StatusStrip Sts_Graph;
        private ToolStripStatusLabel Tssl_AxisX1Info;
        private ToolStripStatusLabel Tssl_AxisY1Info;
        private ToolStripStatusLabel Tssl_AxisY2Info;
        private StatusStripSeparator Sss_AxisX1Info;
        private StatusStripSeparator Sss_AxisY1Info;
        private StatusStripSeparator Sss_AxisY2Info;
        private ToolStripButton Tsb_Points;
        private ToolStripButton Tsb_AxisY1Zero;
        private ToolStripButton Tsb_AxisY2Zero;

        private IContainer components = null;
    }
}
