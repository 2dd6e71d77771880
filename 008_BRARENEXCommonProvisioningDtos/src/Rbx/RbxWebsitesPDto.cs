/*
 * Describes a batch of websites with backup, web-root and config paths, system users and a count.
 * Each RbxWebsitePDto names one site and its feature switches.
 */
using BRARENEX.Common.Constants;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Rbx
{
    public class RbxWebsitesPDto : StatusPDto
    {
        public RbxWebsitesPDto()
        {
        }

        public string BackupPath { get; set; }
        public string WebRootPath { get; set; }
        public string TransectionName { get; set; }
        public int WebsitesCount { get; set; } = 0;
        public bool CreateFile { get; set; } = true;
        /// <summary>
        /// WebsitesList and SystemUsers start null, and WebsitesCount is set on its own rather than
        /// taken from the list.
        /// </summary>
        public IList<RbxWebsitePDto> WebsitesList { get; set; }
        public IList<string> SystemUsers { get; set; }
        public string ConfFilePath { get; set; }
    }

    public class RbxWebsitePDto
    {
        public RbxWebsitePDto()
        {
        }
        #region Properites

        public string WebsiteName { get; set; }
        /// <summary>
        /// Every switch in this entry starts true, so a new entry has all features on until a
        /// caller turns them off.
        /// </summary>
        public bool IsNameBased { get; set; } = true;
        public bool PhpEnabled { get; set; } = true;
        public bool PerlEnabled { get; set; } = true;
        public bool ColdFusionEnabled { get; set; } = true;
        public bool DotNetEnabled { get; set; } = true;
        public bool StatsEnabled { get; set; } = true;
        public string DotNetVersion { get; set; }
        public string StatsType { get; set; }
        #endregion
    }
}
