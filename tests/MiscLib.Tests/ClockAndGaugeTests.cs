/*
 * Checks the gauge, clock, highlight and status controls by setting public properties and then
 * inspecting rendered pixels, colours, texts, raised events, or private fields read by reflection.
 * Timed effects such as highlight fades, the automatic scale and LED blinking are awaited through
 * a condition rather than a fixed sleep. Several tests shorten an interval first so the wait stays
 * brief.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MiscLib.Clocks.Controls;
using MiscLib.Components.DateTimePickers;
using MiscLib.Components.TextBoxs;
using MiscLib.DataValueGauge.Controls;
using MiscLib.ToolStripStatusItem;
using WeatherLib.Controls;
using Xunit;

namespace MiscLib.Tests
{
    public class ClockAndGaugeTests
    {
        [Fact]
        public void GaugeHubShowsHighlightOutOfRangeAndAveragedPhases()
        {
            using (var gauge = new DataValueGauge2Control { Size = new Size(200, 200) })
            using (Ui.Show(gauge))
            {
                // A new value first paints yellow; once that fades, neither yellow nor lime green
                // is left for a value of 10.
                gauge.Value = 10;
                Assert.True(Ui.Count(Ui.Render(gauge), Color.Yellow) > 0);
                Assert.True(Ui.Pump(() => { var b = Ui.Render(gauge); return Ui.Count(b, Color.Yellow) == 0 && Ui.Count(b, Color.LimeGreen) == 0; }));

                // 80 is drawn with red, which the averaged value at 431 no longer shows.
                gauge.Value = 80;
                Assert.True(Ui.Pump(() => Ui.Count(Ui.Render(gauge), Color.Red) > 0));

                // In average mode the three phase values decide Value, so 3, 6 and 9 give 6.
                gauge.Value3Type = DataValueGauge2Control.Value3Types.Average;
                gauge.ValueR = 3;
                gauge.ValueS = 6;
                gauge.ValueT = 9;
                Assert.Equal(6, gauge.Value);
                Assert.True(Ui.Pump(() => Ui.Count(Ui.Render(gauge), Color.Red) == 0));
            }
        }

        [Fact]
        public void GaugeAutomaticMaximumFollowsTheValueAndTheHandFollowsTheScale()
        {
            using (var gauge = new DataValueGauge2Control { Size = new Size(200, 200), ScaleMaxAuto = true })
            using (Ui.Show(gauge))
            {
                // Reads a private instance field by name, so renaming any of these fields breaks
                // this test.
                object Field(string name) => typeof(DataValueGauge2Control).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(gauge);
                gauge.Value = 80;
                // For a value of 80 the automatic maximum settles at 100 and the drawn hand
                // reaches 80.
                Assert.True(Ui.Pump(() => (float)Field("_ScaleMaxCurr") == 100 && (float)Field("_HandDraw") == 80));

                // Value 20 lets the automatic maximum shrink; the private scale timer is then cut
                // to 50 so the shrink to 30 happens within the wait.
                gauge.Value = 20;
                ((Timer)Field("ScaleTimer")).Interval = 50;
                Assert.True(Ui.Pump(() => (float)Field("_ScaleMaxCurr") == 30));
            }
        }

        [Fact]
        public void AnalogClocksDrawTheirHands()
        {
            using (var clock1 = new ClockAnalog1Control { Size = new Size(200, 100), SecondHandColor = Color.Red, HourHandColor = Color.Blue })
            using (Ui.Show(clock1))
            {
                // Asked for 200 by 100, the clock makes itself square.
                Assert.Equal(clock1.Height, clock1.Width);
                Bitmap face = Ui.Render(clock1);
                // The centre pixel is red, the second-hand colour, so the second hand is drawn
                // over the other hands at the hub.
                Assert.Equal(Color.Red.ToArgb(), face.GetPixel(clock1.Width / 2, clock1.Height / 2).ToArgb());
                Assert.True(Ui.Count(face, Color.Blue) > 0);
            }
            using (var clock2 = new ClockAnalog2Control { Size = new Size(120, 120) })
            {
                Bitmap face = Ui.Render(clock2);
                Assert.True(Ui.Count(face, Color.Red) > 0);
                Assert.True(Ui.Count(face, Color.Blue) > 0);
            }
        }

        [Fact]
        public void ClockShiftedByDateTimeDiffReportsRemoteTime()
        {
            // A DateTimeDiff of minus two hours makes the clock run two hours behind local time.
            using (var clock = new ClockAnalog3Control { Size = new Size(120, 120), DateTimeDiff = TimeSpan.FromHours(-2) })
            {
                DateTime? remote = null;
                clock.RemoteDateTime += (s, e) => remote = e.DTS;
                Assert.True(Ui.Pump(() => remote.HasValue));
                // The reported time must be within 3 seconds of now minus two hours.
                Assert.True(Math.Abs((DateTime.Now.AddHours(-2) - remote.Value).TotalSeconds) < 3);
                Assert.True(Ui.Count(Ui.Render(clock), Color.Gray) > 0);
            }
        }

        [Fact]
        public void HighlightBoxesFlashOnNewValues()
        {
            using (var box = new HighlightTextBox { HighlightTime = 50 })
            {
                box.Text = "a";
                Assert.Equal(Color.Yellow, box.BackColor);
                // After the HighlightTime of 50 passes, the box returns to the normal window
                // colour.
                Assert.True(Ui.Pump(() => box.BackColor == SystemColors.Window));
                // ChangeValue highlights only when the text differs, so setting "a" again keeps
                // the window colour and "b" flashes.
                box.HighlightTypes = HighlightTextBox_Types.ChangeValue;
                box.Text = "a";
                Assert.Equal(SystemColors.Window, box.BackColor);
                box.Text = "b";
                Assert.Equal(Color.Yellow, box.BackColor);
            }
            using (var picker = new HighlightDateTimePicker())
            {
                picker.Value = new DateTime(2024, 6, 1);
                Assert.Equal(Color.Yellow, picker.BackColor);
            }
        }

        [Fact]
        public void StatusLedShowsValueThenGoesOff()
        {
            Image on = new Bitmap(8, 8), off = new Bitmap(8, 8);
            using (var led = new ToolStripStatusLedLabel { OnImage = on, OffImage = off, Prefix = "Rx " })
            {
                // Without a blink interval, no image is set and the value prints as a plain byte
                // count.
                led.Value = 777;
                Assert.Null(led.Image);
                Assert.Equal("Rx 777 B", led.Text);
                led.BlinkInterval = 50;
                // With blinking on, the on image appears at once, the text uses the byte formatter
                // and the tooltip carries the raw number. The off image follows when the blink
                // ends.
                led.Value = 2048;
                Assert.Same(on, led.Image);
                Assert.Equal("Rx " + MiscLib.Miscellaneous.Misc.Bytes2String(2048), led.Text);
                Assert.Equal("Rx 2048", led.ToolTipText);
                Assert.True(Ui.Pump(() => led.Image == off));
            }
        }

        [Fact]
        public void SunHandPointsAlongTheBearing()
        {
            using (var sun = new SunDirectionControl())
            {
                // Azimuth 90 points the hand east, so its colour fills the strip right of centre
                // and none lies to the left.
                sun.SunAzimut = 90;
                Bitmap east = Ui.Render(sun);
                Assert.True(Ui.Count(east, Color.YellowGreen, new Rectangle(55, 45, 30, 10)) > 20);
                Assert.Equal(0, Ui.Count(east, Color.YellowGreen, new Rectangle(10, 45, 35, 10)));

                // Clearing the data removes the hand altogether.
                sun.Data_Clear();
                Assert.Equal(0, Ui.Count(Ui.Render(sun), Color.YellowGreen));
            }
        }
    }
}
