/*
 * Formats a byte count as a short size string in 1024-based kB, MB or GB, using fewer decimals as
 * the number grows.
 */
namespace MiscLib.Miscellaneous
{
    public class Misc
    {

        /// <summary>
        /// Example: 1500 lies between 1000 and 10240, so it prints 1500/1024 as 1.46 kB; counts
        /// from 1000 to 1023 already switch units, so 1000 gives 0.98 kB.
        /// </summary>
        public static string Bytes2String(long Bytes)
        {
                string ret = "";

                // Negative counts give "???" and anything from 10 GiB up gives "XXX"; the 10L
                // keeps that last bound from overflowing int.
                if (Bytes < 0)
                    ret = "???";
                else if (Bytes < 1000)
                    ret = string.Format("{0:##0} B", Bytes);
                else if (Bytes < 10 * 1024)
                    ret = string.Format("{0:##0.00} kB", Bytes / 1024.0);
                else if (Bytes < 100 * 1024)
                    ret = string.Format("{0:##0.0} kB", Bytes / 1024.0);
                else if (Bytes < 1000 * 1024)
                    ret = string.Format("{0:##0.0} kB", Bytes / 1024.0);
                else if (Bytes < 10 * 1024 * 1024)
                    ret = string.Format("{0:##0.00} MB", Bytes / 1024.0 / 1024.0);
                else if (Bytes < 100 * 1024 * 1024)
                    ret = string.Format("{0:##0.0} MB", Bytes / 1024.0 / 1024.0);
                else if (Bytes < 1000 * 1024 * 1024)
                    ret = string.Format("{0:##0.0} MB", Bytes / 1024.0 / 1024.0);
                else if (Bytes < 10L * 1024 * 1024 * 1024)
                    ret = string.Format("{0:##0.000} GB", Bytes / 1024.0 / 1024.0 / 1024.0);
                else ret = "XXX";

                return ret;
            }

    }

	
}
