/*
 * Routes each Exchange operation through Call. Call gets a worker from ExchangeServerFactory,
 * built from the first DTO and a new Exchange-module HCLogging, runs one lambda on it, and
 * disposes it when the lambda returns or throws. That first DTO chooses the worker and, in most
 * methods, is also the operation's argument; any further arguments pass through unchanged. When
 * the factory yields no worker, the caller gets a fresh object of the method's own result type
 * carrying error code 1001. Filled adapts worker calls that fill a supplied object and answer a
 * separate status. The class has no fields, so calls share no state.
 */
using System;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.ExchangeServer;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Exchange provisioning: each operation builds, per call, the worker that ExchangeServerFactory
    /// makes for the ExchangeServerType and connection settings its DTO carries, and hands on to it.
    /// An unknown server type answers an error status.
    /// </summary>
    public class ExchangeServerService : IExchangeServerService
    {
        /// <summary>
        /// T is inferred from the lambda's result. The StatusPDto and new() constraints let the
        /// no-worker branch build an error object of exactly the type the public method returns, so
        /// every result type routed through here must derive from StatusPDto and have a
        /// parameterless constructor.
        /// </summary>
        private static T Call<T>(ExchangeSettingsPDto settings, Func<ExchangServerBase, T> operation) where T : StatusPDto, new()
        {
            // The using disposes the worker after the lambda finishes, so the caller receives the
            // result only once the worker is gone; nothing returned may depend on it staying open.
            // A null worker is allowed by using, which skips Dispose for null.
            using (ExchangServerBase worker = ExchangeServerFactory.Create(settings, new HCLogging(HCLoggingModule.Exchange)))
            {
                // Example: if the factory answers null for settings whose ExchangeServerType is
                // "Foo", the result is a new T with ErrorCode "1001" and ErrorDesc "Unknown
                // Exchange server type: Foo", and the operation never runs.
                if (worker == null)
                    return new T { ErrorCode = "1001", ErrorDesc = "Unknown Exchange server type: " + settings.ExchangeServerType };
                // Exceptions from the operation are not caught here; they reach the caller after
                // the using has disposed the worker.
                return operation(worker);
            }
        }

        /// <summary>The worker fills the properties it is given and answers a status; the status goes on them.</summary>
        private static T Filled<T>(T properties, Func<T, StatusPDto> fill) where T : StatusPDto
        {
            // fill runs before any check and may already have written into properties, so a failed
            // call can return a partly filled object.
            StatusPDto status = fill(properties);
            // A null status is treated like success and leaves properties as filled; only a
            // non-null status whose IsSuccess is false has its error copied. Example: a status
            // with ErrorCode "E" and IsSuccess false gives properties ErrorCode "E" and the same
            // ErrorDesc.
            if (status != null && !status.IsSuccess)
            {
                properties.ErrorCode = status.ErrorCode;
                properties.ErrorDesc = status.ErrorDesc;
            }
            // properties is returned in every case, so callers must read its own error fields
            // rather than expect an exception.
            return properties;
        }

        /// <summary>
        /// The worker gets no argument; the connection built from exchangeSettingsPDto is what gets
        /// tested. When there is no worker, the answer is a StatusPDto with code 1001, and no
        /// server is reached.
        /// </summary>
        public StatusPDto CheckConnectivity(ExchangeSettingsPDto exchangeSettingsPDto)
        {
            return Call(exchangeSettingsPDto, w => w.CheckConnectivity());
        }

        /// <summary>
        /// Like the server listings that follow, the worker is called without arguments and answers
        /// from its connection. With no worker, a fresh DomainControllerListPDto carrying only the
        /// 1001 error comes back.
        /// </summary>
        public DomainControllerListPDto GetDomainControllers(ExchangeSettingsPDto exchangeSettingsPDto)
        {
            return Call(exchangeSettingsPDto, w => w.GetDomainControllers());
        }

        public ExchangeServerListPDto GetClientAccessServers(ExchangeSettingsPDto exchangeSettingsPDto)
        {
            return Call(exchangeSettingsPDto, w => w.GetClientAccessServers());
        }

        public ExchangeServerListPDto GetExchangeServers(ExchangeSettingsPDto exchangeSettingsPDto)
        {
            return Call(exchangeSettingsPDto, w => w.GetExchangeServers());
        }

        public ExchangeServerListPDto GetMailboxServers(ExchangeSettingsPDto exchangeSettingsPDto)
        {
            return Call(exchangeSettingsPDto, w => w.GetMailboxServers());
        }

        public ExchangeServerListPDto GetPublicFolderServers(ExchangeSettingsPDto exchangeSettingsPDto)
        {
            return Call(exchangeSettingsPDto, w => w.GetPublicFolderServers());
        }

        /// <summary>
        /// orgInfo both configures the worker's connection and names the organization. The
        /// organization and mail-domain calls that follow pass their DTO the same double way.
        /// </summary>
        public StatusPDto CreateVirtualOrganization(ExchangeOrganizationPDto orgInfo)
        {
            return Call(orgInfo, w => w.CreateVirtualOrganization(orgInfo));
        }

        public StatusPDto DeleteVirtualOrganization(ExchangeOrganizationPDto orgInfo)
        {
            return Call(orgInfo, w => w.DeleteVirtualOrganization(orgInfo));
        }

        public StatusPDto CheckVirtualOrganizationExists(ExchangeOrganizationPDto orgInfo)
        {
            return Call(orgInfo, w => w.CheckVirtualOrganizationExists(orgInfo));
        }

        /// <summary>
        /// Existence is answered as a StatusPDto, and how a missing domain shows in it is decided
        /// by the worker.
        /// </summary>
        public StatusPDto CheckMailDomainExists(ExchangeMailDomainPDto domainInfo)
        {
            return Call(domainInfo, w => w.CheckMailDomainExists(domainInfo));
        }

        public StatusPDto AddOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            return Call(domainInfo, w => w.AddOrganizationMailDomain(domainInfo));
        }

        public StatusPDto ImportOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            return Call(domainInfo, w => w.ImportOrganizationMailDomain(domainInfo));
        }

        public StatusPDto DeleteOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            return Call(domainInfo, w => w.DeleteOrganizationMailDomain(domainInfo));
        }

        public StatusPDto DeleteMailDomainRecipients(ExchangeMailDomainPDto domainInfo)
        {
            return Call(domainInfo, w => w.DeleteMailDomainRecipients(domainInfo));
        }

        public StatusPDto UpdateMailDomainType(ExchangeMailDomainPDto domainInfo)
        {
            return Call(domainInfo, w => w.UpdateMailDomainType(domainInfo));
        }

        /// <summary>
        /// Needs only the connection, since the worker method takes no argument.
        /// </summary>
        public ActiveSyncPolicyListPDto GetAllActiveSyncPoliciesSettings(ExchangeSettingsPDto exchangeSettingsPDto)
        {
            return Call(exchangeSettingsPDto, w => w.GetAllActiveSyncPoliciesSettings());
        }

        /// <summary>
        /// MailboxActiveSyncSettingsPDto is accepted by Call as settings, so it carries the
        /// connection as well as the values to write.
        /// </summary>
        public StatusPDto UpdateUserActiveSyncSettings(MailboxActiveSyncSettingsPDto asSettingsPDto)
        {
            return Call(asSettingsPDto, w => w.UpdateUserActiveSyncSettings(asSettingsPDto));
        }

        public MailboxActiveSyncSettingsListPDto GetUserActiveSyncSettings(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return Call(mbxSettingsPDto, w => w.GetUserActiveSyncSettings(mbxSettingsPDto));
        }

        public ExchangeDatabaseListPDto GetMailboxDatabases(ExchangeSettingsPDto exchangeSettingsPDto)
        {
            return Call(exchangeSettingsPDto, w => w.GetMailboxDatabases());
        }

        /// <summary>
        /// Answers MailboxStatusPDto. With no worker, this is a new MailboxStatusPDto with only the
        /// 1001 error set.
        /// </summary>
        public MailboxStatusPDto CreateUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.CreateUser(mailboxInfo));
        }

        public StatusPDto DeleteUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.DeleteUser(mailboxInfo));
        }

        public ExchGeneralPropertiesPDto GetUserGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // The worker fills a new ExchGeneralPropertiesPDto through Filled. When Call finds no
            // worker, its own 1001 object is returned and Filled never runs.
            return Call(mailboxInfo, w => Filled(new ExchGeneralPropertiesPDto(), p => w.GetUserSettings(mailboxInfo, p)));
        }

        /// <summary>
        /// mailboxInfo chooses the worker and the mailbox, and oProperties carries the values.
        /// UpdateUserAdvSettings calls the same UpdateUserSettings name with
        /// ExchAdvancePropertiesPDto, so the properties type decides what is written.
        /// </summary>
        public StatusPDto UpdateUserGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oProperties)
        {
            return Call(mailboxInfo, w => w.UpdateUserSettings(mailboxInfo, oProperties));
        }

        public ExchAdvancePropertiesPDto GetUserAdvSettings(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // Same flow as GetUserGeneralSettings with an empty ExchAdvancePropertiesPDto. That
            // object's type is the only thing that distinguishes this GetUserSettings call from
            // the general one.
            return Call(mailboxInfo, w => Filled(new ExchAdvancePropertiesPDto(), p => w.GetUserSettings(mailboxInfo, p)));
        }

        public StatusPDto UpdateUserAdvSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Call(mailboxInfo, w => w.UpdateUserSettings(mailboxInfo, oProperties));
        }

        public StatusPDto UpdateUserPasswordResetSetting(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.UpdateUserPasswordResetSetting(mailboxInfo));
        }

        /// <summary>
        /// Its values come in an ExchAdvancePropertiesPDto, the same type the advanced settings
        /// calls use.
        /// </summary>
        public StatusPDto UpdateUserRetentionPolicySettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Call(mailboxInfo, w => w.UpdateUserRetentionPolicySettings(mailboxInfo, oProperties));
        }

        public StatusPDto CreateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.CreateArchiveMailbox(mailboxInfo));
        }

        public StatusPDto UpdateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo, bool isEnabled)
        {
            return Call(mailboxInfo, w => w.UpdateArchiveMailbox(mailboxInfo, isEnabled));
        }

        public ExchangeArchiveMailboxListPDto GetArchiveMailboxSetting(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetArchiveMailboxSetting(mailboxInfo));
        }

        public StatusPDto UpdateArchiveMailboxQuota(ExchangeArchiveMailboxPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.UpdateArchiveMailboxQuota(mailboxInfo));
        }

        /// <summary>
        /// Answers ExchangeMailboxDetailsPDto, the same type GetDisabledMailboxDetails returns,
        /// rather than a bare status.
        /// </summary>
        public ExchangeMailboxDetailsPDto DisableMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.DisableMailbox(mailboxInfo));
        }

        public StatusPDto EnableMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.EnableMailbox(mailboxInfo));
        }

        public ExchangeMailboxDetailsPDto GetDisabledMailboxDetails(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetDisabledMailboxDetails(mailboxInfo));
        }

        public EmailAddressListPDto GetUserEmailAddresses(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetUserEmailAddresses(mailboxInfo));
        }

        public StatusPDto AddUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.AddUserEmailAddress(mailboxInfo));
        }

        public StatusPDto DeleteUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.DeleteUserEmailAddress(mailboxInfo));
        }

        public StatusPDto SetPrimaryEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.SetPrimaryEmailAddress(mailboxInfo));
        }

        /// <summary>
        /// The password DTO serves as Call's settings and as the whole request, and nothing in it
        /// is read here.
        /// </summary>
        public StatusPDto ChangeUserPassword(ExchangeMailboxPasswordPDto userMailboxPasswordPDto)
        {
            return Call(userMailboxPasswordPDto, w => w.ChangeUserPassword(userMailboxPasswordPDto));
        }

        /// <summary>
        /// Senders and permissions come in Get, Add and Remove sets. In the Add and Remove forms,
        /// the mailbox DTO chooses the worker and the recipient list passes through untouched.
        /// </summary>
        public ExchangeRecipientListPDto GetUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetUserSendOnBehalfUsers(mailboxInfo));
        }

        public StatusPDto AddUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(mailboxInfo, w => w.AddUserSendOnBehalfUsers(mailboxInfo, toUsers));
        }

        public StatusPDto RemoveUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(mailboxInfo, w => w.RemoveUserSendOnBehalfUsers(mailboxInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetUserAcceptedSenders(mailboxInfo));
        }

        public StatusPDto AddUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(mailboxInfo, w => w.AddUserAcceptedSenders(mailboxInfo, toUsers));
        }

        public StatusPDto RemoveUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(mailboxInfo, w => w.RemoveUserAcceptedSenders(mailboxInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetUserRejectedSenders(mailboxInfo));
        }

        public StatusPDto AddUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(mailboxInfo, w => w.AddUserRejectedSenders(mailboxInfo, toUsers));
        }

        public StatusPDto RemoveUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(mailboxInfo, w => w.RemoveUserRejectedSenders(mailboxInfo, toUsers));
        }

        public ExchangePermissionUserListPDto GetUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetUserFullAccessPermission(mailboxInfo));
        }

        /// <summary>
        /// Add takes an ExchangePermissionUserListPDto, the type GetUserFullAccessPermission
        /// answers. RemoveUserFullAccessPermission instead takes an ExchangeRecipientListPDto.
        /// </summary>
        public StatusPDto AddUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangePermissionUserListPDto permissionUsers)
        {
            return Call(mailboxInfo, w => w.AddUserFullAccessPermission(mailboxInfo, permissionUsers));
        }

        public StatusPDto RemoveUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Call(mailboxInfo, w => w.RemoveUserFullAccessPermission(mailboxInfo, permissionUsers));
        }

        public StatusPDto AddUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Call(mailboxInfo, w => w.AddUserSendAsPermission(mailboxInfo, permissionUsers));
        }

        public StatusPDto RemoveUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Call(mailboxInfo, w => w.RemoveUserSendAsPermission(mailboxInfo, permissionUsers));
        }

        public ExchangePermissionUserListPDto GetUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetUserSendAsPermission(mailboxInfo));
        }

        public ExchangeMailboxForwardingPDto GetUserForwardingAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetUserForwardingAddress(mailboxInfo));
        }

        /// <summary>
        /// Takes the ExchangeMailboxForwardingPDto type that GetUserForwardingAddress answers, so
        /// that DTO must also carry the connection settings Call reads.
        /// </summary>
        public StatusPDto UpdateUserForwardingAddress(ExchangeMailboxForwardingPDto forwardingInfo)
        {
            return Call(forwardingInfo, w => w.UpdateUserForwardingAddress(forwardingInfo));
        }

        public ExchangeMailboxStatsPDto GetUserStatistics(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetUserStatistics(mailboxInfo));
        }

        public ExchangeRecipientListPDto GetAllListsOfUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetAllListsOfUser(mailboxInfo));
        }

        public ExchangeSyncMailboxesListPDto GetMalboxesForSync(ExchangeOrganizationPDto orgDrtails)
        {
            return Call(orgDrtails, w => w.GetMalboxesForSync(orgDrtails));
        }

        public ExchangeRecipientListPDto GetUserListWithAs(ExchangeMailboxAdditionalSetingsPDto mailboxAdditionalSetingsPDto)
        {
            return Call(mailboxAdditionalSetingsPDto, w => w.GetUserListWithAS(mailboxAdditionalSetingsPDto));
        }

        /// <summary>
        /// inactiveDays reaches the worker unchanged, with no range check here; zero or a negative
        /// count is passed on as given.
        /// </summary>
        public InactiveUserListPDto GetInActiveMailboxes(ExchangeOrganizationPDto orgOU, int inactiveDays)
        {
            return Call(orgOU, w => w.GetInActiveMailboxes(orgOU, inactiveDays));
        }

        /// <summary>
        /// Distribution-list calls take an ExchangeGroupSettingPDto that names the list and
        /// supplies the connection. The member, administrator, address and sender calls that follow
        /// use the same shape.
        /// </summary>
        public StatusPDto CreateList(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.CreateList(groupInfo));
        }

        public StatusPDto RemoveList(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.RemoveList(groupInfo));
        }

        public StatusPDto AddMemberToList(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.AddMemberToList(groupInfo));
        }

        /// <summary>
        /// The whole MemberListPDto goes to the worker in a single call, and the result is one
        /// StatusPDto for the batch.
        /// </summary>
        public StatusPDto AddMemberToListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto)
        {
            return Call(groupInfo, w => w.AddMemberToListBulk(groupInfo, memberListPDto));
        }

        public StatusPDto RemoveMemberFromList(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.RemoveMemberFromList(groupInfo));
        }

        public ExchangeDistributionGroupListPDto GetAllLists(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetAllLists(groupInfo));
        }

        public StatusPDto RemoveMemberFromListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto)
        {
            return Call(groupInfo, w => w.RemoveMemberFromListBulk(groupInfo, memberListPDto));
        }

        public LitigationHoldSettingsPDto GetMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetMailboxLitigationHoldSettings(mailboxInfo));
        }

        /// <summary>
        /// settings takes the LitigationHoldSettingsPDto type that GetMailboxLitigationHoldSettings
        /// answers.
        /// </summary>
        public StatusPDto UpdateMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo, LitigationHoldSettingsPDto settings)
        {
            return Call(mailboxInfo, w => w.UpdateMailboxLitigationHoldSettings(mailboxInfo, settings));
        }

        public MemberListPDto GetListMembers(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetListMembers(groupInfo));
        }

        public StatusPDto UpdateListSettings(ExchangeGroupSettingPDto groupInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Call(groupInfo, w => w.UpdateListSettings(groupInfo, oProperties));
        }

        /// <summary>
        /// Answers the worker's ExchAdvancePropertiesPDto directly rather than through Filled, so
        /// any error fields are whatever the worker sets.
        /// </summary>
        public ExchAdvancePropertiesPDto GetListSettings(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetListSettings(groupInfo));
        }

        /// <summary>
        /// Membership is answered inside a StatusPDto by the worker.
        /// </summary>
        public StatusPDto IsUserMemberOfGroup(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.IsUserMemberOfGroup(mailboxInfo));
        }

        /// <summary>
        /// Takes only groupInfo, unlike AddListAdministrators and RemoveListAdministrators, which
        /// also pass a recipient list.
        /// </summary>
        public StatusPDto UpdateListAdministrator(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.UpdateListAdministrator(groupInfo));
        }

        public StatusPDto AddListAdministrators(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto usersList)
        {
            return Call(groupInfo, w => w.AddListAdministrators(groupInfo, usersList));
        }

        public StatusPDto RemoveListAdministrators(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.RemoveListAdministrators(groupInfo, toUsers));
        }

        public MemberListPDto GetListAdministrators(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetListAdministrators(groupInfo));
        }

        public EmailAddressListPDto GetListEmailAddresses(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetListEmailAddresses(groupInfo));
        }

        public StatusPDto AddListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.AddListEmailAddress(groupInfo));
        }

        public StatusPDto DeleteListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.DeleteListEmailAddress(groupInfo));
        }

        public StatusPDto SetListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.SetListPrimaryEmailAddress(groupInfo));
        }

        public ExchangeRecipientListPDto GetListAcceptedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetListAcceptedSenders(groupInfo));
        }

        public StatusPDto AddListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.AddListAcceptedSenders(groupInfo, toUsers));
        }

        public StatusPDto RemoveListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.RemoveListAcceptedSenders(groupInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetListRejectedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetListRejectedSenders(groupInfo));
        }

        public StatusPDto AddListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.AddListRejectedSenders(groupInfo, toUsers));
        }

        public StatusPDto RemoveListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.RemoveListRejectedSenders(groupInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetListsSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetListsSendOnBehalfUsers(groupInfo));
        }

        public StatusPDto AddListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.AddListSendOnBehalfUsers(groupInfo, toUsers));
        }

        public StatusPDto RemoveListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.RemoveListSendOnBehalfUsers(groupInfo, toUsers));
        }

        public StatusPDto AddListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Call(groupInfo, w => w.AddListSendAsPermission(groupInfo, permissionUsers));
        }

        public StatusPDto RemoveListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Call(groupInfo, w => w.RemoveListSendAsPermission(groupInfo, permissionUsers));
        }

        public ExchangePermissionUserListPDto GetListSendAsPermission(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetListSendAsPermission(groupInfo));
        }

        /// <summary>
        /// Answers ExchGeneralPropertiesPDto from the worker. With no worker, a new one carrying
        /// only the 1001 error comes back.
        /// </summary>
        public ExchGeneralPropertiesPDto CreateContact(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.CreateContact(contactInfo));
        }

        public StatusPDto DeleteContact(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.DeleteContact(contactInfo));
        }

        public StatusPDto DisableContact(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.DisableContact(contactInfo));
        }

        public StatusPDto EnableContact(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.EnableContact(contactInfo));
        }

        public StatusPDto UpdateContactAdvancedSettings(ExchangeContactSettingPDto contactInfo, ExchAdvancePropertiesPDto oProperties)
        {
            // Calls UpdateContactSettings, the same name that UpdateContactGeneralSettings uses
            // with ExchGeneralPropertiesPDto; the properties type decides which settings are
            // written.
            return Call(contactInfo, w => w.UpdateContactSettings(contactInfo, oProperties));
        }

        public ExchAdvancePropertiesPDto GetContactAdvancedSettings(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.GetContactAdvancedSettings(contactInfo));
        }

        public StatusPDto UpdateContactGeneralSettings(ExchangeContactSettingPDto contactInfo, ExchGeneralPropertiesPDto oProperties)
        {
            return Call(contactInfo, w => w.UpdateContactSettings(contactInfo, oProperties));
        }

        public ExchGeneralPropertiesPDto GetContactGeneralSettings(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.GetContactGeneralSettings(contactInfo));
        }

        public StatusPDto AddContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders)
        {
            return Call(contactInfo, w => w.AddContactAcceptedSenders(contactInfo, szSenders));
        }

        public StatusPDto RemoveContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders)
        {
            return Call(contactInfo, w => w.RemoveContactAcceptedSenders(contactInfo, szSenders));
        }

        public ExchangeRecipientListPDto GetMailContactAcceptedSenders(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.GetMailContactAcceptedSenders(contactInfo));
        }

        public StatusPDto AddContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders)
        {
            return Call(contactInfo, w => w.AddContactRejectedSenders(contactInfo, szSenders));
        }

        public StatusPDto RemoveContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders)
        {
            return Call(contactInfo, w => w.RemoveContactRejectedSenders(contactInfo, szSenders));
        }

        public ExchangeRecipientListPDto GetMailContactRejectedSenders(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.GetMailContactRejectedSenders(contactInfo));
        }

        public ExchangeContactsListPDto GetContacts(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.GetContacts(contactInfo));
        }

        public ExchangeBulkMailContactListPDto GetBulkMailContactFeasibility(ExchangeSettingsPDto settingsPDto, ExchangeBulkMailContactListPDto bulkUsers)
        {
            // settingsPDto chooses the worker and also goes to it together with bulkUsers.
            return Call(settingsPDto, w => w.GetBulkMailContactFeasibility(settingsPDto, bulkUsers));
        }

        public ExchangeBulkDistributionGroupListPDto GetBulkDistributionListCreationFeasibility(ExchangeSettingsPDto settingsPDto, ExchangeBulkDistributionGroupListPDto bulkUsers)
        {
            // Only bulkUsers reaches the worker; settingsPDto is used just to build it.
            return Call(settingsPDto, w => w.GetBulkDistributionListCreationFeasibility(bulkUsers));
        }

        public EmailAddressListPDto GetContactEmailAddresses(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.GetContactEmailAddresses(contactInfo));
        }

        public StatusPDto AddContactEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.AddContactEmailAddress(contactInfo));
        }

        public StatusPDto RemoveContactEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.RemoveContactEmailAddress(contactInfo));
        }

        public StatusPDto SetContactPrimaryEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return Call(contactInfo, w => w.SetContactPrimaryEmailAddress(contactInfo));
        }

        /// <summary>
        /// Answers MailboxStatusPDto, like CreateUser and CreateResourceMailbox, and the journal
        /// DTO itself supplies the connection.
        /// </summary>
        public MailboxStatusPDto SetupOrganizationJournalRule(JournalRulePDto journalRulePDto)
        {
            return Call(journalRulePDto, w => w.SetupOrganizationJournalRule(journalRulePDto));
        }

        public StatusPDto RemoveOrganizationJournalRule(JournalRulePDto journalRulePDto)
        {
            return Call(journalRulePDto, w => w.RemoveOrganizationJournalRule(journalRulePDto));
        }

        public StatusPDto UpdateOrganizationJournalRule(JournalRulePDto journalRulePDto)
        {
            return Call(journalRulePDto, w => w.UpdateOrganizationJournalRule(journalRulePDto));
        }

        public JournalRulePDto GetOrganizationJournalRule(JournalRulePDto journalRulePDto)
        {
            return Call(journalRulePDto, w => w.GetOrganizationJournalRule(journalRulePDto));
        }

        public StatusPDto AddOrganizationDisclaimer(ExchangeMailDisclaimerPDto mailDisclaimerPDto)
        {
            return Call(mailDisclaimerPDto, w => w.AddOrganizationDisclaimer(mailDisclaimerPDto));
        }

        /// <summary>
        /// Takes an OrganizationPDto as settings and argument, rather than the disclaimer DTO that
        /// add and update use.
        /// </summary>
        public StatusPDto RemoveOrganizationDisclaimer(OrganizationPDto orgPdto)
        {
            return Call(orgPdto, w => w.RemoveOrganizationDisclaimer(orgPdto));
        }

        public StatusPDto UpdateOrganizationDisclaimer(ExchangeMailDisclaimerPDto mailDisclaimerPDto)
        {
            return Call(mailDisclaimerPDto, w => w.UpdateOrganizationDisclaimer(mailDisclaimerPDto));
        }

        public ExchangeMailDisclaimerListPDto GetOrganizationDisclaimer(OrganizationPDto orgPdto)
        {
            return Call(orgPdto, w => w.GetOrganizationDisclaimer(orgPdto));
        }

        /// <summary>
        /// A single worker call serves both directions, and which one happens depends on what the
        /// worker reads from mailDisclaimerPDto.
        /// </summary>
        public StatusPDto EnableDisableOrganizationDisclaimer(ExchangeMailDisclaimerPDto mailDisclaimerPDto)
        {
            return Call(mailDisclaimerPDto, w => w.EnableDisableOrganizationDisclaimer(mailDisclaimerPDto));
        }

        public StatusPDto AddOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto)
        {
            return Call(blockedDomainsRulePDto, w => w.AddOrganizationBlockedDomainsRule(blockedDomainsRulePDto));
        }

        public StatusPDto RemoveOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto)
        {
            return Call(blockedDomainsRulePDto, w => w.RemoveOrganizationBlockedDomainsRule(blockedDomainsRulePDto));
        }

        public StatusPDto UpdateOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto)
        {
            return Call(blockedDomainsRulePDto, w => w.UpdateOrganizationBlockedDomainsRule(blockedDomainsRulePDto));
        }

        public BlockedDomainsRulePDto GetOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto)
        {
            // Takes and answers BlockedDomainsRulePDto. The returned object is the worker's
            // answer, not the input.
            return Call(blockedDomainsRulePDto, w => w.GetOrganizationBlockedDomainsRule(blockedDomainsRulePDto));
        }

        public StatusPDto EnableDisableOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto)
        {
            return Call(blockedDomainsRulePDto, w => w.EnableDisableOrganizationBlockedDomainsRule(blockedDomainsRulePDto));
        }

        public StatusPDto CreatePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.CreatePublicFolder(pfInfo));
        }

        /// <summary>
        /// Takes the same ExchangePFSettingPDto as CreatePublicFolder but goes to a separate worker
        /// method.
        /// </summary>
        public StatusPDto CreatePublicFolderEx(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.CreatePublicFolderEx(pfInfo));
        }

        public StatusPDto DeletePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.DeletePublicFolder(pfInfo));
        }

        public StatusPDto AddPublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.AddPublicFolderClientPermission(pfInfo));
        }

        public StatusPDto RemovePublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.RemovePublicFolderClientPermission(pfInfo));
        }

        public StatusPDto UpdatePublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.UpdatePublicFolderClientPermission(pfInfo));
        }

        public ExchangePFUsersListPDto GetPublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.GetPublicFolderClientPermission(pfInfo));
        }

        public StatusPDto MailEnablePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.MailEnablePublicFolder(pfInfo));
        }

        public StatusPDto MailDisablePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.MailDisablePublicFolder(pfInfo));
        }

        public EmailAddressPDto GetPFEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            // Answers a single EmailAddressPDto, whereas GetPublicFolderEmailAddresses answers a
            // list.
            return Call(pfInfo, w => w.GetPFEmailAddress(pfInfo));
        }

        public ExchangePublicFolderPDto GetPFType(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.GetPFType(pfInfo));
        }

        public ExchangePublicFoldersListPDto GetPublicFoldersQuota(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.GetPublicFoldersQuota(pfInfo));
        }

        public StatusPDto UpdatePublicFolderSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Call(pfInfo, w => w.UpdatePublicFolderSettings(pfInfo, oProperties));
        }

        public ExchAdvancePropertiesPDto GetPublicFolderSettings(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.GetPublicFolderSettings(pfInfo));
        }

        public StatusPDto UpdatePublicFolderMailSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Call(pfInfo, w => w.UpdatePublicFolderMailSettings(pfInfo, oProperties));
        }

        public ExchAdvancePropertiesPDto GetPublicFolderMailSettings(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.GetPublicFolderMailSettings(pfInfo));
        }

        public EmailAddressListPDto GetPublicFolderEmailAddresses(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.GetPublicFolderEmailAddresses(pfInfo));
        }

        public StatusPDto AddPublicFolderEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.AddPublicFolderEmailAddress(pfInfo));
        }

        public StatusPDto DeletePublicFolderEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.DeletePublicFolderEmailAddress(pfInfo));
        }

        public StatusPDto SetPublicFolderPrimaryEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.SetPublicFolderPrimaryEmailAddress(pfInfo));
        }

        public ExchangeRecipientListPDto GetPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.GetPublicFolderAcceptedSenders(pfInfo));
        }

        public StatusPDto AddPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(pfInfo, w => w.AddPublicFolderAcceptedSenders(pfInfo, toUsers));
        }

        public StatusPDto RemovePublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(pfInfo, w => w.RemovePublicFolderAcceptedSenders(pfInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.GetPublicFolderRejectedSenders(pfInfo));
        }

        public StatusPDto AddPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(pfInfo, w => w.AddPublicFolderRejectedSenders(pfInfo, toUsers));
        }

        public StatusPDto RemovePublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(pfInfo, w => w.RemovePublicFolderRejectedSenders(pfInfo, toUsers));
        }

        public PfForwardingListPDto GetPublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.GetPublicFolderForwardingAddresses(pfInfo));
        }

        public StatusPDto UpdatePublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo, ExchangeMailboxForwardingPDto forwardingInfo)
        {
            // pfInfo chooses the worker. Forwarding is given as an ExchangeMailboxForwardingPDto,
            // while GetPublicFolderForwardingAddresses answers a PfForwardingListPDto instead.
            return Call(pfInfo, w => w.UpdatePublicFolderForwardingAddresses(pfInfo, forwardingInfo));
        }

        public StatusPDto CreatePublicFolderMailbox(ExchangePFSettingPDto pfInfo, bool bIsExcludedFromServingHierarchy)
        {
            // bIsExcludedFromServingHierarchy is handed to the worker unchanged.
            return Call(pfInfo, w => w.CreatePublicFolderMailbox(pfInfo, bIsExcludedFromServingHierarchy));
        }

        public StatusPDto DeletePublicFolderMailbox(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.DeletePublicFolderMailbox(pfInfo));
        }

        public ExchAdvancePropertiesPDto GetPFMailboxSettings(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.GetPFMailboxSettings(pfInfo));
        }

        public StatusPDto UpdatePFMailboxSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Call(pfInfo, w => w.UpdatePFMailboxSettings(pfInfo, oProperties));
        }

        public ExchangeRecipientListPDto GetPublicFolderMailboxes(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.GetPublicFolderMailboxes(pfInfo));
        }

        public ExchangeRecipientListPDto GetPublicFolderMailboxesEx(ExchangePFSettingPDto pfInfo)
        {
            // Goes to a separate worker method from GetPublicFolderMailboxes, with the same input.
            return Call(pfInfo, w => w.GetPublicFolderMailboxesEx(pfInfo));
        }

        public MailboxStatusPDto CreateResourceMailbox(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return Call(mbxSettingsPDto, w => w.CreateResourceMailbox(mbxSettingsPDto));
        }

        public StatusPDto CheckPublicFolderExists(OrganizationalUnitPDto orgUnitPDto)
        {
            // OrganizationalUnitPDto is accepted by Call as its settings.
            return Call(orgUnitPDto, w => w.CheckPublicFolderExists(orgUnitPDto));
        }

        public ResourceMailboxListPDto GetResourceMailboxList(ExchangeOrganizationPDto exgOrgPDto)
        {
            return Call(exgOrgPDto, w => w.GetResourceMailboxList(exgOrgPDto));
        }

        public StatusPDto AddDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            // Add, Update and Remove delegates each pass a recipient list, while
            // GetDelegatesForResourceMailbox answers a ResourceDelegateListPDto.
            return Call(exgMbxMailboxSettingsPDto, w => w.AddDelegatesForResourceMailbox(exgMbxMailboxSettingsPDto, toUsers));
        }

        public StatusPDto UpdateDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Call(exgMbxMailboxSettingsPDto, w => w.UpdateDelegatesForResourceMailbox(exgMbxMailboxSettingsPDto, toUsers));
        }

        public ResourceDelegateListPDto GetDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        {
            return Call(exgMbxMailboxSettingsPDto, w => w.GetDelegatesForResourceMailbox(exgMbxMailboxSettingsPDto));
        }

        public StatusPDto RemoveDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Call(exgMbxMailboxSettingsPDto, w => w.RemoveDelegatesForResourceMailbox(exgMbxMailboxSettingsPDto, toUsers));
        }

        public StatusPDto AddResourceMailboxBookInPolicyRequest(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            // The BookIn, RequestIn and Out policy user sets each have Add, Get and Remove calls,
            // and the Get forms answer PolicyUserListPDto.
            return Call(mbxSettingsPDto, w => w.AddResourceMailboxBookInPolicyRequest(mbxSettingsPDto, toUsers));
        }

        public PolicyUserListPDto GetResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return Call(mbxSettingsPDto, w => w.GetResourceMailboxBookInPolicyUsers(mbxSettingsPDto));
        }

        public StatusPDto RemoveResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Call(mbxSettingsPDto, w => w.RemoveResourceMailboxBookInPolicyUsers(mbxSettingsPDto, toUsers));
        }

        public StatusPDto AddResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Call(mbxSettingsPDto, w => w.AddResourceMailboxRequestInPolicyUsers(mbxSettingsPDto, toUsers));
        }

        public PolicyUserListPDto GetResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return Call(mbxSettingsPDto, w => w.GetResourceMailboxRequestInPolicyUsers(mbxSettingsPDto));
        }

        public StatusPDto RemoveResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Call(mbxSettingsPDto, w => w.RemoveResourceMailboxRequestInPolicyUsers(mbxSettingsPDto, toUsers));
        }

        public StatusPDto AddResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Call(mbxSettingsPDto, w => w.AddResourceMailboxOutPolicyUsers(mbxSettingsPDto, toUsers));
        }

        public PolicyUserListPDto GetResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return Call(mbxSettingsPDto, w => w.GetResourceMailboxOutPolicyUsers(mbxSettingsPDto));
        }

        public StatusPDto RemoveResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Call(mbxSettingsPDto, w => w.RemoveResourceMailboxOutPolicyUsers(mbxSettingsPDto, toUsers));
        }

        public StatusPDto UpdateResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ResourceMailboxPropertiesPDto oProperties)
        {
            // Takes the ResourceMailboxPropertiesPDto type that GetResourceMaiboxPolicySettings
            // answers.
            return Call(exgMbxMailboxSettingsPDto, w => w.UpdateResourceMaiboxPolicySettings(exgMbxMailboxSettingsPDto, oProperties));
        }

        public ResourceMailboxPropertiesPDto GetResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        {
            return Call(exgMbxMailboxSettingsPDto, w => w.GetResourceMaiboxPolicySettings(exgMbxMailboxSettingsPDto));
        }

        public StatusPDto CreateExchangeDatabaseEx(ExchangeDatabasePDto mbxDatbasePDto)
        {
            // Database create, delete, mount and dismount all take ExchangeDatabasePDto as both
            // settings and argument.
            return Call(mbxDatbasePDto, w => w.CreateExchangeDatabaseEx(mbxDatbasePDto));
        }

        public StatusPDto DeleteExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto)
        {
            return Call(mbxDatbasePDto, w => w.DeleteExchangeDatabase(mbxDatbasePDto));
        }

        public StatusPDto MountExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto)
        {
            return Call(mbxDatbasePDto, w => w.MountExchangeDatabase(mbxDatbasePDto));
        }

        public StatusPDto DismountExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto)
        {
            return Call(mbxDatbasePDto, w => w.DismountExchangeDatabase(mbxDatbasePDto));
        }

        public ExchangeOrganizationListPDto SyncOrgMailboxDatabase(ExchangeOrganizationListPDto orgLis)
        {
            // Takes and answers ExchangeOrganizationListPDto, and the input list itself supplies
            // Call's connection settings.
            return Call(orgLis, w => w.SyncOrgMailboxDatabase(orgLis));
        }

        public ExchangeGenericReportListPDto CreateGenericReport(ExchangeGenericReportInputPDto exgGenericReportPDto)
        {
            return Call(exgGenericReportPDto, w => w.CreateGenericReport(exgGenericReportPDto));
        }

        public ExchangeMailboxesProtocolListPDto GetUserListWithProtocolDetails(ExchangeOrganizationPDto orgDetails)
        {
            return Call(orgDetails, w => w.GetUserListWithProtocolDetails(orgDetails));
        }

        public ExchangeMailboxProtocolPDto GetUserWithProtocolDetails(ExchangeOrganizationPDto orgDetails)
        {
            return Call(orgDetails, w => w.GetUserWithProtocolDetails(orgDetails));
        }

        public StatusPDto UpdateOutlookAnywhere(OutlookAnywhrPDto outLookPDto)
        {
            return Call(outLookPDto, w => w.UpdateOutlookAnywhere(outLookPDto));
        }

        public OutlookAnywhrListPDto GetOutlookAnywhereServers(OutlookAnywhrPDto outlookAnywhrPDto)
        {
            return Call(outlookAnywhrPDto, w => w.GetOutlookAnywhereServers(outlookAnywhrPDto));
        }

        public StatusPDto SetPublicFolderPermissionsForUser(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return Call(mbxSettingsPDto, w => w.SetPublicFolderPermissionsForUser(mbxSettingsPDto));
        }

        public StatusPDto SetPFPermissionForDomainUsers(ExchangePFSettingPDto pfInfo)
        {
            return Call(pfInfo, w => w.SetPFPermissionForDomainUsers(pfInfo));
        }

        public StatusPDto AddUsersToJournalDistributionGroup(JournalRulePDto journalRulePDto)
        {
            return Call(journalRulePDto, w => w.AddUsersToJournalDistributionGroup(journalRulePDto));
        }

        public StatusPDto AddUsersInBlockedDomainsRuleDG(ExchangeOrganizationPDto orgPdto)
        {
            return Call(orgPdto, w => w.AddUsersInBlockedDomainsRuleDG(orgPdto));
        }

        public ActiveSyncPolicyPDto GetActiveSyncPolicySettings(ExchangePolicySettingPDto activeSyncPolicy)
        {
            // Answers the ActiveSyncPolicyPDto type that Update and Create take as asProperties.
            // The policy-setting DTO chooses the worker in all five ActiveSync policy calls.
            return Call(activeSyncPolicy, w => w.GetActiveSyncPolicySettings(activeSyncPolicy));
        }

        public StatusPDto UpdateActiveSyncPolicySettings(ExchangePolicySettingPDto activeSyncPolicy, ActiveSyncPolicyPDto asProperties)
        {
            return Call(activeSyncPolicy, w => w.UpdateActiveSyncPolicySettings(activeSyncPolicy, asProperties));
        }

        public StatusPDto CreateActiveSyncPolicy(ExchangePolicySettingPDto activeSyncPolicy, ActiveSyncPolicyPDto asProperties)
        {
            return Call(activeSyncPolicy, w => w.CreateActiveSyncPolicy(activeSyncPolicy, asProperties));
        }

        public StatusPDto DeleteActiveSyncPolicy(ExchangePolicySettingPDto activeSyncPolicy)
        {
            return Call(activeSyncPolicy, w => w.DeleteActiveSyncPolicy(activeSyncPolicy));
        }

        public StatusPDto MakeActiveSyncPolicyAsDefault(ExchangePolicySettingPDto activeSyncPolicy)
        {
            return Call(activeSyncPolicy, w => w.MakeActiveSyncPolicyAsDefault(activeSyncPolicy));
        }

        public ExchangeBulkUserListPDto GetBulkUserCreationFeasibility(ExchangeSettingsPDto exchangeSettingsPDto, ExchangeRecipientListPDto exchageListPDto)
        {
            // Only exchageListPDto reaches the worker. The answer type ExchangeBulkUserListPDto is
            // the one CreateUsersInBulk takes as bulkUsers.
            return Call(exchangeSettingsPDto, w => w.GetBulkUserCreationFeasibility(exchageListPDto));
        }

        public ExchangeBulkUserListPDto CreateUsersInBulk(ExchangeBulkUserListPDto bulkUsers, ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oGProperties, string szOrgOU)
        {
            // mailboxInfo, not bulkUsers, chooses the worker. bulkUsers, oGProperties and szOrgOU
            // pass through unchanged, and the worker answers the list.
            return Call(mailboxInfo, w => w.CreateUsersInBulk(bulkUsers, mailboxInfo, oGProperties, szOrgOU));
        }

        public ExchangeBulkUserPDto CreateSingleUserUsingBulk(ExchangeBulkUserPDto userToCreate, ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oGProperties, string szOrgOU)
        {
            // Same routing as CreateUsersInBulk for one ExchangeBulkUserPDto.
            return Call(mailboxInfo, w => w.CreateSingleUserUsingBulk(userToCreate, mailboxInfo, oGProperties, szOrgOU));
        }

        public StatusPDto SetMailboxAutoReplyConfiguration(ExchangeMailboxOutOfOfficePDto mailboxInfo)
        {
            // Takes the ExchangeMailboxOutOfOfficePDto type that GetMailboxAutoReplyConfiguration
            // answers, so that DTO must carry connection settings too.
            return Call(mailboxInfo, w => w.SetMailboxAutoReplyConfiguration(mailboxInfo));
        }

        public ExchangeMailboxOutOfOfficePDto GetMailboxAutoReplyConfiguration(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.GetMailboxAutoReplyConfiguration(mailboxInfo));
        }

        public ExchangeBulkUpdateUserListPDto UpdateBulkUserSettings(ExchangeBulkUpdateUserListPDto mailboxInfo)
        {
            // Answers the same ExchangeBulkUpdateUserListPDto type it takes. The OWA and
            // ActiveSync bulk updates further down do likewise.
            return Call(mailboxInfo, w => w.UpdateBulkUserSettings(mailboxInfo));
        }

        public StatusPDto CreateMailboxExportRequest(ExchangeMailboxExportRequestPDto pDto)
        {
            // The state of export and import requests is read through GetExgMbExportReqStat and
            // GetExgMbImportReqStat, which share the input type ExgMbImportExportReqStatInputPDto.
            return Call(pDto, w => w.CreateMailboxExportRequest(pDto));
        }

        public StatusPDto CreateMailboxImportRequest(ExchangeMailboxImportRequestPDto pDto)
        {
            return Call(pDto, w => w.CreateMailboxImportRequest(pDto));
        }

        public ExgMbExportReqStatPDto GetExgMbExportReqStat(ExgMbImportExportReqStatInputPDto pDto)
        {
            return Call(pDto, w => w.GetExgMbExportReqStat(pDto));
        }

        public ExgMbImportReqStatPDto GetExgMbImportReqStat(ExgMbImportExportReqStatInputPDto pDto)
        {
            return Call(pDto, w => w.GetExgMbImportReqStat(pDto));
        }

        public ExchangeMailboxUserPhotoPdto SetUserPhoto(ExchangeMailboxUserPhotoPdto exchangeMailboxUserPhotoPdto)
        {
            // Set and Get answer ExchangeMailboxUserPhotoPdto, while RemoveUserPhoto answers a
            // plain StatusPDto.
            return Call(exchangeMailboxUserPhotoPdto, w => w.SetUserPhoto(exchangeMailboxUserPhotoPdto));
        }

        public ExchangeMailboxUserPhotoPdto GetUserPhoto(ExchangeMailboxUserPhotoPdto exchangeMailboxUserPhotoPdto)
        {
            return Call(exchangeMailboxUserPhotoPdto, w => w.GetUserPhoto(exchangeMailboxUserPhotoPdto));
        }

        public StatusPDto RemoveUserPhoto(ExchangeMailboxUserPhotoPdto exchangeMailboxUserPhotoPdto)
        {
            return Call(exchangeMailboxUserPhotoPdto, w => w.RemoveUserPhoto(exchangeMailboxUserPhotoPdto));
        }

        public StatusPDto ChangeMailboxType(ExchangeChangeMailboxTypePDto changeMailboxTypePDto)
        {
            return Call(changeMailboxTypePDto, w => w.ChangeMailboxType(changeMailboxTypePDto));
        }

        public StatusPDto SetAccountExpiryDate(ExchangeUpdateAccountExpiryDatePDto accountExpiryDatePDto)
        {
            return Call(accountExpiryDatePDto, w => w.SetAccountExpiryDate(accountExpiryDatePDto));
        }

        public ExchangeUpdateAccountExpiryDatePDto GetAccountExpiryDate(ExchangeUpdateAccountExpiryDatePDto accountExpiryDatePDto)
        {
            // Takes and answers ExchangeUpdateAccountExpiryDatePDto. SetAccountExpiryDate takes
            // the same type.
            return Call(accountExpiryDatePDto, w => w.GetAccountExpiryDate(accountExpiryDatePDto));
        }

        public StatusPDto SetUserAccountControl(ExchangeUpdateAccountControlPDto accountControlPDto)
        {
            return Call(accountControlPDto, w => w.SetUserAccountControl(accountControlPDto));
        }

        public ExchangeMailboxEmailSignaturePDto GetEmailSignature(ExchangeMailboxEmailSignaturePDto pDto)
        {
            // Get and Set both answer ExchangeMailboxEmailSignaturePDto, and the input also serves
            // as settings.
            return Call(pDto, w => w.GetEmailSignature(pDto));
        }

        public ExchangeMailboxEmailSignaturePDto SetEmailSignature(ExchangeMailboxEmailSignaturePDto pDto)
        {
            return Call(pDto, w => w.SetEmailSignature(pDto));
        }

        public StatusPDto CreateDynamicList(ExchangeDynamicGroupSettingPDto pDto)
        {
            // Dynamic lists use ExchangeDynamicGroupSettingPDto for create and remove, and
            // ExchangeDynamicGroupUpdateSettingsPDto for settings, rule updates and rule removal.
            return Call(pDto, w => w.CreateDynamicList(pDto));
        }

        public StatusPDto UpdateDynamicListSettings(ExchangeDynamicGroupUpdateSettingsPDto pDto)
        {
            return Call(pDto, w => w.UpdateDynamicListSettings(pDto));
        }

        public StatusPDto UpdateDynamicListRules(ExchangeDynamicGroupUpdateSettingsPDto pDto)
        {
            return Call(pDto, w => w.UpdateDynamicListRules(pDto));
        }

        public StatusPDto RemoveDynamicListRule(ExchangeDynamicGroupUpdateSettingsPDto groupInfo, string ruleName)
        {
            // ruleName goes to the worker unchanged, alongside groupInfo.
            return Call(groupInfo, w => w.RemoveDynamicListRule(groupInfo, ruleName));
        }

        public ExchangeDynamicListAdvPropPDto GetDynamicListSettings(ExchangeDynamicListAdvPropPDto pPDto)
        {
            // Takes and answers ExchangeDynamicListAdvPropPDto.
            return Call(pPDto, w => w.GetDynamicListSettings(pPDto));
        }

        public ExchangeDynamicGroupRulesPDto GetDynamicListRules(ExchangeDynamicGroupRulesPDto pDto)
        {
            return Call(pDto, w => w.GetDynamicListRules(pDto));
        }

        public MemberListPDto GetDynamicListMembers(ExchangeSettingsPDto settingPDto, string listName)
        {
            // Only listName reaches the worker; settingPDto is used just to build it.
            return Call(settingPDto, w => w.GetDynamicListMembers(listName));
        }

        public EmailAddressListPDto GetDynamicListEmailAddresses(ExchangeGroupSettingPDto groupInfo)
        {
            // The address, sender and permission calls for dynamic lists take the plain
            // ExchangeGroupSettingPDto, not the dynamic-group DTOs.
            return Call(groupInfo, w => w.GetDynamicListEmailAddresses(groupInfo));
        }

        public StatusPDto AddDynamicListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.AddDynamicListEmailAddress(groupInfo));
        }

        public StatusPDto DeleteDynamicListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.DeleteDynamicListEmailAddress(groupInfo));
        }

        public StatusPDto SetDynamicListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.SetDynamicListPrimaryEmailAddress(groupInfo));
        }

        public ExchangeRecipientListPDto GetDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetDynamicListAcceptedSenders(groupInfo));
        }

        public StatusPDto AddDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.AddDynamicListAcceptedSenders(groupInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetDynamicListRejectedSenders(groupInfo));
        }

        public StatusPDto AddDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.AddDynamicListRejectedSenders(groupInfo, toUsers));
        }

        public StatusPDto RemoveDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.RemoveDynamicListRejectedSenders(groupInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetDynamicListsSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetDynamicListsSendOnBehalfUsers(groupInfo));
        }

        public StatusPDto AddDynamicListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.AddDynamicListSendOnBehalfUsers(groupInfo, toUsers));
        }

        public StatusPDto RemoveDynamicListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Call(groupInfo, w => w.RemoveDynamicListSendOnBehalfUsers(groupInfo, toUsers));
        }

        public StatusPDto RemoveDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            // Passes toUsers unchanged, like the other dynamic-list sender calls.
            return Call(groupInfo, w => w.RemoveDynamicListAcceptedSenders(groupInfo, toUsers));
        }

        public StatusPDto AddDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Call(groupInfo, w => w.AddDynamicListSendAsPermission(groupInfo, permissionUsers));
        }

        public StatusPDto RemoveDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Call(groupInfo, w => w.RemoveDynamicListSendAsPermission(groupInfo, permissionUsers));
        }

        public ExchangePermissionUserListPDto GetDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetDynamicListSendAsPermission(groupInfo));
        }

        public ExchangeDistributionGroupListPDto GetAllDynamicLists(ExchangeGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.GetAllDynamicLists(groupInfo));
        }

        public StatusPDto RemoveDynamicList(ExchangeDynamicGroupSettingPDto groupInfo)
        {
            return Call(groupInfo, w => w.RemoveDynamicList(groupInfo));
        }

        public StatusPDto SetContentFilteringSettings(ContentFilterPDto filterPDto)
        {
            return Call(filterPDto, w => w.SetContentFilteringSettings(filterPDto));
        }

        public StatusPDto CheckOrganizationExist(ExchangeOrganizationPDto orgInfo)
        {
            // Goes to the worker's CheckOrganizationExist, a different method from
            // CheckVirtualOrganizationExists.
            return Call(orgInfo, w => w.CheckOrganizationExist(orgInfo));
        }

        /// <summary>
        /// Returns nothing, so neither the worker's outcome nor the 1001 status for a missing
        /// worker reaches the caller. Only exceptions show a failure.
        /// </summary>
        public void UpdateOrganizationAddressLists(ExchangeSettingsPDto orgDrtails, string orgName)
        {
            // The worker answers a bool, so true becomes a new StatusPDto and false becomes null,
            // which lets the call fit Call's StatusPDto-typed lambda. Either way the value is
            // discarded.
            Call(orgDrtails, w => w.UpdateOrganizationAddressLists(orgName) ? new StatusPDto() : null);
        }

        public StatusPDto UpdateMailboxOWAPolicy(MailboxOWAPolicySettingsPDto owaSettingsPDto)
        {
            // Takes the MailboxOWAPolicySettingsPDto type that GetUserOWASettings answers.
            return Call(owaSettingsPDto, w => w.UpdateMailboxOWAPolicy(owaSettingsPDto));
        }

        public MailboxOWAPolicySettingsPDto GetUserOWASettings(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return Call(mbxSettingsPDto, w => w.GetUserOWASettings(mbxSettingsPDto));
        }

        public OWAMailboxPolicyListPDto GetAllOWAMailboxPolicies(ExchangeSettingsPDto exchangeSettingsPDto)
        {
            // GetAllOWAMailboxPolicies and GetOWAMailboxPolicies call two separate parameterless
            // worker methods that share an answer type.
            return Call(exchangeSettingsPDto, w => w.GetAllOWAMailboxPolicies());
        }

        public OWAMailboxPolicyListPDto GetOWAMailboxPolicies(ExchangeSettingsPDto exchangeSettingsPDto)
        {
            return Call(exchangeSettingsPDto, w => w.GetOWAMailboxPolicies());
        }

        public ExchangeBulkUpdateUserListPDto UpdateBulkUserOWAPolicySettings( ExchangeBulkUpdateUserListPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.UpdateBulkUserOWAPolicySettings(mailboxInfo));
        }

        public OWAMailboxPolicyPDto GetOWAPolicySetting(ExchangePolicySettingPDto policyPDto)
        {
            return Call(policyPDto, w => w.GetOWAPolicySettings(policyPDto));
        }

        public ExchangeBulkUpdateUserListPDto UpdateBulkUserASyncPolicySettings(ExchangeBulkUpdateUserListPDto mailboxInfo)
        {
            return Call(mailboxInfo, w => w.UpdateBulkUserASyncPolicySettings(mailboxInfo));
        }

        public ExchangeMailflowPDto CreateMailflowRule(ExchangeMailflowPDto mailflowRule)
        {
            return Call(mailflowRule, w => w.CreateMailflowRule(mailflowRule));
        }

        public ExchangeMailflowPDto GetMailflowRule(ExchangeMailflowPDto mailflowRule)
        {
            // Only RuleName is read from mailflowRule for the worker call; the rest of the DTO
            // serves as connection settings. DeleteMailflowRule does the same.
            return Call(mailflowRule, w => w.GetMailflowRule(mailflowRule.RuleName));
        }

        public StatusPDto DeleteMailflowRule(ExchangeMailflowPDto mailflowRule)
        {
            return Call(mailflowRule, w => w.DeleteMailflowRule(mailflowRule.RuleName));
        }

        public StatusPDto EnableDisableMailFlowRule(ExchangeMailflowPDto mailflowRule)
        {
            // Unlike get and delete, the whole mailflow DTO goes to the worker.
            return Call(mailflowRule, w => w.EnableDisableMailFlowRule(mailflowRule));
        }

        public StatusPDto CheckDisabledMbxExists(ExchangeMailboxSettingsPDto mailboxPDto)
        {
            // Only UserName reaches the worker.
            return Call(mailboxPDto, w => w.CheckDisabledMbxExists(mailboxPDto.UserName));
        }

        /// <summary>
        /// Workers are created and disposed inside each call and the class has no fields, so there
        /// is nothing to release here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
