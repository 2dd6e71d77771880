/*
 * Creates, reads, changes and deletes Active Directory users, groups, contacts and organizational
 * units over LDAP with System.DirectoryServices, and hands results back as status and list PDtos.
 * The server, admin account and password sit in fields set by the constructor or by Connect. Every
 * bind goes through the BuildDirectoryEntry overloads, which fill in those fields as defaults;
 * OpenDirectoryEntry adds RefreshCache so a bad DN or credential fails at once. The domain root DN
 * is read on first use and cached in RootDomainDN, and Connect clears that cache. Many public
 * methods turn exceptions into a failed PDto through Failed, and calls that take an organization
 * first pass it through ResolveOrganization to get an OU DN.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Security;
using System.Security.AccessControl;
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
using DomainControllerListPDto = BRARENEX.Common.Provisioning.Dtos.ActiveDirectory.DomainControllerListPDto;
using DomainControllerPDto = BRARENEX.Common.Provisioning.Dtos.ActiveDirectory.DomainControllerPDto;
using OrganizationalUnitListPDto = BRARENEX.Common.Provisioning.Dtos.ActiveDirectory.OrganizationalUnitListPDto;
using OrganizationalUnitPDto = BRARENEX.Common.Provisioning.Dtos.ActiveDirectory.OrganizationalUnitPDto;


namespace BRARENEX.Worker.ActiveDirectory
{
    public partial class ActiveDirectoryManager
    {
        /// <summary>
        /// Logger for the Active Directory category. GetExchangeUsers(string) writes to it from its
        /// catch block instead of returning a failed PDto.
        /// </summary>
        protected HcLogger _log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.ActiveDirectory);

        /// <summary>
        /// Domain controller host used as the server part of every LDAP path unless a caller passes
        /// another server to BuildDirectoryEntry.
        /// </summary>
        protected string AdServer;
        /// <summary>
        /// Account name used with AuthenticationTypes.Secure on every DirectoryEntry built by the
        /// short BuildDirectoryEntry overloads.
        /// </summary>
        protected string AdAdmin;
        /// <summary>
        /// Password paired with AdAdmin. It is held in memory for the object's lifetime because
        /// each new DirectoryEntry needs it.
        /// </summary>
        protected string AdAdminPassword;
        /// <summary>
        /// Root OU DN, assigned by the constructor and by Connect.
        /// </summary>
        protected string RootOUDN;
        /// <summary>
        /// Logging object passed to the constructor and kept as given.
        /// </summary>
        protected HCLogging m_Logger;

        // Variables
        protected string _error;

        /// <summary>
        /// LDAP attribute names, used as keys into DirectoryEntry.Properties, as names in search
        /// filters and as attributes to load. Attribute names in LDAP are matched without regard to
        /// case, so mixed-case values such as UserPrincipalName still resolve.
        /// </summary>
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
        /// Holds the same attribute name as DistinguishedName. GetExchangeUsers(string, out int,
        /// int) reads the DN through this constant.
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
        public const string UserPrincipalName = "UserPrincipalName";
        public const string WhenChanged = "whenChanged";
        public const string WwwHomePage = "wwwHomePage";

        /// <summary>
        /// Read-only view of _error.
        /// </summary>
        public string ErrorReason
        {
            get { return _error; }
        }

        /// <summary>
        /// Domain root DN (for example DC=ex,DC=com), loaded on first read and cached in
        /// _rootDomainDn. Connect sets the cache back to null so the next read fetches it from the
        /// new server.
        /// </summary>
        public string RootDomainDN
        {
            get
            {
                // The entry is bound to the server with no DN, and its defaultNamingContext
                // attribute supplies the value. Convert.ToString turns a missing value into an
                // empty string, and the cache then keeps that string.
                if (_rootDomainDn == null)
                    _rootDomainDn = Convert.ToString(BuildDirectoryEntry().Properties["defaultNamingContext"].Value);
                return _rootDomainDn;
            }
            set { _rootDomainDn = value; }
        }

        /// <summary>
        /// Prefix for the Directory Service object in the configuration partition. The trailing
        /// comma lets RootDomainDN be appended directly, as IsListObjectModeEnabledOnServer does.
        /// </summary>
        public const string ListObjectDN = "CN=Directory Service,CN=Windows NT,CN=Services,CN=Configuration,";
        public ActiveDirectoryManager()
        {
        }

        /// <summary>
        /// Stores the connection settings without contacting the server. The first bind happens on
        /// first use, and RootDomainDN is loaded then.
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
        /// <summary>
        /// Replaces all connection settings and clears the cached root DN, then checks the new
        /// settings with a real bind. The fields stay changed even if the check fails.
        /// </summary>
        public StatusPDto Connect(string adServer, string rootOuDn, string adAdmin, string adAdminPassword)
        {
            AdServer = adServer;
            RootOUDN = rootOuDn;
            AdAdmin = adAdmin;
            AdAdminPassword = adAdminPassword;
            _rootDomainDn = null;
            return CheckAdConnectivity();
        }

        /// <summary>
        /// OpenDirectoryEntry calls RefreshCache, which forces the bind. An unreachable server or
        /// rejected credentials therefore throw here and are turned into a failed StatusPDto.
        /// Reading RootDomainDN may itself bind first.
        /// </summary>
        public StatusPDto CheckAdConnectivity()
        {
            try
            {
                OpenDirectoryEntry(RootDomainDN).Close();
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }
        #endregion

        #region MOVE OBJECT
        /// <summary>
        /// Finds an object whose sAMAccountName or name equals szObjectName and returns the first
        /// match as a user PDto, or null when nothing matches. OrganizationalUnit uses a literal
        /// objectClass filter; GROUP and CONTACT map to their AdObjectType, and any other value
        /// falls back to USER.
        /// </summary>
        public ActiveDirectoryUserPDto CheckObjectExistsInAd(string szObjectName, string ouDn,
     objectClass objectCls = objectClass.USER)
        {
            string classFilter = objectCls == objectClass.OrganizationalUnit ? "(objectClass=organizationalUnit)"
                : ObjectClassFilter(objectCls == objectClass.GROUP ? AdObjectType.GROUP
                    : objectCls == objectClass.CONTACT ? AdObjectType.CONTACT : AdObjectType.USER);
            // The name is escaped once and used in both alternatives. For "jdoe" as a user the
            // filter becomes (&<user filter>(|(sAMAccountName=jdoe)(name=jdoe))).
            string name = EscapeFilter(szObjectName);
            // An empty ouDn searches the whole domain from RootDomainDN. Otherwise only the
            // subtree under the given OU is searched.
            SearchResultCollection results = Search(string.IsNullOrEmpty(ouDn) ? RootDomainDN : StripLdapPrefix(ouDn),
                "(&" + classFilter + "(|(sAMAccountName=" + name + ")(name=" + name + ")))", SearchScope.Subtree);
            return results.Count == 0 ? null : ToUserPDto(results[0]);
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

        /// <summary>
        /// Wraps the single suffix in a list so that adding one suffix and adding many go through
        /// the same UpdateUpnSuffixes path.
        /// </summary>
        public StatusPDto CreateUpnSuffix(string szUpnSuffixName, string organizationalUnitPath)
        {
            return CreateUpnSuffix(new List<string> { szUpnSuffixName }, organizationalUnitPath);
        }

        /// <summary>
        /// The true flag tells UpdateUpnSuffixes to add the given suffixes.
        /// </summary>
        public StatusPDto CreateUpnSuffix(IList<string> upnSuffixes, string organizationalUnitPath)
        {
            return UpdateUpnSuffixes(upnSuffixes, organizationalUnitPath, true);
        }

        /// <summary>
        /// The false flag tells UpdateUpnSuffixes to remove the given suffixes.
        /// </summary>
        public StatusPDto DeleteUpnSuffix(IList<string> upnSuffixes, string organizationalUnitPath)
        {
            return UpdateUpnSuffixes(upnSuffixes, organizationalUnitPath, false);
        }

        /// <summary>
        /// Reads the UpnSuffixes attribute from the given OU, or from PartitionsDn when no OU is
        /// given. An attribute with no values yields an empty list with Count 0, not a failure.
        /// </summary>
        public OrganizationSuffixesPDto GetUpnSuffixes(string organizationalUnitPath)
        {
            try
            {
                DirectoryEntry entry = OpenDirectoryEntry(string.IsNullOrEmpty(organizationalUnitPath)
                    ? PartitionsDn : organizationalUnitPath);
                List<string> suffixes = new List<string>();
                foreach (object suffix in entry.Properties[UpnSuffixes])
                    suffixes.Add(suffix.ToString());
                return new OrganizationSuffixesPDto { OrganizationSuffixes = suffixes, Count = suffixes.Count };
            }
            catch (Exception e)
            {
                return Failed(new OrganizationSuffixesPDto(), e);
            }
        }

        internal bool IsValidUpnSuffix(string upnSuffix)
        {
            return true;
        }


        /// <summary>
        /// Writes input.UserUPN into the user's UPN attribute at input.UserDN through the generic
        /// single-property setter.
        /// </summary>
        public StatusPDto UpdateUserUpnSuffix(ADUserUpnSuffixPDto input)
        {
            return SetObjectProperty(input.UserDN, UserPrincipalName, input.UserUPN);
        }
        #endregion

        #region Manage Active Directory OUs
        /// <summary>
        /// Lists computer objects placed directly in the Domain Controllers OU; OneLevel means
        /// nested containers are not searched. Only cn and dNSHostName are loaded, and they become
        /// Name and Fqdn.
        /// </summary>
        public DomainControllerListPDto GetDomainControllers()
        {
            try
            {
                DomainControllerListPDto result = new DomainControllerListPDto { DomainControllers = new List<DomainControllerPDto>() };
                foreach (SearchResult dc in Search("OU=Domain Controllers," + RootDomainDN, "(objectCategory=computer)",
                    SearchScope.OneLevel, Cn, "dNSHostName"))
                    result.DomainControllers.Add(new DomainControllerPDto { Name = ResultValue(dc, Cn), Fqdn = ResultValue(dc, "dNSHostName") });
                result.Count = result.DomainControllers.Count;
                return result;
            }
            catch (Exception e)
            {
                return Failed(new DomainControllerListPDto(), e);
            }
        }


        /// <summary>
        /// Creates the organization OU, then optionally its UPN suffixes. When both are given, the
        /// list in OrganizationSuffixes takes precedence over the single OrganizationSuffix.
        /// </summary>
        public StatusPDto CreateActiveDirectoryOrganization(
            ActiveDirectoryOrganizationPDto organization)
        {
            try
            {
                // ResolveOrganization may build the DN from OrganizationName and RootOU. It also
                // writes that DN back into the input object.
                string ouDn = ResolveOrganization(organization).OrganizationOuDn;
                // An existing OU gives EntryAlreadyExists instead of an exception from the
                // directory.
                if (ObjectExists(ouDn))
                    return Failed(new StatusPDto(), EntryAlreadyExists, "The organization " + organization.OrganizationName + " already exists");
                // The parent is the DN returned by ParentDn, and the new RDN is the text before
                // the first comma. For OU=Acme,OU=Orgs,DC=ex,DC=com the RDN is OU=Acme. The OU is
                // committed before any suffix work, so a later suffix failure is reported while
                // the OU already exists.
                AddChild(ParentDn(ouDn), ouDn.Split(',')[0], "organizationalUnit").CommitChanges();
                if (organization.OrganizationSuffixes != null && organization.OrganizationSuffixes.Count > 0)
                    return CreateUpnSuffix(organization.OrganizationSuffixes, ouDn);
                if (!string.IsNullOrEmpty(organization.OrganizationSuffix))
                    return CreateUpnSuffix(organization.OrganizationSuffix, ouDn);
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }


        /// <summary>
        /// The isOU flag makes DeleteObject remove the whole subtree under the OU, not just the OU
        /// entry. Result turns the bool into a status.
        /// </summary>
        public StatusPDto DeleteActiveDirectoryOrganization(ActiveDirectoryOrganizationPDto organization)
        {
            return Result(DeleteObject(ResolveOrganization(organization).OrganizationOuDn, true));
        }


        /// <summary>
        /// Reports existence through Count: 1 when the resolved OU DN exists, 0 otherwise. Errors
        /// are returned as a failed status, not as Count 0.
        /// </summary>
        public StatusPDto CheckOrganizationExists(ActiveDirectoryOrganizationPDto organization)
        {
            try
            {
                return new StatusPDto { Count = ObjectExists(ResolveOrganization(organization).OrganizationOuDn) ? 1 : 0 };
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }

        /// <summary>
        /// Resolves the organization's OU DN and lists every user below it through
        /// ListOrganizationUsers.
        /// </summary>
        public ActiveDirectoryUsersListPDto GetOrganizationUsers(ActiveDirectoryOrganizationPDto orgInfo)
        {
            return ListOrganizationUsers(ResolveOrganization(orgInfo));
        }
        #endregion
        #region Manage Active Directory OUs

        /// <summary>
        /// Fills in OrganizationOuDn when it is empty and strips any LDAP prefix, changing the
        /// object passed in. With name Acme and no RootOU the DN is OU=Acme plus
        /// OrganizationsRootDn; with a RootOU it is OU=Acme plus the stripped RootOU. The name goes
        /// into the DN as given.
        /// </summary>
        internal ActiveDirectoryOrganizationPDto ResolveOrganization(ActiveDirectoryOrganizationPDto organization)
        {
            if (string.IsNullOrEmpty(organization.OrganizationOuDn))
                organization.OrganizationOuDn = "OU=" + organization.OrganizationName + "," +
                    (string.IsNullOrEmpty(organization.RootOU) ? OrganizationsRootDn : StripLdapPrefix(organization.RootOU));
            organization.OrganizationOuDn = StripLdapPrefix(organization.OrganizationOuDn);
            return organization;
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

        /// <summary>
        /// Counts user objects in the subtree under the OU. Only distinguishedName is loaded, which
        /// keeps each result small because just the count is used.
        /// </summary>
        internal int CountUsersInOu(string ouPath)
        {
            return Search(StripLdapPrefix(ouPath), ObjectClassFilter(AdObjectType.USER), SearchScope.Subtree, DistinguishedName).Count;
        }

        internal bool IsValidAlias(string alias)
        {
            return true;
        }

        #endregion
        #region Manage Active Directory Users
        /// <summary>
        /// Creates a user under the organization's OU. Optionally it sets the password and enables
        /// the account, then returns the same PDto with its DN fields filled.
        /// </summary>
        public ActiveDirectoryUserPDto CreateActiveDirectoryUser(ActiveDirectoryUserPDto adUser)
        {
            try
            {
                string ouDn = ResolveOrganization(adUser).OrganizationOuDn;
                // The sAMAccountName check searches the whole domain, not just the target OU, so a
                // name in use anywhere is reported as EntryAlreadyExists.
                if (Search(RootDomainDN, "(sAMAccountName=" + EscapeFilter(adUser.UserName) + ")", SearchScope.Subtree, DistinguishedName).Count > 0)
                    return Failed(adUser, EntryAlreadyExists, "The user " + adUser.UserName + " already exists");
                // The CN and displayName use DisplayName when present, else UserName.
                string name = string.IsNullOrEmpty(adUser.DisplayName) ? adUser.UserName : adUser.DisplayName;
                if (string.IsNullOrEmpty(adUser.UserPrincipalName))
                    adUser.UserPrincipalName = adUser.UserName + "@" + (adUser.OrganizationSuffix ?? adUser.DomainName ?? GetDomainFromDn(RootDomainDN));
                DirectoryEntry user = AddChild(ouDn, "CN=" + name, "user");
                user.Properties[SAMAccountName].Value = adUser.UserName;
                user.Properties[UserPrincipalName].Value = adUser.UserPrincipalName;
                user.Properties[DisplayName].Value = name;
                // The object must be committed before the password step, because SetPasswordValue
                // and SetAccountControl address it by DN.
                user.CommitChanges();
                // The DN is rebuilt from the CN and OU rather than read back from the directory.
                adUser.UserDn = adUser.UserDistinguishedName = "CN=" + name + "," + ouDn;
                // Without a password the account keeps whatever state the directory gave the new
                // user object; NormalAccount is applied only after a password is set.
                if (!string.IsNullOrEmpty(adUser.Password))
                {
                    SetPasswordValue(adUser.UserDn, adUser.Password);
                    SetAccountControl(adUser.UserDn, NormalAccount);
                }
                return adUser;
            }
            catch (Exception e)
            {
                return Failed(adUser, e);
            }
        }

        /// <summary>
        /// UserDnOf picks the DN from the PDto. DeleteObject returns false on its own errors, and
        /// exceptions thrown before that come back as a failed status.
        /// </summary>
        public StatusPDto DeleteActiveDirectoryUser(ActiveDirectoryUserPDto userPDto)
        {
            try
            {
                return Result(DeleteObject(UserDnOf(userPDto)));
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }


        /// <summary>
        /// Sets the password on the DN chosen by UserDnOf. A null or rejected password surfaces as
        /// a failed status through the catch block.
        /// </summary>
        public StatusPDto SetUserPassword(ActiveDirectoryUserPDto adUser)
        {
            try
            {
                SetPasswordValue(UserDnOf(adUser), adUser.Password);
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }

        /// <summary>
        /// Sets the disabled flag through SetAccountDisabled on the user chosen by UserDnOf.
        /// </summary>
        public StatusPDto DisableUserAccount(ActiveDirectoryUserPDto adUser)
        {
            try
            {
                SetAccountDisabled(UserDnOf(adUser), true);
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }

        /// <summary>
        /// Clears the disabled flag through SetAccountDisabled. The account must already satisfy
        /// the domain's password rules for the directory to accept this.
        /// </summary>
        public StatusPDto EnableUserAccount(ActiveDirectoryUserPDto adUser)
        {
            try
            {
                SetAccountDisabled(UserDnOf(adUser), false);
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }

        #endregion


        #region Exchange Modules

        /// <summary>
        /// Writes the domain-wide password policy attributes on the domain root object in one
        /// commit.
        /// </summary>
        public StatusPDto UpdatePasswordSettings(ActiveDirectoryPasswordPropertiesPDto passwordPDto)
        {
            try
            {
                DirectoryEntry domain = OpenDirectoryEntry(RootDomainDN);
                // pwdProperties is read before it is written so that only bit 1 changes and the
                // other flag bits are kept.
                int properties = Convert.ToInt32(domain.Properties["pwdProperties"].Value);
                domain.Properties["minPwdLength"].Value = passwordPDto.MinPasswordLength.ToString();
                domain.Properties["pwdHistoryLength"].Value = passwordPDto.PasswordHistoryCount.ToString();
                // maxPwdAge is stored as a negative count of 100-nanosecond ticks. For example, 42
                // days gives -36288000000000. Zero or fewer days writes long.MinValue instead.
                domain.Properties["maxPwdAge"].Value = (passwordPDto.MaxPasswordAgeDays > 0
                    ? -TimeSpan.FromDays(passwordPDto.MaxPasswordAgeDays).Ticks : long.MinValue).ToString();
                // Bit 1 of pwdProperties is the complexity flag. With properties 6, enabling gives
                // 7 and disabling gives 6; with 7, disabling gives 6.
                domain.Properties["pwdProperties"].Value = (passwordPDto.ComplexityEnabled ? properties | 1 : properties & ~1).ToString();
                domain.CommitChanges();
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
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

        /// <summary>
        /// Returns the DNs of mailbox users under szOrgOU, at most threashold of them, while
        /// mailboxCount counts every match. With threashold 2 and 5 mailboxes, mailboxCount is 5
        /// and the list holds 2 DNs. This method has no catch, so LDAP errors reach the caller.
        /// </summary>
        public List<string> GetExchangeUsers(string szOrgOU, out int mailboxCount, int threashold)
        {
            DirectoryEntry ouEntry = BuildDirectoryEntry("LDAP://" + szOrgOU);
            DirectorySearcher adUsersSearcher = null;
            SearchResultCollection usersCollection = null;
            adUsersSearcher = new DirectorySearcher(ouEntry);

            adUsersSearcher.Filter = "(objectCategory=person)";
            adUsersSearcher.SearchScope = SearchScope.Subtree;
            // The client gives up after one minute for the whole FindAll.
            adUsersSearcher.ClientTimeout = new TimeSpan(0, 1, 0);
            usersCollection = adUsersSearcher.FindAll();

            List<string> users = new List<string>();
            mailboxCount = 0;
            for (var i = 0; i <= usersCollection.Count - 1; i++)
            {
                DirectoryEntry myUser = usersCollection[i].GetDirectoryEntry();
                // Only persons with msExchHomeServerName are considered, and of those only ones
                // whose msExchRecipientTypeDetails converts to 1 are counted.
                if (Common.HasProperty(ref myUser, "msExchHomeServerName"))
                {
                    if (Convert.ToInt32(Common.GetProperty(ref myUser, "msExchRecipientTypeDetails")) == 1)
                    {
                        mailboxCount += 1;
                        // The count keeps rising past the threshold. Only adding DNs to the list
                        // stops there.
                        if (mailboxCount <= threashold)
                            users.Add(Common.GetProperty(ref myUser, DistiguishedName));
                    }
                }

                // Each entry obtained from a search result is closed inside the loop so bindings
                // do not pile up over large result sets.
                myUser.Close();
            }

            adUsersSearcher.Dispose();
            usersCollection.Dispose();
            ouEntry.Close();
            return users;
        }

        /// <summary>
        /// Searches the organization's subtree for objects of search.ObjectType whose attribute
        /// named in SearchCriteria equals SearchCriteriaValue. For department and Sales the filter
        /// is (&amp;&lt;type filter&gt;(department=Sales)). Only the value goes through
        /// EscapeFilter.
        /// </summary>
        public ActiveDirectoryUsersListPDto GetObjectsByProperty(ActiveDirectorySearchPDto search)
        {
            try
            {
                ActiveDirectoryUsersListPDto result = new ActiveDirectoryUsersListPDto();
                foreach (SearchResult found in Search(ResolveOrganization(search).OrganizationOuDn, "(&" + ObjectClassFilter(search.ObjectType) +
                    "(" + search.SearchCriteria + "=" + EscapeFilter(search.SearchCriteriaValue) + "))", SearchScope.Subtree))
                    result.List.Add(ToUserPDto(found));
                result.Count = result.List.Count;
                return result;
            }
            catch (Exception e)
            {
                return Failed(new ActiveDirectoryUsersListPDto(), e);
            }
        }

        public ActiveDirectoryUsersListPDto GetObjectByProperty(ActiveDirectorySearchPDto search)
        {
            return null;
        }

        public bool SetUserAccountControl(string szOuDn, string szUserIdentity, AdUserAccountControl accountControl)
        {
            return true;
        }


        /// <summary>
        /// Creates a group, contact or user from one PDto. The schema class follows ObjectType, and
        /// any type other than GROUP or CONTACT is created as a user.
        /// </summary>
        public ActiveDirectoryObjectPDto CreateActiveDirectoryObject(ActiveDirectoryObjectPDto adObject)
        {
            try
            {
                // OrgOuPath wins. The organization is resolved only when StripLdapPrefix returns
                // null for it.
                string ouDn = StripLdapPrefix(adObject.OrgOuPath) ?? ResolveOrganization(adObject).OrganizationOuDn;
                // The CN is ObjectName, or DisplayName when ObjectName is empty.
                string name = string.IsNullOrEmpty(adObject.ObjectName) ? adObject.DisplayName : adObject.ObjectName;
                string schemaClass = adObject.ObjectType == AdObjectType.GROUP ? "group"
                    : adObject.ObjectType == AdObjectType.CONTACT ? "contact" : "user";
                DirectoryEntry entry = AddChild(ouDn, "CN=" + name, schemaClass);
                if (!string.IsNullOrEmpty(adObject.DisplayName))
                    entry.Properties[DisplayName].Value = adObject.DisplayName;
                if (adObject.ObjectType == AdObjectType.GROUP)
                {
                    // A group's sAMAccountName is its CN.
                    entry.Properties[SAMAccountName].Value = name;
                    // Every group created here is global scope, and the SECURITY_ENABLED bit is
                    // added only for AdGroupType.SECURITY; any other group type gets a
                    // distribution group. The int is written as its decimal string.
                    entry.Properties[GroupType].Value = ((int)GROUPTYPE.GLOBAL_GROUP |
                        (adObject.GroupType == AdGroupType.SECURITY ? (int)GROUPTYPE.SECURITY_ENABLED : 0)).ToString();
                    if (!string.IsNullOrEmpty(adObject.ManagedBy))
                        entry.Properties[ManagedBy].Value = adObject.ManagedBy;
                }
                else if (adObject.ObjectType != AdObjectType.CONTACT)
                {
                    entry.Properties[SAMAccountName].Value = adObject.Login;
                    entry.Properties[UserPrincipalName].Value = adObject.UserPrincipalName = string.IsNullOrEmpty(adObject.UserPrincipalName)
                        ? adObject.Login + "@" + (adObject.OrganizationSuffix ?? adObject.DomainName ?? GetDomainFromDn(RootDomainDN))
                        : adObject.UserPrincipalName;
                }
                entry.CommitChanges();
                adObject.ObjectDn = "CN=" + name + "," + ouDn;
                // Password, account control and pwdLastSet apply only to users with a password.
                // pwdLastSet 0 makes the directory require a password change at next logon.
                if (schemaClass == "user" && !string.IsNullOrEmpty(adObject.Password))
                {
                    SetPasswordValue(adObject.ObjectDn, adObject.Password);
                    SetAccountControl(adObject.ObjectDn, NormalAccount);
                    if (adObject.RequirePasswordOnNextLogon)
                        SetObjectProperty(adObject.ObjectDn, PwdLastSet, "0");
                }
                // UserDistinguishedName is cleared for groups and contacts so callers can tell a
                // user was created from this field alone.
                adObject.UserDistinguishedName = schemaClass == "user" ? adObject.ObjectDn : null;
                return adObject;
            }
            catch (Exception e)
            {
                return Failed(adObject, e);
            }
        }

        /// <summary>
        /// Deletes a single entry by DN without removing children. DeleteObject reports its own
        /// errors as false, and Result turns that bool into a status.
        /// </summary>
        public StatusPDto DeleteActiveDirectoryObject(ActiveDirectoryObjectPDto adPDto)
        {
            return Result(DeleteObject(adPDto.ObjectDn));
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

        /// <summary>
        /// Delegates to ChangeGroupMember with true to add the member DN to the group.
        /// </summary>
        public bool AddMemberToGroup(string szGroupDN, string szMemberDN)
        {
            return ChangeGroupMember(szGroupDN, szMemberDN, true);
        }

        /// <summary>
        /// Delegates to ChangeGroupMember with false to remove the member DN from the group.
        /// </summary>
        public bool RemoveMemberFromGroup(string szGroupDN, string szMemberDN)
        {
            return ChangeGroupMember(szGroupDN, szMemberDN, false);
        }

        #endregion


        internal string GetRootDomainName()
        {
            return null;
        }

        #region Discover Active Directory
        /// <summary>
        /// Reading RootDomainDN may bind to the server, which is why this call sits in a try block.
        /// </summary>
        public OrganizationUnitDnPDto GetActiveDirectoryDomainDN()
        {
            try
            {
                return new OrganizationUnitDnPDto { OUDN = RootDomainDN };
            }
            catch (Exception e)
            {
                return Failed(new OrganizationUnitDnPDto(), e);
            }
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

        /// <summary>
        /// Opening with RefreshCache first makes a missing object throw, so the method returns
        /// false instead of true. OUs go through DeleteSubtree so their children are removed too;
        /// other objects are removed from their parent's Children. Failed is called on a throwaway
        /// StatusPDto and its result is dropped, so callers only see false.
        /// </summary>
        public bool DeleteObject(string objectDn, bool isOU = false)
        {
            try
            {
                DirectoryEntry entry = OpenDirectoryEntry(objectDn);
                if (isOU)
                    DeleteSubtree(objectDn);
                else
                    entry.Parent.Children.Remove(entry);
                return true;
            }
            catch (Exception e)
            {
                Failed(new StatusPDto(), e);
                return false;
            }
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

        /// <summary>
        /// Looks up crossRef objects directly under PartitionsDn whose dnsRoot equals the DNS name
        /// and that have a NetBIOS name. Returns the first one's nETBIOSName, or null when none
        /// match. This method has no catch, so search errors propagate.
        /// </summary>
        public string GetNetbiosFromDnsDomainName(string szDnsDomainName)
        {
            SearchResultCollection crossRefs = Search(PartitionsDn, "(&(objectClass=crossRef)(dnsRoot=" + EscapeFilter(szDnsDomainName) +
                ")(nETBIOSName=*))", SearchScope.OneLevel, "nETBIOSName");
            return crossRefs.Count == 0 ? null : ResultValue(crossRefs[0], "nETBIOSName");
        }

        /// <summary>
        /// Splits the DN on commas. DC parts keep their order and are joined with dots; all other
        /// parts are reversed and joined with slashes. CN=John,OU=Sales,DC=ex,DC=com gives
        /// ex.com/Sales/John when RdnValue yields the text after the equals sign. The slash is
        /// always present, even for a DN with only DC parts such as DC=ex,DC=com, which gives
        /// ex.com/.
        /// </summary>
        public static string TranslateDNToCanonical(string szDn)
        {
            List<string> domain = new List<string>();
            List<string> path = new List<string>();
            foreach (string part in StripLdapPrefix(szDn).Split(','))
            {
                string rdn = part.Trim();
                if (rdn.StartsWith("DC=", StringComparison.OrdinalIgnoreCase))
                    domain.Add(RdnValue(rdn));
                else
                    path.Insert(0, RdnValue(rdn));
            }
            return string.Join(".", domain) + "/" + string.Join("/", path);
        }
        #endregion
        #region USER ACTION BASED ON OU o

        /// <summary>
        /// Returns null.
        /// </summary>
        public ActiveDirectoryUsersListPDto GetSharePointUsers(string ouPath)
        {
            return null;
        }

        /// <summary>
        /// Lists persons under ouPath that have homeMdb set and maps each to a user PDto. Any
        /// exception is logged through _log and gives null, not a failed PDto, so callers must
        /// check for null.
        /// </summary>
        public ActiveDirectoryUsersListPDto GetExchangeUsers(string ouPath)
        {
            try
            {
                ActiveDirectoryUsersListPDto resultAdUsersList = new ActiveDirectoryUsersListPDto();
                DirectoryEntry ouEntry = BuildDirectoryEntry(ouPath);
                DirectorySearcher adUsersSearcher = null;
                SearchResultCollection usersCollection = null;
                adUsersSearcher = new DirectorySearcher(ouEntry);
                adUsersSearcher.Filter = "(&(objectCategory=person)(homeMdb=*))";
                adUsersSearcher.SearchScope = SearchScope.Subtree;
                adUsersSearcher.ClientTimeout = new TimeSpan(0, 1, 0);
                usersCollection = adUsersSearcher.FindAll();
                for (var i = 0; i <= usersCollection.Count - 1; i++)
                {
                    // Results with an empty ADsPath are skipped.
                    if (usersCollection[i].Path.Length > 0)
                    {
                        ActiveDirectoryUserPDto userPDto = new ActiveDirectoryUserPDto();

                        DirectoryEntry myUser = usersCollection[i].GetDirectoryEntry();
                        userPDto.MacLoginName = AdNamingContextProperties.GetSamAccountName(myUser, Logger);
                        userPDto.MacLoginEmailAddress = AdNamingContextProperties.GetUserPrincipalName(myUser, Logger);
                        userPDto.AdObjectIdentity = myUser.Path;
                        // Reads sAMAccountName directly. A person without one makes Value null,
                        // and the call then ends in the catch block.
                        userPDto.ExcchangeMailboxName =
                            myUser.Properties[AdNamingContextProperties.SAMAccountName].Value.ToString();
                        // UpdateProperties is called after the login and mailbox name fields are
                        // set and before the remaining fields are filled.
                        userPDto.UpdateProperties();
                        userPDto.FirstName = AdNamingContextProperties.GetGivenName(myUser, Logger);
                        userPDto.LastName = AdNamingContextProperties.GetLastName(myUser, Logger);
                        userPDto.ObjectCanonicalName = myUser.Name;
                        userPDto.InternetEmailAddress = AdNamingContextProperties.GetEmailAddress(myUser, Logger);
                        userPDto.ProxyAddress = AdNamingContextProperties.GetProxyAddress(myUser, Logger);
                        userPDto.AccountDisabled = IsUserAccountActive(myUser, Logger);
                        // A missing userAccountControl is reported as 0.
                        userPDto.UserAccountControlValue = GetUserAccountControl(myUser) ?? 0;
                        resultAdUsersList.List.Add(userPDto);
                        // The per-user entry is closed and disposed inside the loop. The searcher,
                        // collection and OU entry are released only after the loop finishes
                        // without error.
                        myUser.Close();
                        myUser.Dispose();
                    }
                }

                adUsersSearcher.Dispose();
                usersCollection.Dispose();
                ouEntry.Close();

                return resultAdUsersList;
            }
            catch (Exception ex)
            {
                _log.LogError(ex.Message, ex.StackTrace);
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

        public int GetMailDisabledContacts(string szOUPath, ref XmlNode contactsNode, ref HCXMLEngine xmlEngine)
        {
            return 0;
        }
        #endregion

        /// <summary>
        /// Lists OUs directly below parentOU, or below OrganizationsRootDn when no parent is given.
        /// With includeDn false each item carries only its ou name and a null DN.
        /// </summary>
        public OrganizationalUnitListPDto GetChildOUs(string parentOU, bool includeDn = true)
        {
            try
            {
                OrganizationalUnitListPDto result = new OrganizationalUnitListPDto { OrganizationalUnits = new List<OrganizationalUnitPDto>() };
                foreach (SearchResult ou in Search(string.IsNullOrEmpty(parentOU) ? OrganizationsRootDn : StripLdapPrefix(parentOU),
                    "(objectClass=organizationalUnit)", SearchScope.OneLevel, Ou, DistinguishedName))
                    result.OrganizationalUnits.Add(new OrganizationalUnitPDto(ResultValue(ou, Ou), includeDn ? ResultValue(ou, DistinguishedName) : null));
                result.Count = result.OrganizationalUnits.Count;
                return result;
            }
            catch (Exception e)
            {
                return Failed(new OrganizationalUnitListPDto(), e);
            }
        }

        public ActiveDirectoryPropertyPDto GetObjectPropertyValue(string objectDn, string szPropertyName)
        {
            return null;
        }

        /// <summary>
        /// Reads objectGUID as raw bytes. A missing attribute gives Guid.Empty; otherwise the bytes
        /// go straight to the Guid constructor, which needs exactly 16.
        /// </summary>
        public Guid GetObjectGuid(string objectDn)
        {
            byte[] guid = ReadBinaryAttribute(objectDn, ObjectGUID);
            return guid == null ? Guid.Empty : new Guid(guid);
        }

        /// <summary>
        /// Values are written as strings through ToString, so numbers such as pwdLastSet 0 become
        /// "0". A null value clears the attribute. Each call commits at once, so setting several
        /// properties this way means several round trips.
        /// </summary>
        public StatusPDto SetObjectProperty(string objectDn, string propertyName, object propertyValue)
        {
            try
            {
                DirectoryEntry entry = OpenDirectoryEntry(objectDn);
                entry.Properties[propertyName].Value = propertyValue == null ? null : propertyValue.ToString();
                entry.CommitChanges();
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }

        /// <summary>
        /// Passes null through SetObjectProperty, which clears the attribute.
        /// </summary>
        public StatusPDto ClearObjectProperty(string objectDn, string propertyName)
        {
            return SetObjectProperty(objectDn, propertyName, null);
        }

        /// <summary>
        /// Takes the part of the canonical name before the first slash. DC=ex,DC=com gives ex.com,
        /// and an OU DN such as OU=A,DC=ex,DC=com gives the same result. TranslateDNToCanonical
        /// always adds a slash, so IndexOf cannot return -1 here.
        /// </summary>
        internal string GetDomainFromDn(string objectDn)
        {
            string canonical = TranslateDNToCanonical(objectDn);
            return canonical.Substring(0, canonical.IndexOf('/'));
        }

        /// <summary>
        /// Compares DNs case-insensitively after stripping any LDAP prefix. Spacing around commas
        /// still has to match, so OU=A,DC=x and OU=A, DC=x differ.
        /// </summary>
        internal bool IsSameDn(string firstDn, string secondDn)
        {
            return string.Equals(StripLdapPrefix(firstDn), StripLdapPrefix(secondDn), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Expects organization.OrganizationOuDn to be filled already, which callers do with
        /// ResolveOrganization. It lists every user in that subtree as user PDtos.
        /// </summary>
        internal ActiveDirectoryUsersListPDto ListOrganizationUsers(ActiveDirectoryOrganizationPDto organization)
        {
            try
            {
                ActiveDirectoryUsersListPDto result = new ActiveDirectoryUsersListPDto();
                foreach (SearchResult user in Search(organization.OrganizationOuDn, ObjectClassFilter(AdObjectType.USER), SearchScope.Subtree))
                    result.List.Add(ToUserPDto(user));
                result.Count = result.List.Count;
                return result;
            }
            catch (Exception e)
            {
                return Failed(new ActiveDirectoryUsersListPDto(), e);
            }
        }

        public ActiveDirectoryUsersListPDto GetSkypeSipDomainUsers(string orgOU, string domain)
        {
            return null;
        }

        /// <summary>
        /// Lists the organization's users as Exchange recipients, tagged with ObjectTypeUser.
        /// </summary>
        public ExchangeRecipientListPDto GetOrganizationADUsers
            (ActiveDirectoryOrganizationPDto orgInfo)
        {
            return ListRecipients(ResolveOrganization(orgInfo).OrganizationOuDn, ObjectClassFilter(AdObjectType.USER), Properties.ObjectTypeUser);
        }


        /// <summary>
        /// Picks the group filter from szListType. Security keeps groups with the security bit set;
        /// distribution keeps groups without it; any other value returns all groups. The bit test
        /// uses the LDAP bitwise-AND matching rule 1.2.840.113556.1.4.803 against 2147483648, the
        /// top bit (0x80000000) of groupType.
        /// </summary>
        public ExchangeRecipientListPDto GetOrganizationAdGroups(ActiveDirectoryOrganizationPDto
            orgInfo, string szListType)
        {
            string securityBit = "(groupType:1.2.840.113556.1.4.803:=2147483648)";
            return ListRecipients(ResolveOrganization(orgInfo).OrganizationOuDn, szListType == Properties.GroupTypeSecurity
                ? "(&(objectClass=group)" + securityBit + ")" : szListType == Properties.GroupTypeDistribution
                ? "(&(objectClass=group)(!" + securityBit + "))" : "(objectClass=group)", Properties.ObjectTypeGroup);
        }

        /// <summary>
        /// Builds an organization from the name alone, so RootOU is empty and the OU is looked up
        /// under OrganizationsRootDn. For the Exchange service name, matched without case, only
        /// persons with homeMdb are returned; otherwise all users in the OU are.
        /// </summary>
        public ActiveDirectoryUsersListPDto GetExistingOrganizationUsers
            (ExistingUsersPDto orgInfo)
        {
            ActiveDirectoryOrganizationPDto organization = ResolveOrganization(new ActiveDirectoryOrganizationPDto { OrganizationName = orgInfo.OrganizationName });
            return string.Equals(orgInfo.ServiceName, Providers.Exchange, StringComparison.OrdinalIgnoreCase)
                ? GetExchangeUsers(organization.OrganizationOuDn) : ListOrganizationUsers(organization);
        }
       

        public string GetNetBiosName(string domainController)
        {
            return null;
        }

        #region MEMEBER MOD FUNCTIONS

        /// <summary>
        /// List Object mode counts as enabled when the object's security descriptor holds an
        /// access-allowed ACE for AuthenticatedUsers with ListObjectRight. FindAce returns -1 when
        /// there is no such ACE.
        /// </summary>
        public ADOrganizationListObjectModePDto IsListObjectModeEnabled(string objectDN)
        {
            try
            {
                return new ADOrganizationListObjectModePDto { ObjectDn = objectDN,
                    EnableMode = FindAce(ReadSecurityDescriptor(objectDN), AceQualifier.AccessAllowed, AuthenticatedUsers, ListObjectRight) >= 0 };
            }
            catch (Exception e)
            {
                return Failed(new ADOrganizationListObjectModePDto { ObjectDn = objectDN }, e);
            }
        }

        /// <summary>
        /// Adds the allow ACE when enableMode is true and removes it when false, matching the ACE
        /// that IsListObjectModeEnabled looks for.
        /// </summary>
        public StatusPDto ToggleListObjectMode(string objectDN, bool enableMode)
        {
            try
            {
                SetAce(objectDN, AceQualifier.AccessAllowed, AuthenticatedUsers, ListObjectRight, enableMode);
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }

        #endregion


        #region Organization Management

        /// <summary>
        /// Builds one message from the exception chain. The LDAP server text is added when the
        /// exception is a Novell LdapException, and each inner exception's message is appended
        /// after a space. For Bind failed with server text invalid credentials and inner timeout,
        /// the result is "Bind failed: invalid credentials timeout".
        /// </summary>
        protected string GetExceptionMessage(Exception e)
        {
            Novell.Directory.Ldap.LdapException ldapException = e as Novell.Directory.Ldap.LdapException;
            string message = ldapException != null && !string.IsNullOrEmpty(ldapException.LdapErrorMessage)
                ? e.Message + ": " + ldapException.LdapErrorMessage : e.Message;
            return e.InnerException == null ? message : message + " " + GetExceptionMessage(e.InnerException);
        }

        /// <summary>
        /// Searches input.OuPath for objects of the requested type, optionally filtered by name,
        /// and returns name, DN, mail, description, enabled state and type for each. Unknown types
        /// fall back to the DEFAULt class filter.
        /// </summary>
        public OrganizationObjectsPDto GetOrganizationObjects(OrganizationObjectSearchPDto input)
        {
            try
            {
                string filter = input.ObjectType == Properties.ObjectTypeUser ? ObjectClassFilter(AdObjectType.USER)
                    : input.ObjectType == Properties.ObjectTypeGroup ? ObjectClassFilter(AdObjectType.GROUP)
                    : input.ObjectType == Properties.ObjectTypeContact ? ObjectClassFilter(AdObjectType.CONTACT)
                    : input.ObjectType == Properties.ObjectTypeOU ? "(objectClass=organizationalUnit)" : ObjectClassFilter(AdObjectType.DEFAULt);
                if (!string.IsNullOrEmpty(input.ObjectName))
                    filter = "(&" + filter + "(name=*" + EscapeFilter(input.ObjectName) + "*))";
                DirectorySearcher searcher = new DirectorySearcher(BuildDirectoryEntry(input.OuPath), filter);
                searcher.SearchScope = SearchScope.Subtree;
                // PageSize caps the total number of results returned. Only that many objects come
                // back; no later page is fetched.
                searcher.SizeLimit = input.PageSize;
                OrganizationObjectsPDto result = new OrganizationObjectsPDto { OrganizationObjects = new List<OrganizationObjectPDto>() };
                foreach (SearchResult found in searcher.FindAll())
                {
                    string dn = ResultValue(found, DistinguishedName);
                    // A subtree search includes the base OU itself, so it is skipped by comparing
                    // DNs without case.
                    if (string.Equals(dn, StripLdapPrefix(input.OuPath), StringComparison.OrdinalIgnoreCase))
                        continue;
                    string type = ObjectTypeOf(found);
                    // A missing userAccountControl is read as 0, so groups, contacts and OUs
                    // always report Enabled true.
                    int control = Convert.ToInt32(ResultValue(found, UserAccountControl) ?? "0");
                    result.OrganizationObjects.Add(new OrganizationObjectPDto
                    {
                        Name = ResultValue(found, Name), DistinguishedName = dn, EmailAddress = ResultValue(found, Mail),
                        Description = ResultValue(found, Description), Enabled = (control & AccountDisable) == 0, ObjectType = type,
                        ObjectDetailedType = type == Properties.ObjectTypeGroup ? GroupTypeName(Convert.ToInt32(ResultValue(found, GroupType))) : type
                    });
                }
                result.Count = result.OrganizationObjects.Count;
                return result;
            }
            catch (Exception e)
            {
                return Failed(new OrganizationObjectsPDto(), e);
            }
        }

        /// <summary>
        /// Counts objects under an OU. Either one combined total is returned, or separate user,
        /// group, contact and sub-OU counts plus their sum.
        /// </summary>
        public OrganizationStatsPDto GetOrganizationStats(string orgOuPath, bool onlyTotalCount)
        {
            try
            {
                string ouDn = StripLdapPrefix(orgOuPath);
                OrganizationStatsPDto stats = new OrganizationStatsPDto();
                if (onlyTotalCount)
                {
                    // The subtree search includes the OU itself, hence the minus 1. With 3 users,
                    // 1 group and 1 sub-OU the search returns 6 entries and TotalCount is 5,
                    // provided DEFAULt's filter matches all of those users and groups.
                    stats.TotalCount = Search(ouDn, "(|" + ObjectClassFilter(AdObjectType.DEFAULt) + "(objectClass=organizationalUnit))",
                        SearchScope.Subtree, DistinguishedName).Count - 1;
                    return stats;
                }
                stats.TotalUsers = CountUsersInOu(ouDn);
                stats.TotalGroups = Search(ouDn, ObjectClassFilter(AdObjectType.GROUP), SearchScope.Subtree, DistinguishedName).Count;
                stats.TotalContacts = Search(ouDn, ObjectClassFilter(AdObjectType.CONTACT), SearchScope.Subtree, DistinguishedName).Count;
                // The base OU matches its own filter, so one is subtracted here as well.
                stats.TotalSubOus = Search(ouDn, "(objectClass=organizationalUnit)", SearchScope.Subtree, DistinguishedName).Count - 1;
                stats.TotalCount = stats.TotalUsers + stats.TotalGroups + stats.TotalContacts + stats.TotalSubOus;
                return stats;
            }
            catch (Exception e)
            {
                return Failed(new OrganizationStatsPDto(), e);
            }
        }

        /// <summary>
        /// Creates OU=&lt;OrganizationName&gt; directly under OrgOuPath and optionally adds UPN
        /// suffixes to it. Unlike CreateActiveDirectoryOrganization it does not check whether the
        /// OU already exists, so a duplicate fails through the directory's own error.
        /// </summary>
        public StatusPDto CreateAdSubOu(OrganizationSubOuPDto input)
        {
            try
            {
                string ouDn = "OU=" + input.OrganizationName + "," + StripLdapPrefix(input.OrgOuPath);
                AddChild(StripLdapPrefix(input.OrgOuPath), "OU=" + input.OrganizationName, "organizationalUnit").CommitChanges();
                return input.OrganizationSuffixes != null && input.OrganizationSuffixes.Count > 0
                    ? CreateUpnSuffix(input.OrganizationSuffixes, ouDn) : new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }
        #endregion

        #region Bulk Edit Function

        /// <summary>
        /// Every DN in the batch uses the same isOU flag, taken from input.ObjectType. A mixed
        /// batch is therefore deleted as if all entries were OUs, or as if none were.
        /// </summary>
        public StatusPDto DeleteMultipleObjects(AdObjectsPDto input)
        {
            return ForEachObject(input, dn => DeleteObject(dn, input.ObjectType == Properties.ObjectTypeOU));
        }


        /// <summary>
        /// For each DN, the result of IsUserAccountActive on the current entry is passed as the new
        /// disabled flag, so an account that reads as active is disabled and one that reads as
        /// inactive is enabled.
        /// </summary>
        public StatusPDto ToggleUserState(AdObjectsPDto input)
        {
            return ForEachObject(input, dn =>
            {
                DirectoryEntry user = OpenDirectoryEntry(dn);
                SetAccountDisabled(dn, IsUserAccountActive(user, Logger));
                return true;
            });
        }
        #endregion

        #region CHANGE PASAWORD FOR USER OR ADMIN

        /// <summary>
        /// When no DN is given, the user is looked up by name under OuPath. After setting the
        /// password, pwdLastSet is written: 0 forces a change at next logon, and -1 makes the
        /// directory record the current time so no change is forced.
        /// </summary>
        public StatusPDto ChangePassword(AdUserPasswordPDto input)
        {
            try
            {
                string userDn = string.IsNullOrEmpty(input.UserDn) ? FindDn(input.UserName, input.OuPath, objectClass.USER) : input.UserDn;
                SetPasswordValue(userDn, input.Password);
                return SetObjectProperty(userDn, PwdLastSet, input.RequirePasswordOnNextLogon ? "0" : "-1");
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }
        #endregion
        #region USER PROPERTIES

        /// <summary>
        /// Reads the user's contact and organization attributes into a properties PDto. On error
        /// the partly filled PDto is passed to Failed, so fields read before the failure stay set.
        /// </summary>
        public ActiveDirectoryUserPropertiesPDto GetUserProperties(ActiveDirectoryUserPDto userPDto)
        {
            ActiveDirectoryUserPropertiesPDto properties = new ActiveDirectoryUserPropertiesPDto();
            try
            {
                DirectoryEntry user = OpenDirectoryEntry(UserDnOf(userPDto));
                properties.DistinguishedName = Common.GetProperty(ref user, DistinguishedName);
                properties.SamAccName = Common.GetProperty(ref user, SAMAccountName);
                properties.FirstName = Common.GetProperty(ref user, GivenName);
                properties.LastName = Common.GetProperty(ref user, Sn);
                properties.Initials = Common.GetProperty(ref user, Initials);
                properties.DisplayName = Common.GetProperty(ref user, DisplayName);
                properties.OfficeLocation = Common.GetProperty(ref user, PhysicalDeliveryOfficeName);
                properties.StreetAddress = Common.GetProperty(ref user, StreetAddress);
                properties.City = Common.GetProperty(ref user, LocalityAttribute);
                properties.State = Common.GetProperty(ref user, St);
                properties.ZipCode = Common.GetProperty(ref user, PostalCode);
                properties.Country = Common.GetProperty(ref user, Co);
                properties.Notes = Common.GetProperty(ref user, Info);
                properties.JobTitle = Common.GetProperty(ref user, Title);
                properties.Company = Common.GetProperty(ref user, Company);
                properties.Department = Common.GetProperty(ref user, Department);
                properties.BusinessPhone = Common.GetProperty(ref user, TelephoneNumber);
                properties.Fax = Common.GetProperty(ref user, FacsimileTelephoneNumber);
                properties.HomePhone = Common.GetProperty(ref user, HomePhone);
                properties.MobilePhone = Common.GetProperty(ref user, Mobile);
                properties.WebPage = Common.GetProperty(ref user, WwwHomePage);
                properties.EmailID = Common.GetProperty(ref user, Mail);
                return properties;
            }
            catch (Exception e)
            {
                return Failed(properties, e);
            }
        }

        /// <summary>
        /// Updates the user's attributes in one commit. A null field is left untouched, and an
        /// empty string clears the attribute. With FirstName Ann, LastName empty and Fax null,
        /// givenName becomes Ann, sn is cleared and the fax number is kept.
        /// </summary>
        public StatusPDto UpdateUserProperties(ActiveDirectoryUserPropertiesPDto userSettings)
        {
            try
            {
                // Without a DN the user is found by sAMAccountName through FindDn with no OU.
                DirectoryEntry user = OpenDirectoryEntry(string.IsNullOrEmpty(userSettings.DistinguishedName)
                    ? FindDn(userSettings.SamAccName, null, objectClass.USER) : userSettings.DistinguishedName);
                // Each row pairs an LDAP attribute name with its new value, so the loop below can
                // apply the same null and empty rules to every field.
                string[,] values =
                {
                    { GivenName, userSettings.FirstName }, { Sn, userSettings.LastName }, { Initials, userSettings.Initials },
                    { DisplayName, userSettings.DisplayName }, { PhysicalDeliveryOfficeName, userSettings.OfficeLocation },
                    { StreetAddress, userSettings.StreetAddress }, { LocalityAttribute, userSettings.City }, { St, userSettings.State },
                    { PostalCode, userSettings.ZipCode }, { Co, userSettings.Country }, { Info, userSettings.Notes },
                    { Title, userSettings.JobTitle }, { Company, userSettings.Company }, { Department, userSettings.Department },
                    { TelephoneNumber, userSettings.BusinessPhone }, { FacsimileTelephoneNumber, userSettings.Fax },
                    { HomePhone, userSettings.HomePhone }, { Mobile, userSettings.MobilePhone }, { WwwHomePage, userSettings.WebPage },
                    { Mail, userSettings.EmailID }
                };
                for (int i = 0; i < values.GetLength(0); i++)
                    if (values[i, 1] != null)
                        user.Properties[values[i, 0]].Value = values[i, 1].Length == 0 ? null : values[i, 1];
                user.CommitChanges();
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }

        /// <summary>
        /// Reports the account expiry, whether a password change is required and the mail address.
        /// On failure the returned PDto still carries ObjectDn.
        /// </summary>
        public ADUpdateAccountExpiryDatePDto GetAdAccountExpiryDate(
            AdObjectPDto input)
        {
            ADUpdateAccountExpiryDatePDto result = new ADUpdateAccountExpiryDatePDto { ObjectDn = input.ObjectDn };
            try
            {
                DirectoryEntry user = OpenDirectoryEntry(input.ObjectDn);
                // A missing accountExpires is read as 0.
                long expires = Convert.ToInt64(Common.GetProperty(ref user, AccountExpires) ?? "0");
                // Both 0 and long.MaxValue mean the account never expires, and DateTime.MaxValue
                // is reported then. Any other value is a Windows file time converted to a UTC
                // DateTime.
                result.SetToNeverExpire = expires == 0 || expires == long.MaxValue;
                result.ExpiryDateTime = result.SetToNeverExpire ? DateTime.MaxValue : DateTime.FromFileTimeUtc(expires);
                // pwdLastSet equal to 0 means the user must change the password at next logon.
                result.RequirePasswordOnNextLogon = Common.GetProperty(ref user, PwdLastSet) == "0";
                result.SmtpAddress = Common.GetProperty(ref user, Mail);
                return result;
            }
            catch (Exception e)
            {
                return Failed(result, e);
            }
        }

        /// <summary>
        /// Sets account expiry and the next-logon password flag in one commit. When no DN is given,
        /// the user is found by mail under input.OU, and a missing user gives NoSuchObject.
        /// </summary>
        public StatusPDto SetAccountExpiryDate(ADUpdateAccountExpiryDatePDto input)
        {
            try
            {
                string userDn = input.ObjectDn;
                if (string.IsNullOrEmpty(userDn))
                {
                    SearchResultCollection found = Search(StripLdapPrefix(input.OU), "(&" + ObjectClassFilter(AdObjectType.USER) + "(mail=" +
                        EscapeFilter(input.SmtpAddress) + "))", SearchScope.Subtree, DistinguishedName);
                    if (found.Count == 0)
                        return Failed(new StatusPDto(), NoSuchObject, input.SmtpAddress + " does not exist");
                    userDn = ResultValue(found[0], DistinguishedName);
                }
                DirectoryEntry user = OpenDirectoryEntry(userDn);
                // Never-expire writes 0. Otherwise the date is stored as a UTC file time, so a
                // local-kind DateTime is converted to UTC first.
                user.Properties[AccountExpires].Value = (input.SetToNeverExpire ? 0 : input.ExpiryDateTime.ToFileTimeUtc()).ToString();
                user.Properties[PwdLastSet].Value = input.RequirePasswordOnNextLogon ? "0" : "-1";
                user.CommitChanges();
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }
        #endregion

        #region ADMIN EMAIL AND SENT EMAIL MOVE OR EDIT

        /// <summary>
        /// Returns the canonical name, most specific class, creation and change times, update
        /// sequence numbers and accidental-deletion protection state.
        /// </summary>
        public AdObjectDetailsPDto GetObjectDetails(AdObjectPDto input)
        {
            try
            {
                DirectoryEntry entry = BuildDirectoryEntry(input.ObjectDn);
                // canonicalName is a constructed attribute that the directory returns only when it
                // is requested explicitly, which is why RefreshCache lists it with the other
                // attributes read below.
                entry.RefreshCache(new[] { "canonicalName", ObjectClass, "whenCreated", WhenChanged, "uSNCreated", "uSNChanged" });
                PropertyValueCollection classes = entry.Properties[ObjectClass];
                return new AdObjectDetailsPDto
                {
                    CanonicalName = Common.GetProperty(ref entry, "canonicalName"),
                    Class = classes[classes.Count - 1].ToString(),
                    Created = GeneralizedTime(Common.GetProperty(ref entry, "whenCreated")),
                    Modified = GeneralizedTime(Common.GetProperty(ref entry, WhenChanged)),
                    Protection = FindAce(ReadSecurityDescriptor(input.ObjectDn), AceQualifier.AccessDenied, Everyone, DeleteRights) >= 0,
                    SequenceNumbers = new UpdateSequenceNumbers
                    {
                        Current = Convert.ToInt64(Common.GetProperty(ref entry, "uSNChanged")),
                        Original = Convert.ToInt64(Common.GetProperty(ref entry, "uSNCreated"))
                    }
                };
            }
            catch (Exception e)
            {
                return Failed(new AdObjectDetailsPDto(), e);
            }
        }

        /// <summary>
        /// Writes the given attributes and commits them, then sets or removes the Everyone
        /// deny-delete ACE to match input.Protection. An empty value clears its attribute, and a
        /// null PropertiesToLoad writes nothing.
        /// </summary>
        public StatusPDto SetObjectDetails(AdObjectPDto input)
        {
            try
            {
                DirectoryEntry entry = OpenDirectoryEntry(input.ObjectDn);
                foreach (PropertyNameValue property in input.PropertiesToLoad ?? new List<PropertyNameValue>())
                    entry.Properties[property.PropertyName].Value = string.IsNullOrEmpty(property.PropertyValue) ? null : property.PropertyValue;
                entry.CommitChanges();
                SetAce(input.ObjectDn, AceQualifier.AccessDenied, Everyone, DeleteRights, input.Protection);
                // When protection is on, the parent OU also gets a deny ACE for DeleteChildRight.
                if (input.Protection)
                    SetAce(ParentDn(StripLdapPrefix(input.ObjectDn)), AceQualifier.AccessDenied, Everyone, DeleteChildRight, true);
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }

        #endregion

        #region GROUP MEMBERS AND ADMIN

        /// <summary>
        /// Makes the group's member attribute equal the requested set by removing members not in
        /// the request and adding those that are missing. Both steps use IsSameDn, so case and LDAP
        /// prefix differences do not cause a member to be removed and re-added.
        /// </summary>
        public StatusPDto UpdateGroupMembers(AdObjectsListPDto input)
        {
            try
            {
                DirectoryEntry group = OpenDirectoryEntry(input.ObjectDn);
                List<string> wanted = ObjectDns(input.Objects);
                // The current members are copied into a list first because the loop below removes
                // values from the same attribute collection it would otherwise be enumerating.
                List<string> current = new List<string>();
                foreach (object member in group.Properties[Members])
                    current.Add(member.ToString());
                foreach (string member in current)
                    if (!wanted.Exists(dn => IsSameDn(dn, member)))
                        group.Properties[Members].Remove(member);
                foreach (string member in wanted)
                    if (!current.Exists(dn => IsSameDn(dn, member)))
                        group.Properties[Members].Add(member);
                // One commit applies all removals and additions together.
                group.CommitChanges();
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }

        /// <summary>
        /// An empty ManagedBy is turned into null, which clears the group's managedBy attribute.
        /// </summary>
        public StatusPDto UpdateGroupAdmin(GroupMangaedByPDto input)
        {
            return SetObjectProperty(input.ObjectDn, ManagedBy, string.IsNullOrEmpty(input.ManagedBy) ? null : input.ManagedBy);
        }

        /// <summary>
        /// Finds objects whose memberOf holds this group's DN. The DN is escaped because DNs
        /// contain characters such as parentheses that have meaning in filters.
        /// </summary>
        public AdObjectsListPDto GetGroupMembers(AdObjectPDto input)
        {
            return ListObjects(input.ObjectDn, "(memberOf=" + EscapeFilter(StripLdapPrefix(input.ObjectDn)) + ")");
        }

        /// <summary>
        /// Returns the group's name and managedBy DN. On error the PDto is returned with only
        /// ObjectDn filled.
        /// </summary>
        public GroupMangaedByPDto GetGroupAdmin(AdObjectPDto input)
        {
            GroupMangaedByPDto result = new GroupMangaedByPDto { ObjectDn = input.ObjectDn };
            try
            {
                DirectoryEntry group = OpenDirectoryEntry(input.ObjectDn);
                result.ObjectName = Common.GetProperty(ref group, Name);
                result.ManagedBy = Common.GetProperty(ref group, ManagedBy);
                return result;
            }
            catch (Exception e)
            {
                return Failed(result, e);
            }
        }

        /// <summary>
        /// Finds groups whose member attribute holds this object's DN, with the prefix stripped and
        /// the DN escaped for the filter.
        /// </summary>
        public AdObjectsListPDto GetObjectMemberOf(AdObjectPDto input)
        {
            return ListObjects(input.ObjectDn, "(&(objectClass=group)(member=" + EscapeFilter(StripLdapPrefix(input.ObjectDn)) + "))");
        }

        /// <summary>
        /// Makes the object's group memberships equal the requested set, one group at a time
        /// through ChangeGroupMember. A failing group does not stop the loop; success turns false
        /// and stays false, and Result reports it at the end.
        /// </summary>
        public StatusPDto UpdateObjectMemberOf(AdObjectsListPDto input)
        {
            try
            {
                List<string> wanted = ObjectDns(input.Objects);
                List<string> current = ObjectDns(GetObjectMemberOf(new AdObjectPDto { ObjectDn = input.ObjectDn }).Objects);
                bool success = true;
                foreach (string group in current)
                    if (!wanted.Exists(dn => IsSameDn(dn, group)))
                        success &= RemoveMemberFromGroup(group, StripLdapPrefix(input.ObjectDn));
                foreach (string group in wanted)
                    if (!current.Exists(dn => IsSameDn(dn, group)))
                        success &= AddMemberToGroup(group, StripLdapPrefix(input.ObjectDn));
                return Result(success);
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }

        /// <summary>
        /// Binds the target OU first, then moves each listed object under it. An error stops the
        /// loop, and objects already moved stay in their new place.
        /// </summary>
        public StatusPDto MoveObjectToOu(AdObjectsListPDto input)
        {
            try
            {
                DirectoryEntry target = OpenDirectoryEntry(input.ObjectDn);
                foreach (string dn in ObjectDns(input.Objects))
                    OpenDirectoryEntry(dn).MoveTo(target);
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }
        #endregion

        #region LLOP

        /// <summary>
        /// Reads dSHeuristics from the Directory Service object on the given domain controller.
        /// List Object mode counts as on when the third character is 1: 001 gives true, and 00 or a
        /// missing value gives false.
        /// </summary>
        public ADOrganizationListObjectModePDto IsListObjectModeEnabledOnServer(string domainController)
        {
            try
            {
                DirectoryEntry service = BuildDirectoryEntry(ListObjectDN + RootDomainDN, domainController);
                string heuristics = Common.GetProperty(ref service, "dSHeuristics");
                return new ADOrganizationListObjectModePDto { EnableMode = heuristics != null && heuristics.Length > 2 && heuristics[2] == '1' };
            }
            catch (Exception e)
            {
                return Failed(new ADOrganizationListObjectModePDto(), e);
            }
        }

        #endregion

        /// <summary>
        /// RefreshCache forces the bind and loads the attributes now, so a wrong DN, unreachable
        /// server or rejected credentials throw here instead of at the first property access.
        /// </summary>
        internal DirectoryEntry OpenDirectoryEntry(string objectDn)
        {
            DirectoryEntry entry = BuildDirectoryEntry(objectDn);
            entry.RefreshCache();
            return entry;
        }

        /// <summary>
        /// A null DN gives a path to the server alone, which RootDomainDN uses to find the domain
        /// root.
        /// </summary>
        protected DirectoryEntry BuildDirectoryEntry()
        {
            return BuildDirectoryEntry(null);
        }

        protected DirectoryEntry BuildDirectoryEntry(string szDN)
        {
            return BuildDirectoryEntry(szDN, AdServer);
        }

        protected DirectoryEntry BuildDirectoryEntry(string szDN, string szADServer)
        {
            return BuildDirectoryEntry(szDN, szADServer, AdAdmin, AdAdminPassword);
        }

        protected DirectoryEntry BuildDirectoryEntry(string szDN, string szADServer, string szADAdmin,
            string szADPassword)
        {
            string dn = StripLdapPrefix(szDN);
            return new DirectoryEntry("LDAP://" + szADServer + (string.IsNullOrEmpty(dn) ? "" : "/" + dn), szADAdmin, szADPassword,
                AuthenticationTypes.Secure);
        }
    }
}
