// Stand-in for the host platform's e-mail (Beldavia.Core.Email): a message sent is written as a
// file to the outbox folder ("Outbox") of the host's data folder, one file per message, with the
// sender, recipient, subject and content type as header lines, then a blank line and the body.
using System;
using System.IO;
using System.Text;
using Beldavia.Core.Security.ApplicationUser;
using Beldavia.Platform;

namespace Beldavia.Core.Email
{
    public enum EmailFormat { Text, Html }

    public partial class EmailMessage
    {
        public string From { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public EmailFormat Format { get; set; }

        /// <summary>The outbox folder in the data folder.</summary>
        public static string OutboxFolder
        {
            get { return Path.Combine(HostSettings.DataFolder, "Outbox"); }
        }

        /// <summary>Sends the message on behalf of the user: writes it to the outbox as a new .eml file.</summary>
        public static void SendMessage(ApplicationUser user, EmailMessage message)
        {
            Directory.CreateDirectory(OutboxFolder);
            StringBuilder text = new StringBuilder();
            text.Append("From: ").Append(message.From).Append("\r\n");
            text.Append("To: ").Append(message.To).Append("\r\n");
            text.Append("Subject: ").Append(message.Subject).Append("\r\n");
            text.Append("Date: ").Append(DateTime.Now.ToString("r")).Append("\r\n");
            text.Append("X-Sent-By: ").Append(user == null ? string.Empty : user.UserID).Append("\r\n");
            text.Append("Content-Type: ").Append(message.Format == EmailFormat.Html ? "text/html" : "text/plain").Append("; charset=utf-8\r\n\r\n");
            text.Append(message.Body);
            string name = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".eml";
            File.WriteAllText(Path.Combine(OutboxFolder, name), text.ToString(), Encoding.UTF8);
        }
    }
}
