/*
 * Stores one object's Exchange mailbox, mail contact and mail user settings, each with an
 * auto-implemented property. Most settings have a public m_b flag that starts false and is never
 * changed by the property setter, so callers set it alongside the value. Because the properties
 * are auto-implemented, their values live in the properties themselves and not in the lowercase
 * fields beside them. Several m_sz string fields sit beside properties of the same name, and
 * writing one does not change the other. Field-based serializers copy the flags and values
 * together because the class is marked Serializable.
 */
using System;

namespace BRARENEX.Worker.Office365.Generic
{
    /// <summary>
    /// Class to store Exchange advanced mailbox properties
    /// </summary>

    [Serializable()]
    public class ExchAdvanceProperties
    {
        /// <summary>
        /// This flag defaults to false and nothing in this class raises it when MaxSendSize is
        /// assigned.
        /// </summary>
        public bool m_bMaxSendSizeUpdated = false;
        string maxSendSize;
        public string MaxSendSize
        {
            get;
            set;
        }

        public bool m_bMaxReceiveSizeUpdated = false;
        /// <summary>
        /// m_szMaxReceiveSize is a separate public string, so assigning MaxReceiveSize leaves it
        /// unchanged.
        /// </summary>
        public string m_szMaxReceiveSize;
        string maxReceiveSize;
        public string MaxReceiveSize
        {
            get;
            set;
        }

        public bool m_bMailboxSizeUpdated = false;
        /// <summary>
        /// Size limits here are plain strings, and no unit or numeric check is applied.
        /// </summary>
        string mailboxSize;
        public string MailboxSize
        {
            get;
            set;
        }

        /// <summary>
        /// The hidden-from-lists flag is declared here, ahead of its property further down, next to
        /// the display name flag.
        /// </summary>
        public bool m_bHiddenFromAddressListsUpdated = false;
        public bool m_bListDisplayNameUpdated = false;
        string listDisplayName;
        public string ListDisplayName
        {
            get;
            set;
        }

        bool hiddenFromAddressLists;
        public bool HiddenFromAddressLists
        {
            get;
            set;
        }

        public bool m_bIMAPEnabledUpdated = false;
        bool iMAPEnabled;
        public bool IMAPEnabled
        {
            get;
            set;
        }

        public bool m_bPOPEnabledUpdated = false;
        bool pOPEnabled;
        public bool POPEnabled
        {
            get;
            set;
        }

        public bool m_bOWAEnabledUpdated = false;
        bool oWAEnabled;
        public bool OWAEnabled
        {
            get;
            set;
        }

        public bool m_bMAPIEnabledUpdated = false;
        bool mAPIEnabled;
        public bool MAPIEnabled
        {
            get;
            set;
        }

        public bool m_bMailboxEnabledUpdated = false;
        bool mailboxEnabled;
        public bool MailboxEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// ADSyncUser has no matching Updated flag in this class.
        /// </summary>
        bool adSyncUser;
        public bool ADSyncUser
        {
            get;
            set;
        }

        public bool m_bReportToManagerEnabledUpdated = false;
        bool reportToManagerEnabled;
        public bool ReportToManagerEnabled
        {
            get;
            set;
        }

        public bool m_bReportToOriginatorEnabledUpdated = false;
        bool reportToOriginatorEnabled;
        public bool ReportToOriginatorEnabled
        {
            get;
            set;
        }

        public bool m_bNoDeliveryReportEnabledUpdated = false;
        bool noDeliveryReportEnabled;
        public bool NoDeliveryReportEnabled
        {
            get;
            set;
        }

        public bool m_bSendOofMessageToOriginatorEnabledUpdated = false;
        bool sendOofMessageToOriginatorEnabled;
        public bool SendOofMessageToOriginatorEnabled
        {
            get;
            set;
        }

        public bool m_bRequireSenderAuthenticationEnabledUpdated = false;
        bool requireSenderAuthenticationEnabled;
        public bool RequireSenderAuthenticationEnabled
        {
            get;
            set;
        }

        public bool m_bExcludeFromServingHierarchyUpdated = false;
        bool excludeFromServingHierarchy;
        public bool ExcludeFromServingHierarchy
        {
            get;
            set;
        }

        /// <summary>
        /// The flag for this property is declared further down, among the flags grouped with the
        /// contact fields.
        /// </summary>
        bool isPublicFolderMailbox;
        public bool IsPublicFolderMailbox
        {
            get;
            set;
        }

        /// <summary>
        /// The Updated flags for this and the other database default switches are declared together
        /// after MaximumRecipients.
        /// </summary>
        bool useDatabaseAgeDefaults;
        public bool UseDatabaseAgeDefaults
        {
            get;
            set;
        }

        bool useDatabaseQuotaDefaults;
        public bool UseDatabaseQuotaDefaults
        {
            get;
            set;
        }

        bool useDatabaseRetentionDefaults;
        public bool UseDatabaseRetentionDefaults
        {
            get;
            set;
        }

        bool retainDeletedItemsUntilBackup;
        public bool RetainDeletedItemsUntilBackup
        {
            get;
            set;
        }

        /// <summary>
        /// Quota thresholds are stored as text, so values are passed through as given.
        /// </summary>
        string issueWarningAt;
        public string IssueWarningAt
        {
            get;
            set;
        }

        string prohibitPostAt;
        public string ProhibitPostAt
        {
            get;
            set;
        }

        string maxItemSize;
        public string MaxItemSize
        {
            get;
            set;
        }

        /// <summary>
        /// Unset integer settings read 0, the same as an explicit zero, and only the matching flag
        /// tells the two apart.
        /// </summary>
        int retainDeletedItemsFor;
        public int RetainDeletedItemsFor
        {
            get;
            set;
        }

        int localReplicaAgeLimit;
        public int LocalReplicaAgeLimit
        {
            get;
            set;
        }

        /// <summary>
        /// m_szMaximumRecipients and MaximumRecipients hold separate values.
        /// </summary>
        public string m_szMaximumRecipients;
        string maximumRecipients;
        public string MaximumRecipients
        {
            get;
            set;
        }
        //mailbox database

        public bool m_bUseDatabaseAgeDefaultsUpdated = false, m_bUseDatabaseQuotaDefaultsUpdated = false, m_bUseDatabaseRetentionDefaultsUpdated = false;

        public bool m_bRetainDeletedItemsUntilBackupUpdated = false, m_bIssueWarningAtUpdated = false, m_bProhibitPostAtUpdated = false;

        public bool m_bMaxItemSizeUpdated = false, m_bRetainDeletedItemsForUpdated = false, m_bLocalReplicaAgeLimitUpdated = false;

        public bool m_bMaximumRecipientsUpdated = false;

        /// <summary>
        /// This flag belongs to ExternalEmailAddress, declared further down with the external mail
        /// fields.
        /// </summary>
        public bool m_bExternalEmailAddressUpdated = false;

        //Contacts

        public string m_szContactDisplayName;
        /// <summary>
        /// ContactDisplayName pairs with the public m_szContactDisplayName string and with a flag
        /// declared after MailboxDatabase.
        /// </summary>
        string contactDisplayName;
        public string ContactDisplayName
        {
            get;
            set;
        }

        //For External Email 

        public string m_szExternalEmailAddress, m_szMailUserDisplayName;
        /// <summary>
        /// m_szMailUserDisplayName, declared with this address, has a flag but no property of its
        /// own.
        /// </summary>
        string externalEmailAddress;
        public string ExternalEmailAddress
        {
            get;
            set;
        }

        /// <summary>
        /// The forward type's flag is m_bForwardType, which lacks the Updated suffix the other
        /// flags use.
        /// </summary>
        public string m_szForwardType; string forwardType;
        public string ForwardType
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the other m_sz fields, this one is private, and MailboxDatabase has no Updated
        /// flag.
        /// </summary>
        string m_szMailboxDatabase;
        public string MailboxDatabase
        {
            get;
            set;
        }

        /// <summary>
        /// These four flags cover the contact name, mail user name, public folder mailbox switch
        /// and forward type.
        /// </summary>
        public bool m_bContactDisplayNameUpdated = false, m_bMailUserDisplayNameUpdated = false, m_bIsPublicFolderMailboxUpdated = false, m_bForwardType = false;

        /// <summary>
        /// m_szDefaultPublicFolderMailbox is independent of the property below, and each is written
        /// separately.
        /// </summary>
        public string m_szDefaultPublicFolderMailbox;
        string defaultPublicFolderMailbox;
        public string DefaultPublicFolderMailbox
        {
            get;
            set;
        }

        /// <summary>
        /// This flag defaults to false and pairs with DefaultPublicFolderMailbox.
        /// </summary>
        public bool m_bDefaultPublicFolderMailboxUpdated = false;
    }
}
