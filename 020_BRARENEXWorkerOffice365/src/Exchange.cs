using BRARENEX.Common.Helpers;
using System;
using System.Collections.Generic;
using System.Security;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Lifetime;

using BRARENEX.Common.Provisioning.Dtos.Office365;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Worker.Office365.Base;

using System.DirectoryServices.ActiveDirectory;
using Newtonsoft.Json;
using BRARENEX.Common.Constants;


namespace BRARENEX.Worker.Office365
{
    /// <summary>
    /// Exchange provisioning worker for one hosted mail tenant. It overrides ExchangeBase, so each
    /// public override here is what callers reach through the base type. Every member in this file
    /// is marked NoInlining, which keeps the JIT from folding the body into callers, so each method
    /// keeps its own stack frame.
    /// </summary>
    public class Exchange : ExchangeBase
    {
        /// <summary>
        /// Two remote PowerShell wrappers are held side by side, one on the admin side and one on
        /// the non-admin side. Keep them as separate fields and do not merge them into one shared
        /// session.
        /// </summary>
        private BRARENEX.Worker.Office365.PS.HCRemotePowerShellO365 pHCO365AdminPSSrvc;
        private BRARENEX.Worker.Office365.PS.HCRemotePowerShellO365 pHCO365NonAdminPSSrvc;

        /// <summary>
        /// Starts false. No member shown here changes it.
        /// </summary>
        private bool isConnected = false;
        /// <summary>
        /// Connection settings for the tenant: host, user, password and tenant id, all kept as
        /// plain strings.
        /// </summary>
        private string m_sHCHost;
        private string m_sHCUser;
        /// <summary>
        /// The password is held as a plain string, not a SecureString, even though System.Security
        /// is imported.
        /// </summary>
        private string m_sHCPassword;
        private string m_sO365TenantId;
        /// <summary>
        /// The services endpoint, trace file, script path and script log are all string fields. No
        /// constructor shown here sets any of them.
        /// </summary>
        private string m_sExchangeServicesURL;
        private string m_sTraceFile;
        private string m_sPSScriptPath;
        private string m_sScriptLog;

        /// <summary>
        /// As written, the getter always returns null. Callers that read it after a failed call get
        /// null, never a message.
        /// </summary>
        public string ErrorReason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// The constructor body is empty. The host, user, password and tenant id passed in are not
        /// copied into the m_s fields, so those fields keep their default of null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Exchange(string szHost, string szUser, string szPwd, string szTenantId){}

        /// <summary>
        /// Does nothing as written. It is safe to call any number of times and in any order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CommitLog() { }
        /// <summary>
        /// Always returns true, whatever the connection state and whatever isConnected holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckConnectivity() { return true; }

        /// <summary>
        /// Has an empty body and releases nothing. The class does not declare IDisposable here, so
        /// a using block will not call this method unless the base type implements that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose() { }

        #region Mail Domain Actions With Service
        /// <summary>
        /// Returns null rather than a StatusPDto. Callers that read Status or a message from the
        /// result must check for null first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddOrganizationMailDomain(ExchangeMailDomainPDto domainInfo) { return null; }

        /// <summary>
        /// Returns null. Treat a null result as "no status reported", never as success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteOrganizationMailDomain(ExchangeMailDomainPDto domainInfo) { return null; }

        /// <summary>
        /// Returns null, so a confirmation result cannot be told apart from a failure by the value
        /// alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ConfirmMailDomain(ExchangeMailDomainPDto domainInfo) { return null; }

        /// <summary>
        /// Returns null, not a StatusPDto that says the domain exists or does not. An existence
        /// check must not dereference the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CheckMailDomainExists(ExchangeMailDomainPDto domainInfo){return null;}
        
            #endregion

        #region Operations for domains
        
        /// <summary>
        /// Returns null, not an empty list. Code that iterates the domains must guard against null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeMailDomainListPDto GetMailDomains() { return null; }
        
        /// <summary>
        /// Same contract as GetMailDomains: the result is null, not an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeMailDomainListPDto GetUnverifiedMailDomains() { return null; }
        /// <summary>
        /// The argument is ignored and the result is null, so no DNS record data comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeMailDomainPDto GetUnverifiedMailDomainDnsRecord(ExchangeMailDomainPDto mailDomainPDto) { return null; }        

        #endregion

        #region Operations for Users

        /// <summary>
        /// Returns null whatever mailboxInfo holds, including when it is null itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteUser(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }



        /// <summary>
        /// Returns null. Callers that map general properties onto a form must handle the missing
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchGeneralPropertiesPDto GetMailboxGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        /// <summary>
        /// Returns null for the advanced settings in every case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetMailboxAdvancedSettings(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }


        /// <summary>
        /// Both arguments are ignored and the result is null. Nothing is written to the mailbox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateMailboxGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oProperties) { return null; }
        
        /// <summary>
        /// Both arguments are ignored and the result is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateMailboxAdvancedSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties) { return null; }

        /// <summary>
        /// Returns null, not a forwarding object with an empty address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeMailboxForwardingPDto GetUserForwardingAddress(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        /// <summary>
        /// Returns null, and forwardingInfo is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateUserForwardingAddress(ExchangeMailboxForwardingPDto forwardingInfo) { return null; }



        /// <summary>
        /// Returns null, not an empty recipient list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetAllListsOfUser(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        /// <summary>
        /// The password DTO is not read and the result is null. Nothing here logs or stores the
        /// password.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ChangeUserPassword(ExchangeMailboxPasswordPDto userMailboxPasswordPDto) { return null; }

        /// <summary>
        /// Returns null. Statistics such as size or item count are never filled in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeMailboxStatsPDto GetUserStatistics(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }


        /// <summary>
        /// Public but not an override, so it is reachable only through the Exchange type itself and
        /// not through ExchangeBase. Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExchangeSyncMailboxesListPDto GetMalboxesForSync() { return null; }

        /// <summary>
        /// Not an override. The input DTO is not echoed back; the result is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExchangeRecipientPropertyPDto GetRecipientProperty(ExchangeRecipientPropertyPDto recipientPropertyPDto) { return null; }

        #region User send on Behalf Permission Methods

        /// <summary>
        /// Returns null for the send-on-behalf list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        /// <summary>
        /// The ToUsers list is not read. The result is null whether the list is empty, null or
        /// holds duplicates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers) { return null; }

        /// <summary>
        /// Returns null and removes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers) { return null; }

        #endregion

        #region User Full Access Permission Methods

        /// <summary>
        /// Returns null, not an empty permission list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePermissionUserListPDto GetUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        /// <summary>
        /// Returns null. Note the argument type: an ExchangePermissionUserListPDto here, while the
        /// matching remove method takes an ExchangeRecipientListPDto.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangePermissionUserListPDto permissionUsers) { return null; }

        /// <summary>
        /// Returns null. It takes a recipient list, unlike AddUserFullAccessPermission, so the add
        /// and remove methods cannot share one input object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers) { return null; }

        #endregion


        #region User send as Permission Methods

        /// <summary>
        /// Returns null whatever permissionUsers holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers) { return null; }

        /// <summary>
        /// Returns null, not an empty permission list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePermissionUserListPDto GetUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        #endregion


        #region User Email Address Methods

        /// <summary>
        /// Returns null, not an empty address list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EmailAddressListPDto GetUserEmailAddresses(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        /// <summary>
        /// The address to add is expected inside mailboxInfo, since there is no separate parameter
        /// for it. Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        /// <summary>
        /// Same input shape as AddUserEmailAddress. Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        /// <summary>
        /// Returns null. No address is promoted to primary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetPrimaryEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        #endregion

        #region Accepted Senders Methods

        /// <summary>
        /// Returns null for the accepted-sender list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        /// <summary>
        /// Returns null whatever toUsers holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers) { return null; }


        #endregion

        #region Rejected Senders Methods

        /// <summary>
        /// Returns null for the rejected-sender list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers) { return null; }

        #endregion

        /// <summary>
        /// Returns null, not a settings object with the hold switched off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override LitigationHoldSettingsPDto GetMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo) { return null; }

        /// <summary>
        /// The settings argument is not read and the result is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo, LitigationHoldSettingsPDto settings) { return null; }

        #region Exchange Archive Mail Operations

        /// <summary>
        /// Returns null. No archive is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        { return null; }
        
        /// <summary>
        /// isEnabled is not read. The result is null for both true and false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo, bool isEnabled)
        { return null; }

        /// <summary>
        /// Returns null, not an empty archive list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeArchiveMailboxListPDto GetArchiveMailboxSetting(ExchangeMailboxSettingsPDto mailboxInfo)
        { return null; }        
        #endregion

        /// <summary>
        /// Returns null, and asSettingsPDto is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateUserActiveSyncSettings(MailboxActiveSyncSettingsPDto asSettingsPDto)
        { return null; }

        /// <summary>
        /// Returns null for the policy list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ActiveSyncPolicyListPDto GetAllActiveSyncPoliciesSettings()
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MailboxActiveSyncSettingsListPDto GetUserActiveSyncSettings(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        { return null; }

        /// <summary>
        /// Takes no input. Despite the name, it is typed to return mailbox ActiveSync settings
        /// rather than policies, and it returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MailboxActiveSyncSettingsListPDto GetActiveSyncPolicies()
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ActiveSyncPolicyPDto GetActiveSyncPolicySettings(ActiveSyncPolicySettingPDto activeSyncPolicySto)
        { return null; }

        #region ResourceMailboxes

        #region Add/search/get operations        
        /// <summary>
        /// Returns null. No resource mailbox is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateResourceMailbox(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        { return null; }

        /// <summary>
        /// Takes an organizational unit, not a folder DTO, and returns null rather than a yes or no
        /// status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CheckPublicFolderExists(OrganizationalUnitPDto orgUnitPDto)
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetPublicFolderPermissionsForUser(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        { return null; }

        /// <summary>
        /// Returns null, not an empty list of resource mailboxes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ResourceMailboxListPDto GetResourceMailboxList(ExchangeOrganizationPDto exgOrgPDto)
        { return null; }

        #endregion

        #region Delegate Members

        /// <summary>
        /// Returns null whatever toUsers holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ResourceDelegateListPDto GetDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        { return null; }
        #endregion

        #region Booking policies methods        
        /// <summary>
        /// Returns null for the book-in policy add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddResourceMailboxBookInPolicyRequest(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        { return null; }

        /// <summary>
        /// Returns null, not an empty policy user list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PolicyUserListPDto GetResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        { return null; }



        /// <summary>
        /// Returns null for the request-in policy add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PolicyUserListPDto GetResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        { return null; }


        /// <summary>
        /// Returns null for the out-of-policy add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PolicyUserListPDto GetResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        { return null; }

        #endregion

        /// <summary>
        /// The name is spelled "Maibox", and overrides must match that spelling. Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ResourceMailboxPropertiesPDto oProperties)
        { return null; }

        /// <summary>
        /// Same spelling as the update method above. Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ResourceMailboxPropertiesPDto GetResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        { return null; }


        #endregion


        #endregion

        #region Operations for Lists

        /// <summary>
        /// Returns null. No distribution list is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateList(ExchangeGroupSettingPDto groupInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveList(ExchangeGroupSettingPDto groupInfo) { return null; }

        /// <summary>
        /// The member to add is expected inside groupInfo. Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddMemberToList(ExchangeGroupSettingPDto groupInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveMemberFromList(ExchangeGroupSettingPDto groupInfo) { return null; }

        /// <summary>
        /// The bulk variant takes its members in memberListPDto. Returns null whether that list is
        /// empty or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddMemberToListBulk(ExchangeGroupSettingPDto groupInfo,MemberListPDto memberListPDto) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveMemberFromListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto){return null;}

        /// <summary>
        /// Returns null, not an empty member list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MemberListPDto GetListMembers(ExchangeGroupSettingPDto groupInfo)
        {return null;}

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeDistributionGroupListPDto GetAllLists(ExchangeGroupSettingPDto groupInfo) { return null; }



        /// <summary>
        /// The count would be carried inside a StatusPDto, but the method returns null, so there is
        /// no count to read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto GetListCount() { return null; }



        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateListSettings(ExchangeGroupSettingPDto groupInfo, ExchAdvancePropertiesPDto oProperties) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetListSettings(ExchangeGroupSettingPDto groupInfo){return null;}


        /// <summary>
        /// Returns null. A null result must not be read as "not a member".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto IsUserMemberOfGroup(ExchangeMailboxSettingsPDto mailboxInfo){return null;}

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateListAdministrator(ExchangeGroupSettingPDto groupInfo){return null;}

        #region List Email Address Methods

        /// <summary>
        /// Returns null for the list's addresses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EmailAddressListPDto GetListEmailAddresses(ExchangeGroupSettingPDto groupInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddListEmailAddress(ExchangeGroupSettingPDto groupInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteListEmailAddress(ExchangeGroupSettingPDto groupInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo) { return null; }

        #endregion

        #region Accepted Senders Methods

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetListAcceptedSenders(ExchangeGroupSettingPDto groupInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers) { return null; }


        #endregion

        #region Rejected Senders Methods

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetListRejectedSenders(ExchangeGroupSettingPDto groupInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers) { return null; }

        #endregion        

        #region Send on Behalf Users Methods

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetListsSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers) { return null; }


        #endregion

        #region List send as Permission Methods

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePermissionUserListPDto GetListSendAsPermission(ExchangeGroupSettingPDto groupInfo) { return null; }

        #endregion

           

        

        #endregion

        #region Operations for Contacts

        /// <summary>
        /// Returns null. No contact is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateContact(ExchangeContactSettingPDto contactInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteContact(ExchangeContactSettingPDto contactInfo) { return null; }

        /// <summary>
        /// Kept apart from DeleteContact. Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DisableContact(ExchangeContactSettingPDto contactInfo) { return null; }

        /// <summary>
        /// An extended variant of GetContacts that takes the same input. Both return null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeContactsListPDto GetContactsEx(ExchangeContactSettingPDto contactInfo) { return null; }

        /// <summary>
        /// Returns null, not an empty contact list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeContactsListPDto GetContacts(ExchangeContactSettingPDto contactInfo) { return null; }




        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateContactAdvancedSettings(ExchangeContactSettingPDto contactInfo, ExchAdvancePropertiesPDto oProperties)
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetContactAdvancedSettings(ExchangeContactSettingPDto contactInfo)
        { return null; }




        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateContactGeneralSettings(ExchangeContactSettingPDto contactInfo, ExchGeneralPropertiesPDto oProperties)
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchGeneralPropertiesPDto GetContactGeneralSettings(ExchangeContactSettingPDto contactInfo)
        { return null; }


        



        

        #region Accepted Senders Methods

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders) { return null; }


        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders) { return null; }

        /// <summary>
        /// The name carries a "Mail" prefix, unlike the add and remove methods beside it. Returns
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetMailContactAcceptedSenders(ExchangeContactSettingPDto contactInfo) { return null; }


        #endregion

        #region Rejected Senders Methods

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders) { return null; }



        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetMailContactRejectedSenders(ExchangeContactSettingPDto contactInfo) { return null; }

        #endregion


        #region Contact Email Address Methods

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EmailAddressListPDto GetContactEmailAddresses(ExchangeContactSettingPDto contactInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddContactEmailAddress(ExchangeContactSettingPDto contactInfo) { return null; }

        /// <summary>
        /// Called Remove here, where the user and list versions say Delete. Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveContactEmailAddress(ExchangeContactSettingPDto contactInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetContactPrimaryEmailAddress(ExchangeContactSettingPDto contactInfo) { return null; }

        #endregion

        #endregion

        #region Operations for Public folder

        /// <summary>
        /// Returns null. No public folder is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreatePublicFolder(ExchangePFSettingPDto pfInfo) { return null; }

        /// <summary>
        /// An extended variant that takes the same DTO as CreatePublicFolder. Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreatePublicFolderEx(ExchangePFSettingPDto pfInfo) { return null; }


        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeletePublicFolder(ExchangePFSettingPDto pfInfo) { return null; }




        #region Public Folder Client Permission 
        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddPublicFolderClientPermission(ExchangePFSettingPDto pfInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemovePublicFolderClientPermission(ExchangePFSettingPDto pfInfo) { return null; }

        /// <summary>
        /// Returns null. No permission is changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdatePublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        /// <summary>
        /// Returns null, not an empty user list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePFUsersListPDto GetPublicFolderClientPermission(ExchangePFSettingPDto pfInfo) { return null; }
        #endregion



        #region PowerShell Methods
        /// <summary>
        /// Returns null, so the folder's mail state is never reported back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto MailEnablePublicFolder(ExchangePFSettingPDto pfInfo)
        { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto MailDisablePublicFolder(ExchangePFSettingPDto pfInfo) { return null; }
        #endregion


        #region Is Mail Enabled PF
        
        /// <summary>
        /// Returns null, not an empty address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EmailAddressPDto GetPFEmailAddress(ExchangePFSettingPDto pfInfo) { return null; }
        
        /// <summary>
        /// Returns null, so no folder type is reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePublicFolderPDto GetPFType(ExchangePFSettingPDto pfInfo) { return null; }
        #endregion

        #region Public Folder Quota
        /// <summary>
        /// Returns null, not an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePublicFoldersListPDto GetPublicFoldersQuota(ExchangePFSettingPDto pfInfo) { return null; }
        #endregion





        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdatePublicFolderSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties){return null;}

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetPublicFolderSettings(ExchangePFSettingPDto pfInfo) { return null; }




        /// <summary>
        /// Kept apart from UpdatePublicFolderSettings. Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdatePublicFolderMailSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        { return null; }


        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetPublicFolderMailSettings(ExchangePFSettingPDto pfInfo)
        { return null; }

        #region Public Folder Email Address Methods

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]        
        public override EmailAddressListPDto GetPublicFolderEmailAddresses(ExchangePFSettingPDto pfInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddPublicFolderEmailAddress(ExchangePFSettingPDto pfInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeletePublicFolderEmailAddress(ExchangePFSettingPDto pfInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetPublicFolderPrimaryEmailAddress(ExchangePFSettingPDto pfInfo) { return null; }

        #endregion

        #region Public Folder Accepted Senders Methods

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers) { return null; }


        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemovePublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers) { return null; }

        #endregion

        #region Public Folder Rejected Senders Methods

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers) { return null; }


        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemovePublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers) { return null; }

        #endregion

        #region Public Folder Forwarding Address Methods

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PfForwardingListPDto GetPublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo) { return null; }

        /// <summary>
        /// Returns null, and forwardingInfo is not read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdatePublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo, ExchangeMailboxForwardingPDto forwardingInfo) { return null; }

        #endregion Public Folder Forwarding Address Methods

        #region Private Methods

        /// <summary>
        /// Always returns true and reads neither argument, so every user counts as a match for any
        /// DN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean IsMessageDeliveryRestrictionMatch(string strUserX500, string strInputDGDN) { return true; }

        /// <summary>
        /// Always returns true whatever the arguments, just like IsMessageDeliveryRestrictionMatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Boolean IsAcceptMessagesOnlyFromMatch(string strUserX500, string strInputDGDN) { return true; }

        #endregion Private Methods


        #endregion

        #region Operations for Public Folder Mailboxes

        /// <summary>
        /// The flag is not read. The result is null for both true and false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreatePublicFolderMailbox(ExchangePFSettingPDto pfInfo, bool bIsExcludedFromServingHierarchy) { return null; }


        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeletePublicFolderMailbox(ExchangePFSettingPDto pfInfo) { return null; }


        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetPFMailboxSettings(ExchangePFSettingPDto pfInfo) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdatePFMailboxSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties) { return null; }


        /// <summary>
        /// Returns null, not an empty recipient list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetPublicFolderMailboxes(ExchangePFSettingPDto pfInfo) { return null; }

        /// <summary>
        /// Takes the same input as GetPublicFolderMailboxes. Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetPublicFolderMailboxesEx(ExchangePFSettingPDto pfInfo) { return null; }



        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetPFPermissionForDomainUsers(ExchangePFSettingPDto pfInfo) { return null; }

        #endregion

        #region Migration Methods

        #region Hybrid Endpoint Methods

        /// <summary>
        /// Returns null. No migration endpoint is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateHybridMigrationEndpoint(ExchangeMigrationEndpointPDto migrationEndpointPDto) { return null; }


        #endregion

        #region Migration Batch Methods

        /// <summary>
        /// endpointName is not read. Returns null, not an empty batch list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MigrationBatchListPDto GetMigrationBatches(string endpointName) { return null; }


        /// <summary>
        /// Returns null for any batch name, including an empty or null one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MigrationBatchInfoPDto GetMigrationBatchDetail(string batchName) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto StartMigrationBatch(string batchName) { return null; }

        
        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CompleteMigrationBatch(string batchName) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveMigrationBatch(string batchName) { return null; }


        /// <summary>
        /// Returns null. No migration batch is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateMigrationBatch(NewMigrationBatchPDto batch) { return null; }
        

        #endregion

        #region Migration User Methods

        /// <summary>
        /// Returns null, not an empty user list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MigrationUserListPDto GetMigrationUsers(string batchName) { return null; }

        /// <summary>
        /// Returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveMigrationUser(string migrationUser) { return null; }

        #endregion

        #endregion
    }
}
