/*
 * Holds string constants used as keys and values for directory and Exchange objects: property
 * names, object-type tags, selection and display modes, and group-type labels. Every member is a
 * public const string, so the compiler copies each value into any assembly that reads it. Editing
 * a value therefore reaches those assemblies only after they are rebuilt. Several values repeat
 * under different names or differ only in letter case, so the exact field a caller picks matters
 * wherever comparisons are case-sensitive.
 */
namespace BRARENEX.Common.Constants.ActiveDirectory
{
    public class Properties
    {
        /// <summary>
        /// From here through TotalDeletedItemSize, each value spells the same text as its field
        /// name, so the name is a reliable guide to the stored string.
        /// </summary>
        public const string Name = "Name";
        public const string Identity = "Identity";
        public const string Domain = "Domain";
        public const string IsClientAccessServer = "IsClientAccessServer";
        public const string IsMailboxServer = "IsMailboxServer";
        public const string AdminDisplayVersion = "AdminDisplayVersion";
        public const string Edition = "Edition";
        public const string Fqdn = "Fqdn";
        public const string PrimarySmtpAddress = "PrimarySmtpAddress";
        public const string DnsHostName = "DnsHostName";
        public const string DisplayName = "DisplayName";
        public const string IsDefault = "IsDefault";
        public const string Server = "Server";
        public const string ItemCount = "ItemCount";
        public const string DeletedItemCount = "DeletedItemCount";
        public const string LastLogonTime = "LastLogonTime";
        public const string LastLogoffTime = "LastLogoffTime";
        public const string AcceptMessagesOnlyFrom = "AcceptMessagesOnlyFrom";
        public const string RejectMessagesFrom = "RejectMessagesFrom";
        public const string SamAccName = "SamAccName";
        public const string ExternalEmailAddress = "ExternalEmailAddress";

        /// <summary>
        /// Same value as ObjectTypeUser below, so the two fields hold identical strings and either
        /// yields "User".
        /// </summary>
        public const string User = "User";
        public const string AccessRights = "AccessRights";
        public const string FolderClass = "FolderClass";
        public const string ForwardingAddress = "ForwardingAddress";
        public const string DeliverToMailboxAndForward = "DeliverToMailboxAndForward";

        public const string IsExcludedFromServingHierarchy = "IsExcludedFromServingHierarchy";

        #region Exchange Mailbox

        /// <summary>
        /// These mailbox property keys still follow the rule of value equal to field name, which
        /// stops at the lower-case type tags further down.
        /// </summary>
        public const string ArchiveDatabase = "ArchiveDatabase";
        public const string DisabledArchiveGuid = "DisabledArchiveGuid";
        public const string DisabledArchiveDatabase = "DisabledArchiveDatabase";
        public const string ArchiveName = "ArchiveName";
        public const string ArchiveQuota = "ArchiveQuota";
        public const string ArchiveWarningQuota = "ArchiveWarningQuota";
        public const string OrganizationalUnit = "OrganizationalUnit";
        public const string ProhibitPostQuota = "ProhibitPostQuota";
        public const string DefaultPublicFolderIssueWarningQuota = "DefaultPublicFolderIssueWarningQuota";
        public const string DefaultPublicFolderProhibitPostQuota = "DefaultPublicFolderProhibitPostQuota";
        public const string DefaultPublicFolderMaxItemSize = "DefaultPublicFolderMaxItemSize";
        public const string DefaultPublicFolderAgeLimit = "DefaultPublicFolderAgeLimit";
        public const string Database = "Database";
        public const string StorageLimitStatus = "StorageLimitStatus";
        public const string LastLoggedOnUserAccount = "LastLoggedOnUserAccount";
        public const string TotalItemSize = "TotalItemSize";
        public const string TotalDeletedItemSize = "TotalDeletedItemSize";


        /// <summary>
        /// These three type tags are lower case, so UserType differs only in case from User and
        /// ObjectTypeUser, and ContactType differs only in case from ObjectTypeContact.
        /// </summary>
        public const string UserType = "user";
        public const string ContactType = "contact";
        public const string ListType = "list";
        /// <summary>
        /// The value is three characters ending in an equals sign: the attribute prefix that marks
        /// an organizational-unit component in an LDAP distinguished name.
        /// </summary>
        public const string SearchOuChunk = "OU=";
        public const string AuthTypeGroup = "ADGroup";

        /// <summary>
        /// A single lower-case word, unlike the mixed-case property names around it.
        /// </summary>
        public const string AdOrgSuffixes = "adorgsuffixes";

        #endregion

        /// <summary>
        /// Capitalized object-type names, where UserType and ContactType hold the same words in
        /// lower case.
        /// </summary>
        public const string ObjectTypeUser = "User";
        public const string ObjectTypeGroup = "Group";
        public const string ObjectTypeContact = "Contact";

        /// <summary>
        /// Three select modes followed by three display modes, both in the same users, groups,
        /// objects order. The user display value reads UserNameWithoutSpace rather than echoing its
        /// field name.
        /// </summary>
        public const string SelectTypeUsers = "SelectUsers";
        public const string SelectTypeGroups = "SelectGroups";
        public const string SelectTypeObjects = "SelectObjects";
        public const string DisplayTypeUser = "UserNameWithoutSpace";
        public const string DisplayTypeGroup = "GroupName";
        public const string DisplayTypeObject = "ObjectName";

        #region AD Objects

        /// <summary>
        /// ObjectTypeOU is all upper case while ObjectTypePF starts in lower case, so neither
        /// matches the capitalization pattern of the other ObjectType values.
        /// </summary>
        public const string ObjectTypeOU = "OU";
        public const string ObjectTypePF = "publicFolder";

        /// <summary>
        /// Human-readable labels with spaces and a spaced hyphen; each begins with one of the
        /// GroupType words below, followed by a scope of Domain Local, Global or Universal.
        /// </summary>
        public const string SecurityGroupLocal = "Security Group - Domain Local";
        public const string SecurityGroupGlobal = "Security Group - Global";
        public const string SecurityGroupUniversal = "Security Group - Universal";
        public const string DistributionGroupLocal = "Distribution Group - Domain Local";
        public const string DistributionGroupGlobal = "Distribution Group - Global";
        public const string DistributionGroupUniversal = "Distribution Group - Universal";

        /// <summary>
        /// Single words equal to the first word of the six labels above.
        /// </summary>
        public const string GroupTypeSecurity = "Security";
        public const string GroupTypeDistribution = "Distribution";

        #endregion
    }
}
