

/*
 * Describes one web-access mailbox policy on top of StatusPDto as a name, a default marker and a
 * flat set of feature switches; as plain auto-properties, every bool starts false and DisplayName
 * null until set.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class OWAMailboxPolicyPDto : StatusPDto
    {
        #region MyRegion

        /// <summary>
        /// Nothing in this class stops several instances from having IsDefault set at once.
        /// </summary>
        public bool IsDefault{ get; set; }
        public string DisplayName { get; set; }
        public bool TasksEnabled { get; set; }
        public bool NotesEnabled { get; set; }
        public bool JournalEnabled { get; set; }
        public bool ContactsEnabled { get; set; }
        public bool CalendarEnabled { get; set; }
        public bool JunkEmailEnabled { get; set; }
        public bool SignaturesEnabled { get; set; }
        public bool TextMessagingEnabled { get; set; }
        public bool PremiumClientEnabled { get; set; }
        public bool ChangePasswordEnabled { get; set; }
        public bool ThemeSelectionEnabled { get; set; }
        public bool AllAddressListsEnabled { get; set; }
        public bool InstantMessagingEnabled { get; set; }
        public bool RecoverDeletedItemsEnabled { get; set; }
        public bool ActiveSyncIntegrationEnabled { get; set; }
        public bool RemindersAndNotificationsEnabled { get; set; }
        public bool AllowCopyContactsToDeviceAddressBook { get; set; }
        /// <summary>
        /// Public and private computer access are separate switches, so one can be allowed while
        /// the other is blocked.
        /// </summary>
        public bool DirectFileAccessOnPublicComputersEnabled { get; set; }
        public bool DirectFileAccessOnPrivateComputersEnabled { get; set; }

        #endregion

    }
}
