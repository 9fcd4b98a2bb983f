/*
 * Covers the chart-based controls by finding their child controls by name and checking series,
 * legends, status texts and rendered pixels after each public call. DataChartControl is fed
 * through DataInsert and through its toolbar buttons and history box. DataLinearPieControl is
 * measured by counting pixels of each palette colour along one row of its rendering.
 * CalibrationControl and CalibrationTestControl are bound to a CalibrationData and must mirror its
 * items, fit and errors.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using MiscLib.Calibration;
using MiscLib.DataChart;
using Xunit;

namespace MiscLib.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Finds a tool strip child by name and returns the item with the given key from it.
        /// </summary>
        private static ToolStripItem Item(Control parent, string strip, string name)
        {
            return Ui.Child<ToolStrip>(parent, strip).Items[name];
        }

        [Fact]
        public void DataInsertPlotsSeriesOnBothAxesAndForgetsOldPoints()
        {
            // The ten-minute history decides which points survive the insert at 258.
            using (var control = new DataChartControl { Size = new Size(700, 460), HistoryTime = TimeSpan.FromMinutes(10) })
            using (Ui.Show(control))
            {
                var chart = Ui.Child<Chart>(control, "Crt_Graph");
                var t0 = new DateTime(2024, 1, 1, 12, 0, 0);
                control.DataInsert("Temp", "°C", Color.Red, 0, t0, 20);
                // This second call for "Temp" brings another unit and colour, yet the series keeps
                // the red colour and °C unit from its first call, as 242 and 253 show.
                control.DataInsert("Temp", "K", Color.Green, 0, t0.AddMinutes(1), 21.5);
                control.DataInsert("Hum", "%", Color.Blue, 1, t0.AddMinutes(1), 40);
                control.DataInsert("Temp", "°C", Color.Red, 0, t0.AddMinutes(2), 22);
                // Axis index 2 has no matching axis, so no "Bad" series appears at 240.
                control.DataInsert("Bad", "x", Color.Black, 2, t0, 1);

                Assert.Equal(new[] { "Temp", "Hum" }, chart.Series.Select(s => s.Name));
                Series temp = chart.Series.FindByName("Temp"), hum = chart.Series.FindByName("Hum");
                Assert.Equal(Color.Red, temp.Color);
                Assert.Equal(AxisType.Primary, temp.YAxisType);
                Assert.Equal(AxisType.Secondary, hum.YAxisType);
                // The legend shows name, axis and point count on three lines.
                Assert.Equal("Temp\nPrimary\n3 Point(s)", temp.LegendText);
                Assert.Equal("Hum\nSecondary\n1 Point(s)", hum.LegendText);
                Assert.Equal(t0.AddMinutes(1).ToOADate(), temp.Points[1].XValue);

                var status = Ui.Child<StatusStrip>(control, "Sts_Graph");
                Assert.StartsWith("X1 Int=", status.Items["Tssl_AxisX1Info"].Text);
                Assert.Contains("Seconds", status.Items["Tssl_AxisX1Info"].Text);
                Assert.StartsWith("Y1 Int=", status.Items["Tssl_AxisY1Info"].Text);
                Assert.EndsWith("°C", status.Items["Tssl_AxisY1Info"].Text);
                Assert.EndsWith("%", status.Items["Tssl_AxisY2Info"].Text);
                // The unit is quoted inside the label format so its characters print literally.
                Assert.Equal("0.0 '°C'", chart.ChartAreas[0].AxisY.LabelStyle.Format);
                // More than 20 red pixels in the rendered chart show that the series line is
                // actually drawn.
                Assert.True(Ui.Count(Ui.Render(chart), Color.Red) > 20);

                // At t0 plus 11 minutes the ten-minute window starts at t0 plus 1. The t0 point
                // goes, the point exactly at t0 plus 1 stays, and 3 points are left.
                control.DataInsert("Temp", "°C", Color.Red, 0, t0.AddMinutes(11), 23);
                Assert.Equal("Temp\nPrimary\n3 Point(s)", temp.LegendText);
                Assert.Equal(t0.AddMinutes(1).ToOADate(), temp.Points[0].XValue);
                // With the data now spanning ten minutes, the X labels switch to hours and
                // minutes.
                Assert.Equal("HH:mm", chart.ChartAreas[0].AxisX.LabelStyle.Format);
            }
        }

        [Fact]
        public void DataInsertAloneRepaintsTheChart()
        {
            using (var control = new DataChartControl { Size = new Size(700, 460) })
            using (Ui.Show(control))
            {
                var chart = Ui.Child<Chart>(control, "Crt_Graph");
                int paints = 0;
                chart.Paint += (sender, e) => paints++;
                Ui.Pump(() => false, 300);
                // Paints from the control first coming up are discarded, so only a repaint caused
                // by DataInsert can pass the check at 277.
                paints = 0;
                control.DataInsert("Temp", "°C", Color.Red, 0, new DateTime(2024, 1, 1, 12, 0, 0), 20);
                Assert.True(Ui.Pump(() => paints > 0, 2000));
            }
        }

        [Fact]
        public void PercentUnitPrintsAsGiven()
        {
            using (var control = new DataChartControl())
            {
                var t0 = new DateTime(2024, 1, 1, 12, 0, 0);
                control.DataInsert("Hum", "%", Color.Blue, 0, t0, 10);
                control.DataInsert("Hum", "%", Color.Blue, 0, t0.AddMinutes(1), 50);
                // The values 10 and 50 give a scale of 40. A bare % in a .NET numeric format would
                // multiply by 100, so the expected "40 %" shows the unit is printed as plain text.
                Assert.Equal("Y1 Int=10 % Scale=40 %", Ui.Child<StatusStrip>(control, "Sts_Graph").Items["Tssl_AxisY1Info"].Text);
            }
        }

        [Fact]
        public void ToolbarErasesFirstPointsReinitialisesAndFlagsABadHistory()
        {
            using (var control = new DataChartControl { Size = new Size(700, 460) })
            using (Ui.Show(control))
            {
                var chart = Ui.Child<Chart>(control, "Crt_Graph");
                var t0 = new DateTime(2024, 1, 1, 12, 0, 0);
                control.DataInsert("A", "V", Color.Red, 0, t0, 1);
                control.DataInsert("A", "V", Color.Red, 0, t0.AddSeconds(1), 2);
                control.DataInsert("B", "A", Color.Blue, 1, t0, 3);

                // Removes the first point of every series: A drops from 2 to 1 and B from 1 to 0,
                // and B stays with a refreshed legend rather than being removed.
                Item(control, "Tls_Graph", "Tsb_ChartFirstErase").PerformClick();
                Assert.Equal(1, chart.Series.FindByName("A").Points.Count);
                Assert.Equal("B\nSecondary\n0 Point(s)", chart.Series.FindByName("B").LegendText);

                // Reinitialising removes every series and hides the Y1 status label.
                Item(control, "Tls_Graph", "Tsb_ChartInit").PerformClick();
                Assert.Empty(chart.Series);
                Assert.False(Ui.Child<StatusStrip>(control, "Sts_Graph").Items["Tssl_AxisY1Info"].Available);

                ToolStripItem history = Item(control, "Tls_Graph", "Tscb_HistoryCount");
                ToolStripItem error = Item(control, "Tls_Graph", "Tsb_HistoryCountError");
                Assert.False(error.Available);
                // Text that does not parse as a time span shows the error item; "00:15:00" hides
                // it again and becomes the new HistoryTime.
                history.Text = "five minutes";
                Assert.True(error.Available);
                history.Text = "00:15:00";
                Assert.False(error.Available);
                Assert.Equal(TimeSpan.FromMinutes(15), control.HistoryTime);
            }
        }

        [Fact]
        public void LinearPieSegmentsFollowTheValueShares()
        {
            // The expected widths below add up to 200 of the 202 pixels, the span the segments
            // share.
            using (var pie = new DataLinearPieControl { Size = new Size(202, 30), Palette = ChartColorPalette.Fire })
            {
                Color[] colors = Colors.GetColorsFromPalette(ChartColorPalette.Fire);
                // Counts the pixels of one colour along the single row at y 3, which gives that
                // segment's width.
                int Width(Color c) => Ui.Count(Ui.Render(pie), c, new Rectangle(0, 3, 202, 1));
                pie.Add("a", 1);
                pie.Add("b", 3);
                // Values 1 and 3 split 200 pixels as 1/4 and 3/4, about 50 and 150.
                Assert.InRange(Width(colors[0]), 49, 51);
                Assert.InRange(Width(colors[1]), 149, 151);
                // Adding "a" again replaces its value rather than summing, so 3 and 3 split the
                // row evenly at about 100 each.
                pie.Add("a", 3);
                Assert.InRange(Width(colors[0]), 99, 101);
                Assert.InRange(Width(colors[1]), 99, 101);
                pie.Clear();
                Assert.Equal(0, Width(colors[0]));

                // Past the palette's end the colours start over.
                for (int i = 0; i <= colors.Length; i++) pie.Add("v" + i, 1);
                // With n palette colours, n + 1 equal values use the first colour twice, covering
                // 2 * 200 / (n + 1) pixels give or take 2.
                Assert.InRange(Width(colors[0]), 2 * 200 / (colors.Length + 1) - 2, 2 * 200 / (colors.Length + 1) + 2);
            }
            // Every palette must supply at least six colours.
            Assert.All(Enum.GetValues(typeof(ChartColorPalette)).Cast<ChartColorPalette>(),
                palette => Assert.True(Colors.GetColorsFromPalette(palette).Length >= 6));
        }

        [Fact]
        public void CalibrationViewShowsItemsFitAndErrors()
        {
            var data = new CalibrationData();
            // Channel 3 appears in the group box title checked at 359.
            using (var control = new CalibrationControl { Calibration = data, Channel = 3 })
            using (Ui.Show(control))
            {
                data.ItemAdd(0, 0, 0);
                data.ItemAdd(10, 5.2, 5);

                Assert.Equal("Calib Data #3", Ui.Child<GroupBox>(control, "Grb_CalibTable").Text);
                var grid = Ui.Child<System.Windows.Forms.DataGridView>(control, "Dgv_CalibData");
                Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                var status = Ui.Child<StatusStrip>(control, "Sts_Calib");
                // The fit from the two points gives K = 0.5, shown in exponent format with three
                // decimals.
                Assert.Equal(string.Format("K={0:E3}", 0.5), status.Items["Tssl_CalibSetupK"].Text);
                Assert.Equal(string.Format("ErrorCalibMax={0:0.00}%", 1.0), status.Items["Tssl_ErrorCalibMax"].Text);
                // The 1 % calibration error is over the limit and paints its label orange-red,
                // while the zero compensation error keeps the normal colour.
                Assert.Equal(Color.OrangeRed, status.Items["Tssl_ErrorCalibMax"].BackColor);
                Assert.Equal(SystemColors.Control, status.Items["Tssl_ErrorCompMax"].BackColor);
                Assert.Equal("Range=20 (0..20)", status.Items["Tssl_Range"].Text);

                var chart = Ui.Child<Chart>(control, "Crt_CalibData");
                Assert.Equal(new[] { "ValueCalib", "ValueComp", "ValueTrue", "ErrorCalib", "ErrorComp" }, chart.Series.Select(s => s.Name));
                Series calib = chart.Series.FindByName("ValueCalib");
                // ValueCalib plots the first ItemAdd argument on X and the second on Y.
                Assert.Equal(new[] { 0.0, 10.0 }, calib.Points.Select(p => p.XValue));
                Assert.Equal(new[] { 0.0, 5.2 }, calib.Points.Select(p => p.YValues[0]));
                // Each point's calibration error is plotted with its sign, -1 % here, while
                // ErrorCalibMax holds the magnitude.
                Assert.Equal(-1.0, chart.Series.FindByName("ErrorCalib").Points[1].YValues[0], 9);

                // Clearing the data empties the chart series as well.
                data.Clear();
                Assert.Empty(chart.Series.FindByName("ValueTrue").Points);
            }
        }

        [Fact]
        public void CalibrationTestStepsAddItemsAndClearEmpties()
        {
            var data = new CalibrationData();
            using (var control = new CalibrationTestControl { Calibration = data })
            using (Ui.Show(control))
            {
                // Each click of the step button adds one calibration item and one ValueTrue point.
                for (int i = 0; i < 3; i++) Item(control, "Tls_Test", "Tsb_TestStep").PerformClick();
                Assert.Equal(3, data.ListCalItem.Count);
                Assert.Equal(3, Ui.Child<Chart>(control, "Crt_CalibData").Series.FindByName("ValueTrue").Points.Count);
                Item(control, "Tls_Test", "Tsb_TestClear").PerformClick();
                Assert.Empty(data.ListCalItem);
            }
        }
    }
}
