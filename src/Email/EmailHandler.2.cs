using System.ComponentModel;

namespace MiscLib.Email
{
    /// <summary>
    /// Response Event for Completed acess for Email SMTP Event
    /// </summary>
    public delegate void EmailHanlder(AsyncCompletedEventArgs e);
}
