using BRARENEX.Common.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation.Runspaces;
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
        /// Whether both sessions (Exchange Online and MSOnline) opened in the constructor.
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
        /// The error text of the last command that failed, or of a session that could not be opened.
        /// </summary>
        public string ErrorReason
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return pHCO365AdminPSSrvc?.ErrorMsg; }
        }

        private const string FullAccess = "FullAccess";
        private const string SendAs = "SendAs";

        private PS.HCRemotePowerShellO365 Shell
        {
            get { return pHCO365AdminPSSrvc; }
        }

        /// <summary>
        /// Copies the host, user, password and tenant id into the m_s fields and opens the admin
        /// sessions: Exchange Online (remote PowerShell on the host) and MSOnline.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Exchange(string szHost, string szUser, string szPwd, string szTenantId)
        {
            m_sHCHost = szHost;
            m_sHCUser = szUser;
            m_sHCPassword = szPwd;
            m_sO365TenantId = szTenantId;
            pHCO365AdminPSSrvc = new PS.HCRemotePowerShellO365(szHost, szUser, szPwd, false, szTenantId);
            isConnected = pHCO365AdminPSSrvc.CheckRpsServerConnectivity() && pHCO365AdminPSSrvc.CheckO365Connectivity();
        }

        /// <summary>
        /// Does nothing as written. It is safe to call any number of times and in any order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CommitLog() { }
        /// <summary>
        /// Whether the constructor could open both sessions with the credentials it was given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckConnectivity()
        {
            return isConnected;
        }

        /// <summary>
        /// Closes the sessions. The class does not declare IDisposable here, so a using block will
        /// not call this method unless the base type implements that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            if (pHCO365AdminPSSrvc != null)
                pHCO365AdminPSSrvc.Dispose();
        }

        #region Mail Domain Actions With Service
        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            return Status(Shell.AddDomain(domainInfo.MailDomain));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            return Status(Shell.RemoveDomain(domainInfo.MailDomain));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ConfirmMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            return Status(Shell.ConfirmDomain(domainInfo.MailDomain));
        }

        /// <summary>
        /// Count is 1 when the tenant has the domain, else 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CheckMailDomainExists(ExchangeMailDomainPDto domainInfo)
        {
            return new StatusPDto { Count = Shell.CheckDomainExists(domainInfo.MailDomain) ? 1 : 0 };
        }
        
            #endregion

        #region Operations for domains
        
        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeMailDomainListPDto GetMailDomains()
        {
            return Shell.GetDomains("Verified");
        }
        
        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeMailDomainListPDto GetUnverifiedMailDomains()
        {
            return Shell.GetUnverifiedDomains();
        }
        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeMailDomainPDto GetUnverifiedMailDomainDnsRecord(ExchangeMailDomainPDto mailDomainPDto)
        {
            var text = Shell.GetUnverifiedDomainDnsRecord(mailDomainPDto.MailDomain);
            return text == null ? null : new ExchangeMailDomainPDto { MailDomain = mailDomainPDto.MailDomain, MailDomainType = "TXT", ReturnedObject = text };
        }

        #endregion

        #region Operations for Users

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Status(Shell.DeleteMailbox(mailboxInfo.UserName, false));
        }



        /// <summary>
        /// Callers that map general properties onto a form must handle the missing object. Null when the
        /// cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchGeneralPropertiesPDto GetMailboxGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetMailboxGeneralSettings(mailboxInfo.UserName);
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetMailboxAdvancedSettings(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetMailboxAdvancedSettings(mailboxInfo.UserName);
        }


        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateMailboxGeneralSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oProperties)
        {
            return Status(Shell.UpdateMailboxGeneralSettings(mailboxInfo.UserName, oProperties));
        }
        
        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateMailboxAdvancedSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Status(Shell.UpdateMailboxAdvancedSettings(mailboxInfo.UserName, oProperties));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeMailboxForwardingPDto GetUserForwardingAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetMailboxForwardingAdress(mailboxInfo.UserName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateUserForwardingAddress(ExchangeMailboxForwardingPDto forwardingInfo)
        {
            return Status(Shell.SetMailboxForwardingAdress(forwardingInfo.UserIdentity, forwardingInfo.MailboxForwardAddress, forwardingInfo.DeliverToMailboxAndForward));
        }



        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetAllListsOfUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetUserDistributionGroups(string.IsNullOrEmpty(mailboxInfo.EmailAddress) ? mailboxInfo.UserName : mailboxInfo.EmailAddress);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ChangeUserPassword(ExchangeMailboxPasswordPDto userMailboxPasswordPDto)
        {
            return Status(Shell.SetUserPassword(userMailboxPasswordPDto.UserName, userMailboxPasswordPDto.UserPassword, userMailboxPasswordPDto.ResetPasswordOnNextLogon));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeMailboxStatsPDto GetUserStatistics(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetMailboxStatistics(mailboxInfo.UserName, mailboxInfo.IsArchiveMailbox);
        }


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
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetMailboxSendOnBehalfToUsers(mailboxInfo.UserName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers)
        {
            return Status(Shell.AddMailboxSendOnBehalfToUsers(mailboxInfo.UserName, Emails(ToUsers)));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers)
        {
            return Status(Shell.RemoveMailboxSendOnBehalfToUsers(mailboxInfo.UserName, Emails(ToUsers)));
        }

        #endregion

        #region User Full Access Permission Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePermissionUserListPDto GetUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetMailboxFullAccessPermission(mailboxInfo.UserName, mailboxInfo.OrganizationOU);
        }

        /// <summary>
        /// Note the argument type: an ExchangePermissionUserListPDto here, while the matching remove method
        /// takes an ExchangeRecipientListPDto. Answers success, or ErrorCode 1001 with the server's
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangePermissionUserListPDto permissionUsers)
        {
            return Status(permissionUsers.ExchangePermissionUsers.All(user => Shell.AddMailboxPermission(mailboxInfo.UserName, user.EmailAddress ?? user.SamAccName, FullAccess, !string.Equals(user.AutoMapping, bool.FalseString, StringComparison.OrdinalIgnoreCase))));
        }

        /// <summary>
        /// It takes a recipient list, unlike AddUserFullAccessPermission, so the add and remove methods
        /// cannot share one input object. Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Status(Emails(permissionUsers).Cast<string>().All(user => Shell.RemoveMailboxPermission(mailboxInfo.UserName, user, FullAccess)));
        }

        #endregion


        #region User send as Permission Methods

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Status(Emails(permissionUsers).Cast<string>().All(user => Shell.AddRecipientPermission(mailboxInfo.UserName, user, SendAs)));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Status(Emails(permissionUsers).Cast<string>().All(user => Shell.RemoveRecipientPermission(mailboxInfo.UserName, user, SendAs)));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePermissionUserListPDto GetUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetRecipientSendAsPermission(mailboxInfo.UserName);
        }

        #endregion


        #region User Email Address Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EmailAddressListPDto GetUserEmailAddresses(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetMailboxEmailAddresses(mailboxInfo.UserName);
        }

        /// <summary>
        /// The address to add is expected inside mailboxInfo, since there is no separate parameter for it.
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Status(Shell.AddMailboxEmailAddress(mailboxInfo.UserName, mailboxInfo.EmailAddress));
        }

        /// <summary>
        /// Same input shape as AddUserEmailAddress. Answers success, or ErrorCode 1001 with the server's
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Status(Shell.DeleteMailboxEmailAddress(mailboxInfo.UserName, mailboxInfo.EmailAddress));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetPrimaryEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Status(Shell.SetAsPrimaryEmailAddress(mailboxInfo.UserName, mailboxInfo.EmailAddress));
        }

        #endregion

        #region Accepted Senders Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetMailboxAcceptedSenders(mailboxInfo.UserName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.AddMailboxAcceptedSenders(mailboxInfo.UserName, Emails(toUsers)));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.RemoveMailboxAcceptedSenders(mailboxInfo.UserName, Emails(toUsers)));
        }


        #endregion

        #region Rejected Senders Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetMailboxRejectedSenders(mailboxInfo.UserName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.AddMailboxRejectedSenders(mailboxInfo.UserName, Emails(toUsers)));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.RemoveMailboxRejectedSenders(mailboxInfo.UserName, Emails(toUsers)));
        }

        #endregion

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override LitigationHoldSettingsPDto GetMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetMailboxLitigationHold(mailboxInfo.UserName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo, LitigationHoldSettingsPDto settings)
        {
            return Status(Shell.SetMailboxLitigationHoldSettings(mailboxInfo.UserName, settings));
        }

        #region Exchange Archive Mail Operations

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Archive(mailboxInfo.UserName, true);
        }
        
        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo, bool isEnabled)
        {
            return Archive(mailboxInfo.UserName, isEnabled);
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeArchiveMailboxListPDto GetArchiveMailboxSetting(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return Shell.GetArchiveMailboxSettings(mailboxInfo.UserName);
        }
        #endregion

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateUserActiveSyncSettings(MailboxActiveSyncSettingsPDto asSettingsPDto)
        {
            return Status(Shell.UpdateMailboxActiveSyncSettings(asSettingsPDto.UserName, asSettingsPDto.OrganizationName, asSettingsPDto.IsActivated, asSettingsPDto.ActiveSyncMailboxPolicy));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ActiveSyncPolicyListPDto GetAllActiveSyncPoliciesSettings()
        {
            var policies = Shell.GetAllActiveSyncMailboxPoliciesSettings();
            return policies == null ? null : new ActiveSyncPolicyListPDto { ActiveSyncPolicies = policies };
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MailboxActiveSyncSettingsListPDto GetUserActiveSyncSettings(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            var settings = Shell.GetMailboxActiveSyncSettings(mbxSettingsPDto.UserName, mbxSettingsPDto.OrganizationName);
            return settings == null ? null : new MailboxActiveSyncSettingsListPDto { Username = mbxSettingsPDto.UserName, ActiveSyncSettings = new List<MailboxActiveSyncSettingsPDto> { settings } };
        }

        /// <summary>
        /// Takes no input. Null when the cmdlet fails or the object is missing; the service then answers
        /// ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MailboxActiveSyncSettingsListPDto GetActiveSyncPolicies()
        {
            return Shell.GetAllActiveSyncMailboxPolicies();
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ActiveSyncPolicyPDto GetActiveSyncPolicySettings(ActiveSyncPolicySettingPDto activeSyncPolicySto)
        {
            var policy = new ActiveSyncPolicyPDto();
            return Shell.GetActiveSyncMailboxPolicySettings(activeSyncPolicySto.PolicyName, policy) ? policy : null;
        }

        #region ResourceMailboxes

        #region Add/search/get operations        
        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateResourceMailbox(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return Status(Shell.CreateUserResourceMailbox(mbxSettingsPDto.UserName, mbxSettingsPDto.DisplayName ?? mbxSettingsPDto.UserName, mbxSettingsPDto.UserPassword,
                mbxSettingsPDto.FirstName, mbxSettingsPDto.LastName, mbxSettingsPDto.EmailAddress, mbxSettingsPDto.MailboxType) != null);
        }

        /// <summary>
        /// Takes an organizational unit (folder Name under Path); Count is 1 when the folder exists, else 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CheckPublicFolderExists(OrganizationalUnitPDto orgUnitPDto)
        {
            return new StatusPDto { Count = Shell.CheckPublicFolderExists(orgUnitPDto.Name, orgUnitPDto.Path) ? 1 : 0 };
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetPublicFolderPermissionsForUser(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        { return null; }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ResourceMailboxListPDto GetResourceMailboxList(ExchangeOrganizationPDto exgOrgPDto)
        {
            return Shell.GetResourceMailboxList(exgOrgPDto.SearchCriteria, exgOrgPDto.SearchCriteriaValue);
        }

        #endregion

        #region Delegate Members

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.AddDelegatesForResourceMailbox(exgMbxMailboxSettingsPDto.UserName, toUsers.ExchangeRecipients));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ResourceDelegateListPDto GetDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        {
            return Shell.GetResourceDelegates(exgMbxMailboxSettingsPDto.UserName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.RemoveDelegates(exgMbxMailboxSettingsPDto.UserName, toUsers.ExchangeRecipients));
        }
        #endregion

        #region Booking policies methods        
        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddResourceMailboxBookInPolicyRequest(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.AddResourceBookInPolicyUsers(mbxSettingsPDto.UserName, toUsers.ExchangeRecipients));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PolicyUserListPDto GetResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return Shell.GetBookInPolicyUsers(mbxSettingsPDto.UserName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.RemoveBookInPolicyUsers(mbxSettingsPDto.UserName, toUsers.ExchangeRecipients));
        }



        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.AddRequestInPolicyUsers(mbxSettingsPDto.UserName, toUsers.ExchangeRecipients));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PolicyUserListPDto GetResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return Shell.GetRequestInPolicyUsers(mbxSettingsPDto.UserName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.RemoveRequestInPolicyUsers(mbxSettingsPDto.UserName, toUsers.ExchangeRecipients));
        }


        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.AddOutPolicyUsers(mbxSettingsPDto.UserName, toUsers.ExchangeRecipients));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PolicyUserListPDto GetResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return Shell.GetOutPolicyUsers(mbxSettingsPDto.UserName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.RemoveOutPolicyUsers(mbxSettingsPDto.UserName, toUsers.ExchangeRecipients));
        }

        #endregion

        /// <summary>
        /// The name is spelled "Maibox", and overrides must match that spelling. Answers success, or
        /// ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ResourceMailboxPropertiesPDto oProperties)
        {
            return Status(Shell.UpdateResourceMailboxSettings(exgMbxMailboxSettingsPDto.UserName, oProperties));
        }

        /// <summary>
        /// Same spelling as the update method above. Null when the cmdlet fails or the object is missing;
        /// the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ResourceMailboxPropertiesPDto GetResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        {
            var properties = new ResourceMailboxPropertiesPDto();
            return Shell.GetResourceMailboxPolicySettings(exgMbxMailboxSettingsPDto.UserName, properties) ? properties : null;
        }


        #endregion


        #endregion

        #region Operations for Lists

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateList(ExchangeGroupSettingPDto groupInfo)
        {
            return Status(Shell.CreateDistributionGroup(groupInfo.ListName, groupInfo.ModeratorAddress, groupInfo.IsDistribution, groupInfo.EmailAddress));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveList(ExchangeGroupSettingPDto groupInfo)
        {
            return Status(Shell.DeleteDistributionGroup(List(groupInfo)));
        }

        /// <summary>
        /// The member to add is expected inside groupInfo. Answers success, or ErrorCode 1001 with the
        /// server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddMemberToList(ExchangeGroupSettingPDto groupInfo)
        {
            return Status(Shell.AddMemberToDistributionGroup(List(groupInfo), groupInfo.MemberAddress));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveMemberFromList(ExchangeGroupSettingPDto groupInfo)
        {
            return Status(Shell.RemoveMemberFromDistributionGroup(List(groupInfo), groupInfo.MemberAddress));
        }

        /// <summary>
        /// The bulk variant takes its members in memberListPDto. Answers success, or ErrorCode 1001 with
        /// the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddMemberToListBulk(ExchangeGroupSettingPDto groupInfo,MemberListPDto memberListPDto)
        {
            return Status(memberListPDto.Members.All(member => Shell.AddMemberToDistributionGroup(List(groupInfo), member)));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveMemberFromListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto)
        {
            return Status(memberListPDto.Members.All(member => Shell.RemoveMemberFromDistributionGroup(List(groupInfo), member)));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MemberListPDto GetListMembers(ExchangeGroupSettingPDto groupInfo)
        {
            return Shell.GetAllDistributionGroupMembers(List(groupInfo));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeDistributionGroupListPDto GetAllLists(ExchangeGroupSettingPDto groupInfo)
        {
            return Shell.GetAllDistributionGroups(groupInfo.SearchCritera, groupInfo.CriteriaValue, groupInfo.ManagedBy);
        }



        /// <summary>
        /// The number of lists, in Count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto GetListCount()
        {
            var count = Shell.GetDistributionGroupCount();
            return count < 0 ? null : new StatusPDto { Count = count };
        }



        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateListSettings(ExchangeGroupSettingPDto groupInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Status(Shell.UpdateDistributionGroupSettings(List(groupInfo), oProperties));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetListSettings(ExchangeGroupSettingPDto groupInfo)
        {
            var properties = new ExchAdvancePropertiesPDto();
            return Shell.GetDistributionGroupSettings(List(groupInfo), properties) ? properties : null;
        }


        /// <summary>
        /// Count is 1 when the mailbox (EmailAddress, else UserName) is a member of the list GroupName, else 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto IsUserMemberOfGroup(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return new StatusPDto { Count = Shell.IsUserMemberOfGroup(string.IsNullOrEmpty(mailboxInfo.EmailAddress) ? mailboxInfo.UserName : mailboxInfo.EmailAddress, mailboxInfo.GroupName) ? 1 : 0 };
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateListAdministrator(ExchangeGroupSettingPDto groupInfo)
        {
            return Status(Shell.UpdateDistributionGroupAdministrator(List(groupInfo), groupInfo.ModeratorAddress));
        }

        #region List Email Address Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EmailAddressListPDto GetListEmailAddresses(ExchangeGroupSettingPDto groupInfo)
        {
            return Shell.GetDistributionGroupEmailAddresses(List(groupInfo));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return Status(Shell.AddDistributionGroupEmailAddress(List(groupInfo), groupInfo.EmailAddress));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return Status(Shell.DeleteDistributionGroupEmailAddress(List(groupInfo), groupInfo.EmailAddress));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return Status(Shell.SetAsListPrimaryEmailAddress(List(groupInfo), groupInfo.EmailAddress));
        }

        #endregion

        #region Accepted Senders Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetListAcceptedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return Shell.GetDistributionGroupAcceptedSenders(List(groupInfo));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.AddDistributionGroupAcceptedSenders(List(groupInfo), Emails(toUsers)));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.RemoveDistributionGroupAcceptedSenders(List(groupInfo), Emails(toUsers)));
        }


        #endregion

        #region Rejected Senders Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetListRejectedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return Shell.GetDistributionGroupRejectedSenders(List(groupInfo));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.AddDistributionGroupRejectedSenders(List(groupInfo), Emails(toUsers)));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.RemoveDistributionGroupRejectedSenders(List(groupInfo), Emails(toUsers)));
        }

        #endregion        

        #region Send on Behalf Users Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetListsSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo)
        {
            return Shell.GetDistributionGroupSendOnBehalfToUsers(List(groupInfo));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.AddDistributionGroupSendOnBehalfToUsers(List(groupInfo), Emails(toUsers)));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.RemoveDistributionGroupSendOnBehalfToUsers(List(groupInfo), Emails(toUsers)));
        }


        #endregion

        #region List send as Permission Methods

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Status(Emails(permissionUsers).Cast<string>().All(user => Shell.AddRecipientPermission(List(groupInfo), user, SendAs)));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return Status(Emails(permissionUsers).Cast<string>().All(user => Shell.RemoveRecipientPermission(List(groupInfo), user, SendAs)));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePermissionUserListPDto GetListSendAsPermission(ExchangeGroupSettingPDto groupInfo)
        {
            return Shell.GetRecipientSendAsPermission(List(groupInfo));
        }

        #endregion

           

        

        #endregion

        #region Operations for Contacts

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateContact(ExchangeContactSettingPDto contactInfo)
        {
            return Status(Shell.CreateMailContact(null, contactInfo.OrganizationOU, contactInfo.ContactName, contactInfo.ExternalEmailAddress, contactInfo.FirstName, contactInfo.LastName, null, contactInfo.InternalEmailAddress));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteContact(ExchangeContactSettingPDto contactInfo)
        {
            return Status(Shell.DeleteMailContact(contactInfo.ContactName));
        }

        /// <summary>
        /// Kept apart from DeleteContact. Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DisableContact(ExchangeContactSettingPDto contactInfo)
        {
            return Status(Shell.DisableMailContact(contactInfo.ContactName));
        }

        /// <summary>
        /// An extended variant of GetContacts that takes the same input. Null when the cmdlet fails or the
        /// object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeContactsListPDto GetContactsEx(ExchangeContactSettingPDto contactInfo)
        {
            return Shell.GetMailContactList(contactInfo.OrganizationOU, contactInfo.SearchCritera, contactInfo.CriteriaValue);
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeContactsListPDto GetContacts(ExchangeContactSettingPDto contactInfo)
        {
            return Shell.GetMailContactList(contactInfo.OrganizationOU, contactInfo.SearchCritera, contactInfo.CriteriaValue);
        }




        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateContactAdvancedSettings(ExchangeContactSettingPDto contactInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Status(Shell.UpdateMailContactSettings(contactInfo.ContactName, oProperties));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetContactAdvancedSettings(ExchangeContactSettingPDto contactInfo)
        {
            var properties = new ExchAdvancePropertiesPDto();
            return Shell.GetMailContactSettings(contactInfo.ContactName, properties) ? properties : null;
        }




        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateContactGeneralSettings(ExchangeContactSettingPDto contactInfo, ExchGeneralPropertiesPDto oProperties)
        {
            return Status(Shell.UpdateMailContactSettings(contactInfo.ContactName, oProperties));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchGeneralPropertiesPDto GetContactGeneralSettings(ExchangeContactSettingPDto contactInfo)
        {
            var properties = new ExchGeneralPropertiesPDto();
            return Shell.GetMailContactSettings(contactInfo.ContactName, properties) ? properties : null;
        }


        



        

        #region Accepted Senders Methods

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return Status(Shell.AddMailContactAcceptedSenders(contactInfo.ContactName, Emails(senders)));
        }


        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return Status(Shell.RemoveMailContactAcceptedSenders(contactInfo.ContactName, Emails(senders)));
        }

        /// <summary>
        /// The name carries a "Mail" prefix, unlike the add and remove methods beside it. Null when the
        /// cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetMailContactAcceptedSenders(ExchangeContactSettingPDto contactInfo)
        {
            return Shell.GetMailContactAcceptedSenders(contactInfo.ContactName);
        }


        #endregion

        #region Rejected Senders Methods

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return Status(Shell.AddMailContactRejectedSenders(contactInfo.ContactName, Emails(senders)));
        }



        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return Status(Shell.RemoveMailContactRejectedSenders(contactInfo.ContactName, Emails(senders)));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetMailContactRejectedSenders(ExchangeContactSettingPDto contactInfo)
        {
            return Shell.GetMailContactRejectedSenders(contactInfo.ContactName);
        }

        #endregion


        #region Contact Email Address Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EmailAddressListPDto GetContactEmailAddresses(ExchangeContactSettingPDto contactInfo)
        {
            return Shell.GetMailContactEmailAddresses(contactInfo.ContactName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddContactEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return Status(Shell.AddMailContactEmailAddress(contactInfo.ContactName, contactInfo.EmailID));
        }

        /// <summary>
        /// Called Remove here, where the user and list versions say Delete. Answers success, or ErrorCode
        /// 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveContactEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return Status(Shell.RemoveMailContactEmailAddress(contactInfo.ContactName, contactInfo.EmailID));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetContactPrimaryEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return Status(Shell.SetAsMailContactPrimaryEmailAddress(contactInfo.ContactName, contactInfo.EmailID));
        }

        #endregion

        #endregion

        #region Operations for Public folder

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreatePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.CreatePublicFolder(pfInfo.PFName, Parent(pfInfo), pfInfo.PFMailbox));
        }

        /// <summary>
        /// An extended variant that takes the same DTO as CreatePublicFolder. Answers success, or ErrorCode
        /// 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreatePublicFolderEx(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.CreatePublicFolder(pfInfo.PFName, Parent(pfInfo), pfInfo.PFMailbox));
        }


        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeletePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.DeletePublicFolder(pfInfo.PFName, Parent(pfInfo), true));
        }




        #region Public Folder Client Permission 
        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddPublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.AddPublicFolderClientPermission(pfInfo.PFName, Parent(pfInfo), pfInfo.ClientEmailAddress, pfInfo.AccessRight));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemovePublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.RemovePublicFolderClientPermission(pfInfo.PFName, Parent(pfInfo), pfInfo.ClientEmailAddress));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdatePublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.RemovePublicFolderClientPermission(pfInfo.PFName, Parent(pfInfo), pfInfo.ClientEmailAddress)
                && Shell.AddPublicFolderClientPermission(pfInfo.PFName, Parent(pfInfo), pfInfo.ClientEmailAddress, pfInfo.NewAccessRight));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePFUsersListPDto GetPublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return Shell.GetPFClientPermission(pfInfo.PFName, Parent(pfInfo));
        }
        #endregion



        #region PowerShell Methods
        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto MailEnablePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.MailEnablePublicFolder(pfInfo.PFName, Parent(pfInfo)));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto MailDisablePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.MailDisablePublicFolder(pfInfo.PFName, Parent(pfInfo)));
        }
        #endregion


        #region Is Mail Enabled PF
        
        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override EmailAddressPDto GetPFEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return Shell.GetPFPrimarySMTPEmail(pfInfo.PFName, Parent(pfInfo));
        }
        
        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePublicFolderPDto GetPFType(ExchangePFSettingPDto pfInfo)
        {
            return Shell.GetPFType(pfInfo.PFName, Parent(pfInfo));
        }
        #endregion

        #region Public Folder Quota
        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangePublicFoldersListPDto GetPublicFoldersQuota(ExchangePFSettingPDto pfInfo)
        {
            return Shell.GetPublicFoldersQuotas(pfInfo.PFName, Parent(pfInfo));
        }
        #endregion





        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdatePublicFolderSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Status(Shell.UpdatePublicFolderSettings(pfInfo.PFName, Parent(pfInfo), oProperties));
        }

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetPublicFolderSettings(ExchangePFSettingPDto pfInfo)
        {
            var properties = new ExchAdvancePropertiesPDto();
            return Shell.GetPublicFolderSettings(pfInfo.PFName, Parent(pfInfo), properties) ? properties : null;
        }




        /// <summary>
        /// Kept apart from UpdatePublicFolderSettings. Answers success, or ErrorCode 1001 with the server's
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdatePublicFolderMailSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Status(Shell.UpdatePublicFolderMailSettings(pfInfo.PFName, Parent(pfInfo), oProperties));
        }


        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetPublicFolderMailSettings(ExchangePFSettingPDto pfInfo)
        {
            var properties = new ExchAdvancePropertiesPDto();
            return Shell.GetPublicFolderMailSettings(pfInfo.PFName, Parent(pfInfo), properties) ? properties : null;
        }

        #region Public Folder Email Address Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]        
        public override EmailAddressListPDto GetPublicFolderEmailAddresses(ExchangePFSettingPDto pfInfo)
        {
            return Shell.GetPFEmailAddresses(pfInfo.PFName, Parent(pfInfo));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddPublicFolderEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.AddPFEmailAddress(pfInfo.PFName, Parent(pfInfo), pfInfo.EmailID));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeletePublicFolderEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.DeletePFEmailAddress(pfInfo.PFName, Parent(pfInfo), pfInfo.EmailID));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetPublicFolderPrimaryEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.SetAsPFPrimaryEmailAddress(pfInfo.PFName, Parent(pfInfo), pfInfo.EmailID));
        }

        #endregion

        #region Public Folder Accepted Senders Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo)
        {
            return Shell.GetPFAcceptedSenders(pfInfo.PFName, Parent(pfInfo));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.AddPFAcceptedSenders(pfInfo.PFName, Parent(pfInfo), Emails(toUsers)));
        }


        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemovePublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.RemovePFAcceptedSenders(pfInfo.PFName, Parent(pfInfo), Emails(toUsers)));
        }

        #endregion

        #region Public Folder Rejected Senders Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo)
        {
            return Shell.GetPFRejectedSenders(pfInfo.PFName, Parent(pfInfo), pfInfo.OUPath);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.AddPFRejectedSenders(pfInfo.PFName, Parent(pfInfo), Emails(toUsers)));
        }


        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemovePublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return Status(Shell.RemovePFRejectedSenders(pfInfo.PFName, Parent(pfInfo), Emails(toUsers)));
        }

        #endregion

        #region Public Folder Forwarding Address Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PfForwardingListPDto GetPublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo)
        {
            return Shell.GetPFForwardingAdress(pfInfo.PFName, Parent(pfInfo));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdatePublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo, ExchangeMailboxForwardingPDto forwardingInfo)
        {
            return Status(Shell.SetPFForwardingAdress(pfInfo.PFName, Parent(pfInfo), forwardingInfo.ForwardType, forwardingInfo.MailboxForwardAddress, forwardingInfo.DeliverToMailboxAndForward));
        }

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
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreatePublicFolderMailbox(ExchangePFSettingPDto pfInfo, bool bIsExcludedFromServingHierarchy)
        {
            return Status(Shell.CreatePublicFolderMailbox(pfInfo.PFMailbox, bIsExcludedFromServingHierarchy));
        }


        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeletePublicFolderMailbox(ExchangePFSettingPDto pfInfo)
        {
            return Status(Shell.DeletePublicFolderMailbox(pfInfo.PFMailbox));
        }


        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchAdvancePropertiesPDto GetPFMailboxSettings(ExchangePFSettingPDto pfInfo)
        {
            var properties = new ExchAdvancePropertiesPDto();
            return Shell.GetMBAdvancedSettings(pfInfo.PFMailbox, properties) ? properties : null;
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdatePFMailboxSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return Status(Shell.UpdateMBAdvanceSettings(pfInfo.PFMailbox, oProperties));
        }


        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetPublicFolderMailboxes(ExchangePFSettingPDto pfInfo)
        {
            return Shell.GetPFMailboxes();
        }

        /// <summary>
        /// Takes the same input as GetPublicFolderMailboxes. Null when the cmdlet fails or the object is
        /// missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ExchangeRecipientListPDto GetPublicFolderMailboxesEx(ExchangePFSettingPDto pfInfo)
        {
            return Shell.GetPFMailboxesEx();
        }



        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SetPFPermissionForDomainUsers(ExchangePFSettingPDto pfInfo) { return null; }

        #endregion

        #region Migration Methods

        #region Hybrid Endpoint Methods

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateHybridMigrationEndpoint(ExchangeMigrationEndpointPDto migrationEndpointPDto)
        {
            return Status(Shell.CreateMigrationEndpoint(migrationEndpointPDto.EndpointName, migrationEndpointPDto.RemoteServer, migrationEndpointPDto.EmailAddress, migrationEndpointPDto.PrivilegedUserLogin,
                migrationEndpointPDto.PrivilegedUserPassword, migrationEndpointPDto.MaxConcurrentMigrations, migrationEndpointPDto.MaxConcurrentIncrementalSyncs));
        }


        #endregion

        #region Migration Batch Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MigrationBatchListPDto GetMigrationBatches(string endpointName)
        {
            return Shell.GetMigrationBatches(endpointName);
        }


        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MigrationBatchInfoPDto GetMigrationBatchDetail(string batchName)
        {
            return Shell.GetMigrationBatchDetail(batchName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto StartMigrationBatch(string batchName)
        {
            return Status(Shell.StartMigrationBatch(batchName));
        }

        
        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CompleteMigrationBatch(string batchName)
        {
            return Status(Shell.CompleteMigrationBatch(batchName));
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveMigrationBatch(string batchName)
        {
            return Status(Shell.RemoveMigrationBatch(batchName));
        }


        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateMigrationBatch(NewMigrationBatchPDto batch)
        {
            return Shell.CreateMigrationBatch(batch);
        }
        

        #endregion

        #region Migration User Methods

        /// <summary>
        /// Null when the cmdlet fails or the object is missing; the service then answers ErrorReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override MigrationUserListPDto GetMigrationUsers(string batchName)
        {
            return Shell.GetMigrationUsers(batchName);
        }

        /// <summary>
        /// Answers success, or ErrorCode 1001 with the server's message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveMigrationUser(string migrationUser)
        {
            return Status(Shell.RemoveMigrationUser(migrationUser));
        }

        #endregion

        #endregion
            #region Table-driven routines
        /// <summary>The status of a cmdlet routine: failed, with the shell's error, when it answered false.</summary>
        private StatusPDto Status(bool done)
        {
            return done ? new StatusPDto() : new StatusPDto { ErrorCode = "1001", ErrorDesc = ErrorReason ?? "The operation failed." };
        }

        /// <summary>The addresses of the recipients (an empty list for none).</summary>
        private static ArrayList Emails(ExchangeRecipientListPDto users)
        {
            return new ArrayList((users?.ExchangeRecipients ?? new List<ExchangeRecipientPDto>()).Select(user => user.EmailAddress).ToList());
        }

        /// <summary>A list is named by its name, else by its address.</summary>
        private static string List(ExchangeGroupSettingPDto groupInfo)
        {
            return string.IsNullOrEmpty(groupInfo.ListName) ? groupInfo.EmailAddress : groupInfo.ListName;
        }

        /// <summary>The organization's public folders stand under \&lt;OrganizationName&gt;.</summary>
        private static string Parent(ExchangePFSettingPDto pfInfo)
        {
            return string.IsNullOrEmpty(pfInfo.OrganizationName) ? "\\" : "\\" + pfInfo.OrganizationName;
        }

        /// <summary>Enable-Mailbox -Archive or Disable-Mailbox -Archive.</summary>
        private StatusPDto Archive(string identity, bool enable)
        {
            var command = new Command(enable ? Generic.Commands.EnableMailbox : Generic.Commands.DisableMailbox);
            command.Parameters.Add(Generic.Parameters.Identity, identity);
            command.Parameters.Add(Generic.Parameters.Archive, true);
            if (!enable)
                command.Parameters.Add(Generic.Parameters.Confirm, false);
            return Status(Shell.RunCommandEx(command));
        }
        #endregion
    }
}
