/*
 * Settings for reaching one SharePoint server, built on the Active Directory organization settings
 * it inherits. Host name, admin login, web application, locale id and server type are plain
 * properties. The alias properties marked IgnoreDataMember read and write the same storage as
 * AdminUserPassword and the inherited ADAdmin and ADAdminPassword, so data contract serialization
 * carries each value only once. ServerVersion has no storage of its own and is worked out from
 * SharePointServerType on every read.
 */
using System;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Common.Constants;
using System.Runtime.Serialization;

namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointServerSettingsPDto : ActiveDirectory.ActiveDirectoryOrganizationPDto
    {
        [Logging("HostName")]
        public string HostName { get; set; }

        [Logging("AdminUserName")]
        public string AdminUserName { get; set; }
        /// <summary>
        /// Unlike the user name, the password carries no Logging attribute.
        /// </summary>
        public string AdminUserPassword { get; set; }
        [IgnoreDataMember]
        public string AdminPassword { get { return AdminUserPassword; } set { AdminUserPassword = value; } }
        [IgnoreDataMember]
        public string AdAdminName { get { return ADAdmin; } set { ADAdmin = value; } }
        [IgnoreDataMember]
        public string AdAdminPassword { get { return ADAdminPassword; } set { ADAdminPassword = value; } }

        public string WebApplication { get; set; }
        public int Lcid { get; set; }

        [Logging("SharePointServerType")]
        public string SharePointServerType { get; set; }

        public SharePointServerVersion ServerVersion
        {
            get
            {
                // "ONPREMISE" and the names of the server versions (SharePointServer2013...) map to
                // themselves; null, empty and unknown strings map to Cloud. The match ignores case
                // and surrounding spaces, so " onPremise " counts as OnPremise.
                SharePointServerVersion version;
                switch ((this.SharePointServerType ?? string.Empty)
                    .Trim()
                    .ToUpperInvariant())
                {
                    case "ONPREMISE":
                        return SharePointServerVersion.OnPremise;
                    default:
                        // Enum.TryParse also accepts a numeric string, so "2" gives the member
                        // whose value is 2 rather than Cloud.
                        return Enum.TryParse(SharePointServerType, true, out version) ? version : SharePointServerVersion.Cloud;
                }
            }
        }
    }
}
