/*
 * Declares the contract for managing an Exchange tenant, as its method names describe: mail
 * domains, user and resource mailboxes, distribution lists, contacts, public folders, mobile
 * device policies, migration batches and per-object settings. Every operation is abstract and
 * holds no logic here. Each takes request DTOs from the Provisioning Dtos namespaces and returns
 * either a StatusPDto for a change or a typed list or detail DTO for a read. The only shared state
 * is the protected logger field, which subclasses have to set themselves.
 */
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Office365;

namespace BRARENEX.Worker.Office365.Base
{
    /// <summary>
    /// Has no constructor and no concrete member, so a subclass must override every method below
    /// before it can be instantiated; adding an abstract member here forces every existing subclass
    /// to implement it, and removing one breaks any subclass that declares it with override.
    /// </summary>
    public abstract class ExchangeBase
    {
        #region Protected Data Members

        /// <summary>
        /// Starts null and is never assigned in this class, so a subclass has to set it before any
        /// override logs through it; calling an instance member on it while it is still null throws
        /// NullReferenceException.
        /// </summary>
        protected HcLogger _log = null;

        #endregion

        #region Organization Mail Domain Methods

        /// <summary>
        /// Domain add and delete take ExchangeMailDomainPDto and report their outcome through the
        /// returned StatusPDto, not through a changed domain object.
        /// </summary>
        public abstract StatusPDto AddOrganizationMailDomain(ExchangeMailDomainPDto domainInfo);
        public abstract StatusPDto DeleteOrganizationMailDomain(ExchangeMailDomainPDto domainInfo);
        /// <summary>
        /// Confirm and existence checks also return StatusPDto, so the yes or no answer of
        /// CheckMailDomainExists has to be carried inside that status object, in whatever form the
        /// override chooses.
        /// </summary>
        public abstract StatusPDto ConfirmMailDomain(ExchangeMailDomainPDto domainInfo);
        public abstract StatusPDto CheckMailDomainExists(ExchangeMailDomainPDto domainInfo);
        /// <summary>
        /// Both listing calls take no argument and return the same list type, so callers can handle
        /// verified and unverified results alike; any scoping beyond that lives in the override.
        /// </summary>
        public abstract ExchangeMailDomainListPDto GetMailDomains();
        public abstract ExchangeMailDomainListPDto GetUnverifiedMailDomains();
        /// <summary>
        /// Unlike the other domain calls, this one returns an ExchangeMailDomainPDto, taking one
        /// domain in and handing back a domain object that carries its DNS record data.
        /// </summary>
        public abstract ExchangeMailDomainPDto GetUnverifiedMailDomainDnsRecord(ExchangeMailDomainPDto mailDomainPDto);

        #endregion

        #region User Mailbox Methods

        /// <summary>
        /// Every mailbox method below targets a mailbox through ExchangeMailboxSettingsPDto; reads
        /// return a dedicated DTO per kind of data, while changes return StatusPDto.
        /// </summary>
        public abstract StatusPDto DeleteUser(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract ExchangeRecipientListPDto GetAllListsOfUser(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract ExchangeMailboxForwardingPDto GetUserForwardingAddress(ExchangeMailboxSettingsPDto mailboxInfo);
        /// <summary>
        /// The update takes the same ExchangeMailboxForwardingPDto type that
        /// GetUserForwardingAddress returns, so a caller can read, edit and write back one object;
        /// it has no separate mailbox argument, so the target must be inside that DTO.
        /// </summary>
        public abstract StatusPDto UpdateUserForwardingAddress(ExchangeMailboxForwardingPDto forwardingInfo);
        public abstract ExchangeMailboxStatsPDto GetUserStatistics(ExchangeMailboxSettingsPDto mailboxInfo);
        /// <summary>
        /// Takes its own password DTO rather than mailbox settings, so the mailbox to change has to
        /// be identified inside ExchangeMailboxPasswordPDto.
        /// </summary>
        public abstract StatusPDto ChangeUserPassword(ExchangeMailboxPasswordPDto userMailboxPasswordPDto);

        #region Mailbox Email Addresses Methods

        /// <summary>
        /// The add, delete and set-primary calls have no separate address parameter, so the address
        /// to act on has to travel inside ExchangeMailboxSettingsPDto.
        /// </summary>
        public abstract EmailAddressListPDto GetUserEmailAddresses(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract StatusPDto AddUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract StatusPDto DeleteUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract StatusPDto SetPrimaryEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo);

        #endregion

        #region Mailbox Message Delivery Methods

        /// <summary>
        /// Accepted, rejected and send-on-behalf senders each follow the same trio: a getter
        /// returning ExchangeRecipientListPDto and add and remove calls taking that same type, so
        /// entries from a get can be passed straight to a remove.
        /// </summary>
        public abstract ExchangeRecipientListPDto GetUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract StatusPDto AddUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers);
        public abstract StatusPDto RemoveUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers);

        public abstract ExchangeRecipientListPDto GetUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract StatusPDto AddUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers);
        public abstract StatusPDto RemoveUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers);

        public abstract ExchangeRecipientListPDto GetUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract StatusPDto AddUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers);
        public abstract StatusPDto RemoveUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers);

        #endregion

        #region Mailbox Delegation Methods

        /// <summary>
        /// Full access reads and adds use ExchangePermissionUserListPDto, but removal takes
        /// ExchangeRecipientListPDto, so entries read from the getter must be turned into
        /// recipients before they can be passed to the remove call.
        /// </summary>
        public abstract ExchangePermissionUserListPDto GetUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract StatusPDto AddUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangePermissionUserListPDto permissionUsers);
        public abstract StatusPDto RemoveUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers);

        /// <summary>
        /// Send-as is arranged the other way round: add and remove both take
        /// ExchangeRecipientListPDto, while the getter returns ExchangePermissionUserListPDto.
        /// </summary>
        public abstract StatusPDto AddUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers);
        public abstract StatusPDto RemoveUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers);
        public abstract ExchangePermissionUserListPDto GetUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo);

        #endregion

        #region Mailbox Archiving Methods

        /// <summary>
        /// Creating an archive takes only the mailbox; turning it on or off is a separate call
        /// whose bool selects the state, and the getter returns a list DTO rather than a single
        /// setting.
        /// </summary>
        public abstract StatusPDto CreateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract StatusPDto UpdateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo, bool isEnabled);
        public abstract ExchangeArchiveMailboxListPDto GetArchiveMailboxSetting(ExchangeMailboxSettingsPDto mailboxInfo);

        #endregion

        #region Resource Mailbox Methods

        /// <summary>
        /// Resource mailbox creation reuses ExchangeMailboxSettingsPDto, while the listing call is
        /// scoped by an ExchangeOrganizationPDto instead of a mailbox.
        /// </summary>
        public abstract StatusPDto CreateResourceMailbox(ExchangeMailboxSettingsPDto mbxSettingsPDto);
        /// <summary>
        /// Sits among the resource mailbox calls but takes an OrganizationalUnitPDto and, like the
        /// other checks, answers only through StatusPDto.
        /// </summary>
        public abstract StatusPDto CheckPublicFolderExists(OrganizationalUnitPDto orgUnitPDto);
        public abstract ResourceMailboxListPDto GetResourceMailboxList(ExchangeOrganizationPDto exgOrgPDto);
        /// <summary>
        /// Delegates are added and removed as ExchangeRecipientListPDto but read back as
        /// ResourceDelegateListPDto, so results from the getter are not directly the type add and
        /// remove accept.
        /// </summary>
        public abstract StatusPDto AddDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers);
        public abstract ResourceDelegateListPDto GetDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto);
        public abstract StatusPDto RemoveDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers);

        #region Booking Policy Methods

        /// <summary>
        /// Booking policy users come in three sets (book-in, request-in and out); in each set, add
        /// and remove take ExchangeRecipientListPDto and the getter returns PolicyUserListPDto.
        /// </summary>
        public abstract StatusPDto AddResourceMailboxBookInPolicyRequest(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);
        public abstract PolicyUserListPDto GetResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto);
        public abstract StatusPDto RemoveResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);

        public abstract StatusPDto AddResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);
        public abstract PolicyUserListPDto GetResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto);
        public abstract StatusPDto RemoveResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);

        public abstract StatusPDto AddResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);
        public abstract PolicyUserListPDto GetResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto);
        public abstract StatusPDto RemoveResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers);

        #endregion

        #endregion

        #endregion

        #region Mobile Device Policy Methods

        /// <summary>
        /// Device policy calls mix their inputs: the update takes a MailboxActiveSyncSettingsPDto
        /// that must carry its own target, the per-user read takes mailbox settings, and the two
        /// tenant-wide reads take nothing.
        /// </summary>
        public abstract StatusPDto UpdateUserActiveSyncSettings(MailboxActiveSyncSettingsPDto asSettingsPDto);
        public abstract ActiveSyncPolicyListPDto GetAllActiveSyncPoliciesSettings();
        public abstract MailboxActiveSyncSettingsListPDto GetUserActiveSyncSettings(ExchangeMailboxSettingsPDto mbxSettingsPDto);
        /// <summary>
        /// Returns the same list type as GetUserActiveSyncSettings, not the
        /// ActiveSyncPolicyListPDto that GetAllActiveSyncPoliciesSettings returns.
        /// </summary>
        public abstract MailboxActiveSyncSettingsListPDto GetActiveSyncPolicies();
        /// <summary>
        /// Looks up a single policy from an ActiveSyncPolicySettingPDto and returns it as an
        /// ActiveSyncPolicyPDto.
        /// </summary>
        public abstract ActiveSyncPolicyPDto GetActiveSyncPolicySettings(ActiveSyncPolicySettingPDto activeSyncPolicySto);

        #endregion

        #region Security Groups / Lists Methods

        /// <summary>
        /// List calls target a list through ExchangeGroupSettingPDto; list creation and removal
        /// return only StatusPDto.
        /// </summary>
        public abstract StatusPDto CreateList(ExchangeGroupSettingPDto groupInfo);
        public abstract StatusPDto RemoveList(ExchangeGroupSettingPDto groupInfo);
        /// <summary>
        /// The single-member add and remove have no member parameter, so the member must travel
        /// inside the group DTO, while the bulk variants take a separate MemberListPDto.
        /// </summary>
        public abstract StatusPDto AddMemberToList(ExchangeGroupSettingPDto groupInfo);
        public abstract StatusPDto AddMemberToListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto);
        public abstract StatusPDto RemoveMemberFromList(ExchangeGroupSettingPDto groupInfo);
        public abstract StatusPDto RemoveMemberFromListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto);
        /// <summary>
        /// Returns the same MemberListPDto type that the bulk calls accept, so members that were
        /// read can be fed back into a bulk remove.
        /// </summary>
        public abstract MemberListPDto GetListMembers(ExchangeGroupSettingPDto groupInfo);
        /// <summary>
        /// Takes a group DTO even though it returns a collection, so any scoping it applies comes
        /// from fields of that DTO.
        /// </summary>
        public abstract ExchangeDistributionGroupListPDto GetAllLists(ExchangeGroupSettingPDto groupInfo);
        /// <summary>
        /// The membership test takes a mailbox DTO rather than a group DTO, so the group to test
        /// against has to be carried in mailbox settings; the answer comes back through StatusPDto.
        /// </summary>
        public abstract StatusPDto IsUserMemberOfGroup(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract StatusPDto UpdateListAdministrator(ExchangeGroupSettingPDto groupInfo);

        #region List Email Addresses Meehods

        /// <summary>
        /// Takes no argument and returns StatusPDto, so the count can reach callers only through
        /// fields of that status object.
        /// </summary>
        public abstract StatusPDto GetListCount();
        /// <summary>
        /// Mirrors the mailbox address calls: the add, delete and set-primary calls take only the
        /// group DTO, which must carry the address.
        /// </summary>
        public abstract EmailAddressListPDto GetListEmailAddresses(ExchangeGroupSettingPDto groupInfo);
        public abstract StatusPDto AddListEmailAddress(ExchangeGroupSettingPDto groupInfo);
        public abstract StatusPDto DeleteListEmailAddress(ExchangeGroupSettingPDto groupInfo);
        public abstract StatusPDto SetListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo);

        #endregion

        #region List Message Delivery Methods

        /// <summary>
        /// List delivery calls repeat the mailbox trios with the group DTO as target; the
        /// send-on-behalf getter is spelled GetListsSendOnBehalfUsers, unlike its add and remove
        /// counterparts.
        /// </summary>
        public abstract ExchangeRecipientListPDto GetListAcceptedSenders(ExchangeGroupSettingPDto groupInfo);
        public abstract StatusPDto AddListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);
        public abstract StatusPDto RemoveListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        public abstract ExchangeRecipientListPDto GetListRejectedSenders(ExchangeGroupSettingPDto groupInfo);
        public abstract StatusPDto AddListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);
        public abstract StatusPDto RemoveListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        public abstract ExchangeRecipientListPDto GetListsSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo);
        public abstract StatusPDto AddListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);
        public abstract StatusPDto RemoveListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers);

        #endregion

        #region List Permissions Methods

        /// <summary>
        /// List send-as matches mailbox send-as: recipients go in and permission users come out.
        /// </summary>
        public abstract StatusPDto AddListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers);
        public abstract StatusPDto RemoveListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers);
        public abstract ExchangePermissionUserListPDto GetListSendAsPermission(ExchangeGroupSettingPDto groupInfo);

        #endregion

        #endregion

        #region Contacts Methods

        /// <summary>
        /// Contacts are targeted through ExchangeContactSettingPDto; deleting and disabling a
        /// contact are separate calls.
        /// </summary>
        public abstract StatusPDto CreateContact(ExchangeContactSettingPDto contactInfo);
        public abstract StatusPDto DeleteContact(ExchangeContactSettingPDto contactInfo);
        public abstract StatusPDto DisableContact(ExchangeContactSettingPDto contactInfo);
        /// <summary>
        /// GetContactsEx and GetContacts share their parameter and return types, so nothing in the
        /// signatures tells them apart; only the overrides differ.
        /// </summary>
        public abstract ExchangeContactsListPDto GetContactsEx(ExchangeContactSettingPDto contactInfo);
        public abstract ExchangeContactsListPDto GetContacts(ExchangeContactSettingPDto contactInfo);

        #region Contacts Message Delivery Methods
        /// <summary>
        /// Contacts have accepted and rejected sender lists but no send-on-behalf list; szSenders
        /// is a recipient list DTO, and the getters use the GetMailContact prefix.
        /// </summary>
        public abstract StatusPDto AddContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders);
        public abstract StatusPDto RemoveContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders);
        public abstract ExchangeRecipientListPDto GetMailContactAcceptedSenders(ExchangeContactSettingPDto contactInfo);

        public abstract StatusPDto AddContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders);
        public abstract StatusPDto RemoveContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders);
        public abstract ExchangeRecipientListPDto GetMailContactRejectedSenders(ExchangeContactSettingPDto contactInfo);
        #endregion

        #region Contacts Email Addresses Methods

        /// <summary>
        /// Contact address removal is named RemoveContactEmailAddress, whereas the mailbox, list
        /// and public folder versions are named Delete.
        /// </summary>
        public abstract EmailAddressListPDto GetContactEmailAddresses(ExchangeContactSettingPDto contactInfo);
        public abstract StatusPDto AddContactEmailAddress(ExchangeContactSettingPDto contactInfo);
        public abstract StatusPDto RemoveContactEmailAddress(ExchangeContactSettingPDto contactInfo);
        public abstract StatusPDto SetContactPrimaryEmailAddress(ExchangeContactSettingPDto contactInfo);

        #endregion

        #endregion

        #region Public Folder Methods

        /// <summary>
        /// Public folder calls target a folder through ExchangePFSettingPDto; CreatePublicFolder
        /// and CreatePublicFolderEx share a signature, so the types do not separate them.
        /// </summary>
        public abstract StatusPDto CreatePublicFolder(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto CreatePublicFolderEx(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto DeletePublicFolder(ExchangePFSettingPDto pfInfo);

        #region Public Folder Client Permissions Methods

        /// <summary>
        /// Permission add, remove and update take only the folder DTO, so the user and rights must
        /// be inside it; reads return ExchangePFUsersListPDto.
        /// </summary>
        public abstract StatusPDto AddPublicFolderClientPermission(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto RemovePublicFolderClientPermission(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto UpdatePublicFolderClientPermission(ExchangePFSettingPDto pfInfo);
        public abstract ExchangePFUsersListPDto GetPublicFolderClientPermission(ExchangePFSettingPDto pfInfo);

        #endregion

        #region Public Folder Email Address Methods

        /// <summary>
        /// Mail-enabling and mail-disabling are separate calls, each answered through StatusPDto.
        /// </summary>
        public abstract StatusPDto MailEnablePublicFolder(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto MailDisablePublicFolder(ExchangePFSettingPDto pfInfo);

        /// <summary>
        /// Returns a single EmailAddressPDto, while GetPublicFolderEmailAddresses returns the
        /// address list type shared with mailboxes, lists and contacts.
        /// </summary>
        public abstract EmailAddressPDto GetPFEmailAddress(ExchangePFSettingPDto pfInfo);
        public abstract ExchangePublicFolderPDto GetPFType(ExchangePFSettingPDto pfInfo);
        /// <summary>
        /// Takes one folder DTO but returns ExchangePublicFoldersListPDto, a list.
        /// </summary>
        public abstract ExchangePublicFoldersListPDto GetPublicFoldersQuota(ExchangePFSettingPDto pfInfo);

        #region Public Folder Email Addresses Methods
        public abstract EmailAddressListPDto GetPublicFolderEmailAddresses(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto AddPublicFolderEmailAddress(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto DeletePublicFolderEmailAddress(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto SetPublicFolderPrimaryEmailAddress(ExchangePFSettingPDto pfInfo);
        #endregion

        #region Public Folder Message Delivery Methods
        public abstract ExchangeRecipientListPDto GetPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto AddPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers);
        public abstract StatusPDto RemovePublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers);

        public abstract ExchangeRecipientListPDto GetPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto AddPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers);
        public abstract StatusPDto RemovePublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers);

        /// <summary>
        /// Folder forwarding is read as PfForwardingListPDto but written with the folder DTO plus
        /// an ExchangeMailboxForwardingPDto, so here the read and write types differ, unlike user
        /// forwarding.
        /// </summary>
        public abstract PfForwardingListPDto GetPublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto UpdatePublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo, ExchangeMailboxForwardingPDto forwardingInfo);
        #endregion

        #endregion

        #region Public Folder Mailboxes Methods

        /// <summary>
        /// The hierarchy flag is a separate bool parameter rather than a field of the DTO, so the
        /// caller chooses it for each mailbox it creates.
        /// </summary>
        public abstract StatusPDto CreatePublicFolderMailbox(ExchangePFSettingPDto pfInfo, bool bIsExcludedFromServingHierarchy);

        public abstract StatusPDto DeletePublicFolderMailbox(ExchangePFSettingPDto pfInfo);
        public abstract ExchangeRecipientListPDto GetPublicFolderMailboxes(ExchangePFSettingPDto pfInfo);
        /// <summary>
        /// Shares its signature with GetPublicFolderMailboxes, so the two differ only in their
        /// overrides.
        /// </summary>
        public abstract ExchangeRecipientListPDto GetPublicFolderMailboxesEx(ExchangePFSettingPDto pfInfo);

        #endregion

        #region Permissions Management Methods

        /// <summary>
        /// SetPublicFolderPermissionsForUser takes a mailbox DTO rather than a folder DTO, while
        /// SetPFPermissionForDomainUsers takes a folder DTO and no user list.
        /// </summary>
        public abstract StatusPDto SetPublicFolderPermissionsForUser(ExchangeMailboxSettingsPDto mbxSettingsPDto);
        public abstract StatusPDto SetPFPermissionForDomainUsers(ExchangePFSettingPDto pfInfo);
        #endregion

        #endregion

        #region Hybrid Deployment Methods

        #region Migration Endpoint Methods

        /// <summary>
        /// Endpoint creation takes its settings in one DTO and reports only a status.
        /// </summary>
        public abstract StatusPDto CreateHybridMigrationEndpoint(ExchangeMigrationEndpointPDto migrationEndpointPDto);

        #endregion

        #region Migration Batches Methods

        /// <summary>
        /// Migration batches are identified by plain string names rather than DTOs, and batch
        /// listing is scoped by an endpoint name string.
        /// </summary>
        public abstract MigrationBatchListPDto GetMigrationBatches(string endpointName);
        public abstract MigrationBatchInfoPDto GetMigrationBatchDetail(string batchName);

        /// <summary>
        /// Start, complete and remove each take only a batch name and return StatusPDto; nothing in
        /// this class enforces an order among them.
        /// </summary>
        public abstract StatusPDto StartMigrationBatch(string batchName);
        public abstract StatusPDto CompleteMigrationBatch(string batchName);
        public abstract StatusPDto RemoveMigrationBatch(string batchName);
        /// <summary>
        /// Creation is the only batch call that takes a DTO instead of a name.
        /// </summary>
        public abstract StatusPDto CreateMigrationBatch(NewMigrationBatchPDto batch);

        #endregion

        #region Migration Users Methods
        /// <summary>
        /// Migration users are listed per batch name and removed one at a time by a single user
        /// string.
        /// </summary>
        public abstract MigrationUserListPDto GetMigrationUsers(string batchName);
        public abstract StatusPDto RemoveMigrationUser(string migrationUser);
        #endregion 

        #region Settings Methods
        /// <summary>
        /// Most settings calls come as a getter and an updater, where the updater accepts the DTO
        /// type the getter returns, so one object can be read, edited and written back.
        /// </summary>
        public abstract ExchGeneralPropertiesPDto GetMailboxGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract ExchAdvancePropertiesPDto GetMailboxAdvancedSettings(ExchangeMailboxSettingsPDto mailboxInfo);
        /// <summary>
        /// ExchAdvancePropertiesPDto is shared by the mailbox, list, contact and public folder
        /// updates, so a change to that DTO affects every one of these pairs.
        /// </summary>
        public abstract StatusPDto UpdateMailboxGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oProperties);
        public abstract StatusPDto UpdateMailboxAdvancedSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties);
        /// <summary>
        /// Litigation hold settings have their own DTO rather than the general or advanced property
        /// types.
        /// </summary>
        public abstract LitigationHoldSettingsPDto GetMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo);
        public abstract StatusPDto UpdateMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo, LitigationHoldSettingsPDto settings);
        /// <summary>
        /// The resource mailbox policy pair uses ResourceMailboxPropertiesPDto; the methods are
        /// spelled Maibox as they stand, so search for that spelling.
        /// </summary>
        public abstract StatusPDto UpdateResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ResourceMailboxPropertiesPDto oProperties);
        public abstract ResourceMailboxPropertiesPDto GetResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto);
        public abstract StatusPDto UpdateListSettings(ExchangeGroupSettingPDto groupInfo, ExchAdvancePropertiesPDto oProperties);
        public abstract ExchAdvancePropertiesPDto GetListSettings(ExchangeGroupSettingPDto groupInfo);
        public abstract StatusPDto UpdateContactAdvancedSettings(ExchangeContactSettingPDto contactInfo, ExchAdvancePropertiesPDto oProperties);
        public abstract ExchAdvancePropertiesPDto GetContactAdvancedSettings(ExchangeContactSettingPDto contactInfo);
        public abstract StatusPDto UpdateContactGeneralSettings(ExchangeContactSettingPDto contactInfo, ExchGeneralPropertiesPDto oProperties);
        public abstract ExchGeneralPropertiesPDto GetContactGeneralSettings(ExchangeContactSettingPDto contactInfo);
        /// <summary>
        /// Public folders have three separate settings pairs (folder, mail and folder mailbox), all
        /// using ExchAdvancePropertiesPDto but reached through different methods.
        /// </summary>
        public abstract StatusPDto UpdatePublicFolderSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties);
        public abstract ExchAdvancePropertiesPDto GetPublicFolderSettings(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto UpdatePublicFolderMailSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties);
        public abstract ExchAdvancePropertiesPDto GetPublicFolderMailSettings(ExchangePFSettingPDto pfInfo);
        public abstract ExchAdvancePropertiesPDto GetPFMailboxSettings(ExchangePFSettingPDto pfInfo);
        public abstract StatusPDto UpdatePFMailboxSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties);
        #endregion

        #endregion

    }
}
