/*
 * Extends SmtpClient with a LocalHostName property that reads and writes the base class's
 * non-public "clientDomain" field through reflection. The FieldInfo is looked up once, in a static
 * field, and shared by every instance. If the runtime's SmtpClient has no field by that name,
 * GetField returns null and both accessors throw.
 */
using System;
using System.Net.Mail;
using System.Resources;
using System.Reflection;
using Object = System.Object;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Net.Mime;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Helpers
{
    public class SmtpClientEx : SmtpClient
    {

        public SmtpClientEx(string host, int port) : base(host, port) { }
        public SmtpClientEx(string host) : base(host) { }
        public SmtpClientEx() : base() { }
        public string LocalHostName
        {
            get
            {
                return (string)GetLocalHostNameFieldInfo().GetValue(this);
            }
            set
            {
                GetLocalHostNameFieldInfo().SetValue(this, value);
            }
        }

        /// <summary>
        /// The lookup matches the field by name only, so it depends on the private field name in
        /// the SmtpClient of the runtime being used.
        /// </summary>
        private static readonly FieldInfo _MailWriterFieldInfo = typeof(SmtpClient).GetField("clientDomain", BindingFlags.Instance | BindingFlags.NonPublic);

        private static FieldInfo GetLocalHostNameFieldInfo()
        {
            return _MailWriterFieldInfo;
        }
    }
}
