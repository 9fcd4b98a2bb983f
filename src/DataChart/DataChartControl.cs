/*
 * Hosts the chart with a toolbar and status strip and connects the toolbar to chart settings. The
 * constructor builds the controls, hides the history error marker and clears the chart. Toolbar
 * handlers then change history length, Y-axis zero start, marker display and legend visibility,
 * and the Init and erase buttons call the chart methods directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MiscLib.Calendars;
using MiscLib.Components.StatusStripItems;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace MiscLib.DataChart
{
    public partial class DataChartControl : UserControl
    {
        /// <summary>
        /// History length kept per series; it is read only when a point is inserted, so a shorter
        /// value trims existing points at the next insert rather than at once.
        /// </summary>
        [DefaultValue("0, 30, 0")]
        public TimeSpan HistoryTime
        {
            get { return this._HistoryTime; }
            set
            {
                if (value != this._HistoryTime)
                {
                    this._HistoryTime = value;
                }
            }
        }
        private TimeSpan _HistoryTime = new TimeSpan(0, 30, 0);

        public DataChartControl()
        {
            this.InitializeComponent();
            Tsb_HistoryCountError.Visible = false;
            this.Chart_Init(this.Crt_Graph);
        }

        private void DataChartControl_Resize(object sender, EventArgs e)
        {
            // Below 200 pixels of height the status strip is hidden.
            if (this.Height < 200)
            {
                Sts_Graph.Visible = false;
            }
            else
            {
                Sts_Graph.Visible = true;
            }
        }

        private void Tsb_ChartInit_Click(object sender, EventArgs e)
        {
            this.Chart_Init(this.Crt_Graph);
        }

        private void Tsb_ChartFirstErase_Click(object sender, EventArgs e)
        {
            Chart_EraseFirst(this.Crt_Graph);
        }

        private void Tscb_HistoryCount_TextChanged(object sender, EventArgs e)
        {
            TimeSpan ts;
            // Text such as "00:15:00" parses to 15 minutes; text that does not parse shows the
            // error button and leaves HistoryTime unchanged.
            if (TimeSpan.TryParse(this.Tscb_HistoryCount.Text, out ts))
            {
                this.HistoryTime = ts;
                this.Tsb_HistoryCountError.Visible = false;
            }
            else
            {
                this.Tsb_HistoryCountError.Visible = true;
            }
        }

        private void Tsb_AxisY1Zero_Click(object sender, EventArgs e)
        {
            // With CheckOnClick the button's Checked state is already toggled when Click runs, so
            // the axis follows the new state.
            this.Crt_Graph.ChartAreas[0].AxisY.IsStartedFromZero = this.Tsb_AxisY1Zero.Checked;
        }

        private void Tsb_AxisY2Zero_Click(object sender, EventArgs e)
        {
            this.Crt_Graph.ChartAreas[0].AxisY2.IsStartedFromZero = this.Tsb_AxisY2Zero.Checked;
        }

        private void Tsb_Points_Click(object sender, EventArgs e)
        {
            // Affects only existing series; series created later by Chart_FindAdd start with
            // circle markers whatever the button shows.
            foreach (Series S in this.Crt_Graph.Series)
            {
                S.MarkerStyle = this.Tsb_Points.Checked ? MarkerStyle.Circle : MarkerStyle.None;
                S.MarkerSize = 5;
            }
        }

        private void Tsb_LegendView_Click(object sender, EventArgs e)
        {
            this.Crt_Graph.Legends[0].Enabled = this.Tsb_LegendView.Checked;
        }
    }
}
