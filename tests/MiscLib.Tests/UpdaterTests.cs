/*
 * Runs an updater against a small HTTP server on the loopback address and checks the events it
 * raises and the files it leaves. Each test gets its own temporary root, with a "served" folder
 * that a background thread serves over HttpListener and a "base" folder that the updater writes
 * into. Catalogue fills the served folder and writes a settings catalogue holding each file's MD5,
 * size and immediate-update flag. Watch builds an updater that logs every event as a line of text.
 * WaitFor polls that log from the test thread until the expected lines appear.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MiscLib.CustomSettings;
using MiscLib.Update;
using Xunit;

namespace MiscLib.Tests
{
    public class UpdaterTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the random folder name keeps the tests'
        /// files apart.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string served, baseDir;
        private readonly HttpListener listener = new HttpListener();
        private readonly string url;
        private readonly List<string> events = new List<string>();

        public UpdaterTests()
        {
            served = Directory.CreateDirectory(Path.Combine(root, "served")).FullName;
            baseDir = Directory.CreateDirectory(Path.Combine(root, "base")).FullName;
            // HttpListener prefixes must end with a slash.
            url = $"http://127.0.0.1:{FreePort()}/";
            listener.Prefixes.Add(url);
            listener.Start();
            // A background thread does not keep the test process alive if the listener never
            // closes.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            // Closing makes the blocked GetContext in Serve throw. The exception is swallowed, and
            // the loop ends because IsListening is now false.
            listener.Close();
            Directory.Delete(root, true);
        }

        private static int FreePort()
        {
            // Port 0 makes the system choose a free port. Stopping the probe frees that port for
            // the caller.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    // The request path maps onto the served folder, so "/sub/new.txt" reads
                    // served/sub/new.txt. A path with no file there gets a 404.
                    string path = Path.Combine(served, context.Request.Url.AbsolutePath.TrimStart('/'));
                    if (File.Exists(path))
                    {
                        byte[] bytes = File.ReadAllBytes(path);
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else context.Response.StatusCode = 404;
                    context.Response.Close();
                }
                catch { }
            }
        }

        private static string Md5(string text)
        {
            // The hash is taken over the ASCII bytes, matching the files written as plain text.
            return MiscLib.Encryption.MD5.Compute(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(text)));
        }

        /// <summary>
        /// current.txt is the same in base and served, so the check should drop it. sub/new.txt
        /// exists only on the server. bad.txt's catalogue hash is of "other" rather than "bad", so
        /// it fails after download. Each size equals the text length: 4, 5 and 3.
        /// </summary>
        private void Catalogue()
        {
            File.WriteAllText(Path.Combine(baseDir, "current.txt"), "same");
            File.WriteAllText(Path.Combine(served, "current.txt"), "same");
            Directory.CreateDirectory(Path.Combine(served, "sub"));
            File.WriteAllText(Path.Combine(served, "sub", "new.txt"), "fresh");
            File.WriteAllText(Path.Combine(served, "bad.txt"), "bad");
            var catalogue = new XmlCustomSettings();
            void Add(string name, string md5, long size, bool now)
            {
                catalogue.SetString(name, "MD5", md5);
                catalogue.SetLong(name, "Size", size);
                catalogue.SetBool(name, "UpdateImmediately", now);
            }
            Add("current.txt", Md5("same"), 4, true);
            Add("sub/new.txt", Md5("fresh"), 5, true);
            Add("bad.txt", Md5("other"), 3, false);
            // The catalogue is saved under the name the updater requests from the server root.
            catalogue.SaveAs(Path.Combine(served, Updater.UpdaterFile));
        }

        private Updater Watch(string location)
        {
            // A one-hour interval means only one round runs while a test lasts, unless the test
            // shortens it.
            var updater = new Updater(location, baseDir) { WaitInterval = TimeSpan.FromHours(1) };
            void Log(string text) { lock (events) events.Add(text); }
            updater.Exception += (s, e) => Log("Exception " + e.Exception.GetType().Name);
            updater.BeforeUpdateFileList += (s, e) => Log("BeforeUpdateFileList");
            updater.AfterUpdateFileList += (s, e) => Log("AfterUpdateFileList");
            updater.BeforeFilesCheck += (s, e) => Log("BeforeFilesCheck " + string.Join(",", e.Files.Select(f => f.FileName)));
            updater.AfterFilesCheck += (s, e) => Log("AfterFilesCheck " + string.Join(",", e.Files.Select(f => f.FileName)));
            updater.BeforeDownload += (s, e) => Log("BeforeDownload " + e.Download);
            updater.AfterDownload += (s, e) => Log("AfterDownload " + e.Download);
            updater.DownloadingFile += (s, e) => Log($"{e.FileEntry.FileName} {e.State} {e.Progress}");
            return updater;
        }

        /// <summary>
        /// Polls for up to 30 seconds, then asserts the exact count, so too many matching lines
        /// also fail.
        /// </summary>
        private void WaitFor(string text, int times = 1)
        {
            var watch = Stopwatch.StartNew();
            while (Count(text) < times && watch.Elapsed < TimeSpan.FromSeconds(30)) Thread.Sleep(20);
            Assert.Equal(times, Count(text));
        }

        private int Count(string prefix)
        {
            lock (events) return events.Count(e => e.StartsWith(prefix));
        }

        [Fact]
        public void UpdateDownloadsChangedFilesAndRejectsABadHash()
        {
            Catalogue();
            using (Updater updater = Watch(url))
            {
                updater.StartUpdate();
                WaitFor("AfterDownload");
            }
            // The check leaves out current.txt. bad.txt is downloaded in full before it is
            // reported as InvalidHash, and AfterDownload then carries False.
            Assert.Equal(new[]
            {
                "BeforeUpdateFileList", "AfterUpdateFileList",
                "BeforeFilesCheck current.txt,sub/new.txt,bad.txt", "AfterFilesCheck sub/new.txt,bad.txt",
                "BeforeDownload True",
                "sub/new.txt Start 0", "sub/new.txt Progress 100", "sub/new.txt Done 0",
                "bad.txt Start 0", "bad.txt Progress 100", "bad.txt InvalidHash 0",
                "AfterDownload False",
            }, events);
            Assert.Equal("fresh", File.ReadAllText(Path.Combine(baseDir, "sub", "new.txt")));
            // The rejected file is not kept in the Updater folder, but the downloaded catalogue
            // is.
            Assert.False(File.Exists(Path.Combine(baseDir, "Updater", "bad.txt")));
            Assert.True(File.Exists(Path.Combine(baseDir, "Updater", Updater.UpdaterFile)));
        }

        [Fact]
        public void BeforeDownloadCanRefuseAndDisposeStopsTheThread()
        {
            Catalogue();
            var updater = Watch(url);
            // A 50 ms interval makes rounds repeat, so seeing two BeforeUpdateFileList lines shows
            // the loop is running.
            updater.WaitInterval = TimeSpan.FromMilliseconds(50);
            updater.BeforeDownload += (s, e) => e.Download = false;
            updater.StartUpdate();
            WaitFor("BeforeUpdateFileList", 2);
            updater.Dispose();
            int rounds = Count("BeforeUpdateFileList");
            Thread.Sleep(300);
            // No new round within 300 ms of Dispose shows that the loop has stopped.
            Assert.Equal(rounds, Count("BeforeUpdateFileList"));
            // With the download refused, no DownloadingFile event names sub/new.txt.
            Assert.Equal(0, Count("sub/new.txt"));
            Assert.False(File.Exists(Path.Combine(baseDir, "sub", "new.txt")));
        }

        [Fact]
        public void UnreachableLocationRaisesException()
        {
            // A fresh free port has nothing listening, so fetching the catalogue fails with a
            // WebException.
            var updater = Watch($"http://127.0.0.1:{FreePort()}");
            updater.StartUpdate();
            WaitFor("Exception WebException");
            var watch = Stopwatch.StartNew();
            updater.Dispose();
            // Dispose must return promptly after a failed round.
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10));
            Assert.Equal(0, Count("AfterUpdateFileList"));
        }
    }
}
