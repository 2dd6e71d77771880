/*
 * Describes a site by domain controller, organizational name, website name and root folder path,
 * with a flag for its app pool.
 */
using BRARENEX.Common.Constants;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class CandISitePDto
    {
        public string DomainControllerName { get; set; }
        public string OrganizationalName { get; set; }
        public string WebsiteName { get; set; }
        public string RootFolderPath { get; set; }
        /// <summary>
        /// Starts as true, so the app pool counts as enabled unless a caller sets it to false.
        /// </summary>
        public bool AppPoolEnabled { get; set; } = true;
    }
}
