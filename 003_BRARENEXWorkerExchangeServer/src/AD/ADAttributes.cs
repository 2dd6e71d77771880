/*
 * Collects LDAP attribute names as string constants for Active Directory user lookups, along with
 * a small holder for one search hit and a logging shortcut. The constant classes share no state.
 * User pairs a path with its SearchResult, and HCLog formats a message before passing it to the
 * shared HcLogger instance.
 */
using System.DirectoryServices;
using BRARENEX.Common.Logging;

namespace BRARENEX.Worker.ExchangeServer.AD
{
    /// <summary>
    /// LDAP names (as AD documents them) of the user attributes that HCOrgUnit reads.
    /// </summary>
    public static class ADOUser
    {
        public const string ATT_SAMACCOUNNTNAME = "sAMAccountName";
        public const string ATT_PROXY_ADDRESS = "proxyAddresses";
        public const string ATT_PROTOCOL_SETTINGS = "protocolSettings";
        public const string ATT_HOMEMDB = "homeMDB";
        public const string ATT_MAILBOX_GUID = "msExchMailboxGuid";
        public const string ATT_MDB_OVER_HARD = "mDBOverHardQuotaLimit";
        public const string ATT_MSEXCH_ARCHIVE_DB = "msExchArchiveDatabaseLink";
        public const string ATT_MSEXCH_ARCHIVE_GUID = "msExchArchiveGUID";
        public const string ATT_MSEXCH_ARCHIVE_NAME = "msExchArchiveName";
        public const string ATT_MSEXCH_ARCHIVE_QUOTA = "msExchArchiveQuota";
        public const string ATT_MSEXCH_DISABLED_ARCHIVE_DB = "msExchDisabledArchiveDatabaseLink";
        public const string ATT_MSEXCH_DISABLED_ARCHIVE_PROPERTY = "msExchDisabledArchiveGUID";
        public const string ATT_MSEXCH_RECIPIENT_TYPE_DETAILS = "msExchRecipientTypeDetails";
        public const string ATT_OBJECT_CATEGORY = "objectCategory";
        public const string ATT_OBJECT_CLASS = "objectClass";
        public const string ATT_OBJECT_GUID = "objectGUID";
        public const string ATT_OMA_ADMIN_WIRELESS_ENABLE = "msExchOmaAdminWirelessEnable";
        public const string ATT_OTHER_FACSIMILE_TELEPHONE_NUMBER = "otherFacsimileTelephoneNumber";
        public const string ATT_OTHER_HOME_PHONE = "otherHomePhone";
        public const string ATT_OTHER_MOBILE = "otherMobile";
        public const string ATT_OTHER_TELEPHONE = "otherTelephone";
        public const string ATT_PHISYICAL_DELIVERY_OFFICE_NAME = "physicalDeliveryOfficeName";
        public const string ATT_POSTAL_CODE = "postalCode";
        public const string ATT_POST_O_BOX = "postOfficeBox";
        /// <summary>
        /// The constant's name says primary SMTP address, but the attribute it holds is "mail".
        /// </summary>
        public const string ATT_PRIMARY_SMTP_ADDRESS = "mail";
        public const string ATT_SN = "sn";
        public const string ATT_ST = "st";
        public const string ATT_STREET = "street";
        public const string ATT_STREET_ADDRESS = "streetAddress";
        public const string ATT_TELEPHONE_NUMBER = "telephoneNumber";
        public const string ATT_TITLE = "title";
        public const string ATT_USER_ACCOUNT_CONTROL = "userAccountControl";
    }

    public static class ADOUserSP
    {
        /// <summary>
        /// Holds the attribute for the object's id in an external directory, kept apart from the
        /// ADOUser names.
        /// </summary>
        public const string ATT_OM_OBJECT_ID = "msDS-ExternalDirectoryObjectId";
    }

    public static class ADOUserOCS
    {
        /// <summary>
        /// Holds the msRTCSIP user-enabled attribute, in a class separate from ADOUser.
        /// </summary>
        public const string ATT_OCS_USER_ENABLED = "msRTCSIP-UserEnabled";
    }

    public static class ADProperties
    {
        /// <summary>The mail attributes GetMailboxSettingsForSync clears; none is named here.</summary>
        public static readonly string[] arryMailPropsSyncWhiteList = new string[0];
    }

    /// <summary>A user found by a search: its LDAP path and search result.</summary>
    public class User
    {
        /// <summary>
        /// The LDAP path recorded for the user. Nothing in this class keeps it in step with
        /// ADSIObject.
        /// </summary>
        public string ADPath;
        public SearchResult ADSIObject;

        /// <summary>
        /// Opens the entry through the stored search result, so ADSIObject must be set; a null one
        /// throws NullReferenceException.
        /// </summary>
        public DirectoryEntry GetDirectoryEntry()
        {
            return ADSIObject.GetDirectoryEntry();
        }
    }

    internal static class HCLog
    {
        /// <summary>
        /// string.Format throws FormatException when the format refers to more arguments than are
        /// passed, and ArgumentNullException for a null format, in both cases before anything is
        /// logged.
        /// </summary>
        public static void InfoFormat(string format, params object[] args)
        {
            HcLogger.GetInstance().Info(string.Format(format, args));
        }
    }
}
