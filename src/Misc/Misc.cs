/*
 * Formats a byte count as a short readable string with an optional sign, using 1024-based steps up
 * to kB, MB, GB and TB. The two overloads that take a signed long split it into a magnitude and a
 * sign and pass both to the ulong overload, which does all the formatting.
 */
namespace MiscLib.Misc
{
    public class Misc
    {
        public static string Bytes2String(ulong PrintBytes, bool IsNegative, bool ForceSign)
        {
            string text = "";

            if (IsNegative)
            {
                text = "-";
            }
            else if (ForceSign)
            {
                text = "+";
            }

            // The unit switches at 1000 of the smaller unit rather than 1024, so 1000 to 1023
            // bytes already print in kB; for example, 1000 gives 0.98 kB.
            if (PrintBytes < 1000)
            {
                text += string.Format("{0:##0} B", PrintBytes);
            }
            else if (PrintBytes < 10 * 1024)
            {
                // Fewer decimals are shown as the value grows; for example, 1500 / 1024 = 1.4648
                // prints as 1.46 kB. string.Format uses the current culture, so the decimal
                // separator can vary.
                text += string.Format("{0:##0.00} kB", PrintBytes / 1024.0);
            }
            else if (PrintBytes < 100 * 1024)
            {
                text += string.Format("{0:##0.0} kB", PrintBytes / 1024.0);
            }
            else if (PrintBytes < 1000 * 1024)
            {
                text += string.Format("{0:##0.0} kB", PrintBytes / 1024.0);
            }
            else if (PrintBytes < 10 * 1024 * 1024)
            {
                text += string.Format("{0:##0.00} MB", PrintBytes / 1024.0 / 1024);
            }
            else if (PrintBytes < 100 * 1024 * 1024)
            {
                text += string.Format("{0:##0.0} MB", PrintBytes / 1024.0 / 1024);
            }
            else if (PrintBytes < 1000 * 1024 * 1024UL)
            {
                text += string.Format("{0:##0.0} MB", PrintBytes / 1024.0 / 1024);
            }
            else if (PrintBytes < 10 * 1024 * 1024UL * 1024)
            {
                text += string.Format("{0:##0.000} GB", PrintBytes / 1024.0 / 1024 / 1024);
            }
            else if (PrintBytes < 100 * 1024 * 1024UL * 1024)
            {
                text += string.Format("{0:##0.00} GB", PrintBytes / 1024.0 / 1024 / 1024);
            }
            else if (PrintBytes < 1000 * 1024 * 1024UL * 1024)
            {
                text += string.Format("{0:##0.0} GB", PrintBytes / 1024.0 / 1024 / 1024);
            }
            else if (PrintBytes < 1000 * 1024 * 1024UL * 1024 * 1024)
            {
                text += string.Format("{0:##0.00} TB", PrintBytes / 1024.0 / 1024 / 1024 / 1024);
            }
            else
            {
                // From 1000 * 1024^4 bytes upward no larger unit is used, so the plain byte count
                // is printed.
                text += string.Format("{0} B", PrintBytes);
            }
            return text;
        }

        public static string Bytes2String(long PrintBytes, bool ForceSign)
        {
            // Splits off the sign so the ulong overload only sees a magnitude; for example, -2048
            // with ForceSign true becomes 2048 with IsNegative set and prints -2.00 kB.
            return Bytes2String((ulong)(PrintBytes < 0 ? -PrintBytes : PrintBytes), (PrintBytes < 0), ForceSign);
        }

        public static string Bytes2String(long Bytes)
        {
            // ForceSign is false, so positive values get no plus sign.
            return Bytes2String(Bytes, false);
        }
    }
}
