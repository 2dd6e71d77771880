/*
 * Sends email over SMTP along two paths. SendEMailWithCc and SendEmail lead to the private
 * SendEMail. That method appends a line about the message to a log file and builds a client on
 * port 587 with SSL from a fixed JSON settings file. It sends the message, may resend it to a
 * special address, and then deletes the log file. SendSingleInvoiceMail leads to
 * Send_SingleInvoice_Email, which finds the SMTP host first from the sender's MX records through
 * DnsMx and then from a small domain table, and passes the password through DecryptCode. The
 * public methods report exceptions by putting the message in errorMessage and returning false.
 */
using System;
using System.IO;
using System.Net.Mail;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net.Mime;
using System.Management.Automation;
using BRARENEX.Common.Constants;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;
using BRARENEX.Common.Provisioning.Dtos;
using System.Net.NetworkInformation;
using BRARENEX.Common.Helpers.Common;

namespace BRARENEX.Common.Helpers
{
    /// <summary>
    /// Email Sending
    /// </summary>
    public class EmailSend
    {
        #region SEND MAIL METHODS WITH SSL CONNECTION
        /// <summary>
        /// The first attachment path is passed only when that file exists; otherwise an empty path
        /// is passed, so SendEMail adds no attachment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SendEMailWithCc(EmailSettings email, ref string errorMessage, bool throwException = false)
        {
            try
            {
                if (File.Exists(email.AttachmentFilePath1))
                    return SendEmail(email, ref errorMessage, true, throwException);
                else
                    return SendEMail(email, ref errorMessage, string.Empty, throwException);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Send Email
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SendEmail(EmailSettings email, ref string errorMessage, bool ccMail = false, bool throwException = false)
        {
            try
            {
                bool IsSent;
                // In either case the first attachment path is passed, and SendEMail attaches it
                // only if it is not blank.
                if (ccMail)
                    IsSent = SendEMail(email, ref errorMessage, email.AttachmentFilePath1, throwException);

                else

                    IsSent = SendEMail(email, ref errorMessage, email.AttachmentFilePath1, throwException);

                return IsSent;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }
        #endregion
        #region Testing
        /// <summary>
        /// The attachment path arrives in i. When it is blank, the message is sent without an
        /// attachment and no special resend happens.
        /// </summary>
        private bool SendEMail(EmailSettings c, ref string e, string i = "", bool n = false)
        {
            string toFolder = CacheHelper.EMAIL_SENT_INVOICE_NO_FOLDER;
            string path = string.Empty;
            // StatementType chooses the statement log file and folder; otherwise the
            // invoice-number log file and folder are used.
            if (c.StatementType)
            {
                path = CacheHelper.EMAIL_SENT_STATEMENT;
                toFolder = CacheHelper.EMAIL_SENT_STATEMENT_FOLDER;
            }
            else
                path = CacheHelper.EMAIL_SENT_INVOICE_NO;

            bool isSent = false;
            // The address is trimmed here, before it is used in the log lines and in the From
            // address.
            c.SenderEmailAddress = c.SenderEmailAddress.Trim();

            LogHelper.EmailLogger.Info(string.Format("Email Sending " + c.SenderEmailAddress + " 100!!"));

            // The log file is opened in append mode and is deleted only after a successful send. A
            // leftover file therefore lists the attempts made since the last send that succeeded.
            StreamWriter streamWriter = new StreamWriter(path, true);
            streamWriter.WriteLine("To :" + c.EmailAddress + " From : " + c.SenderEmailAddress + " Sub :" + c.EmailSubject);
            streamWriter.Close();

            SmtpClient client = null;

            // Without the settings file no client is built, and the method returns false without
            // setting e.
            if (File.Exists(@"C:\PELNELIA\MailInfo.txt"))
            {
                var jsonInputIdentity = System.IO.File.ReadAllText(@"C:\PELNELIA\MailInfo.txt");
                JObject model = JObject.Parse(jsonInputIdentity);

                // The server, user name and password come from the JSON keys; the port and SSL are
                // fixed.
                client = new SmtpClient((string)model["SMTPServer"])
                {
                    Port = 587,
                    UseDefaultCredentials = false,
                    Credentials = new NetworkCredential((string)model["SenderEmailAddress"], (string)model["SenderEmailAddressPassword"]),
                    EnableSsl = true,
                    DeliveryMethod = SmtpDeliveryMethod.Network
                };
            }
            else
            {
                return false;
            }



            using (MailMessage mailMessage = new MailMessage())
            {
                mailMessage.From = new MailAddress(c.SenderEmailAddress, c.EmailSentFrom);
                mailMessage.To.Add(c.EmailAddress);

                if (!string.IsNullOrEmpty(c.EmailAddressCC))
                {
                    foreach (string _email in c.EmailAddressCC.Split(','))
                        mailMessage.CC.Add(_email);
                }

                // Plain-text bodies get UTF-8 encoding set explicitly; HTML bodies keep the
                // default encoding.
                if (c.IsHtml)
                {
                    mailMessage.IsBodyHtml = true;
                    mailMessage.Body = c.EmailBody;
                }
                else
                {
                    mailMessage.BodyEncoding = System.Text.Encoding.UTF8;
                    mailMessage.Body = c.EmailBody;
                }

                mailMessage.Subject = c.EmailSubject;

                if (!string.IsNullOrWhiteSpace(i))
                {
                    // The creation and last-write times of the file are copied into the
                    // attachment's content disposition.
                    Attachment aINV = new Attachment(i);

                    ContentDisposition disposition = aINV.ContentDisposition;
                    disposition.CreationDate = System.IO.File.GetCreationTime(i);
                    disposition.ModificationDate = System.IO.File.GetLastWriteTime(i);
                    disposition.DispositionType = DispositionTypeNames.Attachment;
                    mailMessage.Attachments.Add(aINV);
                    System.Threading.Thread.Sleep(300);
                }
                // Both settings apply to the whole process. The callback accepts a certificate
                // only when there are no policy errors, and the protocol is replaced by TLS 1.2
                // alone, whereas Send_SingleInvoice_Email adds TLS 1.2 to the existing set.
                ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                try
                {
                    client.Send(mailMessage);

                    #region SEND PASSWORD MAIL
                    // The password PDF is named folder + FileNo + "_" + Password + ".pdf"; for
                    // example FileNo 42 and password abc give "42_abc.pdf" in toFolder. It is
                    // added after the main send, so only the later special sends carry it.
                    if (!string.IsNullOrEmpty(c.Password) && File.Exists(toFolder + "" + c.FileNo + "_" + c.Password + ".pdf"))
                    {
                        mailMessage.Attachments.Add(new Attachment(toFolder + "" + c.FileNo + "_" + c.Password + ".pdf"));
                    }

                    if (!string.IsNullOrWhiteSpace(i) && c.IsSpecialSend && c.SendType)
                    {
                        // The recipients are replaced by SpecialEmail, so this copy goes only to
                        // that address.
                        mailMessage.To.Clear();
                        mailMessage.To.Add(c.SpecialEmail);
                        ((SmtpClient)client).SendMailAsync(mailMessage);
                    }

                    if (!string.IsNullOrWhiteSpace(i) && c.IsSpecialSend)
                    {
                        mailMessage.To.Clear();
                        mailMessage.To.Add(c.SpecialEmail);

                        ((SmtpClient)client).SendMailAsync(mailMessage);
                    }

                    #endregion

                    System.Threading.Thread.Sleep(300);

                    // Clears the log of pending attempts once the send has succeeded.
                    if (File.Exists(path))
                        File.Delete(path);

                    isSent = true;

                    return isSent;
                }
                catch (Exception ex)
                {
                    // Any send failure ends in false, and e is left unchanged.
                    return false;
                }

            }
        }

        /// <summary>
        /// Accepts the server certificate only when SslPolicyErrors is None.
        /// </summary>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
        #endregion


        #region SINGLE INVOICE MAIL
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SendSingleInvoiceMail(EmailSettings email, string attachmentFilePath, ref string errorMessage, string senderName = "", bool throwException = false)
        {
            try
            {
                return Send_SingleInvoice_Email(email, ref errorMessage, attachmentFilePath, senderName, throwException);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }
        /// <summary>
        /// Email Send
        /// </summary>
        /// <param name="attachmentFilePath">Getting Attachment File Path</param>
        /// <param name="errorMessage">Getting Error Message</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool Send_SingleInvoice_Email(EmailSettings email, ref string errorMessage, string attachmentFilePath, string senderName = "", bool throwException = false)
        {
            // Check IsBodyHtml Properties     
            if (email.IsHtml)
                throw new Exception("Email body should be filled.");

            // Get SMTP Server DNS
            string smtpServerEmail = this.GetSmtpServerThroughDns(string.Empty, email.SenderEmailAddress);
            // The MX lookup is tried first and the domain table second. If both give nothing, the
            // exception thrown here is caught by SendSingleInvoiceMail and turned into
            // errorMessage.
            if (string.IsNullOrWhiteSpace(smtpServerEmail))
            {
                smtpServerEmail = this.GetSmtpServerThroughDomainName(email.SenderEmailAddress);
                if (string.IsNullOrWhiteSpace(smtpServerEmail))
                    throw new Exception("SMTP Server Of The Email Is Not Configure.");
            }

            try
            {
                using (SmtpClient smtpClient = new SmtpClient())
                {
                    smtpClient.UseDefaultCredentials = false;
                    // The stored password is passed through DecryptCode before it is used as the
                    // credential.
                    smtpClient.Credentials = new System.Net.NetworkCredential(email.SenderEmailAddress, DecryptCode(email.SenderEmailAddressPassword));
                    smtpClient.Host = smtpServerEmail;
                    smtpClient.Port = email.SMTPServerPort;
                    // Minutes are converted to milliseconds; for example TimerInMinute 2 gives
                    // 120000.
                    smtpClient.Timeout = (email.TimerInMinute * 1000) * 60;
                    smtpClient.EnableSsl = email.SendingTimeout;
                    smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                    // The OR keeps the protocols already enabled and adds TLS 1.2.
                    ServicePointManager.SecurityProtocol = ServicePointManager.SecurityProtocol | SecurityProtocolType.Tls12;

                    MailMessage message = new MailMessage();
                    if (string.IsNullOrWhiteSpace(senderName))
                        message.From = new MailAddress(email.SenderEmailAddress, email.SenderEmailDisplayName);
                    else
                        message.From = new MailAddress(email.SenderEmailAddress, senderName);

                    string[] allMailIds = email.EmailAddress.Split(';');
                    foreach (string mailId in allMailIds)
                        if (!string.IsNullOrWhiteSpace(mailId))
                            message.To.Add(mailId);
                        else
                            continue;
                    message.Subject = email.EmailSubject;
                    message.Attachments.Add(new Attachment(attachmentFilePath));
                    // When senderName ends with this suffix, the send happens only if the marker
                    // file exists, and the file is deleted afterwards. A second such call sends
                    // nothing until the file is created again.
                    if (senderName.EndsWith("Downloaded Newly"))
                    {
                        string emailFilePath = CacheHelper.EMAIL_INSURANCE_ID;
                        if (File.Exists(emailFilePath))
                        {
                            smtpClient.Send(message);
                            File.Delete(emailFilePath);
                        }
                    }
                    else
                        smtpClient.Send(message);

                    return true;
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }
        #endregion


        /// <summary>
        /// Reads a JSON file for the script path, the command prefix and the key path. It runs the
        /// script with action set to the prefix, a space and passwordText, and with keypath set to
        /// the key path.
        /// </summary>
        private static string DecryptCode(string passwordText)
        {
            var jsonInputIdentity = System.IO.File.ReadAllText(@"C:\PELNELIA\Web Manual.json");
            JObject model = JObject.Parse(jsonInputIdentity);

            //Load PowerShell
            PowerShell powerShell = PowerShell.Create();

            //Read PowerShell Script File.
            string script = System.IO.File.ReadAllText((string)model["TextLocationPath"]);
            powerShell.AddScript(script);

            //Executing Powershell script to decode encrypted password
            powerShell.AddParameter("action", (string)model["PowerCommandText"] + " " + passwordText);
            powerShell.AddParameter("keypath", (string)model["CertificateTextLocationPath"]);

            powerShell.Invoke();

            return "";
        }
        /// <summary>
        /// Getting SMTP Host Using DNS
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSmtpServerThroughDns(string dnsServer, string domainName)
        {
            // Uses the first MX host that the lookup returns, in the order the DNS API listed
            // them.
            string[] mxRecords = DnsMx.GetMxRecords(domainName);
            if (mxRecords == null || mxRecords.Length == 0)
                return string.Empty;
            return mxRecords[0];
        }
        /// <summary>
        /// Getting SMTP Host
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSmtpServerThroughDomainName(string domainName)
        {
            string host = string.Empty;
            switch (domainName.Replace(domainName.Split('@')[0] + "@", string.Empty).ToLower())
            {
                case "gmail.com":
                    host = "smtp.gmail.com";
                    break;
                case "":
                    host = "smtp.gmail.com"; //(Default)
                    break;
                default:
                    host = string.Empty;
                    break;
            }
            return host;
        }
    }
}
