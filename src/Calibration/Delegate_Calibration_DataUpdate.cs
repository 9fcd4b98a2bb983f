/*
 * Declares a parameterless void callback type with no return data.
 */
namespace MiscLib.Calibration
{
    public delegate void Delegate_Calibration_DataUpdate();
}
