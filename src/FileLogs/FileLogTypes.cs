/*
 * Declares the callback types and contracts for logging: delegates for plain, colored, prefixed
 * and level-tagged text, file path reports, send completion, level changes and whole
 * FileLogMessage objects. FileLog_Levels runs from None (0) to Trace (5). ILog holds a settable
 * level; IColorLog adds two colors and a color-log event; IDataColorLog and IPrefixColorLog extend
 * it with ColorDataSnd and ColorDataRcv, or with a prefix and a prefixed event.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace MiscLib.FileLogs
{
    public delegate void Delegate_FLog_ColorLog(Color CC, String TT);
    public delegate void Delegate_FLog_Log(String TT);
    public delegate void Delegate_FLog_PrefixColorLog(String Prefix, Color CC, String TT);
    /// <summary>
    /// Callers are pointed to Delegate_FLog_PathFileNameSize, which also passes the file size as
    /// Int64.
    /// </summary>
    [Obsolete("Use Delegate_FLog_PathFileNameSize")]
    public delegate void Delegate_FLog_PathFileName(String Path, String FileName);
    public delegate void Delegate_FLog_PathFileNameSize(String Path, String FileName, Int64 FileSize);
    public delegate void Delegate_FLog_SendCompleted(AsyncCompletedEventArgs e);
    public delegate void Delegate_FLog_LevelChange(FileLog_Levels LL);
    public delegate void Delegate_FLog_LevelColorLog(FileLog_Levels LL, Color CC, String TT);
    public delegate void Delegate_Flog_Message(FileLogMessage MM);

    public enum FileLog_Levels {  None, Error, Warning, Information, Debug, Trace }

    public interface ILog
    {
        FileLog_Levels LogLevel { get; set; }
    }

    public interface IColorLog : ILog
    {
        Color ColorOK { get; set; }
        Color ColorERR { get; set; }
        event Delegate_FLog_ColorLog Event_ColorLog;
    }

    public interface IDataColorLog : IColorLog, ILog
    {
        Color ColorDataSnd { get; set; }
        Color ColorDataRcv { get; set; }
    }

    public interface IPrefixColorLog : IColorLog, ILog
    {
        String LogPrefix { get; set; }
        event Delegate_FLog_PrefixColorLog Event_PrefixColorLog;
    }
}
