/*
 * Holds the shared string and integer constants that the rest of the program uses as action names,
 * billing flags, status codes, type keys, filter terms, ports and file extensions, so every caller
 * compares against one common value. Each class is a separate set of const fields. Const values
 * are compiled into callers in other assemblies, so changing a value here takes effect there only
 * after those callers are rebuilt. The only behaviour is Extension.GetLogFileExtension, which maps
 * a module name from HCLoggingModule to one of the two extensions declared beside it. Nothing
 * holds state, and no order of calls matters.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Constants
{
    /// <summary>
    /// Declared static, unlike most classes here, so it cannot be instantiated or given instance
    /// members.
    /// </summary>
    public static class ActionType
    {
        /// <summary>Addition of entity</summary>
        public const string Add = "ADD";

        /// <summary>Fetching entity</summary>
        public const string Get = "GET";

        /// <summary>Update entity</summary>
        public const string Update = "UPDATE";

        /// <summary>Delete entity</summary>
        public const string Delete = "DELETE";
    }

    /// <summary>
    /// The values mix upper case, lower case and underscores, so code matching a flag must use the
    /// constant itself rather than a literal rebuilt from the member name.
    /// </summary>
    public class BillingFlag
    {
        public const string Currencies = "CURRENCY";
        public const string BillingStatus = "BILLINGSTATUS";
        public const string Gateways = "GATEWAYS";
        public const string Tax = "TAX";
        public const string UpdateCreditLimit = "UPDATECREDITLIMIT";
        public const string ResetUserBillingConfig = "RESETUSERBILLINGCONFIG";
        public const string UpdateUserBillingStatus = "UPDATE_BILLING_STATUS";
        public const string UpdateBillingStatusStartDate = "UPDATE_BILLING_STATUS_START_DATE";
        public const string OwnerBillingStats = "OWNERBILLINGSTATS";
        public const string UserBillingStats = "USERBILLINGSTATS";
        /// <summary>
        /// The member is called UserMultiplier but its value is USAGE_MULTIPLIER, so matching code
        /// sees that text.
        /// </summary>
        public const string UserMultiplier = "USAGE_MULTIPLIER";
        /// <summary>
        /// Receipt holds "Receipts" while Receipts holds "RECEIPTS", and the same happens with
        /// Payment and Payments. An ordinal comparison treats each pair as two distinct keys, while
        /// a case-insensitive comparison would make them equal.
        /// </summary>
        public const string Receipt = "Receipts";
        public const string Receipts = "RECEIPTS";
        public const string Payments = "PAYMENTS";
        public const string Payment = "Payments";
        public const string Purchases = "PURCHASES";
        /// <summary>
        /// Purchase holds "Bills" and Sale holds "Sales", so a singular member name does not
        /// predict its text.
        /// </summary>
        public const string Purchase = "Bills";
        public const string Sales = "SALES";
        public const string Sale = "Sales";
        public const string UserInvoicingStats = "USER_INVOICING_STATS";
        public const string UserDashboard = "USERDASHBOARD";
        public const string AddFunds = "AddFundsPage";
    }

    /// <summary>
    /// These values are lower case, while FilterConditions.Enabled and Disabled are capitalised, so
    /// the two sets match only under a case-insensitive comparison.
    /// </summary>
    public class Billing
    {
        public const string Enabled = "enabled";
        public const string Disabled = "disabled";
    }

    /// <summary>
    /// BillingLifeCycle below holds the same four strings, so a value taken from either class
    /// compares equal to the member of the same name in the other.
    /// </summary>
    public class UserBillingStates
    {
        public const string GracePeriod = "GracePeriod";
        public const string AccessLock = "AccessLock";
        public const string SuspendUser = "SuspendUser";
        public const string TerminateUser = "TerminateUser";
    }

    public class SellableItemType
    {
        /// <summary>
        /// This value is plural, while the other three members name single item kinds.
        /// </summary>
        public const string SellableItem = "sellableitemtypes";
        public const string Plan = "plan";
        public const string AddonResource = "addon.resource";
        public const string DomainRegistration = "domainregistration";
      
    }

    public class InvoiceType
    {
        public const string Invoices = "invoices";
        public const string SellPlansetup = "sellplansetup";
        public const string SellAddonsetup = "selladdonsetup";
        public const string SellPlanPromotion = "sellplanpromotional";
        public const string SellAddonPromotion = "selladdonpromotional";
        public const string SellPlanrecurring = "sellplanrecurring";
        public const string SellAddonrecurring = "selladdonrecurring";
        public const string SellPlanUsage = "sellplanusage";
        public const string SwitchPlan = "switchplan";
        /// <summary>
        /// This holds the same text as SellPlanrecurring, and the two names differ only in a
        /// capital R. Both therefore match the same stored value, and they cannot both be case
        /// labels in one switch, because C# rejects duplicate case values.
        /// </summary>
        public const string SellPlanRecurring = "sellplanrecurring";
        public const string Manual = "manual";
        public const string IaaSManual = "iaasManual";
        /// <summary>
        /// SellableItemType.DomainRegistration holds "domainregistration", while this one holds
        /// "domainregister", so the two same-named members cannot stand in for each other.
        /// </summary>
        public const string DomainRegistration = "domainregister";
        public const string DomainRenewal = "domainrenewal";
        public const string DomainTransfer = "domaintransfer";
    }

    public class BillingProfileActions
    {
        public const string ActivateBillingProfile = "ACTIVATE_BILLING_PROFILE";
        public const string DeactivateBillingProfile = "DEACTIVATE_BILLING_PROFILE";
        public const string SetasDefault = "SET_AS_DEFAULT";
    }

    public class BillingStatsReport
    {
        public const string Daily = "DAILY";
        public const string Weekly = "WEEKLY";
        public const string Monthly = "MONTHLY";
    }

    public class BillingLifeCycle
    {
        public const string GracePeriod = "GracePeriod";
        public const string AccessLock = "AccessLock";
        public const string SuspendUser = "SuspendUser";
        public const string TerminateUser = "TerminateUser";
    }

    /// <summary>
    /// Declared static, so it cannot be instantiated. The values are words joined by underscores
    /// and grouped under the mailbox and list comments, but the code does not tie either group to
    /// any particular caller.
    /// </summary>
    public static class BulkStatuses
    {
        // Mailbox
        public const string InvalidEmail = "Invalid_Email";
        public const string InvalidDomain = "Invalid_Domain";
        public const string InvalidListType = "Invalid_List_Type";
        public const string QuotaViolation = "Quota_Violation";
        public const string InvalidAdmin = "Invalid_Admin";

        // List
        public const string CreateList = "Create_List";
        public const string EmailExist = "Email_Exist";
        public const string AdminListEmpty = "Admin_List_Empty";
        public const string MemberListEmpty = "Member_List_Empty";
        public const string CreateMailbox = "Create_Mailbox";
        public const string InvalidMailboxSize = "Invalid_MailboxSize";

    }

    public class DomainRegistrantsConfiguration
    {
        public const string Enom = "Enom";
        public const string OnlineNic = "OnlineNic";
        public const string GoDaddy = "GoDaddy";
        /// <summary>
        /// This value and Reflex's value contain a space, so splitting or trimming on whitespace
        /// would not return them whole.
        /// </summary>
        public const string RealtimeRegister = "Realtime Register";
        public const string Gandi = "Gandi";
        public const string Reflex = "ZA Registry";
    }

    public class DomainPricesTypes
    {
        public const string RegisterPrice = "registerprice";
        public const string RenewalPrice = "renewalprice";
        public const string TransferPrice = "transferprice";
    }

    public class CaptchaTypes
    {
        public const string ReCaptcha = "recaptcha";
        public const string Local = "local";
    }

    public class CloudVirtualization
    {
        //Azure Image Library
        public const string AzurePublisher = "azurepublisher";
        public const string AzureOffer = "azureoffer";
        public const string AzureSkus = "azureskus";
        public const string AzureVersion = "azureversion";
        public const string AzureOstype = "azureostype";
        public const string AzureRegion = "region";
        /// <summary>
        /// Unlike the other members, these three values begin with an underscore and are short
        /// fragments rather than whole words.
        /// </summary>
        public const string AzureResourceGroup = "_RG";
        public const string AzureVirtualNetWork = "_Vnet";
        public const string AzureSubnet = "_Subnet";
    }

  

    public class DnsConstants
    {
        /// <summary>
        /// These four are sample text that shows a name server format; they are not record data.
        /// </summary>
        public const string Ns1LiveIpDisplay = "e.g. ns1.domain.com";
        public const string Ns2LiveIpDisplay = "e.g. ns2.domain.com";
        public const string Ns3LiveIpDisplay = "e.g. ns3.domain.com";
        public const string Ns4LiveIpDisplay = "e.g. ns4.domain.com";

        /// <summary>
        /// These are the standard DNS record type mnemonics: NS for name server, A for IPv4
        /// address, SRV for service location and TXT for free text.
        /// </summary>
        public const string NameServer = "NS";
        public const string ARecord = "A";
        public const string SrvRecord = "SRV";
        public const string Txt = "TXT";
    }

    public class EventNames
    {
        public const string AddMailbox = "AddMailbox";
        public const string DeleteMailbox = "DeleteMailbox";
        public const string DisableMailbox = "DisableMailbox";
        public const string ChangeMailboxPassword = "ChangeMailboxPassword";

        public const string AddDistributionList = "AddDistributionList";
        public const string DeleteDistributionList = "DeleteDistributionList";

        public const string AddMailContact = "AddMailContact";
        public const string DeleteMailContact = "DeleteMailContact";

        /// <summary>
        /// The failure events reuse the success event's name with Failure added to the end.
        /// </summary>
        public const string AddMailboxFailure = "AddMailboxFailure";
        public const string AddDistributionListFailure = "AddDistributionListFailure";
    }

    public class FailoverClusters
    {
        public const string DeleteServerRole = "DELETE_SERVER_ROLE";
        /// <summary>
        /// The member name includes New, but the value is ADD_SERVER_ROLE without it.
        /// </summary>
        public const string AddNewServerRole = "ADD_SERVER_ROLE";
    }

    public static class FilterConditions
    {
        /// <summary>
        /// The first six members are comparison operators, and Enabled and Disabled are values
        /// compared against.
        /// </summary>
        public const string EqualTo = "equalto";
        public const string NotEqualTo = "notequalto";
        public const string Contains = "contains";
        public const string Is = "is";
        public const string GreaterThan = "greaterthan";
        public const string LessThan = "lessthan";

        public const string Enabled = "Enabled";
        public const string Disabled = "Disabled";
    }

    public static class FilterFields
    {
        public const string MbxMail = "MbxMail";
        public const string MbxSize = "MbxSize";
        public const string MbxType = "MbxType";
        public const string IMAP = "IMAP";
        public const string POP = "POP";
        public const string MAPI = "MAPI";
        public const string OWA = "OWA";
        public const string ActiveSync = "ActiveSync";

        // External Contact
        public const string Status = "Status";

        //UserVDCLocationResources
        public const string CResource = "CResource";
    }

    public static class HC10Ports
    {
        /// <summary>
        /// These are the only integer constants here, and all four values differ from each other.
        /// </summary>
        public const int Provisioning = 8796;
        public const int LinuxVMComponent = 8786;
        public const int Portal = 8798;
        public const int APIs = 8797;
    }

    public class HCContacts
    {
        public const string SaleEmail = "mailto:sales@vendor.example'";       

    }

    public class HCLoggingModule
    {
        /// <summary>
        /// GetLogFileExtension uses these values as case labels, and only Exchange has a branch of
        /// its own.
        /// </summary>
        public const string Exchange = "Exchange";
        public const string Skype = "Skype";
        public const string SharePoint = "SharePoint";
        public const string ActiveDirectory = "ActiveDirectory";
        public const string Office365 = "Office365";
    }

    public class Extension
    {
        public const string XMLExtension = ".xml";
        public const string textExtension = ".txt";

        /// <summary>
        /// Returns string.Empty for null or empty input, ".xml" for Exchange and ".txt" for any
        /// other name, known or not. For example, "Skype" gives ".txt" and "" gives "".
        /// </summary>
        public static string GetLogFileExtension(string moduleName)
        {
            // This empty default is what comes back when the null-or-empty check skips the switch.
            string extension = string.Empty;

            if (!string.IsNullOrEmpty(moduleName))
            {
                // A switch on a string compares ordinally and is case-sensitive, so "exchange" or
                // "EXCHANGE" falls to the default branch and yields ".txt".
                switch (moduleName)
                {
                    case HCLoggingModule.Exchange:
                        extension = XMLExtension;
                        break;
                    default:
                        extension = textExtension;
                        break;
                }
            }

            return extension;
        }

    }

    public class ManagerTypeConstants
    {
        /// <summary>
        /// Mailbox holds "user", not "mailbox", so code comparing manager types must use the
        /// constant.
        /// </summary>
        public const string Mailbox = "user";
        public const string Contact = "contact";
    }
}
