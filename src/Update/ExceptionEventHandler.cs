/*
 * Declares a callback signature that passes a sender and an ExceptionEventArgs payload.
 */
namespace MiscLib.Update
{
    public delegate void ExceptionEventHandler(object sender, ExceptionEventArgs e);
}
