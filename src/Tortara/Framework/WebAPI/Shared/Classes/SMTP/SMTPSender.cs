/*
 * Sends one email per call through an SmtpClient built from this object's properties. SSL is
 * always enabled, and the port is parsed from its string form at each send. SMTPPassword must hold
 * encrypted text, because it is decrypted every time a message is sent.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;

using Cryptography = Tortara.Framework.Cryptography;

namespace Tortara.Framework.WebAPI.Shared.Classes.SMTP
{
    public class SMTPSender : IDisposable
    {
        private static string CLASS_NAME = "SMTPSender";

        public string SMTPServer { get; set; }
        public string SMTPUser { get; set; }
        public string SMTPPassword { get; set; }
        public string SMTPPort { get; set; }
                
        public SMTPSender()
        {
        }

        public void Dispose(){ }

        public void SendSMTPMail(string toAddress, string subject, string messageText, string attatchmentFileName="", byte[] attatchment = null)
        {
            try
            {                
                // The using block disposes the client once Send returns or throws.
                using (SmtpClient SmtpServer = new SmtpClient())
                {
                    SmtpServer.Credentials = new NetworkCredential(SMTPUser, Cryptography.CryptoService.DecryptStringAES(SMTPPassword));
                    SmtpServer.EnableSsl = true;
                    SmtpServer.Host = SMTPServer;
                    // A non-numeric port throws FormatException, and a null port becomes 0.
                    SmtpServer.Port = Convert.ToInt32(SMTPPort);

                    // SMTPUser serves both as the login name and as the sender address.
                    MailMessage mail = new MailMessage(SMTPUser, toAddress, subject, messageText);

                    // An attachment is added only when bytes are given; the file name becomes the
                    // attachment's name.
                    if(attatchment != null)
                    {
                        System.Net.Mail.Attachment msgAttatchment = new Attachment(new MemoryStream(attatchment), attatchmentFileName);
                        mail.Attachments.Add(msgAttatchment);
                    }

                    SmtpServer.Send(mail);                    
                }
            }
            catch(Exception)
            {
                throw;
            }
        }
    }
}
