/*
 * Feeds timestamped values into a two-axis line chart and keeps its display current. DataInsert is
 * the entry point. Chart_PointInsert finds or creates the named series, appends the point, drops
 * points older than HistoryTime and rewrites the legend. The axes are then rescaled, and
 * Chart_PostCompute picks label formats from the resulting grid intervals and writes the
 * status-strip texts. Each Y axis's unit travels from insert to post-compute through that axis's
 * Tag. Chart_Init clears all series and resets axis styles and status labels.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using MiscLib.Calendars;
using MiscLib.Components.StatusStripItems;
using System.Runtime.CompilerServices;

namespace MiscLib.DataChart
{
    public partial class DataChartControl
    {
        /// <summary>
        /// Axis 0 puts the series on the primary Y axis and 1 on the secondary; any other value is
        /// ignored without a message. Any exception from the insert or redraw steps is caught and
        /// only written to debug output, so the caller gets no error back.
        /// </summary>
        public void DataInsert(string SeriesName, string SeriesUnit, Color SeriesColor, int SeriesAxis, DateTime DTS, double DValue)
        {
            try
            {
                if ((SeriesAxis == 0) || (SeriesAxis == 1))
                {
                    this.Chart_PointInsert(this.Crt_Graph, SeriesName, SeriesUnit, SeriesColor, SeriesAxis, DTS, DValue);

                    // Rescaling is skipped while every point of every series is NaN, so the axes
                    // keep their previous range and PostCompute reads whatever limits they already
                    // hold.
                    if (this.Crt_Graph.Series.Any(s => s.Points.Any(p => !double.IsNaN(p.YValues[0]))))
                    {
                        this.Crt_Graph.ChartAreas[0].RecalculateAxesScale();
                    }

                    Crt_Graph.Show();
                    // Runs after the rescale because the label formats and scale texts depend on
                    // the new intervals and limits.
                    Chart_PostCompute(Crt_Graph);
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
            }
        }

        /* Public Methods */
        public void Chart_Init()
        {
            Chart_Init(this.Crt_Graph);
        }

        /* Private Methods */
        private void Chart_Init(Chart CRT)
        {
            // Also removes the designer's default series, so the chart holds no series until the
            // first insert.
            CRT.Series.Clear();
            CRT.ChartAreas[0].Name = "ChartArea1";
            CRT.ChartAreas[0].AxisX.IsStartedFromZero = false;
            CRT.ChartAreas[0].AxisX.LabelStyle.Format = "HH:mm:ss";
            CRT.ChartAreas[0].AxisX.LabelStyle.Angle = -90;
            CRT.ChartAreas[0].AxisX.LineWidth = 2;
            //
            CRT.ChartAreas[0].AxisY.IsStartedFromZero = false;
            CRT.ChartAreas[0].AxisY.LabelStyle.Format = "0.0 MB";
            CRT.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            CRT.ChartAreas[0].AxisY.LineWidth = 2;
            //
            CRT.ChartAreas[0].AxisY2.IsStartedFromZero = false;
            CRT.ChartAreas[0].AxisY2.LabelStyle.Format = "0.000 MB";
            CRT.ChartAreas[0].AxisY2.MajorGrid.LineDashStyle = ChartDashStyle.Dot;
            CRT.ChartAreas[0].AxisY2.LineWidth = 2;
            //
            Tssl_AxisX1Info.Visible = false;
            Tssl_AxisY1Info.Visible = false;
            Tssl_AxisY2Info.Visible = false;
        }

        /// <summary>
        /// Returns the series with that name, or adds a line series with DateTime X values. Color
        /// and axis are applied only on creation, so a later call with the same name but another
        /// color or axis keeps the first settings. Any axis value other than 0 selects the
        /// secondary axis here.
        /// </summary>
        private Series Chart_FindAdd(Chart CRT, string SeriesName, Color SeriesColor, int SeriesAxis)
        {
            Series Result = null;
            if (CRT.Series != null)
            {
                Result = CRT.Series.FindByName(SeriesName);
                if (Result == null)
                {
                    Result = CRT.Series.Add(SeriesName);
                    Result.ChartType = SeriesChartType.Line;
                    Result.BorderWidth = 2;
                    Result.Color = SeriesColor;
                    Result.MarkerStyle = MarkerStyle.Circle;
                    Result.MarkerSize = 5;
                    Result.XAxisType = AxisType.Primary;
                    Result.XValueType = ChartValueType.DateTime;
                    Result.YAxisType = (SeriesAxis == 0) ? AxisType.Primary : AxisType.Secondary;
                }
            }
            return Result;
        }

        private void Chart_LegendUpdate(Series S, string SeriesName, int SeriesAxis)
        {
            // Example: series "Temp" on axis 0 with 12 points gets the legend text
            // "Temp\nPrimary\n12 Point(s)", shown on three lines.
            string S1 = SeriesName + "\n" + ((SeriesAxis == 0) ? "Primary" : "Secondary");
            S1 += String.Format("\n{0} Point(s)", S.Points.Count);
            S.LegendText = S1;
        }
        private void Chart_LegendUpdate(Series S)
        {
            // Derives the axis number back from the series' Y axis type, so the legend can be
            // refreshed after points are removed without the caller passing the axis.
            Chart_LegendUpdate(S, S.Name, (S.YAxisType == AxisType.Primary) ? 0 : 1);
        }
        
        private void Chart_PointInsert(Chart CRT, string SeriesName, string SeriesUnit, Color SeriesColor, int SeriesAxis, DateTime PointDT, double PointValue)
        {
            Series RCS = this.Chart_FindAdd(CRT, SeriesName, SeriesColor, SeriesAxis);
            RCS.Points.AddXY(PointDT, PointValue);
            // The cutoff is the new point's time minus HistoryTime; for a point at 12:40 with 30
            // minutes, points stamped before 12:10 are removed. The new point is already in the
            // list, so trimming starts on a non-empty list.
            Chart_EraseOldest(RCS, PointDT.Add(-this.HistoryTime));
            Chart_LegendUpdate(RCS, SeriesName, SeriesAxis);

            // The unit is stored per axis, not per series, so the most recent insert on an axis
            // sets the unit its labels show.
            if (SeriesAxis == 0) CRT.ChartAreas[0].AxisY.Tag = SeriesUnit;
            if (SeriesAxis == 1) CRT.ChartAreas[0].AxisY2.Tag = SeriesUnit;
        }

        private void Chart_EraseFirst(Chart CRT, int Cnt)
        {
            if (CRT.Series == null)
            {
                throw new ArgumentNullException("CTR is null.");
            }

            // Each round removes the first point of every series, so Cnt rounds remove up to Cnt
            // points from each; series already empty are skipped but still get their legend
            // refreshed.
            while (Cnt-- > 0)
            {
                foreach (var RCS in CRT.Series)
                {
                    if (RCS.Points.Count > 0)
                    {
                        RCS.Points.RemoveAt(0);
                    }
                    Chart_LegendUpdate(RCS);
                }
            }
        }
        private void Chart_EraseFirst(Chart CRT)
        {
            Chart_EraseFirst(CRT, 1);
        }

        private void Chart_EraseOldest(Series RCS, DateTime StartDT)
        {
            if (RCS == null)
            {
                throw new ArgumentNullException("RCS is null.");
            }
            // Removes points from the front while they are older than the cutoff and stops at the
            // first one that is not, so only a time-ordered run at the start is trimmed; an older
            // point behind a newer one stays. X values are OLE Automation dates, hence the
            // ToOADate comparison.
            while (true)
            {
                DataPoint dp = RCS.Points[0];
                if (dp.XValue < StartDT.ToOADate()) { RCS.Points.RemoveAt(0); } else break;
                if (RCS.Points.Count <= 0) break;
            }
            Chart_LegendUpdate(RCS);
        }

        private bool Chart_IsOverdayAxisX(Chart CRT)   // >= 1day
        {
            // Axis limits are OLE Automation dates counted in days, so a difference of 1 or more
            // means the visible range spans at least a full day.
            if (CRT.ChartAreas[0].AxisX.Maximum - CRT.ChartAreas[0].AxisX.Minimum >= 1) { return true; }
            return false;
        }

        private void Chart_PostCompute(Chart CRT)
        {
            ChartArea CA = CRT.ChartAreas[0];
            // Primary Axis X
            double InX = CA.AxisX.MajorGrid.Interval;
            string SX1 = string.Format("X1 Int={0} {1}", InX, CA.AxisX.MajorGrid.IntervalType);
            SX1 += " Scale=" + (NSF2K.TimeSpan2String(DateTime.FromOADate(CA.AxisX.Maximum) - DateTime.FromOADate(CA.AxisX.Minimum)));
            Tssl_AxisX1Info.Text = SX1;
            Tssl_AxisX1Info.Visible = true;

            // Label detail follows the grid interval type: seconds show HH:mm:ss, minutes HH:mm,
            // hours only the hour unless the range covers a day or more, and any other type shows
            // date and time on two lines.
            switch (CA.AxisX.MajorGrid.IntervalType)
            {
                case DateTimeIntervalType.Seconds:
                    CA.AxisX.LabelStyle.Format = "HH:mm:ss";
                    break;
                case DateTimeIntervalType.Minutes:
                    CA.AxisX.LabelStyle.Format = "HH:mm";
                    break;
                case DateTimeIntervalType.Hours:
                    if (Chart_IsOverdayAxisX(CRT))
                    {
                        CA.AxisX.LabelStyle.Format = "yyyy-MM-dd\nHH:mm:ss";
                    }
                    else
                    {
                        CA.AxisX.LabelStyle.Format = "HH";
                    }
                    break;
                default:
                    CA.AxisX.LabelStyle.Format = "yyyy-MM-dd\nHH:mm:ss";
                    break;
            }

            // Primary Axis Y
            string UnitY = CA.AxisY.Tag as string;
            double inY = CA.AxisY.MajorGrid.Interval;
            string fmtY;
            // Decimal places follow the grid interval: 0.25 gives "0.0 'unit'" and 0.005 gives
            // "0.000 'unit'". The unit is quoted, so "%" prints as given instead of scaling by 100.
            // With no unit stored, the text ends in a bare space.
            if (inY >= 1.0)
            {
                fmtY = "0 '" + UnitY + "'";    //0 = Int
            }
            else if (inY >= 0.1)
            {
                fmtY = "0.0 '" + UnitY + "'";
            }
            else if (inY >= 0.01)
            {
                fmtY = "0.00 '" + UnitY + "'";
            }
            else
            {
                fmtY = "0.000 '" + UnitY + "'";
            }
            CA.AxisY.LabelStyle.Format = fmtY;
            string sY1 = string.Format("Y1 Int={0} {1}", inY, UnitY);
            // The scale text uses the label format, so a range of 12.4 with interval 2 and unit V
            // reads "12 V".
            sY1 += " Scale=" + (CA.AxisY.Maximum - CA.AxisY.Minimum).ToString(fmtY);
            Tssl_AxisY1Info.Text = sY1;
            Tssl_AxisY1Info.Visible = true;

            // Secondary Axis Y
            string UnitY2 = CA.AxisY2.Tag as string;
            double inY2 = CA.AxisY2.MajorGrid.Interval;
            string fmtY2;

            // Same interval-to-decimals rule as the primary axis; an interval of 2 yields "0
            // 'unit'", with the unit taken from the Tag set by the last insert on axis 1.
            if (inY2 >= 1.0)
            {
                fmtY2 = "0 '" + UnitY2 + "'";  //0 = Int
            }
            else if (inY2 >= 0.1)
            {
                fmtY2 = "0.0 '" + UnitY2 + "'";
            }
            else if (inY2 >= 0.01)
            {
                fmtY2 = "0.00 '" + UnitY2 + "'";
            }
            else
            {
                fmtY2 = "0.000 '" + UnitY2 + "'";
            }
            CA.AxisY2.LabelStyle.Format = fmtY2;
            string sY2 = string.Format("Y2 Int={0} {1}", inY2, UnitY2);
            sY2 += " Scale=" + (CA.AxisY2.Maximum - CA.AxisY2.Minimum).ToString(fmtY2);
            Tssl_AxisY2Info.Text = sY2;
            Tssl_AxisY2Info.Visible = true;
        }
    }
}
