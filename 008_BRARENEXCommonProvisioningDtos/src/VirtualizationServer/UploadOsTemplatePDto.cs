/*
 * Extends VirtualizationServerPDto with source and target paths, a machine name, connection IP and
 * credentials, an OS version and a second server descriptor; it holds no logic.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class UploadOsTemplatePDto : VirtualizationServerPDto
    {

        #region Properties

        public string FingerPrint { get; set; }
        public string SourcePath { get; set; }
        public string TargetPath { get; set; }
        public string MachineName { get; set; }
        public string ServiceConnectivityIp { get; set; }
        public string ServiceConnectivityUserName { get; set; }
        public string ServiceConnectivityUserPassword { get; set; }
        /// <summary>
        /// Defaults to true, so callers that never set it get caching on; it takes an explicit
        /// false to turn it off.
        /// </summary>
        public bool CacheEnabled { get; set; } = true;
        public string OsVersion { get; set; }
        public VirtualizationServerPDto VhdServerPDto { get; set; }

        #endregion


    }
}
