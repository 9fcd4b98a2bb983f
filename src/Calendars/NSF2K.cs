/*
 * Converts between DateTime and a count of seconds since midnight 1 January 2000, and formats
 * TimeSpans with a precision that shrinks as their magnitude grows.
 */
using System;

namespace MiscLib.Calendars
{
    public class NSF2K
    {
        public static readonly DateTime Year2000 = new DateTime(2000, 1, 1, 0, 0, 0, 0);

        /// <summary>
        /// Joins two signed 16-bit halves into one unsigned seconds count, Hi*65536+Lo, reading
        /// each negative half as its unsigned value: Hi=1, Lo=-1 gives 65536+65535=131071 s, so
        /// 2000-01-02 12:24:31.
        /// </summary>
        public static DateTime IntInt2DateTime(Int16 Lo, Int16 Hi)
        {
            double seconds = 0;
            if (Hi < 0) seconds += (65536 + Hi); else seconds += Hi;
            seconds *= 65536;
            if (Lo < 0) seconds += (65536 + Lo); else seconds += Lo;
            return Year2000.AddSeconds(seconds);
        }

        public static DateTime NSF2K2DateTime(double seconds)
        {
            return Year2000.AddSeconds(seconds);
        }

        public static UInt32 DateTime2NSF2K(DateTime date)
        {
            // Whole seconds only, rounded down: 1.9 s after the epoch gives 1.
            return (UInt32)Math.Floor(date.Subtract(NSF2K.Year2000).TotalSeconds);
        }

        /// <summary>
        /// Chooses by absolute size because these custom formats print no sign: 5.25 s gives 5.250
        /// and 75 s gives 01:15.
        /// </summary>
        public static string TimeSpanFormat(TimeSpan TS)
        {
            string TF;
            if (Math.Abs(TS.TotalSeconds) < 10.0)
                TF = @"s\.fff";
            else if (Math.Abs(TS.TotalSeconds) < 60.0)
                TF = @"ss\.f";
            else if (Math.Abs(TS.TotalSeconds) < 3600.0)
                TF = @"mm\:ss";
            else if (Math.Abs(TS.TotalSeconds) < 86400.0)
                TF = @"hh\:mm\:ss";
            else
                TF = @"d\.hh\:mm\:ss";
            return TF;
        }

        public static string TimeSpan2String(TimeSpan TS, bool ForceSign)
        {
            string str = "";
            if (TS.TotalMilliseconds < 0) str += "-";
            else if (ForceSign) str += "+";
            str += TS.ToString(TimeSpanFormat(TS));
            return str;
        }

        public static string TimeSpan2String(TimeSpan TS)
        {
            return TimeSpan2String(TS, false);
        }
        
    }
}
