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
        
        #region Part 2 (ExchangServerBase.cs)
        /// <summary>The recipients a list property of the distribution group names; null when the group does not exist.</summary>
        public BRARENEX.Common.Provisioning.Dtos.Exchange.ExchangeRecipientListPDto GetListRecipients(string szListName, string property, string szOrgOU)
        {
            return MailboxRecipients(szListName, property, szOrgOU, "DistributionGroup");
        }

        /// <summary>Adds the recipients to ("add"), or removes them from ("remove"), a list property of the group.</summary>
        public bool ChangeListRecipients(string szListName, string property, string change, System.Collections.ArrayList recipients)
        {
            return ChangeMailboxList(szListName, property, change, recipients, "DistributionGroup");
        }

        /// <summary>ExchAdvancePropertiesPDto's values that a distribution group has, and their Get-/Set-DistributionGroup names.</summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> ListFields = new System.Collections.Generic.Dictionary<string, string>
        {
            { "MaxSendSize", "MaxSendSize" }, { "MaxReceiveSize", "MaxReceiveSize" },
            { "HiddenFromAddressLists", "HiddenFromAddressListsEnabled" }, { "RequireSenderAuthenticationEnabled", "RequireSenderAuthenticationEnabled" }
        };

        /// <summary>Fills the group's settings; false when the group does not exist.</summary>
        public bool GetListSettings(string szListName, BRARENEX.Common.Provisioning.Dtos.ExchAdvancePropertiesPDto oProperties)
        {
            PSObject group = GetOne(Cmd("Get-DistributionGroup", "Identity", szListName));
            if (group != null)
                Fill(oProperties, group, ListFields);
            return group != null;
        }

        /// <summary>Writes the group's settings whose m_b...Updated flag is set.</summary>
        public bool UpdateListSettings(string szListName, BRARENEX.Common.Provisioning.Dtos.ExchAdvancePropertiesPDto oProperties)
        {
            return Run(Changes("Set-DistributionGroup", szListName, oProperties, ListFields));
        }

        /// <summary>Sets the target type's own text and flag properties from the answer's properties of the same names.</summary>
        internal static T FillDeclared<T>(T target, PSObject source)
        {
            foreach (System.Reflection.PropertyInfo property in typeof(T).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
            {
                string value = Prop(source, property.Name);
                if (value != null && property.CanWrite && property.PropertyType == typeof(bool))
                    property.SetValue(target, value == "True");
                else if (value != null && property.CanWrite && property.PropertyType == typeof(string))
                    property.SetValue(target, value);
            }
            return target;
        }

        /// <summary>The cmdlet with a parameter for each value of the source whose ...Updated flag is set.</summary>
        internal static Command Flagged(Command command, object source)
        {
            foreach (System.Reflection.PropertyInfo flag in source.GetType().GetProperties())
            {
                System.Reflection.PropertyInfo value = flag.Name.EndsWith("Updated") ? source.GetType().GetProperty(flag.Name.Substring(0, flag.Name.Length - 7)) : null;
                if (value != null && flag.PropertyType == typeof(bool) && (bool)flag.GetValue(source))
                    command.Parameters.Add(value.Name, value.GetValue(source) ?? string.Empty);
            }
            return command;
        }
        #endregion

        #region Part 3 (ExchangServerBase.2.cs)
        /// <summary>The settings of a public folder and the Get-/Set-PublicFolder properties they are.</summary>
        private static readonly Dictionary<string, string> PublicFolderFields = new Dictionary<string, string>
        {
            { "MailboxSize", "ProhibitPostQuota" }, { "IssueWarningAt", "IssueWarningQuota" }, { "MaxSendSize", "MaxItemSize" },
            { "RetainDeletedItemsFor", "RetainDeletedItemsFor" }
        };

        /// <summary>The property set that a kind of settings reads and writes: General, Advanced, MailRecipient (ListFields) or PublicFolder.</summary>
        private static Dictionary<string, string> FieldsOf(string szKind)
        {
            return szKind == "General" ? GeneralFields : szKind == "Advanced" ? AdvancedFields : szKind == "MailRecipient" ? ListFields : PublicFolderFields;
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
            return MailboxRecipients(szIdentity, szProperty, szOrgOU, szNoun);
        }

        /// <summary>Adds ("add") the recipients to, or removes them from ("remove"), a list property of a recipient of the noun.</summary>
        public bool ChangeRecipientList(string szNoun, string szIdentity, string szProperty, string szChange, ArrayList alRecipients)
        {
            return ChangeMailboxList(szIdentity, szProperty, szChange, alRecipients, szNoun);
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

namespace BRARENEX.Worker.ExchangeServer.PS
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using BRARENEX.Common.Provisioning.Dtos.Exchange;

    public partial class HCRemotePowerShell
    {
        #region Part 4 (ExchangServerBase.3.cs)
        /// <summary>The recipients as the cmdlets name them: address, else name.</summary>
        private static object[] Recipients(IList<ExchangeRecipientPDto> recipients)
        {
            return (recipients ?? new List<ExchangeRecipientPDto>()).Select(r => (object)(string.IsNullOrEmpty(r.EmailAddress) ? r.Name : r.EmailAddress)).ToArray();
        }

        /// <summary>Set-CalendarProcessing of the resource mailbox with the name, value pairs given.</summary>
        private bool SetCalendarProcessing(string szUserName, params object[] parameters)
        {
            return Run(Cmd("Set-CalendarProcessing", new object[] { "Identity", szUserName }.Concat(parameters).ToArray()));
        }

        /// <summary>The recipients a list of the calendar processing names.</summary>
        private List<ExchangeRecipientPDto> CalendarRecipients(PSObject processing, string property)
        {
            return Props(processing, property).Select(id => GetRecipient(id) ?? new ExchangeRecipientPDto(id, id) { Name = id }).ToList();
        }

        /// <summary>The users of a booking policy list; null when the mailbox does not exist.</summary>
        private PolicyUserListPDto PolicyUsers(string szUserName, string property)
        {
            PSObject processing = GetOne(Cmd("Get-CalendarProcessing", "Identity", szUserName));
            if (processing == null)
                return null;
            PolicyUserListPDto list = new PolicyUserListPDto { Username = szUserName,
                ExchangeRecipients = CalendarRecipients(processing, property).Select(r => new PolicyUserPDto { EmailAddress = r.EmailAddress, DisplayName = r.DisplayName }).ToList() };
            list.RecordCount = list.Count = list.ExchangeRecipients.Count;
            return list;
        }

        public bool RemoveRequestInPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers, string szOrgOU)
        {
            return SetCalendarProcessing(szUserName, "RequestInPolicy", new Hashtable { { "Remove", Recipients(alUsers) } });
        }

        public bool AddRequestOutOfPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers, string szOrgOU)
        {
            return SetCalendarProcessing(szUserName, "RequestOutOfPolicy", new Hashtable { { "Add", Recipients(alUsers) } });
        }

        public PolicyUserListPDto GetRequestOutOfPolicyUsers(string szUserName, string szOrgOU)
        {
            return PolicyUsers(szUserName, "RequestOutOfPolicy");
        }

        public bool RemoveRequestOutOfPolicyUsers(string szUserName, IList<ExchangeRecipientPDto> alUsers, string szOrgOU)
        {
            return SetCalendarProcessing(szUserName, "RequestOutOfPolicy", new Hashtable { { "Remove", Recipients(alUsers) } });
        }

        /// <summary>The booking settings of ResourceMailboxPropertiesPDto, named as Get-/Set-CalendarProcessing names them.</summary>
        private static readonly System.Reflection.PropertyInfo[] ResourceSettings = typeof(ResourceMailboxPropertiesPDto)
            .GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);

        /// <summary>Reads the booking settings of the resource mailbox; false when it does not exist.</summary>
        public bool GetResourceMailboxSettings(string szUserName, ResourceMailboxPropertiesPDto oProperties)
        {
            PSObject processing = GetOne(Cmd("Get-CalendarProcessing", "Identity", szUserName));
            if (processing == null)
                return false;
            Fill(oProperties, processing, ResourceSettings.ToDictionary(p => p.Name, p => p.Name));
            return true;
        }

        /// <summary>
        /// Writes the booking settings whose bIs...Updated flag is set; AdditionalResponse goes with
        /// the flag of AddAdditionalResponse.
        /// </summary>
        public bool UpdateResourceMailboxSettings(string szUserName, ResourceMailboxPropertiesPDto oProperties)
        {
            Command command = Cmd("Set-CalendarProcessing", "Identity", szUserName);
            foreach (System.Reflection.PropertyInfo setting in ResourceSettings)
                if ((bool)(typeof(ResourceMailboxPropertiesPDto).GetField("bIs" + setting.Name + "Updated")
                    ?? typeof(ResourceMailboxPropertiesPDto).GetField("bIsAdd" + setting.Name + "Updated")).GetValue(oProperties))
                    command.Parameters.Add(setting.Name, setting.GetValue(oProperties) ?? string.Empty);
            return command.Parameters.Count == 1 || Run(command);
        }
        #endregion
    }
}
