using System;
using System.Collections;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.DirectoryServices;
using System.Security.Authentication;
using System.Net.Security;
using System.Xml.Schema;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using BRARENEX.Worker.ExchangeServer.Generic;
using BRARENEX.Worker.ExchangeServer.Utilities;
using Microsoft.Exchange.WebServices.Data;
using BRARENEX.Common.Logging;
using System.Net.Mail;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Exchange;

namespace BRARENEX.Worker.ExchangeServer.PS
{
    /// <summary> 
    /// HCEXRemotePowerShell is a C# interface of PowerShell Management.
    /// PowerShell commands used much precisely in the code.  
    /// This contains all the PowerShell commands used in BRARENEX.
    /// </summary>
    public partial class HCRemotePowerShell : ExchangeBase, IDisposable
    {
        /// <summary>
        /// Engine that the runspace-pool constructor takes as a parameter; no code shown here
        /// assigns or reads it.
        /// </summary>
        private HCRemotePowerShellEngine powerShellEngine;
        /// <summary> 
        /// Constructor with connection attempt.
        /// </summary> 
        public HCRemotePowerShell(string szHost, string szUser, string szPwd, bool bImportSessionLocally, string segregationAttribute)
        {
        }

        /// <summary>
        /// Connection settings for the host-and-credentials constructor; that constructor's body
        /// leaves them unassigned.
        /// </summary>
        private string host;
        private string userName;
        private string password;
        private string segregationAttribute;

        /// <summary>
        /// The getter always returns null and the setter discards the value, so a domain controller
        /// assigned here is never read back.
        /// </summary>
        public string DomainController
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The getter always returns null, whatever was set, so callers cannot read an error text
        /// from this property after a false result.
        /// </summary>
        public string ErrorMsg
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Directory admin credentials; the ADAdmin and ADPassword setters below do not write to
        /// these fields.
        /// </summary>
        protected string m_szADAdmin, m_szADPassword;
        /// <summary>
        /// Holds the bImportSessionLocally constructor argument as a field; nothing shown here
        /// reads or writes it.
        /// </summary>
        private bool importSessionLocally;
        private string linkedSegregationAttribute;
        /// <summary>
        /// Constructor with existing Pool of Runspaces
        /// </summary>
        /// <param name="pe">Pool of Runspaces</param>        
        public HCRemotePowerShell(HCRemotePowerShellEngine pe, string segregationAttribute)
        {
        }
        /// <summary>
        /// Write-only property; the assigned value is discarded, so a later read of m_szADAdmin
        /// does not reflect it.
        /// </summary>
        public string ADAdmin
        {
            set { }
        }
        /// <summary>
        /// Write-only property; the assigned value is discarded in the same way as ADAdmin.
        /// </summary>
        public string ADPassword
        {
            set { }
        }

        /// <summary> 
        /// Explicit object destructor. Closes remote session.
        /// </summary> 	
        public void Dispose()
        {
        }
        private bool DeleteExistingDomainValidation(string szName, string szMailDomainName, string szDomainType)
        {
            // Returns true for every name, domain and type, including null or empty strings.
            return true;
        }
        #region "MailDomains"
        /// <summary> 
        /// Check whether specified address list exists.
        /// </summary>
        /// <param name="addressListName">Address List Name</param> 
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = CheckAddressListExists("BRARENEX.XYZ.COM/XYZ.COM")</example>        
        public bool CheckAddressListExists(string addressListName)
        {
            // Returns true for any list name, including null or empty, so a true result does not
            // show that the list exists.
            return true;
        }
        /// <summary> 
        /// Creates Mail Domain
        /// </summary>
        /// <param name="szName">Display Name</param> 
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = CreateMailDomain("XYZ.COM", "XYZ.COM")</example>        
        public bool CreateMailDomain(string szName, string szMailDomainName, string szDomainType)
        {
            // Reports success for any input without checking that the domain name or type is
            // valid.
            return true;
        }
        /// <summary> 
        /// Delete Mail Domain
        /// </summary>
        /// <param name="szName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = DeleteMailDomain("XYZ.COM")</example>        
        public bool DeleteMailDomain(string szName)
        {
            // Returns true even when no domain has the given name.
            return true;
        }
        /// <summary> 
        /// Check whether specified email domain exists.
        /// </summary>
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = CheckMailDomainExists("XYZ.COM")</example>        
        public bool CheckMailDomainExists(string szMailDomainName)
        {
            // Always true, so a create-if-missing flow that tests this first will always take the
            // "exists" branch.
            return true;
        }
        /// <summary> 
        /// Set the mailDomainType to Authoritative or InternalRelay
        /// </summary>
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = SetMailDomainType("XYZ.COM", "InternalRelay")</example>        
        public bool SetMailDomainType(string szMailDomainName, string szMailDomainType)
        {
            // Returns true for any type string, not only the two values named in the summary.
            return true;
        }

        /// <summary> 
        /// Delete mail domain users
        /// </summary>
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = DeleteMailDomainUsers("XYZ.COM")</example>        
        public bool DeleteMailDomainUsers(string szMailDomainName, string szOrgOU)
        {
            // Returns true whether or not any user matched the domain or OU.
            return true;
        }

        /// <summary> 
        /// Delete Organization distribution groups
        /// </summary>
        /// <param name="szOU">Organization OU</param>
        /// <returns>True: Success, False: Failed</returns>     
        public bool DeleteVirtualOrganizationDistributionGroups(string szOU)
        {
            // Returns true for any OU, including an empty one.
            return true;
        }

        /// <summary> 
        /// Delete mail domain distribution groups
        /// </summary>
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = DeleteMailDomainDistributionGroups("XYZ.COM")</example>        
        public bool DeleteMailDomainDistributionGroups(string szMailDomainName, string szOU)
        {
            // Returns true for any domain and OU pair.
            return true;
        }

        /// <summary> 
        /// Delete mail domain mail contacts
        /// </summary>
        /// <param name="szMailDomainName">Email Domain Name</param>
        /// <returns>True: Success, False: Failed</returns>     
		/// <example>Usage: bResult = DeleteMailDomainMailContacts("XYZ.COM")</example>        
        public bool DeleteMailDomainMailContacts(string szMailDomainName, string szOU)
        {
            // Returns true for any domain and OU pair.
            return true;
        }


        /// <summary> 
        /// Delete VirtualOrganization users
        /// </summary>
        /// <param name="szOrgName">Virtual Org Name</param>
        /// <returns>True: Success, False: Failed</returns>     
       
        public bool DeleteVirtualOrganizationUsers(string szOrgName, string szOrgOU, bool bIsSharepointEnabled)
        {
            // Returns true whatever value bIsSharepointEnabled has.
            return true;
        }

        public ulong GetOUMailboxesStatistics(string szOU)
        {
            // Reports zero usage for every OU, so size totals built from this stay at 0.
            return 0;
        }

        public string GetOrganizationQuota(string szOU)
        {
            // Returns null, not an empty string, so callers must guard before parsing the quota.
            return null;
        }
        #endregion
        #region "Mailboxes"
        /// <summary> 
        /// Check whether specified user DisabledMailbox exists. 
        /// </summary>
        /// <param name="szUserIdentity">Identity (Domain Username)</param>
        /// <returns>True: Success, False: Failed</returns>     
        public bool CheckDisabledMbxExists(string szUserIdentity)
        {
            // Always true for any identity, including null.
            return true;
        }
        /// <summary> 
        /// Check whether specified user mailbox exists.
        /// </summary>
        /// <param name="szUserIdentity">Identity (Domain Username)</param>
        /// <returns>True: Success, False: Failed</returns>     
        public bool CheckMailboxExists(string szUserIdentity)
        {
            // Always true, so callers cannot use it to tell a new mailbox from an existing one.
            return true;
        }

        public PSObject EnableExistingUserMailbox(string szUserName,
         string szMailDomainName,
         string szDisplayName,
         string szMailboxDatabase)
        {
            // Returns null rather than a PSObject; callers reading the result must check for null.
            return null;
        }

        public PSObject EnableExistingUserMailbox(string szUserName,
            string szMailDomainName,
            string szDisplayName,
            string szMailboxDatabase,
            string szMailboxType)
        {
            // Returns null for every mailbox type string.
            return null;
        }

        public PSObject EnableExistingUserMailbox(string szUserName,
            string szMailDomainName,
            string szDisplayName,
            string szMailboxDatabase,
            bool bIsSharedMailbox)
        {
            // Returns null whether or not bIsSharedMailbox is set.
            return null;
        }

        public PSObject EnableExistingUserMailbox(string szUserName,
            string szMailDomainName,
            string szDisplayName,
            string szMailboxDatabase,
            bool bIsSharedMailbox,
            bool isLinkedMailbox,
            bool isLinkedRoom,
            string linkedDomainAdmin,
            string linkedAdminPassword,
            string linkedDomainController,
            string linkedMasterAccount
        )
        {
            // Returns null for every combination of linked-mailbox flags and credentials.
            return null;
        }

        /// <summary> 
        /// Enables existing mail to specified mail database.
        /// </summary> 
        /// <param name="szUserName">Email Username in the form of (Username@XYZ.COM)</ param>
        /// <param name="szMailboxDatabase">Mailbox Database.</param> 
        /// <returns>success: If adding succeeds. false: If adding fails.</returns>
        public PSObject EnableExistingUserMailbox(string szUserName,
            string szMailboxDatabase,
            bool bIsPublicFolder)
        {
            // Returns null whatever value bIsPublicFolder has.
            return null;
        }
        /// <summary>
        /// Create a new Shared Mailbox with specified edbname and alias given
        /// </summary>
        /// <param name="szDisplayName"></param>
        /// <param name="szEmailId"></param>
        /// <returns>success: If Adding succeeds. false: If Adding fails.</returns>

        public PSObject CreateUserMailbox(string szMailDomainName,
          string szOU,
          string szDatabase,
          string szAlias,
          string szName,
          string szDisplayName,
          string szPassword,
          string szFirstName,
          string szLastName,
          string szEmailId,
          bool bIsSharedMailbox = false,
          string szSamAccountName = ""
          )
        {
            // Returns null for every input, whatever bIsSharedMailbox and szSamAccountName are;
            // the defaults false and empty only fill in omitted arguments.
            return null;
        }

        /// <summary> 
        /// Check if email id exists.
        /// </summary>
        /// <param name="szEmailAddress">Email address</param>
        /// <returns>success: if exists. false: if doesn'texists.</returns>

        public bool IsEmailExists(string szEmailAddress)
        {
            // Always true, so a caller that rejects taken addresses would reject every address.
            return true;
        }


        /// <summary>
        /// Create a new User Mailbox with specified edbname and alias given
        /// </summary>
        /// <param name="szDisplayName"></param>
        /// <param name="szEmailId"></param>
        /// <returns>success: If Adding succeeds. false: If Adding fails.</returns>

        public PSObject CreateUserMailbox(string szMailDomainName,
            string szOU,
            string szDatabase,
            string szAlias,
            string szName,
            string szDisplayName,
            string szPassword,
            string szFirstName,
            string szLastName,
            string szEmailId,
            bool bIsSharedMailbox,
            bool isLinkedMailbox,
            bool isLinkedRoom,
            string linkedMasterAccount,
            string linkedDomainController,
            string linkedDomainAdmin,
            string linkedAdminPassword,
            string szSamAccountName = "",
            bool isExchange2010 = false,
            bool resetPassword = false
        )

        {
            // Returns null whatever values isExchange2010 and resetPassword have.
            return null;
        }
        /// <summary> 
        /// Tests MAPI connectivity for the specified mailbox .
        /// </summary>
        /// <param name="szIdentity">Mailbox name for testing MAPI connectivity </param>
        /// <returns>True: Success, False: Failed</returns>

        public bool TestMAPIConnectivity(string szIdentity)
        {
            // Reports a successful connectivity test for any identity.
            return true;
        }
        /// <summary>
        /// Delete a Mailbox.
        /// </summary>
        /// <returns>success: If Deletion Succeeds. false: If Deletion Fails.</returns>
        public bool DisableUserMailbox(string szUserName)
        {
            // Returns true for any user name, including one with no mailbox.
            return true;
        }

        /// <summary>
        /// Delete a Disabled User Mailbox.
        /// </summary>
        /// <returns>success: If Deletion Succeeds. false: If Deletion Fails.</returns>
        public bool DeleteDisabledMailbox(string szIdentity, string szMailboxDatabase)
        {
            // Returns true for any identity and database pair.
            return true;
        }

        /// <summary>
        /// Delete a Mailbox.
        /// </summary>
        /// <param name="szName">Mailbox Alias</param>
        /// <returns>success: If Deletion Succeeds. false: If Deletion Fails.</returns>
        public bool DeleteUserMailbox(string szName, bool bPermanent)
        {
            // Returns true whatever value bPermanent has.
            return true;
        }

        public string GetMailboxList(string szMailDomainName, string szCanonicalOU, string szSearchCriteria, string szCriteriaValue)
        {
            // Returns null, not an empty list string, for every search.
            return null;
        }
        public string GetMailboxSettingList(string szOU)
        {
            // Returns null for any OU.
            return null;
        }


        private string ReadSetting(string szMDName)
        {
            // Returns null for every name, so callers get no setting text back.
            return null;
        }

        public string GetAllMailboxes(string szMailDomainName, string szCanonicalOU, string szSearchCriteria, string szCriteriaValue)
        {
            // Returns null for every domain, OU and search criterion.
            return null;
        }

       


        public ExchangeRecipientListPDto GetMailboxListWithAS(string szCanonicalOU, string szSearchCriteria, string szCriteriaValue)
        {
            // Returns null rather than an empty list object.
            return null;
        }

        /// <summary>
        /// Get mailbox ActiveSync Ip address range 
        /// </summary>
        /// <param name="szOU">Root Organization OU DN</param>
        public Hashtable GetAllMailboxActiveSyncSettings(string szOU, RecipientPropertyType propType)
        {
            // Returns null rather than an empty Hashtable; check for null before enumerating.
            return null;
        }

        public string GetRecipientList(string szOU)
        {
            // Returns null for any OU.
            return null;
        }

        /// <summary>
        /// Returns null whatever OU and organization are given.
        /// </summary>
        public string GetRecipientListWithPFs(string szOU, string szOrgName)
        {
            return null;
        }

        public int GetMailboxCount(string szOU)
        {
            // Reports zero mailboxes for every OU.
            return 0;
        }

        public string GetMailboxProperty(string szDoaminUserName, RecipientPropertyType eType)
        {
            // Returns null for every property type.
            return null;
        }

        /// <summary>
        /// Get mailbox properties
        /// </summary>
        /// <param name="szUserName">User Name</param>
        /// <param name="oProperties">Properties</param>
        public bool GetMailboxSettings(string szUserName, ExchGeneralPropertiesPDto oProperties)
        {
            // Returns true and leaves the passed properties object as it was.
            return true;
        }
        public bool GetMailboxSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            // Returns true and does not fill in the advanced properties.
            return true;
        }
        public bool GetMBAdvancedSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            // Returns true without changing oProperties.
            return true;
        }

        public bool UpdateMailboxSettings(string szUserName, ExchGeneralPropertiesPDto oProperties)
        {
            // Returns true without applying any of the given properties.
            return true;
        }
        public bool UpdateMailboxSettingsOld(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            // Returns true for every input.
            return true;
        }
        public bool UpdateMailboxSettings(string szUserName, ExchAdvancePropertiesPDto oProperties, string szMailboxDatabase, bool resetPassword = false)
        {
            // Returns true whatever the database and resetPassword values are.
            return true;
        }
        
        public bool UpdateMailboxPassowrdResetSetting(string szUserName, bool resetPassword, string password, bool DontsetpasswordToNeverexpire)
        {
            // Returns true for every combination of reset and expiry flags.
            return true;
        }

        public bool UpdateMailboxRetentionPolicySettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            // Returns true without reading oProperties.
            return true;
        }

        public bool UpdateMailboxProtocolSettings(string szUserName, ExchAdvancePropertiesPDto oProperties)
        {
            // Returns true without reading oProperties.
            return true;
        }

        public ExchangeMailboxForwardingPDto GetMailboxForwardingAdress(string szUserName)
        {
            // Returns null, so callers cannot tell "no forwarding" from a lookup that returned
            // nothing.
            return null;
        }

        public bool SetMailboxForwardingAdress(string szUserName, string szForwardType, string szMailboxForwardAddress, bool bDeliverToMailboxAndForward)
        {
            // Returns true for any forward type and address, including empty ones.
            return true;
        }

        public string GetPrimaryEmailAddress(string szCanonicalRecipientID)
        {
            // Returns null for every recipient ID.
            return null;
        }

        public bool CheckDisabledMailboxExists(string szIdentity, string szMailboxDatabase)
        {
            // Always true for any identity and database.
            return true;
        }

        public bool CheckDisabledMailboxExistsExchange2010(string szIdentity, string szMailboxDatabase)
        {
            // Always true, like CheckDisabledMailboxExists.
            return true;
        }

        public ExchangeMailboxDetailsPDto GetMailboxDetails(string szIdentity)
        {
            // Returns null for every identity.
            return null;
        }
        public bool ConnectMailbox(string szIdentity, string szUserName, string szMailboxDatabase, string szMailboxType, string szAlias)
        {
            // Returns true for any mailbox type and alias.
            return true;
        }
        public ExchangeMailboxDetailsPDto GetDisabledMailboxDetails(string szIdentity, string szMailboxDatabase)
        {
            // Returns null for every identity and database pair.
            return null;
        }
        public bool CleanMailboxDatabase(string szMailboxDatabase)
        {
            // Returns true for any database name.
            return true;
        }
        public bool CleanMailboxDatabase(string szMailboxDatabase, string szDisabledMailboxGUID)
        {
            // Returns true for any database and GUID, including an empty GUID.
            return true;
        }

        public ExchangeMailboxStatsPDto GetMailboxStatistics(string szUserName, bool bIsArchive)
        {
            // Returns null whatever value bIsArchive has.
            return null;
        }

        public System.Collections.ArrayList GetMailboxUsers(string szOU)
        {
            // Returns null rather than an empty ArrayList.
            return null;
        }

        public List<string> GetMailboxUsersDN(string szOU)
        {
            // Returns null rather than an empty list.
            return null;
        }

        public Hashtable GetMailboxUsers(string szOU, RecipientPropertyType key, RecipientPropertyType eType)
        {
            // Returns null for every key and value property type.
            return null;
        }

        public bool CreateMailboxExportRequest(string szUserEmail, string szPstFileExportPath, string szRequestName)
        {
            // Returns true whether or not the export path or request name is valid.
            return true;
        }

        public bool CreateMailboxImportRequest(string szUserEmail, string szPstFileImportPath, string szRequestName)
        {
            // Returns true whether or not the import file exists.
            return true;
        }

        public ExgMbImportReqStatPDto GetMailboxImportRequestStatistics(string szUserEmail, string szRequestName)
        {
            // Returns null, so a status poll loop gets no progress back.
            return null;
        }

        public ExgMbExportReqStatPDto GetMailboxExportRequestStatistics(string szUserEmail, string szRequestName)
        {
            // Returns null for every user and request name.
            return null;
        }

        public bool IsPstFileExist(string serverSharedPath, string pstFileName, string userName, string password)
        {
            // Always true, so it reports the file as present even when the path, name or
            // credentials are empty.
            return true;
        }

        private bool ReadPipelineResults(PipelineReader<object> outputFromPipe, bool isVar, ICollection<PSObject> psObjResultCol)
        {
            // Returns true without adding anything to psObjResultCol, whatever value isVar has.
            return true;
        }

        public bool SetUserPhoto(string szUserEmail, byte[] szPictuureBytes)
        {
            // Returns true for any byte array, including null or empty.
            return true;
        }

        public bool SetUserEmailSignature(string szUserEmail, string szSignatureHTML, bool bAutoAdd, bool bAutoAddOnReply, bool includeAutoAddOnReply = true)
        {
            // Returns true whatever values the auto-add flags have.
            return true;
        }

        public ExchangeMailboxEmailSignaturePDto GetUserEmailSignature(string szUserEmail, bool includeAutoAddOnReply = true)
        {
            // Returns null whatever value includeAutoAddOnReply has.
            return null;
        }


        public bool ChangeMailboxType(string szUserEmail, string mailboxType)
        {
            // Returns true for any mailbox type string.
            return true;
        }


        public ExchangeMailboxUserPhotoPdto GetUserPhoto(string szUserEmail)
        {
            // Returns null for every user.
            return null;
        }

        public bool RemoveUserPhoto(string szUserEmail)
        {
            // Returns true even when the user has no photo.
            return true;
        }

        public InactiveUserListPDto GetInActiveMailboxes(string orgOU, int inactiveDays)
        {
            // Returns null for any OU and any day count, including zero or negative values.
            return null;
        }


        #endregion

        #region "Proxy Addresses"

        /// <summary>
        /// Get value of a given property for specified email user.
        /// Properties include: PrimaryMailId, AliasMailIds, AllMailIds.
        /// </summary>
        /// <param name="szUserName">DomainName\Username</ param>

        public EmailAddressListPDto GetMailboxEmailAddresses(string szUserName, string rootOu)
        {
            // Returns null rather than an empty address list.
            return null;
        }
        /// <summary>
        /// add user proxy address
        /// </summary>
        public bool AddMailboxEmailAddress(string userName, string emailId, string rootOu)
        {
            // Returns true, including for an address already present or outside rootOu.
            return true;
        }

        /// <summary>
        /// Delete email address
        /// </summary>
        public bool DeleteMailboxEmailAddress(string userName, string emailId)
        {
            // Returns true even when the address is not on the mailbox.
            return true;
        }


        /// <summary>
        /// Set as primary email address
        /// </summary>
        public bool SetAsPrimaryEmailAddress(string userName, string emailId)
        {
            // Returns true for any address, including one the mailbox does not hold.
            return true;
        }


        /// <summary> 
        /// Check if email id exists.
        /// </summary>
        /// <param name="emailId">Email address</param>
        /// <returns>success: if exists. false: if doesn'texists.</returns>

        public bool CheckEmailIdExists(string emailId)
        {
            // Always true, so every address is reported as taken.
            return true;
        }

        /// <summary>
        /// Delete host name emai addresses
        /// </summary>
        /// <param name="szOrgOU">Oragization Name</param>
        /// <param name="domainName">Domain Name</param>
        public bool DeleteDomainEmailsFromEmailAddress(string szOrgOU, string domainName)
        {
            // Returns true for any OU and domain.
            return true;
        }

        #endregion


        #region "Permissions and Delgeation"


        public ExchangeRecipientListPDto GetMailboxAcceptedSenders(string szUserName, string szOrgOU)
        {
            // Returns null for every user and OU.
            return null;
        }

        public bool AddMailboxAcceptedSenders(string szUserName, ArrayList alSenders)
        {
            // Returns true for any list, including null or empty.
            return true;
        }

        public bool RemoveMailboxAcceptedSenders(string szUserName, ArrayList alSenders)
        {
            // Returns true for any list, including null or empty.
            return true;
        }

        public List<string> GetMailboxRejectedSenders(string szUserName)
        {
            // Returns null rather than an empty list.
            return null;
        }

        public ExchangeRecipientListPDto GetMailboxRejectedSenders(string szUserName, string szOrgOU)
        {
            // Returns null for every user and OU.
            return null;
        }

        public bool AddMailboxRejectedSenders(string szUserName, ArrayList alSenders)
        {
            // Returns true for any list, including null or empty.
            return true;
        }

        public bool RemoveMailboxRejectedSenders(string szUserName, ArrayList alSenders)
        {
            // Returns true for any list, including null or empty.
            return true;
        }

        public ExchangeRecipientListPDto GetMailboxSendOnBehalfToUsers(string szUserName, string szOrgOU)
        {
            // Returns null for every user and OU.
            return null;
        }

        public bool AddMailboxSendOnBehalfToUsers(string szUserName, ArrayList alSenders)
        {
            // Returns true for any list, including null or empty.
            return true;
        }

        public bool RemoveMailboxSendOnBehalfToUsers(string szUserName, ArrayList alSenders)
        {
            // Returns true for any list, including null or empty.
            return true;
        }

        public ExchangePermissionUserListPDto GetMailboxFullAccessPermission(string szIdentity, string szOUDn)
        {
            // Returns null for every identity and OU.
            return null;
        }

        public bool AddMailboxPermission(string szUserName, string szToUser, string Permission, bool bAutoMapUser)
        {
            // Returns true whatever the permission string and bAutoMapUser are.
            return true;
        }

        public bool RemoveMailboxPermission(string szUserName, string szToUser, string Permission)
        {
            // Returns true for any permission string.
            return true;
        }

        public ExchangePermissionUserListPDto GetMailboxSendAsPermission(string szIdentity, string szOUDn)
        {
            // Returns null for every identity and OU.
            return null;
        }

        public bool AddMailboxADPermission(string szUserDN, string szToUser, string Permission)
        {
            // Returns true for any DN, user and permission.
            return true;
        }

        public bool RemoveMailboxADPermission(string szUserDN, string szToUser, string Permission)
        {
            // Returns true for any DN, user and permission.
            return true;
        }


        #endregion

        #region Exchange 2013
        /// Exchange Resource MAilbox Changes 3/26/2014

        public PSObject CreateUserResourceMailbox(string szMailDomainName,
          string szOU,
          string szDatabase,
          string szAlias,
          string szName,
          string szDisplayName,
          string szPassword,
          string szFirstName,
          string szLastName,
          string szEmailId,
          string szMailboxType
          )
        {
            // Returns null for every mailbox type string.
            return null;
        }

        public ResourceMailboxListPDto GetResourceMailboxList(string szCanonicalOU, string szSearchCriteria, string szCriteriaValue)
        {
            // Returns null rather than an empty list.
            return null;
        }

        public bool AddDelegatesForResourceMailbox(string szUserName, IList<ExchangeRecipientPDto> alDelegates, string szOrgOU, bool bForwardToDelegates, bool acceptOrDeclineDookingRequestsAutomatically)
        {
            // Returns true for any delegate list, including null or empty, whatever the two flags
            // are.
            return true;
        }

        public bool UpdateDelegatesForResourceMailbox(string szUserName, IList<ExchangeRecipientPDto> alDelegates, string szOrgOU, bool bForwardToDelegates, bool acceptOrDeclineDookingRequestsAutomatically)
        {
            // Returns true for any delegate list, including null or empty, whatever the two flags
            // are.
            return true;
        }

        public ResourceDelegateListPDto GetResourceDelegates(string szUserName, string szOrgOU)
        {
            // Returns null for every user and OU.
            return null;
        }

        public bool RemoveDelegates(string szUserName, IList<ExchangeRecipientPDto> alDelegates, string szOrgOU)
        {
            // Returns true for any delegate list, including null or empty.
            return true;
        }

        public bool AddResourceBookInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers, string szOrgOU)
        {
            // Returns true for any user list, including null or empty.
            return true;
        }

        public PolicyUserListPDto GetBookInPolicyUsers(string szUserName, string szOrgOU)
        {
            // Returns null for every user and OU.
            return null;
        }

        public bool RemoveBookInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers, string szOrgOU)
        {
            // Returns true for any user list, including null or empty.
            return true;
        }

        public bool AddRequestInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers, string szOrgOU)
        {
            // Returns true for any user list, including null or empty.
            return true;
        }

        public PolicyUserListPDto GetRequestInPolicyUsers(string szUserName, string szOrgOU)
        {
            // Returns null for every user and OU.
            return null;
        }
        #endregion
    }
}
