/*
 * Abstract base for a SharePoint worker. The constructor builds its state from one settings
 * object: server and directory credentials, a logger, a PowerShell session and an Active Directory
 * manager. Most operations are virtual and here either return a new DTO or echo their input, for
 * derived classes to override. Two methods compose others. DeleteSharePointSite removes the
 * directory organization and then calls DeleteSharePointSiteCore only when HostName is set.
 * DeleteSharePointUser runs the directory removal and then the other-site check, returning at the
 * first failing status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Common.Logging;
using System.Security;
using System.IO;
using BRARENEX.Common.Constants;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.AccessControl;
using BRARENEX.Common.Helpers;
using BRARENEX.Worker.ActiveDirectory;
using BRARENEX.Worker.PowerShellCore;
using BRARENEX.Worker.PowerShellCore.SharePoint;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;

namespace BRARENEX.Worker.SharePoint
{
    public abstract class SharePointBase
    {
        #region Variables

        /// <summary>
        /// Per-host logger created in the constructor, separate from the caller-supplied m_Logger.
        /// </summary>
        protected HcLogger _log;
        /// <summary>
        /// Session from the factory, released in Dispose.
        /// </summary>
        protected SharePointPowerShellBase HcPowerShell;
        /// <summary>
        /// Directory manager used by DeleteSharePointSite to remove a site's organization.
        /// </summary>
        protected ActiveDirectoryManager HcActiveDirectory;

        /// <summary>
        /// Nothing in this class assigns it, so ErrorReason stays null unless a derived class sets
        /// it.
        /// </summary>
        protected string _error;
        public string ErrorReason { get {return _error;} }

        public string HostName { get; set; }
        public string AdminUserName { get; set; }
        public string AdminPassword { get; set; }
        public string AdAdminName { get; set; }
        public string AdAdminPassword { get; set; }
        public string DomainController { get; set; }

        /// <summary>
        /// Same logger the constructor hands to the Active Directory factory; Dispose sets it to
        /// null.
        /// </summary>
        protected HCLogging m_Logger;
        #endregion

        #region Constructor
        //
        // Constructor
        //
        protected SharePointBase(SharePointServerSettingsPDto settings, HCLogging _logger)
        {
            this.m_Logger = _logger;
            // Each setting is copied as either a non-empty string or null, so an empty value in
            // the settings becomes null here. A null settings object throws at this first access.
            this.HostName = !string.IsNullOrEmpty(settings.HostName) ? settings.HostName : null;
            this.AdminUserName = !string.IsNullOrEmpty(settings.AdminUserName) ? settings.AdminUserName : null;
            this.AdminPassword = !string.IsNullOrEmpty(settings.AdminPassword) ? settings.AdminPassword : null;
            this.AdAdminName = !string.IsNullOrEmpty(settings.AdAdminName) ? settings.AdAdminName : null;
            this.AdAdminPassword = !string.IsNullOrEmpty(settings.AdAdminPassword) ? settings.AdAdminPassword : null;
            this.DomainController = !string.IsNullOrEmpty(settings.DomainController) ? settings.DomainController : null;
            // With no host name the null concatenates as empty, giving the name "SharePoint_".
            _log = new HcLogger("BRARENEX.Worker.SharePoint", "SharePoint_" + this.HostName);
            // Both factories get the raw settings object, not the normalized properties above.
            HcPowerShell = SharePointFactory.CreateSharePointPowerShell(settings);
            HcActiveDirectory = ActiveDirectoryFactory.CreateActiveDirectoryObject(settings, _logger);
        }
        #endregion

        #region Destructor

        /// <summary>
        /// Disposes the PowerShell session when one was created and drops the logger reference;
        /// _log and the directory manager are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (HcPowerShell != null)
            {
                HcPowerShell.Dispose();
            }

            m_Logger = null;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Always returns true and does no work in this class.
        /// </summary>
        protected bool Initialize()
        {
            return true;
        }

        #endregion
        #region SharePoint Web Applications

        /// <summary>
        /// Returns a new status without contacting any server; derived classes supply the real
        /// check.
        /// </summary>
        public virtual StatusPDto CheckConnectivity()
        {
            StatusPDto status = new StatusPDto();
            return status;
        }

        public virtual SharePointWebApplicationListPDto GetSharePointWebApplications()
        {
            SharePointWebApplicationListPDto webAppDtos = new SharePointWebApplicationListPDto();
            return webAppDtos;
        }

        #endregion
        #region SharePoint Web Templates

        public virtual SharePointWebTemplateListPDto GetSharePointWebTemplates(SharePointLocalePDto locale)
        {
            SharePointWebTemplateListPDto webTemplateDtos = new SharePointWebTemplateListPDto();
            return webTemplateDtos;
        }
        #endregion

        #region SharePoint Locales

        public virtual SharePointLocaleListPDto GetSharePointLocales()
        {
            SharePointLocaleListPDto localeDtos = new SharePointLocaleListPDto();
            return localeDtos;
        }

        #endregion
        #region SharePoint Sites

        /// <summary>
        /// Echoes the input unchanged in this class.
        /// </summary>
        public virtual SharePointSitePDto CreateSharePointSite(SharePointSitePDto sitePDto)
        {
            return sitePDto;
        }

        public virtual StatusPDto DeleteSharePointSite(SharePointSiteDeletePDto site)
        {
            StatusPDto statusDto = new StatusPDto();

            //
            // Delete Active Directory Site Groups & Users
            //
            if (site.IsActiveDirectoryDeleted == true)
            {
                // The site's organization unit goes with all in it. This runs before the server
                // deletion and its result is not checked, so a directory failure does not stop the
                // site from being deleted.
                HcActiveDirectory.DeleteActiveDirectoryOrganization(site);
            }

            //
            // Delete SharePoint Site if it exists
            //
            if (String.IsNullOrEmpty(HostName) == false)
            {
                // Runs only when a host is configured. Otherwise the method returns the new status
                // from its start, which does not reflect the directory step.
                statusDto = this.DeleteSharePointSiteCore(site);
            }

            return statusDto;
        }

        /// <summary>
        /// Internal hook for the server-side deletion, so only derived classes in this assembly can
        /// override it.
        /// </summary>
        internal virtual StatusPDto DeleteSharePointSiteCore(SharePointSiteDeletePDto site)
        {
            StatusPDto statusDto = new StatusPDto();
            return statusDto;
        }

        /// <summary>
        /// Placeholder returning a new, unfilled role list.
        /// </summary>
        public virtual SharePointRoleListPDto GetSharePointSiteRoles(SharePointSitePDto site)
        {
            SharePointRoleListPDto roleListDtos = new SharePointRoleListPDto();
            return roleListDtos;
        }

        public virtual SharePointSiteDetailPDto GetSharePointSiteStats(SharePointSitePDto site)
        {
            SharePointSiteDetailPDto siteDetailDto = new SharePointSiteDetailPDto();
            return siteDetailDto;
        }
        
        #endregion

        #region SharePoint Sub Sites

        /// <summary>
        /// Placeholder returning a new status without creating anything.
        /// </summary>
        public virtual StatusPDto CreateSharePointSubSite(SharePointSitePDto sitePDto)
        {
            StatusPDto statusDto = new StatusPDto();
            return statusDto;
        }

        public virtual StatusPDto DeleteSharePointSubSite(SharePointSiteDeletePDto site)
        {
            StatusPDto statusDto = new StatusPDto();
            return statusDto;
        }

        #endregion

        #region SharePoint Users
        /// <summary>
        /// Echoes the input unchanged in this class.
        /// </summary>
        public virtual SharePointUserPDto AddSharePointUser(SharePointUserPDto user)
        {
            return user;
        }

        public virtual StatusPDto DeleteSharePointUser(SharePointUserDeletePDto user)
        {
            StatusPDto statusDto = new StatusPDto();

            //
            // Remove the user from the Site
            //
            if (user.IsActiveDirectoryDeleted == true)
            {
                // Directory removal comes first. A failing status stops here, so the other-site
                // check never runs for a user whose directory removal failed.
                statusDto = DeleteSharePointUserFromActiveDirectory(user);
                if (statusDto.IsSuccess == false)
                {
                    return statusDto;
                }
            }

            //
            // Check whether the User exists in other SharePoint Sites
            //
            statusDto = CheckSharePointUserExistsInOtherSite(user);
            // The early return and the fall-through return the same object, so the result is
            // whatever the other-site check produced.
            if (statusDto.IsSuccess == false)
            {
                return statusDto;
            }

            return statusDto;
        }

        /// <summary>
        /// Called by DeleteSharePointUser only when IsActiveDirectoryDeleted is true; the base
        /// version just returns a new status.
        /// </summary>
        public virtual StatusPDto DeleteSharePointUserFromActiveDirectory(SharePointUserDeletePDto user)
        {
            StatusPDto statusDto = new StatusPDto();
            return statusDto;
        }

        public virtual SharePointRoleListPDto GetSharePointUserRoles(SharePointUserPDto user)
        {
            SharePointRoleListPDto roleListDtos = new SharePointRoleListPDto();
            return roleListDtos;
        }

        public virtual StatusPDto UpdateSharePointUser(SharePointUserPDto user)
        {
            StatusPDto statusDto = new StatusPDto();
            return statusDto;
        }

        #endregion

        #region SharePoint Site Users
        /// <summary>
        /// Placeholder returning a new, unfilled user list.
        /// </summary>
        public virtual SharePointUserListPDto GetSharePointSiteUsers(SharePointSitePDto site)
        {
            SharePointUserListPDto listDto = new SharePointUserListPDto();
            return listDto;
        }

        /// <summary>
        /// Protected hook called by DeleteSharePointUser after any directory removal. Its IsSuccess
        /// decides the final result.
        /// </summary>
        protected virtual StatusPDto CheckSharePointUserExistsInOtherSite(SharePointUserDeletePDto user)
        {
            StatusPDto statusDto = new StatusPDto();
            return statusDto;
        }

        #endregion
        #region SharePoint Groups
        /// <summary>
        /// Echoes the input unchanged in this class.
        /// </summary>
        public virtual SharePointGroupPDto AddSharePointSiteGroup(SharePointGroupPDto group)
        {
            return group;
        }

        public virtual StatusPDto DeleteSharePointGroup(SharePointGroupPDto group)
        {
            StatusPDto statusDto = new StatusPDto();
            return statusDto;
        }

        /// <summary>
        /// Placeholder returning a new, unfilled group list.
        /// </summary>
        public virtual SharePointGroupListPDto GetSharePointSiteGroups(SharePointSitePDto site)
        {
            SharePointGroupListPDto listDto = new SharePointGroupListPDto();
            return listDto;
        }

        public virtual SharePointUserListPDto GetSharePointGroupUsers(SharePointGroupPDto group)
        {
            SharePointUserListPDto listDto = new SharePointUserListPDto();
            return listDto;
        }


        public virtual SharePointRoleListPDto GetSharePointGroupRoles(SharePointGroupPDto group)
        {
            SharePointRoleListPDto roleDtos = new SharePointRoleListPDto();
            return roleDtos;
        }

        /// <summary>
        /// Placeholder returning a new status; group membership is left to derived classes.
        /// </summary>
        public virtual StatusPDto AddSharePointGroupUsers(SharePointGroupPDto group)
        {
            StatusPDto statusDto = new StatusPDto();
            return statusDto;
        }

        public virtual StatusPDto RemoveSharePointGroupUsers(SharePointGroupPDto group)
        {
            StatusPDto statusDto = new StatusPDto();
            return statusDto;
        }

        public virtual StatusPDto UpdateSharePointGroupRoles(SharePointGroupPDto group)
        {
            StatusPDto statusDto = new StatusPDto();
            return statusDto;
        }


        #endregion

        #region SharePoint Utilities

        /// <summary>
        /// Ignores the url and returns an empty list in this class.
        /// </summary>
        protected IList<string> GetAllSharePointSubsites(string url)
        {
            List<string> childList = new List<string>();
            return childList;         
        }

        /// <summary>
        /// Walks the InnerException chain recursively and appends one bracketed segment per level.
        /// For example, an exception "A" wrapping "B" gives " [Exception: A]  [Exception: B] ". A
        /// null exception returns null.
        /// </summary>
        protected string GetExceptionMessage(Exception e)
        {
            string message = null;
            if (e != null)
            {
                // Appending to a null string treats it as empty, so the first segment needs no
                // separate initialization.
                message += " [Exception: " + e.Message + "] ";
                if (e.InnerException != null)
                {
                    message += GetExceptionMessage(e.InnerException);
                }
            }

            return message;
        }

        #endregion
    }
}
