namespace BRARENEX.Common.Provisioning.Dtos
{
    /// <summary>
    /// A mailbox's advanced settings (sizes, quotas, protocols, delivery), the property set of the worker-side twin
    /// ExchAdvanceProperties (020). Each value is paired with an m_b...Updated flag that starts false; an update
    /// writes only the flagged values.
    /// </summary>
    public class ExchAdvancePropertiesPDto : StatusPDto
    {
        public string MaxSendSize { get; set; }
        public bool m_bMaxSendSizeUpdated = false;
        public string MaxReceiveSize { get; set; }
        public bool m_bMaxReceiveSizeUpdated = false;
        /// <summary>The prohibit send and receive quota.</summary>
        public string MailboxSize { get; set; }
        public bool m_bMailboxSizeUpdated = false;
        public string IssueWarningAt { get; set; }
        public bool m_bIssueWarningAtUpdated = false;
        public bool UseDatabaseQuotaDefaults { get; set; }
        public bool m_bUseDatabaseQuotaDefaultsUpdated = false;
        public bool HiddenFromAddressLists { get; set; }
        public bool m_bHiddenFromAddressListsUpdated = false;
        public bool RequireSenderAuthenticationEnabled { get; set; }
        public bool m_bRequireSenderAuthenticationEnabledUpdated = false;
        public string MaximumRecipients { get; set; }
        public bool m_bMaximumRecipientsUpdated = false;
        public int RetainDeletedItemsFor { get; set; }
        public bool m_bRetainDeletedItemsForUpdated = false;
        public bool RetainDeletedItemsUntilBackup { get; set; }
        public bool m_bRetainDeletedItemsUntilBackupUpdated = false;
        public bool UseDatabaseRetentionDefaults { get; set; }
        public bool m_bUseDatabaseRetentionDefaultsUpdated = false;
        public bool IMAPEnabled { get; set; }
        public bool m_bIMAPEnabledUpdated = false;
        public bool POPEnabled { get; set; }
        public bool m_bPOPEnabledUpdated = false;
        public bool OWAEnabled { get; set; }
        public bool m_bOWAEnabledUpdated = false;
        public bool MAPIEnabled { get; set; }
        public bool m_bMAPIEnabledUpdated = false;
        public string MailboxDatabase { get; set; }
    }
}
