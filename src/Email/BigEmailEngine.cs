/*
 * Sends mail through one SMTP client that the constructor sets up and Dispose releases. Each Send
 * overload builds a MailMessage and passes it to Send(MailMessage). That method sets the sender,
 * adds recipients chosen by the application's company name, sends synchronously and reports the
 * outcome through Event_SendCompleted. Two static helpers need no instance: one opens a mailto
 * URI, and one reads a registry value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using MiscLib.Encryption;
using Microsoft.Win32;

namespace MiscLib.Email
{
    public class BigEmailEngine : IDisposable
    {
        bool _disposed = false;
        /// <summary>
        /// Raised once for each Send(MailMessage) call, whether the send succeeds or fails.
        /// </summary>
        public event EmailHandler Event_SendCompleted;
        private SmtpClient SmtpServer;

        private void OnSendCompleted(AsyncCompletedEventArgs e)
        {
            Event_SendCompleted?.Invoke(e);
        }

        /// <summary>
        /// Overwrites From, then adds to the caller's To list. A matching company name adds fixed
        /// developer recipients, and a list that is still empty gets one default recipient. So an
        /// unmatched name with no caller recipients sends only to that default address. Success
        /// arrives as Cancelled false with an Error whose message is "OK". A send exception arrives
        /// as Cancelled true and is not rethrown.
        /// </summary>
        public void Send(MailMessage MM)
        {
            MM.From = new MailAddress("sender@mail.example", "Test Sender");
            if (Application.CompanyName == "Vendor Firm Inc.") MM.To.Add(new MailAddress("developer@vendor.example", "Developer"));
            if (Application.CompanyName == "VFI") MM.To.Add(new MailAddress("developer@vendor.example", "Developer"));
            if (Application.CompanyName == "ClientCo" || Application.CompanyName == "ClientCo Ltd.")
            {
                MM.To.Add(new MailAddress("developer@client.example", "Developer"));
                MM.To.Add(new MailAddress("developer@vendor.example", "Developer"));
            }
            if (MM.To.Count == 0) MM.To.Add(new MailAddress("developer@client.example", "Developer"));
            try
            {
                this.SmtpServer.Send(MM);
                OnSendCompleted(new AsyncCompletedEventArgs(new Exception("OK"), false, null));
            }
            catch (Exception exc)
            {
                OnSendCompleted(new AsyncCompletedEventArgs(exc, true, null));
            }
        }

        /// <summary>
        /// A missing file throws from the Attachment constructor before any send or event happens.
        /// Because Send(MailMessage) catches send errors, the attachments are still released when
        /// sending fails.
        /// </summary>
        public void Send(String Subject, String Body, String AttachmentFileName)
        {
            MailMessage MM = new MailMessage()
            {
                Subject = Subject,
                Body = Body
            };
            if (AttachmentFileName != null)
            {
                MM.Attachments.Add(new Attachment(AttachmentFileName));
            }
            Send(MM);
            // Releases the attachment's file (Mono's MailMessage.Dispose leaves attachments open).
            MM.Attachments.Dispose();
        }

        public void Send(String Subject, String Body)
        {
            Send(Subject, Body, null);
        }

        public void Send(String Subject, Exception Ex)
        {
            // Example body: the exception type, a blank line, the message, a blank line, then the
            // stack trace. An exception that was never thrown has an empty trace.
            Send(Subject, String.Format("Type={0}\n\n{1}\n\n{2}", Ex.GetType(), Ex.Message, Ex.StackTrace));
        }

        public static void SendMailTo(string address, string subject, string body)
        {
            // Only the subject and body are percent-escaped, so "a b" becomes "a%20b"; the address
            // goes in as given.
            string mailto = string.Format("mailto:{0}?subject={1}&body={2}", address,
                System.Uri.EscapeDataString(subject),
                System.Uri.EscapeDataString(body));
            System.Diagnostics.Process.Start(mailto);
        }

        /// <summary>
        /// Returns null in three cases: the key is absent, the default value is not a string kind,
        /// or any registry call throws. GetValueKind throws when the key has no default value.
        /// </summary>
        public static string GetDefaultEmailClientForUser()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(
                           @"SOFTWARE\Clients\Mail"))
                {
                    if (key != null)
                    {
                        // Make sure the value is a string. The empty name is the default value,
                        // as null is on Windows; Mono's registry knows it only by the empty name.
                        RegistryValueKind kind = key.GetValueKind("");
                        if (kind != RegistryValueKind.String && kind != RegistryValueKind.ExpandString)
                        {
                            return null;
                        }

                        // Return the path to the email client
                        return key.GetValue(null) as string;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch
            {
                // There was an issue getting the value from the registry - just return a null value
                return null;
            }
        }

        /// <summary>
        /// Passes on the client's own completion event, which SmtpClient raises for asynchronous
        /// sends, to the same subscribers.
        /// </summary>
        private void SmtpServer_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            OnSendCompleted(e);
        }

        public BigEmailEngine()
        {
            this.SmtpServer = new SmtpClient("smtp.gmail.com");
            this.SmtpServer.Port = 587;
            this.SmtpServer.Credentials = new NetworkCredential("sender@mail.example", "YOUR_SMTP_PASSWORD");
            this.SmtpServer.EnableSsl = true;
            this.SmtpServer.SendCompleted += SmtpServer_SendCompleted;
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// The disposing flag changes nothing here; _disposed stops a second call from disposing
        /// the client again.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Free any other managed objects here.
            }
            if (!this._disposed)
            {
                this.SmtpServer?.Dispose();
            }
            _disposed = true;
        }
    }
}
