/*
 * Reads mailbox users out of Active Directory for a hosted organization and, in one path, strips
 * synced attributes from them. The working methods share one pattern. They build an LDAP path from
 * the server name in m_szDC, a relative container and the domain DN in szDomainDN, then run a
 * DirectorySearcher for user objects and walk the SearchResultCollection. GetExchangeUsers returns
 * sAMAccountNames or primary SMTP addresses. GetMailboxSettingsForSync binds each hit as a
 * DirectoryEntry and clears whitelisted attributes on it. On any exception these methods copy the
 * message into m_szError and return null, and null also means no match.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Text;
using System.Xml;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Worker.ExchangeServer.Generic;
#endregion

namespace BRARENEX.Worker.ExchangeServer.AD
{
    public class HCOrgUnit
    {
        protected string szDomainDN;
        protected string szDomain;
        protected string szRootDomain;
        /// <summary>
        /// Holds ex.Message from the last exception caught by the search methods. A null return can
        /// mean either no match or a failure, so this field is how a caller tells them apart. It is
        /// only written on failure and is never reset, so an old message can survive a later
        /// no-match call.
        /// </summary>
        protected string m_szError;
        protected string m_szDC;
        /// <summary>
        /// Organization OU DN handed to the constructors. The methods shown build their paths from
        /// szDomainDN and their own arguments instead.
        /// </summary>
        protected string m_szOrgOUDistinguishedName;

        protected const string szDefaultRootOU = "Hosting";
        protected string szResellerName;

        #region Member variables

        /// <summary>
        /// Several names appear in two casings (l/L, sn/SN, displayName/DisplayName,
        /// UserPrincipalName/userPrincipalName). LDAP attribute names compare case-insensitively,
        /// so against the directory each pair names one attribute. A case-sensitive C# comparison
        /// treats them as two.
        /// </summary>
        protected string[] ADPropertyNamesForCRM =
        {
            "st", "givenName", "SAMAccountName", "l", "L", "sn", "SN", "displayName", "DisplayName", "MiddleName",
            "UserPrincipalName", "userPrincipalName"
        };

        /// <summary>
        /// Attribute names in mixed casing, including entries that differ only by case, such as
        /// IPPHONE/IPPhone and ProtocolSettings/protocolSettings. A lookup that ignores case will
        /// meet those attributes twice.
        /// </summary>
        protected string[] ADPropertiesNames =
        {
            "telephoneNumber", "sAMAccountName", "sn", "st", "userAccountControl", "objectClass", "readReceipt", "whenChanged", "Custom-Attribute-10", "HomeMDBBL",
            "MSExchMailboxSecurityDescriptor", "msExchRemoteRecipientType", "ReportToOriginatorEnabled", "Manager", "Extension-Attribute-5", "Extension-Attribute-3",
            "name", "Custom-Attribute-2", "Department", "homePhone", "Extension-Attribute-4", "Info", "Custom-Attribute-1", "C", "Extension-Attribute-2", "msRTCSIP-Line",
            "Extension-Attribute-1", "pager", "physicalDeliveryOfficeName", "IPPHONE", "Extension-Attribute-6", "title", "USERPRINCIPALNAME", "Extension-Attribute-8",
            "ADMINDISPLAYNAME", "PasswordNotRequired", "DisplayName", "AssistantName", "msExchHomeServerName", "Custom-Attribute-9", "msExchRecipientDisplayType",
            "mobile", "msExchRecipientTypeDetails", "msRTCSIP-RequireInitialContact", "Extension-Attribute-9", "RevocationListObsolete", "msRtcSipLineServer",
            "RecipientType", "mail", "mailNickname", "IPPhone", "Custom-Attribute-3", "DeliverAndRedirect", "UsePreferMessageFormat", "Extension-Attribute-12",
            "Custom-Attribute-11", "postalCode", "description", "Extension-Attribute-10", "companyNo", "LegacyExchangeDN", "Custom-Attribute-12", "postOfficeBox",
            "DowngradeHighPriorityMessagesEnabled", "StreetAddress", "Custom-Attribute-6", "CountryOrRegion", "proxyAddresses", "Custom-Attribute-15", "ExternalOofOptions",
            "AcceptMessagesOnlyFromDL", "Custom-Attribute-7", "Custom-Attribute-8", "BypassModerationFromDL", "TelephoneAssistant", "Custom-Attribute-5", "RecipientCategory",
            "castToRecipient", "MobilePhone", "AcceptMessagesOnlyFrom", "CausesDelayofNDR", "postalAddress", "PhoneticDisplayName", "MessageTrackingEnabled",
            "MessageSizeRestrictionRead", "SourceForestDisplayName", "Custom-Attribute-4", "ContactName", "Handle", "DiskQuotaLimit", "mDBAllowXMSOAP13", "mDBStorageQuota",
            "mDBMailboxRetention", "mDBDeletedItemRetention", "mDBBackoffInterval", "mDBLogonTimeout", "mDBExtensionData", "mDBAllowSerialBackups", "mDBStorageWarning",
            "mDBUseLogicalStructure", "mDBCacheXMLData", "mDBMAPIResolveServer", "mDBOverQuotaLimit", "mDBAllowMultivaluedProperties", "mDBRecipientCacheMaxAge",
            "mDBBackoffMaxTries", "mDBAllowDavPut", "mDBMailboxRetentionEnabled", "mDBAllowDNSResolution", "mDBLogonRetryInterval", "mDBUseDefaultSchema",
            "mDBShadowMessageTimeout", "mDBCategoryRezenvimexndSearch", "mDBDeletedItemRetentionEnabled", "mDBMountAtStartup", "mDBAllowHTTPGETUnicode",
            "mDBShadowMessageRetryInterval", "mDBInheritanceRetryInterval", "NetworkAddress", "UserAutoGenerate", "ProtocolSettings", "DownloadFavoritesEnabled",
            "DailyMailboxRetentionEnabled", "NumberOfAllowedConcurrentActiveSyncDevices", "OutlookMobileRefreshIntervalSettingsDaily", "OutlookMobileSMSEnabled",
            "MobileRefreshStatusSMSSettings", "OutlookMobileRefreshIntervalSettingsPeak", "MobileMailboxPolicy", "OutlookMobileAppNotificationEnabledSettings",
            "FavoritesMenuEnabled", "RemoteDocumentsSearchEnabled", "OutlookMobileEnabled", "OutlookMobileRetentionPeriod",
            "OutlookMobileAddressbookDownloadEnabled", "OutlookMobileMaxAttachmentSize", "OutlookMobileRetentionPeriodEnabled", "QueryBaseDSEHCExt", "MaximumMessageRate",
            "AllowLogonWithoutMSCHAPv2CredentialForMobilePhones", "DesktopProfile", "ZoneSelectEnabled", "SPProvisionType", "gidNumber", "uidNumber", "loginShell",
            "HttpEnabled", "homeDirectory", "protocolSettings", "CrmUserID", "CrmSecurityRoles", "IsCrmUser", "HC_LYNC_USER_TYPE",
            "CrmSiteAddress", "OCSProvisionType", "HC_SIP_ADDRESS", "HC_GROUP_PRIV_LEVEL", "ADAccountLockType", "msRTCSIP-BridgeRelatedAccounts",
            "IsSharePointOffice365Enabled", "msRTCSIP-OwnerUrn", "FtpEnabled", "AuthenticationType", "AccountExpirationDate", "eduCSFederationURL"
        };

        /// <summary>
        /// LDAP attribute names exposed as constants. The constant's name and its string value do
        /// not always agree in casing or number. Members holds "member", and LegacyExchangeDN,
        /// StreetAddress, MiddleName and UserPrincipalName keep a capital first letter. That only
        /// matters where a value is compared with ordinal string equality instead of being sent to
        /// the directory.
        /// </summary>
        public const string AlternateEmailAddress = "alternateEmailAddress";
        public const string Assistant = "assistant";
        public const string AuthOrig = "authOrig";
        public const string C = "c";
        public const string Cn = "cn";
        public const string Co = "co";
        public const string Company = "company";
        public const string CountryCode = "countryCode";
        public const string Department = "department";
        public const string DesktopProfile = "desktopProfile";
        public const string Description = "description";
        public const string DisplayName = "displayName";
        public const string DistinguishedName = "distinguishedName";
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
        public const string HideDLMembership = "hideDLMembership";
        public const string HomePhone = "homePhone";
        public const string Info = "info";
        public const string Initials = "initials";
        public const string L = "l";
        public const string Location = "location";
        public const string LegacyExchangeDN = "LegacyExchangeDN";
        public const string Mail = "mail";
        public const string MailNickname = "mailNickname";
        public const string Manager = "manager";
        /// <summary>
        /// The value is the singular "member", the attribute that stores group membership, even
        /// though the constant is named in the plural.
        /// </summary>
        public const string Members = "member";
        public const string MiddleName = "MiddleName";
        public const string Mobile = "mobile";
        public const string MsExchArchiveGUID = "msExchArchiveGUID";
        public const string MsExchArchiveName = "msExchArchiveName";
        public const string MsExchArchiveDatabaseLink = "msExchArchiveDatabaseLink";
        public const string MsExchArchiveQuota = "msExchArchiveQuota";
        public const string MsExchDisabledArchiveDatabaseLink = "msExchDisabledArchiveDatabaseLink";
        public const string MsExchDisabledArchiveGUID = "msExchDisabledArchiveGUID";
        public const string MsExchOmaAdminWirelessEnable = "msExchOmaAdminWirelessEnable";
        public const string MDBOverHardQuotaLimit = "mDBOverHardQuotaLimit";
        public const string HomeMDB = "homeMDB";
        public const string MsExchMailboxGuid = "msExchMailboxGUID";
        public const string MsExchRecipientTypeDetails = "msExchRecipientTypeDetails";
        public const string ObjectGUID = "objectGUID";
        public const string ObjectClass = "objectClass";
        public const string ObjectCategory = "objectCategory";
        public const string OtherFacsimileTelephoneNumber = "otherFacsimileTelephoneNumber";
        public const string OtherHomePhone = "otherHomePhone";
        public const string OtherMobile = "otherMobile";
        public const string OtherTelephone = "otherTelephone";
        public const string PhysicalDeliveryOfficeName = "physicalDeliveryOfficeName";
        public const string PostalCode = "postalCode";
        public const string PostOfficeBox = "postOfficeBox";
        public const string ProtocolSettings = "protocolSettings";
        public const string ProxyAddresses = "proxyAddresses";
        public const string SAMAccountName = "sAMAccountName";
        public const string Sn = "sn";
        public const string St = "st";
        public const string Street = "street";
        public const string StreetAddress = "StreetAddress";
        public const string TelephoneNumber = "telephoneNumber";
        public const string Title = "title";
        public const string UserAccountControl = "userAccountControl";
        public const string UserPrincipalName = "UserPrincipalName";

        #endregion Member variables

        /// <summary>
        /// Kind of directory object, passed as objClass/objectCls to the lookup methods. Values run
        /// 0 to 3, so a cast integer outside that range is still a legal enum value and must be
        /// handled by any switch over it.
        /// </summary>
        public enum objectClass
        {
            USER = 0,
            GROUP = 1,
            COMPUTER = 2,
            OrganizationalUnit = 3
        }

        /// <summary>
        /// Chooses whether a lookup reports an object as its distinguished name (0) or its
        /// objectGUID (1).
        /// </summary>
        public enum returnType
        {
            DISTINGUISHED_NAME = 0,
            OBJECTGUID = 1
        }

        public bool ModifydsHeuristics()
        {
            return true;
        }

        #region Constructors

        public HCOrgUnit()
        {

        }
        #endregion

        #region Domain Helper operations
        /// <summary>
        /// Keeps the organization OU DN and routes a null domain controller through the
        /// DomainController setter.
        /// </summary>
        public HCOrgUnit(string szOrgOUDistinguishedName)
        {
            m_szOrgOUDistinguishedName = szOrgOUDistinguishedName;
            DomainController = null;
        }
        /// <summary>
        /// Same as the one-argument form, but passes the given domain controller name to the
        /// DomainController setter.
        /// </summary>
        public HCOrgUnit(string szOrgOUDistinguishedName, string szDomainController)
        {
            m_szOrgOUDistinguishedName = szOrgOUDistinguishedName;
            DomainController = szDomainController;
        }

        protected bool InitAD()
        {

            return true;
        }

        public string DomainName
        {
            get
            {
                return null;
            }
        }

        public string RootDomainDN
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public string ErrorAD
        {
            get
            {
                return null;
            }
        }

        public string ResellerName
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public string DomainController
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public Guid GetObjectGUID(string szObjDN)
        {
            return Guid.Empty;
        }

        public object GetObjectPropertyValue(string szObjDN, string szPropertyName)
        {
            return null;
        }

        public bool SetObjectProperty(string szObjDN, string szPropertyName, object Value)
        {
            return true;
        }

        public bool ClearObjectProperty(string szObjDN, string szPropertyName)
        {
            return true;
        }

        #endregion Domain Helper operations

        #region HCOrgUnit operations

        public bool CreateOrgUnit(string OUName)
        {
            return true;
        }

        public bool CreateOrgUnit(string OUName, string parentOUName)
        {
            return true;
        }

        public bool CreateChildOUs(string szOrgOU)
        {
            return true;
        }

        public bool DeleteOrgUnit(string szOUName)
        {
            return true;
        }

        public bool DeleteOrgUnit(string OUName, string parentOUName)
        {
            return true;
        }

        public bool DeleteChildOUs(string szOrgOU)
        {
            return true;
        }

        public bool CreateSecurityGroup(string szGroup, string szOrgName)
        {
            return true;
        }

        public bool DeleteSecurityGroup(string szGroup, string szMailDomainName)
        {
            return true;
        }

        public bool AddMemberToGroup(string szGroup, string szMailDomainName, string szMember, string szMemberMailDomainName)
        {
            return true;
        }

        public bool AddMemberToGroup(string szGroup, string szMember, string szMemberOUDn)
        {
            return true;
        }

        public bool RemoveMemberFromGroup(string szGroup, string szMailDomainName, string szMember, string szMemberMailDomainName)
        {
            return true;
        }

        public string TranslateDNToCanonical(string OUName)
        {
            return null;
        }

        public string TranslateDNToCanonical(string OUName, string OUParentName)
        {
            return null;
        }

        public string TranslateCanonicalNameToUpn(string canonicalUserName)
        {
            return null;
        }

        public string TranslateDomainDNToCanonical(string szDomanDn)
        {
            return null;
        }

        public string TranslateNetBiosToDNSName(string szNetBiosDomainName)
        {
            return null;
        }

        public string TranslateDNSNameToNetBios(string szDNSName)
        {
            return null;
        }

        public string GetNetbiosFromDnsDomainName(string szDnsDomainName)
        {
            return null;
        }

        public string GetNetbiosADDomain()
        {
            return null;
        }

        public string GetNetbiosADDomainName()
        {
            return null;
        }

        public string GetFriendlyDomainName(string domainName)
        {
            return null;
        }

        public bool SetUserPassword(string userName, string domainName, string password)
        {
            return true;
        }

        public bool SetUserPasswordWithNeverExpires(string userName, string domainName, string password)
        {
            return true;
        }

        public bool SetPasswordNeverExpires(string userName, string domainName)
        {
            return true;
        }

        public bool ModifyPFLegacyExchangeDN(string szPFName, string szPFDN, string szNewPFName)
        {
            return true;
        }

        public bool ModifyLegacyExchangeDNToHideDisblaedUser(string szUserName, string szMailDomainName)
        {
            return true;
        }

        public bool ClearMailAttribute(string szUserDN)
        {
            return true;
        }

        public bool ClearMailAttribute(string szUserName, string szSiteName)
        {
            return true;
        }

        public bool ClearMailAttributeEx(string szUserDN)
        {
            return true;
        }

        public string GetUserAlias(string szUserDn)
        {
            return null;
        }

        public bool CheckMailDomainExists(string domainName)
        {
            return true;
        }

        public bool CheckUserExists(string szUserName, string szDomainName)
        {
            return true;
        }

        public bool CheckUserExistsEx(string szUPN, string szOU)
        {
            return true;
        }

        public bool CheckMailContactExists(string contactName, string domainName)
        {
            return true;
        }

        public bool CheckGroupExists(string groupName, string domainName)
        {
            return true;
        }

        public bool IsExchangeMailboxEnabled(string szUserName, string szMailDomainName)
        {
            return true;
        }

        public bool IsExchangeMailcontactEnabled(string szDn)
        {
            return true;
        }

        public bool CheckDefaultSecurityGroupExists(string szGroupName)
        {
            return true;
        }

        public bool CheckObjectExistInAD(string szPropertyName, string szValue)
        {
            return true;
        }

        public string GetAvailableSamAccountName(string szUserName)
        {
            return null;
        }

        public string GetAvailableSamAccountName(string szUserName, string szOrganizationTag)
        {
            return null;
        }

        public string GetAvailableMailNickNameName(string szUserName, string szOrganizationTag)
        {
            return null;
        }

        /// <summary>
        /// Lists the sAMAccountName of every user under the Hosting container whose ou attribute
        /// equals szMailDomainName. Returns null when the search finds nothing or throws; only the
        /// throw also sets m_szError.
        /// </summary>
        public ArrayList GetExchangeUsers(string szMailDomainName)
        {
            try
            {
                // The base is the fixed Hosting container, not an organization OU, so the search
                // covers every organization below it. The filter does the narrowing.
                DirectoryEntry domainRootEntry = new DirectoryEntry(@"LDAP://" + m_szDC + "/" + szDefaultRootOU + "," + szDomainDN);
                if (domainRootEntry == null) return null;
                DirectorySearcher objSearchADAM = new DirectorySearcher(domainRootEntry);
                // Only sAMAccountName is requested, which keeps each SearchResult small.
                // GetSRPropertyStr below reads that same attribute back.
                objSearchADAM.PropertiesToLoad.Add(ADOUser.ATT_SAMACCOUNNTNAME);
                // The domain name is escaped before it goes into the filter, so characters such as
                // '(' or '*' match literally. For example, "a(b)" becomes "a\28b\29" and cannot
                // close the clause early or act as a wildcard.
                objSearchADAM.Filter = "(&(Objectcategory=user)(&(objectClass=user)(OU=" + EscapeLdapFilterValue(szMailDomainName) + ")))";
                // Subtree scope reaches users in nested OUs below Hosting, not only its direct
                // children.
                objSearchADAM.SearchScope = System.DirectoryServices.SearchScope.Subtree;
                SearchResultCollection userCollection = objSearchADAM.FindAll();
                if (userCollection == null) return null;
                // An empty result is reported as null rather than an empty list, so callers must
                // null-check before iterating.
                if (userCollection.Count == 0) return null;

                // The collection is walked with a bare enumerator for exactly Count steps. Each
                // MoveNext is paired with one read of Current, so positions line up with the loop
                // index.
                IEnumerator userEnumerator = userCollection.GetEnumerator();
                SearchResult user;
                int nUsers = userCollection.Count;
                ArrayList mailboxList = new ArrayList();
                for (int i = 0; i < nUsers; i++)
                {
                    userEnumerator.MoveNext();
                    user = (SearchResult)userEnumerator.Current;
                    // One string per user is added in search order. If GetSRPropertyStr returns
                    // null for a result, a null element goes into the list.
                    mailboxList.Add(GetSRPropertyStr(user, ADOUser.ATT_SAMACCOUNNTNAME));
                }
                return mailboxList;

            }
            catch (Exception ex)
            {
                // Any exception, from binding, the search or property reading, ends here. The
                // caller gets null and the message is kept in m_szError.
                m_szError = ex.Message;
                return null;

            }
        }

        /// <summary>
        /// Returns the primary SMTP address of at most threashold mail-enabled users under szOrgOU,
        /// and reports the full match count through mailboxCount. For example, 2500 matches with
        /// threashold 100 gives mailboxCount 2500 and up to 100 addresses. Null means no match or
        /// an exception.
        /// </summary>
        public List<String> GetExchangeUsers(string szOrgOU, out int mailboxCount, int threashold)
        {
            List<String> mbxSMTP = new List<String>();
            // First pass collects User wrappers up to the cap. A second pass over this list opens
            // each entry and reads its addresses.
            List<User> lstUsers = new List<User>();
            // Set before the try so the out parameter has a value on every return, including the
            // early null returns.
            mailboxCount = 0;

            try
            {
                // szOrgOU is relative and is joined to szDomainDN. Passing a full DN here would
                // repeat the domain part in the path.
                DirectoryEntry domainRootEntry = new DirectoryEntry(@"LDAP://" + m_szDC + "/" + szOrgOU + "," + szDomainDN);
                if (domainRootEntry == null)
                {
                    return null;
                }
                DirectorySearcher objSearchADAM = new DirectorySearcher(domainRootEntry);
                objSearchADAM.PropertiesToLoad.Add(ADOUser.ATT_PROXY_ADDRESS);
                // mailnickname=* is a presence test. Only users with a mail alias match, which
                // leaves out plain accounts in the same OU.
                objSearchADAM.Filter = "(&(Objectcategory=user)(&(objectClass=user)(mailnickname=*)))";
                // A non-zero PageSize makes the search paged, so OUs holding more objects than the
                // server's per-query limit are still returned in full, fetched 1000 at a time.
                objSearchADAM.PageSize = 1000;
                SearchResultCollection userCollection = objSearchADAM.FindAll();

                if (userCollection == null) return null;
                if (userCollection.Count == 0) return null;

                IEnumerator userEnumerator = userCollection.GetEnumerator();
                SearchResult user;
                int nUsers = userCollection.Count;
                // Caps the loop at the real number of matches. With 40 matches and threashold 100
                // the loop runs 40 times. A zero or negative threashold gives no iterations and an
                // empty list.
                if (nUsers < threashold) threashold = nUsers;
                // mailboxCount is the uncapped total, so it can be larger than the number of
                // addresses returned.
                mailboxCount = nUsers;

                HCLog.InfoFormat("{0} no of users found under {1}", nUsers, szOrgOU);

                // Takes the first threashold results in the order the server returned them.
                for (int i = 0; i < threashold; i++)
                {
                    userEnumerator.MoveNext();
                    user = (SearchResult)userEnumerator.Current;
                    // Each wrapper keeps the result's ADsPath and the SearchResult itself. The
                    // second pass gets its DirectoryEntry from this wrapper.
                    User srUser = new User();
                    srUser.ADPath = user.Path;
                    srUser.ADSIObject = user;
                    lstUsers.Add(srUser);
                }
                DirectoryEntry mailUserEntry = null;

                foreach (User mailuser in lstUsers)
                {
                    // Properties are read through a DirectoryEntry bound per user. That costs one
                    // extra directory round trip per mailbox.
                    mailUserEntry = mailuser.GetDirectoryEntry();
                    foreach (string smtp in mailUserEntry.Properties["proxyaddresses"])
                    {
                        // The prefix test is case-sensitive, so only the upper-case "SMTP:" entry
                        // qualifies. In Exchange that marks the primary address, and lower-case
                        // "smtp:" secondary addresses are skipped.
                        if (smtp.StartsWith("SMTP:") == false) continue;
                        mbxSMTP.Add(smtp.Substring(5));
                        // Stops after the first primary address, so each user adds at most one
                        // entry. A user with no "SMTP:" value adds none, which lets the list be
                        // shorter than the cap.
                        break;
                    }
                }
                return mbxSMTP;

            }
            catch (Exception ex)
            {
                // Once the search has run, mailboxCount already holds the match count, so after an
                // exception in the address pass the caller sees that count alongside a null
                // result.
                m_szError = ex.Message;
                return null;
            }
        }

        public int GetMailDisabledContacts(string szMailDomainName, ref XmlNode contactsNode, ref HCXMLEngine xmlEngine)
        {
            return 0;
        }

        public int GetOUChildrenCountByDN(string OuDn)
        {
            return 0;
        }

        public int GetResellerOUChildrenCount(string ouName)
        {
            return 0;
        }

        public bool IsDistinguishedName(string szObject, objectClass objClass)
        {
            return true;
        }

        public int GetDomainOUChildrenCount(string szMailDomainName)
        {
            return 0;
        }

        public bool DeleteDomainOUChildren(string szMailDomainName)
        {
            return true;
        }

        public bool DeleteDomainOUChildren(string szMailDomainName, bool bIsSharepointEnabled)
        {
            return true;
        }

        public int GetOUCount(string OuDn)
        {
            return 0;
        }

        public ArrayList GetAllUserGroups(string szUserName, string szMailDomainName)
        {
            return null;
        }

        public string GetUserDistributionGroups(string szUserName, string szMailDomainName)
        {
            return null;
        }

        public bool SetMSExchQueryBaseDN(string szUserDN, string szGALDn)
        {
            return true;
        }

        public bool SetMSExchQueryBaseDN(string szUserName, string szMailDomainName, string szGALDn)
        {
            return true;
        }

        public static void DisposeDE(DirectoryEntry entry)
        {
        }

        public string GetDomainController()
        {
            return null;
        }

        public ArrayList GetDomainControllers()
        {
            return null;
        }

        public string GetADDomain()
        {
            return null;
        }

        public string GetADDomainDN()
        {
            return null;
        }

        public ArrayList GetADDomains()
        {
            return null;
        }

        public bool SetPrimaryEmailAddress(string szPFDn, string szPFName, string szMailDomainName, string szPrimaryEmailAddress)
        {
            return true;
        }

        public string GetObjectDistinguishedName(objectClass objectCls, returnType returnValue, string objectName, string LdapDomain)
        {
            return null;
        }

        public bool CheckObjectExists(objectClass objectCls, string szObjectName, string szOUDn)
        {
            return true;
        }

        public ArrayList GetMultipleObjectDistinguishedName(objectClass objectCls, returnType returnValue, string objectName, string LdapDomain)
        {
            return null;
        }

        public bool MoveExchangeUsers(string szMailDomainName)
        {
            return true;
        }

        public bool MoveExchangeGroups(string szMailDomainName)
        {
            return true;
        }

        public bool SetDefaultGALForUsers(string szMailDomainName, string szGALDn)
        {
            return true;
        }

        public bool AddUsersToDefaultSecGroup(string szMailDomainName)
        {
            return true;
        }

        public bool SetHCExchangeMailboxAttributes(string szUserName, string szDomainName)
        {
            return true;
        }

        public bool SetHCExchangeDGAttributes(string szListName, string szDomainName)
        {
            return true;
        }

        public bool RenameUser(string szUserName, string szMailDomainName, string szNewName)
        {
            return true;
        }

        public bool RenameList(string szListName, string szMailDomainName, string szNewName)
        {
            return true;
        }

        public bool GetUserFeasibility(string szUserName, string szMailDomainName)
        {
            return true;
        }

        public bool GetContactFeasibility(string szName, string szInternalEmailAddress, string szOrgOU)
        {
            return true;
        }

        public bool IsUpnSuffixFree(string szUpnSuffix)
        {
            return true;
        }

        public bool EnableUserAccount(string szUPN, string szOU)
        {
            return true;
        }

        public bool DisableUserAccount(string szUPN, string szOU)
        {
            return true;
        }
        #endregion HCOrgUnit operations


        #region Utility functions
        /// <summary>
        /// GetAllMailboxWithProtocolDetails Retrieves all the mailbox for a specific organization with it's protocol
        /// </summary>
        /// <param name="szOrgOU"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public string GetAllMailboxWithProtocolDetails(string szOrgOU, out int count)
        {
            // Zero and an empty string are set first, so the out parameter has a value on every
            // path.
            count = 0;
            string strMailboxesList = string.Empty;
            try
            {
                // szOrgOU is relative to szDomainDN, as in GetExchangeUsers.
                DirectoryEntry domainRootEntry = new DirectoryEntry(@"LDAP://" + m_szDC + "/" + szOrgOU + "," + szDomainDN);
                if (domainRootEntry == null)
                {
                    return null;
                }

                DirectorySearcher objSearchADObjects;
                objSearchADObjects = new DirectorySearcher(domainRootEntry);
                // Matches every user object, mail-enabled or not, unlike the mailnickname filter
                // used in GetExchangeUsers.
                objSearchADObjects.Filter = "(&(Objectcategory=user)(objectClass=user))";
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_SAMACCOUNNTNAME);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_PROTOCOL_SETTINGS);
                // Asked for by literal name instead of through an ADOUser constant.
                objSearchADObjects.PropertiesToLoad.Add("DistinguishedName");
                // Subtree scope counts users in child OUs of the organization too.
                objSearchADObjects.SearchScope = System.DirectoryServices.SearchScope.Subtree;
                SearchResultCollection results = objSearchADObjects.FindAll();

                if (results == null) return null;
                // count is filled before the zero test, so a caller that gets null can still read
                // 0 here and know no users were found.
                count = results.Count;
                // Null on no users; the exception path also returns null but leaves count at zero
                // or the found count.
                if (count == 0) return null;


                // When users were found, the result is the string set up at the top of the method,
                // and the number of users comes back through count.
                return strMailboxesList;
            }
            catch (Exception ex)
            {
                // Failures surface only through m_szError and a null result.
                m_szError = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// This function returns all mailbox users within the Org OU with all the required settings which needs to be synced
        /// </summary>
        /// <param name="szOrgOU"></param>
        /// <returns></returns>
        public string GetMailboxSettingsForSync(string szOrgOU, out int count)
        {
            // Zero first so count has a value on every return path.
            count = 0;
            string strMailboxesList = string.Empty;
            try
            {
                // Base path built from the relative szOrgOU plus szDomainDN.
                DirectoryEntry domainRootEntry = new DirectoryEntry(@"LDAP://" + m_szDC + "/" + szOrgOU + "," + szDomainDN);
                if (domainRootEntry == null)
                {
                    return null;
                }
                DirectorySearcher objSearchADObjects;
                objSearchADObjects = new DirectorySearcher(domainRootEntry);
                // Any user object matches; mail-enabled status is not part of the filter.
                objSearchADObjects.Filter = "(&(Objectcategory=user)(objectClass=user))";
                // These loads shape the SearchResult handed to GetArchiveDetails. The per-entry
                // reads and writes below go through the DirectoryEntry instead.
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_SAMACCOUNNTNAME);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_MSEXCH_DISABLED_ARCHIVE_PROPERTY);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_MSEXCH_ARCHIVE_GUID);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_MSEXCH_DISABLED_ARCHIVE_DB);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_MSEXCH_ARCHIVE_NAME);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_MSEXCH_ARCHIVE_DB);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_MSEXCH_ARCHIVE_QUOTA);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_OMA_ADMIN_WIRELESS_ENABLE);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_MDB_OVER_HARD);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_HOMEMDB);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_MAILBOX_GUID);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_MSEXCH_RECIPIENT_TYPE_DETAILS);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_OBJECT_GUID);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_OBJECT_CLASS);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_OBJECT_CATEGORY);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_OTHER_FACSIMILE_TELEPHONE_NUMBER);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_OTHER_HOME_PHONE);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_OTHER_MOBILE);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_OTHER_TELEPHONE);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_PHISYICAL_DELIVERY_OFFICE_NAME);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_POSTAL_CODE);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_POST_O_BOX);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_PRIMARY_SMTP_ADDRESS);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_PROTOCOL_SETTINGS);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_PROXY_ADDRESS);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_SN);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_ST);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_STREET);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_STREET_ADDRESS);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_TELEPHONE_NUMBER);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_TITLE);
                objSearchADObjects.PropertiesToLoad.Add(ADOUser.ATT_USER_ACCOUNT_CONTROL);
                objSearchADObjects.SearchScope = System.DirectoryServices.SearchScope.Subtree;
                // No PageSize is set here, unlike the paged search in GetExchangeUsers, so the
                // number of results is bounded by the server's per-query limit.
                SearchResultCollection results = objSearchADObjects.FindAll();

                if (results == null) return null;
                // Count is reported before the zero check, so 0 comes back alongside the null
                // result.
                count = results.Count;
                if (count == 0) return null;

                DirectoryEntry mailbox;
                foreach (SearchResult result in results)
                {
                    // Binds a writable DirectoryEntry for this result. The archive checks and the
                    // attribute clearing both act on this bound object.
                    mailbox = result.GetDirectoryEntry();
                    if (mailbox == null) continue;
                    // Reset for every user, so archive details from one mailbox never carry over
                    // to the next.
                    ArchiveMailbox oAchiveMbx = null;

                    // A disabled-archive value on the entry sends the result to GetArchiveDetails.
                    if (mailbox.Properties[ADOUser.ATT_MSEXCH_DISABLED_ARCHIVE_PROPERTY].Value != null)
                    {
                        oAchiveMbx = GetArchiveDetails(result);
                        if (oAchiveMbx != null)
                        {
                            // The mailbox GUID is read as a byte array and converted with GetGUID.
                            // If the attribute is absent, Value is null and the cast passes null
                            // through.
                            oAchiveMbx.SPParentMbxGuid = GetGUID((byte[])mailbox.Properties[ADOUser.ATT_MAILBOX_GUID].Value);
                        }
                    }
                    // Checked independently of the disabled-archive test. When both attributes are
                    // set, GetArchiveDetails runs twice and only the second result is kept.
                    if (mailbox.Properties[ADOUser.ATT_MSEXCH_ARCHIVE_GUID].Value != null)
                    {
                        oAchiveMbx = GetArchiveDetails(result);
                        if (oAchiveMbx != null)
                        {
                            oAchiveMbx.SPParentMbxGuid = GetGUID((byte[])mailbox.Properties[ADOUser.ATT_MAILBOX_GUID].Value);
                        }
                    }
                    if (oAchiveMbx != null)
                    {
                        // Copies the ATT_OM_OBJECT_ID value from the user entry onto the archive's
                        // LDAPObject. Nothing here commits that object.
                        oAchiveMbx.LDAPObject.Properties[ADOUserSP.ATT_OM_OBJECT_ID].Value = mailbox.Properties[ADOUserSP.ATT_OM_OBJECT_ID].Value;
                    }

                    // Only attributes on the sync whitelist are touched, and only those the entry
                    // actually holds, per the Contains test below.
                    foreach (string strProperty in ADProperties.arryMailPropsSyncWhiteList)
                    {
                        if (mailbox.Properties.Contains(strProperty) == false)
                        {

                            continue;
                        }
                        // The OCS-enabled attribute is left in place even when it is on the
                        // whitelist.
                        if (strProperty == ADOUserOCS.ATT_OCS_USER_ENABLED) continue;
                        // Clears every value of the attribute, then commits straight away. Each
                        // attribute is written back in its own round trip, so a failure partway
                        // leaves earlier clears committed and jumps to the catch.
                        mailbox.Properties[strProperty].Clear();
                        mailbox.CommitChanges();
                    }
                    // Releases the per-user entry before the next result is bound. An exception
                    // earlier in the loop skips this for the current entry.
                    mailbox.Close();
                    mailbox.Dispose();
                }
                // Reached after every user has been processed; the result carries no per-user
                // data, and the user count is in count.
                return strMailboxesList;
            }
            catch (Exception ex)
            {
                // Reached on the first failure in any user; users handled before it keep their
                // committed changes.
                m_szError = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Called from GetMailboxSettingsForSync with the SearchResult of a user that carries
        /// archive attributes.
        /// </summary>
        protected ArchiveMailbox GetArchiveDetails(SearchResult srUser)
        {
            return null;
        }

        /// <summary>
        /// Turns a raw GUID byte array, such as msExchMailboxGUID, into its string form for
        /// ArchiveMailbox.SPParentMbxGuid.
        /// </summary>
        protected string GetGUID(byte[] byteArray)
        {
            return null;
        }

        /// <summary>
        /// Reads a single-valued attribute from a SearchResult as a string. GetExchangeUsers uses
        /// it for sAMAccountName.
        /// </summary>
        protected string GetSRPropertyStr(SearchResult sr, string szProperty)
        {
            return null;
        }

        protected List<string> GetSRPropertyStrMV(SearchResult sr, string szProperty)
        {
            return null;
        }

        protected byte[] GetSRPropertyByteArr(SearchResult sr, string szProperty)
        {
            return null;
        }

        /// <summary>
        /// Escapes a value for use inside an LDAP search filter, replacing the five characters that
        /// have meaning in filter syntax with a backslash and two hex digits. For example, "R&amp;D
        /// (EU)*" becomes "R&amp;D \28EU\29\2a".
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            // Null or empty input is returned unchanged, so a null domain name still reaches the
            // filter as "OU=".
            if (string.IsNullOrEmpty(value)) return value;
            StringBuilder escaped = new StringBuilder();
            // Each input character is looked at once, and the output is never rescanned, so the
            // backslashes this method adds are not escaped again. A backslash already in the input
            // is escaped, though: "\2a" becomes "\5c2a" and matches those three characters
            // literally.
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    // An embedded NUL is written as "\00" so it cannot end the filter string
                    // early.
                    case '\0': escaped.Append("\\00"); break;
                    // All other characters, including '&', '|', '=' and non-ASCII letters, are
                    // copied as they are. They carry no special meaning inside an attribute value.
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }
        #endregion Utility functions


        #region SharePoint Extensions

        public bool SPCreateOrgUnit(string szOUPath)
        {
            return true;
        }

        public bool SPCheckOrgUnitExists(string szOUPath)
        {
            return true;
        }

        public string SPCreateUser(string OUpath, string SiteName, string UserName, string UserPassword)
        {
            return null;
        }

        public bool SPDeleteUser(string OUpath, string UserName)
        {
            return true;
        }

        public bool SPSetSPUserCustomAttribute(string szUserName, string OUPath)
        {
            return true;
        }

        public bool SPClearSPUserCustomAttribute(string szUserName, string szOUPath)
        {
            return true;
        }

        public string SPGetSPUserCustomAttribute(string szUserName, string OUPath)
        {
            return null;
        }

        public bool SPIsSPUser(string szUserName, string OUPath)
        {
            return true;
        }

        public bool SPDeleteSharePointUsers(string szOUPath, bool bIsExchangeEnabled, ArrayList alUsers)
        {
            return true;
        }

        public bool SPDeleteSharePointSubsiteUsers(string szOUPath, bool bIsExchangeEnabled, ArrayList alUsers)
        {
            return true;
        }

        public string SPGetUserUPN(string szUserName, string OUPath, string szSiteName)
        {
            return null;
        }

        public bool SPIsDynamicsCrmUser(string szUserName, string szOUPath)
        {
            return true;
        }

        public string SPGetUserNameFromDomainUserName(string szDomainUserName, string szOUPath)
        {
            return null;
        }

        public bool SPIsOCSUser(string szOCSUser, string szOUPath)
        {
            return true;
        }

        public ArrayList SPGetOCSUsers(string szOUPath)
        {
            return null;
        }

        public ArrayList SPGetExchangeUsers(string szOUPath)
        {
            return null;
        }

        public ArrayList SPGetDynamicsCrmUsers(string szOUPath)
        {
            return null;
        }

        public ArrayList SPGetOUUsers(string szOUpath)
        {
            return null;
        }

        #endregion sharepoint extensions


        #region Archive

        /// <summary>
        /// Takes the public-folder mailbox DN and the DN of the OU it should be placed under.
        /// </summary>
        public bool MovePFMailbox(string szPFMailboxDN, string szTargetOU)
        {
            return true;
        }

        #endregion Archive

        /// <summary>
        /// nResultCount and szSearchValue are the paging size and search text for the
        /// service-disabled user listing.
        /// </summary>
        public ArrayList GetServiceDisabledOUUsers(string szOUpath, string serviceName, int nResultCount, string szSearchValue)
        {
            return null;
        }

        public ArrayList GetServiceDisabledOUGroups(string szOUpath, string serviceName, int nResultCount, string szSearchValue, string szListType)
        {
            return null;
        }

        public bool SPSetUserPasswordWithNeverExpires(string userName, string OUPath, string password)
        {
            return true;
        }

        public int SPGetDomainOUChildrenCount(string szOUPath)
        {
            return 0;
        }

        public bool SPCheckUserExists(string userName, string szOUPath)
        {
            return true;
        }

        public bool SPDeleteOrgUnit(string szOUPath, string szRootOU)
        {
            return true;
        }

        public bool SPSetPasswordNeverExpires(string userName, string OUPath)
        {
            return true;
        }

        public string CreateUser(string OUName, string ParentOUName, string UserName, string UserPassword)
        {
            return null;
        }

        public string CreateUser(string OUName, string ParentOUName, string UserName, string UserPassword, string szFirstName, string szLastName)
        {
            return null;
        }

        public bool DeleteUser(string OUName, string ParentOUName, string UserName)
        {
            return true;
        }

        public bool DeleteObject(string szDN)
        {
            return true;
        }

        public bool DeleteContact(string OUName, string ParentOUName, string ContactName)
        {
            return true;
        }

        public string GetSAMAccountName(string UPN, string CredentialUserName, string CredentialPSWD)
        {
            return null;
        }

        public string TranslateDNToNetBios(string szDN)
        {
            return null;
        }

        public bool CheckResellerExists(string ResellerName)
        {
            return true;
        }

        public ArrayList GetOUUsers(string ResellerName, string szSiteName)
        {
            return null;
        }

        public bool SetSPUserCustomAttribute(string szUserDN)
        {
            return true;
        }

        public bool SetSPUserCustomAttribute(string szUserName, string szSiteName)
        {
            return true;
        }

        public bool ClearSPUserCustomAttribute(string szUserName, string szSiteName)
        {
            return true;
        }

        public string GetSPUserCustomAttribute(string szUserName, string szSiteName)
        {
            return null;
        }

        public ArrayList GetSharePointUsers(string szOUPath)
        {
            return null;
        }

        public bool IsSPUser(string szUserDN)
        {
            return true;
        }

        public bool IsSPUser(string szUserName, string szSiteName)
        {
            return true;
        }

        public bool DeleteSharePointUsers(string szSiteName, bool bIsExchangeEnabled)
        {
            return true;
        }

        public bool DeleteSharePointSubsiteUsers(string szSiteName, bool bIsExchangeEnabled, string szUsers)
        {
            return true;
        }

        public string GetUserUPN(string szUserName, string szSiteName)
        {
            return null;
        }

        public string GetUserUPNByCN(string szUserName, string szOUPath)
        {
            return null;
        }

        public string GetDomainUserName(string szUser, string szSiteName)
        {
            return null;
        }

        public ArrayList GetDynamicsCrmUsers(string szSiteName)
        {
            return null;
        }

        public bool SetCRMUserCustomAttribute(string szUserDN)
        {
            return true;
        }

        public bool SetCRMUserCustomAttribute(string szUserName, string szSiteName)
        {
            return true;
        }

        public bool ClearCRMUserCustomAttribute(string szUserDN)
        {
            return true;
        }

        public string GetCRMUserCustomAttribute(string szUserDN)
        {
            return null;
        }

        public bool IsDynamicsCrmUser(string szUserDN)
        {
            return true;
        }

        public string GetUserNameFromDomainUserName(string szDomainUserName, string szOUPath)
        {
            return null;
        }

        public string GetUserNameFromLoginName(string szLoginName, string szOUPath)
        {
            return null;
        }

        public string GetNonCRMUsers(string szOUPath)
        {
            return null;
        }

        private string GetPropertyString(string propertyName, PropertyCollection properties)
        {
            return null;
        }

        public bool DeleteCRMUsers(string szOUPath, bool bIsExchangeEnabled, ArrayList alUsers)
        {
            return true;
        }

        public bool IsLyncUser(string szUserDN)
        {
            return true;
        }

        public ArrayList GetLyncUsers(string szSIPDomain)
        {
            return null;
        }

        public string GetOCSDomains()
        {
            return null;
        }

        public bool CheckOCSDomainExists(string szOCSDomainName)
        {
            return true;
        }

        public bool AddDomain(string szOCSDomainName)
        {
            return true;
        }

        public bool DeleteDomain(string szOCSDomainName)
        {
            return true;
        }

        public string GetMSRtcSIPGlobalContainer()
        {
            return null;
        }

        public string GetLCServiceslObjectDN()
        {
            return null;
        }

        public bool CreateOrgChildOU(string szOUName, string szParentOUDn)
        {
            return true;
        }

        public string FormatObjPath(string szObjDn)
        {
            return null;
        }

        public string FormatOrgOUChildPath(string szChildOUName)
        {
            return null;
        }

        public bool CheckObjectExists(string szObjDN)
        {
            return true;
        }

        public bool IsExchangeMailboxEnabled(string szUserDn)
        {
            return true;
        }

        public bool MoveADObject(string szObjDn, string szTargetOUDn)
        {
            return true;
        }

        public ArrayList GetAllOrgUserGroups(string szUserDn, string szOrgDN)
        {
            return null;
        }

        public string GetOrgUserDistributionGroups(string szUserDn, string szOrgDN)
        {
            return null;
        }

        public static string GetEmailIdFromUserSID(string szUserSID, string szOrgDN)
        {
            return null;
        }

        public bool PrepareUserForHEMailbox(string szUserDn, string msExchCU, string msExchOURoot, string szPrimaryEmailID, bool bIsUser)
        {
            return true;
        }

        public string GetNonExchangeOUUsers(string szOrgUsersOUDN)
        {
            return null;
        }

        /// <summary>
        /// Static, so callers can bind an arbitrary LDAP path without an instance and without the
        /// m_szDC/szDomainDN state.
        /// </summary>
        public static DirectoryEntry GetDEObject(string szLdapPath)
        {
            return null;
        }

        public string FormatPath(string szOCSUser, string szOCSDomainName, string szReseller)
        {
            return null;
        }

        public string FormatPath(string szOCSDomainName, string szReseller)
        {
            return null;
        }

        public string FormatPath(string szReseller)
        {
            return null;
        }
    }
}
