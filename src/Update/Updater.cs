/*
 * Runs a background update checker. One thread repeatedly downloads updater.xml from BaseLocation
 * and saves it under BaseDirectory\Updater, then asks UpdateFileList which entries need updating
 * and downloads those into that folder. Entries marked for immediate update are moved into
 * BaseDirectory. Each stage raises a Before/After event, and BeforeDownload lets subscribers veto
 * the download. StartUpdate starts the thread on its first call and afterwards only ends the
 * current wait early; between rounds the thread sleeps on waitHandle for WaitInterval. Dispose
 * sets StopChecker, wakes and aborts the thread and joins it, and the loop checks StopChecker
 * between stages.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using MiscLib.Encryption;


namespace MiscLib.Update
{
    public class Updater : IDisposable
    {
        private bool disposed = false;


        /// <summary>
        /// Created in the constructor but started only by StartUpdate; Dispose sets it to null.
        /// </summary>
        private Thread checkerThread = null;

        private bool stopChecker = false;
        /// <summary>
        /// _syncRoot serializes the configuration setters and _syncChecker serializes writes to
        /// StopChecker; reads take no lock.
        /// </summary>
        private object _syncRoot = new Object();
        private object _syncChecker = new Object();
        private bool automaticDownload = true;
        private string baseLocation = "";
        /// <summary>
        /// One hour by default: this TimeSpan constructor takes days, hours, minutes and seconds.
        /// </summary>
        private TimeSpan waitToNextUpdate = new TimeSpan(0, 1, 0, 0);
        /// <summary>
        /// Starts unsignaled; InterruptWait sets it to end a Wait early and Wait resets it
        /// afterwards.
        /// </summary>
        private ManualResetEvent waitHandle = new ManualResetEvent(false);

        public const string UpdaterApplicationFileName = "Updater.exe";
        public const string UpdaterFile = "updater.xml";
        public const string UpdaterDownloadDir = "Updater";

        public IWebProxy WebProxy = null;




        public string BaseDirectory { get; internal set; }


        public event ExceptionEventHandler Exception;
        public event EventHandler BeforeUpdateFileList;
        public event EventHandler AfterUpdateFileList;
        public event FilesCheckedEventHandler BeforeFilesCheck;
        public event FilesCheckedEventHandler AfterFilesCheck;
        public event DownloadEventHandler BeforeDownload;
        public event DownloadEventHandler AfterDownload;
        public event DownloadingFileEventHandler DownloadingFile;



        public Updater(string baseLocation, string baseDirectory)
        {
            // Assigned through the property so the trailing-slash rule applies; a null
            // baseLocation throws before baseDirectory is checked.
            this.BaseLocation = baseLocation;

            if (baseDirectory == null) throw new ArgumentNullException("baseDirectory");
            this.BaseDirectory = baseDirectory.Trim();

            // A background thread does not keep the process alive; it copies the creating thread's
            // cultures so messages it produces match the caller's.
            checkerThread = new Thread(new ThreadStart(this.UpdaterThreadBody)) { IsBackground = true, CurrentCulture = Thread.CurrentThread.CurrentCulture, CurrentUICulture = Thread.CurrentThread.CurrentUICulture };

        }

        public string BaseLocation
        {
            get { return baseLocation; }
            set
            {
                if (value == null) throw new ArgumentNullException("BaseLocation");

                lock (_syncRoot)
                {
                    baseLocation = value.Trim();
                    if (!baseLocation.EndsWith("/")) baseLocation += "/";
                }
            }
        }



        public bool AutomaticDownload
        {
            get { return automaticDownload; }
            set
            {
                lock (_syncRoot)
                {
                    automaticDownload = value;
                }
            }
        }

        public TimeSpan WaitInterval
        {
            get { return waitToNextUpdate; }
            set
            {
                lock (_syncRoot)
                {
                    waitToNextUpdate = value;
                }
            }
        }


        public void Close()
        {
            Dispose();
        }

        public void StartUpdate()
        {
            // A Thread can be started only once, so later calls signal waitHandle instead and the
            // sleeping loop begins its next round at once.
            if ((checkerThread.ThreadState & ThreadState.Unstarted) == ThreadState.Unstarted)
            {
                checkerThread.Start();
            }
            else
            {
                InterruptWait();
            }
        }

        protected void InterruptWait()
        {
            waitHandle.Set();
        }

        protected bool StopChecker
        {
            get { return stopChecker; }
            set
            {
                lock (_syncChecker)
                {
                    stopChecker = value;
                }
            }
        }


        protected virtual void OnException(Exception exception)
        {
            if (Exception != null) Exception(this, new ExceptionEventArgs(exception));
        }

        protected virtual void OnBeforeUpdateFileList()
        {
            if (BeforeUpdateFileList != null) BeforeUpdateFileList(this, new EventArgs());
        }
        protected virtual void OnAfterUpdateFileList()
        {
            if (AfterUpdateFileList != null) AfterUpdateFileList(this, new EventArgs());
        }

        protected virtual void OnBeforeFilesCheck(UpdateFileEntry[] Files)
        {
            if (BeforeFilesCheck != null) BeforeFilesCheck(this, new UpdateFilesEventArgs(Files));
        }
        protected virtual void OnAfterFilesCheck(UpdateFileEntry[] Files)
        {
            if (AfterFilesCheck != null) AfterFilesCheck(this, new UpdateFilesEventArgs(Files));
        }

        /// <summary>
        /// With no subscriber AutomaticDownload decides; otherwise the value the handlers leave in
        /// e.Download decides, starting from AutomaticDownload.
        /// </summary>
        protected virtual bool OnBeforeDownload(UpdateFileEntry[] Files)
        {
            if (BeforeDownload != null)
            {
                DownloadEventArgs e = new DownloadEventArgs(Files, AutomaticDownload);

                BeforeDownload(this, e);

                return e.Download;
            };

            return AutomaticDownload;
        }
        protected virtual void OnAfterDownload(UpdateFileEntry[] Files, bool FilesDownloadedOk)
        {
            if (AfterDownload != null) AfterDownload(this, new DownloadEventArgs(Files, FilesDownloadedOk));
        }

        protected virtual void OnDownloadingFile(UpdateFileEntry Entry, DownloadingFileState state)
        {
            if (DownloadingFile != null) DownloadingFile(this, new DownloadingFileEventArgs(Entry, state));
        }
        protected virtual void OnDownloadingFile(UpdateFileEntry Entry, int progress)
        {
            if (DownloadingFile != null) DownloadingFile(this, new DownloadingFileEventArgs(Entry, progress));
        }
        protected virtual void OnDownloadingFile(UpdateFileEntry Entry, Exception exception)
        {
            if (DownloadingFile != null) DownloadingFile(this, new DownloadingFileEventArgs(Entry, exception));
        }


        protected void UpdaterThreadBody()
        {
            // A single WebClient serves the whole loop and every file download; its BaseAddress is
            // read once at thread start, so later BaseLocation changes don't reach a running
            // thread.
            WebClient Client = new WebClient();
            Client.BaseAddress = this.BaseLocation;


            try
            {
                while (!StopChecker)
                {
                    OnBeforeUpdateFileList();

                    string xml = null;

                    try
                    {
                        xml = Client.DownloadString(UpdaterFile);
                    }
                    catch (ThreadAbortException)
                    {
                        // Rethrown so the outer handler ends the loop instead of reporting the
                        // abort through OnException.
                        throw;
                    }
                    catch (Exception exception)
                    {
                        OnException(exception);
                        Console.WriteLine(exception.Message);
                        // A failed list download is retried after one minute rather than after
                        // WaitInterval.
                        Wait(new TimeSpan(0, 1, 0));

                        continue;
                    }


                    if (!StopChecker) OnAfterUpdateFileList();


                    bool dirOK = true;

                    if (!Directory.Exists(Path.Combine(BaseDirectory, Updater.UpdaterDownloadDir)))
                    {
                        try
                        {
                            Directory.CreateDirectory(Path.Combine(BaseDirectory, Updater.UpdaterDownloadDir));
                        }
                        catch (ThreadAbortException)
                        {
                            throw;
                        }
                        catch
                        {
                            // When the folder can't be created the list is not written, and
                            // UpdateFileList then reads whatever is already at UpdaterFilePath.
                            dirOK = false;
                        }
                    }

                    string UpdaterFilePath = Path.Combine(Path.Combine(BaseDirectory, Updater.UpdaterDownloadDir), UpdaterFile);
                    if (dirOK)
                    {
                        StreamWriter updaterFile = new StreamWriter(UpdaterFilePath);
                        updaterFile.Write(xml);
                        updaterFile.Close();
                    }


                    // Starts empty so the download step and its events receive a valid array even
                    // when stopping.
                    UpdateFileEntry[] filesToUpdate = new UpdateFileEntry[0];


                    if (!StopChecker)
                    {
                        UpdateFileList updateFileList = new UpdateFileList(UpdaterFilePath);
                        OnBeforeFilesCheck(updateFileList.ToArray());
                        // The entries returned here are what gets downloaded and what
                        // AfterFilesCheck reports.
                        filesToUpdate = updateFileList.CheckFiles();
                        OnAfterFilesCheck(filesToUpdate);
                    }


                    if (!StopChecker && OnBeforeDownload(filesToUpdate))
                    {
                        bool filesDownloaded = true;

                        foreach (UpdateFileEntry entry in filesToUpdate)
                        {
                            // Once a download fails, the && skips further DownloadFile calls and
                            // the break ends the loop, so the remaining files wait for the next
                            // round.
                            filesDownloaded = filesDownloaded && DownloadFile(Client, entry);
                            if (StopChecker || !filesDownloaded) break;
                        }


                        // Reports whether every file succeeded; skipped when stopping.
                        if (!StopChecker)
                            OnAfterDownload(filesToUpdate, filesDownloaded);
                    }


                    Wait(waitToNextUpdate);


                }

            }
            catch (ThreadAbortException)
            {
            }
            finally
            {
                Client.Dispose();
            }
        }

        protected void Wait(TimeSpan span)
        {
            if (!StopChecker)
            {
                // A Set that arrives while no wait is running stays signaled, so the next Wait
                // returns at once; Reset then consumes it so only one wait is cut short.
                waitHandle.WaitOne(span);
                waitHandle.Reset();
            }
        }

        /// <summary>
        /// Returns true when the staged file already matches its hash or was downloaded with the
        /// expected hash; returns false for an escaping name, a folder error, a hash mismatch or an
        /// exception.
        /// </summary>
        protected bool DownloadFile(WebClient Client, UpdateFileEntry Entry)
        {
            Stream stream = null;
            FileStream fstream = null;

            OnDownloadingFile(Entry, DownloadingFileState.Start);

            // Forward slashes become backslashes, so "lib/a.dll" is staged at
            // BaseDirectory\Updater\lib\a.dll.
            string downloadPath = Path.Combine(Path.Combine(BaseDirectory, Updater.UpdaterDownloadDir), Entry.FileName).Replace('/', '\\');

            // Both the staging path and the final path under BaseDirectory must resolve inside
            // their roots, so a name such as "..\x" is rejected before anything is written.
            if (!IsInsideDirectory(Path.Combine(BaseDirectory, Updater.UpdaterDownloadDir), downloadPath)
                || !IsInsideDirectory(BaseDirectory, Path.Combine(BaseDirectory, Entry.FileName)))
            {
                OnDownloadingFile(Entry, new InvalidDataException("File name points outside the base directory: " + Entry.FileName));
                return false;
            }

            if (!Directory.Exists(Path.GetDirectoryName(downloadPath))) // if path not exist (sub directory)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(downloadPath));
                }
                catch (Exception exception)
                {
                    OnDownloadingFile(Entry, exception);
                    return false;
                }

            }


            string md5 = string.Empty;


            // A staged file whose hash already matches is not downloaded again and counts as
            // success.
            if (File.Exists(downloadPath))
            {
                md5 = MD5.ComputeFromFile(downloadPath);

                if (md5.Equals(Entry.MD5Hash))
                {
                    if (!StopChecker) OnDownloadingFile(Entry, DownloadingFileState.Done);
                    return true;
                }
            }


            try
            {
                stream = Client.OpenRead(Entry.FileName);

                // FileMode.Create truncates an older staged copy; ReadWrite lets the stream be
                // rewound and hashed after writing.
                fstream = new FileStream(downloadPath, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);


                long allDownloaded = 0;

                byte[] buffer = new byte[8192];

                int bytesRead = stream.Read(buffer, 0, buffer.Length);

                while (!StopChecker && bytesRead > 0)
                {
                    fstream.Write(buffer, 0, bytesRead);

                    allDownloaded += bytesRead;
                    // Percent done, rounded by Convert.ToInt32: 4096 of 16384 bytes gives 25, and
                    // an entry with Size 0 reports 100 for every chunk.
                    OnDownloadingFile(Entry, Entry.Size > 0 ? Convert.ToInt32((double)allDownloaded / Entry.Size * 100.0) : 100);

                    bytesRead = stream.Read(buffer, 0, buffer.Length);
                }


                if (!StopChecker)
                {
                    fstream.Position = 0;
                    // The hash is computed over the written file; when stopping, md5 keeps its
                    // earlier value, either empty or the old staged file's hash, and the
                    // comparison below decides.
                    md5 = MD5.Compute(fstream);
                }


                if (!md5.Equals(Entry.MD5Hash))
                {
                    if (!StopChecker) OnDownloadingFile(Entry, DownloadingFileState.InvalidHash);

                    // The stream is closed before File.Delete because it holds the file open.
                    fstream.Close(); fstream = null;

                    try
                    {
                        File.Delete(downloadPath);
                    }
                    catch { }

                    return false;
                }




                // UpdateImmediately entries are moved from staging into BaseDirectory now; all
                // other entries stay in the Updater folder.
                if (Entry.UpdateImmediately)
                {

                    // zatvorit file, aby sa dal presunut "file".
                    fstream.Close();
                    fstream = null;


                    try
                    {
                        string path = Path.Combine(BaseDirectory, Entry.FileName);

                        string directory = Path.GetDirectoryName(path);

                        if (!Directory.Exists(directory))
                        {
                            Directory.CreateDirectory(directory);
                        }
                        else
                        {
                            // The existing target is deleted first because File.Move fails when
                            // the destination exists; any failure in this block is swallowed and
                            // the method still returns true.
                            File.Delete(path);
                        }

                        File.Move(downloadPath, path);


                    }
                    catch
                    {
                    }
                }

            }
            catch (Exception exception)
            {
                OnDownloadingFile(Entry, exception);
                return false;
            }
            finally
            {
                if (stream != null) stream.Close();
                if (fstream != null) fstream.Close();
            }


            if (!StopChecker) OnDownloadingFile(Entry, DownloadingFileState.Done);

            return true;
        }


        private static bool IsInsideDirectory(string directory, string path)
        {
            try
            {
                // An empty directory means the current one; the appended separator stops a sibling
                // like "C:\AppX" from matching root "C:\App". The comparison ignores case, and any
                // path error counts as outside.
                string root = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) root += Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }


        public void Dispose()
        {
            if (disposed) return;

            disposed = true;

            if (checkerThread != null)
            {

                // Set before the thread is woken so Wait and the loop see the stop request when it
                // resumes.
                StopChecker = true;

                // An unstarted thread can't be aborted or joined, so only a started thread is
                // woken, aborted and joined.
                if ((checkerThread.ThreadState & ThreadState.Unstarted) != ThreadState.Unstarted)
                {
                    InterruptWait();

                    checkerThread.Abort();
                    checkerThread.Join();
                }


                checkerThread = null;
            }

            // Closed last, after Join has ensured that a started thread no longer waits on it.
            waitHandle.Close();



        }
    }
}
