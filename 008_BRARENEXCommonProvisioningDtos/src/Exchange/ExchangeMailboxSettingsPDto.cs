/*
 * Bundles the settings for creating or configuring a mailbox on top of ExchangeOrganizationPDto:
 * domain, user, databases, linked-account details and flags for the mailbox kind. Some properties
 * carry LoggingAttribute labels. The three marked JsonIgnore are left out of Newtonsoft.Json
 * serialization, so they do not survive a JSON round trip.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ExchangeMailboxSettingsPDto: ExchangeOrganizationPDto
    {
        [LoggingAttribute("MaildomainName")]
public string MailDomainName
        {
            get;
            set;
        }

        [LoggingAttribute("UserName")]
public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// JsonIgnore keeps this out of any JSON built from the object, and it reads null after
        /// deserializing JSON.
        /// </summary>
        [JsonIgnore]
public string UserPassword
        {
            get;
            set;
        }

        [LoggingAttribute("MailboxDatabase")]
public string MailboxDatabase
        {
            get;
            set;
        }

        public string EmailAddress
        {
            get;
            set;
        }

        public string ArchiveMailboxDatabase
        {
            get;
            set;
        }

        public string GroupName
        {
            get;
            set;
        }

        public string MailboxType
        {
            get;
            set;
        }

        [LoggingAttribute("IsSharedMailbox")]
public bool IsSharedMailbox
        {
            get;
            set;
        }

        /// <summary>
        /// These kind flags are independent bools, and nothing here stops more than one from being
        /// true at once.
        /// </summary>
        public bool IsArchiveMailbox
        {
            get;
            set;
        }

        public bool IsLinkedMailbox
        {
            get;
            set;
        }

        public bool IsLinkedRoom
        {
            get;
            set;
        }

        public string LinkedMasterAccount
        {
            get;
            set;
        }

        public string LinkedDomainController
        {
            get;
            set;
        }

        public string LinkedDomainAdmin
        {
            get;
            set;
        }

        /// <summary>
        /// Like UserPassword, this is absent from serialized JSON and reads null after
        /// deserialization.
        /// </summary>
        [JsonIgnore]
public string LinkedDomainAdminPassword
        {
            get;
            set;
        }

        /// <summary>
        /// It is held as a string rather than a Guid, so its format is never checked.
        /// </summary>
        public string MailboxGuid
        {
            get;
            set;
        }

        public string CustomSamAccount
        {
            get;
            set;
        }

        /// <summary>
        /// It is dropped from JSON as well, so after a round trip it reads false, its default.
        /// </summary>
        [JsonIgnore]
public bool DontSetPasswordToNeverExpire
        {
            get;
            set;
        }

        public string DefaultPublicFolderMailbox
        {
            get;
            set;
        }

        /// <summary>
        /// It is a plain int that defaults to zero when unset, with no range check here.
        /// </summary>
        public int MaximumDurationInMinutes
        {
            get;
            set;
        }

        public bool ResetPasswordOnNextLogon
        {
            get;
            set;
        }

        public ExchangeMailboxSettingsPDto()
        {
        }
    }
}
