/*
 * Declares a WCF service contract whose operations are each a request/response call: the client
 * sends one or two data objects, sometimes with plain strings or a bool, and gets one data object
 * back. By their signatures the operations fall into groups. Partner-level customer, subscription,
 * offer and agreement calls carry Office365CspSettingsPDto or DTOs built around it. Exchange calls
 * are keyed by a mailbox, group, contact, public-folder or mail-domain settings DTO. SharePoint
 * Online and Skype for Business Online calls have their own DTO families, and migration calls pair
 * ExchangeSettingsPDto with a name string. No operation is parameterless, so every request carries
 * the object it works on.
 */
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Office365;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    /// <summary>
    /// No Name or Namespace is set on the attribute, so WCF takes the contract name from the
    /// interface name. Renaming the interface therefore changes the contract that existing clients
    /// and endpoint configuration bind to.
    /// </summary>
    [ServiceContract]
    public interface IOffice365Service
    {
        /// <summary>
        /// The attribute sets no Name, so WCF derives the operation name and SOAP action from the
        /// method name. The host refuses to open if two operations share a name, so overloading any
        /// method in this contract needs an explicit Name on one of them. Renaming a method also
        /// breaks clients generated against the old name.
        /// </summary>
        [OperationContract]
        StatusPDto CheckConnectivity(Office365CspSettingsPDto settings);

        /// <summary>
        /// Returns a list wrapper DTO rather than a bare collection. Several partner-level queries
        /// here take only Office365CspSettingsPDto, which makes those settings the whole input.
        /// </summary>
        [OperationContract]
        Office365OrganizationListPDto GetAllCustomers(Office365CspSettingsPDto settings);

        /// <summary>
        /// The input and return types are the same. The result is deserialized from the response
        /// into a new client-side object, so the argument the caller passed is not updated; callers
        /// must read values from the returned instance.
        /// </summary>
        [OperationContract]
        Office365OrganizationPDto AddOffice365Organization(Office365OrganizationPDto organization);        
        
        /// <summary>
        /// Deletion uses its own DTO type, not the organization DTO that AddOffice365Organization
        /// accepts. Its only result is a StatusPDto.
        /// </summary>
        [OperationContract]
        StatusPDto DeleteOffice365Organization(Office365DeleteOrganizationPDto organization);

        /// <summary>
        /// Takes and returns the same order DTO type, so any data produced by the call reaches the
        /// caller only through the returned object.
        /// </summary>
        [OperationContract]
        Office365OfferOrdersPDto AddOrganizationSubscription(Office365OfferOrdersPDto offers);

        [OperationContract]
        Office365SubscriptionUpdatePDto UpdateOrganizationSubscription(Office365SubscriptionUpdatePDto subscription);

        [OperationContract]
        Office365SubscriptionStatusPDto UpdateOrganizationSubscriptionStatus(Office365SubscriptionStatusPDto subscription);

        [OperationContract]
        Office365UserAccountPDto AddUserAccount(Office365UserAccountPDto user);

        [OperationContract]
        Office365DeleteUserPDto DeleteUserAccount(Office365DeleteUserPDto user);

        [OperationContract]
        Office365UserLicencesPDto UpdateUserAccountLicenses(Office365UserLicencesPDto licenses);
        
        /// <summary>
        /// The parameter is an Office365GetOfferPDto. In WCF's wrapped messages the parameter name
        /// becomes the XML element name, so renaming it changes the wire format even though the
        /// type stays the same.
        /// </summary>
        [OperationContract]
        Office365OffersPDto GetOffers(Office365GetOfferPDto category);

        [OperationContract]
        RelationshipRequestUrlPDto GetRelationshipRequestUrl(Office365CspSettingsPDto settings);

        /// <summary>
        /// This operation takes Office365UserPasswordPDto. It is separate from ChangeUserPassword
        /// further down, which takes ExchangeMailboxPasswordPDto; the DTO type decides which one a
        /// caller uses.
        /// </summary>
        [OperationContract]
        StatusPDto ChangeUserAccountPassword(Office365UserPasswordPDto user);

        [OperationContract]
        Office365OrganizationPDto GetCustomerDetails(Office365OrganizationPDto settings);

        /// <summary>
        /// This query takes Office365TenantSettingsPDto instead of the partner-level CSP settings
        /// used by the neighbouring calls.
        /// </summary>
        [OperationContract]
        Office365UserAccountListPDto GetUsers(Office365TenantSettingsPDto settings);

        [OperationContract]
        Office365PartnerListPDto GetPartners(Office365CspSettingsPDto settings);

        /// <summary>
        /// Input and output are both Office365PartnerMpnProfile, so the same object shape goes out
        /// and comes back.
        /// </summary>
        [OperationContract]
        Office365PartnerMpnProfile GetPartnerByMpnId(Office365PartnerMpnProfile partner);

        /// <summary>
        /// With more than one parameter, WCF wraps the arguments in a request element named after
        /// the operation, with one child per parameter name. Renaming offerId, for example, stops
        /// older clients' values from binding. The string can arrive as null, and nothing in this
        /// contract prevents that.
        /// </summary>
        [OperationContract]
        Office365OfferAddOnsPDto GetOfferAddOns(Office365CspSettingsPDto settings, string offerId);

        /// <summary>
        /// tenantId and parentSubscriptionId are plain strings, so the caller supplies the
        /// identifiers directly rather than through a DTO.
        /// </summary>
        [OperationContract]
        Office365SubscriptionListPDto GetSubscriptionAddOnSubscriptions(Office365CspSettingsPDto settings, string tenantId, string parentSubscriptionId);

        [OperationContract]
        Office365AddOnOfferOrdersPDto PurchaseAddOns(Office365CspSettingsPDto settings, Office365AddOnOfferOrdersPDto addOnOffers);

        /// <summary>
        /// Shares its input type Office365SubscriptionUpgradesOpsPDto with UpgradeSubscription.
        /// UpgradeSubscription also returns that type, so one object shape can be reused across
        /// both calls.
        /// </summary>
        [OperationContract]
        Office365SubscriptionUpgradeListPDto GetSubscriptionAvailableUpgrades(Office365CspSettingsPDto settings, Office365SubscriptionUpgradesOpsPDto inputPDto);

        [OperationContract]
        Office365SubscriptionUpgradesOpsPDto UpgradeSubscription(Office365CspSettingsPDto settings, Office365SubscriptionUpgradesOpsPDto inputPDto);

        /// <summary>
        /// Each mail-domain operation takes ExchangeMailDomainPDto. Add, delete, confirm and the
        /// existence check report only through StatusPDto, so an existence answer has to be read
        /// from that status object.
        /// </summary>
        [OperationContract]
        StatusPDto AddOrganizationMailDomain(ExchangeMailDomainPDto domainInfo);

        [OperationContract]
        StatusPDto DeleteOrganizationMailDomain(ExchangeMailDomainPDto domainInfo);

        [OperationContract]
        StatusPDto ConfirmMailDomain(ExchangeMailDomainPDto domainInfo);

        [OperationContract]
        StatusPDto CheckMailDomainExists(ExchangeMailDomainPDto domainInfo);

        [OperationContract]
        ExchangeMailDomainListPDto GetMailDomains(ExchangeMailDomainPDto domainInfo);

        /// <summary>
        /// Returns the same list type as GetMailDomains, so callers tell verified from unverified
        /// results by which operation they called.
        /// </summary>
        [OperationContract]
        ExchangeMailDomainListPDto GetUnverifiedMailDomains(ExchangeMailDomainPDto domainInfo);

        /// <summary>
        /// Takes and returns ExchangeMailDomainPDto, so the record data comes back in a fresh
        /// instance of the same type.
        /// </summary>
        [OperationContract]
        ExchangeMailDomainPDto GetUnverifiedMailDomainDnsRecord(ExchangeMailDomainPDto mailDomainPDto);

        /// <summary>
        /// Forms a get/update pair with UpdateMailboxGeneralSettings. The update takes the mailbox
        /// DTO plus the same ExchGeneralPropertiesPDto type this returns, so a caller can read,
        /// change and send back one object.
        /// </summary>
        [OperationContract]
        ExchGeneralPropertiesPDto GetMailboxGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto UpdateMailboxGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oProperties);

        /// <summary>
        /// The advanced pair follows the same read-then-write shape using
        /// ExchAdvancePropertiesPDto. Lists, contacts and public folders also use that properties
        /// type.
        /// </summary>
        [OperationContract]
        ExchAdvancePropertiesPDto GetMailboxAdvancedSettings(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto UpdateMailboxAdvancedSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties);

        [OperationContract]
        StatusPDto CreateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// isEnabled is a non-nullable bool, so the message always carries true or false; the
        /// caller cannot express "leave unchanged" through this parameter.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo, bool isEnabled);

        [OperationContract]
        ExchangeArchiveMailboxListPDto GetArchiveMailboxSetting(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// Returns EmailAddressListPDto. The add, delete and set-primary operations that follow
        /// take only ExchangeMailboxSettingsPDto, so any address they act on must travel inside
        /// that DTO.
        /// </summary>
        [OperationContract]
        EmailAddressListPDto GetUserEmailAddresses(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto AddUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto DeleteUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto SetPrimaryEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// This is the Exchange-side password operation, keyed by ExchangeMailboxPasswordPDto
        /// rather than the Office 365 user DTO.
        /// </summary>
        [OperationContract]
        StatusPDto ChangeUserPassword(ExchangeMailboxPasswordPDto userMailboxPasswordPDto);

        /// <summary>
        /// Begins a get/add/remove pattern that recurs for accepted senders, rejected senders and
        /// send-on-behalf across users, lists, contacts and public folders. Get returns
        /// ExchangeRecipientListPDto, and add and remove take the owner's settings DTO plus a
        /// recipient list of that same type.
        /// </summary>
        [OperationContract]
        ExchangeRecipientListPDto GetUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto AddUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto RemoveUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        ExchangeRecipientListPDto GetUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto AddUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto RemoveUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        ExchangeRecipientListPDto GetUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto AddUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto RemoveUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers);

        /// <summary>
        /// Returns ExchangePermissionUserListPDto, and AddUserFullAccessPermission takes that type.
        /// </summary>
        [OperationContract]
        ExchangePermissionUserListPDto GetUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto AddUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangePermissionUserListPDto permissionUsers);

        /// <summary>
        /// Takes ExchangeRecipientListPDto, not the ExchangePermissionUserListPDto returned by
        /// GetUserFullAccessPermission. A caller removing users it just read must copy them into a
        /// recipient list first.
        /// </summary>
        [OperationContract]
        StatusPDto RemoveUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers);

        /// <summary>
        /// Both send-as add and remove take ExchangeRecipientListPDto. GetUserSendAsPermission
        /// returns ExchangePermissionUserListPDto, so results read back need the same conversion
        /// before they can be passed in.
        /// </summary>
        [OperationContract]
        StatusPDto AddUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers);

        [OperationContract]
        StatusPDto RemoveUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers);

        [OperationContract]
        ExchangePermissionUserListPDto GetUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// Get returns ExchangeMailboxForwardingPDto. The update takes only that DTO, so it must
        /// also carry whatever identifies the mailbox.
        /// </summary>
        [OperationContract]
        ExchangeMailboxForwardingPDto GetUserForwardingAddress(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto UpdateUserForwardingAddress(ExchangeMailboxForwardingPDto forwardingInfo);

        [OperationContract]
        ExchangeMailboxStatsPDto GetUserStatistics(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// Forms a pair with UpdateMailboxLitigationHoldSettings, which takes the mailbox DTO plus
        /// the LitigationHoldSettingsPDto type returned here.
        /// </summary>
        [OperationContract]
        LitigationHoldSettingsPDto GetMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto UpdateMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo, LitigationHoldSettingsPDto settings);

        /// <summary>
        /// Keyed by ExchangeMailboxSettingsPDto and distinct from DeleteUserAccount, which takes
        /// Office365DeleteUserPDto and returns that type instead of a StatusPDto.
        /// </summary>
        [OperationContract]
        StatusPDto DeleteUser(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        ExchangeRecipientListPDto GetAllListsOfUser(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// Takes MailboxActiveSyncSettingsPDto. GetUserActiveSyncSettings and GetActiveSyncPolicies
        /// both return MailboxActiveSyncSettingsListPDto, the list form of the same family.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateUserActiveSyncSettings(MailboxActiveSyncSettingsPDto asSettingsPDto);

        /// <summary>
        /// Returns ActiveSyncPolicyListPDto, a different list type from GetActiveSyncPolicies even
        /// though both take ExchangeSettingsPDto.
        /// </summary>
        [OperationContract]
        ActiveSyncPolicyListPDto GetAllActiveSyncPoliciesSettings(ExchangeSettingsPDto settings);
        
        [OperationContract]
        MailboxActiveSyncSettingsListPDto GetUserActiveSyncSettings(ExchangeMailboxSettingsPDto mbxSettingsPDto);

        [OperationContract]
        MailboxActiveSyncSettingsListPDto GetActiveSyncPolicies(ExchangeSettingsPDto settings);
        
        [OperationContract]
        ActiveSyncPolicyPDto GetActiveSyncPolicySettings(ActiveSyncPolicySettingPDto activeSyncPolicySto);

        /// <summary>
        /// Every distribution-list operation is keyed by ExchangeGroupSettingPDto. Single-item
        /// calls such as create, remove and add member take nothing else, so member and address
        /// details ride inside that DTO.
        /// </summary>
        [OperationContract]
        StatusPDto CreateList(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto RemoveList(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto AddMemberToList(ExchangeGroupSettingPDto groupInfo);

        /// <summary>
        /// The bulk form takes MemberListPDto, the type GetListMembers returns. That lets a list
        /// fetched from one group be passed straight to the bulk add or bulk remove.
        /// </summary>
        [OperationContract]
        StatusPDto AddMemberToListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto);

        [OperationContract]
        StatusPDto RemoveMemberFromList(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        ExchangeDistributionGroupListPDto GetAllLists(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto RemoveMemberFromListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto);

        [OperationContract]
        MemberListPDto GetListMembers(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto UpdateListSettings(ExchangeGroupSettingPDto groupInfo, ExchAdvancePropertiesPDto oProperties);

        [OperationContract]
        ExchAdvancePropertiesPDto GetListSettings(ExchangeGroupSettingPDto groupInfo);

        /// <summary>
        /// The membership answer comes back in StatusPDto, not a bool, so callers read it from the
        /// status object.
        /// </summary>
        [OperationContract]
        StatusPDto IsUserMemberOfGroup(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto UpdateListAdministrator(ExchangeGroupSettingPDto groupInfo);

        /// <summary>
        /// List email-address operations mirror the mailbox ones, with the group DTO in place of
        /// the mailbox DTO.
        /// </summary>
        [OperationContract]
        EmailAddressListPDto GetListEmailAddresses(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto AddListEmailAddress(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto DeleteListEmailAddress(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto SetListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo);

        /// <summary>
        /// List sender and send-on-behalf operations return and accept ExchangeRecipientListPDto,
        /// matching the user-mailbox pattern.
        /// </summary>
        [OperationContract]
        ExchangeRecipientListPDto GetListAcceptedSenders(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto AddListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto RemoveListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        ExchangeRecipientListPDto GetListRejectedSenders(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto AddListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto RemoveListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        ExchangeRecipientListPDto GetListsSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto AddListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto RemoveListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        /// <summary>
        /// As with mailboxes, list send-as add and remove take ExchangeRecipientListPDto, while
        /// GetListSendAsPermission returns ExchangePermissionUserListPDto.
        /// </summary>
        [OperationContract]
        StatusPDto AddListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers);

        [OperationContract]
        StatusPDto RemoveListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers);

        [OperationContract]
        ExchangePermissionUserListPDto GetListSendAsPermission(ExchangeGroupSettingPDto groupInfo);

        /// <summary>
        /// Contact operations are keyed by ExchangeContactSettingPDto. Create, delete and disable
        /// take only that DTO and return StatusPDto.
        /// </summary>
        [OperationContract]
        StatusPDto CreateContact(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto DeleteContact(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto DisableContact(ExchangeContactSettingPDto contactInfo);
        
        [OperationContract]
        StatusPDto UpdateContactAdvancedSettings(ExchangeContactSettingPDto contactInfo, ExchAdvancePropertiesPDto oProperties);

        [OperationContract]
        ExchAdvancePropertiesPDto GetContactAdvancedSettings(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto UpdateContactGeneralSettings(ExchangeContactSettingPDto contactInfo, ExchGeneralPropertiesPDto oProperties);

        [OperationContract]
        ExchGeneralPropertiesPDto GetContactGeneralSettings(ExchangeContactSettingPDto contactInfo);

        /// <summary>
        /// The recipient-list parameter is named szSenders here. As a wrapped-message element name,
        /// it must stay unchanged for wire compatibility.
        /// </summary>
        [OperationContract]
        StatusPDto AddContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders);

        [OperationContract]
        StatusPDto RemoveContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders);

        [OperationContract]
        ExchangeRecipientListPDto GetMailContactAcceptedSenders(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto AddContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders);

        [OperationContract]
        StatusPDto RemoveContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders);

        [OperationContract]
        ExchangeRecipientListPDto GetMailContactRejectedSenders(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        EmailAddressListPDto GetContactEmailAddresses(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto AddContactEmailAddress(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto RemoveContactEmailAddress(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto SetContactPrimaryEmailAddress(ExchangeContactSettingPDto contactInfo);

        /// <summary>
        /// Resource mailboxes are created from ExchangeMailboxSettingsPDto, the same input type
        /// user-mailbox calls use.
        /// </summary>
        [OperationContract]
        StatusPDto CreateResourceMailbox(ExchangeMailboxSettingsPDto mbxSettingsPDto);

        /// <summary>
        /// Takes OrganizationalUnitPDto and reports through StatusPDto, so the existence result is
        /// read from the status.
        /// </summary>
        [OperationContract]
        StatusPDto CheckPublicFolderExists(OrganizationalUnitPDto orgUnitPDto);

        /// <summary>
        /// Keyed by ExchangeOrganizationPDto rather than a mailbox DTO, since it lists across the
        /// organization.
        /// </summary>
        [OperationContract]
        ResourceMailboxListPDto GetResourceMailboxList(ExchangeOrganizationPDto exgOrgPDto);

        [OperationContract]
        StatusPDto AddDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers);

        /// <summary>
        /// Returns ResourceDelegateListPDto, while add and remove take ExchangeRecipientListPDto,
        /// so delegates read back must be converted before being removed.
        /// </summary>
        [OperationContract]
        ResourceDelegateListPDto GetDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto);

        [OperationContract]
        StatusPDto RemoveDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers);

        /// <summary>
        /// Starts three policy groups (book-in, request-in and out). Each adds and removes with
        /// ExchangeRecipientListPDto and reads back PolicyUserListPDto.
        /// </summary>
        [OperationContract]
        StatusPDto AddResourceMailboxBookInPolicyRequest(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        PolicyUserListPDto GetResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto);

        [OperationContract]
        StatusPDto RemoveResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto AddResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        PolicyUserListPDto GetResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto);

        [OperationContract]
        StatusPDto RemoveResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto AddResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        PolicyUserListPDto GetResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto);

        [OperationContract]
        StatusPDto RemoveResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);

        /// <summary>
        /// Pairs with GetResourceMaiboxPolicySettings, which returns the
        /// ResourceMailboxPropertiesPDto type this update takes.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ResourceMailboxPropertiesPDto oProperties);

        [OperationContract]
        ResourceMailboxPropertiesPDto GetResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto);

        /// <summary>
        /// CreatePublicFolder and CreatePublicFolderEx have identical signatures, so only the
        /// operation name tells them apart on the wire.
        /// </summary>
        [OperationContract]
        StatusPDto CreatePublicFolder(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto CreatePublicFolderEx(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto DeletePublicFolder(ExchangePFSettingPDto pfInfo);

        /// <summary>
        /// The client-permission add, remove and update operations take only ExchangePFSettingPDto,
        /// so the user and permission details travel inside it. The get returns
        /// ExchangePFUsersListPDto.
        /// </summary>
        [OperationContract]
        StatusPDto AddPublicFolderClientPermission(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto RemovePublicFolderClientPermission(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto UpdatePublicFolderClientPermission(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        ExchangePFUsersListPDto GetPublicFolderClientPermission(ExchangePFSettingPDto pfInfo);

        /// <summary>
        /// Mail-enable and mail-disable take only the folder DTO and report through StatusPDto.
        /// </summary>
        [OperationContract]
        StatusPDto MailEnablePublicFolder(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto MailDisablePublicFolder(ExchangePFSettingPDto pfInfo);

        /// <summary>
        /// Returns a single EmailAddressPDto, unlike GetPublicFolderEmailAddresses, which returns
        /// the full EmailAddressListPDto.
        /// </summary>
        [OperationContract]
        EmailAddressPDto GetPFEmailAddress(ExchangePFSettingPDto pfInfo);
        
        [OperationContract]
        ExchangePublicFolderPDto GetPFType(ExchangePFSettingPDto pfInfo); 

        /// <summary>
        /// Returns a list DTO, so one call can cover several folders.
        /// </summary>
        [OperationContract]
        ExchangePublicFoldersListPDto GetPublicFoldersQuota(ExchangePFSettingPDto pfInfo); 
       
        /// <summary>
        /// Public folders have two separate ExchAdvancePropertiesPDto pairs: these settings and the
        /// mail settings below. A properties object read from one pair belongs to that pair's
        /// update.
        /// </summary>
        [OperationContract]
        StatusPDto UpdatePublicFolderSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties);

        [OperationContract]
        ExchAdvancePropertiesPDto GetPublicFolderSettings(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto UpdatePublicFolderMailSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties);

        [OperationContract]
        ExchAdvancePropertiesPDto GetPublicFolderMailSettings(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        EmailAddressListPDto GetPublicFolderEmailAddresses(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto AddPublicFolderEmailAddress(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto DeletePublicFolderEmailAddress(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto SetPublicFolderPrimaryEmailAddress(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        ExchangeRecipientListPDto GetPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto AddPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto RemovePublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        ExchangeRecipientListPDto GetPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto AddPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto RemovePublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers);

        /// <summary>
        /// Get returns PfForwardingListPDto, but the update takes ExchangeMailboxForwardingPDto
        /// alongside the folder DTO, so the two shapes differ.
        /// </summary>
        [OperationContract]
        PfForwardingListPDto GetPublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto UpdatePublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo, ExchangeMailboxForwardingPDto forwardingInfo);

        /// <summary>
        /// The bool is required and non-nullable, so every create states explicitly whether the
        /// mailbox is excluded from serving hierarchy.
        /// </summary>
        [OperationContract]
        StatusPDto CreatePublicFolderMailbox(ExchangePFSettingPDto pfInfo, bool bIsExcludedFromServingHierarchy);

        [OperationContract]
        StatusPDto DeletePublicFolderMailbox(ExchangePFSettingPDto pfInfo);

        /// <summary>
        /// Pairs with UpdatePFMailboxSettings, which takes the ExchAdvancePropertiesPDto type
        /// returned here.
        /// </summary>
        [OperationContract]
        ExchAdvancePropertiesPDto GetPFMailboxSettings(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto UpdatePFMailboxSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties);

        /// <summary>
        /// GetPublicFolderMailboxes and GetPublicFolderMailboxesEx share one signature and return
        /// type, differing only in operation name.
        /// </summary>
        [OperationContract]
        ExchangeRecipientListPDto GetPublicFolderMailboxes(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        ExchangeRecipientListPDto GetPublicFolderMailboxesEx(ExchangePFSettingPDto pfInfo);


        //SharePoint Online Web Services
        [OperationContract]
        SharePointOnlineWebTemplateListPDto GetSharePointWebTemplates(SharePointOnlineWebTemplatePDto settings);

        /// <summary>
        /// Tenant details are requested with SharePointOnlineSitePDto, the same DTO used for site
        /// operations.
        /// </summary>
        [OperationContract]
        SharePointOnlineTenantDetailsPDto GetSharePointTenantDetails(SharePointOnlineSitePDto settings);

        /// <summary>
        /// Site create, update and delete take SharePointOnlineSitePDto and report only through
        /// StatusPDto.
        /// </summary>
        [OperationContract]
        StatusPDto CreateSharePointSite(SharePointOnlineSitePDto site);

        [OperationContract]
        StatusPDto UpdateSharePointSite(SharePointOnlineSitePDto site);

        [OperationContract]
        StatusPDto DeleteSharePointSite(SharePointOnlineSitePDto site);

        /// <summary>
        /// Returns SharePointOnlineSiteDetails, a type without the PDto suffix the other results
        /// use.
        /// </summary>
        [OperationContract]
        SharePointOnlineSiteDetails GetSharePointSiteDetails(SharePointOnlineSitePDto site);

        [OperationContract]
        SharePointOnlineSiteListPDto GetSharePointOnlineSites(SharePointOnlineSitePDto site);

        [OperationContract]
        SharePointOnlineRoleListPDto GetSharePointOnlineSiteRoles(SharePointOnlineSitePDto site);

        /// <summary>
        /// Group create and delete take SharePointOnlineGroupPDto. Changing users or roles uses the
        /// dedicated update DTOs below.
        /// </summary>
        [OperationContract]
        StatusPDto CreateSharePointGroup(SharePointOnlineGroupPDto group);

        [OperationContract]
        StatusPDto DeleteSharePointGroup(SharePointOnlineGroupPDto group);

        /// <summary>
        /// Users and roles are changed through separate operations with their own DTO types, so one
        /// call cannot change both.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateSharePointGroupUsers(SharePointOnlineUpdateGroupUsersPDto group);

        [OperationContract]
        StatusPDto UpdateSharePointGroupRoles(SharePointOnlineUpdateGroupRolesPDto group);

        /// <summary>
        /// Returns SharePointOnlineRoleListPDto, the same type GetSharePointOnlineSiteRoles returns
        /// for a site.
        /// </summary>
        [OperationContract]
        SharePointOnlineRoleListPDto GetSharePointGroupRoles(SharePointOnlineGroupPDto group);

        [OperationContract]
        StatusPDto CreateSharePointUser(SharePointOnlineUserPDto user);

        [OperationContract]
        StatusPDto DeleteSharePointUser(SharePointOnlineUserPDto user);

        /// <summary>
        /// Takes and returns SharePointOnlineUserPDto, so the details come back in a new instance
        /// of the input type.
        /// </summary>
        [OperationContract]
        SharePointOnlineUserPDto GetSharePointUserDetails(SharePointOnlineUserPDto user);

        /// <summary>
        /// Site-level user and group queries take the site DTO, while GetSharePointGroupUsers takes
        /// the group DTO.
        /// </summary>
        [OperationContract]
        SharePointOnlineUserListPDto GetSharePointSiteUsers(SharePointOnlineSitePDto site);

        [OperationContract]
        SharePointOnlineGroupListPDto GetSharePointSiteGroups(SharePointOnlineSitePDto site);

        [OperationContract]
        SharePointOnlineUserListPDto GetSharePointGroupUsers(SharePointOnlineGroupPDto group);


        //Skype for Business Online Web Services
        [OperationContract]
        SkypeOnlineTenantDetailsPDto GetSkypeTenantDetails(SkypeOnlineSettingsPDto settings);

        /// <summary>
        /// Each tenant configuration update takes the same DTO type its matching get returns. The
        /// gets take only SkypeOnlineSettingsPDto, so a caller reads, changes and sends back one
        /// object.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateTenantPrivacyConfiguration(SkypeOnlinePrivacyConfigPDto settings);

        [OperationContract]
        StatusPDto UpdateTenantMeetingConfiguration(SkypeOnlineMeetingConfigPDto settings);

        [OperationContract]
        StatusPDto UpdateTenantPushNotificationServiceStatus(SkypeOnlinePushNotificationConfigPDto settings);

        [OperationContract]
        SkypeOnlinePrivacyConfigPDto GetTenantPrivacyConfiguration(SkypeOnlineSettingsPDto settings);

        [OperationContract]
        SkypeOnlineMeetingConfigPDto GetTenantMeetingConfiguration(SkypeOnlineSettingsPDto settings);

        [OperationContract]
        SkypeOnlinePushNotificationConfigPDto GetTenantPushNotificationServiceStatus(SkypeOnlineSettingsPDto settings);

        /// <summary>
        /// Takes and returns SkypeOnlineUserAudioVideoSettingsPDto, which is also the input to
        /// GetUserAudioVideoStatus.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateUserAudioVideoStatus(SkypeOnlineUserAudioVideoSettingsPDto settings);

        [OperationContract]
        SkypeOnlineUserAudioVideoSettingsPDto GetUserAudioVideoStatus(SkypeOnlineUserAudioVideoSettingsPDto settings);

        /// <summary>
        /// Takes SkypeOnlineUserPDto and returns SkypeOnlineUserDetailsPDto.
        /// </summary>
        [OperationContract]
        SkypeOnlineUserDetailsPDto GetSkypeUserDetails(SkypeOnlineUserPDto settings);

        /// <summary>
        /// Allowed and blocked federated domains are added and removed one at a time through
        /// SkypeOnlineFederatedDomainPDto, and read back as SkypeOnlineFederatedDomainListPDto.
        /// </summary>
        [OperationContract]
        StatusPDto AddAllowedFederatedDomain(SkypeOnlineFederatedDomainPDto domain);

        [OperationContract]
        StatusPDto AddBlockedFederatedDomain(SkypeOnlineFederatedDomainPDto domain);

        [OperationContract]
        SkypeOnlineFederatedDomainListPDto GetAllowedFederatedDomains(SkypeOnlineSettingsPDto settings);

        [OperationContract]
        SkypeOnlineFederatedDomainListPDto GetBlockedFederatedDomains(SkypeOnlineSettingsPDto settings);

        [OperationContract]
        StatusPDto RemoveBlockedFederatedDomain(SkypeOnlineFederatedDomainPDto domain);

        [OperationContract]
        StatusPDto RemoveAllowedFederatedDomain(SkypeOnlineFederatedDomainPDto domain);

        /// <summary>
        /// Takes its own SkypeOnlineFederationSettingsPDto, separate from the per-domain DTO.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateFederationSettings(SkypeOnlineFederationSettingsPDto settings);

        /// <summary>
        /// Every Assign…PolicyToUser operation takes SkypeOnlineUserPolicyPDto and returns
        /// StatusPDto, so the policy to assign must travel inside that DTO.
        /// </summary>
        [OperationContract]
        StatusPDto AssignVoicePolicyToUser(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        StatusPDto AssignDialPlanPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy);
        
        [OperationContract]
        StatusPDto AssignConferencingPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        StatusPDto AssignExternalAccessPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        StatusPDto AssignArchivingPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        StatusPDto AssignLocationPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        StatusPDto AssignClientPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        StatusPDto AssignMobilityPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy);

        /// <summary>
        /// The policy list queries take the same SkypeOnlineUserPolicyPDto the assignment calls use
        /// and return SkypeOnlinePolicyListPDto.
        /// </summary>
        [OperationContract]
        SkypeOnlinePolicyListPDto GetConferencingPolicies(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        SkypeOnlinePolicyListPDto GetExternalAccessPolicies(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        SkypeOnlinePolicyListPDto GetMobilityPolicies(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        SkypeOnlinePolicyListPDto GetClientPolicies(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        SkypeOnlinePolicyListPDto GetVoicePolicies(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        SkypeOnlinePolicyListPDto GetDialPlanPolicies(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        SkypeOnlinePolicyListPDto GetBroadcastMeetingPolicies(SkypeOnlineUserPolicyPDto userPolicy);

        [OperationContract]
        SkypeOnlinePolicyListPDto GetOnlineDialOutPolicies(SkypeOnlineUserPolicyPDto userPolicy);

        /// <summary>
        /// Returns SkypeOnlineUserPoliciesListPDto, a different list type from the per-category
        /// policy queries.
        /// </summary>
        [OperationContract]
        SkypeOnlineUserPoliciesListPDto GetSkypeOnlineUserPolicies(SkypeOnlineUserPolicyPDto userPolicy);

        //Exchange Migration Web Services
        [OperationContract]
        StatusPDto CreateExchangeMigrationEndpoint(ExchangeSettingsPDto cred, ExchangeMigrationEndpointPDto endpointInfo);

        /// <summary>
        /// Every migration operation takes ExchangeSettingsPDto first. After creation, batches are
        /// addressed by a name string, so the name given at creation must be reused exactly in
        /// later calls.
        /// </summary>
        [OperationContract]
        StatusPDto CreateMigrationBatch(ExchangeSettingsPDto cred, NewMigrationBatchPDto endpointInfo);

        /// <summary>
        /// Filters by an endpoint name string instead of an endpoint DTO.
        /// </summary>
        [OperationContract]
        MigrationBatchListPDto GetMigrationBatches(ExchangeSettingsPDto cred, string endpointName);

        /// <summary>
        /// Start, complete and remove share one signature, taking credentials plus batchName, and
        /// report only through StatusPDto.
        /// </summary>
        [OperationContract]
        StatusPDto StartMigrationBatch(ExchangeSettingsPDto cred, string batchName);

        [OperationContract]
        StatusPDto CompleteMigrationBatch(ExchangeSettingsPDto cred, string batchName);

        [OperationContract]
        StatusPDto RemoveMigrationBatch(ExchangeSettingsPDto cred, string batchName);

        /// <summary>
        /// Returns MigrationUserListPDto for the named batch. RemoveMigrationUser then takes a
        /// single user as a string.
        /// </summary>
        [OperationContract]
        MigrationUserListPDto GetMigrationUsers(ExchangeSettingsPDto cred, string batchName);

        [OperationContract]
        StatusPDto RemoveMigrationUser(ExchangeSettingsPDto cred, string migrationUser);

        /// <summary>
        /// Returns MigrationBatchInfoPDto, the detailed view of one named batch.
        /// </summary>
        [OperationContract]
        MigrationBatchInfoPDto GetMigrationBatchDetail(ExchangeSettingsPDto cred, string batchName);

        //Customer Acceptance contract api
        #region Customer Acceptance Contract
        [OperationContract]
        CustomerQualificationPDto GetCustomerQualification(Office365CspSettingsPDto settings, string tenantId);

         /// <summary>
         /// Takes no qualification value, only settings and tenantId, so the target qualification
         /// is fixed by the operation itself.
         /// </summary>
         [OperationContract]
        StatusPDto UpdateCustomerQualificationToEducation(Office365CspSettingsPDto settings, string tenantId);

        /// <summary>
        /// Returns CustomerAgreementPDto, the same type SetCustomerAgreement accepts.
        /// </summary>
        [OperationContract]
        CustomerAgreementPDto GetCustomerAgreement(Office365CspSettingsPDto settings, string tenantId);

        /// <summary>
        /// Carries the agreement in CustomerAgreementPDto and has no separate tenantId, so the DTO
        /// itself must identify the customer.
        /// </summary>
        [OperationContract]
        StatusPDto SetCustomerAgreement(Office365CspSettingsPDto settings, CustomerAgreementPDto customerAgreementPDto);

        /// <summary>
        /// Takes only the partner-level settings and returns a list DTO.
        /// </summary>
        [OperationContract]
        Office365AzureSpendingListPDto GetAzureSpendings(Office365CspSettingsPDto settings);

        #endregion
    }
}
