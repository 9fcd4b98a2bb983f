/*
 * Tests the numeric display controls by setting values and checking the digit images, colours,
 * texts and layouts that result, both at once and after the highlight fades. The digit counter's
 * image lists are swapped by reflection for plain coloured tiles that encode list and index, so
 * each digit picture can be read back from a single pixel. The other controls are checked for
 * highlight colours, repaint counts, error colours, caption layout and animation.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiscLib.DataValue;
using MiscLib.DataValue.Controls;
using Xunit;

namespace MiscLib.Tests
{
    public class DataValueTests
    {
        [Fact]
        public void CounterShowsEachDigitsImage()
        {
            using (var counter = new DataValueCounterControl())
            {
                // The shipped digit art is blank: give each image a colour that names it.
                foreach (string list in new[] { "Iml_DigitBlack", "Iml_DigitRed" })
                {
                    // Each digit list, read from a private field by name, holds 11 images of 18 by
                    // 21 pixels.
                    var images = (ImageList)typeof(DataValueCounterControl).GetField(list, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(counter);
                    Assert.Equal(11, images.Images.Count);
                    Assert.Equal(new Size(18, 21), images.ImageSize);
                    string[] keys = images.Images.Keys.Cast<string>().ToArray();
                    images.Images.Clear();
                    for (int i = 0; i < keys.Length; i++)
                    {
                        var art = new Bitmap(18, 21);
                        // Red carries the index times 10 and green the list name's length, 14 for
                        // black and 12 for red, so every tile differs.
                        using (var g = Graphics.FromImage(art)) g.Clear(Color.FromArgb(i * 10, list.Length, 0));
                        images.Images.Add(keys[i], art);
                    }
                }
                counter.IntegerDigit = 3;
                counter.DecimalDigit = 2;
                PictureBox Digit(string name) => Ui.Child<PictureBox>(counter, name);
                string Shown(PictureBox pic)
                {
                    Color c = ((Bitmap)pic.Image).GetPixel(0, 0);
                    // Decodes a tile: green 12 means the red list, red 0 is the first key and
                    // shows as a blank, and otherwise (red - 10) / 10 gives the digit, so red 80
                    // reads as 7.
                    string key = (c.G == "Iml_DigitRed".Length ? "Red" : "Black") + (c.R == 0 ? " " : ((c.R - 10) / 10).ToString());
                    return key;
                }
                // The three 18-pixel integer digits come first, placing the first decimal digit at
                // x 56.
                Assert.Equal(56, Digit("Pic_Decimal0").Left);

                counter.Value = 7.5;
                // 7.5 with three integer and two decimal digits shows 007.50, with integer digits
                // from the black list and decimals from the red.
                Assert.Equal(new[] { "Black0", "Black0", "Black7", "Red5", "Red0" },
                    new[] { "Pic_Integer0", "Pic_Integer1", "Pic_Integer2", "Pic_Decimal0", "Pic_Decimal1" }.Select(n => Shown(Digit(n))));

                // Three integer digits hold up to 999.99; 1000, 999.999 (1000.00 once rounded)
                // and negative values leave the previous images.
                counter.Value = 250;
                // 250 fills the integer digits as 2, 5, 0.
                Assert.Equal(new[] { "Black2", "Black5", "Black0" },
                    new[] { "Pic_Integer0", "Pic_Integer1", "Pic_Integer2" }.Select(n => Shown(Digit(n))));
                // Each out-of-range value leaves the first digit at the 2 from 250.
                foreach (double outside in new[] { 1000, 999.999, -7.5 })
                {
                    counter.Value = outside;
                    Assert.Equal("Black2", Shown(Digit("Pic_Integer0")));
                }

                // NaN shows blanks in every position.
                counter.Value = double.NaN;
                Assert.Equal("Black ", Shown(Digit("Pic_Integer2")));
                Assert.Equal("Red ", Shown(Digit("Pic_Decimal0")));
            }
        }

        [Fact]
        public void Counter2GrowsItsDigitsAndFlashesNewValues()
        {
            using (var counter = new DataValueCounter2Control { Size = new Size(200, 60), HighlightTime = 100 })
            {
                counter.Value = 1234.5;
                // 1234.5 needs more integer digits than the default, and the count grows to 5.
                Assert.Equal(5, counter.IntegerDigit);
                Assert.True(Ui.Count(Ui.Render(counter), Color.Yellow) > 20);
                Assert.True(Ui.Pump(() => Ui.Count(Ui.Render(counter), Color.Yellow) == 0));
                // After the flash the digits show on white.
                Assert.True(Ui.Count(Ui.Render(counter), Color.White) > 20);

                counter.Value = 0.5;
                // A smaller value does not shrink the digit count back.
                Assert.Equal(5, counter.IntegerDigit);

                // Without a flash a new value still repaints, and a control too short for its
                // tiles paints without them.
                counter.HighlightTime = 0;
                // With HighlightTime 0 there is no flash, yet setting the value still causes a
                // repaint.
                Assert.True(Ui.Paints(counter, () => counter.Value = 2.5) > 0);
            }
            // The tiles cannot fit in 1 by 1 pixels, and rendering must still succeed.
            using (var tiny = new DataValueCounter2Control { Size = new Size(1, 1) })
                Ui.Render(tiny);
        }

        [Fact]
        public void LedLightsForPositiveValuesAfterItsFlash()
        {
            using (var led = new DataValueLedControl { Size = new Size(60, 60), HighlightTime = 100 })
            {
                Color Centre() => Ui.Render(led).GetPixel(30, 30);
                // With no value set, the centre is light grey.
                Assert.Equal(Color.LightGray.ToArgb(), Centre().ToArgb());
                led.Value = 1;
                // Value 1 flashes yellow, then the lamp turns lime once HighlightTime has passed.
                Assert.Equal(Color.Yellow.ToArgb(), Centre().ToArgb());
                Assert.True(Ui.Pump(() => Centre().ToArgb() == Color.Lime.ToArgb()));

                // With no highlight the lamp changes at once, and -1 turns it off.
                led.HighlightType = DataValueLedControl.HighlightTypes.None;
                led.Value = -1;
                Assert.Equal(Color.LightGray.ToArgb(), Centre().ToArgb());

                // Without a flash a new value still repaints, and a lamp with no room draws its
                // percentage without failing.
                led.HighlightType = DataValueLedControl.HighlightTypes.ValueChange;
                // With ValueChange highlighting and a flash time of 0, a new value must still
                // repaint.
                led.HighlightTime = 0;
                Assert.True(Ui.Paints(led, () => led.Value = 2) > 0);
            }
            // A 1-pixel-high PWM lamp has no room for its drawing, and rendering it must still
            // succeed.
            using (var tiny = new DataValueLedControl { ValueType = DataValueLedControl.ValueTypes.Pwm, Size = new Size(200, 1) })
                Ui.Render(tiny);
        }

        [Fact]
        public void SmallTextFlashesThenShowsErrorsInRed()
        {
            using (var text = new DataValueSmallTextControl { Size = new Size(10, 5) })
            {
                // The requested 10 by 5 is raised to a minimum of 50 by 12.
                Assert.Equal(new Size(50, 12), text.Size);
                text.Size = new Size(200, 30);
                text.Text = "U";
                text.HighlightTime = 100;
                text.ValueBackColor = Color.Gray;
                text.Value = 3.5;
                // A new value flashes yellow, then the background returns to ValueBackColor.
                Assert.True(Ui.Count(Ui.Render(text), Color.Yellow) > 100);
                Assert.True(Ui.Pump(() => Ui.Count(Ui.Render(text), Color.Gray) > 100));

                text.HighlightTime = 0;
                // Without a flash, setting Value or ValueStr repaints exactly once.
                Assert.Equal(1, Ui.Paints(text, () => text.Value = 4.5));
                Assert.Equal(1, Ui.Paints(text, () => text.ValueStr = "x"));
                // Error paints in red.
                text.Error = true;
                Assert.True(Ui.Count(Ui.Render(text), Color.Red) > 100);
            }
        }

        [Fact]
        public void SmallViewShowsTheValueRightOfItsCaptionAndFlashes()
        {
            using (var view = new DataValueSmallViewControl { Format = "0.00", Unit = "V", CaptionText = "U1" })
            using (Ui.Show(view))
            {
                var value = Ui.Child<RichTextBox>(view, "Rtb_Value");
                var caption = Ui.Child<TextBox>(view, "Txb_Caption");
                var table = (TableLayoutPanel)value.Parent;
                // The value box sits in column 1 of the table, right of the caption in column 0.
                Assert.Equal(1, table.GetPositionFromControl(value).Column);
                Assert.Equal(0, table.GetPositionFromControl(caption).Column);
                Assert.True(value.Left > caption.Right);

                Color normal = value.BackColor;
                view.Value = 1.5;
                // The value is formatted with Format and followed by the unit.
                Assert.Equal("1.50 V", value.Text);
                Assert.Equal("U1", caption.Text);
                Assert.Equal(Color.Yellow, value.BackColor);
                Assert.True(Ui.Pump(() => value.BackColor == normal));

                // Hiding the caption shrinks its column to zero width.
                view.CaptionVisible = false;
                Assert.Equal(0, table.ColumnStyles[0].Width);
            }
        }

        [Fact]
        public void ViewShowsValueTimestampAndErrorColour()
        {
            using (var view = new DataValueViewControl { Size = new Size(300, 100), Format = "0.0", Unit = "A", CaptionText = "I" })
            using (Ui.Show(view))
            {
                var value = Ui.Child<RichTextBox>(view, "Rtb_Value");
                Color normal = value.BackColor;
                view.Value = 2.24;
                view.DateTime = new DateTime(2024, 1, 2, 3, 4, 5);
                // Line breaks in the value box are turned into spaces before comparing, and 2.24
                // with format 0.0 prints as 2.2.
                Assert.Equal("2.2 A", value.Text.Replace("\r", " ").Replace("\n", " "));
                Assert.Equal("I", Ui.Child<TextBox>(view, "Txb_Caption").Text);
                // The time stamp prints as year-month-day with a 24-hour time.
                Assert.Equal("2024-01-02 03:04:05", Ui.Child<TextBox>(view, "Txb_TimeStamp").Text);
                Assert.Equal("OK", Ui.Child<TextBox>(view, "Txb_State").Text);
                Assert.Equal(Color.Yellow, value.BackColor);
                Assert.True(Ui.Pump(() => value.BackColor == normal));

                // Error switches the state text to Error and turns the value background red.
                view.Error = true;
                Assert.True(Ui.Pump(() => value.BackColor == Color.Red));
                Assert.Equal("Error", Ui.Child<TextBox>(view, "Txb_State").Text);

                // In string mode the box shows ValueStr unchanged.
                view.ViewType = DataValueViewType.String;
                view.ValueStr = "open";
                Assert.Equal("open", value.Text);
            }
        }

        [Fact]
        public void FireAnimatesOnlyWhileItsValueIsPositive()
        {
            using (var fire = new FireControl())
            using (Ui.Show(fire))
            {
                var picture = Ui.Child<PictureBox>(fire, "Pic_Fire");
                // A positive value shows the picture and steps it through 16 by 16 frames.
                fire.Value = 1;
                Assert.True(picture.Visible);
                Image first = picture.Image;
                Assert.True(Ui.Pump(() => picture.Image != first));
                Assert.Equal(new Size(16, 16), picture.Image.Size);

                // At 0 the picture is hidden and stops changing, checked by comparing the image
                // before and after the wait.
                fire.Value = 0;
                Assert.False(picture.Visible);
                Image last = picture.Image;
                Ui.Pump(() => false, 600);
                Assert.Same(last, picture.Image);
            }
        }
    }
}
