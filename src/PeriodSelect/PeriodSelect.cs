/*
 * Declares two separate parameterless void callback types with identical signatures.
 */
using System.Windows.Forms;

namespace MiscLib.PeriodSelect
{
    public delegate void Delegate_Period1Rise();
    public delegate void Delegate_Period2Rise();
}
