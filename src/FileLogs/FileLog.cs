/*
 * Appends text rows to a dated log file in the Logs folder under the base path, optionally
 * stamping each new line with its date and time, and can email the current file as an attachment.
 * RowInsert splits text at newlines and passes each piece to RowWrite. RowWrite keeps one
 * StreamWriter open and reopens it when the target file name changes; RowInsert then raises the
 * log events for that piece. LockObject serializes RowInsert, Close and FileLogSend's file read,
 * because they share LogWriter and CurrentPathFileName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using MiscLib.Email;

namespace MiscLib.FileLogs
{
    public class FileLog : IDisposable
    {
        #region Declaration
        /// <summary>
        /// True while the last piece written ended without a newline; the next piece then continues
        /// that line with no timestamp.
        /// </summary>
        private bool AddedDT = false;
        private StreamWriter LogWriter;
        /// <summary>
        /// Path of the file LogWriter has open, or null when none is open; FileLogSend takes null
        /// to mean there is nothing to attach.
        /// </summary>
        private String CurrentPathFileName;
        /// <summary>
        /// Time of the last file open or flush; a write flushes once a minute has passed since
        /// then.
        /// </summary>
        private DateTime FlushDTS;
        /// <summary>
        /// Prefix for the RowInsert overloads that take none, and for LogsPathFileName.
        /// </summary>
        private readonly string _FilePrefix = "";
        //--------------------------------------------------------------------------
        // Log.Send ----------------------------------------------------------------
        private BigEmailEngine EmailSender;
        #endregion
        #region Event
        public event Delegate_FLog_SendCompleted Event_SendCompleted;
        protected virtual void OnSendCompleted(AsyncCompletedEventArgs e)
        {
            if (Event_SendCompleted != null)
            {
                Event_SendCompleted(e);
            }
        }
        //--------------------------------------------------------------------------
        // Log.Send ----------------------------------------------------------------
        public void FileLogSend(string ProductName, string ProductVersion, string PP)
        {
            // Created on first use; its completion is relayed through Handler_SendCompleted to
            // Event_SendCompleted.
            if (EmailSender == null)
            {
                EmailSender = new BigEmailEngine();
                EmailSender.Event_SendCompleted += new EmailHandler(Handler_SendCompleted);
            }
            MailMessage Message = new MailMessage()
            {
                Subject = ProductName + " " + ProductVersion + " Terminal ...",
                Body = $"{ProductName} {ProductVersion} Terminal at {DateTime.Now:s}",
            };
            // If nothing was written since the last Close, the path is null and the mail is sent
            // without an attachment. The lock keeps RowInsert on other threads out until the
            // file is read.
            lock (LockObject)
            {
                if (CurrentPathFileName != null)
                {
                    var PathFileName = CurrentPathFileName;
                    // Close takes LockObject again, which does not block on the same thread
                    // because Monitor locks are re-entrant. It flushes buffered rows, so the read
                    // below sees them; the next row reopens the file for append.
                    Close();
                    // The log is read from disk into memory, and the attachment reads from that copy,
                    // so the message does not keep the log file open.
                    var ms = new MemoryStream(File.ReadAllBytes(PathFileName));
                    Attachment LogAttach = new Attachment(ms, Path.GetFileName(PathFileName));
                    Message.Attachments.Add(LogAttach);
                }
            }
            // The mail is sent outside the lock, so other threads can keep logging during the
            // send.
            EmailSender.Send(Message);
        }
        public void FileLogSend(string ProductName, string ProductVersion)
        {
            FileLogSend(ProductName, ProductVersion, "");
        }
        //--------------------------------------------------------------------------
        // FileLogSendAsync --------------------------------------------------------
        private void FileLogSendTask(string ProductName, string ProductVersion)
        {
            try
            {
                // Waits ten seconds, then sends. Any exception is caught and dropped, so
                // FileLogSendAsync callers get no error.
                Thread.Sleep(10000); // Relax ...
                FileLogSend(ProductName, ProductVersion);
            }
            catch
            {
            }
        }
        public void FileLogSendAsync(string ProductName, string ProductVersion)
        {
            // Returns at once and does not hand back the Task, so the send cannot be awaited.
            Task.Run(() => FileLogSendTask(ProductName, ProductVersion));
        }
        private void Handler_SendCompleted(AsyncCompletedEventArgs e)
        {
            OnSendCompleted(e);
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Base Log path
        /// </summary>
        public string LogsPath { get; set; }
        /// <summary>
        /// Prefix each row with its date and time
        /// </summary>
        public bool AddDateTime { get; set; }
        /// <summary>
        /// FileName that will be create (with Date in Prefix)
        /// </summary>
        public string LogsPathFileName { get => Path.Combine(LogsPath, FileNameCheck(DateTime.Now, _FilePrefix)); }
        #endregion
        #region Event Declaration
        [Obsolete("Use Event_PathFileNameSize")]
        public event Delegate_FLog_PathFileName Event_PathFileName;
        public event Delegate_FLog_PathFileNameSize Event_PathFileNameSize;
        /// <summary>
        /// Raised when RowWrite opens a file, with the existing length because the file is opened
        /// for append, and after each timed flush with the flushed size.
        /// </summary>
        protected virtual void OnPathFileName(string Path, string FileName, long FileSize)
        {
            if (Event_PathFileName != null)
            {
                Event_PathFileName(Path, FileName);
            }
            if (Event_PathFileNameSize != null)
            {
                Event_PathFileNameSize(Path, FileName, FileSize);
            }
        }
        /// <summary>
        /// It was created for Diagnost
        /// </summary>
        public event Delegate_FLog_Log Event_Log;
        /// <summary>
        /// It was created for Diagnost
        /// </summary>
        public event Delegate_FLog_ColorLog Event_ColorLog;
        /// <summary>
        /// Both events get the piece exactly as written, including any timestamp and newline.
        /// </summary>
        protected virtual void OnColorLog(Color CC, string TT)
        {
            if (Event_Log != null)
            {
                Event_Log(TT);
            }
            if (Event_ColorLog != null)
            {
                Event_ColorLog(CC, TT);
            }
        }
        /// <summary>
        /// It was created for Diagnost
        /// </summary>
        public event Delegate_Flog_Message Event_Message;
        protected virtual void OnMessage(FileLogMessage MM)
        {
            if (Event_Message != null)
            {
                Event_Message(MM);
            }
        }
        #endregion
        #region Public Methods
        // Constructor
        public FileLog(string BasePath)
        {
            LogsPath = Path.Combine(BasePath, "Logs");
            AddDateTime = true;
        }
        // Constructor
        public FileLog(string BasePath, string FilePrefix) : this(BasePath)
        {
            _FilePrefix = FilePrefix;
        }
        public void Open(bool InitStrWrite)
        {
            // Only writes marker rows; the file itself is opened by the first RowWrite, so
            // Open(false) does nothing.
            if (InitStrWrite)
            {
                RowInsert("----------------------------------------------------------------------------------------------\n");
                RowInsert("[FileLog] Starting ...\n");
            }
        }
        public void Close()
        {
            lock (LockObject)
            {
                LogWriter?.Flush();
                LogWriter?.Close();
                LogWriter?.Dispose();
                LogWriter = null;
                CurrentPathFileName = null;
            }
        }
        public void RowInsert(DateTime DT, string PP, Color CC, string RowText)
        {
            lock (LockObject)
            {
                int pos;
                // Carriage returns are removed, so only '\n' splits lines: "ab\r\ncd" becomes
                // "ab\ncd".
                while ((pos = RowText.IndexOf('\r')) != -1)
                {
                    RowText = RowText.Remove(pos, 1);
                }
                // Each pass writes one piece that ends at a newline or at the end of the text.
                // With AddedDT false, "ab\ncd" writes "[time] ab\n" and then "[time] cd", and sets
                // AddedDT; a later "ef\n" is then written with no stamp and clears AddedDT.
                do
                {
                    string RowWText = "";
                    int pos2 = RowText.IndexOf('\n');
                    if (pos2 == -1)
                    {
                        if (!AddedDT)
                        {
                            if (AddDateTime) RowWText = $"[{DT:yyyy-MM-dd HH:mm:ss.fff}] ";
                            RowWText += RowText;
                            AddedDT = true;
                            RowText = "";
                        }
                        else
                        {
                            RowWText = RowText;
                            RowText = "";
                        }
                    }
                    else
                    {
                        // Moves past the newline so the piece written includes it.
                        pos2++;
                        if (!AddedDT)
                        {
                            if (AddDateTime) RowWText = $"[{DT:yyyy-MM-dd HH:mm:ss.fff}] ";
                            RowWText += RowText.Substring(0, pos2);
                            RowText = RowText.Substring(pos2, RowText.Length - pos2);
                            if (RowText.Length > 0) AddedDT = false;
                        }
                        else
                        {
                            RowWText = RowText.Substring(0, pos2);
                            RowText = RowText.Substring(pos2, RowText.Length - pos2);
                            AddedDT = false;
                        }
                    }
                    // The file name uses this row's DT and PP, so a row from another day or with
                    // another prefix makes RowWrite switch files.
                    RowWrite(LogsPath, FileNameCheck(DT, PP), RowWText);
                    // These events run on the calling thread, while the lock is held, once for
                    // each piece.
                    OnColorLog(CC, RowWText);
                    FileLogMessage MM = new FileLogMessage()
                    {
                        DTS = DT,
                        PP = PP,
                        CC = CC,
                        TT = RowWText,
                    };
                    OnMessage(MM);
                } while (RowText.Length > 0);
            }
        }
        public void RowInsert(string PP, Color CC, string TT)
        {
            RowInsert(DateTime.Now, PP, CC, TT);
        }
        public void RowInsert(Color CC, string TT)
        {
            RowInsert(_FilePrefix, CC, TT);
        }
        public void RowInsert(string TT)
        {
            RowInsert(Color.Black, TT);
        }

        /// <summary>
        /// Writes a stored message with its own time, prefix and color rather than the current
        /// ones.
        /// </summary>
        public void MessageInsert(FileLogMessage MM)
        {
            RowInsert(MM.DTS, MM.PP, MM.CC, MM.TT);
        }
        #endregion
        #region Private Methods
        //------------------------------------------------------
        private string FileNameCheck(DateTime DT, string PP)
        {
            // Gives the prefix, then the day as yyyy-MM-dd, then ".log". The time of day is
            // dropped, so all rows of one day and prefix share a file.
            return $"{PP}{DT:yyyy-MM-dd}.log";
        }
        private readonly object LockObject = new object();
        private void RowWrite(string FilePath, string FileName, string RowText)
        {
            // An empty path or name writes nothing and raises no file event.
            if (string.IsNullOrEmpty(FilePath) || string.IsNullOrEmpty(FileName))
                return;
            try
            {
                if (!Directory.Exists(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                }
                var PathFileName = Path.Combine(FilePath, FileName);
                // Check PathFileName changed from last write ...
                if (LogWriter == null || CurrentPathFileName != PathFileName)
                {
                    LogWriter?.Flush();
                    LogWriter?.Close();
                    LogWriter?.Dispose();
                    CurrentPathFileName = PathFileName;
                    LogWriter = new StreamWriter(PathFileName, true)
                    {
                        AutoFlush = false
                    };
                    FlushDTS = DateTime.Now;
                    OnPathFileName(LogsPath, FileName, LogWriter.BaseStream.Length);
                }
                // Write File
                LogWriter.Write(RowText);
                // Flush in the middle to see better results on file explorer ...
                if ((DateTime.Now - FlushDTS).TotalMinutes >= 1)
                {
                    // AutoFlush is off, so without this flush rows reach the disk only when the
                    // buffer fills or the writer closes.
                    LogWriter?.Flush();
                    FlushDTS = DateTime.Now;
                    OnPathFileName(LogsPath, FileName, LogWriter.BaseStream.Length);
                }
            }
            catch (Exception ex)
            {
                // A failed write goes only to debug output; the row is lost, and RowInsert still
                // raises its events.
                Debug.WriteLine($"FileLog::RowWrite Type={ex.GetType()} Ex={ex.Message}\n");
            }
        }
        public void Dispose()
        {
            Close();
            if (EmailSender != null)
            {
                EmailSender.Dispose();
            }
        }
        #endregion
    }
    /// <summary>
    /// Serializable record of one written piece: its time, its prefix, its color, and its text as
    /// written, including any timestamp.
    /// </summary>
    [Serializable]
    public class FileLogMessage
    {
        public DateTime DTS { get; set; }
        public string PP { get; set; }
        public Color CC { get; set; }
        public string TT { get; set; }
        public FileLogMessage()
        {
        }
    }
}
