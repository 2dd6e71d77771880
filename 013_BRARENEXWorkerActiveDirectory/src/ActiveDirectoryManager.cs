using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Security;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Constants.ActiveDirectory;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using System.Xml;


namespace BRARENEX.Worker.ActiveDirectory
{
    public partial class ActiveDirectoryManager
    {
        protected HcLogger _log;

        protected string AdServer;
        protected string AdAdmin;
        protected string AdAdminPassword;
        protected string RootOUDN;
        protected HCLogging m_Logger;

        // Variables
        protected string _error;

        public const string AlternateEmailAddress = "alternateEmailAddress";
        public const string Assistant = "assistant";
        public const string AuthOrig = "authOrig";
        public const string CountryAttribute = "c";
        public const string Cn = "cn";
        public const string Co = "co";
        public const string CodePage = "codePage";
        public const string Company = "company";
        public const string CountryCode = "countryCode";
        public const string Department = "department";
        public const string Description = "description";
        public const string DisplayName = "displayName";
        public const string DistinguishedName = "distinguishedName";
        public const string DesktopProfile = "desktopProfile";
        public const string EmployeeID = "employeeID";
        public const string EmployeeNumber = "employeeNumber";
        public const string EmployeeType = "employeeType";
        public const string ExtensionAttribute1 = "extensionAttribute1";
        public const string ExtensionAttribute2 = "extensionAttribute2";
        public const string ExtensionAttribute3 = "extensionAttribute3";
        public const string ExtensionAttribute4 = "extensionAttribute4";
        public const string ExtensionAttribute5 = "extensionAttribute5";
        public const string ExtensionAttribute6 = "extensionAttribute6";
        public const string ExtensionAttribute7 = "extensionAttribute7";
        public const string ExtensionAttribute8 = "extensionAttribute8";
        public const string ExtensionAttribute9 = "extensionAttribute9";
        public const string ExtensionAttribute10 = "extensionAttribute10";
        public const string ExtensionAttribute11 = "extensionAttribute11";
        public const string ExtensionAttribute12 = "extensionAttribute12";
        public const string ExtensionAttribute13 = "extensionAttribute13";
        public const string ExtensionAttribute14 = "extensionAttribute14";
        public const string ExtensionAttribute15 = "extensionAttribute15";
        public const string FacsimileTelephoneNumber = "facsimileTelephoneNumber";
        public const string GenerationQualifier = "generationQualifier";
        public const string GivenName = "givenName";
        public const string GroupType = "groupType";
        public const string HomePhone = "homePhone";
        public const string Info = "info";
        public const string Initials = "initials";
        public const string IpPhone = "ipPhone";
        public const string IsContact = "IsContact";
        public const string IsDisabled = "isDisabled";
        public const string JpegPhoto = "jpegPhoto";
        public const string LocalityAttribute = "l";
        public const string Location = "location";
        public const string LegacyExchangeDN = "LegacyExchangeDN";
        public const string Mail = "mail";
        public const string MailNickname = "mailNickname";
        public const string Manager = "manager";
        public const string Members = "member";
        public const string MiddleName = "MiddleName";
        public const string Mobile = "mobile";
        public const string MsExchArchiveGUID = "msExchArchiveGUID";
        public const string MsExchArchiveName = "msExchArchiveName";
        public const string MsExchArchiveStatus = "msExchArchiveStatus";
        public const string MsExchAssistantName = "msExchAssistantName";
        public const string MsExchAuditAdmin = "msExchAuditAdmin";
        public const string MsExchAuditDelegate = "msExchAuditDelegate";
        public const string MsExchAuditDelegateAdmin = "msExchAuditDelegateAdmin";
        public const string MsExchAuditOwner = "msExchAuditOwner";
        public const string MsExchBlockedSendersHash = "msExchBlockedSendersHash";
        public const string MsExchBypassAudit = "msExchBypassAudit";
        public const string MsExchBypassModerationFromDLMembersLink = "msExchBypassModerationFromDLMembersLink";
        public const string MsExchBypassModerationLink = "msExchBypassModerationLink";
        public const string MsExchDelegateListLink = "msExchDelegateListLink";
        public const string MsExchELCExpirySuspensionEnd = "msExchELCExpirySuspensionEnd";
        public const string MsExchELCExpirySuspensionStart = "msExchELCExpirySuspensionStart";
        public const string MsExchELCMailboxFlags = "msExchELCMailboxFlags";
        public const string MsExchEnableModeration = "msExchEnableModeration";
        public const string MsExchExtensionCustomAttribute1 = "msExchExtensionCustomAttribute1";
        public const string MsExchExtensionCustomAttribute2 = "msExchExtensionCustomAttribute2";
        public const string MsExchExtensionCustomAttribute3 = "msExchExtensionCustomAttribute3";
        public const string MsExchExtensionCustomAttribute4 = "msExchExtensionCustomAttribute4";
        public const string MsExchExtensionCustomAttribute5 = "msExchExtensionCustomAttribute5";
        public const string MsExchGroupDepartRestriction = "MsExchGroupDepartRestriction";
        public const string MsExchGroupJoinRestriction = "MsExchGroupJoinRestriction";
        public const string MsExchHideFromAddressLists = "msExchHideFromAddressLists";
        public const string MsExchImmutableId = "msExchImmutableID";
        public const string MsExchLitigationHoldDate = "msExchLitigationHoldDate";
        public const string MsExchLitigationHoldOwner = "msExchLitigationHoldOwner";
        public const string MsExchMailboxAuditEnable = "msExchMailBoxAuditEnable";
        public const string MsExchMailboxAuditLogAgeLimit = "msExchMailBoxAuditLogAgeLimit";
        public const string MsExchMailboxGuid = "msExchMailboxGUID";
        public const string MsExchModeratedByLink = "msExchModeratedByLink";
        public const string MsExchModerationFlags = "msExchModerationFlags";
        public const string MsExchRecipientDisplayType = "msExchRecipientDisplayType";
        public const string MsExchRecipientTypeDetails = "msExchRecipientTypeDetails";
        public const string MsExchRemoteRecipientType = "msExchRemoteRecipientType";
        public const string MsExchRequireAuthToSendTo = "msExchRequireAuthToSendTo";
        public const string MsExchResourceCapacity = "msExchResourceCapacity";
        public const string MsExchResourceDisplay = "msExchResourceDisplay";
        public const string MsExchResourceMetaData = "msExchResourceMetadata";
        public const string MsExchResourceSearchProperties = "msExchResourceSearchProperties";
        public const string MsExchRetentionComment = "msExchRetentionComment";
        public const string MsExchRetentionURL = "msExchRetentionURL";
        public const string MsExchSafeRecipientsHash = "msExchSafeRecipientsHash";
        public const string MsExchSafeSendersHash = "msExchSafeSendersHash";
        public const string MsExchSenderHintTranslations = "msExchSenderHintTranslations";
        public const string MsExchTeamMailboxOwners = "msExchTeamMailboxOwners";
        public const string MsExchTeamMailboxSharepointLinkedby = "msExchTeamMailboxSharepointLinkedby";
        public const string MsExchTeamMailboxSharepointURL = "msExchTeamMailboxSharepointURL";
        public const string MsExchUCVoiceMailSettings = "msExchUCVoicemailSettings";
        public const string MsExchUsageLocation = "msExchUsageLocation";
        public const string MsOrg_IsOrganizational = "msOrg-IsOrganizational";
        public const string MsExchArchiveQuota = "msExchArchiveQuota";
        public const string MsExchDisabledArchiveDatabaseLink = "msExchDisabledArchiveDatabaseLink";
        public const string MsExchDisabledArchiveGUID = "msExchDisabledArchiveGUID";
        public const string MsExchOmaAdminWirelessEnable = "msExchOmaAdminWirelessEnable";
        public const string MsExchArchiveDatabaseLink = "msExchArchiveDatabaseLink";
        public const string MDBOverHardQuotaLimit = "mDBOverHardQuotaLimit";
        public const string HomeMDB = "homeMDB";
        public const string MsRTCSIP_DeploymentLocator = "msRTCSIP-DeploymentLocator";
        public const string MsRTCSIP_Line = "msRTCSIP-Line";
        public const string MsRTCSIP_OptionFlags = "msRTCSIP-OptionFlags";
        public const string MsRTCSIP_PrimaryUserAddress = "msRTCSIP-PrimaryUserAddress";
        public const string MsRTCSIP_UserEnabled = "msRTCSIP-UserEnabled";
        public const string Name = "name";
        public const string NewUserEmailSent = "newUserEmailSent";
        public const string OrganizationAttribute = "o";
        public const string OoFReplyToOriginator = "oOFReplyToOriginator";
        public const string Ou = "ou";
        public const string ObjectGUID = "objectGUID";
        public const string ObjectClass = "objectClass";
        public const string ObjectCategory = "objectCategory";
        public const string OtherFacsimileTelephoneNumber = "otherFacsimileTelephoneNumber";
        public const string OtherHomePhone = "otherHomePhone";

        public const string OtherIpPhone = "otherIPPhone";
        public const string OtherMobile = "otherMobile";
        public const string OtherPager = "otherPager";
        public const string OtherTelephone = "otherTelephone";
        public const string Pager = "pager";
        public const string Photo = "photo";
        public const string PhysicalDeliveryOfficeName = "physicalDeliveryOfficeName";
        public const string PostalCode = "postalCode";
        public const string PostOfficeBox = "postOfficeBox";
        public const string PreferredLanguage = "preferredLanguage";
        public const string ProvisionOffice365 = "provisionOffice365";
        public const string ProxyAddresses = "proxyAddresses";
        public const string PublicDelegates = "publicDelegates";
        public const string ReportToOriginator = "reportToOriginator";
        public const string ReportToOwner = "reportToOwner";
        public const string ResetDelta = "resetDelta";
        public const string Role = "role";

        public const string SAMAccountName = "sAMAccountName";
        /// <summary>
        /// Carries the same attribute name as DistinguishedName above. GetExchangeUsers reads
        /// distinguished names through this constant.
        /// </summary>
        public const string DistiguishedName = "distinguishedName";

        public const string Site = "site";
        public const string Sn = "sn";
        public const string St = "st";
        public const string Street = "street";
        public const string StreetAddress = "StreetAddress";
        public const string TargetAddress = "targetAddress";
        public const string TelephoneAssistant = "telephoneAssistant";
        public const string TelephoneNumber = "telephoneNumber";
        public const string ThumbnailPhoto = "thumbnailPhoto";
        public const string Title = "title";
        public const string Uid = "uid";
        public const string UnAuthOrig = "unAuthOrig";
        public const string Url = "url";
        public const string UserAccountControl = "userAccountControl";
        public const string UserLookupConfirm = "UserLookupConfirm";
        /// <summary>
        /// Cased differently from the directory attribute "userPrincipalName". The value is used
        /// exactly as written here.
        /// </summary>
        public const string UserPrincipalName = "UserPrincipalName";
        public const string WhenChanged = "whenChanged";
        public const string WwwHomePage = "wwwHomePage";

        public string ErrorReason
        {
            get { return null; }
        }

        public string RootDomainDN
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// A configuration-partition prefix that ends with a comma. It is meant to have a domain DN
        /// appended after it.
        /// </summary>
        public const string ListObjectDN = "CN=Directory Service,CN=Windows NT,CN=Services,CN=Configuration,";
        public ActiveDirectoryManager()
        {
        }

        /// <summary>
        /// Stores the server, root OU, admin credentials and logger for later use. No connection is
        /// made and nothing is checked at construction time.
        /// </summary>
        public ActiveDirectoryManager(string adServer, string rootOuDn, string adAdmin, string adAdminPassword,
            HCLogging _logger)
        {
            AdServer = adServer;
            RootOUDN = rootOuDn;
            AdAdmin = adAdmin;
            AdAdminPassword = adAdminPassword;
            m_Logger = _logger;
        }

        internal bool IsConfigured()
        {
            return true;
        }

        #region Manage Active Directory Connection
        public StatusPDto Connect(string adServer, string rootOuDn, string adAdmin, string adAdminPassword)
        {
            return null;
        }

        public StatusPDto CheckAdConnectivity()
        {
            return null;
        }
        #endregion

        #region MOVE OBJECT
        public ActiveDirectoryUserPDto CheckObjectExistsInAd(string szObjectName, string ouDn,
     objectClass objectCls = objectClass.user)
        {
            return null;
        }

        internal bool ObjectTypeExists(AdObjectType objectType, string sSource, string sGroup)
        {
            return true;
        }

        internal bool IsValidOuPath(string ouPath)
        {
            return true;
        }
        #endregion
        #region Organization UPN Suffix Functions


        public string GetADOnlineServer()
        {
            return null;
        }
        internal bool IsObjectInOu(string objectName, string ouPath)
        {
            return true;
        }

        public StatusPDto CreateUpnSuffix(string szUpnSuffixName, string organizationalUnitPath)
        {
            return null;
        }

        public StatusPDto CreateUpnSuffix(IList<string> upnSuffixes, string organizationalUnitPath)
        {
            return null;
        }

        public StatusPDto DeleteUpnSuffix(IList<string> upnSuffixes, string organizationalUnitPath)
        {
            return null;
        }

        public OrganizationSuffixesPDto GetUpnSuffixes(string organizationalUnitPath)
        {
            return null;
        }

        internal bool IsValidUpnSuffix(string upnSuffix)
        {
            return true;
        }


        public StatusPDto UpdateUserUpnSuffix(ADUserUpnSuffixPDto input)
        {
            return null;
        }
        #endregion

        #region Manage Active Directory OUs
        public DomainControllerListPDto GetDomainControllers()
        {
            return null;
        }


        public StatusPDto CreateActiveDirectoryOrganization(
            ActiveDirectoryOrganizationPDto organization)
        {
            return null;
        }


        public StatusPDto DeleteActiveDirectoryOrganization(ActiveDirectoryOrganizationPDto organization)
        {
            return null;
        }


        public StatusPDto CheckOrganizationExists(ActiveDirectoryOrganizationPDto organization)
        {
            return null;
        }

        public ActiveDirectoryUsersListPDto GetOrganizationUsers(ActiveDirectoryOrganizationPDto orgInfo)
        {
            return null;
        }
        #endregion
        #region Manage Active Directory OUs

        internal ActiveDirectoryOrganizationPDto ResolveOrganization(ActiveDirectoryOrganizationPDto organization)
        {
            return null;
        }


        internal bool IsValidGroupName(string groupName)
        {
            return true;
        }


        internal bool IsUserInGroup(string userName, string groupName)
        {
            return true;
        }

        #endregion
        #region LOCATE OBJECT

        internal bool IsValidDisplayName(string displayName)
        {
            return true;
        }

        internal bool IsValidUserName(string userName)
        {
            return true;
        }

        internal bool IsValidOrganizationName(string organizationName)
        {
            return true;
        }

        internal int CountUsersInOu(string ouPath)
        {
            return 0;
        }

        internal bool IsValidAlias(string alias)
        {
            return true;
        }

        #endregion
        #region Manage Active Directory Users
        public ActiveDirectoryUserPDto CreateActiveDirectoryUser(ActiveDirectoryUserPDto adUser)
        {
            return null;
        }

        public StatusPDto DeleteActiveDirectoryUser(ActiveDirectoryUserPDto userPDto)
        {
            return null;
        }


        public StatusPDto SetUserPassword(ActiveDirectoryUserPDto adUser)
        {
            return null;
        }

        public StatusPDto DisableUserAccount(ActiveDirectoryUserPDto adUser)
        {
            return null;
        }

        public StatusPDto EnableUserAccount(ActiveDirectoryUserPDto adUser)
        {
            return null;
        }

        #endregion


        #region Exchange Modules

        public StatusPDto UpdatePasswordSettings(ActiveDirectoryPasswordPropertiesPDto passwordPDto)
        {
            return null;
        }
        #endregion

        #region EXCHANGE CONFIG

        internal bool IsMemberOfGroup(string memberName, string groupName)
        {
            return true;
        }

        internal bool HasPropertyValue(string objectDn, string propertyName, string propertyValue)
        {
            return true;
        }

        internal bool IsValidPassword(string password)
        {
            return true;
        }

        internal bool MatchesObjectType(AdObjectType objectType, string source, string group)
        {
            return true;
        }

        public bool IsExchangeMailboxEnabled(string szUserName, string ouPath)
        {
            return true;
        }


        public bool IsSharePointUser(string szUserDN)
        {
            return true;
        }

        public bool IsExchangeUser(string szUserDN)
        {
            return true;
        }

        public bool IsSkypeUser(string szUserDN)
        {
            return true;
        }

        public bool IsDynamicsCRMUser(string szUserDN)
        {
            return true;
        }

        public ArrayList GetAllOrgUserGroups(string szUserDN, string szOUPath)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetOrgUserDistributionGroups(string szUserDN, string szOUPath)
        {
            return null;
        }

        public bool AddUserToOrganizationDL(string szUserDN, string szOrgName, string szOrgOU)
        {
            return true;
        }

        #endregion



        #region Exchange Functions

        public bool GetUserFeasibility(string szUserName, string szOUPath)
        {
            return true;
        }

        public ExchangeRecipientListPDto GetNonExchangeOUUsers(string szOrgOU)
        {
            return null;
        }

        public List<string> GetExchangeUsers(string szOrgOU, out int mailboxCount, int threashold)
        {
            DirectoryEntry ouEntry = BuildDirectoryEntry("LDAP://" + szOrgOU);
            DirectorySearcher adUsersSearcher = null;
            SearchResultCollection usersCollection = null;
            adUsersSearcher = new DirectorySearcher(ouEntry);

            // Matches every person object, mailbox or not. The mailbox test is applied per entry
            // below, so the server returns all persons under the OU and the loop filters them
            // client-side.
            adUsersSearcher.Filter = "(objectCategory=person)";
            // Subtree scope takes in users in nested OUs as well as direct children of szOrgOU.
            adUsersSearcher.SearchScope = SearchScope.Subtree;
            // A one-minute client timeout. FindAll may then return a partial collection instead of
            // blocking indefinitely on a slow domain controller.
            adUsersSearcher.ClientTimeout = new TimeSpan(0, 1, 0);
            usersCollection = adUsersSearcher.FindAll();

            List<string> users = new List<string>();
            // The out parameter is assigned before the loop, so it is always set when the method
            // returns normally. It reads zero when the OU holds no persons.
            mailboxCount = 0;
            // Iterates from 0 to Count - 1 inclusive, which visits every result. With an empty
            // collection, 0 <= -1 is false and the body never runs.
            for (var i = 0; i <= usersCollection.Count - 1; i++)
            {
                DirectoryEntry myUser = usersCollection[i].GetDirectoryEntry();
                // Only entries that carry msExchHomeServerName are considered. Persons without it
                // are never counted, whatever their recipient type.
                if (Common.HasProperty(ref myUser, "msExchHomeServerName"))
                {
                    // A recipient type detail equal to 1 is the only value counted. Other
                    // recipient types on an entry with a home server are skipped.
                    if (Convert.ToInt32(Common.GetProperty(ref myUser, "msExchRecipientTypeDetails")) == 1)
                    {
                        // mailboxCount keeps counting past threashold, so it reports the full
                        // number of qualifying mailboxes. Only the list of names is capped. For
                        // example, with 12 qualifying mailboxes and a threashold of 10,
                        // mailboxCount is 12 and users holds 10 distinguished names. A threashold
                        // of zero or less returns an empty list but still the full count.
                        mailboxCount += 1;
                        // The cap is inclusive: the entry whose count equals threashold is still
                        // added. The first threashold mailboxes in search result order are the
                        // ones kept.
                        if (mailboxCount <= threashold)
                            users.Add(Common.GetProperty(ref myUser, DistiguishedName));
                    }
                }

                // Each entry obtained from a result is closed inside the loop, so handles do not
                // pile up across large OUs.
                myUser.Close();
            }

            // The searcher and the result collection are disposed and the root entry closed only
            // on the normal path. This method has no try/finally, so an exception thrown inside
            // the loop leaves them open and propagates to the caller.
            adUsersSearcher.Dispose();
            usersCollection.Dispose();
            ouEntry.Close();
            return users;
        }

        public ActiveDirectoryUsersListPDto GetObjectsByProperty(ActiveDirectorySearchPDto search)
        {
            return null;
        }

        public ActiveDirectoryUsersListPDto GetObjectByProperty(ActiveDirectorySearchPDto search)
        {
            return null;
        }

        public bool SetUserAccountControl(string szOuDn, string szUserIdentity, AdUserAccountControl accountControl)
        {
            return true;
        }


        public ActiveDirectoryObjectPDto CreateActiveDirectoryObject(ActiveDirectoryObjectPDto adObject)
        {
            return null;
        }

        public StatusPDto DeleteActiveDirectoryObject(ActiveDirectoryObjectPDto adPDto)
        {
            return null;
        }


        #endregion



        #region Exchange Groups

        public bool CreateSecurityGroup(string szGroup, string szOrgOU)
        {
            return true;
        }

        public bool DeleteSecurityGroup(string szGroup, string szOrgName)
        {
            return true;
        }

        public bool AddMemberToGroup(string szGroupDN, string szMemberDN)
        {
            return true;
        }

        public bool RemoveMemberFromGroup(string szGroupDN, string szMemberDN)
        {
            return true;
        }

        #endregion


        internal string GetRootDomainName()
        {
            return null;
        }

        #region Discover Active Directory
        public OrganizationUnitDnPDto GetActiveDirectoryDomainDN()
        {
            return null;
        }

        public string GetADDomainDN(string szDomainController)
        {
            return null;
        }

        public string GetNetbiosADDomainName()
        {
            return null;
        }

        public ExchangeRecipientListPDto GetNonExchangeOUGroups(string szOUpath, string szSearchValue,
            string szListType, string szOrganizationName)
        {
            return null;
        }
        #endregion

        #region DELETE

        public bool DeleteObject(string objectDn, bool isOU = false)
        {
            return true;
        }

        #endregion

        #region Contact Functions

        public bool GetContactFeasibility(string szName, string szInternalEmailAddress, string szOrgOU)
        {
            return true;
        }
        #endregion

        #region PF Mailbox

        public bool IsObjectExchangeMailEnabled(string szDn)
        {
            return true;
        }

        public bool MovePFMailbox(string szPFMailboxDN, string szTargetOU)
        {
            return true;
        }
        #endregion
        #region ACTIVE DIRECTORY NAMING CONTEXT - ALL RESERVED DN PROPERTIES

        public string GetNetbiosAdDomainName()
        {
            return null;
        }

        public string GetAdCanonicalDomainName()
        {
            return null;
        }

        public string GetNetbiosFromDnsDomainName(string szDnsDomainName)
        {
            return null;
        }

        public static string TranslateDNToCanonical(string szDn)
        {
            return null;
        }
        #endregion
        #region USER ACTION BASED ON OU o

        public ActiveDirectoryUsersListPDto GetSharePointUsers(string ouPath)
        {
            return null;
        }

        public ActiveDirectoryUsersListPDto GetExchangeUsers(string ouPath)
        {
            try
            {
                ActiveDirectoryUsersListPDto resultAdUsersList = new ActiveDirectoryUsersListPDto();
                DirectoryEntry ouEntry = BuildDirectoryEntry(ouPath);
                DirectorySearcher adUsersSearcher = null;
                SearchResultCollection usersCollection = null;
                adUsersSearcher = new DirectorySearcher(ouEntry);
                // The mailbox test is done on the server here: only persons with any homeMDB value
                // are returned. This differs from the client-side checks in the other overload.
                adUsersSearcher.Filter = "(&(objectCategory=person)(homeMdb=*))";
                adUsersSearcher.SearchScope = SearchScope.Subtree;
                adUsersSearcher.ClientTimeout = new TimeSpan(0, 1, 0);
                usersCollection = adUsersSearcher.FindAll();
                for (var i = 0; i <= usersCollection.Count - 1; i++)
                {
                    // Results with an empty Path are skipped, so the list can be shorter than the
                    // search result count.
                    if (usersCollection[i].Path.Length > 0)
                    {
                        ActiveDirectoryUserPDto userPDto = new ActiveDirectoryUserPDto();

                        DirectoryEntry myUser = usersCollection[i].GetDirectoryEntry();
                        // The login name and the mailbox name both come from the account name. The
                        // first goes through the AdNamingContextProperties helper; the second
                        // reads the property directly.
                        userPDto.MacLoginName = AdNamingContextProperties.GetSamAccountName(myUser, Logger);
                        userPDto.MacLoginEmailAddress = AdNamingContextProperties.GetUserPrincipalName(myUser, Logger);
                        userPDto.AdObjectIdentity = myUser.Path;
                        // Reads Value directly, without the helper used on the line above. A null
                        // value on this property throws, and the catch below then returns null for
                        // the whole list rather than skipping this user.
                        userPDto.ExcchangeMailboxName =
                            myUser.Properties[AdNamingContextProperties.SAMAccountName].Value.ToString();
                        // Runs before the remaining fields are set, so it sees only the login
                        // name, login email, identity and mailbox name filled in so far.
                        userPDto.UpdateProperties();
                        userPDto.FirstName = AdNamingContextProperties.GetGivenName(myUser, Logger);
                        userPDto.LastName = AdNamingContextProperties.GetLastName(myUser, Logger);
                        userPDto.ObjectCanonicalName = myUser.Name;
                        userPDto.InternetEmailAddress = AdNamingContextProperties.GetEmailAddress(myUser, Logger);
                        userPDto.ProxyAddress = AdNamingContextProperties.GetProxyAddress(myUser, Logger);
                        // AccountDisabled takes the result of IsUserAccountActive unchanged.
                        userPDto.AccountDisabled = IsUserAccountActive(myUser, Logger);
                        // A null userAccountControl result becomes 0.
                        userPDto.UserAccountControlValue = GetUserAccountControl(myUser) ?? 0;
                        resultAdUsersList.List.Add(userPDto);
                        // The user entry is both closed and disposed once its values are copied
                        // into the DTO.
                        myUser.Close();
                        myUser.Dispose();
                    }
                }

                // As in the other overload, cleanup runs only when no exception occurs. If
                // anything inside the try fails, the searcher, the collection and the OU entry are
                // left undisposed.
                adUsersSearcher.Dispose();
                usersCollection.Dispose();
                ouEntry.Close();

                return resultAdUsersList;
            }
            catch (Exception ex)
            {
                m_Logger.LogError(ex.Message);
                return null;
            }
        }

        public ActiveDirectoryUsersListPDto GetSkypeUsers(string ouPath)
        {
            return null;
        }

        public ArrayList GetDynamicsCrmUsers(string szOUPath)
        {
            return null;
        }

        #endregion
        #region MAILSECURITY CONFIG FOR COMMUNICATOR AND FAXES


        public bool SetSharePointUserCustomAttribute(string szUserDn)
        {
            return true;
        }

        public bool ClearSharePointUserAttribute(string szUserDn)
        {
            return true;
        }

        public bool SetCRMUserCustomAttribute(string szUserDn)
        {
            return true;
        }

        public bool ClearMailAttribute(string szUserDn)
        {
            return true;
        }
        #endregion
        #region Contact Base Function

        public int GetMailDisabledContacts(string szOUPath, ref XmlNode contactsNode, ref XMLEngine xmlEngine)
        {
            return 0;
        }
        #endregion

        public OrganizationalUnitListPDto GetChildOUs(string parentOU, bool includeDn = true)
        {
            return null;
        }

        public ActiveDirectoryPropertyPDto GetObjectPropertyValue(string objectDn, string szPropertyName)
        {
            return null;
        }

        public Guid GetObjectGuid(string objectDn)
        {
            return Guid.Empty;
        }

        public StatusPDto SetObjectProperty(string objectDn, string propertyName, object propertyValue)
        {
            return null;
        }

        public StatusPDto ClearObjectProperty(string objectDn, string propertyName)
        {
            return null;
        }

        internal string GetDomainFromDn(string objectDn)
        {
            return null;
        }

        internal bool IsSameDn(string firstDn, string secondDn)
        {
            return true;
        }

        internal ActiveDirectoryUsersListPDto ListOrganizationUsers(ActiveDirectoryOrganizationPDto organization)
        {
            return null;
        }

        public ActiveDirectoryUsersListPDto GetSkypeSipDomainUsers(string orgOU, string domain)
        {
            return null;
        }

        public ExchangeRecipientListPDto GetOrganizationADUsers
            (ActiveDirectoryOrganizationPDto orgInfo)
        {
            return null;
        }


        public ExchangeRecipientListPDto GetOrganizationAdGroups(ActiveDirectoryOrganizationPDto
            orgInfo, string szListType)
        {
            return null;
        }

        public ActiveDirectoryUsersListPDto GetExistingOrganizationUsers
            (ExistingUsersPDto orgInfo)
        {
            return null;
        }
       

        public string GetNetBiosName(string domainController)
        {
            return null;
        }

        #region MEMEBER MOD FUNCTIONS

        public ADOrganizationListObjectModePDto IsListObjectModeEnabled(string objectDN)
        {
            return null;
        }

        public StatusPDto ToggleListObjectMode(string objectDN, bool enableMode)
        {
            return null;
        }

        #endregion


        #region Organization Management

        protected string GetExceptionMessage(Exception e)
        {
            return null;
        }

        public OrganizationObjectsPDto GetOrganizationObjects(OrganizationObjectSearchPDto input)
        {
            return null;
        }

        public OrganizationStatsPDto GetOrganizationStats(string orgOuPath, bool onlyTotalCount)
        {
            return null;
        }

        public StatusPDto CreateAdSubOu(OrganizationSubOuPDto input)
        {
            return null;
        }
        #endregion

        #region Bulk Edit Function

        public StatusPDto DeleteMultipleObjects(AdObjectsPDto input)
        {
            return null;
        }


        public StatusPDto ToggleUserState(AdObjectsPDto input)
        {
            return null;
        }
        #endregion

        #region CHANGE PASAWORD FOR USER OR ADMIN

        public StatusPDto ChangePassword(AdUserPasswordPDto input)
        {
            return null;
        }
        #endregion
        #region USER PROPERTIES

        public ActiveDirectoryUserPropertiesPDto GetUserProperties(ActiveDirectoryUserPDto userPDto)
        {
            return null;
        }

        public StatusPDto UpdateUserProperties(ActiveDirectoryUserPropertiesPDto userSettings)
        {
            return null;
        }

        public ADUpdateAccountExpiryDatePDto GetAdAccountExpiryDate(
            AdObjectPDto input)
        {
            return null;
        }

        public StatusPDto SetAccountExpiryDate(ADUpdateAccountExpiryDatePDto input)
        {
            return null;
        }
        #endregion

        #region ADMIN EMAIL AND SENT EMAIL MOVE OR EDIT

        public AdObjectDetailsPDto GetObjectDetails(AdObjectPDto input)
        {
            return null;
        }

        public StatusPDto SetObjectDetails(AdObjectPDto input)
        {
            return null;
        }

        #endregion

        #region GROUP MEMBERS AND ADMIN

        public StatusPDto UpdateGroupMembers(AdObjectsListPDto input)
        {
            return null;
        }

        public StatusPDto UpdateGroupAdmin(GroupMangaedByPDto input)
        {
            return null;
        }

        public AdObjectsListPDto GetGroupMembers(AdObjectPDto input)
        {
            return null;
        }

        public GroupMangaedByPDto GetGroupAdmin(AdObjectPDto input)
        {
            return null;
        }

        public AdObjectsListPDto GetObjectMemberOf(AdObjectPDto input)
        {
            return null;
        }

        public StatusPDto UpdateObjectMemberOf(AdObjectsListPDto input)
        {
            return null;
        }

        public StatusPDto MoveObjectToOu(AdObjectsListPDto input)
        {
            return null;
        }
        #endregion

        #region LLOP

        public ADOrganizationListObjectModePDto IsListObjectModeEnabledOnServer(string domainController)
        {
            return null;
        }

        #endregion

        internal DirectoryEntry OpenDirectoryEntry(string objectDn)
        {
            return null;
        }

        protected DirectoryEntry BuildDirectoryEntry()
        {
            return null;
        }

        protected DirectoryEntry BuildDirectoryEntry(string szDN)
        {
            return null;
        }

        protected DirectoryEntry BuildDirectoryEntry(string szDN, string szADServer)
        {
            return null;
        }

        protected DirectoryEntry BuildDirectoryEntry(string szDN, string szADServer, string szADAdmin,
            string szADPassword)
        {
            return null;
        }
    }
}
