/*
 * Event argument types for an update process: one wraps an exception, one carries an array of
 * update file entries, a subclass adds a Download flag that stays writable after construction, and
 * one reports a single file's state together with a progress value or an exception.
 */
using System;

namespace MiscLib.Update
{
    public class ExceptionEventArgs : EventArgs
    {
        private readonly Exception exception;

        public ExceptionEventArgs(Exception exception)
        {
            this.exception = exception;
        }

        public Exception Exception
        {
            get { return exception; }
        }
    }

    public class UpdateFilesEventArgs : EventArgs
    {
        private readonly UpdateFileEntry[] files;

        public UpdateFilesEventArgs(UpdateFileEntry[] files)
        {
            this.files = files;
        }

        /// <summary>
        /// Returns the array reference given to the constructor, not a copy.
        /// </summary>
        public UpdateFileEntry[] Files
        {
            get { return files; }
        }
    }

    public class DownloadEventArgs : UpdateFilesEventArgs
    {
        /// <summary>
        /// Not readonly, unlike every other field here, so receivers of these args can change
        /// Download.
        /// </summary>
        private bool download;

        public DownloadEventArgs(UpdateFileEntry[] files, bool download)
            : base(files)
        {
            this.download = download;
        }

        public bool Download
        {
            get { return download; }
            set { download = value; }
        }

    }



    public class DownloadingFileEventArgs : EventArgs
    {
        private readonly UpdateFileEntry entry;
        private readonly int progress;
        private readonly DownloadingFileState state;
        private readonly Exception exception;

        /// <summary>
        /// Progress stays 0 and Exception null; State is taken exactly as given.
        /// </summary>
        public DownloadingFileEventArgs(UpdateFileEntry entry, DownloadingFileState state)
        {
            this.entry = entry;
            this.state = state;
        }

        /// <summary>
        /// State becomes Progress; no range is enforced on progress.
        /// </summary>
        public DownloadingFileEventArgs(UpdateFileEntry entry, int progress)
        {
            this.entry = entry;
            this.state = DownloadingFileState.Progress;
            this.progress = progress;
        }

        /// <summary>
        /// State becomes Error and Progress stays 0.
        /// </summary>
        public DownloadingFileEventArgs(UpdateFileEntry entry, Exception exception)
        {
            this.entry = entry;
            this.state = DownloadingFileState.Error;
            this.exception = exception;
        }

        public UpdateFileEntry FileEntry
        {
            get { return entry; }
        }
        public int Progress
        {
            get { return progress; }
        }
        public DownloadingFileState State
        {
            get { return state; }
        }
        public Exception Exception
        {
            get { return exception; }
        }

    }
}
