/*
 * Exercises the IntervalSelect control: its default range, the previous and next buttons, the
 * Latest presets and the calendar interval types, and also the DateTimeEditForm dialog. Child
 * controls are found by name and driven by setting their properties or clicking buttons, and the
 * range is read back through IntervalStart and IntervalStop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MiscLib.Calendars;
using MiscLib.Interval;
using Xunit;

namespace MiscLib.Tests
{
    public class IntervalSelectTests
    {
        [Fact]
        public void StartsOnTheLatestDayAndPrevNextShiftByTheWidth()
        {
            using (var select = new IntervalSelect.IntervalSelect())
            using (Ui.Show(select))
            {
                // A new control starts as Latest with a one-day span ending within 5 seconds of
                // now.
                Assert.Equal(Interval_Types.Latest, select.IntervalType);
                Assert.Equal("Latest day", Ui.Child<ComboBox>(select, "Cmb_Interval").Text);
                Assert.Equal(TimeSpan.FromDays(1), select.IntervalStop - select.IntervalStart);
                Assert.True(Math.Abs((DateTime.Now - select.IntervalStop).TotalSeconds) < 5);

                // The handler is attached before the property sets; the expected count of 3
                // matches the three button clicks.
                int manual = 0;
                select.Event_ManualChange += () => manual++;
                select.IntervalStart = new DateTime(2024, 5, 1, 10, 0, 0);
                select.IntervalStop = new DateTime(2024, 5, 1, 11, 0, 0);
                // Prev shifts both ends back by the current width, so 10:00–11:00 becomes
                // 09:00–10:00, and the type becomes UserDefined.
                Ui.Child<Button>(select, "Btn_Prev").PerformClick();
                Assert.Equal(Interval_Types.UserDefined, select.IntervalType);
                Assert.Equal(new DateTime(2024, 5, 1, 9, 0, 0), select.IntervalStart);
                Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), select.IntervalStop);
                // Each Next click shifts forward by one hour, so after two clicks the start is
                // 11:00.
                Ui.Child<Button>(select, "Btn_Next").PerformClick();
                Ui.Child<Button>(select, "Btn_Next").PerformClick();
                Assert.Equal(new DateTime(2024, 5, 1, 11, 0, 0), select.IntervalStart);
                Assert.Equal(3, manual);

                // The user-defined range survives the timer's ticks.
                Ui.Pump(() => false, 1200);
                Assert.Equal(new DateTime(2024, 5, 1, 11, 0, 0), select.IntervalStart);
            }
        }

        [Fact]
        public void LatestPresetsGiveTheirRangeBeforeTheManualChangeIsRaised()
        {
            using (var select = new IntervalSelect.IntervalSelect())
            using (Ui.Show(select))
            {
                TimeSpan reported = TimeSpan.Zero;
                // The handler reads the range at the moment the event is raised, so the assertions
                // show that the range was set before the event fired.
                select.Event_ManualChange += () => reported = select.IntervalStop - select.IntervalStart;
                var presets = Ui.Child<ComboBox>(select, "Cmb_Interval");
                // Latest 4h gives a span of 4 hours, and Latest 4 weeks gives a span of 28 days.
                presets.SelectedItem = "Latest 4h";
                Assert.Equal(TimeSpan.FromHours(4), reported);
                presets.SelectedItem = "Latest 4 weeks";
                Assert.Equal(TimeSpan.FromDays(28), reported);
            }
        }

        [Theory]
        [InlineData(Interval_Types.Hour, false)]
        [InlineData(Interval_Types.Day, false)]
        [InlineData(Interval_Types.Month, false)]
        [InlineData(Interval_Types.Year, false)]
        [InlineData(Interval_Types.Day, true)]
        [InlineData(Interval_Types.Year, true)]
        public void CalendarTypesCoverTheCurrentPeriod(Interval_Types type, bool byProperty)
        {
            using (var select = new IntervalSelect.IntervalSelect())
            using (Ui.Show(select))
            {
                var types = Ui.Child<ComboBox>(select, "Cmb_Type");
                // byProperty sets the type through the public property; otherwise the combo item
                // that wraps the same Interval_Types value is selected, as a user would.
                if (byProperty) select.IntervalType = type;
                else types.SelectedItem = types.Items.Cast<Interval_Types_Item>().Single(i => i.Value == type);
                DateTime now = DateTime.Now;
                // The expected range is the calendar period that holds now. For example, at
                // 2024-05-17 14:05, Hour gives 14:00 to 15:00 and Month gives 2024-05-01 to
                // 2024-06-01.
                DateTime start = type == Interval_Types.Hour ? new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0)
                    : type == Interval_Types.Day ? now.Date
                    : type == Interval_Types.Month ? new DateTime(now.Year, now.Month, 1)
                    : new DateTime(now.Year, 1, 1);
                DateTime stop = type == Interval_Types.Hour ? start.AddHours(1)
                    : type == Interval_Types.Day ? start.AddDays(1)
                    : type == Interval_Types.Month ? start.AddMonths(1)
                    : start.AddYears(1);
                Assert.True(Ui.Pump(() => select.IntervalStart == start && select.IntervalStop == stop));
            }
        }

        [Fact]
        public void DateTimeEditFormClampsAndOkCloses()
        {
            using (var form = new DateTimeEditForm())
            {
                // A value below DateTimePicker.MinimumDateTime is raised to that minimum, while an
                // in-range value such as the leap day 2024-02-29 12:30 is kept exactly.
                form.EditDT = DateTime.MinValue;
                Assert.Equal(DateTimePicker.MinimumDateTime, form.EditDT);
                form.EditDT = new DateTime(2024, 2, 29, 12, 30, 0);
                Assert.Equal(new DateTime(2024, 2, 29, 12, 30, 0), form.EditDT);
                Assert.Equal(16, form.Icon.Width);

                // The form is shown modelessly so the click returns at once. OK must set
                // DialogResult and hide the form.
                form.Show();
                Ui.Child<Button>(form, "Btn_OK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.False(form.Visible);
            }
        }
    }
}
