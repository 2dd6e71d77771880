using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using BRARENEX.Common.Constants.ActiveDirectory;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using Novell.Directory.Ldap;

namespace BRARENEX.Worker.ActiveDirectory
{
    /// <summary>
    /// What Mono's System.DirectoryServices cannot do (it writes every value as a string and has no
    /// SetPassword, Guid or ObjectSecurity): passwords (unicodePwd), objectGUID and
    /// nTSecurityDescriptor go through Mono's Novell.Directory.Ldap, bound as the admin on port 389.
    /// Also the helpers the other part of the class calls.
    /// </summary>
    public partial class ActiveDirectoryManager
    {
        private const int LdapPort = 389;
        /// <summary>
        /// Error code for a failure that carries no LDAP result code; Result and ForEachObject also
        /// use it for any failed action.
        /// </summary>
        private const string FailedCode = "1001";
        private const int EntryAlreadyExists = LdapException.ENTRY_ALREADY_EXISTS;
        private const int NoSuchObject = LdapException.NO_SUCH_OBJECT;
        private const string UnicodePwd = "unicodePwd";
        private const string TreeDeleteControl = "1.2.840.113556.1.4.805";
        private const string NtSecurityDescriptor = "nTSecurityDescriptor";
        private const string PwdLastSet = "pwdLastSet";
        private const string AccountExpires = "accountExpires";
        private const string MemberOf = "memberOf";
        private const string ManagedBy = "managedBy";
        private const string UpnSuffixes = "uPNSuffixes";
        /// <summary>
        /// Bit of userAccountControl that marks an account disabled; for example 514 (512 | 2) is a
        /// disabled normal account.
        /// </summary>
        private const int AccountDisable = 0x2;
        /// <summary>
        /// The value SetAccountDisabled starts from when a user has no userAccountControl.
        /// </summary>
        private const int NormalAccount = 0x200;
        private const int ListObjectRight = 0x80;
        private const int DeleteRights = 0x10000 | 0x40;
        /// <summary>
        /// Denied on the parent too when an object is protected: a delete is also allowed by the parent's
        /// delete-child right, which the object's own deny does not stop.
        /// </summary>
        private const int DeleteChildRight = 0x2;
        private static readonly SecurityIdentifier AuthenticatedUsers = new SecurityIdentifier("S-1-5-11");
        private static readonly SecurityIdentifier Everyone = new SecurityIdentifier("S-1-1-0");

        private string _rootDomainDn;

        protected HcLogger Logger
        {
            get { return _log; }
        }

        /// <summary>
        /// A missing userAccountControl counts as 0, so an entry without the attribute is reported
        /// active; 512 gives true, 514 gives false.
        /// </summary>
        internal bool IsUserAccountActive(DirectoryEntry user, HcLogger logger)
        {
            return ((GetUserAccountControl(user) ?? 0) & AccountDisable) == 0;
        }

        internal int? GetUserAccountControl(DirectoryEntry user)
        {
            // Gives null when the attribute is absent; a non-numeric value makes Convert.ToInt32
            // throw instead.
            string value = Common.GetProperty(ref user, UserAccountControl);
            return value == null ? (int?)null : Convert.ToInt32(value);
        }

        /// <summary>
        /// Connects and binds a new connection on every call; each caller here disconnects it in a
        /// finally block.
        /// </summary>
        private LdapConnection ConnectLdap()
        {
            LdapConnection connection = new LdapConnection();
            connection.Connect(AdServer, LdapPort);
            connection.Bind(AdAdmin, AdAdminPassword);
            return connection;
        }

        private void SetPasswordValue(string userDn, string password)
        {
            LdapConnection connection = ConnectLdap();
            try
            {
                // AD accepts unicodePwd only as the UTF-16LE bytes of the password wrapped in
                // double quotes. Novell's attribute takes sbyte[], so each byte is reinterpreted
                // without changing its bits (0xE9 becomes -23).
                byte[] quoted = Encoding.Unicode.GetBytes("\"" + password + "\"");
                connection.Modify(StripLdapPrefix(userDn), new LdapModification(LdapModification.REPLACE,
                    new LdapAttribute(UnicodePwd, Array.ConvertAll(quoted, b => unchecked((sbyte)b)))));
            }
            finally
            {
                connection.Disconnect();
            }
        }

        /// <summary>
        /// Deletes the entry with all below it in one request (the tree delete control); Mono's
        /// DirectoryEntry.DeleteTree stops at an OU that holds OUs ("Not Allowed On Non-leaf").
        /// </summary>
        private void DeleteSubtree(string objectDn)
        {
            LdapConnection connection = ConnectLdap();
            try
            {
                LdapConstraints constraints = new LdapConstraints();
                // The control is marked critical (true), so a server that does not support it must
                // refuse the request rather than run a plain delete.
                constraints.setControls(new LdapControl(TreeDeleteControl, true, null));
                connection.Delete(StripLdapPrefix(objectDn), constraints);
            }
            finally
            {
                connection.Disconnect();
            }
        }

        private byte[] ReadBinaryAttribute(string objectDn, string attributeName)
        {
            LdapConnection connection = ConnectLdap();
            try
            {
                LdapAttribute attribute = connection.Read(StripLdapPrefix(objectDn), new[] { attributeName })
                    .getAttribute(attributeName);
                // Null when the entry lacks the attribute; the sbyte values Novell returns are
                // turned back into bytes bit for bit.
                return attribute == null ? null : Array.ConvertAll(attribute.ByteValue, b => unchecked((byte)b));
            }
            finally
            {
                connection.Disconnect();
            }
        }

        private RawSecurityDescriptor ReadSecurityDescriptor(string objectDn)
        {
            // The binary descriptor is parsed from offset 0 of the attribute value.
            return new RawSecurityDescriptor(ReadBinaryAttribute(objectDn, NtSecurityDescriptor), 0);
        }

        private void WriteSecurityDescriptor(string objectDn, RawSecurityDescriptor descriptor)
        {
            byte[] bytes = new byte[descriptor.BinaryLength];
            // The buffer is sized to BinaryLength exactly, and REPLACE then overwrites the whole
            // attribute with it.
            descriptor.GetBinaryForm(bytes, 0);
            LdapConnection connection = ConnectLdap();
            try
            {
                connection.Modify(StripLdapPrefix(objectDn), new LdapModification(LdapModification.REPLACE,
                    new LdapAttribute(NtSecurityDescriptor, Array.ConvertAll(bytes, b => unchecked((sbyte)b)))));
            }
            finally
            {
                connection.Disconnect();
            }
        }

        /// <summary>
        /// The index of the explicit ACE of the given type that grants (or denies) exactly the given rights to
        /// the trustee, or -1 (an ACE with more rights, such as the default read ACE, is not this one).
        /// </summary>
        private static int FindAce(RawSecurityDescriptor descriptor, AceQualifier qualifier, SecurityIdentifier trustee,
            int rights)
        {
            // An entry with no DACL makes the loop end at once, giving -1.
            for (int i = 0; descriptor.DiscretionaryAcl != null && i < descriptor.DiscretionaryAcl.Count; i++)
            {
                CommonAce ace = descriptor.DiscretionaryAcl[i] as CommonAce;
                // The mask must match exactly: searching for 0x10040 does not match an ACE that
                // holds 0x10040 | 0x80. Inherited ACEs are skipped because only explicit ones can
                // be removed here.
                if (ace != null && !ace.IsInherited && ace.AceQualifier == qualifier && ace.SecurityIdentifier == trustee &&
                    ace.AccessMask == rights)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Adds or removes the explicit ACE; explicit deny ACEs go first, allow ACEs after them.
        /// </summary>
        private void SetAce(string objectDn, AceQualifier qualifier, SecurityIdentifier trustee, int rights, bool present)
        {
            RawSecurityDescriptor descriptor = ReadSecurityDescriptor(objectDn);
            int index = FindAce(descriptor, qualifier, trustee, rights);
            // Wanting the ACE present when it is already found, or absent when it is not found,
            // returns without writing anything.
            if (present == (index >= 0))
                return;
            if (present)
                descriptor.DiscretionaryAcl.InsertAce(qualifier == AceQualifier.AccessDenied ? 0 : CountExplicitDenyAces(descriptor),
                    new CommonAce(AceFlags.None, qualifier, rights, trustee, false, null));
            else
                descriptor.DiscretionaryAcl.RemoveAce(index);
            WriteSecurityDescriptor(objectDn, descriptor);
        }

        private static int CountExplicitDenyAces(RawSecurityDescriptor descriptor)
        {
            int count = 0;
            // Counts only the unbroken run at the start of the ACL, and stops at the first
            // inherited or non-deny ACE.
            while (count < descriptor.DiscretionaryAcl.Count && !descriptor.DiscretionaryAcl[count].IsInherited &&
                   ((KnownAce)descriptor.DiscretionaryAcl[count]).AceType == AceType.AccessDenied)
                count++;
            return count;
        }

        /// <summary>
        /// A DN from "LDAP://server/dn", "LDAP://dn" or a bare DN.
        /// </summary>
        private static string StripLdapPrefix(string path)
        {
            // Null, and any string without the prefix, come back unchanged.
            if (path == null || !path.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase))
                return path;
            path = path.Substring(7);
            int slash = path.IndexOf('/');
            // A slash counts as the end of a server name only if it comes before the first '='.
            // "dc1/OU=A,DC=x" gives "OU=A,DC=x", but "OU=A/B,DC=x" is kept whole.
            return slash >= 0 && slash < path.IndexOf('=') ? path.Substring(slash + 1) : path;
        }

        private static string ParentDn(string dn)
        {
            // Drops everything up to the first comma: "CN=Ann,OU=Org,DC=x" gives "OU=Org,DC=x". A
            // DN without a comma comes back whole, because IndexOf returns -1.
            return dn.Substring(dn.IndexOf(',') + 1);
        }

        private static string RdnValue(string dn)
        {
            // "CN=Ann,OU=Org,DC=x" gives "Ann".
            string rdn = dn.Split(',')[0];
            return rdn.Substring(rdn.IndexOf('=') + 1);
        }

        private static string EscapeFilter(string value)
        {
            // The backslash is replaced first, so the backslashes added by the later replacements
            // are not escaped again. "a*(b)" becomes "a\2a\28b\29".
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }

        private string ConfigurationDn
        {
            // Read again through BuildDirectoryEntry on every access; nothing is cached.
            get { return Convert.ToString(BuildDirectoryEntry().Properties["configurationNamingContext"].Value); }
        }

        private string PartitionsDn
        {
            // For example "CN=Partitions,CN=Configuration,DC=x" when the configuration context is
            // "CN=Configuration,DC=x".
            get { return "CN=Partitions," + ConfigurationDn; }
        }

        /// <summary>
        /// The OU the organizations live in: the settings' root OU, else the domain.
        /// </summary>
        private string OrganizationsRootDn
        {
            // RootOUDN may be stored as an LDAP path, so it is stripped to a bare DN.
            get { return string.IsNullOrEmpty(RootOUDN) ? RootDomainDN : StripLdapPrefix(RootOUDN); }
        }

        private string ObjectClassFilter(AdObjectType objectType)
        {
            switch (objectType)
            {
                case AdObjectType.USER:
                    return "(&(objectCategory=person)(objectClass=user))";
                case AdObjectType.GROUP:
                    return "(objectClass=group)";
                case AdObjectType.CONTACT:
                    return "(objectClass=contact)";
                default:
                    // Any other type matches users, groups and contacts together.
                    return "(|(&(objectCategory=person)(objectClass=user))(objectClass=group)(objectClass=contact))";
            }
        }

        private SearchResultCollection Search(string baseDn, string filter, SearchScope scope, params string[] properties)
        {
            DirectorySearcher searcher = new DirectorySearcher(BuildDirectoryEntry(baseDn), filter, properties, scope);
            // A nonzero PageSize makes the searcher request paged results, so result sets larger
            // than the server's size limit are still returned in full.
            searcher.PageSize = 1000;
            return searcher.FindAll();
        }

        private static string ResultValue(SearchResult result, string propertyName)
        {
            // Null when the property is missing or empty; a multi-valued property gives only its
            // first value.
            return result.Properties.Contains(propertyName) && result.Properties[propertyName].Count > 0
                ? result.Properties[propertyName][0].ToString()
                : null;
        }

        private bool ObjectExists(string objectDn)
        {
            try
            {
                // Base scope tests only that one entry.
                return Search(StripLdapPrefix(objectDn), "(objectClass=*)", SearchScope.Base, DistinguishedName).Count > 0;
            }
            catch (Exception e) when (IsNoSuchObject(e))
            {
                // A missing base entry makes the search throw. Only a no-such-object error means
                // false; any other error propagates.
                return false;
            }
        }

        private static bool IsNoSuchObject(Exception e)
        {
            // The whole InnerException chain is walked, because the LDAP error may be wrapped by
            // the directory services layer.
            for (; e != null; e = e.InnerException)
                if (e is LdapException && ((LdapException)e).ResultCode == LdapException.NO_SUCH_OBJECT)
                    return true;
            return false;
        }

        /// <summary>
        /// Adds a child entry. Mono ignores the schema class of Children.Add, so objectClass is set by hand.
        /// </summary>
        private DirectoryEntry AddChild(string parentDn, string rdn, string schemaClass)
        {
            DirectoryEntry child = OpenDirectoryEntry(parentDn).Children.Add(rdn, schemaClass);
            // Without this line the new entry would be sent with no objectClass.
            child.Properties[ObjectClass].Value = schemaClass;
            return child;
        }

        private void SetAccountDisabled(string userDn, bool disable)
        {
            // A missing userAccountControl starts from 512. Disabling then gives 514, and enabling
            // 514 gives 512; the other bits are kept.
            int control = GetUserAccountControl(OpenDirectoryEntry(userDn)) ?? NormalAccount;
            SetAccountControl(userDn, disable ? control | AccountDisable : control & ~AccountDisable);
        }

        /// <summary>
        /// Writes userAccountControl; a new user gets NormalAccount (512) once its password is set, which
        /// also clears the password-not-required bit AD gives a user created without one (546).
        /// </summary>
        private void SetAccountControl(string userDn, int control)
        {
            DirectoryEntry user = OpenDirectoryEntry(userDn);
            user.Properties[UserAccountControl].Value = control.ToString();
            // Each call commits immediately, so each change is written to the directory at once.
            user.CommitChanges();
        }

        private T Failed<T>(T status, Exception e) where T : StatusPDto
        {
            // Kept in _error so that Result and ForEachObject can report the message after the
            // exception is gone.
            _error = GetExceptionMessage(e);
            _log.LogError(_error, e.StackTrace);
            // Looks only one level down for an LdapException; deeper wrapping falls back to
            // FailedCode.
            LdapException ldapException = e as LdapException ?? e.InnerException as LdapException;
            status.ErrorCode = ldapException != null ? ldapException.ResultCode.ToString() : FailedCode;
            status.ErrorDesc = _error;
            return status;
        }

        /// <summary>
        /// Unlike the other overload, this one neither logs nor updates _error.
        /// </summary>
        private static T Failed<T>(T status, int ldapResultCode, string description) where T : StatusPDto
        {
            status.ErrorCode = ldapResultCode.ToString();
            status.ErrorDesc = description;
            return status;
        }

        private StatusPDto Result(bool success)
        {
            // Reports whatever _error the last recorded failure left.
            return success ? new StatusPDto() : new StatusPDto { ErrorCode = FailedCode, ErrorDesc = _error };
        }
        private ActiveDirectoryUserPDto ToUserPDto(SearchResult found)
        {
            string dn = ResultValue(found, DistinguishedName);
            return new ActiveDirectoryUserPDto
            {
                UserName = ResultValue(found, SAMAccountName), DisplayName = ResultValue(found, DisplayName),
                UserPrincipalName = ResultValue(found, UserPrincipalName), UserDn = dn, UserDistinguishedName = dn,
                OrganizationOuDn = ParentDn(dn), AccountDisabled = (Convert.ToInt32(ResultValue(found, UserAccountControl) ?? "0") & AccountDisable) != 0,
                ObjectType = ObjectTypeOf(found) == Properties.ObjectTypeGroup ? AdObjectType.GROUP
                    : ObjectTypeOf(found) == Properties.ObjectTypeContact ? AdObjectType.CONTACT : AdObjectType.USER
            };
        }

        private static string ObjectTypeOf(SearchResult found)
        {
            ResultPropertyValueCollection classes = found.Properties[ObjectClass];
            // AD lists objectClass from the most general class to the most derived (top, person,
            // organizationalPerson, user), so the last value is the entry's own class. No values
            // at all gives the user type.
            string schemaClass = classes.Count == 0 ? null : classes[classes.Count - 1].ToString();
            return schemaClass == "group" ? Properties.ObjectTypeGroup : schemaClass == "contact" ? Properties.ObjectTypeContact
                : schemaClass == "organizationalUnit" ? Properties.ObjectTypeOU : Properties.ObjectTypeUser;
        }

        private static string GroupTypeName(int groupType)
        {
            bool security = (groupType & (int)GROUPTYPE.SECURITY_ENABLED) != 0;
            // The domain-local bit is checked before the universal bit, and a group with neither
            // is named global; the security bit only picks between the security and distribution
            // names.
            if ((groupType & (int)GROUPTYPE.DOMAIN_LOCAL_GROUP) != 0)
                return security ? Properties.SecurityGroupLocal : Properties.DistributionGroupLocal;
            if ((groupType & (int)GROUPTYPE.UNIVERSAL_GROUP) != 0)
                return security ? Properties.SecurityGroupUniversal : Properties.DistributionGroupUniversal;
            return security ? Properties.SecurityGroupGlobal : Properties.DistributionGroupGlobal;
        }

        /// <summary>
        /// "20261213140547.0Z" as "2026-12-13 14:05:47Z".
        /// </summary>
        private static string GeneralizedTime(string value)
        {
            // Only the first 14 characters are parsed, so the fraction and zone are dropped. The
            // "u" format appends Z, and a value shorter than 14 characters throws.
            return value == null ? null : DateTime.ParseExact(value.Substring(0, 14), "yyyyMMddHHmmss",
                System.Globalization.CultureInfo.InvariantCulture).ToString("u");
        }

        private string UserDnOf(ActiveDirectoryUserPDto user)
        {
            // An explicit DN wins over the distinguished name field, which wins over a lookup by
            // login under the organization's OU.
            if (!string.IsNullOrEmpty(user.UserDn))
                return user.UserDn;
            if (!string.IsNullOrEmpty(user.UserDistinguishedName))
                return user.UserDistinguishedName;
            return FindDn(user.UserName, ResolveOrganization(user).OrganizationOuDn, objectClass.USER);
        }

        /// <summary>
        /// The DN of the object with that name or login under the OU (the domain when empty).
        /// </summary>
        private string FindDn(string objectName, string ouDn, objectClass objectCls)
        {
            ActiveDirectoryUserPDto found = CheckObjectExistsInAd(objectName, ouDn, objectCls);
            // Thrown with the LDAP no-such-object code, so Failed reports that code instead of
            // FailedCode.
            if (found == null)
                throw new LdapException(objectName + " does not exist", NoSuchObject, objectName + " does not exist");
            return found.UserDn;
        }

        private static List<string> ObjectDns(IList<AdObjectPDto> objects)
        {
            List<string> dns = new List<string>();
            // A null list gives an empty DN list.
            foreach (AdObjectPDto item in objects ?? new List<AdObjectPDto>())
                dns.Add(StripLdapPrefix(item.ObjectDn));
            return dns;
        }

        private AdObjectsListPDto ListObjects(string objectDn, string filter)
        {
            AdObjectsListPDto result = new AdObjectsListPDto { ObjectDn = objectDn, Objects = new List<AdObjectPDto>() };
            try
            {
                // objectDn is only copied into the result; the search itself runs over the whole
                // subtree of RootDomainDN with the given filter.
                foreach (SearchResult found in Search(RootDomainDN, filter, SearchScope.Subtree, Name, DistinguishedName, ObjectClass))
                    result.Objects.Add(new AdObjectPDto { ObjectName = ResultValue(found, Name), ObjectDn = ResultValue(found, DistinguishedName),
                        ObjectType = ObjectTypeOf(found) });
                result.Count = result.Objects.Count;
                return result;
            }
            catch (Exception e)
            {
                return Failed(result, e);
            }
        }

        private ExchangeRecipientListPDto ListRecipients(string ouDn, string filter, string recipientType)
        {
            ExchangeRecipientListPDto result = new ExchangeRecipientListPDto { OrganizationOU = ouDn };
            try
            {
                // No property names are given, so each result carries all attributes the server
                // returns.
                foreach (SearchResult found in Search(ouDn, filter, SearchScope.Subtree))
                    result.ExchangeRecipients.Add(new ExchangeRecipientPDto
                    {
                        Name = ResultValue(found, Name), DisplayName = ResultValue(found, DisplayName), EmailAddress = ResultValue(found, Mail),
                        DistinguishedName = ResultValue(found, DistinguishedName), SamAccountName = ResultValue(found, SAMAccountName),
                        RecipientType = recipientType
                    });
                result.Count = result.ExchangeRecipients.Count;
                return result;
            }
            catch (Exception e)
            {
                return Failed(result, e);
            }
        }

        /// <summary>
        /// Runs the action on each object (its DN, else its name looked up under the OU); the failures are
        /// listed in ErrorDesc and the others still run.
        /// </summary>
        private StatusPDto ForEachObject(AdObjectsPDto input, Func<string, bool> action)
        {
            List<string> failed = new List<string>();
            foreach (AdObjectPDto item in input.AdObjects ?? new List<AdObjectPDto>())
            {
                try
                {
                    // The DN is used when one is given; otherwise the name is looked up under
                    // input.OuPath, with the class taken from input.ObjectType and users as the
                    // default.
                    string dn = string.IsNullOrEmpty(item.ObjectDn) ? FindDn(item.ObjectName, input.OuPath,
                        input.ObjectType == Properties.ObjectTypeOU ? objectClass.OrganizationalUnit
                        : input.ObjectType == Properties.ObjectTypeGroup ? objectClass.GROUP
                        : input.ObjectType == Properties.ObjectTypeContact ? objectClass.CONTACT : objectClass.USER) : item.ObjectDn;
                    if (!action(dn))
                        failed.Add((item.ObjectDn ?? item.ObjectName) + ": " + _error);
                }
                catch (Exception e)
                {
                    // Failed also logs the error and overwrites _error. Only the description goes
                    // into the list, and the loop goes on to the next object.
                    failed.Add((item.ObjectDn ?? item.ObjectName) + ": " + Failed(new StatusPDto(), e).ErrorDesc);
                }
            }
            // With failures, ErrorDesc reads like "dn1: message; dn2: message" under FailedCode.
            return failed.Count == 0 ? new StatusPDto() : new StatusPDto { ErrorCode = FailedCode, ErrorDesc = string.Join("; ", failed) };
        }

        private bool ChangeGroupMember(string groupDn, string memberDn, bool add)
        {
            try
            {
                DirectoryEntry group = OpenDirectoryEntry(groupDn);
                if (add)
                    group.Properties[Members].Add(StripLdapPrefix(memberDn));
                else
                    group.Properties[Members].Remove(StripLdapPrefix(memberDn));
                group.CommitChanges();
                return true;
            }
            catch (Exception e)
            {
                // The status object is thrown away. The call is made so that the error is logged
                // and _error holds the message for ForEachObject.
                Failed(new StatusPDto(), e);
                return false;
            }
        }

        /// <summary>
        /// UPN suffixes are kept in uPNSuffixes of CN=Partitions (the forest's list) and of the organization's OU.
        /// </summary>
        private StatusPDto UpdateUpnSuffixes(IList<string> upnSuffixes, string organizationalUnitPath, bool add)
        {
            try
            {
                // The forest-wide Partitions entry is always updated first; the OU is updated only
                // when a path is given.
                List<string> entries = new List<string> { PartitionsDn };
                if (!string.IsNullOrEmpty(organizationalUnitPath))
                    entries.Add(organizationalUnitPath);
                foreach (string dn in entries)
                {
                    DirectoryEntry entry = OpenDirectoryEntry(dn);
                    foreach (string suffix in upnSuffixes)
                        if (add && !entry.Properties[UpnSuffixes].Contains(suffix))
                            entry.Properties[UpnSuffixes].Add(suffix);
                        else if (!add && entry.Properties[UpnSuffixes].Contains(suffix))
                            entry.Properties[UpnSuffixes].Remove(suffix);
                    // Each entry is committed separately, so if the OU commit fails, the
                    // Partitions change has already been written before Failed returns.
                    entry.CommitChanges();
                }
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }
    }
}
