/*
 * Turns each directory request into one call on an ActiveDirectoryManager that Manager builds anew
 * for that request. The DTO doubles as the connection settings for ActiveDirectoryFactory, and a
 * new ActiveDirectory-module HCLogging is created with it. Each public method then forwards either
 * the whole DTO or a few of its fields to the matching manager method. This class keeps no manager
 * or logger between calls and catches no exception, so anything the factory or manager throws
 * reaches the caller unchanged.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.ActiveDirectory;
using OrganizationalUnitListPDto = BRARENEX.Common.Provisioning.Dtos.ActiveDirectory.OrganizationalUnitListPDto;
using DomainControllerListPDto = BRARENEX.Common.Provisioning.Dtos.ActiveDirectory.DomainControllerListPDto;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Directory provisioning: each operation builds an ActiveDirectoryManager from the connection
    /// settings its DTO carries (domain controller, root OU, admin and password) and hands on to it.
    /// </summary>
    public class ActiveDirectoryService : IActiveDirectoryService
    {
        /// <summary>
        /// Every public method calls this first. The argument must be usable as an
        /// ActiveDirectorySettingsPDto, so each input DTO handed here supplies the connection
        /// details itself. The manager this returns is neither stored nor disposed by this class.
        /// </summary>
        private static ActiveDirectoryManager Manager(ActiveDirectorySettingsPDto settings)
        {
            return ActiveDirectoryFactory.CreateActiveDirectoryObject(settings, new HCLogging(HCLoggingModule.ActiveDirectory));
        }

        /// <summary>
        /// settings is used twice. Manager builds the connection from it, and its IncludeDn flag
        /// goes to GetChildOUs together with parentOU, which is passed as given.
        /// </summary>
        public OrganizationalUnitListPDto GetChildOUs(ActiveDirectorySettingsPDto settings, string parentOU)
        {
            return Manager(settings).GetChildOUs(parentOU, settings.IncludeDn);
        }

        /// <summary>
        /// The result is the manager's own status object. Anything thrown while building the
        /// manager or testing the connection is not turned into a StatusPDto here.
        /// </summary>
        public StatusPDto CheckADConnectivity(ActiveDirectorySettingsPDto exchangeSettingsPDto)
        {
            return Manager(exchangeSettingsPDto).CheckAdConnectivity();
        }

        public OrganizationUnitDnPDto GetADDomainDN(ActiveDirectorySettingsPDto exchangeSettingsPDto)
        {
            return Manager(exchangeSettingsPDto).GetActiveDirectoryDomainDN();
        }

        /// <summary>
        /// orgInfo is used twice: once as connection settings and once as the organization to
        /// query. GetExchangeOrganizationADGroups works the same way and adds listType, passed on
        /// unchanged.
        /// </summary>
        public ExchangeRecipientListPDto GetExchangeOrganizationADUsers(ActiveDirectoryOrganizationPDto orgInfo)
        {
            return Manager(orgInfo).GetOrganizationADUsers(orgInfo);
        }

        public ExchangeRecipientListPDto GetExchangeOrganizationADGroups(ActiveDirectoryOrganizationPDto orgInfo, string listType)
        {
            return Manager(orgInfo).GetOrganizationAdGroups(orgInfo, listType);
        }

        public DomainControllerListPDto GetDomainControllers(ActiveDirectorySettingsPDto activeDirectorySettingsPDto)
        {
            return Manager(activeDirectorySettingsPDto).GetDomainControllers();
        }

        public StatusPDto CreateActiveDirectoryOrganization(ActiveDirectoryOrganizationPDto orgInfo)
        {
            return Manager(orgInfo).CreateActiveDirectoryOrganization(orgInfo);
        }

        /// <summary>
        /// Takes the ActiveDirectoryUserPropertiesPDto type that GetUserProperties answers, so a
        /// read-modify-write round trip uses one DTO type that also carries the connection.
        /// </summary>
        public StatusPDto UpdateUserProperties(ActiveDirectoryUserPropertiesPDto orgInfo)
        {
            return Manager(orgInfo).UpdateUserProperties(orgInfo);
        }

        public ActiveDirectoryUserPropertiesPDto GetUserProperties(ActiveDirectoryUserPDto orgInfo)
        {
            return Manager(orgInfo).GetUserProperties(orgInfo);
        }

        public StatusPDto SetUserPassword(ActiveDirectoryUserPDto orgInfo)
        {
            return Manager(orgInfo).SetUserPassword(orgInfo);
        }

        public StatusPDto DeleteActiveDirectoryOrganization(ActiveDirectoryOrganizationPDto organization)
        {
            return Manager(organization).DeleteActiveDirectoryOrganization(organization);
        }

        public StatusPDto CheckOrganizationExists(ActiveDirectoryOrganizationPDto organization)
        {
            return Manager(organization).CheckOrganizationExists(organization);
        }

        public ActiveDirectoryUsersListPDto GetOrganizationUsers(ActiveDirectoryOrganizationPDto orgInfo)
        {
            return Manager(orgInfo).GetOrganizationUsers(orgInfo);
        }

        public ActiveDirectoryUsersListPDto GetExistingOrganizationUsers(ExistingUsersPDto orgInfo)
        {
            return Manager(orgInfo).GetExistingOrganizationUsers(orgInfo);
        }

        /// <summary>
        /// The answer is the ActiveDirectoryUserPDto the manager returns, so callers read the
        /// outcome of the creation from that object.
        /// </summary>
        public ActiveDirectoryUserPDto CreateActiveDirectoryUser(ActiveDirectoryUserPDto adUser)
        {
            return Manager(adUser).CreateActiveDirectoryUser(adUser);
        }

        public StatusPDto DeleteActiveDirectoryUser(ActiveDirectoryUserPDto userPDto)
        {
            return Manager(userPDto).DeleteActiveDirectoryUser(userPDto);
        }

        public StatusPDto UpdatePasswordSettings(ActiveDirectoryPasswordPropertiesPDto passwordPDto)
        {
            return Manager(passwordPDto).UpdatePasswordSettings(passwordPDto);
        }

        /// <summary>
        /// The whole search DTO goes to GetObjectsByProperty. The answer type is
        /// ActiveDirectoryUsersListPDto, the same one GetOrganizationUsers and
        /// GetExistingOrganizationUsers return.
        /// </summary>
        public ActiveDirectoryUsersListPDto GetObjectsByProperty(ActiveDirectorySearchPDto search)
        {
            return Manager(search).GetObjectsByProperty(search);
        }

        public ActiveDirectoryObjectPDto CreateActiveDirectoryObject(ActiveDirectoryObjectPDto adObject)
        {
            return Manager(adObject).CreateActiveDirectoryObject(adObject);
        }

        public StatusPDto DeleteActiveDirectoryObject(ActiveDirectoryObjectPDto userPDto)
        {
            return Manager(userPDto).DeleteActiveDirectoryObject(userPDto);
        }

        public StatusPDto DisableUserAccount(ActiveDirectoryUserPDto adUser)
        {
            return Manager(adUser).DisableUserAccount(adUser);
        }

        public StatusPDto EnableUserAccount(ActiveDirectoryUserPDto adUser)
        {
            return Manager(adUser).EnableUserAccount(adUser);
        }

        /// <summary>
        /// Takes ADUpdateAccountExpiryDatePDto, the type GetAdAccountExpiryDate answers for an
        /// AdObjectPDto.
        /// </summary>
        public StatusPDto SetAccountExpiryDate(ADUpdateAccountExpiryDatePDto input)
        {
            return Manager(input).SetAccountExpiryDate(input);
        }

        public ADUpdateAccountExpiryDatePDto GetAdAccountExpiryDate(AdObjectPDto input)
        {
            return Manager(input).GetAdAccountExpiryDate(input);
        }

        public StatusPDto UpdateUserUpnSuffix(ADUserUpnSuffixPDto input)
        {
            return Manager(input).UpdateUserUpnSuffix(input);
        }

        /// <summary>
        /// Only UpnSuffixes and OrganizationalUnitPath are unpacked for CreateUpnSuffix; the rest
        /// of input serves only as connection settings. DeleteOrganizationSuffixes unpacks the same
        /// two fields for DeleteUpnSuffix.
        /// </summary>
        public StatusPDto CreateOrganizationSuffixes(ADOrganizationUpnSuffixesPDto input)
        {
            return Manager(input).CreateUpnSuffix(input.UpnSuffixes, input.OrganizationalUnitPath);
        }

        public StatusPDto DeleteOrganizationSuffixes(ADOrganizationUpnSuffixesPDto input)
        {
            return Manager(input).DeleteUpnSuffix(input.UpnSuffixes, input.OrganizationalUnitPath);
        }

        public OrganizationObjectsPDto GetOrganizationObjects(OrganizationObjectSearchPDto input)
        {
            return Manager(input).GetOrganizationObjects(input);
        }

        /// <summary>
        /// Reads OrgOuPath and OnlyTotalCount from input. GetUpnSuffixes takes the same input type
        /// but reads only OrgOuPath.
        /// </summary>
        public OrganizationStatsPDto GetOrganizationStats(OrganizationStatsInputPDto input)
        {
            return Manager(input).GetOrganizationStats(input.OrgOuPath, input.OnlyTotalCount);
        }

        public StatusPDto CreateAdSubOu(OrganizationSubOuPDto input)
        {
            return Manager(input).CreateAdSubOu(input);
        }

        public OrganizationSuffixesPDto GetUpnSuffixes(OrganizationStatsInputPDto input)
        {
            return Manager(input).GetUpnSuffixes(input.OrgOuPath);
        }

        /// <summary>
        /// DeleteMultipleObjects and ToggleUserState both pass the whole AdObjectsPDto, so all
        /// objects it lists go to the manager in a single call.
        /// </summary>
        public StatusPDto DeleteMultipleObjects(AdObjectsPDto input)
        {
            return Manager(input).DeleteMultipleObjects(input);
        }

        public StatusPDto ToggleUserState(AdObjectsPDto input)
        {
            return Manager(input).ToggleUserState(input);
        }

        public StatusPDto ChangePassword(AdUserPasswordPDto input)
        {
            return Manager(input).ChangePassword(input);
        }

        public AdObjectDetailsPDto GetObjectDetails(AdObjectPDto input)
        {
            return Manager(input).GetObjectDetails(input);
        }

        public StatusPDto SetObjectDetails(AdObjectPDto input)
        {
            return Manager(input).SetObjectDetails(input);
        }

        /// <summary>
        /// Takes the AdObjectsListPDto type that GetGroupMembers and GetObjectMemberOf answer.
        /// UpdateObjectMemberOf and MoveObjectToOu use the same type.
        /// </summary>
        public StatusPDto UpdateGroupMembers(AdObjectsListPDto input)
        {
            return Manager(input).UpdateGroupMembers(input);
        }

        /// <summary>
        /// Takes the GroupMangaedByPDto type that GetGroupAdmin answers.
        /// </summary>
        public StatusPDto UpdateGroupAdmin(GroupMangaedByPDto input)
        {
            return Manager(input).UpdateGroupAdmin(input);
        }

        public AdObjectsListPDto GetGroupMembers(AdObjectPDto input)
        {
            return Manager(input).GetGroupMembers(input);
        }

        public GroupMangaedByPDto GetGroupAdmin(AdObjectPDto input)
        {
            return Manager(input).GetGroupAdmin(input);
        }

        public AdObjectsListPDto GetObjectMemberOf(AdObjectPDto input)
        {
            return Manager(input).GetObjectMemberOf(input);
        }

        public StatusPDto UpdateObjectMemberOf(AdObjectsListPDto input)
        {
            return Manager(input).UpdateObjectMemberOf(input);
        }

        public StatusPDto MoveObjectToOu(AdObjectsListPDto input)
        {
            return Manager(input).MoveObjectToOu(input);
        }

        /// <summary>
        /// Only ObjectDn is passed to the manager. The answer is the manager's own
        /// ADOrganizationListObjectModePDto, not input.
        /// </summary>
        public ADOrganizationListObjectModePDto IsListObjectModeEnabled(ADOrganizationListObjectModePDto input)
        {
            return Manager(input).IsListObjectModeEnabled(input.ObjectDn);
        }

        /// <summary>
        /// ObjectDn names the object, and EnableMode is passed as the value to set.
        /// </summary>
        public StatusPDto ToggleListObjectMode(ADOrganizationListObjectModePDto input)
        {
            return Manager(input).ToggleListObjectMode(input.ObjectDn, input.EnableMode);
        }

        /// <summary>
        /// Reads only DomainController from input; ObjectDn plays no part in this query.
        /// </summary>
        public ADOrganizationListObjectModePDto IsListObjectModeEnabledOnServer(ADOrganizationListObjectModePDto input)
        {
            return Manager(input).IsListObjectModeEnabledOnServer(input.DomainController);
        }

        /// <summary>
        /// Each operation opens and closes its own directory connections, so nothing is held here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
