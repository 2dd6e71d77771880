/*
 * Names setting categories as string constants on SettingsItems, grouped by the comments into
 * billing, ticket, email, Exchange, Skype, Office 365 and trigger settings. Values are lowercase
 * except the two Office 365 ones, so case-sensitive lookups need the exact text held here.
 */
namespace BRARENEX.Common.Constants
{
    public class SettingsItems
    {
        #region SettingsItems
        public const string CCType = "cctypes";
        public const string QoutaTypes = "quotatypes";
        public const string ProvisioningTypes = "provisioningtypes";
        /// <summary>
        /// The stored text is diskuseagesettings, spelled differently from the constant name, as is
        /// BandwidthUsageSettings below; match on the constant's value, not its name.
        /// </summary>
        public const string DiskUsageSettings = "diskuseagesettings";
        public const string BandwidthUsageSettings = "bandwidthuseagesettings";
        public const string VmStatusSettings = "vmstatuses";

        // For the Invoices
        public const string PaymentStatusTypes = "paymentstatuses";

        //for tickets, status
        public const string TroubleTicketStatus = "troubleticketstatus";

        //For the email Tags
        public const string EmailTags = "emailtags";

        // For Exchange
        public const string ExgMaildomainTypes = "exchangemaildomaintypes";
        public const string ExgMailboxTypes = "exchangemailboxtypes";
        /// <summary>
        /// Differs from Resources.Exchange.ResourceMailbox, which is resourcemailbox without the
        /// types suffix.
        /// </summary>
        public const string ResourceMailbox = "resourcemailboxtypes";
        public const string RecipientsTypes = "recipienttypes";
        public const string RecipientsLocation = "exchangerecipientlocation";
        public const string PublicFolders = "publicfoldertypes";

        //For Skype

        public const string TelephonyOptions = "telephonyoptions";
        public const string RoutingMethods = "routingmethods";
        public const string ParticipationPolicy = "participationpolicy";
        public const string ResponseGroupCallActions = "responsegroupcallaction";
        public const string WorkflowCallAction = "workflowcallaction";
        public const string WorkflowLanguage = "workflowlanguages";

        //For Office365
        public const string Office365Locales = "Office365Locales";
        public const string Office365TimeZones = "Office365TimeZones";

        //Manage trigger

        public  const string TriggersTypes = "triggertypes";
        #endregion
    }
}
