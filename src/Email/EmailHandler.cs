/*
 * Callback that receives AsyncCompletedEventArgs, which report cancellation or error of async
 * work.
 */
using System.ComponentModel;


namespace MiscLib.Email
{
    public delegate void EmailHandler(AsyncCompletedEventArgs e);
}
