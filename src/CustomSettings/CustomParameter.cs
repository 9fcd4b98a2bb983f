/*
 * Holds one named setting as text, with long and double views that parse and format in the
 * invariant culture, and a byte-array slot kept apart from the text; the text starts empty and the
 * byte array null.
 */
#region Using namespaces

using System;
using System.Globalization;

#endregion

namespace MiscLib.CustomSettings
{
    public class CustomParameter
    {
        #region Fields
        private string name;
        private string value = "";
        private byte[] data = null;
        #endregion

        #region Constructor
        public CustomParameter(string name)
        {
            this.name = name;
        }
        #endregion

        #region Properties
        public string Name
        {
            get { return name; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public Int64 LongValue
        {
            // Text that does not parse as a 64-bit integer, such as "abc" or "1.5", reads as 0
            // rather than throwing.
            get { try { return Int64.Parse(value, CultureInfo.InvariantCulture); } catch { return 0; } }
            set { this.value = value.ToString("G", CultureInfo.InvariantCulture); }
        }

        public double DoubleValue
        {
            get { try { return double.Parse(value, CultureInfo.InvariantCulture); } catch { return 0; } }
            set { this.value = value.ToString("G", CultureInfo.InvariantCulture); }
        }

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }
        #endregion
    }
}
