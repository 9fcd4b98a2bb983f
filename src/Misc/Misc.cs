namespace MiscLib.Misc
{
    public class Misc
    {
        /// <summary>
        /// Thresholds compare against decimal 1000 multiples of 1024 but divide by 1024, so a value
        /// like 1000 B prints as "0.98 kB" rather than "1000 B"; unit text stays at most four
        /// digits wide.
        /// </summary>
        public static string Bytes2String(ulong PrintBytes, bool IsNegative, bool ForceSign)
        {
            string unit = "";
            ulong printbytes = PrintBytes;

            if (IsNegative)
            {
                unit = ("-");
            }
            else if (ForceSign)
            {
                unit = ("+");
            }

            // Sign is prepended before the magnitude, so the value itself is always treated as
            // unsigned.
            if (printbytes < 1000)
            {
                unit += (string.Format("{0:##0} B", printbytes));
            }
            else if (printbytes < 10 * 1024)
            {
                unit += (string.Format("{0:##0.00} kB", printbytes / 1024.0));
            }
            else if (printbytes < 100 * 1024)
            {
                unit += (string.Format("{0:##0.0} kB", printbytes / 1024.0));
            }
            else if (printbytes < 1000 * 1024)
            {
                unit += (string.Format("{0:##0.0} kB", printbytes / 1024.0));
            }
            else if (printbytes < 10 * 1024 * 1024)
            {
                unit += (string.Format("{0:##0.00} MB", printbytes / 1024.0 / 1024));
            }
            else if (printbytes < 100 * 1024 * 1024)
            {
                unit += (string.Format("{0:##0.0} MB", printbytes / 1024.0 / 1024));
            }
            else if (printbytes < 1000 * 1024 * (ulong)(1024.0))
            {
                unit += (string.Format("{0:##0.0} MB", printbytes / 1024.0 / 1024));
            }
            else if (printbytes < 10 * 1024 * (ulong)(1024 * 1024.0))
            {
                unit += (string.Format("{0:##0.000} GB", printbytes / 1024.0 / 1024 / 1024));
            }
            else if (printbytes < 100 * 1024 * (ulong)(1024 * 1024.0))
            {
                unit += (string.Format("{0:##0.00} GB", printbytes / 1024.0 / 1024 / 1024));
            }
            else if (printbytes < 1000 * 1024 * (ulong)(1024 * 1024.0))
            {
                unit += (string.Format("{0:##0.0} GB", printbytes / 1024.0 / 1024 / 1024));
            }
            else if (printbytes < 1000 * 1024 * (ulong)(1024 * 1024 * 1024.0))
            {
                unit += (string.Format("{0:##0.00} TB", printbytes / 1024.0 / 1024 / 1024 / 1024));
            }
            else
            {
                unit += (string.Format("{0} B", printbytes));
            }
            return unit;
        }

        public static string Bytes2String(long PrintBytes, bool ForceSign)
        {
            // long.MinValue negates to itself; the ulong cast still yields 9223372036854775808,
            // the correct magnitude.
            return Bytes2String((ulong)(PrintBytes < 0 ? -PrintBytes : PrintBytes), (PrintBytes < 0), ForceSign);
        }

        public static string Bytes2String(long Bytes)
        {
            return Bytes2String(Bytes, false);
        }
    }
}
