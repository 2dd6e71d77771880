/*
 * Declares the WCF contract for reading and changing directory data: organizational units, domain
 * controllers, users, groups, generic objects, UPN suffixes and per-organization settings. Each
 * method carries [OperationContract], so each is exposed as a separate request-reply operation
 * whose arguments and results are DTOs from the shared provisioning DTO namespaces. Most changing
 * operations answer with StatusPDto, and reads return dedicated list or detail DTOs. The two alias
 * directives bind OrganizationalUnitListPDto and DomainControllerListPDto to the ActiveDirectory
 * DTO namespace, so a same-named type elsewhere among the imports cannot make those references
 * ambiguous.
 */
using System;
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using OrganizationalUnitListPDto = BRARENEX.Common.Provisioning.Dtos.ActiveDirectory.OrganizationalUnitListPDto;
using DomainControllerListPDto = BRARENEX.Common.Provisioning.Dtos.ActiveDirectory.DomainControllerListPDto;
namespace BRARENEX.Provisioning.Services.Interfaces
{
    /// <summary>
    /// With no Name or Namespace set, the contract takes the interface name and WCF's default
    /// namespace, and both feed each operation's SOAP action, so renaming the interface or a method
    /// breaks existing clients. Extending IDisposable makes every implementation supply Dispose,
    /// which WCF calls when it releases a service instance.
    /// </summary>
    [ServiceContract]
    public interface IActiveDirectoryService : IDisposable
    {
        #region Read
        /// <summary>
        /// WCF wraps both parameters into one request message; operation names must stay unique,
        /// because a contract cannot hold overloads without explicit names.
        /// </summary>
        [OperationContract]
        OrganizationalUnitListPDto GetChildOUs(ActiveDirectorySettingsPDto settings, string parentOU);
        [OperationContract]
        StatusPDto CheckADConnectivity(ActiveDirectorySettingsPDto exchangeSettingsPDto);
        [OperationContract]
        OrganizationUnitDnPDto GetADDomainDN(ActiveDirectorySettingsPDto exchangeSettingsPDto);
        [OperationContract]
        ExchangeRecipientListPDto GetExchangeOrganizationADUsers(ActiveDirectoryOrganizationPDto orgInfo);

        /// <summary>
        /// listType is passed as a plain string, and the contract does not constrain its values.
        /// </summary>
        [OperationContract]
        ExchangeRecipientListPDto GetExchangeOrganizationADGroups(ActiveDirectoryOrganizationPDto orgInfo,
            string listType);
        [OperationContract]
        DomainControllerListPDto GetDomainControllers(ActiveDirectorySettingsPDto activeDirectorySettingsPDto);
        #endregion
        #region Create
        [OperationContract]
        StatusPDto CreateActiveDirectoryOrganization(ActiveDirectoryOrganizationPDto orgInfo);
        #endregion
        #region Update
        [OperationContract]
        StatusPDto UpdateUserProperties(ActiveDirectoryUserPropertiesPDto orgInfo);
        [OperationContract]
        ActiveDirectoryUserPropertiesPDto GetUserProperties(ActiveDirectoryUserPDto orgInfo);
        [OperationContract]
        StatusPDto SetUserPassword(ActiveDirectoryUserPDto orgInfo);
        #endregion

        /// <summary>
        /// The regions only group source lines and have no effect on the contract; operations from
        /// here on sit outside any region.
        /// </summary>
        [OperationContract]
        StatusPDto DeleteActiveDirectoryOrganization(ActiveDirectoryOrganizationPDto organization);
        [OperationContract]
        StatusPDto CheckOrganizationExists(ActiveDirectoryOrganizationPDto organization);

        [OperationContract]
        ActiveDirectoryUsersListPDto GetOrganizationUsers(ActiveDirectoryOrganizationPDto orgInfo);
        [OperationContract]
        ActiveDirectoryUsersListPDto GetExistingOrganizationUsers(ExistingUsersPDto orgInfo);

        /// <summary>
        /// Unlike most changing operations here, this returns the created user DTO rather than a
        /// StatusPDto, as CreateActiveDirectoryObject does for objects.
        /// </summary>
        [OperationContract]
        ActiveDirectoryUserPDto CreateActiveDirectoryUser(ActiveDirectoryUserPDto adUser);

        [OperationContract]
        StatusPDto DeleteActiveDirectoryUser(ActiveDirectoryUserPDto userPDto);

        [OperationContract]
        StatusPDto UpdatePasswordSettings(ActiveDirectoryPasswordPropertiesPDto passwordPDto);

        [OperationContract]
        ActiveDirectoryUsersListPDto GetObjectsByProperty(ActiveDirectorySearchPDto search);

        [OperationContract]
        ActiveDirectoryObjectPDto CreateActiveDirectoryObject(ActiveDirectoryObjectPDto adObject);

        [OperationContract]
        StatusPDto DeleteActiveDirectoryObject(ActiveDirectoryObjectPDto userPDto);

        [OperationContract]
        StatusPDto DisableUserAccount(ActiveDirectoryUserPDto adUser);

        [OperationContract]
        StatusPDto EnableUserAccount(ActiveDirectoryUserPDto adUser);

        /// <summary>
        /// The setter takes the same ADUpdateAccountExpiryDatePDto type that GetAdAccountExpiryDate
        /// returns.
        /// </summary>
        [OperationContract]
        StatusPDto SetAccountExpiryDate(ADUpdateAccountExpiryDatePDto input);

        [OperationContract]
        ADUpdateAccountExpiryDatePDto GetAdAccountExpiryDate(AdObjectPDto input);

        [OperationContract]
        StatusPDto UpdateUserUpnSuffix(ADUserUpnSuffixPDto input);

        [OperationContract]
        StatusPDto CreateOrganizationSuffixes(ADOrganizationUpnSuffixesPDto input);

        [OperationContract]
        StatusPDto DeleteOrganizationSuffixes(ADOrganizationUpnSuffixesPDto input);


        [OperationContract]
        OrganizationObjectsPDto GetOrganizationObjects(OrganizationObjectSearchPDto input);


        [OperationContract]
        OrganizationStatsPDto GetOrganizationStats(OrganizationStatsInputPDto input);

        [OperationContract]
        StatusPDto CreateAdSubOu(OrganizationSubOuPDto input);


        [OperationContract]
        OrganizationSuffixesPDto GetUpnSuffixes(OrganizationStatsInputPDto input);

        [OperationContract]
        StatusPDto DeleteMultipleObjects(AdObjectsPDto input);

        [OperationContract]
        StatusPDto ToggleUserState(AdObjectsPDto input);
                        
        [OperationContract]
        StatusPDto ChangePassword(AdUserPasswordPDto input);

        [OperationContract]
        AdObjectDetailsPDto GetObjectDetails(AdObjectPDto input);

        [OperationContract]
        StatusPDto SetObjectDetails(AdObjectPDto input);

        /// <summary>
        /// UpdateGroupMembers, UpdateObjectMemberOf and MoveObjectToOu all take AdObjectsListPDto,
        /// the type GetGroupMembers and GetObjectMemberOf return.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateGroupMembers(AdObjectsListPDto input);

        [OperationContract]
        StatusPDto UpdateGroupAdmin(GroupMangaedByPDto input);

        [OperationContract]
        AdObjectsListPDto GetGroupMembers(AdObjectPDto input);

        [OperationContract]
        GroupMangaedByPDto GetGroupAdmin(AdObjectPDto input);

        [OperationContract]
        AdObjectsListPDto GetObjectMemberOf(AdObjectPDto input);

        [OperationContract]
        StatusPDto UpdateObjectMemberOf(AdObjectsListPDto input);

        [OperationContract]
        StatusPDto MoveObjectToOu(AdObjectsListPDto input);

        /// <summary>
        /// Both list-object-mode queries return the same DTO type they receive, and
        /// ToggleListObjectMode accepts it too.
        /// </summary>
        [OperationContract]
        ADOrganizationListObjectModePDto IsListObjectModeEnabled(ADOrganizationListObjectModePDto input);

        [OperationContract]
        StatusPDto ToggleListObjectMode(ADOrganizationListObjectModePDto input);

        [OperationContract]
        ADOrganizationListObjectModePDto IsListObjectModeEnabledOnServer(ADOrganizationListObjectModePDto input);
    }
}
