/*
 * Tests the mail sending of FileLog and BigEmailEngine, the registry lookup of the default mail
 * client, and PNG embedding in BigEmailResource. Each send test starts an SmtpStandIn, triggers a
 * send, then reads the stored messages through Mails and decodes an attachment with Attachment.
 * The send results are read right after each send call, so these tests expect Event_SendCompleted
 * to have fired before the call returns. The constructor sets the certificate callback for the
 * whole process before each test, because xUnit creates a new instance of the class per test.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using MiscLib.Email;
using MiscLib.FileLogs;
using Microsoft.Win32;
using Xunit;

namespace MiscLib.Tests
{
    /// <summary>
    /// Runs against stubs/smtp/smtp_server.py, reached as smtp.gmail.com through the hosts file
    /// that the README's test command mounts over /etc/hosts.
    /// </summary>
    public class EmailTests
    {
        /// <summary>
        /// Owns one run of the SMTP stub: it starts the stub and waits for its ready line on
        /// construction, and on Dispose it stops the stub and deletes its mail folder.
        /// </summary>
        private sealed class SmtpStandIn : IDisposable
        {
            public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            private readonly Process process;

            public SmtpStandIn()
            {
                // Walks up from the test assembly's folder until it reaches a parent that holds a
                // stubs directory. Path.GetDirectoryName returns null above the root, and
                // Path.Combine then throws, so a missing stubs folder ends the search.
                string dir = Path.GetDirectoryName(typeof(EmailTests).Assembly.Location);
                while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
                // Standard output is redirected so the constructor can block on the stub's first
                // line.
                process = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                    $"\"{Path.Combine(dir, "stubs", "smtp", "smtp_server.py")}\" \"{Folder}\"")
                { UseShellExecute = false, RedirectStandardOutput = true });
                // Blocks until the stub prints ready, so no send starts before the server listens.
                // Any other first line fails the test.
                Assert.Equal("ready", process.StandardOutput.ReadLine());
            }

            /// <summary>
            /// Reads every stored .eml file as text. Their order follows Directory.GetFiles, so the
            /// tests only take a single mail.
            /// </summary>
            public string[] Mails => Directory.GetFiles(Folder, "*.eml").Select(File.ReadAllText).ToArray();

            public void Dispose()
            {
                // WaitForExit lets the process end before its folder is deleted recursively.
                if (!process.HasExited) process.Kill();
                process.WaitForExit();
                Directory.Delete(Folder, true);
            }
        }

        public EmailTests()
        {
            // Accepts every server certificate for the whole process, so the TLS handshake with
            // the stub's certificate succeeds.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
        }

        /// <summary>
        /// Finds the MIME part whose header contains filename=&lt;fileName&gt;, takes the text
        /// between the blank line after that header and the next blank line, and decodes it from
        /// Base64 as UTF-8. Example: a header ending in filename=x.log, then a blank line, then
        /// Zmlyc3Q=, then a blank line, gives first.
        /// </summary>
        private static string Attachment(string mail, string fileName)
        {
            // Adding 4 skips the blank line itself, so start points at the first Base64 character.
            int start = mail.IndexOf("\r\n\r\n", mail.IndexOf("filename=" + fileName)) + 4;
            int end = mail.IndexOf("\r\n\r\n", start);
            return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(start, end - start)));
        }

        [Fact]
        public void FileLogSendMailsTheLogAndGoesOnInTheSameFile()
        {
            string basePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            using (var smtp = new SmtpStandIn())
            using (var log = new FileLog(basePath, "Send"))
            {
                // The handler stores the event arguments here, and they are read right after
                // FileLogSend, so the event must fire before that call returns.
                AsyncCompletedEventArgs result = null;
                log.Event_SendCompleted += e => result = e;
                // Without timestamps, the file and the attachment hold exactly the inserted text,
                // so both can be compared literally.
                log.AddDateTime = false;
                log.RowInsert("first row\n");
                log.RowInsert("second row\n");

                log.FileLogSend("MiscLib", "1.2");

                Assert.False(result.Cancelled);
                string mail = smtp.Mails.Single();
                Assert.Contains("Subject: MiscLib 1.2 Terminal ...", mail);
                // The attachment is found by the log file's own name and must hold the rows
                // written so far.
                string fileName = Path.GetFileName(log.LogsPathFileName);
                Assert.Equal("first row\nsecond row\n", Attachment(mail, fileName));

                // After the send, the log keeps appending to the same file: the content is the two
                // earlier rows plus the new one, with nothing lost or written twice.
                log.RowInsert("after send\n");
                log.Close();
                Assert.Equal("first row\nsecond row\nafter send\n", File.ReadAllText(log.LogsPathFileName));
            }
            Directory.Delete(basePath, true);
        }

        [Fact]
        public void EngineSendsAttachmentsAndExceptionsAndReportsAStoppedServer()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "attached text");
            var results = new System.Collections.Generic.List<AsyncCompletedEventArgs>();
            using (var engine = new BigEmailEngine())
            {
                engine.Event_SendCompleted += e => results.Add(e);
                using (var smtp = new SmtpStandIn())
                {
                    engine.Send("With file", "See attachment", file);
                    Assert.False(results[0].Cancelled);
                    string mail = smtp.Mails.Single();
                    Assert.Contains("Subject: With file", mail);
                    Assert.Contains("See attachment", mail);
                    Assert.Equal("attached text", Attachment(mail, Path.GetFileName(file)));
                    // Opening the file with FileShare.None shows that the engine released its
                    // handle on the attachment after sending; a handle still open would make this
                    // throw.
                    using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                }
                using (var smtp = new SmtpStandIn())
                {
                    engine.Send("Crash", new InvalidOperationException("boom"));
                    string mail = smtp.Mails.Single();
                    Assert.Contains("Subject: Crash", mail);
                    // The exception is sent as text that holds its type in a Type= form and its
                    // message.
                    Assert.Contains("Type=System.InvalidOperationException", mail);
                    Assert.Contains("boom", mail);
                }
                engine.Send("Nobody listens", "body");
                Assert.True(results[2].Cancelled);
                Assert.NotNull(results[2].Error);
            }
            File.Delete(file);
        }

        [Fact]
        public void DefaultMailClientComesFromTheUsersRegistry()
        {
            const string key = @"SOFTWARE\Clients\Mail";
            try
            {
                // Starts without the key; false means no exception when it is absent. The finally
                // block deletes the key again.
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
                Assert.Null(BigEmailEngine.GetDefaultEmailClientForUser());
                using (RegistryKey mail = Registry.CurrentUser.CreateSubKey(key))
                    mail.SetValue(null, "Mail Program");
                Assert.Equal("Mail Program", BigEmailEngine.GetDefaultEmailClientForUser());
                using (RegistryKey mail = Registry.CurrentUser.CreateSubKey(key))
                    mail.SetValue(null, 7, RegistryValueKind.DWord);
                Assert.Null(BigEmailEngine.GetDefaultEmailClientForUser());
            }
            finally { Registry.CurrentUser.DeleteSubKeyTree(key, false); }
        }

        [Fact]
        public void ResourceCarriesTheImageAsPng()
        {
            // A 3x2 image with one red pixel, so both size and pixel position are checked after
            // the PNG round trip.
            using (var image = new Bitmap(3, 2))
            {
                image.SetPixel(1, 1, Color.Red);
                using (var resource = new BigEmailResource(image))
                {
                    Assert.Equal("image/png", resource.LR.ContentType.MediaType);
                    Assert.False(string.IsNullOrEmpty(resource.LR.ContentId));
                    // Decoding the LinkedResource stream back into a bitmap shows it holds the
                    // same image.
                    using (var decoded = new Bitmap(resource.LR.ContentStream))
                    {
                        Assert.Equal(new Size(3, 2), decoded.Size);
                        Assert.Equal(Color.Red.ToArgb(), decoded.GetPixel(1, 1).ToArgb());
                    }
                }
            }
        }
    }
}
