using System;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using Microsoft.Exchange.Configuration.ObjectModel;
using Microsoft.Exchange.Data.Directory;
using System.Management.Automation;
using System.DirectoryServices;
using Microsoft.Exchange.Data.Directory.Recipient;
using BRARENEX.Worker.ExchangeServer.PS;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Logging;

namespace BRARENEX.Worker.ExchangeServer
{
    public abstract partial class ExchangServerBase : IDisposable
    {
        /// <summary>
        /// Created per instance at construction, so every helper carries its own logger even when
        /// the constructor body sets nothing else.
        /// </summary>
        protected HcLogger _log = new HcLogger();
        public BRARENEX.Common.Helpers.HCLogging m_Logger;
        protected string m_szDC;
        protected string m_szDCParam;
        protected string m_szRpsHost;
        protected string m_szUser;
        protected string m_szPassword;
        /// <summary>
        /// Separate remote shell from m_PublicFolder, so public folder work and mailbox work never
        /// share a runspace object.
        /// </summary>
        protected HCRemotePowerShell m_PowerShell = new HCRemotePowerShell();
        protected HCRemotePowerShell m_PublicFolder = new HCRemotePowerShell();
        // To Add in segregation attribute list
        protected string SegregationAttribute;
        /// <summary>
        /// Starts false and nothing in this class sets it; derived code decides when the helper
        /// counts as configured.
        /// </summary>
        private bool isConfigured;
        protected string m_szADAdmin;
        protected string m_szADPassword;
        protected string m_szErrorMsg;
        /// <summary>
        /// Starts at zero; nothing here reads or changes it, so any retry limit belongs to derived
        /// code.
        /// </summary>
        private int retryCount;

        /// <summary>
        /// Leaves every connection field null; a derived class must set host, credentials and
        /// domain controller before any call reaches the server.
        /// </summary>
        public ExchangServerBase()
        {
        }

        public string DomainController { get; set; }
        public string OperationStatus { get; set; }
        /// <summary>
        /// Defaults to true, so derived code that reads it includes the auto-add-on-reply setting
        /// unless a subclass turns it off.
        /// </summary>
        protected bool IncludeAutoAddOnReply { get; set; } = true;

        /// <summary>
        /// The body stores none of its arguments, so host, credentials, domain controller,
        /// segregation attribute and logger stay null unless a derived constructor assigns them;
        /// handleMultipDCs defaults to true.
        /// </summary>
        public ExchangServerBase(string szHost, string szUser, string szPwd, string szADAdmin, string szADPassword, string szDC, string segregationAttribute,
            BRARENEX.Common.Helpers.HCLogging logger,
            bool handleMultipDCs = true)
        {
        }

        /// <summary>
        /// Releases nothing here; neither remote shell object is disposed by this class, so a
        /// derived class that opens sessions owns their cleanup.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Every virtual query in this class returns null by default, so callers must treat null as
        /// "not provided by this server version" rather than an empty list.
        /// </summary>
        public virtual ExchangeServerListPDto GetExchangeServers()
        {
            return null;
        }

        public virtual ExchangeServerListPDto GetClientAccessServers()
        {
            return null;
        }

        public virtual ExchangeServerListPDto GetMailboxServers()
        {
            return null;
        }
        public virtual ExchangeServerListPDto GetPublicFolderServers()
        {
            return null;
        }

        public virtual DomainControllerListPDto GetDomainControllers()
        {
            return null;
        }
        // Organization management helped methods
        public virtual OrganizationalUnitListPDto GetChildOUs(string parentOU, bool includeDn = true)
        {
            return null;
        }
        public virtual StatusPDto CheckADConnectivity()
        {
            return null;
        }

        public virtual StatusPDto CheckConnectivity()
        {
            return null;
        }
        public virtual StatusPDto GetADDomainDN()
        {
            return null;
        }
        public virtual StatusPDto CheckOrganizationExist(ExchangeOrganizationPDto orgInfo)
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than a failed status, so a caller that reads the status fields
        /// without a null check throws when a derived class does not override this.
        /// </summary>
        public virtual StatusPDto CreateVirtualOrganization(ExchangeOrganizationPDto orgInfo)
        {
            return null;
        }
        public virtual StatusPDto DeleteVirtualOrganization(ExchangeOrganizationPDto orgInfo)
        {
            return null;
        }
        public virtual StatusPDto CheckVirtualOrganizationExists(ExchangeOrganizationPDto orgInfo)
        {
            return null;
        }
        public virtual ExchangeRecipientListPDto GetOrganizationADUsers(ExchangeOrganizationPDto orgInfo)
        {
            return null;
        }
        public virtual ExchangeDistributionGroupListPDto GetOrganizationADGroups(ExchangeOrganizationPDto orgInfo)
        {
            return null;
        }
        /// <summary>
        /// Overload of the group query that takes a list type string; the base returns null for any
        /// value, including null or empty.
        /// </summary>
        public virtual ExchangeRecipientListPDto GetOrganizationADGroups(ExchangeOrganizationPDto orgInfo, string szListType)
        {
            return null;
        }
        public virtual StatusPDto CheckMailDomainExists(ExchangeMailDomainPDto domainInfo)
        {
            return null;
        }
        public virtual StatusPDto AddOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            return null;
        }
        public virtual StatusPDto DeleteOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            return null;
        }
        public virtual StatusPDto DeleteMailDomainRecipients(ExchangeMailDomainPDto domainInfo)
        {
            return null;
        }

        public virtual StatusPDto UpdateMailDomainType(ExchangeMailDomainPDto domainInfo)
        {
            return null;
        }

        public virtual StatusPDto ImportOrganizationMailDomain(ExchangeMailDomainPDto domainInfo)
        {
            return null;
        }
        /// <summary>
        /// Returns MailboxStatusPDto, not StatusPDto, so an override can report mailbox details
        /// with the result; the base gives null.
        /// </summary>
        public virtual MailboxStatusPDto CreateUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual StatusPDto DeleteUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual StatusPDto GetUserSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oProperties)
        {
            return null;
        }

        /// <summary>
        /// oProperties may be omitted; the general-properties overload is chosen, and the base
        /// returns null either way.
        /// </summary>
        public virtual StatusPDto UpdateUserSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oProperties = null)
        {
            return null;
        }
        public virtual StatusPDto GetUserSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return null;
        }
        public virtual StatusPDto UpdateUserSettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return null;
        }

        public virtual StatusPDto UpdateUserPasswordResetSetting(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }

        public virtual StatusPDto UpdateUserRetentionPolicySettings(ExchangeMailboxSettingsPDto mailboxInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return null;
        }

        public virtual ExchangeBulkUpdateUserListPDto UpdateBulkUserSettings(ExchangeBulkUpdateUserListPDto bulkPdto)
        {
            return null;
        }

        public virtual ExchangeMailboxForwardingPDto GetUserForwardingAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual StatusPDto UpdateUserForwardingAddress(ExchangeMailboxForwardingPDto forwardingInfo)
        {
            return null;
        }

        public virtual ExchangeMailboxStatsPDto GetUserStatistics(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual StatusPDto ChangeUserPassword(ExchangeMailboxPasswordPDto userMailboxPasswordPDto)
        {
            return null;
        }
        public virtual ExchangeRecipientListPDto GetAllListsOfUser(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual ExchangeSyncMailboxesListPDto GetMalboxesForSync(ExchangeOrganizationPDto orgDrtails)
        {
            return null;
        }
        public virtual ExchangeRecipientListPDto GetUserListWithAS(ExchangeMailboxAdditionalSetingsPDto mailboxAdditionalSetingsPDto)
        {
            return null;
        }

        /// <summary>
        /// Not virtual, so derived classes cannot replace it; it returns null for every OU and
        /// name, so a caller that builds an account from it gets a null SAM account name.
        /// </summary>
        protected string CalculateSamAccountName(string szOUDn, string szName)
        {
            return null;
        }

        /// <summary>
        /// Not virtual, so every server version shares this result, which is always null.
        /// </summary>
        public StatusPDto SetAccountExpiryDate(ExchangeUpdateAccountExpiryDatePDto accountExpiryDatePDto)
        {
            return null;
        }

        public ExchangeUpdateAccountExpiryDatePDto GetAccountExpiryDate(ExchangeUpdateAccountExpiryDatePDto accountExpiryDatePDto)
        {
            return null;
        }

        public StatusPDto SetUserAccountControl(ExchangeUpdateAccountControlPDto accountControlPDto)
        {
            return null;
        }
        /// <summary>
        /// inactiveDays is not checked here; zero or negative values reach no logic and the result
        /// is null.
        /// </summary>
        public InactiveUserListPDto GetInActiveMailboxes(ExchangeOrganizationPDto orgOU, int inactiveDays)
        {
            return null;
        }
        public StatusPDto CheckDisabledMbxExists(string szUserIdentity)
        {
            return null;
        }
        public virtual ExchangeMailboxDetailsPDto DisableMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual StatusPDto EnableMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        /// <summary>
        /// Always reports that the disabled mailbox exists, for any identity or database, including
        /// null; code that skips creation when this is true will always skip it unless a subclass
        /// overrides the check.
        /// </summary>
        public virtual bool CheckDisabledMailboxExists(string szDisabledMailboxIdentity, string szMailboxDatabase)
        {
            return true;
        }
        public virtual ExchangeMailboxDetailsPDto GetDisabledMailboxDetails(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual EmailAddressListPDto GetUserEmailAddresses(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual StatusPDto AddUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual StatusPDto DeleteUserEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual StatusPDto SetPrimaryEmailAddress(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual ExchangeRecipientListPDto GetUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }

        public virtual StatusPDto AddUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        public virtual StatusPDto RemoveUserAcceptedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }
        public virtual ExchangeRecipientListPDto GetUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }

        public virtual StatusPDto AddUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        public virtual StatusPDto RemoveUserRejectedSenders(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }
        public virtual ExchangeRecipientListPDto GetUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual StatusPDto AddUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers)
        {
            return null;
        }
        public virtual StatusPDto RemoveUserSendOnBehalfUsers(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto ToUsers)
        {
            return null;
        }
        public virtual ExchangePermissionUserListPDto GetUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }

        /// <summary>
        /// Add takes ExchangePermissionUserListPDto while remove takes ExchangeRecipientListPDto,
        /// so a list read from GetUserFullAccessPermission cannot be passed straight to the remove
        /// call.
        /// </summary>
        public virtual StatusPDto AddUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangePermissionUserListPDto permissionUsers)
        {
            return null;
        }

        public virtual StatusPDto RemoveUserFullAccessPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return null;
        }

        public virtual StatusPDto AddUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return null;
        }

        public virtual StatusPDto RemoveUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return null;
        }
        public virtual ExchangePermissionUserListPDto GetUserSendAsPermission(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        #region Litigation hold methods

        public virtual LitigationHoldSettingsPDto GetMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }

        public virtual StatusPDto UpdateMailboxLitigationHoldSettings(ExchangeMailboxSettingsPDto mailboxInfo, LitigationHoldSettingsPDto settings)
        {
            return null;
        }

        #endregion

        // Archive mailbox methods
        public virtual StatusPDto CreateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }

        /// <summary>
        /// isEnabled selects enabling or disabling in an override; the base returns null for both.
        /// </summary>
        public virtual StatusPDto UpdateArchiveMailbox(ExchangeMailboxSettingsPDto mailboxInfo, bool isEnabled)
        {
            return null;
        }

        public virtual ExchangeArchiveMailboxListPDto GetArchiveMailboxSetting(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            return null;
        }
        public virtual StatusPDto UpdateArchiveMailboxQuota(ExchangeArchiveMailboxPDto mailboxInfo)
        {
            return null;
        }
        /// <summary>
        /// Always returns true, so a caller that checks it before removing a disabled archive
        /// always goes ahead; not virtual, so derived classes cannot change this.
        /// </summary>
        protected bool CleanMailboxDatabaseForDisabledArchive(string szUserName)
        {
            return true;
        }
        /// <summary>
        /// Returns null, so bulk creation code that checks feasibility first must handle a null
        /// list before reading per-user results.
        /// </summary>
        public virtual ExchangeBulkUserListPDto GetBulkUserCreationFeasibility(ExchangeRecipientListPDto bulkUsers)
        {
            return null;
        }

        /// <summary>
        /// Creates one user from a bulk entry inside the OU given by szOrgOU; the base returns
        /// null, so a bulk loop must not dereference the result.
        /// </summary>
        public virtual ExchangeBulkUserPDto CreateSingleUserUsingBulk(ExchangeBulkUserPDto userToCreate, ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oGProperties, string szOrgOU)
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than the input list, so callers cannot assume the returned list
        /// mirrors bulkUsers.
        /// </summary>
        public virtual ExchangeBulkUserListPDto CreateUsersInBulk(ExchangeBulkUserListPDto bulkUsers, ExchangeMailboxSettingsPDto mailboxInfo, ExchGeneralPropertiesPDto oGProperties, string szOrgOU)
        {
            return null;
        }
    }
}
