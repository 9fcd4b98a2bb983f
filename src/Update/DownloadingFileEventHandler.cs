/*
 * Declares a download-notification callback taking a sender and DownloadingFileEventArgs, plus
 * five download states.
 */
using System;

namespace MiscLib.Update
{
    public delegate void DownloadingFileEventHandler(object sender, DownloadingFileEventArgs e);

    public enum DownloadingFileState
    {
        Start,
        Progress,
        Done,
        InvalidHash,
        Error
    }
}
