/*
 * Interval kinds: All is -1, then UserDefined 0 through Year 5.
 */
using System.Windows.Forms;

namespace MiscLib.Interval
{
    public enum Interval_Types { All = -1, UserDefined, Latest, Hour, Day, Month, Year }
}
