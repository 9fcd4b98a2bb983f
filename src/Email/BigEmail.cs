/*
 * Sends mail asynchronously over SMTP and reports the outcome through the Event_SendCompleted
 * event. It can also open the user's mail program through a mailto link, and it reads the
 * registered default mail client from the registry. The string-based Send builds a MailMessage and
 * passes it to the message-based Send. That overload fills in the sender and recipient, configures
 * a new SmtpClient and starts SendAsync. Both the SMTP completion callback and an exception thrown
 * by SendAsync itself go through OnSendCompleted, so subscribers get a single path for success and
 * failure.
 */
using System;

using System.Net;
using System.Net.Mail;
using System.ComponentModel;
using Microsoft.Win32;


namespace MiscLib.Email
{
    class BigEmail
    {
        public event EmailHandler Event_SendCompleted;

        /// <summary>
        /// Raises Event_SendCompleted only when a handler is attached; with no subscriber the
        /// result is dropped.
        /// </summary>
        void OnSendCompleted(AsyncCompletedEventArgs e)
        {
            if (Event_SendCompleted != null)
            {
                Event_SendCompleted(e);
            }
        }



        public void Send(MailMessage Message)
        {
            SmtpClient smtpClient = new SmtpClient("smtp.gmail.com");


            // Sender and recipient are always set here, so a From given by the caller is replaced
            // and the recipient is appended to whatever To already holds.
            Message.From = new MailAddress("reporter@mail.example", "Test Reporter");
            

            // The recipient is chosen by comparing the application's company name with a fixed
            // string.
            if (System.Windows.Forms.Application.CompanyName == "Contoso Automation")
            {
                Message.To.Add(new MailAddress("developer@company.example", "Developer"));
            }
            else
            {
                Message.To.Add(new MailAddress("developer@partner.example", "Developer"));
            }


            smtpClient.Port = 587;
            smtpClient.Credentials = new NetworkCredential("reporter@mail.example", "<SMTP_PASSWORD>");
            smtpClient.EnableSsl = true;

     
            // A new SmtpClient and handler are created for each call, so each send reports
            // completion once.
            smtpClient.SendCompleted += new SendCompletedEventHandler(SmtpServer_SendCompleted);
            
            try
            {
                // SendAsync returns before the mail is delivered; errors raised before sending
                // starts surface here as exceptions instead of through SendCompleted.
                smtpClient.SendAsync(Message, null);            // Send mail
            }
            catch(Exception ex)
            {
                // Synchronous failures are reported as an AsyncCompletedEventArgs with the
                // exception, Cancelled set to true and no user state.
                OnSendCompleted(new AsyncCompletedEventArgs(ex, true, null));
            }

            
        }


        public void Send(string Subject, string Body)
        {

            MailMessage MailMess = new MailMessage();
            MailMess.Subject = Subject;
            MailMess.Body = Body;

            Send(MailMess);
        }


        public void ErrorReportSend()
        {

        }

        /// <summary>
        /// Subject and body are escaped with Uri.EscapeDataString so spaces, ampersands and
        /// newlines survive in the query string; the address is inserted as given, and
        /// Process.Start passes the mailto URI to the shell's registered handler.
        /// </summary>
        public static void SendMailTo(string address, string subject, string body)
        {
            System.Diagnostics.Process.Start(
                string.Format(
                    "mailto:{0}?subject={1}&body={2}",
                    address,
                    Uri.EscapeDataString(subject),
                    Uri.EscapeDataString(body)
                )
            );
        }


        /// <summary>
        /// Returns the default value of the per-user Clients\Mail key, or null when the key is
        /// missing, the value is not a string kind, or any exception occurs.
        /// </summary>
        public static string GetDefaultEmailClientForUser()
        {
            try
            {
                using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Clients\Mail"))
                {
                    if (rk != null)
                    {
                        using (rk)
                        {
                            // Passing null to GetValueKind and GetValue addresses the key's
                            // unnamed default value.
                            RegistryValueKind kind = rk.GetValueKind(null);
                            if (kind != RegistryValueKind.String && kind != RegistryValueKind.ExpandString)
                            {
                                return null;
                            }

                            return rk.GetValue(null) as string;
                        }
                    }
                    return null;
                }

            }
            catch
            {
                return null;
            }
        }






        private  void SmtpServer_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            OnSendCompleted(e);
        }
    }
}
