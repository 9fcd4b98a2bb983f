/*
 * Drives CalibrationData through a fit. One point leaves the slope undefined, while two points
 * give slope, offset and error figures and raise one update event per add. Clear resets
 * everything, and two points sharing the first argument leave the compensation error undefined,
 * which counts as over the limit.
 */
using MiscLib.Calibration;
using Xunit;

namespace MiscLib.Tests
{
    public class CalibrationDataTests
    {
        [Fact]
        public void FitGivesSlopeOffsetAndErrorsOnceTwoPointsExist()
        {
            var data = new CalibrationData();
            int updates = 0, logs = 0;
            data.Event_DataUpdate += () => updates++;
            data.Event_ColorLog += (c, t) => logs++;

            // A single point cannot define a line, so CalibK stays NaN.
            data.ItemAdd(10, 5.2, 5);
            Assert.True(double.IsNaN(data.CalibK));

            data.ItemAdd(0, 0, 0);
            Assert.Equal(2, updates);
            Assert.True(logs > 0);
            // The point added second now sits first in the list.
            Assert.Equal(0.0, data.ListCalItem[0].AD);
            Assert.Equal(0.5, data.CalibK, 9);
            Assert.Equal(0.0, data.CalibQ, 9);
            // (5 - 5.2) / 20 * 100 = -1 %, over the default ErrorMax of 0.5 %
            Assert.Equal(1.0, data.ErrorCalibMax, 9);
            Assert.True(data.ErrorCalibOverMax);
            Assert.Equal(0.0, data.ErrorCompMax, 9);
            Assert.False(data.ErrorCompOverMax);

            data.Clear();
            Assert.Empty(data.ListCalItem);
            Assert.True(double.IsNaN(data.CalibK));
            Assert.False(data.ErrorCompOverMax);

            // Both points share the first argument 3, which makes ErrorCompMax NaN, and NaN counts
            // as over the limit.
            data.ItemAdd(3, 1, 1);
            data.ItemAdd(3, 2, 2);
            Assert.True(double.IsNaN(data.ErrorCompMax));
            Assert.True(data.ErrorCompOverMax);
        }
    }
}
