/*
 * Data display modes as an enum: Text is 0, Hex is 1.
 */
using System.Windows.Forms;

namespace MiscLib.Terminal
{
     public enum TerminalDataModes { Text, Hex };
}
