using System;
using BRARENEX.Common.Constants;

namespace BRARENEX.Worker.MailServer
{
    /// <summary>
    /// Maps a MailServerType to its back end, so callers hold only a MailServerBase.
    /// </summary>
    public static class MailServerFactory
    {
        public static MailServerBase Create(string mailServerType)
        {
            switch ((mailServerType ?? "").ToLowerInvariant())
            {
                case Providers.Postfix:
                    return new Postfix();
                default:
                    throw new Exception("Missing mail server implementation: " + mailServerType);
            }
        }
    }
}
