using System.Drawing;

namespace MiscLib.FileLogs
{
    /// <summary>
    /// Delegate to log message simple - F_Log_ColorMessage(FileLog.Skyblue, "Message.");
    /// </summary>
    /// <param name="CC">Color</param>
    /// <param name="TT">Message</param>
    public delegate void Delegate_FLog_ColorMessage(Color CC, string TT);

    /// <summary>
    /// Delegate to log message simple - F_Log_Message("Message.");
    /// </summary>
    /// <param name="TT">Message</param>
    public delegate void Delegate_FLog_Message(string TT);
}
