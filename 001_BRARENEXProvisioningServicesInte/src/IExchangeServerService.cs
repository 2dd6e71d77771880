/*
 * Declares the WCF service contract through which clients drive mail-server provisioning. It
 * covers server discovery, organizations and mail domains, mailbox users, static and dynamic
 * lists, contacts, journaling, disclaimers, blocked-domain rules, public folders, resource
 * mailboxes, databases, reports, migration, policies and mailflow rules. Each operation takes one
 * or two data-transfer objects from the Dtos namespaces, and many return a StatusPDto rather than
 * throwing or returning a typed value. Reads and writes mostly come in pairs or Get/Add/Remove
 * triples over the same DTO types, so a value fetched by one call can be changed and passed to its
 * partner. The contract sets no session or initiating order, so the operations can be called in
 * any order.
 */
using System;
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    /// <summary>
    /// ServiceContract makes WCF expose only the members marked OperationContract. The contract
    /// name defaults to the interface name, and each action is derived from a method name, so
    /// renaming either changes what existing clients bind to. Dispose, inherited from IDisposable,
    /// carries no OperationContract and is not a remote operation, but every implementation must
    /// still provide it.
    /// </summary>
    [ServiceContract]
    public interface IExchangeServerService : IDisposable
    {
        #region connectivity

        /// <summary>
        /// Takes the same ExchangeSettingsPDto that the discovery calls below take. It reports
        /// through a StatusPDto rather than a typed list, so callers read the outcome from the
        /// status object.
        /// </summary>
        [OperationContract]
        StatusPDto CheckConnectivity(ExchangeSettingsPDto exchangeSettingsPDto);

        /// <summary>
        /// The only operation in the contract that returns a DomainControllerListPDto.
        /// </summary>
        [OperationContract]
        DomainControllerListPDto GetDomainControllers(ExchangeSettingsPDto exchangeSettingsPDto);

        /// <summary>
        /// This operation and the three after it share both parameter and return type and differ
        /// only in name. WCF rejects two operations with the same name in one contract, so they
        /// cannot be merged into overloads unless each is given an explicit Name.
        /// </summary>
        [OperationContract]
        ExchangeServerListPDto GetClientAccessServers(ExchangeSettingsPDto exchangeSettingsPDto);

        [OperationContract]
        ExchangeServerListPDto GetExchangeServers(ExchangeSettingsPDto exchangeSettingsPDto);

        [OperationContract]
        ExchangeServerListPDto GetMailboxServers(ExchangeSettingsPDto exchangeSettingsPDto);

        [OperationContract]
        ExchangeServerListPDto GetPublicFolderServers(ExchangeSettingsPDto exchangeSettingsPDto);

        #endregion connectivity

        #region organization

        /// <summary>
        /// The three organization operations all take an ExchangeOrganizationPDto and return
        /// StatusPDto, so the object built for one of them can be passed unchanged to the others.
        /// </summary>
        [OperationContract]
        StatusPDto CreateVirtualOrganization(ExchangeOrganizationPDto orgInfo);

        [OperationContract]
        StatusPDto DeleteVirtualOrganization(ExchangeOrganizationPDto orgInfo);

        [OperationContract]
        StatusPDto CheckVirtualOrganizationExists(ExchangeOrganizationPDto orgInfo);

        #endregion organization

        #region mail domain

        /// <summary>
        /// Every mail-domain operation takes a single ExchangeMailDomainPDto and returns
        /// StatusPDto. Anything a call needs beyond its operation name, including what
        /// UpdateMailDomainType changes, must travel inside that one object.
        /// </summary>
        [OperationContract]
        StatusPDto CheckMailDomainExists(ExchangeMailDomainPDto domainInfo);

        [OperationContract]
        StatusPDto AddOrganizationMailDomain(ExchangeMailDomainPDto domainInfo);

        [OperationContract]
        StatusPDto ImportOrganizationMailDomain(ExchangeMailDomainPDto domainInfo);

        [OperationContract]
        StatusPDto DeleteOrganizationMailDomain(ExchangeMailDomainPDto domainInfo);

        [OperationContract]
        StatusPDto DeleteMailDomainRecipients(ExchangeMailDomainPDto domainInfo);

        [OperationContract]
        StatusPDto UpdateMailDomainType(ExchangeMailDomainPDto domainInfo);

        #endregion mail domain

        #region activeSync mobile settings

        /// <summary>
        /// Unlike the per-user calls that follow, this one takes only the general
        /// ExchangeSettingsPDto and returns a list type.
        /// </summary>
        [OperationContract]
        ActiveSyncPolicyListPDto GetAllActiveSyncPoliciesSettings(ExchangeSettingsPDto exchangeSettingsPDto);

        /// <summary>
        /// The update takes MailboxActiveSyncSettingsPDto. The read below takes
        /// ExchangeMailboxSettingsPDto and returns a list type, so its result is not the type this
        /// update accepts.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateUserActiveSyncSettings(MailboxActiveSyncSettingsPDto asSettingsPDto);

        [OperationContract]
        MailboxActiveSyncSettingsListPDto GetUserActiveSyncSettings(ExchangeMailboxSettingsPDto mbxSettingsPDto);
        
        /// <summary>
        /// Sits in the mobile-settings region, but its signature has nothing tied to mobile
        /// settings: only ExchangeSettingsPDto in and ExchangeDatabaseListPDto out.
        /// </summary>
        [OperationContract]
        ExchangeDatabaseListPDto GetMailboxDatabases(ExchangeSettingsPDto exchangeSettingsPDto);

        #endregion activeSync mobile settings

        #region mailbox Users

        /// <summary>
        /// Returns MailboxStatusPDto rather than the plain StatusPDto that DeleteUser returns.
        /// CreateResourceMailbox and SetupOrganizationJournalRule are the only other operations
        /// with that return type.
        /// </summary>
        [OperationContract]
        MailboxStatusPDto CreateUser(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto DeleteUser(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// For general and advanced settings, Get returns a properties object and Update takes the
        /// mailbox object plus that same type. A change is therefore a round trip: Get, edit the
        /// returned copy, then Update with both objects.
        /// </summary>
        [OperationContract]
        ExchGeneralPropertiesPDto GetUserGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto UpdateUserGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oProperties);

        [OperationContract]
        ExchAdvancePropertiesPDto GetUserAdvSettings(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto UpdateUserAdvSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties);

        [OperationContract]
        StatusPDto UpdateUserPasswordResetSetting(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// Takes the same ExchAdvancePropertiesPDto as UpdateUserAdvSettings, so one properties
        /// object can feed either call.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateUserRetentionPolicySettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties);

        [OperationContract]
        StatusPDto CreateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// The enabled state travels as a separate bool here. UpdateArchiveMailboxQuota instead
        /// takes one ExchangeArchiveMailboxPDto with no mailbox settings object beside it.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo, bool isEnabled);

        [OperationContract]
        ExchangeArchiveMailboxListPDto GetArchiveMailboxSetting(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto UpdateArchiveMailboxQuota(ExchangeArchiveMailboxPDto mailboxInfo);

        /// <summary>
        /// Returns ExchangeMailboxDetailsPDto, the same type GetDisabledMailboxDetails returns,
        /// whereas EnableMailbox returns only a StatusPDto.
        /// </summary>
        [OperationContract]
        ExchangeMailboxDetailsPDto DisableMailbox(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto EnableMailbox(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        ExchangeMailboxDetailsPDto GetDisabledMailboxDetails(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        EmailAddressListPDto GetUserEmailAddresses(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// Add, delete and set-primary all take ExchangeMailboxSettingsPDto as their only input;
        /// there is no separate address parameter. The list read comes back as
        /// EmailAddressListPDto.
        /// </summary>
        [OperationContract]
        StatusPDto AddUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto DeleteUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto SetPrimaryEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// Takes its own ExchangeMailboxPasswordPDto instead of the mailbox settings object the
        /// surrounding calls use.
        /// </summary>
        [OperationContract]
        StatusPDto ChangeUserPassword(ExchangeMailboxPasswordPDto userMailboxPasswordPDto);

        /// <summary>
        /// Each sender setting from here to RemoveUserRejectedSenders is a Get/Add/Remove triple.
        /// Get returns ExchangeRecipientListPDto, and Add and Remove take the mailbox plus a list
        /// of that same type. No operation here replaces a whole list in one call.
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
        /// Get and Add use ExchangePermissionUserListPDto, but RemoveUserFullAccessPermission takes
        /// ExchangeRecipientListPDto. A list read back must therefore be rebuilt as a recipient
        /// list before it can be passed to Remove.
        /// </summary>
        [OperationContract]
        ExchangePermissionUserListPDto GetUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto AddUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangePermissionUserListPDto permissionUsers);

        [OperationContract]
        StatusPDto RemoveUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers);

        /// <summary>
        /// Send-as works the other way round from full access: Add and Remove take
        /// ExchangeRecipientListPDto, while GetUserSendAsPermission returns
        /// ExchangePermissionUserListPDto.
        /// </summary>
        [OperationContract]
        StatusPDto AddUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers);

        [OperationContract]
        StatusPDto RemoveUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers);

        [OperationContract]
        ExchangePermissionUserListPDto GetUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// The read returns ExchangeMailboxForwardingPDto, and the update takes only that object
        /// with no separate mailbox argument, so it must identify the mailbox itself.
        /// </summary>
        [OperationContract]
        ExchangeMailboxForwardingPDto GetUserForwardingAddress(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto UpdateUserForwardingAddress(ExchangeMailboxForwardingPDto forwardingInfo);

        [OperationContract]
        ExchangeMailboxStatsPDto GetUserStatistics(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        ExchangeRecipientListPDto GetAllListsOfUser(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// Takes an organization rather than a mailbox and returns ExchangeSyncMailboxesListPDto, a
        /// type no other operation uses.
        /// </summary>
        [OperationContract]
        ExchangeSyncMailboxesListPDto GetMalboxesForSync(ExchangeOrganizationPDto orgDrtails);

        #endregion mailbox Users

        #region group/distribution lists

        /// <summary>
        /// The only operation that takes ExchangeMailboxAdditionalSetingsPDto.
        /// </summary>
        [OperationContract]
        ExchangeRecipientListPDto GetUserListWithAs(ExchangeMailboxAdditionalSetingsPDto mailboxAdditionalSetingsPDto);

        /// <summary>
        /// The contract puts no bound on inactiveDays, so zero or negative values reach the
        /// implementation as sent.
        /// </summary>
        [OperationContract]
        InactiveUserListPDto GetInActiveMailboxes(ExchangeOrganizationPDto orgOU, int inactiveDays);

        [OperationContract]
        StatusPDto CreateList(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto RemoveList(ExchangeGroupSettingPDto groupInfo);
        
        /// <summary>
        /// The single form takes only the group object. The bulk form adds a MemberListPDto, the
        /// same type GetListMembers and GetListAdministrators return.
        /// </summary>
        [OperationContract]
        StatusPDto AddMemberToList(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto AddMemberToListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto);

        [OperationContract]
        StatusPDto RemoveMemberFromList(ExchangeGroupSettingPDto groupInfo);

        /// <summary>
        /// Returns ExchangeDistributionGroupListPDto, the same type GetAllDynamicLists returns, so
        /// callers can handle both kinds of list with one result type.
        /// </summary>
        [OperationContract]
        ExchangeDistributionGroupListPDto GetAllLists(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto RemoveMemberFromListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto);
        
        /// <summary>
        /// Sits in the list region but takes a mailbox object. Its update partner takes the mailbox
        /// plus the same LitigationHoldSettingsPDto this call returns.
        /// </summary>
        [OperationContract]
        LitigationHoldSettingsPDto GetMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo);

        [OperationContract]
        StatusPDto UpdateMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo, LitigationHoldSettingsPDto settings);

        [OperationContract]
        MemberListPDto GetListMembers(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto UpdateListSettings(ExchangeGroupSettingPDto groupInfo, ExchAdvancePropertiesPDto oProperties);

        [OperationContract]
        ExchAdvancePropertiesPDto GetListSettings(ExchangeGroupSettingPDto groupInfo);

        /// <summary>
        /// Membership comes back as a StatusPDto rather than a bool, so callers must read the
        /// answer from the status object.
        /// </summary>
        [OperationContract]
        StatusPDto IsUserMemberOfGroup(ExchangeMailboxSettingsPDto mailboxInfo);

        /// <summary>
        /// Takes only the group object, unlike AddListAdministrators and RemoveListAdministrators,
        /// which also take a recipient list.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateListAdministrator(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto AddListAdministrators(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto usersList);

        [OperationContract]
        StatusPDto RemoveListAdministrators(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        /// <summary>
        /// Returns MemberListPDto, not the ExchangeRecipientListPDto that the Add and Remove
        /// administrator calls accept.
        /// </summary>
        [OperationContract]
        MemberListPDto GetListAdministrators(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        EmailAddressListPDto GetListEmailAddresses(ExchangeGroupSettingPDto groupInfo);

        /// <summary>
        /// As with the mailbox address calls, add, delete and set-primary take only
        /// ExchangeGroupSettingPDto.
        /// </summary>
        [OperationContract]
        StatusPDto AddListEmailAddress(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto DeleteListEmailAddress(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto SetListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo);

        /// <summary>
        /// The list sender and send-on-behalf settings follow the same Get/Add/Remove pattern as
        /// the mailbox ones, with ExchangeGroupSettingPDto in place of the mailbox object.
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
        /// Add and Remove take ExchangeRecipientListPDto, while GetListSendAsPermission returns
        /// ExchangePermissionUserListPDto, mirroring the mailbox send-as calls.
        /// </summary>
        [OperationContract]
        StatusPDto AddListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers);

        [OperationContract]
        StatusPDto RemoveListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers);

        [OperationContract]
        ExchangePermissionUserListPDto GetListSendAsPermission(ExchangeGroupSettingPDto groupInfo);

        #endregion group/distribution lists

        #region mail contacts

        /// <summary>
        /// Returns ExchGeneralPropertiesPDto instead of a status, the same type
        /// GetContactGeneralSettings returns and UpdateContactGeneralSettings accepts.
        /// </summary>
        [OperationContract]
        ExchGeneralPropertiesPDto CreateContact(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto DeleteContact(ExchangeContactSettingPDto contactInfo);

        /// <summary>
        /// Disable and enable are separate operations, each taking only the contact object.
        /// </summary>
        [OperationContract]
        StatusPDto DisableContact(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto EnableContact(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto UpdateContactAdvancedSettings(ExchangeContactSettingPDto contactInfo, ExchAdvancePropertiesPDto oProperties);

        [OperationContract]
        ExchAdvancePropertiesPDto GetContactAdvancedSettings(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto UpdateContactGeneralSettings(ExchangeContactSettingPDto contactInfo, ExchGeneralPropertiesPDto oProperties);

        [OperationContract]
        ExchGeneralPropertiesPDto GetContactGeneralSettings(ExchangeContactSettingPDto contactInfo);

        /// <summary>
        /// Contact sender lists use the Add/Remove pair with ExchangeRecipientListPDto, and their
        /// reads are named GetMailContact rather than GetContact.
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
        ExchangeContactsListPDto GetContacts(ExchangeContactSettingPDto contactInfo);

        /// <summary>
        /// The caller's list object is serialized on the way in, so any change the service makes to
        /// it never reaches the caller. Results are available only in the returned
        /// ExchangeBulkMailContactListPDto. The same holds for the distribution-list feasibility
        /// call below.
        /// </summary>
        [OperationContract]
        ExchangeBulkMailContactListPDto GetBulkMailContactFeasibility(ExchangeSettingsPDto settingsPDto, ExchangeBulkMailContactListPDto bulkUsers);

        [OperationContract]
        ExchangeBulkDistributionGroupListPDto GetBulkDistributionListCreationFeasibility(ExchangeSettingsPDto settingsPDto, ExchangeBulkDistributionGroupListPDto bulkUsers);
        
        [OperationContract]
        EmailAddressListPDto GetContactEmailAddresses(ExchangeContactSettingPDto contactInfo);

        /// <summary>
        /// Address changes take only ExchangeContactSettingPDto. Here the delete operation is named
        /// Remove, unlike the Delete used for users and lists.
        /// </summary>
        [OperationContract]
        StatusPDto AddContactEmailAddress(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto RemoveContactEmailAddress(ExchangeContactSettingPDto contactInfo);

        [OperationContract]
        StatusPDto SetContactPrimaryEmailAddress(ExchangeContactSettingPDto contactInfo);

        #endregion mail contacts

        #region journaling

        /// <summary>
        /// Returns MailboxStatusPDto, unlike the other journal operations.
        /// GetOrganizationJournalRule takes and returns JournalRulePDto, so the returned copy can
        /// be edited and passed to UpdateOrganizationJournalRule.
        /// </summary>
        [OperationContract]
        MailboxStatusPDto SetupOrganizationJournalRule(JournalRulePDto journalRulePDto);

        [OperationContract]
        StatusPDto RemoveOrganizationJournalRule(JournalRulePDto journalRulePDto);

        [OperationContract]
        StatusPDto UpdateOrganizationJournalRule(JournalRulePDto journalRulePDto);

        [OperationContract]
        JournalRulePDto GetOrganizationJournalRule(JournalRulePDto journalRulePDto);

        #endregion journaling

        #region mailDisclaimer

        /// <summary>
        /// Add, update and enable/disable take ExchangeMailDisclaimerPDto, while remove and get
        /// take only an OrganizationPDto, a different type from the ExchangeOrganizationPDto used
        /// elsewhere.
        /// </summary>
        [OperationContract]
        StatusPDto AddOrganizationDisclaimer(ExchangeMailDisclaimerPDto mailDisclaimerPDto);

        [OperationContract]
        StatusPDto RemoveOrganizationDisclaimer(OrganizationPDto orgPdto);

        [OperationContract]
        StatusPDto UpdateOrganizationDisclaimer(ExchangeMailDisclaimerPDto mailDisclaimerPDto);
        
        /// <summary>
        /// Returns a list type, ExchangeMailDisclaimerListPDto, rather than a single disclaimer
        /// object.
        /// </summary>
        [OperationContract]
        ExchangeMailDisclaimerListPDto GetOrganizationDisclaimer(OrganizationPDto orgPdto);

        /// <summary>
        /// One operation covers both directions with no bool parameter, unlike
        /// UpdateArchiveMailbox, so the direction has to be carried inside
        /// ExchangeMailDisclaimerPDto.
        /// </summary>
        [OperationContract]
        StatusPDto EnableDisableOrganizationDisclaimer(ExchangeMailDisclaimerPDto mailDisclaimerPDto);

        #endregion mailDisclaimer

        #region Blocked Senders Rule

        /// <summary>
        /// All five blocked-domain operations take BlockedDomainsRulePDto, and the Get returns that
        /// same type, so its result can be passed straight to Update or Remove.
        /// </summary>
        [OperationContract]
        StatusPDto AddOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto);

        [OperationContract]
        StatusPDto RemoveOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto);

        [OperationContract]
        StatusPDto UpdateOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto);

        [OperationContract]
        BlockedDomainsRulePDto GetOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto);

        [OperationContract]
        StatusPDto EnableDisableOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto);

        #endregion Blocked Senders Rule

        #region public folders

        /// <summary>
        /// This operation and CreatePublicFolderEx have identical signatures; only their operation
        /// names tell them apart on the wire.
        /// </summary>
        [OperationContract]
        StatusPDto CreatePublicFolder(ExchangePFSettingPDto pfInfo);
        
        [OperationContract]
        StatusPDto CreatePublicFolderEx(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto DeletePublicFolder(ExchangePFSettingPDto pfInfo);

        /// <summary>
        /// Add, remove and update client permission take only ExchangePFSettingPDto, while the read
        /// returns ExchangePFUsersListPDto.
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
        /// Mail-enable and mail-disable are separate operations with the same single parameter.
        /// </summary>
        [OperationContract]
        StatusPDto MailEnablePublicFolder(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto MailDisablePublicFolder(ExchangePFSettingPDto pfInfo);

        /// <summary>
        /// Returns a single EmailAddressPDto, whereas GetPublicFolderEmailAddresses returns an
        /// EmailAddressListPDto.
        /// </summary>
        [OperationContract]
        EmailAddressPDto GetPFEmailAddress(ExchangePFSettingPDto pfInfo);
        
        [OperationContract]
        ExchangePublicFolderPDto GetPFType(ExchangePFSettingPDto pfInfo);

        /// <summary>
        /// Despite taking a single ExchangePFSettingPDto, this returns a list type.
        /// </summary>
        [OperationContract]
        ExchangePublicFoldersListPDto GetPublicFoldersQuota(ExchangePFSettingPDto pfInfo);
        
        /// <summary>
        /// Both public-folder settings pairs, general and mail, use ExchAdvancePropertiesPDto, so
        /// the two reads return objects of the same shape.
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
        /// The read returns PfForwardingListPDto, but the update takes the folder plus an
        /// ExchangeMailboxForwardingPDto, the mailbox forwarding type, so a value read here cannot
        /// be passed back unchanged.
        /// </summary>
        [OperationContract]
        PfForwardingListPDto GetPublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto UpdatePublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo, ExchangeMailboxForwardingPDto forwardingInfo);

        /// <summary>
        /// The only public-folder operation with a bool beside the settings object.
        /// </summary>
        [OperationContract]
        StatusPDto CreatePublicFolderMailbox(ExchangePFSettingPDto pfInfo, bool bIsExcludedFromServingHierarchy);

        [OperationContract]
        StatusPDto DeletePublicFolderMailbox(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        ExchAdvancePropertiesPDto GetPFMailboxSettings(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        StatusPDto UpdatePFMailboxSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties);

        /// <summary>
        /// Same signature as GetPublicFolderMailboxesEx; the two differ only in operation name.
        /// </summary>
        [OperationContract]
        ExchangeRecipientListPDto GetPublicFolderMailboxes(ExchangePFSettingPDto pfInfo);

        [OperationContract]
        ExchangeRecipientListPDto GetPublicFolderMailboxesEx(ExchangePFSettingPDto pfInfo);


        #endregion public folders

        #region resources

        [OperationContract]
        MailboxStatusPDto CreateResourceMailbox(ExchangeMailboxSettingsPDto mbxSettingsPDto);

        /// <summary>
        /// Sits among the resource operations, but it is the only operation that takes an
        /// OrganizationalUnitPDto.
        /// </summary>
        [OperationContract]
        StatusPDto CheckPublicFolderExists(OrganizationalUnitPDto orgUnitPDto);

        [OperationContract]
        ResourceMailboxListPDto GetResourceMailboxList(ExchangeOrganizationPDto exgOrgPDto);
        
        /// <summary>
        /// Add and update delegates have identical signatures. The read returns
        /// ResourceDelegateListPDto rather than the recipient list these accept.
        /// </summary>
        [OperationContract]
        StatusPDto AddDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto UpdateDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        ResourceDelegateListPDto GetDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto);

        [OperationContract]
        StatusPDto RemoveDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers);

        /// <summary>
        /// Each resource policy user set follows an Add/Get/Remove pattern: Add and Remove take
        /// ExchangeRecipientListPDto, and Get returns PolicyUserListPDto.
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
        /// The update takes the same ResourceMailboxPropertiesPDto that the matching Get returns.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ResourceMailboxPropertiesPDto oProperties);

        [OperationContract]
        ResourceMailboxPropertiesPDto GetResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto);

        #endregion resources

        #region mailbox database

        /// <summary>
        /// Create, delete, mount and dismount each take only an ExchangeDatabasePDto and return
        /// StatusPDto.
        /// </summary>
        [OperationContract]
        StatusPDto CreateExchangeDatabaseEx(ExchangeDatabasePDto mbxDatbasePDto);

        [OperationContract]
        StatusPDto DeleteExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto);

        [OperationContract]
        StatusPDto MountExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto);

        [OperationContract]
        StatusPDto DismountExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto);
        
        /// <summary>
        /// Takes and returns ExchangeOrganizationListPDto. Because parameters are serialized,
        /// results exist only in the returned list, never in the caller's original object.
        /// </summary>
        [OperationContract]
        ExchangeOrganizationListPDto SyncOrgMailboxDatabase(ExchangeOrganizationListPDto orgLis);

        #endregion mailbox database

        #region reports

        /// <summary>
        /// Its input is ExchangeGenericReportInputPDto and its output is
        /// ExchangeGenericReportListPDto; no other operation uses either type.
        /// </summary>
        [OperationContract]
        ExchangeGenericReportListPDto CreateGenericReport(ExchangeGenericReportInputPDto exgGenericReportPDto);

        #endregion reports

        #region migration

        /// <summary>
        /// Both protocol reads take ExchangeOrganizationPDto. This one returns a list, and the next
        /// returns a single ExchangeMailboxProtocolPDto.
        /// </summary>
        [OperationContract]
        ExchangeMailboxesProtocolListPDto GetUserListWithProtocolDetails(ExchangeOrganizationPDto orgDetails);

        [OperationContract]
        ExchangeMailboxProtocolPDto GetUserWithProtocolDetails(ExchangeOrganizationPDto orgDetails);

        /// <summary>
        /// The update and the server read both take OutlookAnywhrPDto; the read returns
        /// OutlookAnywhrListPDto.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateOutlookAnywhere(OutlookAnywhrPDto outLookPDto);

        [OperationContract]
        OutlookAnywhrListPDto GetOutlookAnywhereServers(OutlookAnywhrPDto outlookAnywhrPDto);
        #endregion migration

        #region temp methods for mailbox users
        
        /// <summary>
        /// Takes a mailbox settings object, while SetPFPermissionForDomainUsers takes public-folder
        /// settings.
        /// </summary>
        [OperationContract]
        StatusPDto SetPublicFolderPermissionsForUser(ExchangeMailboxSettingsPDto mbxSettingsPDto);

        [OperationContract]
        StatusPDto SetPFPermissionForDomainUsers(ExchangePFSettingPDto pfInfo);

        /// <summary>
        /// Takes the same JournalRulePDto as the journal rule operations.
        /// </summary>
        [OperationContract]
        StatusPDto AddUsersToJournalDistributionGroup(JournalRulePDto journalRulePDto);
        
        /// <summary>
        /// Takes ExchangeOrganizationPDto rather than the BlockedDomainsRulePDto the blocked-domain
        /// operations use.
        /// </summary>
        [OperationContract]
        StatusPDto AddUsersInBlockedDomainsRuleDG(ExchangeOrganizationPDto orgPdto);

        #endregion temp

        #region mailbox ActiveSyncPolicy

        /// <summary>
        /// ExchangePolicySettingPDto names the policy in every call here. Get returns
        /// ActiveSyncPolicyPDto, and Create and Update take that same type as their second
        /// argument.
        /// </summary>
        [OperationContract]
        ActiveSyncPolicyPDto GetActiveSyncPolicySettings(ExchangePolicySettingPDto activeSyncPolicy);

        [OperationContract]
        StatusPDto UpdateActiveSyncPolicySettings(ExchangePolicySettingPDto activeSyncPolicy, ActiveSyncPolicyPDto asProperties);


        [OperationContract]
        StatusPDto CreateActiveSyncPolicy(ExchangePolicySettingPDto activeSyncPolicy, ActiveSyncPolicyPDto asProperties);

        [OperationContract]
        StatusPDto DeleteActiveSyncPolicy(ExchangePolicySettingPDto activeSyncPolicy);

        [OperationContract]
        StatusPDto MakeActiveSyncPolicyAsDefault(ExchangePolicySettingPDto activeSyncPolicy);

        #endregion mailbox ActiveSyncPolicy


        #region User Mailbox

        #region CreateUserMailbox
        /// <summary>
        /// Takes a recipient list and returns ExchangeBulkUserListPDto, the type CreateUsersInBulk
        /// accepts, so its result can be passed on to the bulk create.
        /// </summary>
        [OperationContract]
        ExchangeBulkUserListPDto GetBulkUserCreationFeasibility(ExchangeSettingsPDto exchangeSettingsPDto, ExchangeRecipientListPDto exchageListPDto);

        /// <summary>
        /// The bulk and single creators share the mailbox settings, general properties and a plain
        /// string organization OU. Outcomes come back in the returned object, not in the one passed
        /// in.
        /// </summary>
        [OperationContract]
        ExchangeBulkUserListPDto CreateUsersInBulk(ExchangeBulkUserListPDto bulkUsers, ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oGProperties, string szOrgOU);

        [OperationContract]
        ExchangeBulkUserPDto CreateSingleUserUsingBulk(ExchangeBulkUserPDto userToCreate, ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oGProperties, string szOrgOU);

        #endregion CreateUserMailbox

        #region Mailbox OOF Settings

        /// <summary>
        /// Sets Mailbox OOF auto reply.
        /// </summary>
        /// <param name="mailboxInfo">Mailbox mailboxInfo to enable autoreply.</param>
        /// <returns>StatusPDto object with retStatus property to save the mailbox autoreply status.</returns>
        [OperationContract]
        StatusPDto SetMailboxAutoReplyConfiguration(ExchangeMailboxOutOfOfficePDto mailboxInfo);

        /// <summary>
        /// Gets Mailbox OOF auto reply configuration.
        /// </summary>
        /// <param name="mailboxInfo">Mailbox mailboxInfo to get autoreply configuration.</param>
        /// <returns>ExchangeMailboxOutOfOfficePDto object with retStatus property to save the mailbox autoreply configuration.</returns>
        [OperationContract]
        ExchangeMailboxOutOfOfficePDto GetMailboxAutoReplyConfiguration(ExchangeMailboxSettingsPDto mailboxInfo);
        #endregion

        #region Update Bulk User
        /// <summary>
        /// Takes and returns ExchangeBulkUpdateUserListPDto. Per-user results are available only in
        /// the returned copy; the two bulk policy updates below follow the same pattern.
        /// </summary>
        [OperationContract]
        ExchangeBulkUpdateUserListPDto UpdateBulkUserSettings(ExchangeBulkUpdateUserListPDto mailboxInfo);

        /// <summary>
        /// Export and import each take their own request type, while the two status reads share
        /// ExgMbImportExportReqStatInputPDto as input.
        /// </summary>
        [OperationContract]
        StatusPDto CreateMailboxExportRequest(ExchangeMailboxExportRequestPDto pDto);

        [OperationContract]
        StatusPDto CreateMailboxImportRequest(ExchangeMailboxImportRequestPDto pDto);

        [OperationContract]
        ExgMbExportReqStatPDto GetExgMbExportReqStat(ExgMbImportExportReqStatInputPDto pDto);

        [OperationContract]
        ExgMbImportReqStatPDto GetExgMbImportReqStat(ExgMbImportExportReqStatInputPDto pDto);

        /// <summary>
        /// Set and Get both take and return ExchangeMailboxUserPhotoPdto, but RemoveUserPhoto
        /// returns only a StatusPDto.
        /// </summary>
        [OperationContract]
        ExchangeMailboxUserPhotoPdto SetUserPhoto(ExchangeMailboxUserPhotoPdto exchangeMailboxUserPhotoPdto);

        [OperationContract]
        ExchangeMailboxUserPhotoPdto GetUserPhoto(ExchangeMailboxUserPhotoPdto exchangeMailboxUserPhotoPdto);

        [OperationContract]
        StatusPDto RemoveUserPhoto(ExchangeMailboxUserPhotoPdto exchangeMailboxUserPhotoPdto);

        [OperationContract]
        StatusPDto ChangeMailboxType(ExchangeChangeMailboxTypePDto changeMailboxTypePDto);

        #endregion Update Bulk User

        #region AccountExpireDate
        /// <summary>
        /// Set and Get both take ExchangeUpdateAccountExpiryDatePDto; Get returns the filled-in
        /// copy of the same type.
        /// </summary>
        [OperationContract]
        StatusPDto SetAccountExpiryDate(ExchangeUpdateAccountExpiryDatePDto accountExpiryDatePDto);

        [OperationContract]
        ExchangeUpdateAccountExpiryDatePDto GetAccountExpiryDate(ExchangeUpdateAccountExpiryDatePDto accountExpiryDatePDto);

        #endregion AccountExpireDate

        #region AccountControlSetting
        /// <summary>
        /// Takes ExchangeUpdateAccountControlPDto and returns only a status.
        /// </summary>
        [OperationContract]
        StatusPDto SetUserAccountControl(ExchangeUpdateAccountControlPDto accountControlPDto);
        #endregion AccountControlSetting

        #region EmailSignature
        /// <summary>
        /// Get and Set both take and return ExchangeMailboxEmailSignaturePDto, so the result of Set
        /// is a fresh object rather than the caller's instance.
        /// </summary>
        [OperationContract]
        ExchangeMailboxEmailSignaturePDto GetEmailSignature(ExchangeMailboxEmailSignaturePDto pDto);

        [OperationContract]
        ExchangeMailboxEmailSignaturePDto SetEmailSignature(ExchangeMailboxEmailSignaturePDto pDto);
        #endregion

        #endregion User Mailbox

        #region dynamic distribution group

        /// <summary>
        /// Create and RemoveDynamicList take ExchangeDynamicGroupSettingPDto, while the settings
        /// and rule updates take ExchangeDynamicGroupUpdateSettingsPDto.
        /// </summary>
        [OperationContract]
        StatusPDto CreateDynamicList(ExchangeDynamicGroupSettingPDto pDto);

        [OperationContract]
        StatusPDto UpdateDynamicListSettings(ExchangeDynamicGroupUpdateSettingsPDto pDto);

        [OperationContract]
        StatusPDto UpdateDynamicListRules(ExchangeDynamicGroupUpdateSettingsPDto pDto);

        /// <summary>
        /// The only dynamic-list operation with a plain string naming the item it acts on.
        /// </summary>
        [OperationContract]
        StatusPDto RemoveDynamicListRule(ExchangeDynamicGroupUpdateSettingsPDto groupInfo, string ruleName);

        /// <summary>
        /// Settings and rules reads each take and return the same type, so a fetched object can be
        /// changed and read again in the same form.
        /// </summary>
        [OperationContract]
        ExchangeDynamicListAdvPropPDto GetDynamicListSettings(ExchangeDynamicListAdvPropPDto pPDto);

        [OperationContract]
        ExchangeDynamicGroupRulesPDto GetDynamicListRules(ExchangeDynamicGroupRulesPDto pDto);

        /// <summary>
        /// Unlike GetListMembers, this names the list by a string beside the general settings, not
        /// through ExchangeGroupSettingPDto.
        /// </summary>
        [OperationContract]
        MemberListPDto GetDynamicListMembers(ExchangeSettingsPDto settingPDto, string listName);

        /// <summary>
        /// Address, sender and permission calls for dynamic lists take the same
        /// ExchangeGroupSettingPDto as static lists.
        /// </summary>
        [OperationContract]
        EmailAddressListPDto GetDynamicListEmailAddresses(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto AddDynamicListEmailAddress(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto DeleteDynamicListEmailAddress(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto SetDynamicListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        ExchangeRecipientListPDto GetDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto AddDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        ExchangeRecipientListPDto GetDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto AddDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto RemoveDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        ExchangeRecipientListPDto GetDynamicListsSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto AddDynamicListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto RemoveDynamicListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        /// <summary>
        /// Stands apart from its Add and Get partners further up, but has the same parameter shape.
        /// </summary>
        [OperationContract]
        StatusPDto RemoveDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        [OperationContract]
        StatusPDto AddDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers);

        [OperationContract]
        StatusPDto RemoveDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers);

        [OperationContract]
        ExchangePermissionUserListPDto GetDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        ExchangeDistributionGroupListPDto GetAllDynamicLists(ExchangeGroupSettingPDto groupInfo);

        [OperationContract]
        StatusPDto RemoveDynamicList(ExchangeDynamicGroupSettingPDto groupInfo);

        #endregion dynamic distribution group

        #region content filtering

        /// <summary>
        /// The only operation that takes ContentFilterPDto.
        /// </summary>
        [OperationContract]
        StatusPDto SetContentFilteringSettings(ContentFilterPDto filterPDto);

        #endregion

        #region Org Validation

        /// <summary>
        /// Same parameter and return type as CheckVirtualOrganizationExists; only the operation
        /// names tell the two apart.
        /// </summary>
        [OperationContract]
        StatusPDto CheckOrganizationExist(ExchangeOrganizationPDto orgInfo);

        #endregion

        #region Address Lists

        /// <summary>
        /// The only operation that returns void. It is not marked one-way, so the caller still
        /// waits for the reply, but it receives no status object; a failure can surface only as a
        /// fault or exception.
        /// </summary>
        [OperationContract]
        void UpdateOrganizationAddressLists(ExchangeSettingsPDto orgDrtails, string orgName);

        #endregion Address Lists

        #region OWAPolicy
        /// <summary>
        /// The update takes MailboxOWAPolicySettingsPDto, the same type GetUserOWASettings returns.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateMailboxOWAPolicy(MailboxOWAPolicySettingsPDto owaSettingsPDto);

        [OperationContract]
        MailboxOWAPolicySettingsPDto GetUserOWASettings(ExchangeMailboxSettingsPDto mbxSettingsPDto);

        [OperationContract]
        OWAMailboxPolicyListPDto GetAllOWAMailboxPolicies(ExchangeSettingsPDto exchangeSettingsPDto);

        /// <summary>
        /// Same signature as GetAllOWAMailboxPolicies; the two differ only in operation name.
        /// </summary>
        [OperationContract]
        OWAMailboxPolicyListPDto GetOWAMailboxPolicies(ExchangeSettingsPDto exchangeSettingsPDto);

        [OperationContract]
        ExchangeBulkUpdateUserListPDto UpdateBulkUserOWAPolicySettings(
            ExchangeBulkUpdateUserListPDto mailboxInfo);

        [OperationContract]
        OWAMailboxPolicyPDto GetOWAPolicySetting(ExchangePolicySettingPDto policyPDto);
        #endregion

        #region Active Sync
        [OperationContract]
        ExchangeBulkUpdateUserListPDto UpdateBulkUserASyncPolicySettings(ExchangeBulkUpdateUserListPDto mailboxInfo);
        #endregion

        #region Mailflow Rules
        /// <summary>
        /// Takes and returns ExchangeMailflowPDto. The created rule's details arrive in the
        /// returned object, not in the one passed in.
        /// </summary>
        [OperationContract]
        ExchangeMailflowPDto CreateMailflowRule(ExchangeMailflowPDto mailflowRule);

        [OperationContract]
        ExchangeMailflowPDto GetMailflowRule(ExchangeMailflowPDto mailflowRule);

        [OperationContract]
        StatusPDto DeleteMailflowRule(ExchangeMailflowPDto mailflowRule);

        /// <summary>
        /// One operation covers both directions with no separate flag, so the direction can come
        /// only from ExchangeMailflowPDto.
        /// </summary>
        [OperationContract]
        StatusPDto EnableDisableMailFlowRule(ExchangeMailflowPDto mailflowRule);
        #endregion

        #region DisabledMbxExists

        /// <summary>
        /// Takes the mailbox settings object and answers through a StatusPDto, like the other
        /// existence checks.
        /// </summary>
        [OperationContract]
        StatusPDto CheckDisabledMbxExists(ExchangeMailboxSettingsPDto mailboxPDto);
        #endregion
    }
}
