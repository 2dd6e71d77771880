using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Runtime.CompilerServices;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Common.Logging;
using BRARENEX.Worker.ExchangeServer.PS;

namespace BRARENEX.Worker.ExchangeServer
{
    public abstract partial class ExchangServerBase : IDisposable
    {
        #region Part 3 helpers

        /// <summary>The organization's OU: OrganizationOU, else the one OrganizationName names; null when neither is given.</summary>
        private string OrgOUOf(ExchangeOrganizationPDto orgInfo)
        {
            return string.IsNullOrEmpty(orgInfo.OrganizationOU) && !string.IsNullOrEmpty(orgInfo.OrganizationName) ? OrganizationOU(orgInfo, AD(orgInfo)) : Given(orgInfo.OrganizationOU);
        }

        /// <summary>The text, or null when it is empty (a cmdlet parameter left out).</summary>
        private static string Given(string value)
        {
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>The contact a request names: ContactName, else its external address.</summary>
        private static string ContactOf(ExchangeContactSettingPDto contactInfo)
        {
            return Given(contactInfo.ContactName) ?? contactInfo.ExternalEmailAddress;
        }

        /// <summary>The folder's path: PFName, with a leading \ when it has none.</summary>
        private static string PFPath(ExchangePFSettingPDto pfInfo)
        {
            return pfInfo.PFName.StartsWith("\\") ? pfInfo.PFName : "\\" + pfInfo.PFName;
        }

        /// <summary>Success, or the error of the shell that ran the command.</summary>
        private static StatusPDto DoneOn(HCRemotePowerShell shell, bool ok)
        {
            return ok ? new StatusPDto() : Failed(new StatusPDto(), shell.ErrorMsg);
        }

        private static EmailAddressListPDto Addresses(HCRemotePowerShell shell, string noun, string identity, string orgOU)
        {
            return shell.EmailAddresses(noun, identity, orgOU) ?? Failed(new EmailAddressListPDto(), "The recipient " + identity + " does not exist");
        }

        /// <summary>Adds a secondary address; one that a recipient has already is refused.</summary>
        private static StatusPDto AddAddress(HCRemotePowerShell shell, string noun, string identity, string email)
        {
            if (shell.IsEmailExists(email))
                return Failed(new StatusPDto(), "The address " + email + " is in use");
            return DoneOn(shell, shell.ChangeRecipientEmailAddress(noun, identity, "add", email));
        }

        private static ExchangeRecipientListPDto RecipientList(HCRemotePowerShell shell, string noun, string identity, string property, string orgOU)
        {
            return shell.GetRecipientList(noun, identity, property, orgOU) ?? Failed(new ExchangeRecipientListPDto(), "The recipient " + identity + " does not exist");
        }

        /// <summary>The rule properties of the rules DTO (RuleCompany...), RuleRecipientContainer aside.</summary>
        private static readonly PropertyInfo[] DynamicRuleProperties = typeof(ExchangeDynamicGroupRulesPDto).GetProperties()
            .Where(p => p.Name.StartsWith("Rule") && p.Name != "RuleRecipientContainer").ToArray();

        /// <summary>The cmdlet parameter of a rule property: RuleCompany is ConditionalCompany.</summary>
        private static string RuleParameter(string property)
        {
            return "Conditional" + property.Substring(4);
        }

        /// <summary>Adds the recipient types (IncludedRecipients) and the conditions that the rules give.</summary>
        private static void AddRules(Command command, ExchangeDynamicGroupRulesPDto rules)
        {
            if (rules == null)
                return;
            if (rules.RecipientsTypes != null && rules.RecipientsTypes.Count > 0)
                command.Parameters.Add("IncludedRecipients", string.Join(",", rules.RecipientsTypes));
            foreach (PropertyInfo property in DynamicRuleProperties)
            {
                IList<string> values = (IList<string>)property.GetValue(rules);
                if (values != null && values.Count > 0)
                    command.Parameters.Add(RuleParameter(property.Name), values.ToArray());
            }
        }

        /// <summary>The settings of ExchangeDynamicGroupUpdateSettingsPDto that Set-DynamicDistributionGroup takes by the same name.</summary>
        private static readonly string[] DynamicListSettings =
        {
            "DisplayName", "PrimarySmtpAddress", "ManagedBy", "MaxReceiveSize", "MaxSendSize", "ReportToManagerEnabled", "ReportToOriginatorEnabled",
            "RequireSenderAuthenticationEnabled", "SendOofMessageToOriginatorEnabled", "ModerationEnabled", "ModeratedBy",
            "HiddenFromAddressListsEnabled", "AcceptMessagesOnlyFrom", "RejectMessagesFrom", "GrantSendOnBehalfTo"
        };

        private static ExchangePublicFolderPDto PublicFolder(PSObject folder)
        {
            return new ExchangePublicFolderPDto(HCRemotePowerShell.Prop(folder, "Identity"), HCRemotePowerShell.Prop(folder, "ProhibitPostQuota"))
            {
                PublicFolderType = HCRemotePowerShell.Prop(folder, "FolderClass")
            };
        }

        /// <summary>The security group (made when missing, under the OU when one is given) gets Author on the folder.</summary>
        private bool GrantPublicFolderGroup(string group, string orgOU, string folder)
        {
            if (m_PublicFolder.GetOne(HCRemotePowerShell.Cmd("Get-DistributionGroup", "Identity", group)) == null
                && !m_PublicFolder.Run(HCRemotePowerShell.Cmd("New-DistributionGroup", "Name", group, "Alias", group.Replace(" ", string.Empty).Replace(".", string.Empty),
                    "Type", "Security", "OrganizationalUnit", orgOU)))
                return false;
            return m_PublicFolder.Run(HCRemotePowerShell.Cmd("Add-PublicFolderClientPermission", "Identity", folder, "User", group, "AccessRights", "Author"));
        }
        #endregion

        #region Dynamic Group API set 

        #region Dynamic Lists 

        /// <summary>
        /// New-DynamicDistributionGroup in the organization's OU, its recipients taken from that OU (or the
        /// rules' container) by the rules' recipient types and conditions. Not virtual, so a server-version
        /// subclass can only hide it with "new".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusPDto CreateDynamicList(ExchangeDynamicGroupSettingPDto pDto)
        {
            string orgOU = OrgOUOf(pDto);
            Command command = HCRemotePowerShell.Cmd("New-DynamicDistributionGroup", "Name", pDto.Name, "Alias", pDto.Name.Replace(" ", string.Empty),
                "DisplayName", Given(pDto.DisplayName) ?? pDto.Name, "PrimarySmtpAddress", Given(pDto.PrimarySmtpAddress), "OrganizationalUnit", orgOU,
                "RecipientContainer", pDto.Rules != null && pDto.Rules.RuleRecipientContainer != null ? pDto.Rules.RuleRecipientContainer.FirstOrDefault() ?? orgOU : orgOU,
                "ManagedBy", pDto.Administrators != null && pDto.Administrators.Members != null ? pDto.Administrators.Members.FirstOrDefault() : null);
            AddRules(command, pDto.Rules);
            if (!m_PowerShell.Run(command))
                return Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
            return new StatusPDto { ReturnedObject = m_PowerShell.GetPrimaryEmailAddress(pDto.Name) };
        }

        /// <summary>
        /// Remove-DynamicDistributionGroup of the list that Name names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDynamicList(ExchangeDynamicGroupSettingPDto groupInfo)
        {
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Remove-DynamicDistributionGroup", "Identity", groupInfo.Name, "Confirm", false)));
        }

        /// <summary>
        /// The settings of the list that DisplayName names, read into the DTO passed in. Not virtual, so a
        /// subclass version is reached only when the caller holds the subclass type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExchangeDynamicListAdvPropPDto GetDynamicListSettings(ExchangeDynamicListAdvPropPDto groupInfo)
        {
            PSObject list = m_PowerShell.GetOne(HCRemotePowerShell.Cmd("Get-DynamicDistributionGroup", "Identity", groupInfo.DisplayName));
            if (list == null)
                return Failed(groupInfo, "The dynamic list " + groupInfo.DisplayName + " does not exist");
            // Each setting is the list's property of the same name; one the server does not report keeps its default.
            return HCRemotePowerShell.FillDeclared(groupInfo, list);
        }

        /// <summary>
        /// The recipient types, container and conditions of the list that DisplayName names. Not virtual, so
        /// base-typed callers get this body even when a subclass defines its own GetDynamicListRules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExchangeDynamicGroupRulesPDto GetDynamicListRules(ExchangeDynamicGroupRulesPDto groupInfo)
        {
            PSObject list = m_PowerShell.GetOne(HCRemotePowerShell.Cmd("Get-DynamicDistributionGroup", "Identity", groupInfo.DisplayName));
            if (list == null)
                return Failed(groupInfo, "The dynamic list " + groupInfo.DisplayName + " does not exist");
            groupInfo.RecipientsTypes = HCRemotePowerShell.Props(list, "IncludedRecipients").SelectMany(t => t.Split(',')).Select(t => t.Trim()).ToList();
            foreach (PropertyInfo property in DynamicRuleProperties)
                property.SetValue(groupInfo, HCRemotePowerShell.Props(list, RuleParameter(property.Name)));
            return groupInfo;
        }

        /// <summary>
        /// Not virtual and takes a bare list name. The members are the recipients that the list's filter
        /// selects now (by their addresses); a list that does not exist answers a failure, not an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MemberListPDto GetDynamicListMembers(string szListName)
        {
            List<PSObject> members = m_PowerShell.GetDynamicListMembers(szListName);
            if (members == null)
                return Failed(new MemberListPDto(), "The dynamic list " + szListName + " does not exist");
            MemberListPDto list = new MemberListPDto { Members = members.Select(m => HCRemotePowerShell.Prop(m, "PrimarySmtpAddress") ?? HCRemotePowerShell.Prop(m, "Name")).ToList() };
            list.Count = list.Members.Count;
            return list;
        }

        /// <summary>
        /// Not virtual. Writes the settings the DTO carries (the flags always, texts and lists when given) to
        /// the list that Name names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusPDto UpdateDynamicListSettings(ExchangeDynamicGroupUpdateSettingsPDto groupInfo)
        {
            Command command = HCRemotePowerShell.Cmd("Set-DynamicDistributionGroup", "Identity", groupInfo.Name);
            foreach (string name in DynamicListSettings)
            {
                object value = typeof(ExchangeDynamicGroupUpdateSettingsPDto).GetProperty(name).GetValue(groupInfo);
                if (value is IList<string>)
                    value = ((IList<string>)value).ToArray();
                if (value != null && !(value is string && (string)value == string.Empty))
                    command.Parameters.Add(name, value);
            }
            return Done(m_PowerShell.Run(command));
        }

        /// <summary>
        /// Not virtual. Writes the rules (or a RecipientFilter text) of the list that Name names. It takes the
        /// same DTO type as UpdateDynamicListSettings, so only the method name tells the two operations apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusPDto UpdateDynamicListRules(ExchangeDynamicGroupUpdateSettingsPDto groupInfo)
        {
            Command command = HCRemotePowerShell.Cmd("Set-DynamicDistributionGroup", "Identity", groupInfo.Name);
            // A filter given as text takes the place of the rules; else the rules are written and the server derives the filter.
            if (!string.IsNullOrEmpty(groupInfo.RecipientFilter))
                command.Parameters.Add("RecipientFilter", groupInfo.RecipientFilter);
            else
            {
                AddRules(command, groupInfo.Rules);
                if (groupInfo.Rules != null && groupInfo.Rules.RuleRecipientContainer != null && groupInfo.Rules.RuleRecipientContainer.Count > 0)
                    command.Parameters.Add("RecipientContainer", groupInfo.Rules.RuleRecipientContainer[0]);
            }
            return Done(m_PowerShell.Run(command));
        }

        /// <summary>
        /// Not virtual. The condition to clear is named separately from the group DTO.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusPDto RemoveDynamicListRule(ExchangeDynamicGroupUpdateSettingsPDto groupInfo, string ruleName)
        {
            // The rule is named as the DTO (RuleCompany), the cmdlet (ConditionalCompany) or bare (Company).
            string name = ruleName.StartsWith("Rule") ? ruleName.Substring(4) : ruleName.StartsWith("Conditional") ? ruleName.Substring(11) : ruleName;
            Command command = HCRemotePowerShell.Cmd("Set-DynamicDistributionGroup", "Identity", groupInfo.Name);
            command.Parameters.Add("Conditional" + name, new string[0]);
            return Done(m_PowerShell.Run(command));
        }

        /// <summary>
        /// The dynamic lists of the organization's OU; an organization without any answers an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeDistributionGroupListPDto GetAllDynamicLists(ExchangeGroupSettingPDto groupInfo)
        {
            ExchangeDistributionGroupListPDto list = new ExchangeDistributionGroupListPDto { GroupList = new List<ExchangeDistributionGroupPDto>() };
            foreach (PSObject group in m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-DynamicDistributionGroup", "OrganizationalUnit", OrgOUOf(groupInfo), "ResultSize", "Unlimited")) ?? new PSObject[0])
                list.GroupList.Add(new ExchangeDistributionGroupPDto
                {
                    ListName = HCRemotePowerShell.Prop(group, "Name"), EmailAddress = HCRemotePowerShell.Prop(group, "PrimarySmtpAddress"),
                    ListAdmin = HCRemotePowerShell.Prop(group, "ManagedBy"), ManagedBy = HCRemotePowerShell.Prop(group, "ManagedBy"), Type = "Dynamic",
                    IsDistribution = true, MaxSendSize = HCRemotePowerShell.Prop(group, "MaxSendSize"), MaxReceiveSize = HCRemotePowerShell.Prop(group, "MaxReceiveSize")
                });
            list.Count = list.GroupList.Count;
            return list;
        }

        /// <summary>
        /// The addresses of the list that ListName names; a list that does not exist answers a failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EmailAddressListPDto GetDynamicListEmailAddresses(ExchangeGroupSettingPDto groupInfo)
        {
            return Addresses(m_PowerShell, "DynamicDistributionGroup", groupInfo.ListName, groupInfo.OrganizationOU);
        }

        /// <summary>
        /// Adds the address EmailAddress to the list that ListName names; an address in use is refused.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDynamicListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return AddAddress(m_PowerShell, "DynamicDistributionGroup", groupInfo.ListName, groupInfo.EmailAddress);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeleteDynamicListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientEmailAddress("DynamicDistributionGroup", groupInfo.ListName, "remove", groupInfo.EmailAddress));
        }

        /// <summary>
        /// Makes EmailAddress the primary address of the list; the old one stays as a secondary address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetDynamicListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return DoneOn(m_PowerShell, m_PowerShell.SetRecipientPrimaryEmailAddress("DynamicDistributionGroup", groupInfo.ListName, groupInfo.EmailAddress));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return RecipientList(m_PowerShell, "DynamicDistributionGroup", groupInfo.ListName, "AcceptMessagesOnlyFrom", groupInfo.OrganizationOU);
        }


        /// <summary>
        /// The senders to add come in toUsers (each named by its address, else its name), separate
        /// from the group being changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientList("DynamicDistributionGroup", groupInfo.ListName, "AcceptMessagesOnlyFrom", "add", Identities(toUsers)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientList("DynamicDistributionGroup", groupInfo.ListName, "AcceptMessagesOnlyFrom", "remove", Identities(toUsers)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return RecipientList(m_PowerShell, "DynamicDistributionGroup", groupInfo.ListName, "RejectMessagesFrom", groupInfo.OrganizationOU);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientList("DynamicDistributionGroup", groupInfo.ListName, "RejectMessagesFrom", "add", Identities(toUsers)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientList("DynamicDistributionGroup", groupInfo.ListName, "RejectMessagesFrom", "remove", Identities(toUsers)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetDynamicListsSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo)
        {
            return RecipientList(m_PowerShell, "DynamicDistributionGroup", groupInfo.ListName, "GrantSendOnBehalfTo", groupInfo.OrganizationOU);
        }


        /// <summary>
        /// Send-on-behalf users are kept apart from Send-As permission; see
        /// AddDynamicListSendAsPermission. Each list has its own add and remove pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDynamicListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientList("DynamicDistributionGroup", groupInfo.ListName, "GrantSendOnBehalfTo", "add", Identities(toUsers)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDynamicListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientList("DynamicDistributionGroup", groupInfo.ListName, "GrantSendOnBehalfTo", "remove", Identities(toUsers)));
        }

        /// <summary>
        /// Send-As rights go through permissionUsers, each named by its address (Add-ADPermission).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            foreach (ExchangeRecipientPDto user in permissionUsers.ExchangeRecipients)
                if (!m_PowerShell.AddMailboxADPermission(groupInfo.ListName, user.EmailAddress, "Send-As"))
                    return Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
            return new StatusPDto();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            foreach (ExchangeRecipientPDto user in permissionUsers.ExchangeRecipients)
                if (!m_PowerShell.RemoveMailboxADPermission(groupInfo.ListName, user.EmailAddress, "Send-As"))
                    return Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
            return new StatusPDto();
        }

        /// <summary>
        /// Returns an ExchangePermissionUserListPDto rather than the ExchangeRecipientListPDto used
        /// by the sender getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangePermissionUserListPDto GetDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo)
        {
            if (m_PowerShell.GetOne(HCRemotePowerShell.Cmd("Get-DynamicDistributionGroup", "Identity", groupInfo.ListName)) == null)
                return Failed(new ExchangePermissionUserListPDto(), "The dynamic list " + groupInfo.ListName + " does not exist");
            return m_PowerShell.GetMailboxSendAsPermission(groupInfo.ListName, groupInfo.OrganizationOU);
        }

        #endregion

        #region Mail Contact

        /// <summary>
        /// New-MailContact (ContactName, ExternalEmailAddress, InternalEmailAddress as its primary address when
        /// given) in the organization's OU. Returns the general properties of the new contact rather than a
        /// StatusPDto; the server refuses an address in use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchGeneralPropertiesPDto CreateContact(ExchangeContactSettingPDto contactInfo)
        {
            string name = ContactOf(contactInfo);
            if (!m_PowerShell.Run(HCRemotePowerShell.Cmd("New-MailContact", "Name", name, "Alias", name.Replace(" ", string.Empty), "DisplayName", name,
                "ExternalEmailAddress", contactInfo.ExternalEmailAddress, "PrimarySmtpAddress", Given(contactInfo.InternalEmailAddress),
                "FirstName", Given(contactInfo.FirstName), "LastName", Given(contactInfo.LastName), "OrganizationalUnit", OrgOUOf(contactInfo))))
                return Failed(new ExchGeneralPropertiesPDto(), m_PowerShell.ErrorMsg);
            return GetContactGeneralSettings(contactInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeleteContact(ExchangeContactSettingPDto contactInfo)
        {
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Remove-MailContact", "Identity", ContactOf(contactInfo), "Confirm", false)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DisableContact(ExchangeContactSettingPDto contactInfo)
        {
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Disable-MailContact", "Identity", ContactOf(contactInfo), "Confirm", false)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto EnableContact(ExchangeContactSettingPDto contactInfo)
        {
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Enable-MailContact", "Identity", ContactOf(contactInfo), "ExternalEmailAddress", Given(contactInfo.ExternalEmailAddress))));
        }

        /// <summary>
        /// GetContactsEx and GetContacts share the same signature and return type; here both list the
        /// organization's contacts, and an override decides how the two differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeContactsListPDto GetContactsEx(ExchangeContactSettingPDto contactInfo)
        {
            return GetContacts(contactInfo);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeContactsListPDto GetContacts(ExchangeContactSettingPDto contactInfo)
        {
            ExchangeContactsListPDto list = new ExchangeContactsListPDto { ContactsList = new List<ExchangeContactPDto>() };
            int disabled = 0;
            foreach (PSObject contact in m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-MailContact", "OrganizationalUnit", OrgOUOf(contactInfo), "ResultSize", "Unlimited")) ?? new PSObject[0])
            {
                // SearchCritera names the property (Name when none) that must contain CriteriaValue.
                if (!string.IsNullOrEmpty(contactInfo.CriteriaValue) && (HCRemotePowerShell.Prop(contact, Given(contactInfo.SearchCritera) ?? "Name") ?? string.Empty)
                    .IndexOf(contactInfo.CriteriaValue, StringComparison.OrdinalIgnoreCase) < 0)
                    continue;
                if (HCRemotePowerShell.Prop(contact, "Enabled") == "False")
                    disabled++;
                list.ContactsList.Add(new ExchangeContactPDto
                {
                    Name = HCRemotePowerShell.Prop(contact, "Name"), ContactName = HCRemotePowerShell.Prop(contact, "Name"), DisplayName = HCRemotePowerShell.Prop(contact, "DisplayName"),
                    ExternalEmailAddress = HCRemotePowerShell.Prop(contact, "ExternalEmailAddress"), PrimaryEmailAddress = HCRemotePowerShell.Prop(contact, "PrimarySmtpAddress"),
                    DistinguishedName = HCRemotePowerShell.Prop(contact, "DistinguishedName"), FirstName = HCRemotePowerShell.Prop(contact, "FirstName"), LastName = HCRemotePowerShell.Prop(contact, "LastName")
                });
            }
            list.Count = list.ContactsList.Count;
            list.RecordCount = list.Count.ToString();
            list.DisabledContactsCount = disabled.ToString();
            return list;
        }

        /// <summary>
        /// Count 1 when a contact of that name exists or a recipient has the external address, else 0, so a
        /// caller can decide whether to create the contact.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CheckContactExists(ExchangeContactSettingPDto contactInfo)
        {
            bool exists = (!string.IsNullOrEmpty(contactInfo.ContactName) && m_PowerShell.GetOne(HCRemotePowerShell.Cmd("Get-MailContact", "Identity", contactInfo.ContactName)) != null)
                || (!string.IsNullOrEmpty(contactInfo.ExternalEmailAddress) && m_PowerShell.IsEmailExists(contactInfo.ExternalEmailAddress));
            return new StatusPDto { Count = exists ? 1 : 0 };
        }

        /// <summary>
        /// Overload taking advanced properties (Set-MailContact: the sizes, hidden from address lists, sender
        /// authentication whose m_b...Updated flag is set). The other UpdateContactSettings overload takes
        /// general properties, and overload resolution on the second argument's type picks between them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateContactSettings(ExchangeContactSettingPDto contactInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return DoneOn(m_PowerShell, m_PowerShell.UpdateRecipientSettings("MailContact", ContactOf(contactInfo), oProperties, "MailRecipient"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchAdvancePropertiesPDto GetContactAdvancedSettings(ExchangeContactSettingPDto contactInfo)
        {
            ExchAdvancePropertiesPDto properties = new ExchAdvancePropertiesPDto();
            return m_PowerShell.GetRecipientSettings("MailContact", ContactOf(contactInfo), properties, "MailRecipient") ? properties
                : Failed(properties, "The contact " + ContactOf(contactInfo) + " does not exist");
        }

        /// <summary>
        /// Overload taking general properties (Set-Contact). Passing null as the second argument without a cast
        /// makes the call ambiguous between the two overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateContactSettings(ExchangeContactSettingPDto contactInfo, ExchGeneralPropertiesPDto oProperties)
        {
            return DoneOn(m_PowerShell, m_PowerShell.UpdateRecipientSettings("Contact", ContactOf(contactInfo), oProperties, "General"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchGeneralPropertiesPDto GetContactGeneralSettings(ExchangeContactSettingPDto contactInfo)
        {
            ExchGeneralPropertiesPDto properties = new ExchGeneralPropertiesPDto();
            return m_PowerShell.GetRecipientSettings("Contact", ContactOf(contactInfo), properties, "General") ? properties
                : Failed(properties, "The contact " + ContactOf(contactInfo) + " does not exist");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientList("MailContact", ContactOf(contactInfo), "AcceptMessagesOnlyFrom", "add", Identities(senders)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientList("MailContact", ContactOf(contactInfo), "AcceptMessagesOnlyFrom", "remove", Identities(senders)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetMailContactAcceptedSenders(ExchangeContactSettingPDto contactInfo)
        {
            return RecipientList(m_PowerShell, "MailContact", ContactOf(contactInfo), "AcceptMessagesOnlyFrom", contactInfo.OrganizationOU);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientList("MailContact", ContactOf(contactInfo), "RejectMessagesFrom", "add", Identities(senders)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientList("MailContact", ContactOf(contactInfo), "RejectMessagesFrom", "remove", Identities(senders)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetMailContactRejectedSenders(ExchangeContactSettingPDto contactInfo)
        {
            return RecipientList(m_PowerShell, "MailContact", ContactOf(contactInfo), "RejectMessagesFrom", contactInfo.OrganizationOU);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EmailAddressListPDto GetContactEmailAddresses(ExchangeContactSettingPDto contactInfo)
        {
            return Addresses(m_PowerShell, "MailContact", ContactOf(contactInfo), contactInfo.OrganizationOU);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddContactEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            // EmailID is the address added; ContactName names the contact.
            return AddAddress(m_PowerShell, "MailContact", ContactOf(contactInfo), contactInfo.EmailID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveContactEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return DoneOn(m_PowerShell, m_PowerShell.ChangeRecipientEmailAddress("MailContact", ContactOf(contactInfo), "remove", contactInfo.EmailID));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetContactPrimaryEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return DoneOn(m_PowerShell, m_PowerShell.SetRecipientPrimaryEmailAddress("MailContact", ContactOf(contactInfo), contactInfo.EmailID));
        }

        #endregion

        /// <summary>
        /// Feasibility check for a bulk contact import: each entry of bulkUsers is marked feasible unless a
        /// contact of its name or a recipient with its external address exists; bulkUsers comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeBulkMailContactListPDto GetBulkMailContactFeasibility(ExchangeSettingsPDto exchangeSettingsPDto, ExchangeBulkMailContactListPDto bulkUsers)
        {
            foreach (ExchangeBulkMailContactPDto contact in bulkUsers.MailContacts ?? new List<ExchangeBulkMailContactPDto>())
            {
                bool exists = m_PowerShell.IsEmailExists(contact.ExternalEmailAddress)
                    || (!string.IsNullOrEmpty(contact.Name) && m_PowerShell.GetOne(HCRemotePowerShell.Cmd("Get-MailContact", "Identity", contact.Name)) != null);
                contact.Feasible = !exists;
                contact.Feasibility = contact.StatusMessage = exists ? "The contact or its address exists already" : string.Empty;
            }
            bulkUsers.NotCreatedCount = (bulkUsers.MailContacts ?? new List<ExchangeBulkMailContactPDto>()).Count(c => !c.Feasible);
            bulkUsers.Count = (bulkUsers.MailContacts ?? new List<ExchangeBulkMailContactPDto>()).Count;
            return bulkUsers;
        }

        #endregion

        #region PF API's

        /// <summary>
        /// New-PublicFolder at PFName, a path such as \Org\Sub (its parent must exist). CreatePublicFolderEx
        /// shares the same input and also hands out the folder's group permission.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CreatePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            string path = PFPath(pfInfo);
            int leaf = path.LastIndexOf('\\');
            if (!m_PublicFolder.Run(HCRemotePowerShell.Cmd("New-PublicFolder", "Name", path.Substring(leaf + 1), "Path", leaf == 0 ? "\\" : path.Substring(0, leaf),
                "Mailbox", Given(pfInfo.PFMailbox), "Server", Given(pfInfo.PFServer))))
                return Failed(new StatusPDto(), m_PublicFolder.ErrorMsg);
            return new StatusPDto { ReturnedObject = path };
        }

        /// <summary>
        /// Grants AccessRight (Author when none) on the folder to the domain's users.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetPFPermissionForDomainUsers(ExchangePFSettingPDto pfInfo)
        {
            // DoForAllUsers: every mailbox of the organization (of MailDomain when given); else ClientEmailAddress.
            List<string> users = new List<string>();
            if (pfInfo.DoForAllUsers)
                foreach (PSObject mailbox in m_PublicFolder.Get(HCRemotePowerShell.Cmd("Get-Mailbox", "OrganizationalUnit", OrgOUOf(pfInfo), "ResultSize", "Unlimited")) ?? new PSObject[0])
                    users.Add(HCRemotePowerShell.Prop(mailbox, "PrimarySmtpAddress"));
            else
                users.Add(pfInfo.ClientEmailAddress);
            foreach (string user in users.Where(u => string.IsNullOrEmpty(pfInfo.MailDomain) || u.EndsWith("@" + pfInfo.MailDomain, StringComparison.OrdinalIgnoreCase)))
                if (!m_PublicFolder.Run(HCRemotePowerShell.Cmd("Add-PublicFolderClientPermission", "Identity", PFPath(pfInfo), "User", user, "AccessRights", Given(pfInfo.AccessRight) ?? "Author")))
                    return Failed(new StatusPDto(), m_PublicFolder.ErrorMsg);
            return new StatusPDto { Count = users.Count };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CreatePublicFolderEx(ExchangePFSettingPDto pfInfo)
        {
            StatusPDto created = CreatePublicFolder(pfInfo);
            if (!created.IsSuccess)
                return created;
            // The organization's root folder goes to the organization's group, another folder to its mail domain's.
            bool granted = string.Equals(created.ReturnedObject, "\\" + pfInfo.OrganizationName, StringComparison.OrdinalIgnoreCase)
                ? HandleDomainPFDistributionGroupAndPermissions(pfInfo.OrganizationName, OrgOUOf(pfInfo))
                : string.IsNullOrEmpty(pfInfo.MailDomain) || HandlePFDistributionGroupAndPermissions(created.ReturnedObject, pfInfo.MailDomain);
            return granted ? created : Failed(new StatusPDto(), m_PublicFolder.ErrorMsg);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeletePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.Run(HCRemotePowerShell.Cmd("Remove-PublicFolder", "Identity", PFPath(pfInfo), "Recurse", true, "Confirm", false)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddPublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.Run(HCRemotePowerShell.Cmd("Add-PublicFolderClientPermission", "Identity", PFPath(pfInfo),
                "User", pfInfo.ClientEmailAddress, "AccessRights", pfInfo.AccessRight)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemovePublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.Run(HCRemotePowerShell.Cmd("Remove-PublicFolderClientPermission", "Identity", PFPath(pfInfo),
                "User", pfInfo.ClientEmailAddress, "Confirm", false)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdatePublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            // The user's rights (OldAccessRight) are replaced by NewAccessRight.
            StatusPDto removed = RemovePublicFolderClientPermission(pfInfo);
            return removed.IsSuccess ? DoneOn(m_PublicFolder, m_PublicFolder.Run(HCRemotePowerShell.Cmd("Add-PublicFolderClientPermission", "Identity", PFPath(pfInfo),
                "User", pfInfo.ClientEmailAddress, "AccessRights", Given(pfInfo.NewAccessRight) ?? pfInfo.AccessRight))) : removed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangePFUsersListPDto GetPublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return m_PublicFolder.GetPublicFolderClientPermission(PFPath(pfInfo)) ?? Failed(new ExchangePFUsersListPDto(), "The public folder " + PFPath(pfInfo) + " does not exist");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto MailEnablePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            if (!m_PublicFolder.Run(HCRemotePowerShell.Cmd("Enable-MailPublicFolder", "Identity", PFPath(pfInfo))))
                return Failed(new StatusPDto(), m_PublicFolder.ErrorMsg);
            // The server gives the folder an address; one the DTO names (EmailID, else PrimarySmtpAddress) becomes its primary.
            string address = Given(pfInfo.EmailID) ?? Given(pfInfo.PrimarySmtpAddress);
            if (address != null && !m_PublicFolder.SetRecipientPrimaryEmailAddress("MailPublicFolder", PFPath(pfInfo), address))
                return Failed(new StatusPDto(), m_PublicFolder.ErrorMsg);
            return new StatusPDto { ReturnedObject = m_PublicFolder.GetPrimaryEmailAddress(PFPath(pfInfo)) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto MailDisablePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.Run(HCRemotePowerShell.Cmd("Disable-MailPublicFolder", "Identity", PFPath(pfInfo), "Confirm", false)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EmailAddressPDto GetPFEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            string address = HCRemotePowerShell.Prop(m_PublicFolder.GetOne(HCRemotePowerShell.Cmd("Get-MailPublicFolder", "Identity", PFPath(pfInfo))), "PrimarySmtpAddress");
            return address != null ? new EmailAddressPDto(address, true) : Failed(new EmailAddressPDto(), "The public folder " + PFPath(pfInfo) + " is not mail-enabled");
        }

        /// <summary>
        /// The folder's class (IPF.Note...) as its type, with its identity and quota; a folder that does not
        /// exist answers a failure, not a default type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangePublicFolderPDto GetPFType(ExchangePFSettingPDto pfInfo)
        {
            PSObject folder = m_PublicFolder.GetOne(HCRemotePowerShell.Cmd("Get-PublicFolder", "Identity", PFPath(pfInfo)));
            return folder == null ? Failed(new ExchangePublicFolderPDto(), "The public folder " + PFPath(pfInfo) + " does not exist") : PublicFolder(folder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangePublicFoldersListPDto GetPublicFoldersQuota(ExchangePFSettingPDto pfInfo)
        {
            // The folder PFName, else the organization's root folder, and all under it.
            string root = string.IsNullOrEmpty(pfInfo.PFName) ? "\\" + pfInfo.OrganizationName : PFPath(pfInfo);
            ExchangePublicFoldersListPDto list = new ExchangePublicFoldersListPDto { OrganizationName = pfInfo.OrganizationName, PFList = new List<ExchangePublicFolderPDto>() };
            foreach (PSObject folder in m_PublicFolder.Get(HCRemotePowerShell.Cmd("Get-PublicFolder", "Identity", root, "Recurse", true)) ?? new PSObject[0])
                list.PFList.Add(PublicFolder(folder));
            list.TotalCount = (list.Count = list.PFList.Count).ToString();
            return list;
        }

        /// <summary>
        /// Advanced folder settings (Set-PublicFolder: MailboxSize as ProhibitPostQuota, IssueWarningAt,
        /// MaxSendSize as MaxItemSize, RetainDeletedItemsFor) and mail settings (Set-MailPublicFolder) use the
        /// same properties DTO but separate methods. Each pair must be overridden on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdatePublicFolderSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.UpdateRecipientSettings("PublicFolder", PFPath(pfInfo), oProperties, "PublicFolder"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchAdvancePropertiesPDto GetPublicFolderSettings(ExchangePFSettingPDto pfInfo)
        {
            ExchAdvancePropertiesPDto properties = new ExchAdvancePropertiesPDto();
            return m_PublicFolder.GetRecipientSettings("PublicFolder", PFPath(pfInfo), properties, "PublicFolder") ? properties
                : Failed(properties, "The public folder " + PFPath(pfInfo) + " does not exist");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdatePublicFolderMailSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.UpdateRecipientSettings("MailPublicFolder", PFPath(pfInfo), oProperties, "MailRecipient"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchAdvancePropertiesPDto GetPublicFolderMailSettings(ExchangePFSettingPDto pfInfo)
        {
            ExchAdvancePropertiesPDto properties = new ExchAdvancePropertiesPDto();
            return m_PublicFolder.GetRecipientSettings("MailPublicFolder", PFPath(pfInfo), properties, "MailRecipient") ? properties
                : Failed(properties, "The public folder " + PFPath(pfInfo) + " is not mail-enabled");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EmailAddressListPDto GetPublicFolderEmailAddresses(ExchangePFSettingPDto pfInfo)
        {
            return Addresses(m_PublicFolder, "MailPublicFolder", PFPath(pfInfo), pfInfo.OrganizationOU);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddPublicFolderEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return AddAddress(m_PublicFolder, "MailPublicFolder", PFPath(pfInfo), pfInfo.EmailID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeletePublicFolderEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.ChangeRecipientEmailAddress("MailPublicFolder", PFPath(pfInfo), "remove", pfInfo.EmailID));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetPublicFolderPrimaryEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.SetRecipientPrimaryEmailAddress("MailPublicFolder", PFPath(pfInfo), pfInfo.EmailID));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo)
        {
            return RecipientList(m_PublicFolder, "MailPublicFolder", PFPath(pfInfo), "AcceptMessagesOnlyFrom", pfInfo.OrganizationOU);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.ChangeRecipientList("MailPublicFolder", PFPath(pfInfo), "AcceptMessagesOnlyFrom", "add", Identities(toUsers)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemovePublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.ChangeRecipientList("MailPublicFolder", PFPath(pfInfo), "AcceptMessagesOnlyFrom", "remove", Identities(toUsers)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo)
        {
            return RecipientList(m_PublicFolder, "MailPublicFolder", PFPath(pfInfo), "RejectMessagesFrom", pfInfo.OrganizationOU);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.ChangeRecipientList("MailPublicFolder", PFPath(pfInfo), "RejectMessagesFrom", "add", Identities(toUsers)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemovePublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.ChangeRecipientList("MailPublicFolder", PFPath(pfInfo), "RejectMessagesFrom", "remove", Identities(toUsers)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PfForwardingListPDto GetPublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo)
        {
            PSObject folder = m_PublicFolder.GetOne(HCRemotePowerShell.Cmd("Get-MailPublicFolder", "Identity", PFPath(pfInfo)));
            if (folder == null)
                return Failed(new PfForwardingListPDto(), "The public folder " + PFPath(pfInfo) + " is not mail-enabled");
            PfForwardingListPDto list = new PfForwardingListPDto { PfForwardingList = new List<ExchangeMailboxForwardingPDto>() };
            if (!string.IsNullOrEmpty(HCRemotePowerShell.Prop(folder, "ForwardingAddress")))
                list.PfForwardingList.Add(new ExchangeMailboxForwardingPDto { UserIdentity = PFPath(pfInfo), ForwardType = "Internal",
                    MailboxForwardAddress = HCRemotePowerShell.Prop(folder, "ForwardingAddress"), DeliverToMailboxAndForward = HCRemotePowerShell.Prop(folder, "DeliverToMailboxAndForward") == "True" });
            list.TotalCount = (list.Count = list.PfForwardingList.Count).ToString();
            return list;
        }


        /// <summary>
        /// Forwarding is read as a PfForwardingListPDto but written from an ExchangeMailboxForwardingPDto (a
        /// recipient; an empty address ends forwarding).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdatePublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo, ExchangeMailboxForwardingPDto forwardingInfo)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.Run(HCRemotePowerShell.Cmd("Set-MailPublicFolder", "Identity", PFPath(pfInfo),
                "ForwardingAddress", forwardingInfo.MailboxForwardAddress ?? string.Empty, "DeliverToMailboxAndForward", forwardingInfo.DeliverToMailboxAndForward)));
        }

        /// <summary>
        /// The organization's security group "&lt;org&gt; Public Folder Users" (made when missing) gets Author
        /// on the organization's root folder. Protected and not virtual: it can only be hidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool HandleDomainPFDistributionGroupAndPermissions(string szOrgName, string szOrgOU)
        {
            return GrantPublicFolderGroup(szOrgName + " Public Folder Users", szOrgOU, "\\" + szOrgName);
        }

        /// <summary>
        /// As the domain-level handler, for the mail domain's group on the folder szPFName (a path).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool HandlePFDistributionGroupAndPermissions(string szPFName, string szMailDomainName)
        {
            return GrantPublicFolderGroup(szMailDomainName + " Public Folder Users", null, szPFName);
        }

        /// <summary>
        /// New-Mailbox -PublicFolder named PFMailbox; the flag says whether the new mailbox is kept out of
        /// serving the folder hierarchy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CreatePublicFolderMailbox(ExchangePFSettingPDto pfInfo, bool bIsExcludedFromServingHierarchy)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.Run(HCRemotePowerShell.Cmd("New-Mailbox", "PublicFolder", true, "Name", pfInfo.PFMailbox,
                "OrganizationalUnit", OrgOUOf(pfInfo), "Database", Given(pfInfo.MailboxDatabase), "IsExcludedFromServingHierarchy", bIsExcludedFromServingHierarchy)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeletePublicFolderMailbox(ExchangePFSettingPDto pfInfo)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.Run(HCRemotePowerShell.Cmd("Remove-Mailbox", "Identity", pfInfo.PFMailbox, "PublicFolder", true, "Confirm", false)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchAdvancePropertiesPDto GetPFMailboxSettings(ExchangePFSettingPDto pfInfo)
        {
            ExchAdvancePropertiesPDto properties = new ExchAdvancePropertiesPDto();
            return m_PublicFolder.GetRecipientSettings("Mailbox", pfInfo.PFMailbox, properties, "Advanced") ? properties
                : Failed(properties, "The public folder mailbox " + pfInfo.PFMailbox + " does not exist");
        }

        /// <summary>
        /// Writes the quota and size settings whose m_b...Updated flag is set on the public folder mailbox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdatePFMailboxSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return DoneOn(m_PublicFolder, m_PublicFolder.UpdateRecipientSettings("Mailbox", pfInfo.PFMailbox, oProperties, "Advanced"));
        }

        #endregion
    }
}
