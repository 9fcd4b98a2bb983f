/*
 * Declares a parameterless void callback type with no return data.
 */
namespace MiscLib.IntervalSelect
{
    public delegate void Delegate_IntervalSelect_ManualChange();
}
