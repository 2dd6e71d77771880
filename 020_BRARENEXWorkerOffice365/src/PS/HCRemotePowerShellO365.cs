using System.Collections.Generic;
using System.Web;
using System.Security;
using System.DirectoryServices;
using System.Collections;
using System.Management.Automation;
using BRARENEX.Worker.ExchangeServer.PS;
using System.Management.Automation.Runspaces;
using System.Text.RegularExpressions;

using Newtonsoft.Json.Linq;
using BRARENEX.Worker.Office365.Generic;
using BRARENEX.Common.Provisioning.Dtos.Office365;
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Worker.Office365.PS
{
    /// <summary>
    /// Administers one tenant's mailboxes, groups, contacts, public folders, domains, licences and
    /// migration batches on the cloud mail service through remote shell commands.
    /// </summary>
    public class HCRemotePowerShellO365 : ExchangeBase
    {
        /// <summary>
        /// Holds two engine handles: one for mail service commands and one for tenant directory
        /// commands.
        /// </summary>
        private HCRemotePowerShellEngine m_ExchangeEngine;
        private HCPowerShellEngine  m_O365Engine;
        private string m_EXCHProxy;
        private string m_TargetDomain;
        private string m_UserName;
        private string m_Password;
        private string m_MailDatabase;
        private string m_EXCHUri;

        /// <summary>
        /// Public field, so any caller can change it after construction.
        /// </summary>
        public bool m_bImportSessionLocally;
        /// <summary>
        /// Public array, so callers can replace it or change its elements in place.
        /// </summary>
        public string[] CommandList;

        /// <summary>
        /// The getter always yields null and the setter discards the value, so no error text can be
        /// read back through this property.
        /// </summary>
        public string ErrorMsg
        {
            get { return null; }
            set { }
        }

        /// <summary>
        ///  constructor
        /// </summary>
        /// <param name="szHost"></param>
        /// <param name="szUser"></param>
        /// <param name="szPwd"></param>
        public HCRemotePowerShellO365(string szHost, string szUser, string szPwd, bool bImportSessionLocally, string szTenantId)
        {
        }

        /// <summary>
        ///  Dispose resources
        /// </summary>
        public void Dispose()
        {

        }

        private bool InitializeExchangeSession(string szHost, string szUser, string szPwd)
        {
            return true;
        }

        private bool InitializeO365Session(string szHost, string szUser, string szPwd)
        {
            return true;
        }

        /// <summary>
        /// Check if Exchange Remote Powershell server is available https://outlook.office365.com/ps
        /// 
        /// </summary>
        /// <returns></returns>
        public bool CheckRpsServerConnectivity()
        {
            return true;
        }


        public bool CheckO365Connectivity()
        {

            return true;
        }

        /// <summary>
        /// Set usage location of the user 
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <param name="usageLocation"></param>
        /// <returns></returns>
        public bool SetUsageLocation(string emailAddress, string usageLocation)
        {
            return true;
        }

        /// <summary>
        /// Set user license
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <param name="licenseSkuId"></param>
        /// <returns></returns>
        public bool SetLicense(string emailAddress, string licenseSkuId)
        {
            

            return true;
        }

        /// <summary>
        /// Set user password 
        /// </summary>
        /// <param name="emailAddress"></param>
        /// <param name="password"></param>
        /// <param name="forcePwdChangeOnLogon"></param>
        /// <returns></returns>
        public bool SetUserPassword(string emailAddress, string password, bool forcePwdChangeOnLogon)
        {

            
            return true;
        }

        /// <summary>
        /// Create a new mailbox
        /// </summary>
        /// <param name="szFirstName"></param>
        /// <param name="szLastName"></param>
        /// <param name="szEmailAddress"></param>
        /// <param name="szMailboxPassword"></param>
        /// <param name="szCategory"></param>
        /// <returns></returns>
        public bool CreateMailbox(string szFirstName, string szLastName, string szEmailAddress, string szMailboxPassword, bool bIsShared, out PSObject mailbox)
        {

            // C# requires an out parameter to be assigned on every return path, so callers always
            // get a value here, even if that value is null.
            mailbox = null;
            return true;
        }

        /// <summary>
        /// DEELTE a mailbox from O365 Online
        /// </summary>
        /// <param name="szName"></param>
        /// <param name="bPermanent"></param>
        /// <returns></returns>
        public bool DeleteMailbox(string szName, bool bPermanent)
        {

            return true;
        }

        public bool CheckMailboxExists(string szUserIdentity)
        {
            return true;
        }

        /// <summary>
        /// Get all mailbox list by searchole and criteriavalue
        /// </summary>
        /// <param name="szMailDomainName"></param>
        /// <param name="szCanonicalOU"></param>
        /// <param name="szSearchCriteria"></param>
        /// <param name="szCriteriaValue"></param>
        /// <returns></returns>
        public ExchangeMailboxListPDto GetMailboxList(string szMailDomainName, string szCanonicalOU, string szSearchCriteria, string szCriteriaValue)
        {
            return null;
        }

        /// <summary>
        /// Get getting concatenated result sucha as alias:mailboxtype|alias:mailboxtype
        /// </summary>
        /// <param name="szOU"></param>
        /// <returns></returns>
        public string GetMailboxSettingList(string szOU)
        {
            return null;
        }
            
        private string ConvertPath(string szPath)
        {
            return null;
        }

        /// <summary>
        /// Get getting concatenated result sucha as alias:mailboxtype|alias:mailboxtype
        /// </summary>
        /// <param name="szOU"></param>
        /// <returns></returns>
        public ArrayList GetMailboxUsers(string szOU)
        {
            return null;
        }

        /// <summary>
        ///  Get User Property by OU, requst alias type by alias:mailboxtype|alias:mailboxtype
        /// </summary>
        /// <param name="szOU"></param>
        /// <param name="key"></param>
        /// <param name="eType"></param>
        /// <returns></returns>
        public Hashtable GetMailboxUsers(string szOU, RecipientPropertyType key, RecipientPropertyType eType)
        {
            return null;
        }

        public ExchangeMailboxListPDto GetMailboxListWithAS(string szSearchCriteria, string szCriteriaValue)
        {
            return null;
        }

        /// <summary>
        /// Get getting concatenated result sucha as alias:mailboxtype|alias:mailboxtype
        /// </summary>
        /// <param name="szOU"></param>
        /// <returns></returns>
        public string GetRecipientList(string szOU)
        {
            return null;
        }

        /// <summary>
        /// GetMailboxSettingList.. 
        /// </summary>
        /// <param name="szOU"></param>
        /// <param name="szOrgName"></param>
        /// <returns></returns>
        public string GetRecipientListWithPFs(string szOU, string szOrgName)
        {

            return null;
        }

        /// <summary>
        /// Get all user mailbox count
        /// </summary>
        /// <returns></returns>
        public int GetMailboxCount()
        {

            return 0;
        }

        /// <summary>
        /// Get Mailbox general info
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public string GetMailboxProperty(string szDoaminUserName, RecipientPropertyType eType)
        {

            return null;
        }

        /// <summary>
        /// Get Mailbox general info
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchGeneralPropertiesPDto GetMailboxGeneralSettings(string szUserName)
        {
            return null;
        }

        /// <summary>
        /// Get Mailbox Advanced info
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchAdvancePropertiesPDto GetMailboxAdvancedSettings(string szUserName)
        {
            return null;
        }

        /// <summary>
        /// Get Mailbox Advanced info
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public bool GetMBAdvancedSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            return true;
        }

        public bool UpdateMailboxGeneralSettings(string szUserName, ExchGeneralPropertiesPDto oProperties)
        {
            return true;
        }

        /// <summary>
        ///  Update Mailbox advanced settings
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public bool UpdateMailboxAdvancedSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            return true;
        }

        public bool UpdateMBAdvanceSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            return true;
        }

        public ExchangeMailboxForwardingPDto GetMailboxForwardingAdress(string szUserName)
        {
            return null;
        }

        /// <summary>
        ///  Set email forwarding destination
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szForwardTargetEmail"></param>
        /// <returns></returns>
        public bool SetMailboxForwardingAdress(string szUserName, string szMailboxForwardAddress, bool bDeliverToMailboxAndForward)
        {

            return true;
        }

        /// <summary>
        /// Get the primary SMTP address of the given recipient
        /// </summary>
        /// <param name="szCanonicalRecipientID"></param>
        /// <returns></returns>
        public string GetPrimaryEmailAddress(string szCanonicalRecipientID)
        {

            return null;
        }

        /// <summary>
        /// Check Disabled mailbox exists
        /// </summary>
        /// <param name="szMailboxUserName"></param>
        /// <param name="szMailboxDatabase"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CheckDisabledMailboxExists(string szIdentity, string szMailboxDatabase)
        {
            return true;
        }

        /// <summary>
        /// Get disabled mailbox detail 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public string GetMailboxDetails(string szIdentity)
        {

            return null;
        }

        /// <summary>
        /// Connect mailbox to target user
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szUserName"></param>
        /// <param name="szMailboxDatabase"></param>
        /// <param name="szMailboxType"></param>
        /// <returns></returns>
        public bool ConnectMailbox(string szIdentity, string szUserName, string szMailboxDatabase, string szMailboxType)
        {
            return true;
        }

        #region Mailbox statictics 

        public ExchangeMailboxStatsPDto GetMailboxStatistics(string szUserName, bool bIsArchive)
        {
            return null;
        }

        /// <summary>
        /// Get mailbox size report for all  mailboxes
        /// </summary>
        /// <returns></returns>
        public string GetMailboxSizeReport()
        {
            return null;
        }

        #endregion
        /// <summary>
        ///  distribution groups
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchangeRecipientListPDto GetUserDistributionGroups(string szUserEmailId)
        {
            
            return null;
        }

        /// <summary>
        ///  distribution groups
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchangeSyncMailboxesListPDto GetMailboxSettingsForSync()
        {

            return null;
        }

        #region MailboxSendOnBehalf
        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchangeRecipientListPDto GetMailboxSendOnBehalfToUsers(string szUserName)
        {
            return null;
        }

        /// <summary>
        ///  Get permission settings ex
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public List<string> GetMailboxSendOnBehalfToUsersEx(string szUserName)
        {

            return null;
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddMailboxSendOnBehalfToUsers(string szUserName, ArrayList alSenders)
        {
            return true;
        }


        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveMailboxSendOnBehalfToUsers(string szUserName, ArrayList alSenders)
        {
            return true;
        }

        #endregion

        #region MailboxFullAccessPermission

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchangePermissionUserListPDto GetMailboxFullAccessPermission(string szIdentity, string szOUDn)
        {
            return null;
        }

        /// <summary>
        /// Add full access permission to another mailbox
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szToUser"></param>
        /// <param name="Permission"></param>
        /// <returns></returns>
        public bool AddMailboxPermission(string szUserName, string szToUser, string Permission, bool bAutoMapUser)
        {
            return true;
        }

        /// <summary>
        ///  Remove permission
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szToUser"></param>
        /// <param name="Permission"></param>
        /// <returns></returns>
        public bool RemoveMailboxPermission(string szUserName, string szToUser, string Permission)
        {
            return true;
        }

        #endregion

        #region Email Addresses
        /// <summary>
        ///  Get email addresses
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public EmailAddressListPDto GetMailboxEmailAddresses(string szUserName)
        {
            return null;
        }

        /// <summary>
        ///  Add email address
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szEmailId"></param>
        /// <returns></returns>
        public bool AddMailboxEmailAddress(string szUserName, string szEmailID)
        {
            return true;
        }

        /// <summary>
        /// Delete smtp mail address
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szEmailSMTPAddress"></param>
        /// <returns></returns>
        public bool DeleteMailboxEmailAddress(string szUserName, string szEmailID)
        {
            return true;
        }

        /// <summary>
        ///  Set as primary email address
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="atrSMTPEmailAddress"></param>
        /// <returns></returns>
        public bool SetAsPrimaryEmailAddress(string szUserName, string szEmailID)
        {
            return true;
        }

        /// <summary>
        /// Check email address exist
        /// </summary>
        /// <param name="szEmailAddress"></param>
        /// <returns></returns>
        public bool CheckEmailIDExists(string szEmailID)
        {
            return true;
        }
        #endregion

        #region MailboxAcceptedSenders
        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ExchangeRecipientListPDto GetMailboxAcceptedSenders(string szUserName)
        {
            return null;
        }

        /// <summary>
        ///  Get acceptsender list 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public List<string> GetMailboxAcceptedSendersEx(string szUserName)
        {

            return null;
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddMailboxAcceptedSenders(string szUserName, ArrayList alSenders)
        {
            return true;
        }


        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveMailboxAcceptedSenders(string szUserName, ArrayList alSenders)
        {
            return true;
        }
        #endregion

        #region MailboxRejectedSenders

        public ExchangeRecipientListPDto GetMailboxRejectedSenders(string szUserName)
        {
            return null;
        }

        /// <summary>
        ///  Get rejectsender list 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public List<string> GetMailboxRejectedSendersEx(string szUserName)
        {

            return null;
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddMailboxRejectedSenders(string szUserName, ArrayList alSenders)
        {
            return true;
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveMailboxRejectedSenders(string szUserName, ArrayList alSenders)
        {

            return true;
        }

        #endregion

        public LitigationHoldSettingsPDto GetMailboxLitigationHold(string szUserIdentity)
        {
            // Always returns a new settings object and never null, so callers can read its fields
            // without a null check.
            LitigationHoldSettingsPDto settings = new LitigationHoldSettingsPDto();

            return settings;
        }

        public bool SetMailboxLitigationHoldSettings(string szUserIdentity, LitigationHoldSettingsPDto settings)
        {
            return true;
        }

        #region Exchange Online Protection

        /// <summary>
        /// Update Archive Mailbox storage quotas
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szArchiveQuota"></param>
        /// <param name="szArchiveWarnQuota"></param>
        /// <returns></returns>
        public bool UpdateArchiveMailboxStorageQuotas(string szUserName, string szArchiveQuota, string szArchiveWarningQuota)
        {
            return true;
        }

        public ExchangeArchiveMailboxListPDto GetArchiveMailboxSettings(string szUserName)
        {
            return null;
        }

        public bool GetDisableArchiveSettings(string szIdentity, string szMailboxDatabase, ref bool disabledArchiveExists, ref bool isArchiveMailbox, ref string archiveSize)
        {
            return true;
        }

        /// <summary>
        /// Verify if we can connect to the O365 archive mailbox
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public bool TestArchiveConnectivity(string szIdentity)
        {

            return true;
        }

        #endregion

        private bool ValidateUserName(string szUserName)
        {
            return true;
        }


        private Hashtable GetMultipleUserProperty(RecipientPropertyType key)
        {
            return null;
        }


        #region ResourceMailbox
        /// <summary>
        /// RecipientTypeDetails : RoomMailbox, EquipmentMailbox
        /// </summary>
        /// <param name="szName"></param>
        /// <param name="szDisplayName"></param>
        /// <param name="szPassword"></param>
        /// <param name="szFirstName"></param>
        /// <param name="szLastName"></param>
        /// <param name="szEmailId"></param>
        /// <param name="szMailboxType"></param>
        /// <returns></returns>
        public PSObject CreateUserResourceMailbox(string szName, string szDisplayName, string szPassword, string szFirstName, string szLastName, string szEmailId, string szMailboxType)
        {

            return null;

        }

        public ResourceMailboxListPDto GetResourceMailboxList(string szSearchCriteria, string szCriteriaValue)
        {
            return null;
        }

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public ResourceDelegateListPDto GetResourceDelegates(string szUserName)
        {
            return null;
        }

        /// <summary>
        /// AddDelegates for as resource calender...
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="alDelegates"></param>
        /// <returns></returns>
        public bool AddDelegatesForResourceMailbox(string szUserName, IList<ExchangeRecipientPDto> alDelegates)
        {
            return true;
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveDelegates(string szUserName, IList<ExchangeRecipientPDto> alDelegates)
        {
            return true;
        }

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public PolicyUserListPDto GetBookInPolicyUsers(string szUserName)
        {
            return null;
        }

        /// <summary>
        /// Add BookInPolicyUsers for auto accepted 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="alUsers"></param>
        /// <returns></returns>
        public bool AddResourceBookInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            return true;
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="alUsers"></param>
        /// <returns></returns>
        public bool RemoveBookInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            return true;
        }

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public PolicyUserListPDto GetRequestInPolicyUsers(string szUserName)
        {
            return null;
        }

        /// <summary>
        /// Add BookInPolicyUsers for auto accepted 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="alUsers"></param>
        /// <returns></returns>
        public bool AddRequestInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            return true;
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveRequestInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            return true;
        }

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public PolicyUserListPDto GetOutPolicyUsers(string szUserName)
        {
            return null;
        }

        /// <summary>
        /// Add BookInPolicyUsers for auto accepted 
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="alUsers"></param>
        /// <returns></returns>
        public bool AddOutPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            return true;
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveOutPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers)
        {
            return true;
        }

        public bool UpdateResourceMailboxSettings(string szUserName, ResourceMailboxPropertiesPDto oProperties)
        {
            return true;
        }

        /// <summary>
        /// Get resoure mailbox settings
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool GetResourceMailboxPolicySettings(string szUserName, ResourceMailboxPropertiesPDto oProperties)
        {
            return true;
        }
        #endregion

        #region ActiveSyncMailboxPolicy

        /// <summary>
        /// Get all supported active mailbox policies list
        /// </summary>
        /// <returns></returns>
        public List<ActiveSyncPolicyPDto> GetAllActiveSyncMailboxPoliciesSettings()
        {
            return null;
        }


        public bool UpdateMailboxActiveSyncSettings(string szUserName, string szOrgName, bool bIsActivated, string szActiveSyncMailboxPolicy)
        {
            return true;
        }

        public MailboxActiveSyncSettingsPDto GetMailboxActiveSyncSettings(string szUserName, string szOrgName)
        {
            return null;
        }

        public MailboxActiveSyncSettingsListPDto GetAllActiveSyncMailboxPolicies()
        {
            return null;
        }
        public string GetAllActiveSyncMailboxPolicies2()
        {
            return null;
        }

        public bool CheckActiveSyncMailboxPolicyExists(string szPolicyName)
        {
            return true;
        }

        public bool GetActiveSyncMailboxPolicySettings(string szPolicyName, ActiveSyncPolicyPDto asProperties)
        {
            return true;
        }

        public bool UpdateActiveSyncMailboxPolicySettings(string szPolicyName, ASyncPolicyProperties asProperties)
        {
            return true;
        }

        public bool CreateActiveSyncMailboxPolicy(string szPolicyName , ASyncPolicyProperties asProperties)
        {
            return true;
        }

        /// <summary>
        /// Delete active sync mailbox policy with the specified name
        /// </summary>
        /// <param name="szPolicyName"></param>
        /// <returns></returns>
        public bool DeleteActiveSyncMailboxPolicy(string szPolicyName)
        {
            return true;
        }

        /// <summary>
        /// Set the specified active sync mailbox policy as the organz default
        /// </summary>
        /// <param name="szPolicyName"></param>
        /// <returns></returns>
        public bool SetActiveSyncPolicyAsDefault(string szPolicyName)
        {
            return true;
        }

        #endregion

        #region Mail Group 

        public bool CreateDistributionGroup(string szGroupName, string szModeratorAddress, bool bIsDistribution, string szEmailID)
        {
            return true;
        }

        public bool CreateDistributionGroup(string szGroupName, string szOrganizationalUnit, string szModeratorAddress, bool bIsDistribution, string szEmailID, string szSamAccountName)
        {
            return true;
        }

        public bool EnableMailGroup(string szGroupName, string szEmailID)
        {
            return true;
        }

        /// <summary>
        /// Remove mailgroup
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public bool DeleteDistributionGroup(string szIdentity)
        {
            return true;
        }

        /// <summary>
        /// Add member
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szMemberEmail"></param>
        /// <returns></returns>
        public bool AddMemberToDistributionGroup(string szIdentity, string szMemberEmail)
        {
            return true;
        }

        /// <summary>
        /// Remove member
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szMemberEmail"></param>
        /// <returns></returns>
        public bool RemoveMemberFromDistributionGroup(string szIdentity, string szMemberEmail)
        {
            return true;
        }

        /// <summary>
        ///  Get list of members 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public MemberListPDto GetAllDistributionGroupMembers(string szIdentity)
        {
            return null;
        }

        public bool CheckDistributionGroupExists(string szIdentity)
        {
            return true;
        }

        public bool IsUserMemberOfGroup(string szUserEmail, string szGroup)
        {

            return true;
        }

        public ExchangeDistributionGroupListPDto GetAllDistributionGroups(string szSearchCriteria, string szCriteriaValue, string szManagedBy)
        {
            return null;
        }

        public int GetDistributionGroupCount()
        {

            return 0;
        }
        public bool GetDistributionGroupSettings(string szIdentity, ExchAdvancePropertiesPDto oProperties)
        {
            PSObject mailbox;


            return true;
        }

        public bool UpdateDistributionGroupSettings(string szIdentity, ExchAdvancePropertiesPDto oProperties)
        {
            bool bRequireSenderAuthenticationEnabled = false;

            return true;
        }
        public bool UpdateDistributionGroupAdministrator(string szIdentity, string szModeratorAddress)
        {
            return true;
        }
        #endregion

        #region DistributionGroupEmailAddresses


        /// <summary>
        /// Get email addresses
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public EmailAddressListPDto GetDistributionGroupEmailAddresses(string szIdentity)
        {
            return null;
        }

        /// <summary>
        /// Add email address
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool AddDistributionGroupEmailAddress(string szIdentity, string szEmailID)
        {
            return true;
        }

        /// <summary>
        /// Delete smtp mail address
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool DeleteDistributionGroupEmailAddress(string szIdentity, string szEmailID)
        {
            return true;
        }

        /// <summary>
        ///  Set as primary email address
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="atrSMTPEmailAddress"></param>
        /// <returns></returns>
        public bool SetAsListPrimaryEmailAddress(string szIdentity, string szEmailID)
        {

            return true;
        }
        #endregion

        #region DistributionGroupAcceptedSenders

        /// <summary>
        ///  Get acceptsender list 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public List<string> GetDistributionGroupAcceptedSendersEx(string szIdentity)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetDistributionGroupAcceptedSenders(string szIdentity)
        {
            return null;
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddDistributionGroupAcceptedSenders(string szIdentity, ArrayList alSenders)
        {
            return true;
        }


        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveDistributionGroupAcceptedSenders(string szIdentity, ArrayList alSenders)
        {
            return true;
        }
        #endregion

        #region DistributionGroupRejectedSenders

        /// <summary>
        ///  Get acceptsender list 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public List<string> GetDistributionGroupRejectedSendersEx(string szIdentity)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetDistributionGroupRejectedSenders(string szIdentity)
        {
            return null;
        }

        /// <summary>
        /// Add SendAs Perms to a Group
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddDistributionGroupRejectedSenders(string szIdentity, ArrayList alSenders)
        {
            return true;
        }
        /// <summary>
        /// Add SendAs Perms to a Group
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveDistributionGroupRejectedSenders(string szIdentity, ArrayList alSenders)
        {
            return true;
        }

        #endregion

        #region DistributionGroupSendAsPermission

        /// <summary>
        ///  Get permission settings 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public List<string> GetDistributionGroupSendOnBehalfToUsersEx(string szIdentity)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetDistributionGroupSendOnBehalfToUsers(string szIdentity)
        {
            return null;
        }

        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool AddDistributionGroupSendOnBehalfToUsers(string szIdentity, ArrayList alSenders)
        {
            return true;
        }


        /// <summary>
        /// Add multile SendAs Perms to a user
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="aUserList"></param>
        /// <returns></returns>
        public bool RemoveDistributionGroupSendOnBehalfToUsers(string szIdentity, ArrayList alSenders)
        {

            return true;
        }

        #endregion

        #region Mail Contact 

        public bool EnableMailContact(string szMailDomainName, string szContactName, string szIdentity, string szExternalEmailAddress, string szAlias, string szInternalEmailAddress)
        {
            return true;
        }

        public bool CreateMailContact(string szMailDomainName, string szOU, string szName, string szExternalEmail, string szFirstName, string szLastName, string szAlias, string szInternalEmailAddress)
        {

            return true;
        }

        public bool CheckMailContactExists(string szAlias)
        {
            return true;
        }

        public bool DeleteMailContact(string szAlias)
        {
            return true;
        }

        public bool DisableMailContact(string szAlias)
        {
            return true;
        }

        public ExchangeContactsListPDto GetMailContactList(string szOrganizationOU)
        {
            return null;
        }

        public ExchangeContactsListPDto GetMailContactList(string szOrganizationOU, string szSearchCriteria, string szCriteriaValue)
        {
            return null;
        }

        public bool UpdateMailContactSettings(string szAlias, ExchAdvancePropertiesPDto oProperties)
        {

            return true;
        }

        public bool GetMailContactSettings(string szAlias, ExchAdvancePropertiesPDto oProperties)
        {
            PSObject mailbox;

            return true;
        }

        public bool UpdateMailContactSettings(string szAlias, ExchGeneralPropertiesPDto oProperties)
        {
            return true;
        }

        public bool GetMailContactSettings(string szAlias, ExchGeneralPropertiesPDto oProperties)
        {
            PSObject mailbox;

            return true;
        }
        #endregion

        #region MailContactAcceptedSenders

        public bool AddMailContactAcceptedSenders(string szAlias, ArrayList alSenders)
        {
            return true;
        }

        public bool RemoveMailContactAcceptedSenders(string szAlias, ArrayList alSenders)
        {
            return true;
        }

        /// <summary>
        ///  Get acceptsender list 
        /// </summary>
        /// <param name="szAlias"></param>
        /// <returns></returns>
        public List<string> GetMailContactAcceptedSendersEx(string szContactName)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetMailContactAcceptedSenders(string szContactName)
        {
            return null;
        }
        #endregion

        #region MailContactRejectedSenders
        /// <summary>
        /// Add  rejected senders
        /// </summary>
        /// <param name="szAlias"></param>
        /// <param name="alSenders"></param>
        /// <returns></returns>
        public bool AddMailContactRejectedSenders(string szAlias, ArrayList alSenders)
        {
            return true;
        }
        /// <summary>
        /// Remove rejected senders
        /// </summary>
        /// <param name="szAlias"></param>
        /// <param name="alSenders"></param>
        /// <returns></returns>
        public bool RemoveMailContactRejectedSenders(string szAlias, ArrayList alSenders)
        {

            return true;
        }

        /// <summary>
        ///  Get acceptsender list 
        /// </summary>
        /// <param name="szAlias"></param>
        /// <returns></returns>
        public List<string> GetMailContactRejectedSendersEx(string szContactName)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetMailContactRejectedSenders(string szContactName)
        {
            return null;
        }
        #endregion

        #region MailContactEmailAddresses

        /// <summary>
        /// Get email addresses
        /// </summary>
        /// <param name="szAlias"></param>
        /// <returns></returns>
        public EmailAddressListPDto GetMailContactEmailAddresses(string szAlias)
        {
            return null;
        }
        /// <summary>
        /// Add Contact email address, MC:xxxx, Also Classified SMTP:xxxx
        /// </summary>
        /// <param name="szAlias"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool AddMailContactEmailAddress(string szAlias, string szEmailID)
        {
            return true;
        }
        /// <summary>
        /// Delete contact smtp/mail address
        /// </summary>
        /// <param name="szAlias"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool RemoveMailContactEmailAddress(string szAlias, string szEmailID)
        {
            return true;
        }
        /// <summary>
        /// Set as primary contact email address
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool SetAsMailContactPrimaryEmailAddress(string szIdentity, string szEmailID)
        {

            return true;
        }
        /// <summary>
        /// Set as contact external email address
        /// 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szEmailID"></param>
        /// <returns></returns>
        public bool SetAsMailContactExternalEmailAddress(string szIdentity, string szEmailID)
        {

            return true;
        }

        #endregion

        #region PublicFolder

        public bool CheckPublicFolderExists(string szPFName, string szParentPath)
        {
            return true;
        }

        public bool CreatePublicFolder(string szPFName, string szParentPath, string szPFMailbox)
        {
            return true;
        }

        public bool DeletePublicFolder(string szPFName, string szParentPath, bool bDeleteChildren)
        {
            return true;
        }

        public bool MailEnablePublicFolder(string szPFName, string szParentPath)
        {
            return true;
        }

        public bool MailDisablePublicFolder(string szPFName, string szParentPath)
        {
            return true;
        }
        public int GetPublicFolderImediateChildrenCount(string szPFName, string szParentPath)
        {

            return 0;
        }

        /// <summary>
        /// Get single public folder
        /// </summary>
        /// <param name="szPFName"></param>
        /// <param name="szPFParent"></param>
        /// <param name="szOrg"></param>
        /// <returns></returns>
        public ExchangePublicFolderPDto GetPFType(string szPFName, string szParentPath)
        {
            return null;
        }

        /// <summary>
        /// Get public folder quotas
        /// </summary>
        /// <param name="?"></param>
        /// <param name="?"></param>
        /// <param name="?"></param>
        /// <returns></returns>
        public ExchangePublicFoldersListPDto GetPublicFoldersQuotas(string szPFName, string szParentPath)
        {
            return null;
        }

        public Hashtable GetMultiplePFsProperty(string szCmd, RecipientPropertyType eType)
        {
            return null;
        }
        public Hashtable GetMultipleMailPFsProperty(string szCmd, RecipientPropertyType eType)
        {
            return null;
        }

        public bool UpdatePublicFolderSettings(string szPFName, string szParentPath, ExchAdvancePropertiesPDto oProperties)
        {

            return true;
        }

        public bool GetPublicFolderSettings(string szPFName, string szParentPath, ExchAdvancePropertiesPDto oProperties)
        {
            PSObject mailbox;


            return true;
        }

        public bool GetPublicFolderMailSettings(string szPFName, string szParentPath, ExchAdvancePropertiesPDto oProperties)
        {
            PSObject mailbox;

            return true;
        }

        public bool UpdatePublicFolderMailSettings(string szPFName, string szParentPath, ExchAdvancePropertiesPDto oProperties)
        {

            return true;
        }

        /// <summary>
        /// Add full access permission to another mailbox
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szToUser"></param>
        /// <param name="Permission"></param>
        /// <returns></returns>
        public bool AddPublicFolderClientPermission(string szPFName, string szParentPath, string szUser, string szAccessRight)
        {
            return true;
        }

        public bool RemovePublicFolderClientPermission(string szPFName, string szParentPath, string szUser)
        {
            return true;
        }

        public ExchangePFUsersListPDto GetPFClientPermission(string szPFName, string szParentPath)
        {

            return null;
        }

        /// <summary>
        ///  Get email addresess
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public EmailAddressPDto GetPFPrimarySMTPEmail(string szPFName, string szParentPath)
        {
            return null;
        }

        public string GetPFEmailAddress(string szPFName, string szParentPath, string szServer, string szMailDomain)
        {
            return null;
        }

        /// <summary>
        ///  Get email addresess
        /// </summary>
        /// <param name="szUserName"></param>
        /// <returns></returns>
        public EmailAddressListPDto GetPFEmailAddresses(string szPFName, string szParentPath)
        {
            return null;
        }

        /// <summary>
        ///  Add email address email address
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szEmailId"></param>
        /// <returns></returns>
        public bool AddPFEmailAddress(string szPFName, string szParentPath, string szEmailID)
        {

            return true;
        }

        public bool DeletePFEmailAddress(string szPFName, string szParentPath, string szEmailID)
        {
            return true;
        }

        public bool SetAsPFPrimaryEmailAddress(string szPFName, string szParentPath, string szEmailID)
        {
            return true;
        }

        /// <summary>
        /// Rename the public folder
        /// </summary>
        /// <param name="szPFName"></param>
        /// <param name="szParentPath"></param>
        /// <param name="szNewName"></param>
        /// <returns></returns>
        public bool RenamePublicFolder(string szPFName, string szParentPath, string szNewName)
        {
            return true;
        }

        public List<string> GetPFAcceptedSendersEx(string szPFName, string szParentPath)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetPFAcceptedSenders(string szPFName, string szParentPath)
        {

            return null;
        }

        /// <summary>
        ///  Add email address
        /// </summary>
        /// <param name="szUserName"></param>
        /// <param name="szEmailId"></param>
        /// <returns></returns>
        public bool AddPFAcceptedSenders(string szPFName, string szParentPath, ArrayList alSenders)
        {
            return true;

        }

        public bool RemovePFAcceptedSenders(string szPFName, string szParentPath, ArrayList alSenders)
        {

            return true;
        }

        public List<string> GetPFRejectedSendersEx(string szPFName, string szParentPath)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetPFRejectedSenders(string szPFName, string szParentPath, string szOUPath)
        {
            return null;
        }

        public bool AddPFRejectedSenders(string szPFName, string szParentPath, ArrayList alSenders)
        {
            return true;

        }

        public bool RemovePFRejectedSenders(string szPFName, string szParentPath, ArrayList alSenders)
        {

            return true;
        }

        #region PublicFolderEmailForwarding

        public PfForwardingListPDto GetPFForwardingAdress(string szPFName, string szParentPath)
        {
            return null;
        }

        /// <summary>
        /// Set Pulic folder forwarding
        /// </summary>
        /// <param name="szPFName"></param>
        /// <param name="szParentPath"></param>
        /// <param name="szTargetAddress"></param>
        /// <returns></returns>
        public bool SetPFForwardingAdress(string szPFName, string szParentPath,string szForwardType, string szMailboxForwardAddress, bool bDeliverToMailboxAndForward)
        {
            return true;
        }

        #endregion

        #region Public folder mailbox
        //############################## Exchange multiple Public folder mailbox 
        /// <summary>
        /// Check is public folder mailbox exists
        /// </summary>
        /// <param name="szDisplayName"></param>
        /// <param name="szOU"></param>
        /// <returns></returns>
        public bool CheckPublicFolderMailboxExists(string szEmailID)
        {

            return true;
        }
        public bool CreatePublicFolderMailbox(string szName, bool bIsExcludedFromServingHierarchy)
        {

            return true;
        }

        public bool DeletePublicFolderMailbox(string szIdentity)
        {
            return true;
        }

        public ExchangeRecipientListPDto GetPFMailboxes()
        {
            return null;
        }

        public ExchangeRecipientListPDto GetPFMailboxesEx()
        {

            return null;
        }
        #endregion

        #endregion

        #region Recipient Permissions [Seudo_AD permissions]
        /// <summary>
        /// Add Recipient permission
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szToUser"></param>
        /// <param name="Permission"></param>
        /// <returns></returns>
        public bool AddRecipientPermission(string szIdentity, string szToUser, string Permission)
        {
            return true;
        }

        /// <summary>
        /// Remove Recipient permission
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <param name="szToUser"></param>
        /// <param name="Permission"></param>
        /// <returns></returns>
        public bool RemoveRecipientPermission(string szIdentity, string szToUser, string Permission)
        {
            return true;
        }

        /// <summary>
        ///  Get sendas permission settings 
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public ExchangePermissionUserListPDto GetRecipientSendAsPermission(string szIdentity)
        {
            return null;
        }
        #endregion

        public ExchangeMailDomainListPDto GetDomains(string status)
        {

           return null;
        }

        /// <summary>
        /// Get unverified domains included by MsolAcknowedDomain
        /// </summary>
        /// <param name="szUnverifiedDomain"></param>
        /// <returns></returns>
        public ExchangeMailDomainListPDto GetUnverifiedDomains()
        {
            return null;
        }

        public bool AddDomain(string domainName)
        {
            return true;
        }

        /// <summary>
        /// Remove the  domain
        /// </summary>
        /// <param name="domainName"></param>
        /// <returns></returns>
        public bool RemoveDomain(string domainName)
        {
            return true;
        }

        /// <summary>
        /// Confirm Domain
        /// </summary>
        /// <param name="domainName"></param>
        /// <returns></returns>
        public bool ConfirmDomain(string domainName)
        {
            return true;
        }

        public bool CheckDomainExists(string domainName)
        {
            return true;
        }

        /// <summary>
        /// Get the government provided host record for the indicated unverified domain
        /// </summary>
        /// <param name="domainName"></param>
        /// <returns></returns>
        public string GetUnverifiedDomainDnsRecord(string domainName)
        {
            return null;
        }



        #region PowerShell 
        /// <summary>
        /// Ex Powershell ...
        /// </summary>
        /// <param name="szPipelinedCmd"></param>
        /// <returns></returns>
        public bool ExcecutePSCommand(string szPipelinedCmd)
        {
            return true;
        }

        /// <summary>
        /// Tested O365
        /// </summary>
        /// <param name="szPipelinedCmd"></param>
        /// <returns></returns>
        public bool ExcecutePSCommand2(string szPipelinedCmd)
        {

            return true;
        }

        /// <summary>
        /// Run a given command asynchronously
        /// </summary>
        /// <param name="szCmd"></param>
        public ICollection<PSObject> RunCommand(Command cmd)
        {
            return null;

        }

        /// <summary>
        /// Run all set commands
        /// </summary>
        /// <param name="commands"></param>
        /// <returns></returns>
        public ICollection<PSObject> RunCommand(List<Command> commands)
        {

            return null;

        }

        public bool RunCommandEx(Command cmd)
        {
            return true;
        }

        public bool RunCommandEx(Command cmd, HCPowerShellEngine PowerShellEngine)
        {
            return true;
        }

        /// <summary>
        /// Run single command and return list of pc object
        /// </summary>
        /// <param name="szPipelinedCmd"></param>
        /// <returns></returns>
        public ICollection<PSObject> RunCommand(string szCmd)
        {

            return null;
        }

        /// <summary>
        /// Run single command and return list of pc object
        /// </summary>
        /// <param name="szPipelinedCmd"></param>
        /// <returns></returns>
        public ICollection<PSObject> RunScript(string szCmd)
        {

            return null;
        }

        /// <summary>
        /// Run command get single user / mailbox servr object ...
        /// </summary>
        /// <param name="szCmd"></param>
        /// <returns></returns>
        public PSObject GetSingleObject(string szCmd)
        {

            return null;
        }

        public PSObject GetSingleObject(Command szCmd)
        {

            return null;
        }

        /// <summary>
        /// Run powershell get single user / mailbox servr object ...
        /// </summary>
        /// <param name="szCmd"></param>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public PSObject GetSingleObject(string szCmd, string szIdentity)
        {

            return null;
        }


        /// <summary>
        ///  Get User object 
        /// </summary>
        /// <param name="szCmd"></param>
        /// <returns></returns>
        public PSObject GetRecipientObject(string szCmd)
        {

            return null;
        }
        public PSObject GetRecipientObject(Command szCmd)
        {

            return null;
        }

        public string GetPSObjectProperty(PSObject obj, string szProperty)
        {
            return null;
        }
        /// <summary>
        /// Run powershell get single user / mailbox servr object ...
        /// </summary>
        /// <param name="szCmd"></param>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public string GetSingleObjectProperty(string szCmd, RecipientPropertyType eType)
        {

            return null;
        }
        public string GetSingleObjectProperty(Command szCmd, RecipientPropertyType eType)
        {

            return null;
        }
        /// <summary>
        ///  Get User property
        /// </summary>
        /// <param name="szCmd"></param>
        /// <returns></returns>
        public string GetRecipientProperty(string szCmd, RecipientPropertyType eType)
        {

            return null;
        }
        public string GetRecipientProperty(Command szCmd, RecipientPropertyType eType)
        {
            return null;
        }
        #endregion
        private Command GetMailboxCommand(string szIdentity)
        {
            return null;
        }
        private Command GetUserCommand(string szIdentity)
        {
            return null;
        }

        private Command GetCasMailboxCommand(string szIdentity, string szOrgName)
        {
            return null;
        }

        private Command GetRecipientCommand(string szIdentity)
        {
            return null;
        }

        private Command SetCasMailboxCommand(string szIdentity, string szOrgName)
        {
            return null;
        }

        #region Recipients Exists
        /// <summary>
        /// Check if recipeint / user-account / mailboox group /... exists
        /// </summary>
        /// <param name="szIdentity"></param>
        /// <returns></returns>
        public bool CheckRecipientExists(string szIdentity)
        {

            return true;
        }
        #endregion

        #region GetArchiveMailbox
        private ArchiveMailbox ToArchiveMailbox(PSObject e)
        {
            return null;
        }
        #endregion

        #region Licensing

        /// <summary>
        /// The result can be null, so callers must check it before enumerating.
        /// </summary>
        public List<string> GetLicenseSKUs()
        {
            return null;
        }
        #endregion

        #region Migrations
        public string GetExchangeWebServiceURL()
        {

            return null;
        }

        public bool CreateMigrationEndpoint(string endpointName, string remoteServer, string emailAddress, string privilegedUserLogin, 
            string privilegedUserPassword, int maxConcurrentMigrations, int maxConcurrentIncrementalSyncs)
        {
            
            return true;
        }

        public MigrationBatchListPDto GetMigrationBatches(string endpointName)
        {
            return null;
        }

        public MigrationBatchInfoPDto GetMigrationBatchDetail(string batchName)
        {
            return null;
        }

        public bool StartMigrationBatch(string batchName)
        {

            return true;
        }

        public bool CompleteMigrationBatch(string batchName)
        {

            return true;
        }

        public bool RemoveMigrationBatch(string batchName)
        {

            return true;
        }

        public StatusPDto CreateMigrationBatch(NewMigrationBatchPDto batch)
        {
            return null;
        }

        public MigrationUserListPDto GetMigrationUsers(string batchName)
        {
            return null;
        }

        public bool RemoveMigrationUser(string migrationUser)
        {
            return true;
        }
        #endregion
    }
}
