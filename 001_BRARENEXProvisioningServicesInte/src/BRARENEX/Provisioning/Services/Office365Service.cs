/*
 * Dispatches Office 365 requests to one of four worker kinds, always in the same shape. A public
 * method passes a connection DTO and a lambda to a per-service helper (Csp, two ExchangeOnline
 * overloads, SharePointOnline, SkypeOnline). The helper gives Call a factory for a new worker, and
 * Call runs the lambda. Call turns a null worker, a null result or an exception into a fresh DTO
 * of the expected type with ErrorCode "1001". The class has no fields, so every public call builds
 * its own worker, and for SharePoint it also signs in.
 */
using System;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Office365;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.Office365;
using BRARENEX.Worker.Office365.CSP;
using BRARENEX.Worker.Office365.PS;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Office 365: each operation creates the entry worker of its part from the settings its input carries
    /// (Partner Center: Office365CSPManager; Exchange Online: Exchange; SharePoint Online:
    /// HCSharePointOnlinePowerShell, signed in; Skype Online: SkypeOnline), calls it, and answers an exception
    /// or a missing result with the DTO's error fields.
    /// </summary>
    public class Office365Service : IOffice365Service
    {
        /// <summary>
        /// The settings only build the worker; the check itself takes no argument. A failed check
        /// surfaces either in the returned DTO or, if the result is null, through the worker's
        /// ErrorMessage.
        /// </summary>
        public StatusPDto CheckConnectivity(Office365CspSettingsPDto settings)
        {
            return Csp(settings, worker => worker.CheckConnectivity());
        }

        public Office365OrganizationListPDto GetAllCustomers(Office365CspSettingsPDto settings)
        {
            // The same settings object serves twice, once to construct Office365CSPManager and
            // once as the argument of the query.
            return Csp(settings, worker => worker.GetAllCustomers(settings));
        }

        public Office365OrganizationPDto AddOffice365Organization(Office365OrganizationPDto organization)
        {
            // The organization DTO doubles as the partner connection, so it must be accepted as an
            // Office365CspSettingsPDto. On failure the caller gets a new Office365OrganizationPDto
            // with error fields, not the input object.
            return Csp(organization, worker => worker.AddOffice365Organization(organization));
        }

        public StatusPDto DeleteOffice365Organization(Office365DeleteOrganizationPDto organization)
        {
            // Deleting an organization returns only a StatusPDto. Any result detail beyond the
            // error fields is left to the worker.
            return Csp(organization, worker => worker.DeleteOffice365Organization(organization));
        }

        public Office365OfferOrdersPDto AddOrganizationSubscription(Office365OfferOrdersPDto offers)
        {
            // The order DTO is both the connection and the payload. The result type is the same as
            // the input type, so the caller should read the returned object rather than its own.
            return Csp(offers, worker => worker.AddOrganizationSubscription(offers));
        }

        public Office365SubscriptionUpdatePDto UpdateOrganizationSubscription(Office365SubscriptionUpdatePDto subscription)
        {
            return Csp(subscription, worker => worker.UpdateOrganizationSubscription(subscription));
        }

        public Office365SubscriptionStatusPDto UpdateOrganizationSubscriptionStatus(Office365SubscriptionStatusPDto subscription)
        {
            // Status changes use a separate DTO type from the other subscription updates, and each
            // type carries its own connection fields.
            return Csp(subscription, worker => worker.UpdateOrganizationSubscriptionStatus(subscription));
        }

        public Office365UserAccountPDto AddUserAccount(Office365UserAccountPDto user)
        {
            return Csp(user, worker => worker.AddUserAccount(user));
        }

        /// <summary>
        /// The result is Office365DeleteUserPDto, not StatusPDto. This compiles only because every
        /// T in these helpers must derive from StatusPDto and have a parameterless constructor.
        /// </summary>
        public Office365DeleteUserPDto DeleteUserAccount(Office365DeleteUserPDto user)
        {
            return Csp(user, worker => worker.DeleteUserAccount(user));
        }

        public Office365UserLicencesPDto UpdateUserAccountLicenses(Office365UserLicencesPDto licenses)
        {
            // The licence DTO is both connection and payload, and the worker's result comes back
            // in that same type.
            return Csp(licenses, worker => worker.UpdateUserAccountLicenses(licenses));
        }

        public Office365OffersPDto GetOffers(Office365GetOfferPDto category)
        {
            // The offer category DTO also carries the partner settings. The list of offers comes
            // back as a different type, Office365OffersPDto.
            return Csp(category, worker => worker.GetOffers(category));
        }

        public RelationshipRequestUrlPDto GetRelationshipRequestUrl(Office365CspSettingsPDto settings)
        {
            // The worker call takes no argument, so the settings decide both the connection and
            // which partner the URL belongs to.
            return Csp(settings, worker => worker.GetRelationshipRequestUrl());
        }

        public StatusPDto ChangeUserAccountPassword(Office365UserPasswordPDto user)
        {
            // This maps to the worker's ChangeUserPassword on the partner side. It is distinct
            // from ChangeUserPassword further down, which goes to Exchange Online with a different
            // DTO.
            return Csp(user, worker => worker.ChangeUserPassword(user));
        }

        public Office365OrganizationPDto GetCustomerDetails(Office365OrganizationPDto settings)
        {
            return Csp(settings, worker => worker.GetCustomerDetails(settings));
        }

        public Office365UserAccountListPDto GetUsers(Office365TenantSettingsPDto settings)
        {
            // An Office365TenantSettingsPDto is passed where Csp expects Office365CspSettingsPDto,
            // so the tenant settings type must convert to the partner settings type. The tenant
            // DTO is then passed again as the query argument.
            return Csp(settings, worker => worker.GetUsers(settings));
        }

        public Office365PartnerListPDto GetPartners(Office365CspSettingsPDto settings)
        {
            return Csp(settings, worker => worker.GetPartners());
        }

        public Office365PartnerMpnProfile GetPartnerByMpnId(Office365PartnerMpnProfile partner)
        {
            // Office365PartnerMpnProfile serves as the connection, the argument and the result
            // type at once. It therefore satisfies both the settings parameter of Csp and the
            // StatusPDto constraint.
            return Csp(partner, worker => worker.GetPartnerByMpnId(partner));
        }

        public Office365OfferAddOnsPDto GetOfferAddOns(Office365CspSettingsPDto settings, string offerId)
        {
            // offerId is captured by the lambda and reaches the worker unchecked. A null or empty
            // id is the worker's to handle or to fail on, and a failure is turned into an error
            // DTO by Call.
            return Csp(settings, worker => worker.GetOfferAddOns(offerId));
        }

        public Office365SubscriptionListPDto GetSubscriptionAddOnSubscriptions(Office365CspSettingsPDto settings, string tenantId, string parentSubscriptionId)
        {
            // Both ids are plain strings captured by the lambda. Only the settings object decides
            // the connection.
            return Csp(settings, worker => worker.GetSubscriptionAddOnSubscriptions(tenantId, parentSubscriptionId));
        }

        public Office365AddOnOfferOrdersPDto PurchaseAddOns(Office365CspSettingsPDto settings, Office365AddOnOfferOrdersPDto addOnOffers)
        {
            // Unlike AddOrganizationSubscription, the connection and the add-on order come in as
            // separate objects. Only addOnOffers reaches the worker.
            return Csp(settings, worker => worker.PurchaseAddOns(addOnOffers));
        }

        public Office365SubscriptionUpgradeListPDto GetSubscriptionAvailableUpgrades(Office365CspSettingsPDto settings, Office365SubscriptionUpgradesOpsPDto inputPDto)
        {
            // The same operations DTO type serves as input for listing upgrades and for performing
            // one in UpgradeSubscription.
            return Csp(settings, worker => worker.GetSubscriptionAvailableUpgrades(inputPDto));
        }

        public Office365SubscriptionUpgradesOpsPDto UpgradeSubscription(Office365CspSettingsPDto settings, Office365SubscriptionUpgradesOpsPDto inputPDto)
        {
            // The result is the input's type, Office365SubscriptionUpgradesOpsPDto, so a failure
            // comes back as a new instance of it with ErrorCode "1001".
            return Csp(settings, worker => worker.UpgradeSubscription(inputPDto));
        }

        public StatusPDto AddOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            // From here the helper builds an Exchange worker from the DTO's Host, User and
            // Password. The static type of the DTO picks the ExchangeOnline overload, and so
            // whether a TenantId is passed.
            return ExchangeOnline(domainInfo, worker => worker.AddOrganizationMailDomain(domainInfo));
        }

        public StatusPDto DeleteOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            return ExchangeOnline(domainInfo, worker => worker.DeleteOrganizationMailDomain(domainInfo));
        }

        public StatusPDto ConfirmMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            // Confirmation goes to the worker with the same DTO used to add the domain. Any
            // required order between the two is kept by the worker, not here.
            return ExchangeOnline(domainInfo, worker => worker.ConfirmMailDomain(domainInfo));
        }

        public StatusPDto CheckMailDomainExists(ExchangeMailDomainPDto domainInfo)
        {
            // Existence is reported through a StatusPDto's fields, as in the mail server service,
            // although the two back ends are unrelated.
            return ExchangeOnline(domainInfo, worker => worker.CheckMailDomainExists(domainInfo));
        }

        public ExchangeMailDomainListPDto GetMailDomains(ExchangeMailDomainPDto domainInfo)
        {
            // Only the connection fields of domainInfo are used. The worker query itself takes no
            // argument and lists every domain it can see.
            return ExchangeOnline(domainInfo, worker => worker.GetMailDomains());
        }

        public ExchangeMailDomainListPDto GetUnverifiedMailDomains(ExchangeMailDomainPDto domainInfo)
        {
            return ExchangeOnline(domainInfo, worker => worker.GetUnverifiedMailDomains());
        }

        public ExchangeMailDomainPDto GetUnverifiedMailDomainDnsRecord(ExchangeMailDomainPDto mailDomainPDto)
        {
            // The unverified domain's DTO comes back in the same type it was sent in, now holding
            // what the worker fills in.
            return ExchangeOnline(mailDomainPDto, worker => worker.GetUnverifiedMailDomainDnsRecord(mailDomainPDto));
        }

        public ExchGeneralPropertiesPDto GetMailboxGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetMailboxGeneralSettings(mailboxInfo));
        }

        public StatusPDto UpdateMailboxGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oProperties)
        {
            // The mailbox DTO decides the connection and the mailbox, and oProperties carries the
            // new values. The two are passed to the worker together.
            return ExchangeOnline(mailboxInfo, worker => worker.UpdateMailboxGeneralSettings(mailboxInfo, oProperties));
        }

        public ExchAdvancePropertiesPDto GetMailboxAdvancedSettings(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetMailboxAdvancedSettings(mailboxInfo));
        }

        public StatusPDto UpdateMailboxAdvancedSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.UpdateMailboxAdvancedSettings(mailboxInfo, oProperties));
        }

        public StatusPDto CreateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.CreateArchiveMailbox(mailboxInfo));
        }

        public StatusPDto UpdateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo, bool isEnabled)
        {
            // isEnabled is a plain flag captured by the lambda. Turning the archive on and off
            // therefore goes through one worker call.
            return ExchangeOnline(mailboxInfo, worker => worker.UpdateArchiveMailbox(mailboxInfo, isEnabled));
        }

        public ExchangeArchiveMailboxListPDto GetArchiveMailboxSetting(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetArchiveMailboxSetting(mailboxInfo));
        }

        public EmailAddressListPDto GetUserEmailAddresses(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetUserEmailAddresses(mailboxInfo));
        }

        public StatusPDto AddUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.AddUserEmailAddress(mailboxInfo));
        }

        public StatusPDto DeleteUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.DeleteUserEmailAddress(mailboxInfo));
        }

        public StatusPDto SetPrimaryEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.SetPrimaryEmailAddress(mailboxInfo));
        }

        public StatusPDto ChangeUserPassword(ExchangeMailboxPasswordPDto userMailboxPasswordPDto)
        {
            // Exchange Online's password change takes its own DTO type. That DTO is both the
            // connection and the payload.
            return ExchangeOnline(userMailboxPasswordPDto, worker => worker.ChangeUserPassword(userMailboxPasswordPDto));
        }

        public ExchangeRecipientListPDto GetUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetUserSendOnBehalfUsers(mailboxInfo));
        }

        public StatusPDto AddUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            // The recipient list is only a payload. The connection and the target mailbox both
            // come from mailboxInfo, and the same holds for every add or remove pair below that
            // takes a second list.
            return ExchangeOnline(mailboxInfo, worker => worker.AddUserSendOnBehalfUsers(mailboxInfo, toUsers));
        }

        public StatusPDto RemoveUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.RemoveUserSendOnBehalfUsers(mailboxInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetUserAcceptedSenders(mailboxInfo));
        }

        public StatusPDto AddUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.AddUserAcceptedSenders(mailboxInfo, toUsers));
        }

        public StatusPDto RemoveUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.RemoveUserAcceptedSenders(mailboxInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetUserRejectedSenders(mailboxInfo));
        }

        public StatusPDto AddUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.AddUserRejectedSenders(mailboxInfo, toUsers));
        }

        public StatusPDto RemoveUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.RemoveUserRejectedSenders(mailboxInfo, toUsers));
        }

        public ExchangePermissionUserListPDto GetUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetUserFullAccessPermission(mailboxInfo));
        }

        public StatusPDto AddUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangePermissionUserListPDto permissionUsers)
        {
            // Adding full-access users takes an ExchangePermissionUserListPDto. Removing them
            // takes an ExchangeRecipientListPDto, so callers build a different DTO for each
            // direction.
            return ExchangeOnline(mailboxInfo, worker => worker.AddUserFullAccessPermission(mailboxInfo, permissionUsers));
        }

        public StatusPDto RemoveUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.RemoveUserFullAccessPermission(mailboxInfo, permissionUsers));
        }

        public StatusPDto AddUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.AddUserSendAsPermission(mailboxInfo, permissionUsers));
        }

        public StatusPDto RemoveUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.RemoveUserSendAsPermission(mailboxInfo, permissionUsers));
        }

        public ExchangePermissionUserListPDto GetUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetUserSendAsPermission(mailboxInfo));
        }

        public ExchangeMailboxForwardingPDto GetUserForwardingAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetUserForwardingAddress(mailboxInfo));
        }

        public StatusPDto UpdateUserForwardingAddress(ExchangeMailboxForwardingPDto forwardingInfo)
        {
            // The forwarding DTO is itself the connection here. Further down it appears only as a
            // payload, with a public folder DTO carrying the connection.
            return ExchangeOnline(forwardingInfo, worker => worker.UpdateUserForwardingAddress(forwardingInfo));
        }

        public ExchangeMailboxStatsPDto GetUserStatistics(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetUserStatistics(mailboxInfo));
        }

        public LitigationHoldSettingsPDto GetMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetMailboxLitigationHoldSettings(mailboxInfo));
        }

        public StatusPDto UpdateMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo, LitigationHoldSettingsPDto settings)
        {
            // The parameter named settings is the litigation hold payload, not connection
            // settings. The connection comes from mailboxInfo.
            return ExchangeOnline(mailboxInfo, worker => worker.UpdateMailboxLitigationHoldSettings(mailboxInfo, settings));
        }

        public StatusPDto DeleteUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // Deleting goes through the same mailbox DTO used for reading settings. The worker
            // decides what is removed.
            return ExchangeOnline(mailboxInfo, worker => worker.DeleteUser(mailboxInfo));
        }

        public ExchangeRecipientListPDto GetAllListsOfUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return ExchangeOnline(mailboxInfo, worker => worker.GetAllListsOfUser(mailboxInfo));
        }

        public StatusPDto UpdateUserActiveSyncSettings(MailboxActiveSyncSettingsPDto asSettingsPDto)
        {
            return ExchangeOnline(asSettingsPDto, worker => worker.UpdateUserActiveSyncSettings(asSettingsPDto));
        }

        public ActiveSyncPolicyListPDto GetAllActiveSyncPoliciesSettings(ExchangeSettingsPDto settings)
        {
            // ExchangeSettingsPDto here is the unqualified type, so the overload that passes
            // TenantId is chosen. The query itself takes no argument.
            return ExchangeOnline(settings, worker => worker.GetAllActiveSyncPoliciesSettings());
        }

        public MailboxActiveSyncSettingsListPDto GetUserActiveSyncSettings(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return ExchangeOnline(mbxSettingsPDto, worker => worker.GetUserActiveSyncSettings(mbxSettingsPDto));
        }

        /// <summary>
        /// This returns MailboxActiveSyncSettingsListPDto, while GetAllActiveSyncPoliciesSettings
        /// returns ActiveSyncPolicyListPDto. The two calls are not interchangeable.
        /// </summary>
        public MailboxActiveSyncSettingsListPDto GetActiveSyncPolicies(ExchangeSettingsPDto settings)
        {
            return ExchangeOnline(settings, worker => worker.GetActiveSyncPolicies());
        }

        public ActiveSyncPolicyPDto GetActiveSyncPolicySettings(ActiveSyncPolicySettingPDto activeSyncPolicySto)
        {
            // The policy DTO carries both the connection and the name of the policy to read.
            return ExchangeOnline(activeSyncPolicySto, worker => worker.GetActiveSyncPolicySettings(activeSyncPolicySto));
        }

        public StatusPDto CreateList(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.CreateList(groupInfo));
        }

        public StatusPDto RemoveList(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.RemoveList(groupInfo));
        }

        public StatusPDto AddMemberToList(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.AddMemberToList(groupInfo));
        }

        public StatusPDto AddMemberToListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto)
        {
            // Bulk membership changes pass the whole MemberListPDto in one worker call. The
            // single-member variants read the member from groupInfo.
            return ExchangeOnline(groupInfo, worker => worker.AddMemberToListBulk(groupInfo, memberListPDto));
        }

        public StatusPDto RemoveMemberFromList(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.RemoveMemberFromList(groupInfo));
        }

        public ExchangeDistributionGroupListPDto GetAllLists(ExchangeGroupSettingPDto groupInfo)
        {
            // The lists are read through Exchange Online. This is unrelated to the mail server
            // service's GetAllLists with the same name.
            return ExchangeOnline(groupInfo, worker => worker.GetAllLists(groupInfo));
        }

        public StatusPDto RemoveMemberFromListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto)
        {
            return ExchangeOnline(groupInfo, worker => worker.RemoveMemberFromListBulk(groupInfo, memberListPDto));
        }

        public MemberListPDto GetListMembers(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.GetListMembers(groupInfo));
        }

        public StatusPDto UpdateListSettings(ExchangeGroupSettingPDto groupInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return ExchangeOnline(groupInfo, worker => worker.UpdateListSettings(groupInfo, oProperties));
        }

        public ExchAdvancePropertiesPDto GetListSettings(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.GetListSettings(groupInfo));
        }

        public StatusPDto IsUserMemberOfGroup(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            // Membership is answered through a StatusPDto's fields, with mailboxInfo naming the
            // user.
            return ExchangeOnline(mailboxInfo, worker => worker.IsUserMemberOfGroup(mailboxInfo));
        }

        public StatusPDto UpdateListAdministrator(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.UpdateListAdministrator(groupInfo));
        }

        public EmailAddressListPDto GetListEmailAddresses(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.GetListEmailAddresses(groupInfo));
        }

        public StatusPDto AddListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.AddListEmailAddress(groupInfo));
        }

        public StatusPDto DeleteListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.DeleteListEmailAddress(groupInfo));
        }

        public StatusPDto SetListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.SetListPrimaryEmailAddress(groupInfo));
        }

        public ExchangeRecipientListPDto GetListAcceptedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.GetListAcceptedSenders(groupInfo));
        }

        public StatusPDto AddListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(groupInfo, worker => worker.AddListAcceptedSenders(groupInfo, toUsers));
        }

        public StatusPDto RemoveListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(groupInfo, worker => worker.RemoveListAcceptedSenders(groupInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetListRejectedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.GetListRejectedSenders(groupInfo));
        }

        public StatusPDto AddListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(groupInfo, worker => worker.AddListRejectedSenders(groupInfo, toUsers));
        }

        public StatusPDto RemoveListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(groupInfo, worker => worker.RemoveListRejectedSenders(groupInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetListsSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo)
        {
            return ExchangeOnline(groupInfo, worker => worker.GetListsSendOnBehalfUsers(groupInfo));
        }

        public StatusPDto AddListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(groupInfo, worker => worker.AddListSendOnBehalfUsers(groupInfo, toUsers));
        }

        public StatusPDto RemoveListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(groupInfo, worker => worker.RemoveListSendOnBehalfUsers(groupInfo, toUsers));
        }

        public StatusPDto AddListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return ExchangeOnline(groupInfo, worker => worker.AddListSendAsPermission(groupInfo, permissionUsers));
        }

        public StatusPDto RemoveListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return ExchangeOnline(groupInfo, worker => worker.RemoveListSendAsPermission(groupInfo, permissionUsers));
        }

        public ExchangePermissionUserListPDto GetListSendAsPermission(ExchangeGroupSettingPDto groupInfo)
        {
            // Reading list send-as permissions returns an ExchangePermissionUserListPDto, while
            // adding and removing them take recipient lists.
            return ExchangeOnline(groupInfo, worker => worker.GetListSendAsPermission(groupInfo));
        }

        public StatusPDto CreateContact(ExchangeContactSettingPDto contactInfo)
        {
            // Contact calls follow the same pattern, with ExchangeContactSettingPDto as the
            // connection and, for the single-argument calls, also as the payload.
            return ExchangeOnline(contactInfo, worker => worker.CreateContact(contactInfo));
        }

        public StatusPDto DeleteContact(ExchangeContactSettingPDto contactInfo)
        {
            return ExchangeOnline(contactInfo, worker => worker.DeleteContact(contactInfo));
        }

        public StatusPDto DisableContact(ExchangeContactSettingPDto contactInfo)
        {
            return ExchangeOnline(contactInfo, worker => worker.DisableContact(contactInfo));
        }

        public StatusPDto UpdateContactAdvancedSettings(ExchangeContactSettingPDto contactInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return ExchangeOnline(contactInfo, worker => worker.UpdateContactAdvancedSettings(contactInfo, oProperties));
        }

        public ExchAdvancePropertiesPDto GetContactAdvancedSettings(ExchangeContactSettingPDto contactInfo)
        {
            return ExchangeOnline(contactInfo, worker => worker.GetContactAdvancedSettings(contactInfo));
        }

        public StatusPDto UpdateContactGeneralSettings(ExchangeContactSettingPDto contactInfo, ExchGeneralPropertiesPDto oProperties)
        {
            return ExchangeOnline(contactInfo, worker => worker.UpdateContactGeneralSettings(contactInfo, oProperties));
        }

        public ExchGeneralPropertiesPDto GetContactGeneralSettings(ExchangeContactSettingPDto contactInfo)
        {
            return ExchangeOnline(contactInfo, worker => worker.GetContactGeneralSettings(contactInfo));
        }

        public StatusPDto AddContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders)
        {
            // szSenders is a recipient list DTO, passed on as is.
            return ExchangeOnline(contactInfo, worker => worker.AddContactAcceptedSenders(contactInfo, szSenders));
        }

        public StatusPDto RemoveContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders)
        {
            return ExchangeOnline(contactInfo, worker => worker.RemoveContactAcceptedSenders(contactInfo, szSenders));
        }

        public ExchangeRecipientListPDto GetMailContactAcceptedSenders(ExchangeContactSettingPDto contactInfo)
        {
            return ExchangeOnline(contactInfo, worker => worker.GetMailContactAcceptedSenders(contactInfo));
        }

        public StatusPDto AddContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders)
        {
            return ExchangeOnline(contactInfo, worker => worker.AddContactRejectedSenders(contactInfo, szSenders));
        }

        public StatusPDto RemoveContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto szSenders)
        {
            return ExchangeOnline(contactInfo, worker => worker.RemoveContactRejectedSenders(contactInfo, szSenders));
        }

        public ExchangeRecipientListPDto GetMailContactRejectedSenders(ExchangeContactSettingPDto contactInfo)
        {
            return ExchangeOnline(contactInfo, worker => worker.GetMailContactRejectedSenders(contactInfo));
        }

        public EmailAddressListPDto GetContactEmailAddresses(ExchangeContactSettingPDto contactInfo)
        {
            return ExchangeOnline(contactInfo, worker => worker.GetContactEmailAddresses(contactInfo));
        }

        public StatusPDto AddContactEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return ExchangeOnline(contactInfo, worker => worker.AddContactEmailAddress(contactInfo));
        }

        public StatusPDto RemoveContactEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return ExchangeOnline(contactInfo, worker => worker.RemoveContactEmailAddress(contactInfo));
        }

        public StatusPDto SetContactPrimaryEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return ExchangeOnline(contactInfo, worker => worker.SetContactPrimaryEmailAddress(contactInfo));
        }

        public StatusPDto CreateResourceMailbox(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            // Resource mailboxes are created from the ordinary mailbox settings DTO. What makes
            // the mailbox a resource mailbox is decided by the worker.
            return ExchangeOnline(mbxSettingsPDto, worker => worker.CreateResourceMailbox(mbxSettingsPDto));
        }

        public StatusPDto CheckPublicFolderExists(OrganizationalUnitPDto orgUnitPDto)
        {
            // An OrganizationalUnitPDto is accepted as the Exchange connection, so it must convert
            // to one of the two settings types that select an overload.
            return ExchangeOnline(orgUnitPDto, worker => worker.CheckPublicFolderExists(orgUnitPDto));
        }

        public ResourceMailboxListPDto GetResourceMailboxList(ExchangeOrganizationPDto exgOrgPDto)
        {
            // ExchangeOrganizationPDto likewise serves both as the connection and as the scope of
            // the listing.
            return ExchangeOnline(exgOrgPDto, worker => worker.GetResourceMailboxList(exgOrgPDto));
        }

        public StatusPDto AddDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(exgMbxMailboxSettingsPDto, worker => worker.AddDelegatesForResourceMailbox(exgMbxMailboxSettingsPDto, toUsers));
        }

        public ResourceDelegateListPDto GetDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        {
            return ExchangeOnline(exgMbxMailboxSettingsPDto, worker => worker.GetDelegatesForResourceMailbox(exgMbxMailboxSettingsPDto));
        }

        public StatusPDto RemoveDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(exgMbxMailboxSettingsPDto, worker => worker.RemoveDelegatesForResourceMailbox(exgMbxMailboxSettingsPDto, toUsers));
        }

        public StatusPDto AddResourceMailboxBookInPolicyRequest(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            // Each policy group (book-in, request-in, out) has its own add, get and remove calls.
            // All of them take the target mailbox from mbxSettingsPDto.
            return ExchangeOnline(mbxSettingsPDto, worker => worker.AddResourceMailboxBookInPolicyRequest(mbxSettingsPDto, toUsers));
        }

        public PolicyUserListPDto GetResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return ExchangeOnline(mbxSettingsPDto, worker => worker.GetResourceMailboxBookInPolicyUsers(mbxSettingsPDto));
        }

        public StatusPDto RemoveResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(mbxSettingsPDto, worker => worker.RemoveResourceMailboxBookInPolicyUsers(mbxSettingsPDto, toUsers));
        }

        public StatusPDto AddResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(mbxSettingsPDto, worker => worker.AddResourceMailboxRequestInPolicyUsers(mbxSettingsPDto, toUsers));
        }

        public PolicyUserListPDto GetResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return ExchangeOnline(mbxSettingsPDto, worker => worker.GetResourceMailboxRequestInPolicyUsers(mbxSettingsPDto));
        }

        public StatusPDto RemoveResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(mbxSettingsPDto, worker => worker.RemoveResourceMailboxRequestInPolicyUsers(mbxSettingsPDto, toUsers));
        }

        public StatusPDto AddResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(mbxSettingsPDto, worker => worker.AddResourceMailboxOutPolicyUsers(mbxSettingsPDto, toUsers));
        }

        public PolicyUserListPDto GetResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return ExchangeOnline(mbxSettingsPDto, worker => worker.GetResourceMailboxOutPolicyUsers(mbxSettingsPDto));
        }

        public StatusPDto RemoveResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(mbxSettingsPDto, worker => worker.RemoveResourceMailboxOutPolicyUsers(mbxSettingsPDto, toUsers));
        }

        public StatusPDto UpdateResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ResourceMailboxPropertiesPDto oProperties)
        {
            // The policy properties are a separate payload. The mailbox and the connection come
            // from exgMbxMailboxSettingsPDto.
            return ExchangeOnline(exgMbxMailboxSettingsPDto, worker => worker.UpdateResourceMaiboxPolicySettings(exgMbxMailboxSettingsPDto, oProperties));
        }

        public ResourceMailboxPropertiesPDto GetResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        {
            return ExchangeOnline(exgMbxMailboxSettingsPDto, worker => worker.GetResourceMaiboxPolicySettings(exgMbxMailboxSettingsPDto));
        }

        public StatusPDto CreatePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            // Public folder calls use ExchangePFSettingPDto as the connection and, for the
            // single-argument calls, as the payload.
            return ExchangeOnline(pfInfo, worker => worker.CreatePublicFolder(pfInfo));
        }

        public StatusPDto CreatePublicFolderEx(ExchangePFSettingPDto pfInfo)
        {
            // The same DTO goes to a differently named worker method. Any difference from
            // CreatePublicFolder is in the worker.
            return ExchangeOnline(pfInfo, worker => worker.CreatePublicFolderEx(pfInfo));
        }

        public StatusPDto DeletePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.DeletePublicFolder(pfInfo));
        }

        public StatusPDto AddPublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.AddPublicFolderClientPermission(pfInfo));
        }

        public StatusPDto RemovePublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.RemovePublicFolderClientPermission(pfInfo));
        }

        public StatusPDto UpdatePublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.UpdatePublicFolderClientPermission(pfInfo));
        }

        public ExchangePFUsersListPDto GetPublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.GetPublicFolderClientPermission(pfInfo));
        }

        public StatusPDto MailEnablePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.MailEnablePublicFolder(pfInfo));
        }

        public StatusPDto MailDisablePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.MailDisablePublicFolder(pfInfo));
        }

        public EmailAddressPDto GetPFEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.GetPFEmailAddress(pfInfo));
        }

        public ExchangePublicFolderPDto GetPFType(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.GetPFType(pfInfo));
        }

        public ExchangePublicFoldersListPDto GetPublicFoldersQuota(ExchangePFSettingPDto pfInfo)
        {
            // Despite the single-folder DTO, the result type is a list of public folders.
            return ExchangeOnline(pfInfo, worker => worker.GetPublicFoldersQuota(pfInfo));
        }

        public StatusPDto UpdatePublicFolderSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return ExchangeOnline(pfInfo, worker => worker.UpdatePublicFolderSettings(pfInfo, oProperties));
        }

        public ExchAdvancePropertiesPDto GetPublicFolderSettings(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.GetPublicFolderSettings(pfInfo));
        }

        public StatusPDto UpdatePublicFolderMailSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return ExchangeOnline(pfInfo, worker => worker.UpdatePublicFolderMailSettings(pfInfo, oProperties));
        }

        public ExchAdvancePropertiesPDto GetPublicFolderMailSettings(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.GetPublicFolderMailSettings(pfInfo));
        }

        public EmailAddressListPDto GetPublicFolderEmailAddresses(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.GetPublicFolderEmailAddresses(pfInfo));
        }

        public StatusPDto AddPublicFolderEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.AddPublicFolderEmailAddress(pfInfo));
        }

        public StatusPDto DeletePublicFolderEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.DeletePublicFolderEmailAddress(pfInfo));
        }

        public StatusPDto SetPublicFolderPrimaryEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.SetPublicFolderPrimaryEmailAddress(pfInfo));
        }

        public ExchangeRecipientListPDto GetPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.GetPublicFolderAcceptedSenders(pfInfo));
        }

        public StatusPDto AddPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(pfInfo, worker => worker.AddPublicFolderAcceptedSenders(pfInfo, toUsers));
        }

        public StatusPDto RemovePublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(pfInfo, worker => worker.RemovePublicFolderAcceptedSenders(pfInfo, toUsers));
        }

        public ExchangeRecipientListPDto GetPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.GetPublicFolderRejectedSenders(pfInfo));
        }

        public StatusPDto AddPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(pfInfo, worker => worker.AddPublicFolderRejectedSenders(pfInfo, toUsers));
        }

        public StatusPDto RemovePublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return ExchangeOnline(pfInfo, worker => worker.RemovePublicFolderRejectedSenders(pfInfo, toUsers));
        }

        public PfForwardingListPDto GetPublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.GetPublicFolderForwardingAddresses(pfInfo));
        }

        public StatusPDto UpdatePublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo, ExchangeMailboxForwardingPDto forwardingInfo)
        {
            // Here pfInfo decides the connection and the folder. The forwarding DTO is only a
            // payload, unlike in UpdateUserForwardingAddress.
            return ExchangeOnline(pfInfo, worker => worker.UpdatePublicFolderForwardingAddresses(pfInfo, forwardingInfo));
        }

        public StatusPDto CreatePublicFolderMailbox(ExchangePFSettingPDto pfInfo, bool bIsExcludedFromServingHierarchy)
        {
            // The flag is passed straight to the worker alongside the folder DTO.
            return ExchangeOnline(pfInfo, worker => worker.CreatePublicFolderMailbox(pfInfo, bIsExcludedFromServingHierarchy));
        }

        public StatusPDto DeletePublicFolderMailbox(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.DeletePublicFolderMailbox(pfInfo));
        }

        public ExchAdvancePropertiesPDto GetPFMailboxSettings(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.GetPFMailboxSettings(pfInfo));
        }

        public StatusPDto UpdatePFMailboxSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return ExchangeOnline(pfInfo, worker => worker.UpdatePFMailboxSettings(pfInfo, oProperties));
        }

        public ExchangeRecipientListPDto GetPublicFolderMailboxes(ExchangePFSettingPDto pfInfo)
        {
            return ExchangeOnline(pfInfo, worker => worker.GetPublicFolderMailboxes(pfInfo));
        }

        public ExchangeRecipientListPDto GetPublicFolderMailboxesEx(ExchangePFSettingPDto pfInfo)
        {
            // The "Ex" variant takes the same DTO and returns the same type as
            // GetPublicFolderMailboxes.
            return ExchangeOnline(pfInfo, worker => worker.GetPublicFolderMailboxesEx(pfInfo));
        }

        public SharePointOnlineWebTemplateListPDto GetSharePointWebTemplates(SharePointOnlineWebTemplatePDto settings)
        {
            // Only Lcid is passed to the worker. The rest of the template DTO is used for the
            // sign-in in SharePointOnline.
            return SharePointOnline(settings, worker => worker.GetSharePointWebTemplates(settings.Lcid));
        }

        public SharePointOnlineTenantDetailsPDto GetSharePointTenantDetails(SharePointOnlineSitePDto settings)
        {
            // The tenant details query takes no argument. The site DTO only supplies the admin
            // credentials and the tenant name.
            return SharePointOnline(settings, worker => worker.GetSharePointTenantDetails());
        }

        public StatusPDto CreateSharePointSite(SharePointOnlineSitePDto site)
        {
            return SharePointOnline(site, worker => worker.CreateSharePointSite(site));
        }

        public StatusPDto UpdateSharePointSite(SharePointOnlineSitePDto site)
        {
            return SharePointOnline(site, worker => worker.UpdateSharePointSite(site));
        }

        public StatusPDto DeleteSharePointSite(SharePointOnlineSitePDto site)
        {
            return SharePointOnline(site, worker => worker.DeleteSharePointSite(site));
        }

        public SharePointOnlineSiteDetails GetSharePointSiteDetails(SharePointOnlineSitePDto site)
        {
            return SharePointOnline(site, worker => worker.GetSharePointSiteDetails(site));
        }

        public SharePointOnlineSiteListPDto GetSharePointOnlineSites(SharePointOnlineSitePDto site)
        {
            // The method maps to the worker's GetSharePointSites, which takes no argument, so the
            // site DTO only builds the connection.
            return SharePointOnline(site, worker => worker.GetSharePointSites());
        }

        public SharePointOnlineRoleListPDto GetSharePointOnlineSiteRoles(SharePointOnlineSitePDto site)
        {
            return SharePointOnline(site, worker => worker.GetSharePointOnlineSiteRoles(site));
        }

        public StatusPDto CreateSharePointGroup(SharePointOnlineGroupPDto group)
        {
            return SharePointOnline(group, worker => worker.CreateSharePointGroup(group));
        }

        public StatusPDto DeleteSharePointGroup(SharePointOnlineGroupPDto group)
        {
            // Deleting maps to the worker's RemoveSharePointGroup, with the same DTO used to
            // create the group.
            return SharePointOnline(group, worker => worker.RemoveSharePointGroup(group));
        }

        public StatusPDto UpdateSharePointGroupUsers(SharePointOnlineUpdateGroupUsersPDto group)
        {
            return SharePointOnline(group, worker => worker.UpdateSharePointGroupUsers(group));
        }

        public StatusPDto UpdateSharePointGroupRoles(SharePointOnlineUpdateGroupRolesPDto group)
        {
            // The role update DTO is its own type but must still carry the SharePoint settings
            // that SharePointOnline reads.
            return SharePointOnline(group, worker => worker.UpdateSharePointGroupRoles(group));
        }

        public SharePointOnlineRoleListPDto GetSharePointGroupRoles(SharePointOnlineGroupPDto group)
        {
            return SharePointOnline(group, worker => worker.GetSharePointGroupRoles(group));
        }

        public StatusPDto CreateSharePointUser(SharePointOnlineUserPDto user)
        {
            return SharePointOnline(user, worker => worker.CreateSharePointUser(user));
        }

        public StatusPDto DeleteSharePointUser(SharePointOnlineUserPDto user)
        {
            // Deleting a user maps to the worker's RemoveSharePointUser.
            return SharePointOnline(user, worker => worker.RemoveSharePointUser(user));
        }

        public SharePointOnlineUserPDto GetSharePointUserDetails(SharePointOnlineUserPDto user)
        {
            // The user details come back in the input's type, so a failure is a new
            // SharePointOnlineUserPDto with only the error fields set.
            return SharePointOnline(user, worker => worker.GetSharePointUserDetails(user));
        }

        public SharePointOnlineUserListPDto GetSharePointSiteUsers(SharePointOnlineSitePDto site)
        {
            return SharePointOnline(site, worker => worker.GetSharePointSiteUsers(site));
        }

        public SharePointOnlineGroupListPDto GetSharePointSiteGroups(SharePointOnlineSitePDto site)
        {
            return SharePointOnline(site, worker => worker.GetSharePointSiteGroups(site));
        }

        public SharePointOnlineUserListPDto GetSharePointGroupUsers(SharePointOnlineGroupPDto group)
        {
            return SharePointOnline(group, worker => worker.GetSharePointGroupUsers(group));
        }

        public SkypeOnlineTenantDetailsPDto GetSkypeTenantDetails(SkypeOnlineSettingsPDto settings)
        {
            // The Skype worker is built from the whole settings DTO, and the same DTO is passed
            // again as the query argument.
            return SkypeOnline(settings, worker => worker.GetSkypeTenantDetails(settings));
        }

        public StatusPDto UpdateTenantPrivacyConfiguration(SkypeOnlinePrivacyConfigPDto settings)
        {
            return SkypeOnline(settings, worker => worker.UpdateTenantPrivacyConfiguration(settings));
        }

        public StatusPDto UpdateTenantMeetingConfiguration(SkypeOnlineMeetingConfigPDto settings)
        {
            return SkypeOnline(settings, worker => worker.UpdateTenantMeetingConfiguration(settings));
        }

        public StatusPDto UpdateTenantPushNotificationServiceStatus(SkypeOnlinePushNotificationConfigPDto settings)
        {
            return SkypeOnline(settings, worker => worker.UpdateTenantPushNotificationServiceStatus(settings));
        }

        public SkypeOnlinePrivacyConfigPDto GetTenantPrivacyConfiguration(SkypeOnlineSettingsPDto settings)
        {
            return SkypeOnline(settings, worker => worker.GetTenantPrivacyConfiguration(settings));
        }

        public SkypeOnlineMeetingConfigPDto GetTenantMeetingConfiguration(SkypeOnlineSettingsPDto settings)
        {
            return SkypeOnline(settings, worker => worker.GetTenantMeetingConfiguration(settings));
        }

        public SkypeOnlinePushNotificationConfigPDto GetTenantPushNotificationServiceStatus(SkypeOnlineSettingsPDto settings)
        {
            return SkypeOnline(settings, worker => worker.GetTenantPushNotificationServiceStatus(settings));
        }

        public StatusPDto UpdateUserAudioVideoStatus(SkypeOnlineUserAudioVideoSettingsPDto settings)
        {
            return SkypeOnline(settings, worker => worker.UpdateUserAudioVideoStatus(settings));
        }

        public SkypeOnlineUserAudioVideoSettingsPDto GetUserAudioVideoStatus(SkypeOnlineUserAudioVideoSettingsPDto settings)
        {
            // Reading and updating audio or video status share one DTO type. The read returns a
            // new instance of that type.
            return SkypeOnline(settings, worker => worker.GetUserAudioVideoStatus(settings));
        }

        public SkypeOnlineUserDetailsPDto GetSkypeUserDetails(SkypeOnlineUserPDto settings)
        {
            return SkypeOnline(settings, worker => worker.GetSkypeUserDetails(settings));
        }

        public StatusPDto AddAllowedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            // Allowed and blocked federated domains use the same DTO type, so the worker method
            // chosen is what separates the two lists.
            return SkypeOnline(domain, worker => worker.AddAllowedFederatedDomain(domain));
        }

        public StatusPDto AddBlockedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            return SkypeOnline(domain, worker => worker.AddBlockedFederatedDomain(domain));
        }

        public SkypeOnlineFederatedDomainListPDto GetAllowedFederatedDomains(SkypeOnlineSettingsPDto settings)
        {
            return SkypeOnline(settings, worker => worker.GetAllowedFederatedDomains(settings));
        }

        public SkypeOnlineFederatedDomainListPDto GetBlockedFederatedDomains(SkypeOnlineSettingsPDto settings)
        {
            return SkypeOnline(settings, worker => worker.GetBlockedFederatedDomains(settings));
        }

        public StatusPDto RemoveBlockedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            return SkypeOnline(domain, worker => worker.RemoveBlockedFederatedDomain(domain));
        }

        public StatusPDto RemoveAllowedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            return SkypeOnline(domain, worker => worker.RemoveAllowedFederatedDomain(domain));
        }

        public StatusPDto UpdateFederationSettings(SkypeOnlineFederationSettingsPDto settings)
        {
            return SkypeOnline(settings, worker => worker.UpdateFederationSettings(settings));
        }

        public StatusPDto AssignVoicePolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            // Every Assign…PolicyToUser call takes the same SkypeOnlineUserPolicyPDto. The worker
            // method decides which policy kind the DTO's values apply to.
            return SkypeOnline(userPolicy, worker => worker.AssignVoicePolicyToUser(userPolicy));
        }

        public StatusPDto AssignDialPlanPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.AssignDialPlanPolicyToUser(userPolicy));
        }

        public StatusPDto AssignConferencingPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.AssignConferencingPolicyToUser(userPolicy));
        }

        public StatusPDto AssignExternalAccessPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.AssignExternalAccessPolicyToUser(userPolicy));
        }

        public StatusPDto AssignArchivingPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.AssignArchivingPolicyToUser(userPolicy));
        }

        public StatusPDto AssignLocationPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.AssignLocationPolicyToUser(userPolicy));
        }

        public StatusPDto AssignClientPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.AssignClientPolicyToUser(userPolicy));
        }

        public StatusPDto AssignMobilityPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.AssignMobilityPolicyToUser(userPolicy));
        }

        public SkypeOnlinePolicyListPDto GetConferencingPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            // The policy listings are keyed off the same user policy DTO, each returning a
            // SkypeOnlinePolicyListPDto.
            return SkypeOnline(userPolicy, worker => worker.GetConferencingPolicies(userPolicy));
        }

        public SkypeOnlinePolicyListPDto GetExternalAccessPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.GetExternalAccessPolicies(userPolicy));
        }

        public SkypeOnlinePolicyListPDto GetMobilityPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.GetMobilityPolicies(userPolicy));
        }

        public SkypeOnlinePolicyListPDto GetClientPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.GetClientPolicies(userPolicy));
        }

        public SkypeOnlinePolicyListPDto GetVoicePolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.GetVoicePolicies(userPolicy));
        }

        public SkypeOnlinePolicyListPDto GetDialPlanPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.GetDialPlanPolicies(userPolicy));
        }

        public SkypeOnlinePolicyListPDto GetBroadcastMeetingPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.GetBroadcastMeetingPolicies(userPolicy));
        }

        public SkypeOnlinePolicyListPDto GetOnlineDialOutPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return SkypeOnline(userPolicy, worker => worker.GetOnlineDialOutPolicies(userPolicy));
        }

        public SkypeOnlineUserPoliciesListPDto GetSkypeOnlineUserPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            // This returns the user's policies as a SkypeOnlineUserPoliciesListPDto rather than a
            // list of a single kind.
            return SkypeOnline(userPolicy, worker => worker.GetSkypeOnlineUserPolicies(userPolicy));
        }

        public StatusPDto CreateExchangeMigrationEndpoint(ExchangeSettingsPDto cred, ExchangeMigrationEndpointPDto endpointInfo)
        {
            // Migration calls keep the connection (cred) apart from the payload. This one maps to
            // the worker's CreateHybridMigrationEndpoint.
            return ExchangeOnline(cred, worker => worker.CreateHybridMigrationEndpoint(endpointInfo));
        }

        public StatusPDto CreateMigrationBatch(ExchangeSettingsPDto cred, NewMigrationBatchPDto endpointInfo)
        {
            return ExchangeOnline(cred, worker => worker.CreateMigrationBatch(endpointInfo));
        }

        public MigrationBatchListPDto GetMigrationBatches(ExchangeSettingsPDto cred, string endpointName)
        {
            // endpointName is passed unchecked. Every batch call below likewise hands over only a
            // name string.
            return ExchangeOnline(cred, worker => worker.GetMigrationBatches(endpointName));
        }

        public StatusPDto StartMigrationBatch(ExchangeSettingsPDto cred, string batchName)
        {
            return ExchangeOnline(cred, worker => worker.StartMigrationBatch(batchName));
        }

        public StatusPDto CompleteMigrationBatch(ExchangeSettingsPDto cred, string batchName)
        {
            return ExchangeOnline(cred, worker => worker.CompleteMigrationBatch(batchName));
        }

        public StatusPDto RemoveMigrationBatch(ExchangeSettingsPDto cred, string batchName)
        {
            return ExchangeOnline(cred, worker => worker.RemoveMigrationBatch(batchName));
        }

        public MigrationUserListPDto GetMigrationUsers(ExchangeSettingsPDto cred, string batchName)
        {
            return ExchangeOnline(cred, worker => worker.GetMigrationUsers(batchName));
        }

        public StatusPDto RemoveMigrationUser(ExchangeSettingsPDto cred, string migrationUser)
        {
            // migrationUser is a plain string naming the user to drop from migration.
            return ExchangeOnline(cred, worker => worker.RemoveMigrationUser(migrationUser));
        }

        public MigrationBatchInfoPDto GetMigrationBatchDetail(ExchangeSettingsPDto cred, string batchName)
        {
            return ExchangeOnline(cred, worker => worker.GetMigrationBatchDetail(batchName));
        }

        public CustomerQualificationPDto GetCustomerQualification(Office365CspSettingsPDto settings, string tenantId)
        {
            // Back to the partner side: tenantId is a plain string, and only the settings decide
            // the connection.
            return Csp(settings, worker => worker.GetCustomerQualification(tenantId));
        }

        public StatusPDto UpdateCustomerQualificationToEducation(Office365CspSettingsPDto settings, string tenantId)
        {
            return Csp(settings, worker => worker.UpdateCustomerQualificationToEducation(tenantId));
        }

        public CustomerAgreementPDto GetCustomerAgreement(Office365CspSettingsPDto settings, string tenantId)
        {
            return Csp(settings, worker => worker.GetCustomerAgreement(tenantId));
        }

        public StatusPDto SetCustomerAgreement(Office365CspSettingsPDto settings, CustomerAgreementPDto customerAgreementPDto)
        {
            // The agreement DTO is the payload only, and the connection comes from settings. The
            // worker returns just a StatusPDto.
            return Csp(settings, worker => worker.SetCustomerAgreement(customerAgreementPDto));
        }

        public Office365AzureSpendingListPDto GetAzureSpendings(Office365CspSettingsPDto settings)
        {
            // The spending query takes no argument, so the settings alone decide which partner's
            // data comes back.
            return Csp(settings, worker => worker.GetAzureSpendings());
        }

        private static T Csp<T>(Office365CspSettingsPDto settings, Func<Office365CSPManager, T> operation) where T : StatusPDto, new()
        {
            // A new HCLogging("Office365") is made for each worker. When an operation returns
            // null, Call reads the worker's ErrorMessage.
            return Call(() => new Office365CSPManager(settings, new HCLogging("Office365")), operation, worker => worker.ErrorMessage);
        }

        private static T ExchangeOnline<T>(ExchangeSettingsPDto settings, Func<Exchange, T> operation) where T : StatusPDto, new()
        {
            // This overload passes TenantId to the worker. When an operation returns null, the
            // worker's ErrorReason supplies the error text.
            return Call(() => new Exchange(settings.Host, settings.User, settings.Password, settings.TenantId), operation, worker => worker.ErrorReason);
        }

        /// <summary>The operations whose DTOs are the Exchange ones (settings without a tenant).</summary>
        private static T ExchangeOnline<T>(Common.Provisioning.Dtos.Exchange.ExchangeSettingsPDto settings, Func<Exchange, T> operation) where T : StatusPDto, new()
        {
            // The tenant argument is null here, so the Exchange worker is built from host and
            // credentials alone.
            return Call(() => new Exchange(settings.Host, settings.User, settings.Password, null), operation, worker => worker.ErrorReason);
        }

        /// <summary>The tenant's SharePoint admin site: https://&lt;TenantName, else PrimaryDomainPrefix&gt;-admin.sharepoint.com.</summary>
        private static T SharePointOnline<T>(SharePointOnlineSettingsPDto settings, Func<HCSharePointOnlinePowerShell, T> operation) where T : StatusPDto, new()
        {
            return Call(() =>
            {
                var tenant = string.IsNullOrEmpty(settings.TenantName) ? settings.PrimaryDomainPrefix : settings.TenantName;
                var worker = new HCSharePointOnlinePowerShell(settings.Administrator, settings.AdminPassword, "https://" + tenant + "-admin.sharepoint.com");
                // The sign-in runs inside the factory, so a failure while initializing is caught
                // by Call like any other exception. The lambda only runs on a worker that has been
                // initialized.
                worker.InitializeSharePointOnlinePowerShell();
                return worker;
            }, operation, worker => worker.ErrorMessage);
        }

        /// <summary>
        /// When an operation returns null, the Skype worker's ErrorReason supplies the error text,
        /// as for Exchange.
        /// </summary>
        private static T SkypeOnline<T>(SkypeOnlineSettingsPDto settings, Func<SkypeOnline, T> operation) where T : StatusPDto, new()
        {
            return Call(() => new SkypeOnline(settings), operation, worker => worker.ErrorReason);
        }

        /// <summary>
        /// TWorker must be a class so the null check on the created worker compiles. T needs new()
        /// so an error DTO of any result type can be made.
        /// </summary>
        private static T Call<TWorker, T>(Func<TWorker> create, Func<TWorker, T> operation, Func<TWorker, string> reason)
            where TWorker : class where T : StatusPDto, new()
        {
            try
            {
                // Creation happens inside the try, so constructor and sign-in exceptions are
                // turned into error DTOs as well.
                var worker = create();
                if (worker == null)
                    return Failed<T>("Missing Office 365 worker");
                // A non-null result is returned as is, even if the worker marked an error in it.
                // Only a null result reads reason(worker), and a null reason gives the fixed
                // fallback text.
                return operation(worker) ?? Failed<T>(reason(worker) ?? "The operation gave no result");
            }
            catch (Exception e)
            {
                // The message is whatever HCGetCompleteError builds from the exception, trimmed of
                // surrounding white space.
                return Failed<T>(e.HCGetCompleteError().Trim());
            }
        }

        private static T Failed<T>(string message) where T : StatusPDto, new()
        {
            // The error travels in the string ErrorCode and ErrorDesc. No other field of the new T
            // is set, so callers cannot tell these failures apart by code.
            return new T { ErrorCode = "1001", ErrorDesc = message };
        }
    }
}
