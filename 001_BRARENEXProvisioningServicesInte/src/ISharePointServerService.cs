/*
 * Declares a WCF service contract for managing SharePoint content remotely: checking connectivity,
 * listing web applications, templates and locales, and creating, reading, updating and deleting
 * sites, subsites, users and groups with their roles and statistics. The contract also extends
 * IDisposable, so whoever holds an instance is expected to dispose of it when done. Operations
 * exchange PDto types, and most operations that change something answer with a StatusPDto, while
 * CreateSharePointSite, AddSharePointUser and AddSharePointSiteGroup return the entity DTO
 * instead.
 */
using System;
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    [ServiceContract]
    public interface ISharePointServerService : IDisposable
    {
        /// <summary>
        /// Takes the same SharePointServerSettingsPDto as GetSharePointWebApplications and
        /// GetSharePointLocales.
        /// </summary>
        [OperationContract]
        StatusPDto CheckConnectivity(SharePointServerSettingsPDto sharePointSettingsPDto);

        #region Web Application Methods

        [OperationContract]
        SharePointWebApplicationListPDto GetSharePointWebApplications(SharePointServerSettingsPDto sharePointSettingsPDto);

        #endregion

        #region Web Template Methods

        /// <summary>
        /// Templates are looked up by a SharePointLocalePDto rather than by server settings, so the
        /// input is a locale, such as one of those listed by GetSharePointLocales.
        /// </summary>
        [OperationContract]
        SharePointWebTemplateListPDto GetSharePointWebTemplates(SharePointLocalePDto locale);

        #endregion

        #region Locale Methods

        [OperationContract]
        SharePointLocaleListPDto GetSharePointLocales(SharePointServerSettingsPDto sharePointSettingsPDto);

        #endregion

        #region Site Methods

        [OperationContract]
        SharePointSitePDto CreateSharePointSite(SharePointSitePDto sitePDto);

        [OperationContract]
        SharePointRoleListPDto GetSharePointSiteRoles(SharePointSitePDto sitePDto);

        /// <summary>
        /// Unlike CreateSharePointSite, which returns a SharePointSitePDto, this returns only a
        /// StatusPDto.
        /// </summary>
        [OperationContract]
        StatusPDto CreateSharePointSubSite(SharePointSitePDto sitePDto);

        [OperationContract]
        SharePointUserPDto AddSharePointUser(SharePointUserPDto user);

        [OperationContract]
        SharePointGroupPDto AddSharePointSiteGroup(SharePointGroupPDto group);

        [OperationContract]
        SharePointGroupListPDto GetSharePointSiteGroups(SharePointSitePDto site);

        [OperationContract]
        SharePointUserListPDto GetSharePointGroupUsers(SharePointGroupPDto group);

        [OperationContract]
        SharePointRoleListPDto GetSharePointGroupRoles(SharePointGroupPDto group);


        /// <summary>
        /// Site and subsite deletion take a separate SharePointSiteDeletePDto, not the
        /// SharePointSitePDto used for creating sites.
        /// </summary>
        [OperationContract]
        StatusPDto DeleteSharePointSite(SharePointSiteDeletePDto sitePDto);

        [OperationContract]
        StatusPDto DeleteSharePointSubSite(SharePointSiteDeletePDto sitePDto);

        [OperationContract]
        StatusPDto UpdateSharePointUser(SharePointUserPDto user);

        [OperationContract]
        SharePointRoleListPDto GetSharePointUserRoles(SharePointUserPDto user);
        
        [OperationContract]
        StatusPDto DeleteSharePointUser(SharePointUserDeletePDto user);

        /// <summary>
        /// Takes the same SharePointUserDeletePDto as DeleteSharePointUser, and the two differ by
        /// name in whether the user is deleted from SharePoint or from Active Directory.
        /// </summary>
        [OperationContract]
        StatusPDto DeleteSharePointUserFromActiveDirectory(SharePointUserDeletePDto user);

        [OperationContract]
        StatusPDto DeleteSharePointGroup(SharePointGroupPDto group);

        /// <summary>
        /// Adding users to a group, removing them and updating its roles all take a whole
        /// SharePointGroupPDto, so the users or roles to apply travel inside that DTO.
        /// </summary>
        [OperationContract]
        StatusPDto AddSharePointGroupUsers(SharePointGroupPDto group);

        [OperationContract]
        StatusPDto RemoveSharePointGroupUsers(SharePointGroupPDto group);

        [OperationContract]
        StatusPDto UpdateSharePointGroupRoles(SharePointGroupPDto group);
        #endregion

        #region Site Statistic Methods

        [OperationContract]
        SharePointSiteDetailPDto GetSharePointSiteStats(SharePointSitePDto site);

        [OperationContract]
        SharePointUserListPDto GetSharePointSiteUsers(SharePointSitePDto site);

        #endregion
    }
}
