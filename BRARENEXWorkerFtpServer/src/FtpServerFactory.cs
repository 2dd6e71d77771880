using System;
using BRARENEX.Common.Constants;

namespace BRARENEX.Worker.FtpServer
{
    /// <summary>
    /// Maps an FTP server type to its back end, so callers hold only an FtpServerBase.
    /// </summary>
    public static class FtpServerFactory
    {
        public static FtpServerBase Create(string ftpServerType)
        {
            switch ((ftpServerType ?? "").ToLowerInvariant())
            {
                case Providers.Iis:
                    return new IisFtpServer();
                default:
                    throw new Exception("Missing FTP server implementation: " + ftpServerType);
            }
        }
    }
}
