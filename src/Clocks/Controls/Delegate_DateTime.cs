/*
 * Delegate with the sender-plus-event-args shape used for .NET event handlers.
 */
namespace MiscLib.Clocks.Controls
{
    public delegate void Delegate_DateTime(object sender, DateTimeEventArgs e);
}
