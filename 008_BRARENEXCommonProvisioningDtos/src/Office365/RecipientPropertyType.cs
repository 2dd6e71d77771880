/*
 * Names the recipient properties as integer codes 0 to 17, declared in numeric order.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public enum RecipientPropertyType
    {
        PrimaryEmailAddress = 0,
        PrimarySmtpAddress = 1,
        Name = 2,
        DistinguishedName = 3,
        UserPrincipalName = 4,
        LegacyExchangeDN = 5,
        DisplayName = 6,
        ActiveSyncEnabled = 7,
        Database = 8,
        ExchangeGuid = 9,
        TotalItemSize = 10,
        JournalEmailAddress = 11,
        ProhibitSendReceiveQuota = 12,
        Identity = 13,
        MicrosoftExchangeRecipientPrimarySmtpAddress = 14,
        PublicFolderType = 15,
        /// <summary>
        /// This is a separate member from PrimarySmtpAddress (1), and a case-insensitive name
        /// lookup matches both names.
        /// </summary>
        PrimarySMTPAddress = 16,
        SamAccountName = 17,
    }
}
