/*
 * Reads and changes Active Directory entries over plain LDAP. It creates, lists and tree-deletes
 * organizational units, finds users by account name, UPN or mail, writes account expiry and
 * account-control values, and lists users without a mailbox database and groups without a mail
 * address. Every directory operation goes through Ldap, which opens a fresh connection, binds with
 * the stored admin credentials, runs the given action and disconnects, so no connection outlives a
 * call. Server, root OU and credentials come from the four-argument constructor or Connect. Most
 * methods that reach the directory catch exceptions, keep the message in a shared error field read
 * through ErrorAD, and return false or null instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.DirectoryServices;
using System.Xml;
using System.Security.Principal;
using ActiveDs;
using System.Runtime.InteropServices;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Worker.ExchangeServer.Generic;
using BRARENEX.Common.Constants.ActiveDirectory;

namespace BRARENEX.Worker.ExchangeServer.AD
{
    /// <summary>
    /// Holds only connection settings and the last error text, never an open connection. Calls on
    /// one instance share the error field, so reading ErrorAD after a failure gives the message of
    /// the most recent failing call on that instance.
    /// </summary>
    public class ADManager
    {
        #region Private member variables

        /// <summary>
        /// May hold several domain controllers separated by commas. Ldap trims and uses only the
        /// first one, so "dc1, dc2" connects to "dc1".
        /// </summary>
        protected string m_szADServer   = string.Empty;
        /// <summary>
        /// Bind name passed unchanged to every LDAP bind. Any form the server accepts for a simple
        /// bind works here, such as a DN or a UPN.
        /// </summary>
        protected string m_szADAdmin    = string.Empty;
        protected string m_szADPassword = string.Empty;
        /// <summary>
        /// Default parent for CreateOrgUnit and default search base for GetChildOUs. When it is
        /// empty, both fall back to the domain's naming context, which is looked up from the
        /// server.
        /// </summary>
        protected string m_szRootOUDN = string.Empty;
        /// <summary>
        /// Written only in catch blocks, so a successful call never clears it. A stale message from
        /// an earlier failure stays readable until the next failure overwrites it.
        /// </summary>
        protected string m_szError = string.Empty;

        #endregion
        #region User Properties

        /// <summary>
        /// LDAP attribute names, kept as public constants so callers can name attributes without
        /// literal strings. Each value is passed to the directory exactly as written here.
        /// </summary>
        public const  string AlternateEmailAddress                      = "alternateEmailAddress";
        public const  string Assistant                                  = "assistant";
        public const  string AuthOrig                                   = "authOrig";
        public const  string C                                          = "c";
        public const  string Cn                                         = "cn";
        public const  string Co                                         = "co";
        public const  string CodePage                                   = "codePage";
        public const  string Company                                    = "company";
        public const  string CountryCode                                = "countryCode";
        public const  string Department                                 = "department";
        public const  string Description                                = "description";
        public const  string DisplayName                                = "displayName";
        public const  string DistinguishedName                          = "distinguishedName";
        public const  string DesktopProfile                             = "desktopProfile";
        public const  string EmployeeID                                 = "employeeID";
        public const  string EmployeeNumber                             = "employeeNumber";
        public const string EmployeeType                                = "employeeType";
        public const string ExtensionAttribute1                         = "extensionAttribute1";
        public const string ExtensionAttribute2                         = "extensionAttribute2";
        public const string ExtensionAttribute3                         = "extensionAttribute3";
        public const string ExtensionAttribute4                         = "extensionAttribute4";
        public const string ExtensionAttribute5                         = "extensionAttribute5";
        public const string ExtensionAttribute6                         = "extensionAttribute6";
        public const string ExtensionAttribute7                         = "extensionAttribute7";
        public const string ExtensionAttribute8                         = "extensionAttribute8";
        public const string ExtensionAttribute9                         = "extensionAttribute9";
        public const string ExtensionAttribute10                        = "extensionAttribute10";
        public const string ExtensionAttribute11                        = "extensionAttribute11";
        public const string ExtensionAttribute12                        = "extensionAttribute12";
        public const string ExtensionAttribute13                        = "extensionAttribute13";
        public const string ExtensionAttribute14                        = "extensionAttribute14";
        public const string ExtensionAttribute15                        = "extensionAttribute15";
        public const string FacsimileTelephoneNumber                    = "facsimileTelephoneNumber";
        public const string GenerationQualifier                         = "generationQualifier";
        public const string GivenName                                   = "givenName";
        public const string GroupType                                   = "groupType";
        public const string HomePhone                                   = "homePhone";
        public const string Info                                        = "info";
        public const string Initials                                    = "initials";
        public const string IpPhone                                     = "ipPhone";
        public const string IsContact                                   = "IsContact";
        public const string IsDisabled                                  = "isDisabled";
        public const string JpegPhoto                                   = "jpegPhoto";
        public const string L                                           = "l";
        public const string Location                                    = "location";
        public const string LegacyExchangeDN                            = "LegacyExchangeDN";
        public const string Mail                                        = "mail";
        public const string MailNickname                                = "mailNickname";
        public const string Manager                                     = "manager";
        public const string Members                                     = "member";
        public const string MiddleName                                  = "MiddleName";
        public const string Mobile                                      = "mobile";
        public const string MsExchArchiveGUID                           = "msExchArchiveGUID";
        public const string MsExchArchiveName                           = "msExchArchiveName";
        public const string MsExchArchiveStatus                         = "msExchArchiveStatus";
        public const string MsExchAssistantName                         = "msExchAssistantName";
        public const string MsExchAuditAdmin                            = "msExchAuditAdmin";
        public const string MsExchAuditDelegate                         = "msExchAuditDelegate";
        public const string MsExchAuditDelegateAdmin                    = "msExchAuditDelegateAdmin";
        public const string MsExchAuditOwner                            = "msExchAuditOwner";
        public const string MsExchBlockedSendersHash                    = "msExchBlockedSendersHash";
        public const string MsExchBypassAudit                           = "msExchBypassAudit";
        public const string MsExchBypassModerationFromDLMembersLink     = "msExchBypassModerationFromDLMembersLink";
        public const string MsExchBypassModerationLink                  = "msExchBypassModerationLink";
        public const string MsExchDelegateListLink                      = "msExchDelegateListLink";
        public const string MsExchELCExpirySuspensionEnd                = "msExchELCExpirySuspensionEnd";
        public const string MsExchELCExpirySuspensionStart              = "msExchELCExpirySuspensionStart";
        public const string MsExchELCMailboxFlags                       = "msExchELCMailboxFlags";
        public const string MsExchEnableModeration                      = "msExchEnableModeration";
        public const string MsExchExtensionCustomAttribute1             = "msExchExtensionCustomAttribute1";
        public const string MsExchExtensionCustomAttribute2             = "msExchExtensionCustomAttribute2";
        public const string MsExchExtensionCustomAttribute3             = "msExchExtensionCustomAttribute3";
        public const string MsExchExtensionCustomAttribute4             = "msExchExtensionCustomAttribute4";
        public const string MsExchExtensionCustomAttribute5             = "msExchExtensionCustomAttribute5";
        public const string MsExchGroupDepartRestriction                = "MsExchGroupDepartRestriction";
        public const string MsExchGroupJoinRestriction                  = "MsExchGroupJoinRestriction";
        public const string MsExchHideFromAddressLists                  = "msExchHideFromAddressLists";
        public const string MsExchImmutableId                           = "msExchImmutableID";
        public const string MsExchLitigationHoldDate                    = "msExchLitigationHoldDate";
        public const string MsExchLitigationHoldOwner                   = "msExchLitigationHoldOwner";
        public const string MsExchMailboxAuditEnable                    = "msExchMailBoxAuditEnable";
        public const string MsExchMailboxAuditLogAgeLimit               = "msExchMailBoxAuditLogAgeLimit";
        public const string MsExchMailboxGuid                           = "msExchMailboxGUID";

        public const string MsExchModeratedByLink                       = "msExchModeratedByLink";
        public const string MsExchModerationFlags                       = "msExchModerationFlags";
        public const string MsExchRecipientDisplayType                  = "msExchRecipientDisplayType";
        public const string MsExchRecipientTypeDetails                  = "msExchRecipientTypeDetails";
        public const string MsExchRemoteRecipientType                   = "msExchRemoteRecipientType";
        public const string MsExchRequireAuthToSendTo                   = "msExchRequireAuthToSendTo";
        public const string MsExchResourceCapacity                      = "msExchResourceCapacity";
        public const string MsExchResourceDisplay                       = "msExchResourceDisplay";
        public const string MsExchResourceMetaData                      = "msExchResourceMetadata";
        public const string MsExchResourceSearchProperties              = "msExchResourceSearchProperties";
        public const string MsExchRetentionComment                      = "msExchRetentionComment";
        public const string MsExchRetentionURL                          = "msExchRetentionURL";
        public const string MsExchSafeRecipientsHash                    = "msExchSafeRecipientsHash";
        public const string MsExchSafeSendersHash                       = "msExchSafeSendersHash";
        public const string MsExchSenderHintTranslations                = "msExchSenderHintTranslations";
        public const string MsExchTeamMailboxOwners                     = "msExchTeamMailboxOwners";
        public const string MsExchTeamMailboxSharepointLinkedby         = "msExchTeamMailboxSharepointLinkedby";
        public const string MsExchTeamMailboxSharepointURL              = "msExchTeamMailboxSharepointURL";
        public const string MsExchUCVoiceMailSettings                   = "msExchUCVoicemailSettings";
        public const string MsExchUsageLocation                         = "msExchUsageLocation";
        public const string MsOrg_IsOrganizational                      = "msOrg-IsOrganizational";
        public const  string MsExchArchiveQuota                         = "msExchArchiveQuota";
        public const  string MsExchDisabledArchiveDatabaseLink          = "msExchDisabledArchiveDatabaseLink";
        public const  string MsExchDisabledArchiveGUID                  = "msExchDisabledArchiveGUID";
        public const  string MsExchOmaAdminWirelessEnable               = "msExchOmaAdminWirelessEnable";
        public const  string MsExchArchiveDatabaseLink                  = "msExchArchiveDatabaseLink";
        public const  string MDBOverHardQuotaLimit                      = "mDBOverHardQuotaLimit";
        public const  string HomeMDB                                    = "homeMDB";
        public const string MsRTCSIP_DeploymentLocator                  = "msRTCSIP-DeploymentLocator";
        public const string MsRTCSIP_Line                               = "msRTCSIP-Line";
        public const string MsRTCSIP_OptionFlags                        = "msRTCSIP-OptionFlags";
        public const string MsRTCSIP_PrimaryUserAddress                 = "msRTCSIP-PrimaryUserAddress";
        public const string MsRTCSIP_UserEnabled                        = "msRTCSIP-UserEnabled";

        public const  string Name                                       = "name";
        public const  string NewUserEmailSent = "newUserEmailSent";
        public const  string O = "o";
        public const  string OoFReplyToOriginator = "oOFReplyToOriginator";
        public const  string Ou = "ou";
        public const string ObjectGUID                                  = "objectGUID";
        public const string ObjectClass                                 = "objectClass";
        public const string ObjectCategory                              = "objectCategory";
        public const  string OtherFacsimileTelephoneNumber              = "otherFacsimileTelephoneNumber";
        public const  string OtherHomePhone                             = "otherHomePhone";
        public const string OtherIpPhone                                = "otherIPPhone";
        public const  string OtherMobile                                = "otherMobile";
        public const  string OtherPager                                 = "otherPager";
        public const  string OtherTelephone                             = "otherTelephone";
        public const  string Pager                                      = "pager";
        public const  string Photo                                      = "photo";
        public const  string PhysicalDeliveryOfficeName                 = "physicalDeliveryOfficeName";
        public const  string PostalCode                                 = "postalCode";
        public const  string PostOfficeBox                              = "postOfficeBox";
        public const  string PreferredLanguage                          = "preferredLanguage";
        public const  string ProvisionOffice365                         = "provisionOffice365";
        public const string ProxyAddresses                              = "proxyAddresses";
        public const  string PublicDelegates                            = "publicDelegates";
        public const  string ReportToOriginator                         = "reportToOriginator";
        public const  string ReportToOwner = "reportToOwner";
        public const  string ResetDelta = "resetDelta";
        public const  string Role = "role";
        public const  string SAMAccountName = "sAMAccountName";
        public const  string Site = "site";
        public const  string Sn = "sn";
        public const  string St = "st";
        public const  string Street = "street";
        public const  string StreetAddress = "StreetAddress";
        public const  string TargetAddress = "targetAddress";
        public const  string TelephoneAssistant = "telephoneAssistant";
        public const  string TelephoneNumber = "telephoneNumber";
        public const  string ThumbnailPhoto = "thumbnailPhoto";
        public const  string Title = "title";
        public const  string Uid= "uid";
        public const  string UnAuthOrig = "unAuthOrig";
        public const  string Url = "url";
        public const  string UserAccountControl = "userAccountControl";
        public const  string UserLookupConfirm = "UserLookupConfirm";
        public const  string UserPrincipalName = "UserPrincipalName";
        public const  string WhenChanged = "whenChanged";
        public const  string WwwHomePage = "wwwHomePage";
        #endregion

        #region Properties

        /// <summary>
        /// Message of the last caught exception, or empty if no call on this instance has failed
        /// yet. Check it only after a method has returned false or null.
        /// </summary>
        public string ErrorAD
        {
            get { return m_szError; }
        }

        public string RootDomainDN
        {
            // Each read opens its own connection and asks the server for the naming context. On
            // failure the getter returns null and sets ErrorAD.
            get { return GetADDomainDN(); }
            set { }
        }

        #endregion

        #region CTOR

        /// <summary>
        /// Leaves every setting empty, so the four-argument Connect must run before any directory
        /// call can reach a server.
        /// </summary>
        public ADManager()
        {
        }

        /// <summary>
        /// Only stores the settings. Nothing contacts the server until a method runs, so bad values
        /// surface as failures of the first call rather than here.
        /// </summary>
        public ADManager(string szADServer, string szRootOUDn, string szADAdmin, string szADPassword)
        {
            m_szADServer = szADServer;
            m_szRootOUDN = szRootOUDn;
            m_szADAdmin = szADAdmin;
            m_szADPassword = szADPassword;
        }

        #endregion


        /// <summary>
        /// Runs an action on an LDAP connection (port 389) to the domain controller, bound as the
        /// admin; the first of several comma-separated controllers is taken.
        /// </summary>
        private void Ldap(Action<Novell.Directory.Ldap.LdapConnection> action, string szServer = null)
        {
            // A new connection is made per call, so concurrent calls on one instance never share
            // socket state.
            Novell.Directory.Ldap.LdapConnection connection = new Novell.Directory.Ldap.LdapConnection();
            try
            {
                // Uses the override server when given, else the stored list. Either way, only the
                // first comma-separated entry is used, trimmed of spaces, and the connection is
                // plain LDAP on port 389.
                connection.Connect((szServer ?? m_szADServer).Split(',')[0].Trim(), 389);
                // A rejected bind throws here, before the action runs. The exception passes
                // through to the caller's catch, which is how bad credentials become a false or
                // null result.
                connection.Bind(m_szADAdmin, m_szADPassword);
                // Runs while the connection is bound. Anything the action throws propagates only
                // after the finally block has disconnected.
                action(connection);
            }
            finally
            {
                // The check matters when Connect itself threw, because then there is no connection
                // to close.
                if (connection.Connected)
                    connection.Disconnect();
            }
        }

        /// <summary>The DN of the user under the OU whose account name, UPN or mail address is the identity.</summary>
        private string FindUserDn(Novell.Directory.Ldap.LdapConnection connection, string szOUDn, string szUserIdentity)
        {
            // The identity is escaped once and reused in all three alternatives, so a "*" in it
            // matches only a literal asterisk.
            string id = EscapeFilter(szUserIdentity);
            // An empty OU means the whole domain. That lookup opens a second connection while this
            // one is still bound. The subtree search matches any user object whose sAMAccountName,
            // userPrincipalName or mail equals the identity, and it requests only the DN.
            Novell.Directory.Ldap.LdapSearchResults results = connection.Search(string.IsNullOrEmpty(szOUDn) ? GetADDomainDN() : szOUDn,
                Novell.Directory.Ldap.LdapConnection.SCOPE_SUB, "(&(objectCategory=person)(objectClass=user)(|(sAMAccountName=" + id + ")(userPrincipalName=" + id + ")(mail=" + id + ")))",
                new[] { "distinguishedName" }, false);
            // No match becomes an exception carrying the identity in its message. The calling
            // methods catch it and surface the text through ErrorAD.
            if (!results.hasMore())
                throw new Exception("The user " + szUserIdentity + " does not exist");
            // Only the first result is used. If the identity matches two users, for example one
            // user's mail equals another's account name, the server's order decides which DN comes
            // back.
            return results.next().DN;
        }

        /// <summary>
        /// Finds the user's DN and replaces the attribute on the same connection, so both steps use
        /// one bind. The replace leaves exactly the one given value on the attribute. Returns false
        /// with ErrorAD set if the user is missing or the modify is refused.
        /// </summary>
        private bool SetUserAttribute(string szOUDn, string szUserIdentity, string attribute, string value)
        {
            try
            {
                Ldap(connection => connection.Modify(FindUserDn(connection, szOUDn, szUserIdentity),
                    new Novell.Directory.Ldap.LdapModification(Novell.Directory.Ldap.LdapModification.REPLACE, new Novell.Directory.Ldap.LdapAttribute(attribute, value))));
                return true;
            }
            catch (Exception ex)
            {
                m_szError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns null rather than throwing when the entry lacks the attribute. This lets callers
        /// chain fallbacks with ??, as SearchRecipients does.
        /// </summary>
        private static string Attribute(Novell.Directory.Ldap.LdapEntry entry, string name)
        {
            Novell.Directory.Ldap.LdapAttribute attribute = entry.getAttribute(name);
            return attribute == null ? null : attribute.StringValue;
        }

        /// <summary>Escapes the characters of a filter value that carry meaning in LDAP filters (RFC 4515).</summary>
        private static string EscapeFilter(string value)
        {
            // The backslash is replaced first so the backslashes added by the later replacements
            // are not escaped again. For example, "a*(b" becomes "a\2a\28b". Null is treated as an
            // empty string.
            return (value ?? string.Empty).Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }

        /// <summary>The entries under the OU that the filter matches, as recipients; null on failure.</summary>
        private ExchangeRecipientListPDto SearchRecipients(string szOUDn, string filter, string recipientType)
        {
            // Builds the whole list inside one connection. If any step throws, the partly filled
            // list is discarded and null is returned with ErrorAD set.
            try
            {
                // The DTO records the OU that was searched, unchanged.
                ExchangeRecipientListPDto list = new ExchangeRecipientListPDto { OrganizationOU = szOUDn };
                Ldap(connection =>
                {
                    // A subtree search, so matches in nested OUs are included. Only five
                    // attributes are requested, which is all the recipient DTO is filled from.
                    Novell.Directory.Ldap.LdapSearchResults results = connection.Search(szOUDn, Novell.Directory.Ldap.LdapConnection.SCOPE_SUB, filter,
                        new[] { "cn", "displayName", "sAMAccountName", "userPrincipalName", "mail" }, false);
                    while (results.hasMore())
                    {
                        Novell.Directory.Ldap.LdapEntry entry = results.next();
                        // The address falls back from mail to userPrincipalName, and the display
                        // name from displayName to cn. For an entry with no mail but a UPN of
                        // "a@b", the address is "a@b". Every recipient gets the same type string
                        // passed in by the caller.
                        list.ExchangeRecipients.Add(new ExchangeRecipientPDto(Attribute(entry, "mail") ?? Attribute(entry, "userPrincipalName"), Attribute(entry, "displayName") ?? Attribute(entry, "cn"))
                            { Name = Attribute(entry, "cn"), DistinguishedName = entry.DN, SamAccountName = Attribute(entry, "sAMAccountName"), RecipientType = recipientType });
                    }
                });
                // Count is set once, after the loop, so it always equals the number of recipients
                // added.
                list.Count = list.ExchangeRecipients.Count;
                return list;
            }
            catch (Exception ex)
            {
                m_szError = ex.Message;
                return null;
            }
        }

        #region Public Functions

        /// <summary>
        /// Opens, binds and disconnects with an empty action. A true result only shows that the
        /// server answered and accepted the credentials at that moment.
        /// </summary>
        public bool Connect()
        {
            try
            {
                Ldap(connection => { });
                return true;
            }
            catch (Exception ex)
            {
                m_szError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The new settings are stored before the test, so they stay in place even when the test
        /// fails and this returns false.
        /// </summary>
        public bool Connect(string szADServer, string szRootOUDn, string szADAdmin, string szADPassword)
        {
            m_szADServer = szADServer;
            m_szRootOUDN = szRootOUDn;
            m_szADAdmin = szADAdmin;
            m_szADPassword = szADPassword;
            return Connect();
        }

        public bool CheckObjectExists(HCOrgUnit.objectClass objectCls, string szObjectName, string szOUDn)
        {
            return true;
        }

        /// <summary>
        /// Reads just the DN attribute of the entry. Only a no-such-object result maps to false.
        /// Any other LDAP error, or a bind failure, propagates to the caller instead of setting
        /// ErrorAD.
        /// </summary>
        public bool CheckObjectExists(string szObjDN)
        {
            try
            {
                Ldap(connection => connection.Read(szObjDN, new[] { "distinguishedName" }));
                return true;
            }
            catch (Novell.Directory.Ldap.LdapException ex) when (ex.ResultCode == Novell.Directory.Ldap.LdapException.NO_SUCH_OBJECT)
            {
                return false;
            }
        }

        /// <summary>
        /// The parent is the root OU, or the domain DN when no root OU is set. The domain lookup
        /// needs its own connection before the create runs.
        /// </summary>
        public bool CreateOrgUnit(string OUName)
        {
            return CreateOrgChildOU(OUName, string.IsNullOrEmpty(m_szRootOUDN) ? GetADDomainDN() : m_szRootOUDN);
        }

        /// <summary>
        /// The new entry's DN is "OU=" plus the name, a comma, and the parent DN. For example, name
        /// Sales under OU=Root,DC=corp gives OU=Sales,OU=Root,DC=corp. An existing OU of that name
        /// makes the add fail, which returns false with ErrorAD set.
        /// </summary>
        public bool CreateOrgChildOU(string szOUName, string szParentOUDn)
        {
            try
            {
                // The entry carries only its object class and ou value. The directory fills in the
                // rest.
                Novell.Directory.Ldap.LdapAttributeSet attributes = new Novell.Directory.Ldap.LdapAttributeSet();
                attributes.Add(new Novell.Directory.Ldap.LdapAttribute("objectClass", "organizationalUnit"));
                attributes.Add(new Novell.Directory.Ldap.LdapAttribute("ou", szOUName));
                Ldap(connection => connection.Add(new Novell.Directory.Ldap.LdapEntry("OU=" + szOUName + "," + szParentOUDn, attributes)));
                return true;
            }
            catch (Exception ex)
            {
                m_szError = ex.Message;
                return false;
            }
        }

        public bool CreateChildOUs(string szOrgOU)
        {
            return true;
        }

        public bool DeleteOrgUnit(string szOUDn)
        {
            try
            {
                // The tree delete control removes the OU with all below it in one request.
                Novell.Directory.Ldap.LdapConstraints constraints = new Novell.Directory.Ldap.LdapConstraints();
                // The control is marked critical, so a server that cannot apply it must refuse the
                // delete rather than ignore the control.
                constraints.setControls(new Novell.Directory.Ldap.LdapControl("1.2.840.113556.1.4.805", true, null));
                Ldap(connection => connection.Delete(szOUDn, constraints));
                return true;
            }
            catch (Exception ex)
            {
                m_szError = ex.Message;
                return false;
            }
        }

        public bool DeleteChildOUs(string szOrgOU)
        {
            return true;
        }

        public int GetOrgOUChildrenCount(string szOrgOU)
        {
            return 0;
        }

        public bool DeleteOrgOUChildren(string szOrgOU, bool bIsSharepointEnabled)
        {
            return true;
        }

        /// <summary>
        /// Check if the user exists. If user exists return true; else return false
        /// </summary>
        /// <param name="szUserName"> Security account manager (SAM) account name </param>
        /// <param name="szOUPath"> In which OU to search</param>
        /// <returns> Return bool</returns>
        public bool CheckUserExists(string szUserName, string szOUPath)
        {
            return true;
        }

        public bool DisableUserAccount(string szUPN, string szOUPath)
        {
            return true;
        }

        public bool EnableUserAccount(string szUPN, string szOUPath)
        {
            return true;
        }

        public bool SetUserPassword(string userDn, string password)
        {
            return true;
        }

        public bool SetUserPasswordWithNeverExpires(string userName, string szOUPath, string password)
        {
            return true;
        }

        public bool SetPasswordNeverExpires(string szUserDn, bool resetPasswordOnNextLogon = false, bool requirePassword = false)
        {
            return true;
        }

        public bool IsExchangeMailboxEnabled(string szUserName, string szOUPath)
        {
            return true;
        }

        public bool IsSPUser(string szUserDN)
        {
            return true;
        }

        public bool IsCommunicationUser(string szUserDN)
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
        /// <summary>
        /// Gets all groups of the user
        /// </summary>
        /// <param name="szUserDN"> User Distinguished name </param>
        /// <param name="szOUPath"> Search OU </param>
        /// <returns>List of distribution groups</returns>
        public ExchangeRecipientListPDto GetOrgUserDistributionGroups(string szUserDN, string szOUPath)
        {
            return null;
        }

        /// <summary>
        /// Gets the list of mailboxes from the ou for the sync
        /// Only user mailboxes have "Administrator" as value in "msExchUsageLocation".
        /// SharedMailbox does not have "msExchUsageLocation" property 
        /// </summary>
        /// <param name="szOrgOU">Ou path for the search</param>
        /// <param name="count">returns the count of mailboxes in teh OU</param>
        /// <returns>Returns the settings for the mailboxes</returns>
        public ExchangeSyncMailboxesListPDto GetMailboxSettingsForSync(string szOrgOU, DateTime syncLastRunTime, out int count)
        {
            count = 0;
            return null;
        }

        /// <summary>
        /// Gets the list of distribution groups from the ou for the sync
        /// </summary>
        /// <param name="szOrgOU">Ou path for the search</param>
        /// <param name="count">returns the count of groups in the OU</param>
        /// <returns>Returns the settings for the distribution groups</returns>
        public ExchangeDistributionGroupListPDto GetMailboxGroupsSettingsForSync(string szOrgOU, out int count)
        {
            count = 0;
            return null;
        }

        /// <summary>
        /// Adds User to the Organization Top-level OU Distribution list
        /// </summary>
        /// <param name="szUserDN">User Distinguished name</param>
        /// <param name="szOrgName">Organization Name</param>
        public bool AddUserToOrganizationDL(string szUserDN, string szOrgName, string szOrgOU)
        {
            return true;
        }

        public bool GetUserFeasibility(string szUserName, string szOUPath)
        {
            return true;
        }

        /// <summary>
        /// Returns recipients typed "User", or null with ErrorAD set if the search fails.
        /// </summary>
        public ExchangeRecipientListPDto GetNonExchangeOUUsers(string szOrgOU)
        {
            // Users without a mailbox database (homeMDB) have no mailbox.
            return SearchRecipients(szOrgOU, "(&(objectCategory=person)(objectClass=user)(!(homeMDB=*)))", "User");
        }

        public List<string> GetExchangeUsers(string szOrgOU, out int mailboxCount, int threashold)
        {
            mailboxCount = 0;
            return null;
        }

        /// <summary>
        /// accountExpires holds a Windows file time: 100-nanosecond intervals since 1601 UTC,
        /// written as a decimal string. The date is converted with ToFileTimeUtc before the shared
        /// single-attribute replace.
        /// </summary>
        public bool SetAccountExpiryDate(string szOrgOU, string szUserIdentity, DateTime expiryDateTime)
        {
            return SetUserAttribute(szOrgOU, szUserIdentity, "accountExpires", expiryDateTime.ToFileTimeUtc().ToString());
        }

        /// <summary>
        /// The expiryDateTime argument is not used for the lookup. It only fills the result's date
        /// when the account never expires.
        /// </summary>
        public ExchangeUpdateAccountExpiryDatePDto GetAccountExpiryDate(string szOrgOU, string szUserIdentity, DateTime expiryDateTime)
        {
            try
            {
                string value = null;
                // Finds the DN and reads accountExpires on one connection. The value is captured
                // by the lambda because Ldap returns nothing.
                Ldap(connection => value = Attribute(connection.Read(FindUserDn(connection, szOrgOU, szUserIdentity), new[] { "accountExpires" }), "accountExpires"));
                // A missing attribute counts as 0, and so as never expiring. A non-numeric value
                // throws, which gives null with ErrorAD set.
                long expires = Convert.ToInt64(value ?? "0");
                // 0 and the largest value both mean never.
                bool never = expires == 0 || expires == long.MaxValue;
                // For an account that does not expire, the caller's date is echoed back with
                // SetToNeverExpire true. Otherwise the stored file time is converted back to a UTC
                // DateTime.
                return new ExchangeUpdateAccountExpiryDatePDto { OU = szOrgOU, SmtpAddress = szUserIdentity, SetToNeverExpire = never,
                    ExpiryDateTime = never ? expiryDateTime : DateTime.FromFileTimeUtc(expires) };
            }
            catch (Exception ex)
            {
                m_szError = ex.Message;
                return null;
            }
        }

        private long GenerateADTimeStampLow()
        {
            return 0;
        }

        private long ConvertADLargeIntegerToInt64(System.DirectoryServices.DirectoryEntry entry, string propertyName)
        {
            return default(long);
        }

        public bool SetAccountExpiryDateToNever(string szOUDn, string szUserIdentity)
        {
            // Writes 0, one of the two values GetAccountExpiryDate reads back as never expiring.
            return SetUserAttribute(szOUDn, szUserIdentity, "accountExpires", "0");
        }
        public bool SetUserAccountControl(string szOuDn, string szUserIdentity, AdUserAccountControl accountControl)
        {
            // Replaces userAccountControl with the enum's numeric value as a decimal string. The
            // whole flag set is overwritten, not combined with the flags already present.
            return SetUserAttribute(szOuDn, szUserIdentity, "userAccountControl", ((int)accountControl).ToString());
        }

        public bool CreateSecurityGroup(string szGroup, string szOrgOU)
        {
            return true;
        }

        public bool DeleteSecurityGroup(string szGroup, string szOrgName)
        {
            return true;
        }
        public bool AddMemberToGroup(string szGroup, string szMember, string szMemberOUDn)
        {
            return true;
        }

        public string GetADDomainDN()
        {
            // Uses the stored server list, so the first configured controller answers.
            return GetADDomainDN(m_szADServer);
        }

        /// <summary>
        /// A null argument falls back to the stored server list inside Ldap. Each call opens and
        /// binds a fresh connection.
        /// </summary>
        public string GetADDomainDN(string szDomainController)
        {
            try
            {
                string domainDn = null;
                // Reading the empty DN returns the server's root entry, whose defaultNamingContext
                // is the domain DN, such as DC=corp,DC=local. If that attribute is absent, the
                // dereference throws and the method returns null.
                Ldap(connection => domainDn = connection.Read("", new[] { "defaultNamingContext" }).getAttribute("defaultNamingContext").StringValue, szDomainController);
                return domainDn;
            }
            catch (Exception ex)
            {
                m_szError = ex.Message;
                return null;
            }
        }

        public ExchangeRecipientListPDto GetNonExchangeOUGroups(string szOUpath, string szSearchValue, string szListType, string szOrganizationName = "")
        {
            // Groups without an address are not mail-enabled; the list type picks security (the groupType bit
            // 0x80000000) or distribution groups, the search value a part of the name.
            string type = string.Equals(szListType, "Security", StringComparison.OrdinalIgnoreCase) ? "(groupType:1.2.840.113556.1.4.803:=2147483648)"
                : string.Equals(szListType, "Distribution", StringComparison.OrdinalIgnoreCase) ? "(!(groupType:1.2.840.113556.1.4.803:=2147483648))" : string.Empty;
            // A substring match on cn, with the search text escaped so its own "*" or parentheses
            // match literally. For example, "Sales" becomes "(cn=*Sales*)". An empty search text
            // adds no name clause.
            string name = string.IsNullOrEmpty(szSearchValue) ? string.Empty : "(cn=*" + EscapeFilter(szSearchValue) + "*)";
            // For list type Security and search text "hr", the filter is
            // "(&(objectClass=group)(!(mail=*))(groupType:1.2.840.113556.1.4.803:=2147483648)(cn=*hr*))".
            // Any list type other than Security or Distribution adds no groupType clause, so both
            // kinds are returned.
            return SearchRecipients(szOUpath, "(&(objectClass=group)(!(mail=*))" + type + name + ")", "Group");
        }

        public bool DeleteObject(string szDN)
        {
            return true;
        }

        public bool GetContactFeasibility(string szName, string szInternalEmailAddress, string szOrgOU)
        {
            return true;

        }

        public bool IsObjectExchangeMailEnabled(string szDn)
        {
            return true;
        }

        public bool MovePFMailbox(string szPFMailboxDN, string szTargetOU)
        {
            return true;
        }

        public string GetNetbiosADDomainName()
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

        #region Private Methods

        private static string GetPropertyValue(object value)
        {
            return default(string);
        }

        
        public ArrayList GetSharePointUsers(string szOUPath)
        {
            return null;
        }
        public ArrayList GetOCSUsers(string szOUPath)
        {
            return null;
        }
        public ArrayList GetDynamicsCrmUsers(string szOUPath)
        {
            return null;
        }

        public bool SetSPUserCustomAttribute(string szUserDn)
        {
            return true;
        }
        public bool SetObjectProperty(string szUserDn, string szPropertyName, string szVal)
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

        public object GetObjectPropertyValue(string szObjDN, string szPropertyName)
        {
            return null;
        }

        public int GetMailDisabledContacts(string szOUPath, ref XmlNode contactsNode, ref HCXMLEngine xmlEngine)
        {
            return default(int);
        }

        
        public OrganizationalUnitListPDto GetChildOUs(string parentOU, bool includeDn = true)
        {
            // An empty parent is the root OU, else the domain.
            string searchPath = !string.IsNullOrEmpty(parentOU) ? parentOU : !string.IsNullOrEmpty(m_szRootOUDN) ? m_szRootOUDN : GetADDomainDN();
            // The chosen search path is what the private overload searches, and each returned OU
            // is a direct child of it.
            return GetChildOUs(parentOU, searchPath, includeDn);
        }

        /// <summary>
        /// One-level scope, so only the direct child OUs of the search path are listed, not
        /// grandchildren. Any failure discards the partial list and returns null with ErrorAD set.
        /// </summary>
        private OrganizationalUnitListPDto GetChildOUs(string parentOU, string searchPath, bool includeDn = true)
        {
            try
            {
                OrganizationalUnitListPDto list = new OrganizationalUnitListPDto { OrganizationalUnits = new List<OrganizationalUnitPDto>() };
                Ldap(connection =>
                {
                    Novell.Directory.Ldap.LdapSearchResults results = connection.Search(searchPath, Novell.Directory.Ldap.LdapConnection.SCOPE_ONE,
                        "(objectClass=organizationalUnit)", new[] { "ou" }, false);
                    while (results.hasMore())
                    {
                        Novell.Directory.Ldap.LdapEntry entry = results.next();
                        // The name comes from the ou attribute. The path is the full DN only when
                        // includeDn is true, otherwise null.
                        list.OrganizationalUnits.Add(new OrganizationalUnitPDto { Name = entry.getAttribute("ou").StringValue, Path = includeDn ? entry.DN : null });
                    }
                });
                // Count is set after the loop, so it always equals the number of OUs in the list.
                list.Count = list.OrganizationalUnits.Count;
                return list;
            }
            catch (Exception ex)
            {
                m_szError = ex.Message;
                return null;
            }
        }
        #endregion

        #region User management methods

        /// <summary>
        /// Creates an ADUser Object in ADDomain
        /// </summary>
        /// <param name="szOrgOU">Organization OU DistinguishedName</param>
        /// <param name="szUser">User Account Name</param>
        /// <param name="szPassword">User Password String</param>
        /// <param name="szSamAccountName">User sAMAccountName</param>
        /// <param name="szFirstName">User First Name</param>
        /// <param name="szLastName">User Last Name</param>
        /// <param name="szDisplayName">User Display Name</param>
        /// <param name="blnIsShared">Boolean determining if user is shared</param>
        /// <param name="blnResetPasswdOnNextLogin">Bool if passwd needs to be reset on next login</param>
        public StatusPDto CreateAdUser(string szOrgOU, string szUser, string szPassword, string szSamAccountName, string szFirstName, string szLastName, string szDisplayName, bool blnIsLinkedMailbox, bool blnIsLinkedRoom, bool blnIsShared, bool blnResetPasswdOnNextLogin)
        {
           return null;
        }

        public bool CreateAdUser(string szOrgOU, string szUser, string szEmailId, string szPassword, string szSamAccountName, string szFirstName, string szLastName, string szDisplayName, bool blnIsShared)
        {
            return true;
        }

        public bool CreateAdUserForResourceMailbox(string szOrgOU, string szUser, string szFirstName, string szLastName, string szDisplayName)
        {
            return true;
        }

        public bool CreateAdUser(string szOrgOU, string szUser, string szEmailID, bool bIsPublicFolder)
        {
            return true;

        }

        public bool DisableUserAccount(string szDN)
        {
            return true;
        }

        public bool EnableUserAccount(string szDN)
        {
            return true;

        }

        public bool CreateGroup(string szGroupName, string szOrgOU, bool isDistribution, string szEmailID, string szOrganizationalUnit)
        {
            return true;
        }

        public bool DeleteADObject(string szObjectDN)
        {
            return true;
        }

        public bool AddGroupAdmins(string szGroupDN, List<string> szGroupManagers)
        {
            return true;
        }

        public bool AddGroupAdmin(string szGroupDN, string szGroupManager)
        {
            return true;
        }

        public bool UpdateGroupMembers(string szGroupDN, string[] szGroupMembers)
        {
            return true;
        }

        public bool UpdateGroupMember(string szGroupDN, string szGroupMember)
        {
            return true;
        }

        public bool UpdateGroupMembers(string szGroupDN, List<string> szGroupMembersDN)
        {
            return true;
        }

        public bool RemoveMemberFromGroup(string szGroupDN, string szMemberDN)
        {
            return true;
        }

        public bool CreateContact(string szContactName, string szOrgOU, string szFirstName, string szLastName, string szDisplayName)
        {
            return true;
        }

        #endregion

        internal string ConvertToLdapValue(string value)
        {
            return default(string);
        }

        internal string UnescapeLdapValue(string value)
        {
            return default(string);
        }

        internal bool IsValueEqual(string first, string second)
        {
            return true;
        }

        #region Default User Setttings

        public bool SetDefaultUserAccount(string dn)
        {
            return true;
        }

        public bool SetNormalUserAccount(string dn)
        {
            return true;
        }

        public bool UpdateUserProperties(string dn, ExchGeneralPropertiesPDto oProperties)
        {
           return true;
        }

        #endregion

        #region oldcode

        /// <summary>
        /// Deletes a ADUser Object in ADDomain
        /// or
        /// Deletes the OrgUnit Object in Domain
        /// </summary>
        /// <param name="objectDn">User/OU DistinguishedName</param>
        /// <returns>True if Successful, False if Error</returns>
        public bool DeleteObject(string objectDn, bool isOU = false)
        {
           return true;
        }


        public bool AddSendAsPermission(string objectDN, string szToUserDN)
        {
           return true;
        }

        public bool RemoveSendAsPermission(string objectDN, string szToUserDN)
        {
           return true;
        }

        private void SetExpiryTicks(long ticks, System.DirectoryServices.DirectoryEntry entry)
        {}

        private System.DirectoryServices.DirectoryEntry CreateUserEntry(string ouDn, string cn, string samAccountName, string upn, string firstName, string lastName, string displayName)
        {
            return default(DirectoryEntry);
        }

        private string NormalizeName(string name)
        {
            return default(string);
        }

        private string CombineDn(string name, string parentDn)
        {
            return default(string);
        }

        #endregion

        #region DE Object & Search dir entry methods

        public DirectoryEntry GetDEObject(string szDN)
        {
            return default(DirectoryEntry);
        }

        protected DirectoryEntry BuildDirectoryEntry()
        {
            return default(DirectoryEntry);
        }

        protected DirectoryEntry BuildDirectoryEntry(string szDN)
        {
            return default(DirectoryEntry);
        }


        protected DirectoryEntry BuildDirectoryEntry(string szDN, string szADServer)
        {
            return default(DirectoryEntry);
        }

        protected DirectoryEntry BuildDirectoryEntry(string szDN, string szADServer, string szADAdmin, string szADPassword)
        {
            return default(DirectoryEntry);

        }

        private DirectorySearcher BuildSearcher(System.DirectoryServices.DirectoryEntry entry, bool subTree, IDirectoryObject objectType, string[] properties)
        {
            return default(DirectorySearcher);
        }

        private DirectorySearcher BuildFilteredSearcher(DirectoryEntry entry, bool subTree, IDirectoryObject objectType, string[] properties, string filter)
        {
            return default(DirectorySearcher);
        }

        #region EE Functions
        private DirectorySearcher BuildAttributeSearcher(DirectoryEntry entry, bool subTree, string[] properties, string filter)
        {
            return default(DirectorySearcher);
        }

        private string GetEntryString(DirectoryEntry entry, string propertyName)
        {
            return default(string);
        }

        private byte[] ConvertToBytes(string value)
        {
            return default(byte[]);
        }
        #endregion

        private List<string> GetEntryStringList(DirectoryEntry entry, string propertyName)
        {
            return default(List<string>);
        }

        private long GetEntryLong(DirectoryEntry entry, string propertyName)
        {
            return 0;
        }
        private bool GetEntryBool(DirectoryEntry entry, string propertyName)
        {
            return true;
        }
        private byte[] GetEntryBytes(DirectoryEntry entry, string propertyName)
        {
            return null;
        }
        private List<byte[]> GetEntryBytesList(DirectoryEntry entry, string propertyName)
        {
            return null;
        }
        #endregion

        private DateTime GetEntryDate(DirectoryEntry entry, string propertyName)
        {
             return new DateTime();
        }
        #region Search Engine Functions

        private string GetResultString(string propertyName, SearchResult result)
        {
            return default(string);
        }

        private long GetResultLong(string propertyName, SearchResult result)
        {
            return 0;
        }

        private int GetResultInt(string propertyName, SearchResult result)
        {
            return 0;
        }

        private bool GetResultBool(string propertyName, SearchResult result)
        {
            return true;
        }

        private List<string> GetResultStringList(string propertyName, SearchResult result)
        {
            return default(List<string>);
        }
        #endregion
        #region GetAnyObjectProperties

        private string GetServerPath()
        {
            return default(string);
        }

        private IDirectoryObject ResolveObjectType(SearchResult result)
        {
            return default(IDirectoryObject);
        }

        #region Parse value methods for each value type
        private string ConvertBytesToString(byte[] value)
        {
            return default(string);
        }

        private ArchiveMailbox GetArchiveMailbox(SearchResult result)
        {
            return default(ArchiveMailbox);
        }

        private string GetSearchResultValue(SearchResult result, string propertyName)
        {
            return default(string);
        }
        private List<string> GetSearchResultValues(SearchResult result, string propertyName)
        {
            return default(List<string>);
        }

        private byte[] GetSearchResultBytes(SearchResult result, string propertyName)
        {
            return null;
        }
        #endregion
        #endregion
        #endregion


        #region SID Parser for permissions - 12/26/2016

        protected string GetExceptionMessage(Exception e)
        {
           return null;
        }

        public List<string> GetUsersFromSID(string OU, List<string> permissionUsers)
        {
            return null;
        }

        public bool IsSID(string value)
        {
            return true;
        }

        #endregion
    }
}
