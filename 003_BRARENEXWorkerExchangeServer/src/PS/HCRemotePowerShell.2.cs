using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Worker.ExchangeServer.Generic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Security.Cryptography;

namespace BRARENEX.Worker.ExchangeServer.PS
{
    public partial class HCRemotePowerShell : ExchangeBase, IDisposable
    {
        #region Part 3 (ExchangServerBase.2.cs)
        /// <summary>The settings of mail contacts and mail-enabled public folders and the Get-/Set- properties they are.</summary>
        private static readonly Dictionary<string, string> MailRecipientFields = new Dictionary<string, string>
        {
            { "MaxSendSize", "MaxSendSize" }, { "MaxReceiveSize", "MaxReceiveSize" }, { "HiddenFromAddressLists", "HiddenFromAddressListsEnabled" },
            { "RequireSenderAuthenticationEnabled", "RequireSenderAuthenticationEnabled" }
        };

        /// <summary>The settings of a public folder and the Get-/Set-PublicFolder properties they are.</summary>
        private static readonly Dictionary<string, string> PublicFolderFields = new Dictionary<string, string>
        {
            { "MailboxSize", "ProhibitPostQuota" }, { "IssueWarningAt", "IssueWarningQuota" }, { "MaxSendSize", "MaxItemSize" },
            { "RetainDeletedItemsFor", "RetainDeletedItemsFor" }
        };

        /// <summary>The property set that a kind of settings reads and writes: General, Advanced, MailRecipient or PublicFolder.</summary>
        private static Dictionary<string, string> FieldsOf(string szKind)
        {
            return szKind == "General" ? GeneralFields : szKind == "Advanced" ? AdvancedFields : szKind == "MailRecipient" ? MailRecipientFields : PublicFolderFields;
        }

        /// <summary>Reads the settings of the kind from Get-&lt;noun&gt;; false when the object does not exist.</summary>
        public bool GetRecipientSettings(string szNoun, string szIdentity, StatusPDto oProperties, string szKind)
        {
            PSObject found = GetOne(Cmd("Get-" + szNoun, "Identity", szIdentity));
            if (found == null)
                return false;
            Fill(oProperties, found, FieldsOf(szKind));
            return true;
        }

        /// <summary>Writes, with Set-&lt;noun&gt;, the settings of the kind whose m_b...Updated flag is set.</summary>
        public bool UpdateRecipientSettings(string szNoun, string szIdentity, StatusPDto oProperties, string szKind)
        {
            Command command = Changes("Set-" + szNoun, szIdentity, oProperties, FieldsOf(szKind));
            return command.Parameters.Count == 1 || Run(command);
        }

        /// <summary>The addresses of a recipient of the noun (primary: the upper-case prefix); null when it does not exist.</summary>
        public EmailAddressListPDto GetRecipientEmailAddresses(string szNoun, string szIdentity, string szOrgOU)
        {
            PSObject recipient = GetOne(Cmd("Get-" + szNoun, "Identity", szIdentity));
            if (recipient == null)
                return null;
            EmailAddressListPDto list = new EmailAddressListPDto { OrganizationOU = szOrgOU };
            foreach (string address in Props(recipient, "EmailAddresses"))
            {
                int colon = address.IndexOf(':');
                string prefix = colon < 0 ? "SMTP" : address.Substring(0, colon);
                list.EmailAddresses.Add(new EmailAddressPDto(address.Substring(colon + 1), prefix == "SMTP") { ProtocolPrefix = prefix });
            }
            list.Count = list.EmailAddresses.Count;
            return list;
        }

        /// <summary>Adds ("add") or removes ("remove") a secondary address of a recipient of the noun.</summary>
        public bool ChangeRecipientEmailAddress(string szNoun, string szIdentity, string szChange, string szEmailId)
        {
            return Run(Cmd("Set-" + szNoun, "Identity", szIdentity, "EmailAddresses", new Hashtable { { szChange, "smtp:" + szEmailId } }));
        }

        /// <summary>Makes the address the primary one of a recipient of the noun.</summary>
        public bool SetRecipientPrimaryEmailAddress(string szNoun, string szIdentity, string szEmailId)
        {
            return Run(Cmd("Set-" + szNoun, "Identity", szIdentity, "PrimarySmtpAddress", szEmailId, "EmailAddressPolicyEnabled", false));
        }

        /// <summary>The recipients a list property of a recipient of the noun names; null when it does not exist.</summary>
        public ExchangeRecipientListPDto GetRecipientList(string szNoun, string szIdentity, string szProperty, string szOrgOU)
        {
            PSObject recipient = GetOne(Cmd("Get-" + szNoun, "Identity", szIdentity));
            if (recipient == null)
                return null;
            ExchangeRecipientListPDto list = new ExchangeRecipientListPDto { OrganizationOU = szOrgOU };
            foreach (string identity in Props(recipient, szProperty))
                list.ExchangeRecipients.Add(GetRecipient(identity) ?? new ExchangeRecipientPDto { Name = identity });
            list.Count = list.ExchangeRecipients.Count;
            return list;
        }

        /// <summary>Adds ("add") the recipients to, or removes ("remove") them from, a list property of a recipient of the noun.</summary>
        public bool ChangeRecipientList(string szNoun, string szIdentity, string szProperty, string szChange, ArrayList alRecipients)
        {
            return Run(Cmd("Set-" + szNoun, "Identity", szIdentity, szProperty, new Hashtable { { szChange, alRecipients.ToArray() } }));
        }

        /// <summary>The recipients that a dynamic list's filter selects in its recipient container; null when the list does not exist.</summary>
        public List<PSObject> GetDynamicListMembers(string szListName)
        {
            PSObject list = GetOne(Cmd("Get-DynamicDistributionGroup", "Identity", szListName));
            if (list == null)
                return null;
            return (Get(Cmd("Get-Recipient", "RecipientPreviewFilter", Prop(list, "RecipientFilter"),
                "OrganizationalUnit", Prop(list, "RecipientContainer"), "ResultSize", "Unlimited")) ?? new PSObject[0]).ToList();
        }

        /// <summary>The client permissions of a public folder as users with their rights; null when the folder does not exist.</summary>
        public ExchangePFUsersListPDto GetPublicFolderClientPermission(string szIdentity)
        {
            if (GetOne(Cmd("Get-PublicFolder", "Identity", szIdentity)) == null)
                return null;
            ExchangePFUsersListPDto list = new ExchangePFUsersListPDto { PFUsersList = new List<ExchangePFUserPDto>() };
            foreach (PSObject entry in Get(Cmd("Get-PublicFolderClientPermission", "Identity", szIdentity)) ?? new PSObject[0])
            {
                ExchangeRecipientPDto user = GetRecipient(Prop(entry, "User"));
                list.PFUsersList.Add(new ExchangePFUserPDto(Prop(entry, "User"), user == null ? Prop(entry, "User") : user.DisplayName,
                    string.Join(",", Props(entry, "AccessRights"))) { PFName = szIdentity, ClientEmailAddress = user == null ? null : user.EmailAddress });
            }
            list.TotalCount = (list.Count = list.PFUsersList.Count).ToString();
            return list;
        }
        #endregion
    }
}