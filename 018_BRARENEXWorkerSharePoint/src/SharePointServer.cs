/*
 * Handles on-premises SharePoint provisioning by forwarding each request to HcPowerShell, or to
 * HcActiveDirectory for directory removal. It holds no state of its own; the constructor hands the
 * settings and logger to SharePointBase. Most methods return the shell's answer unchanged. Two
 * methods do more: site creation copies the shell's status into the caller's site object, and user
 * deletion runs the base's deletion steps before the shell removes the user from the site.
 */
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;

namespace BRARENEX.Worker.SharePoint
{
    /// <summary>
    /// The on-premises farm: each member hands on to the farm shell (HcPowerShell) the settings' version
    /// names, and directory work to HcActiveDirectory.
    /// </summary>
    public class SharePointServer : SharePointBase
    {
        /// <summary>
        /// The settings select the shell version used through HcPowerShell; nothing is stored here.
        /// </summary>
        public SharePointServer(SharePointServerSettingsPDto settings, HCLogging _logger) : base(settings, _logger)
        {
        }

        public override StatusPDto CheckConnectivity()
        {
            // Returns the shell's own status object as it stands.
            return HcPowerShell.CheckConnectivity();
        }

        public override SharePointWebApplicationListPDto GetSharePointWebApplications()
        {
            return HcPowerShell.GetSharePointWebApplications();
        }

        public override SharePointWebTemplateListPDto GetSharePointWebTemplates(SharePointLocalePDto locale)
        {
            // Only the locale's LCID is passed on; the shell sees no other locale field.
            return HcPowerShell.GetSharePointWebTemplates(locale.LCID);
        }

        public override SharePointLocaleListPDto GetSharePointLocales()
        {
            return HcPowerShell.GetSharePointLocales();
        }

        /// <summary>
        /// The shell answers a status; the caller gets its site back with that outcome.
        /// </summary>
        public override SharePointSitePDto CreateSharePointSite(SharePointSitePDto sitePDto)
        {
            // The site is sent to the shell as given; none of its fields are changed beforehand.
            StatusPDto status = HcPowerShell.CreateSharePointSite(sitePDto);
            // Only ErrorCode, ErrorDesc and StatusValue are overwritten. Every other field of
            // sitePDto keeps the caller's value, and the same instance is returned.
            sitePDto.ErrorCode = status.ErrorCode;
            sitePDto.ErrorDesc = status.ErrorDesc;
            sitePDto.StatusValue = status.StatusValue;
            return sitePDto;
        }

        /// <summary>
        /// Internal, so only code in this assembly can call it.
        /// </summary>
        internal override StatusPDto DeleteSharePointSiteCore(SharePointSiteDeletePDto site)
        {
            return HcPowerShell.DeleteSharePointSite(site);
        }

        public override SharePointRoleListPDto GetSharePointSiteRoles(SharePointSitePDto site)
        {
            return HcPowerShell.GetSharePointSiteRoles(site);
        }

        public override StatusPDto CreateSharePointSubSite(SharePointSitePDto sitePDto)
        {
            return HcPowerShell.CreateSharePointSubSite(sitePDto);
        }

        public override StatusPDto DeleteSharePointSubSite(SharePointSiteDeletePDto site)
        {
            return HcPowerShell.DeleteSharePointSubSite(site);
        }

        public override SharePointUserPDto AddSharePointUser(SharePointUserPDto user)
        {
            return HcPowerShell.AddSharePointUser(user);
        }

        /// <summary>
        /// The directory and cross-site steps of the base come first; the user then leaves the site.
        /// </summary>
        public override StatusPDto DeleteSharePointUser(SharePointUserDeletePDto user)
        {
            // Runs the base class's user deletion first.
            StatusPDto statusDto = base.DeleteSharePointUser(user);
            // If the base deletion fails, its status is returned as is and the shell removal is
            // never attempted. A user can therefore stay on the site after a failed directory
            // step.
            return statusDto.IsSuccess ? HcPowerShell.DeleteSharePointUser(user) : statusDto;
        }

        public override StatusPDto DeleteSharePointUserFromActiveDirectory(SharePointUserDeletePDto user)
        {
            // Only four fields are copied into the directory request: organization name, its OU
            // DN, the root OU and the user name. All other ActiveDirectoryUserPDto fields keep
            // their defaults.
            return HcActiveDirectory.DeleteActiveDirectoryUser(new ActiveDirectoryUserPDto
            {
                OrganizationName = user.OrganizationName,
                OrganizationOuDn = user.OrganizationOuDn,
                RootOU = user.RootOU,
                UserName = user.UserName
            });
        }

        public override SharePointRoleListPDto GetSharePointUserRoles(SharePointUserPDto user)
        {
            return HcPowerShell.GetSharePointUserRoles(user);
        }

        public override StatusPDto UpdateSharePointUser(SharePointUserPDto user)
        {
            return HcPowerShell.UpdateSharePointUser(user);
        }

        public override SharePointUserListPDto GetSharePointSiteUsers(SharePointSitePDto site)
        {
            // The shell method is named GetSharePointUsers, but it receives the site and returns
            // its users.
            return HcPowerShell.GetSharePointUsers(site);
        }

        public override SharePointGroupPDto AddSharePointSiteGroup(SharePointGroupPDto group)
        {
            return HcPowerShell.AddSharePointGroup(group);
        }

        public override StatusPDto DeleteSharePointGroup(SharePointGroupPDto group)
        {
            return HcPowerShell.DeleteSharePointGroup(group);
        }

        public override SharePointGroupListPDto GetSharePointSiteGroups(SharePointSitePDto site)
        {
            return HcPowerShell.GetSharePointSiteGroups(site);
        }

        public override SharePointUserListPDto GetSharePointGroupUsers(SharePointGroupPDto group)
        {
            return HcPowerShell.GetSharePointGroupUsers(group);
        }

        public override SharePointRoleListPDto GetSharePointGroupRoles(SharePointGroupPDto group)
        {
            return HcPowerShell.GetSharePointGroupRoles(group);
        }

        public override StatusPDto AddSharePointGroupUsers(SharePointGroupPDto group)
        {
            // The group object carries the users to add; the shell answers with a status only.
            return HcPowerShell.AddSharePointGroupUsers(group);
        }

        public override StatusPDto RemoveSharePointGroupUsers(SharePointGroupPDto group)
        {
            return HcPowerShell.RemoveSharePointGroupUsers(group);
        }

        /// <summary>
        /// Role changes for a group are passed as a single group object; the outcome comes back as
        /// one status.
        /// </summary>
        public override StatusPDto UpdateSharePointGroupRoles(SharePointGroupPDto group)
        {
            return HcPowerShell.UpdateSharePointGroupRoles(group);
        }
    }
}
