/*
 * Checks a set of static converters against fixed expected values. These cover seconds since 2000
 * and time-span text, hex text and byte arrays, HSV and RGB colours, byte sizes with units, IP
 * endpoint parsing, raw sensor readings, compass points and HTML tables. Each assertion pairs one
 * input with its exact output, including each converter's edge cases: truncation, wrap-around,
 * clamping and rejected input.
 */
using System;
using System.Data;
using System.Drawing;
using System.Net;
using MiscLib.BinaryBuffer;
using MiscLib.Calendars;
using MiscLib.Encoding;
using MiscLib.HTML;
using MiscLib.Misc;
using Xunit;

namespace MiscLib.Tests
{
    public class ConversionTests
    {
        [Fact]
        public void NSF2KConvertsWordsSecondsAndTimeSpans()
        {
            // The low word -1 is read as 65535 and the high word 1 as 65536, and 65536 + 65535 =
            // 131071 seconds after 2000.
            Assert.Equal(NSF2K.Year2000.AddSeconds(131071), NSF2K.IntInt2DateTime(-1, 1));
            // The fractional 0.7 second is lost on the way back, so 86400.7 returns as 86400.
            Assert.Equal(86400u, NSF2K.DateTime2NSF2K(NSF2K.NSF2K2DateTime(86400.7)));
            // Under a minute the text is in seconds; with the sign flag it gets a leading + and
            // three decimals.
            Assert.Equal("+1.500", NSF2K.TimeSpan2String(TimeSpan.FromSeconds(1.5), true));
            Assert.Equal("12.5", NSF2K.TimeSpan2String(TimeSpan.FromSeconds(12.5)));
            // 90 seconds print as minutes and seconds, minus two hours as -02:00:00, and 49 hours
            // with a day part as 2.01:00:00.
            Assert.Equal("01:30", NSF2K.TimeSpan2String(TimeSpan.FromSeconds(90)));
            Assert.Equal("-02:00:00", NSF2K.TimeSpan2String(TimeSpan.FromHours(-2)));
            Assert.Equal("2.01:00:00", NSF2K.TimeSpan2String(TimeSpan.FromHours(49)));
        }

        [Fact]
        public void HexTextAndBytesConvertBothWays()
        {
            Assert.Equal("0x0AFF", HexEncoding.ToString(new byte[] { 0x0A, 0xFF }));
            // Asking for 5 bytes from index 1 of a 2-byte array yields only the one byte that
            // exists.
            Assert.Equal("0xFF", HexEncoding.ToString(new byte[] { 0x0A, 0xFF }, 1, 5));
            // The 0X prefix, the dash and lower-case digits are all accepted.
            Assert.Equal(new byte[] { 0x0A, 0xFF }, HexEncoding.ToBytes("0X0A-ff"));
            // A trailing odd nibble is dropped, so "ABC" yields just 0xAB.
            Assert.Equal(new byte[] { 0xAB }, HexEncoding.ToBytes("ABC"));
            Assert.Throws<ArgumentException>(() => HexEncoding.ToBytes("0A-FF", false));
            // The first byte is the least significant one, so 01 followed by seven zero bytes is
            // 1.
            Assert.Equal(1UL, HexEncoding.ToUint64("0x0100000000000000"));

            Assert.Equal(new byte[] { 0x0A, 0xFF }, ByteArrayConvert.HexStringToByteArray("0A FF"));
            // Each byte is followed by a space, the last one included.
            Assert.Equal("0A FF ", ByteArrayConvert.ByteArrayToHexString(new byte[] { 0x0A, 0xFF }));
            Assert.True(ByteArrayConvert.ByteArrayCompare(new byte[] { 1, 2 }, new byte[] { 1, 2 }));
            Assert.False(ByteArrayConvert.ByteArrayCompare(new byte[] { 1, 2 }, new byte[] { 1, 3 }));
            Assert.False(ByteArrayConvert.ByteArrayCompare(new byte[] { 1 }, new byte[] { 1, 2 }));
        }

        [Fact]
        public void ColoursConvertBetweenHsvAndRgb()
        {
            // Saturation and value run 0..1000 here, so value 500 gives 0.5 * 255 = 127.5 for
            // green, rounded to 128.
            Color green = ColourEncoding.HSVtoRGB(120, 1000, 500);
            Assert.Equal((0, 128, 0), (green.R, green.G, green.B));
            // Hue 360 wraps round to red.
            Color red = ColourEncoding.HSVtoRGB(360, 1000, 1000);
            Assert.Equal((255, 0, 0), (red.R, red.G, red.B));
            // The reverse conversion reports saturation and value on a 0..100 scale; for (255, 0,
            // 128) the hue is 360 - 60 * 128 / 255 ≈ 329.9, rounded to 330.
            Assert.Equal((330, 100, 100), ColourEncoding.RGBtoHSV(Color.FromArgb(255, 0, 128)));
            Assert.Equal((0, 0, 0), ColourEncoding.RGBtoHSV(Color.Black));
        }

        [Fact]
        public void BytesPrintWithUnitsAndSign()
        {
            // The expected texts use the current culture's decimal separator so they match under
            // any locale.
            string sep = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            Assert.Equal("999 B", MiscLib.Misc.Misc.Bytes2String(999));
            // Units step by 1024 but begin at 1000, so 1000 bytes print as 1000 / 1024 ≈ 0.98 kB.
            Assert.Equal($"0{sep}98 kB", MiscLib.Misc.Misc.Bytes2String(1000));
            Assert.Equal("-5 B", MiscLib.Misc.Misc.Bytes2String(-5, false));
            Assert.Equal($"+2{sep}00 MB", MiscLib.Misc.Misc.Bytes2String(2L * 1024 * 1024, true));

            // This second formatter prints ??? for a negative size and XXX for 20 GiB, and shows
            // 1500 bytes as 1500 / 1024 ≈ 1.46 kB.
            Assert.Equal("???", MiscLib.Miscellaneous.Misc.Bytes2String(-1));
            Assert.Equal($"1{sep}46 kB", MiscLib.Miscellaneous.Misc.Bytes2String(1500));
            Assert.Equal("XXX", MiscLib.Miscellaneous.Misc.Bytes2String(20L * 1024 * 1024 * 1024));
        }

        [Fact]
        public void EndPointsParseAndRejectBadParts()
        {
            Assert.Equal(new IPEndPoint(IPAddress.Loopback, 80), MiscNetwork.CreateIPEndPoint("127.0.0.1:80"));
            // IPv6 addresses are given inside square brackets.
            Assert.Equal(new IPEndPoint(IPAddress.IPv6Loopback, 8080), MiscNetwork.CreateIPEndPoint("[::1]:8080"));
            // Each kind of bad input gets its own message: no port, a host name or malformed
            // address, and a negative port.
            Assert.Equal("Invalid endpoint format", Assert.Throws<FormatException>(() => MiscNetwork.CreateIPEndPoint("localhost")).Message);
            Assert.Equal("Invalid ip-adress", Assert.Throws<FormatException>(() => MiscNetwork.CreateIPEndPoint("host:80")).Message);
            Assert.Equal("Invalid ip-adress", Assert.Throws<FormatException>(() => MiscNetwork.CreateIPEndPoint("zz::1:80")).Message);
            Assert.Equal("Invalid port", Assert.Throws<FormatException>(() => MiscNetwork.CreateIPEndPoint("127.0.0.1:-1")).Message);
        }

        [Fact]
        public void SensorValuesConvertAndHumidityIsClamped()
        {
            // The raw reading 6000 converts to 20.35 degrees.
            Assert.Equal(20.35, SHTxx.ConvertTemp(6000), 9);
            // Humidity is clamped to 100 at the top and 0.1 at the bottom.
            Assert.Equal(100.0, SHTxx.ConvertHumi(4000, 25));
            Assert.Equal(0.1, SHTxx.ConvertHumi(0, 25));
            Assert.Equal(-4.0 + 40.5 - 2.8, SHTxx.ConvertHumi(1000, 25), 9);
            // At 100 % humidity the dew point equals the air temperature.
            Assert.Equal(20.0, SHTxx.CalcDewpoint(20, 100), 3);
            Assert.True(SHTxx.CalcDewpoint(20, 50) < 10);
        }

        [Fact]
        public void BearingsMapToCompassPoints()
        {
            // Sixteen points of 22.5 degrees each: 11.25 still counts as N, 22.5 is NNE, and 200 /
            // 22.5 ≈ 8.9 gives point 9, SSW.
            Assert.Equal("N", CompasDirection.ShortDirection_ToString(0));
            Assert.Equal("N", CompasDirection.ShortDirection_ToString(11.25));
            Assert.Equal("NNE", CompasDirection.ShortDirection_ToString(22.5));
            Assert.Equal("SSW", CompasDirection.ShortDirection_ToString(200));
            // -30 is taken as 330 degrees, which is NNW, and 359 wraps back to N; -400 and NaN
            // give ?.
            Assert.Equal("NNW", CompasDirection.ShortDirection_ToString(-30));
            Assert.Equal("N", CompasDirection.ShortDirection_ToString(359));
            Assert.Equal("?", CompasDirection.ShortDirection_ToString(-400));
            Assert.Equal("?", CompasDirection.ShortDirection_ToString(double.NaN));
        }

        [Fact]
        public void DataTableBecomesHtmlTable()
        {
            var table = new DataTable();
            table.Columns.Add("R&D");
            table.Columns.Add("Value", typeof(int));
            table.Rows.Add("a<b", 1);
            table.Rows.Add("b", DBNull.Value);
            // Header cells are bold, & and < are HTML-encoded, and DBNull becomes an empty cell.
            Assert.Equal("<TABLE ID=\"T01\"><TR><TH><B>R&amp;D</B></TH><TH><B>Value</B></TH></TR>"
                + "<TR><TD>a&lt;b</TD><TD>1</TD></TR><TR><TD>b</TD><TD></TD></TR></TABLE>",
                HtmlHelper.ConvertDataTableToHTML(table));
        }
    }
}
