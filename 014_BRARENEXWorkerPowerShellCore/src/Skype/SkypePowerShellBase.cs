using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using SessionHost;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Skype;

namespace BRARENEX.Worker.PowerShellCore.Skype
{
    /// <summary>
    /// Base for the server-version classes. Every public operation is virtual, and each override
    /// takes over its operation completely. Each runs the Skype Server cmdlets its name implies
    /// (Cs* nouns) in the session, and a failure answers ErrorCode "Failed" with the server's message.
    /// </summary>
    public class SkypePowerShellBase : HCPowerShellBase
    {
        /// <summary>
        /// Settable from outside: the application service (pool) that holds response groups and
        /// workflows where the settings name none.
        /// </summary>
        public string ApplicationServiceName { get; set; }

        private StatusPDto Execute(Command command)
        {
            return Answer(() =>
            {
                RunCommand(command);
                return new StatusPDto();
            });
        }

        /// <summary>The body's answer, or a T with the innermost message of its failure.</summary>
        private static T Answer<T>(Func<T> body) where T : StatusPDto, new()
        {
            try
            {
                return body();
            }
            catch (Exception e)
            {
                while (e.InnerException != null)
                    e = e.InnerException;
                return new T { ErrorCode = "Failed", ErrorDesc = e.Message };
            }
        }

        /// <summary>The command with the parameter, left out when the value is null.</summary>
        private static Command With(Command command, string name, object value)
        {
            if (value != null)
                command.Parameters.Add(name, value);
            return command;
        }

        /// <summary>The command with a parameter per value (or list of strings) the PDto itself declares, but the skipped.</summary>
        private static Command WithProperties(Command command, object pdto, params string[] skip)
        {
            foreach (PropertyInfo property in pdto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                object value = property.CanRead && !skip.Contains(property.Name) ? property.GetValue(pdto) : null;
                if (value is string || value is ValueType)
                    command.Parameters.Add(property.Name, value);
                else if (value is IList<string> list)
                    command.Parameters.Add(property.Name, list.ToArray());
            }
            return command;
        }

        /// <summary>The objects the command answers, each read into a T by property name; identityProperty takes the Identity.</summary>
        private List<T> Query<T>(Command command, string identityProperty) where T : new()
        {
            List<T> found = new List<T>();
            foreach (PSObject result in RunCommand(command))
            {
                T pdto = new T();
                foreach (PropertyInfo property in typeof(T).GetProperties().Where(p => p.CanWrite && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0))
                {
                    object value = (result.Properties[property.Name] ?? (property.Name == identityProperty ? result.Properties["Identity"] : null))?.Value;
                    if (value is PSObject wrapped)
                        value = wrapped.BaseObject;
                    if (value == null)
                        continue;
                    if (property.PropertyType == typeof(string))
                        property.SetValue(pdto, value.ToString());
                    else if (typeof(IEnumerable<string>).IsAssignableFrom(property.PropertyType))
                        property.SetValue(pdto, Strings(value).ToList());
                    else if (property.PropertyType.IsPrimitive)
                        property.SetValue(pdto, Convert.ChangeType(value, property.PropertyType));
                }
                found.Add(pdto);
            }
            return found;
        }

        /// <summary>A property of the one object the command answers, as text.</summary>
        private string ReadOne(Command command, string property)
        {
            return RunCommand(command).First().Properties[property]?.Value?.ToString();
        }

        private static IEnumerable<string> Strings(object value)
        {
            if (value is PSObject wrapped)
                value = wrapped.BaseObject;
            return value == null ? Enumerable.Empty<string>() : value is string text ? new[] { text } : ((IEnumerable)value).Cast<object>().Select(item => item.ToString());
        }

        private StatusPDto SetTelephony(string userName, bool audioVideoDisabled, bool remoteCallControl, bool enterpriseVoice, string lineUri, string lineServerUri)
        {
            return Execute(With(With(With(With(With(GetCommand("Set-CsUser", userName), "AudioVideoDisabled", audioVideoDisabled),
                "RemoteCallControlTelephonyEnabled", remoteCallControl), "EnterpriseVoiceEnabled", enterpriseVoice), "LineURI", lineUri), "LineServerURI", lineServerUri));
        }

        /// <summary>Grants each named policy (Grant-Cs* cmdlet, policy name) to the user; empty names are left as they are.</summary>
        private StatusPDto GrantPolicies(string userName, Dictionary<string, string> policies)
        {
            foreach (KeyValuePair<string, string> policy in policies.Where(p => !string.IsNullOrEmpty(p.Value)))
            {
                StatusPDto status = Execute(With(GetCommand(policy.Key, userName), "PolicyName", policy.Value));
                if (!status.IsSuccess)
                    return status;
            }
            return new StatusPDto();
        }

        /// <summary>The enabled users whose SIP address is in the domain.</summary>
        private List<SkypeUserAdvancedSettingsPDto> DomainUsers(SkypeSipDomainPDto domain)
        {
            return Query<SkypeUserAdvancedSettingsPDto>(GetCommand("Get-CsUser"), "UserName")
                .Where(user => user.SipAddress != null && user.SipAddress.EndsWith("@" + domain.DomainName, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        private List<SkypeFederatedDomainPDto> FederatedDomains(Command command, string domainType)
        {
            List<SkypeFederatedDomainPDto> domains = Query<SkypeFederatedDomainPDto>(command, "DomainName");
            domains.ForEach(domain => domain.DomainType = domainType);
            return domains;
        }

        /// <summary>The response group service that holds the settings' groups, queues and workflows.</summary>
        private string RgsService(SkypeServerSettingsPDto settings)
        {
            return "service:" + (settings.ApplicationServiceName ?? ApplicationServiceName);
        }

        private static string[] Members(string member, IList<string> members)
        {
            return (members ?? new List<string>()).Concat(string.IsNullOrEmpty(member) ? new string[0] : new[] { member }).ToArray();
        }

        /// <summary>
        /// Private, so subclasses cannot call it. It always returns null, whatever string it is
        /// given.
        /// </summary>
        private List<NormalizationRulesPDto> ConvertPsObjectToNormalizationRulesPDto(string o)
        {
            return null;
        }
        /// <summary>
        /// Checks the skype connectivity
        /// </summary>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto CheckConnectivity()
        {
            return Execute(GetCommand("Get-CsPool"));
        }

        /// <summary>
        /// Gets the registrar pool site.
        /// </summary>
        /// <param name="poolName">Name of the pool.</param>
        /// <returns>Site name.</returns>
        public virtual SkypeRegistrarPoolSitePDto GetRegistrarPoolSite(string poolName)
        {
            return Answer(() => new SkypeRegistrarPoolSitePDto { SiteIdentity = ReadOne(GetCommand("Get-CsPool", poolName), "Site"), SiteDisplayName = ReadOne(GetCommand("Get-CsSite", ReadOne(GetCommand("Get-CsPool", poolName), "Site")), "DisplayName") });
        }

        /// <summary>
        /// Gets the registrar pools.
        /// </summary>
        /// <returns>SkypeRegistrarPoolListPDto.</returns>
        public virtual SkypeRegistrarPoolListPDto GetRegistrarPools()
        {
            return Answer(() => new SkypeRegistrarPoolListPDto { Pools = Query<SkypeRegistrarPoolPDto>(With(GetCommand("Get-CsService"), "Registrar", true), "PoolName") });
        }

        /// <summary>
        /// Gets the application services.
        /// </summary>
        /// <returns>SkypeApplicationServiceListPDto.</returns>
        public virtual SkypeApplicationServiceListPDto GetApplicationServices()
        {
            return Answer(() => new SkypeApplicationServiceListPDto { ApplicationServices = Query<SkypeApplicationServicePDto>(With(GetCommand("Get-CsService"), "ApplicationServer", true), "ApplicationServiceName") });
        }

        /// <summary>
        /// Updates the skype online address book.
        /// </summary>
        /// <param name="serverFqdn">The server Fqdn.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateAddressBook(string serverFqdn = "")
        {
            return Execute(With(GetCommand("Update-CsAddressBook"), "Fqdn", string.IsNullOrEmpty(serverFqdn) ? null : serverFqdn));
        }

        /// <summary>
        /// Adds the SIP domain.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AddSipDomain(SkypeSipDomainPDto domain)
        {
            return Execute(GetCommand("New-CsSipDomain", domain.DomainName));
        }

        /// <summary>
        /// Deletes the SIP domain.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto DeleteSipDomain(SkypeSipDomainPDto domain)
        {
            return Execute(GetCommand("Remove-CsSipDomain", domain.DomainName));
        }

        /// <summary>
        /// Checks if SIP domain exists.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto CheckSipDomainExists(SkypeSipDomainPDto domain)
        {
            return Execute(GetCommand("Get-CsSipDomain", domain.DomainName));
        }
        /// <summary>
        /// Adds the user to Skype Server.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AddUser(SkypeUserPDto user)
        {
            return Execute(With(With(With(GetCommand("Enable-CsUser", user.UserName), "RegistrarPool", user.UserRegistrarPool), "SipAddress", user.SipAddress), "SipAddressType", user.SipAddressType));
        }

        /// <summary>
        /// Deletes the user from skype server
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto DeleteUser(SkypeUserPDto user)
        {
            return Execute(GetCommand("Disable-CsUser", user.UserName));
        }

        /// <summary>
        /// Updates the user telephony settings.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateUserTelephonySettings(SkypeUserTelephonySettingsPDto user)
        {
            return SetTelephony(user.UserName, user.AudioVideoDisabled, user.RemoteCallControlTelephonyEnabled, user.EnterpriseVoiceEnabled, user.LineURI, user.LineServerURI);
        }

        /// <summary>
        /// Updates the user policy settings.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateUserPolicySettings(SkypeUserPolicySettingsPDto user)
        {
            return GrantPolicies(user.UserName, new Dictionary<string, string>
            {
                { "Grant-CsVoicePolicy", user.VoicePolicy }, { "Grant-CsDialPlan", user.DialPlan }, { "Grant-CsConferencingPolicy", user.ConferencingPolicy },
                { "Grant-CsClientVersionPolicy", user.ClientVersionPolicy }, { "Grant-CsPinPolicy", user.PinPolicy },
                { "Grant-CsExternalAccessPolicy", user.ExternalAccessPolicy }, { "Grant-CsArchivingPolicy", user.ArchivingPolicy },
                { "Grant-CsLocationPolicy", user.LocationPolicy }, { "Grant-CsClientPolicy", user.ClientPolicy },
                { "Grant-CsPersistentChatPolicy", user.PersistentChatPolicy }, { "Grant-CsMobilityPolicy", user.MobilityPolicy }
            });
        }


        /// <summary>
        /// Updates the user telephony settings.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateUserTelephonySettings(SkypeUserAdvancedSettingsPDto user)
        {
            return SetTelephony(user.UserName, user.AudioVideoDisabled, user.RemoteCallControlTelephonyEnabled, user.EnterpriseVoiceEnabled, user.LineURI, user.LineServerURI);
        }

        /// <summary>
        /// Updates the user policy settings.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateUserPolicySettings(SkypeUserAdvancedSettingsPDto user)
        {
            return UpdateUserPolicySettings((SkypeUserPolicySettingsPDto)user);
        }
        /// <summary>
        /// Updates the user status.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateUserStatus(SkypeUserStatusPDto user)
        {
            return Execute(With(GetCommand("Set-CsUser", user.UserName), "Enabled", !user.IsDisabled));
        }

        /// <summary>
        /// Checks the user exists.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto CheckUserExists(SkypeUserPDto user)
        {
            return Execute(GetCommand("Get-CsUser", user.UserName));
        }

        /// <summary>
        /// Gets the user advanced settings.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>SkypeUserAdvancedSettingsPDto.</returns>
        public virtual SkypeUserAdvancedSettingsPDto GetUserAdvancedSettings(SkypeUserPDto user)
        {
            return Answer(() => Query<SkypeUserAdvancedSettingsPDto>(GetCommand("Get-CsUser", user.UserName), "UserName").First());
        }

        /// <summary>
        /// Gets the domain users advance.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>SkypeAdvancedUsersListPDto.</returns>
        public virtual SkypeAdvancedUsersListPDto GetSipDomainUsers(SkypeSipDomainPDto domain)
        {
            return Answer(() => new SkypeAdvancedUsersListPDto { Users = DomainUsers(domain) });
        }

        /// <summary>
        /// Deletes the domain users.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>SkypeUsersListPDto.</returns>
        public virtual SkypeUsersListPDto DeleteSipDomainUsers(SkypeSipDomainPDto domain)
        {
            return Answer(() =>
            {
                SkypeUsersListPDto deleted = new SkypeUsersListPDto { Users = new List<SkypeUserPDto>() };
                foreach (SkypeUserAdvancedSettingsPDto user in DomainUsers(domain))
                {
                    RunCommand(GetCommand("Disable-CsUser", user.UserName));
                    deleted.Users.Add(user);
                }
                return deleted;
            });
        }

        /// <summary>
        /// Adds the simple URL.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AddSimpleUrl(SkypeSipDomainPDto domain)
        {
            return Execute(With(GetCommand("Set-CsSimpleUrlConfiguration", "Global"), "SimpleUrl", new Hashtable { { "Add", domain.SimpleUrl } }));
        }

        /// <summary>
        /// Removes the simple URL.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto RemoveSimpleUrl(SkypeSipDomainPDto domain)
        {
            return Execute(With(GetCommand("Set-CsSimpleUrlConfiguration", "Global"), "SimpleUrl", new Hashtable { { "Remove", domain.SimpleUrl } }));
        }

        /// <summary>
        /// Gets the simple URL.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>SkypeSipDomainPDto.</returns>
        public virtual SkypeSipDomainPDto GetSimpleUrl(SkypeSipDomainPDto domain)
        {
            return Answer(() =>
            {
                domain.SimpleUrl = Strings(RunCommand(GetCommand("Get-CsSimpleUrlConfiguration", "Global")).First().Properties["SimpleUrl"]?.Value)
                    .FirstOrDefault(url => url.IndexOf(domain.DomainName, StringComparison.OrdinalIgnoreCase) >= 0);
                return domain;
            });
        }

        #region Policies
        /// <summary>
        /// Gets the Skype conference policies.
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetConferencingPolicies()
        {
            return Query<SkypeUserPolicyPDto>(GetCommand("Get-CsConferencingPolicy"), "Name");
        }

        /// <summary>
        /// Gets the skype client version policies.
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetClientVersionPolicies()
        {
            return Query<SkypeUserPolicyPDto>(GetCommand("Get-CsClientVersionPolicy"), "Name");
        }

        /// <summary>
        /// Gets the skype pin policies.
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetPinPolicies()
        {
            return Query<SkypeUserPolicyPDto>(GetCommand("Get-CsPinPolicy"), "Name");
        }

        /// <summary>
        /// Gets the skype external policies
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetExternalAccessPolicies()
        {
            return Query<SkypeUserPolicyPDto>(GetCommand("Get-CsExternalAccessPolicy"), "Name");
        }

        /// <summary>
        /// Gets the Skype Archiving policies.
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetArchivingPolicies()
        {
            return Query<SkypeUserPolicyPDto>(GetCommand("Get-CsArchivingPolicy"), "Name");
        }


        /// <summary>
        /// Gets the Skype location policies.
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetLocationPolicies()
        {
            return Query<SkypeUserPolicyPDto>(GetCommand("Get-CsLocationPolicy"), "Name");
        }

        /// <summary>
        /// Gets the Skype Mobility policy
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetMobilityPolicies()
        {
            return Query<SkypeUserPolicyPDto>(GetCommand("Get-CsMobilityPolicy"), "Name");
        }

        /// <summary>
        /// Gets the Skype persistent chat policies
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetPersistentChatPolicies()
        {
            return Query<SkypeUserPolicyPDto>(GetCommand("Get-CsPersistentChatPolicy"), "Name");
        }

        /// <summary>
        /// Gets the Skype Client Policies
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetClientPolicies()
        {
            return Query<SkypeUserPolicyPDto>(GetCommand("Get-CsClientPolicy"), "Name");
        }

        /// <summary>
        /// Gets the Skype Voice Policies
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetVoicePolicies()
        {
            return Query<SkypeUserPolicyPDto>(GetCommand("Get-CsVoicePolicy"), "Name");
        }

        /// <summary>
        /// Gets the skype dial plan policies
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetDialPlanPolicies()
        {
            return Query<SkypeUserPolicyPDto>(GetCommand("Get-CsDialPlan"), "Name");
        }

        /// <summary>
        /// Assigns the voice policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignVoicePolicyToUser(string userName, string policyName)
        {
            return Execute(With(GetCommand("Grant-CsVoicePolicy", userName), "PolicyName", policyName));
        }

        /// <summary>
        /// Assigns the DIAL plan policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignDialPlanPolicyToUser(string userName, string policyName)
        {
            return Execute(With(GetCommand("Grant-CsDialPlan", userName), "PolicyName", policyName));
        }

        /// <summary>
        /// Assigns the conferencing policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignConferencingPolicyToUser(string userName, string policyName)
        {
            return Execute(With(GetCommand("Grant-CsConferencingPolicy", userName), "PolicyName", policyName));
        }

        /// <summary>
        /// Assigns the client version policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignClientVersionPolicyToUser(string userName, string policyName)
        {
            return Execute(With(GetCommand("Grant-CsClientVersionPolicy", userName), "PolicyName", policyName));
        }

        /// <summary>
        /// Assigns the external access policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignExternalAccessPolicyToUser(string userName, string policyName)
        {
            return Execute(With(GetCommand("Grant-CsExternalAccessPolicy", userName), "PolicyName", policyName));
        }


        /// <summary>
        /// Assigns the Archiving policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignArchivingPolicyToUser(string userName, string policyName)
        {
            return Execute(With(GetCommand("Grant-CsArchivingPolicy", userName), "PolicyName", policyName));
        }

        /// <summary>
        /// Assigns the location policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignLocationPolicyToUser(string userName, string policyName)
        {
            return Execute(With(GetCommand("Grant-CsLocationPolicy", userName), "PolicyName", policyName));
        }


        /// <summary>
        /// Assigns the client policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignClientPolicyToUser(string userName, string policyName)
        {
            return Execute(With(GetCommand("Grant-CsClientPolicy", userName), "PolicyName", policyName));
        }


        /// <summary>
        /// Assigns the pin policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignPinPolicyToUser(string userName, string policyName)
        {
            return Execute(With(GetCommand("Grant-CsPinPolicy", userName), "PolicyName", policyName));
        }

        /// <summary>
        /// Assigns the persistent chat policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignPersistentChatPolicyToUser(string userName, string policyName)
        {
            return Execute(With(GetCommand("Grant-CsPersistentChatPolicy", userName), "PolicyName", policyName));
        }

        /// <summary>
        /// Assigns the mobility policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignMobilityPolicyToUser(string userName, string policyName)
        {
            return Execute(With(GetCommand("Grant-CsMobilityPolicy", userName), "PolicyName", policyName));
        }


        /// <summary>
        /// Gets all dial plan policies
        /// </summary>
        /// <returns>DialPlanPolicyListPDto.</returns>
        public virtual DialPlanPolicyListPDto GetAllDialPlanPolicies()
        {
            return Answer(() => new DialPlanPolicyListPDto { DialPlanPolicy = Query<DialPlanPolicyPDto>(GetCommand("Get-CsDialPlan"), "Name") });
        }

        /// <summary>
        /// Adds a dial plan policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddDialPlanPolicy(DialPlanPolicyPDto inpuPDto)
        {
            StatusPDto status = Execute(WithProperties(GetCommand("New-CsDialPlan", inpuPDto.Name), inpuPDto, "Name"));
            foreach (NormalizationRulesPDto rule in inpuPDto.NormalizationRules ?? new List<NormalizationRulesPDto>())
                if (status.IsSuccess)
                    status = Execute(WithProperties(GetCommand("New-CsVoiceNormalizationRule", inpuPDto.Name + "/" + rule.Name), rule, "Name"));
            return status;
        }

        /// <summary>
        /// Updates a dial plan policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateDialPlanPolicy(DialPlanPolicyPDto inpuPDto)
        {
            return Execute(WithProperties(GetCommand("Set-CsDialPlan", inpuPDto.Name), inpuPDto, "Name"));
        }

        /// <summary>
        /// Remove/delete a dial plan policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveDialPlanPolicy(string name)
        {
            return Execute(GetCommand("Remove-CsDialPlan", name));
        }

        /// <summary>
        /// Gets all normalization rules from a dialplan
        /// </summary>
        /// <returns>NormalizationRulesListPDto.</returns>
        public virtual NormalizationRulesListPDto GetDialPlanPolicyNormalizationRules(string dialplanName)
        {
            return Answer(() => new NormalizationRulesListPDto { NormalizationRules = Query<NormalizationRulesPDto>(With(GetCommand("Get-CsVoiceNormalizationRule"), "Parent", dialplanName), null) });
        }

        /// <summary>
        /// Updates a normalization rule of a Dial Plan
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateDialPlanNormalizationRule(NormalizationRulesPDto inpuPDto)
        {
            return Execute(WithProperties(GetCommand("Set-CsVoiceNormalizationRule", inpuPDto.Parent + "/" + inpuPDto.Name), inpuPDto, "Name", "Parent"));
        }

        /// <summary>
        /// Gets all mobility policies
        /// </summary>
        /// <returns>MobilityPolicyListPDto.</returns>
        public virtual MobilityPolicyListPDto GetAllMobilityPolicies()
        {
            return Answer(() => new MobilityPolicyListPDto { MobilityPolicy = Query<MobilityPolicyPDto>(GetCommand("Get-CsMobilityPolicy"), "Name") });
        }

        /// <summary>
        /// Adds a mobility policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddMobilityPolicy(MobilityPolicyPDto inpuPDto)
        {
            return Execute(WithProperties(GetCommand("New-CsMobilityPolicy", inpuPDto.Name), inpuPDto, "Name"));
        }

        /// <summary>
        /// Updates a mobility policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateMobilityPolicy(MobilityPolicyPDto inpuPDto)
        {
            return Execute(WithProperties(GetCommand("Set-CsMobilityPolicy", inpuPDto.Name), inpuPDto, "Name"));
        }

        /// <summary>
        /// Remove/delete a mobility policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveMobilityPolicy(string name)
        {
            return Execute(GetCommand("Remove-CsMobilityPolicy", name));
        }

        /// <summary>
        /// Gets all conferencing policies
        /// </summary>
        /// <returns>ConferencingPolicyListPDto.</returns>
        public virtual ConferencingPolicyListPDto GetAllConferencingPolicies()
        {
            return Answer(() => new ConferencingPolicyListPDto { ConferencingPolicy = Query<ConferencingPolicyPDto>(GetCommand("Get-CsConferencingPolicy"), "Name") });
        }

        /// <summary>
        /// Adds a conferencing policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddConferencingPolicy(ConferencingPolicyPDto inpuPDto)
        {
            return Execute(WithProperties(GetCommand("New-CsConferencingPolicy", inpuPDto.Name), inpuPDto, "Name"));
        }

        /// <summary>
        /// Updates a conferencing policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateConferencingPolicy(ConferencingPolicyPDto inpuPDto)
        {
            return Execute(WithProperties(GetCommand("Set-CsConferencingPolicy", inpuPDto.Name), inpuPDto, "Name"));
        }

        /// <summary>
        /// Remove/delete a conferencing policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveConferencingPolicy(string name)
        {
            return Execute(GetCommand("Remove-CsConferencingPolicy", name));
        }

        /// <summary>
        /// Gets all persistent chat policies
        /// </summary>
        /// <returns>PersistentChatPolicyListPDto.</returns>
        public virtual PersistentChatPolicyListPDto GetAllPersistentChatPolicies()
        {
            return Answer(() => new PersistentChatPolicyListPDto { PersistentChatPolicy = Query<PersistentChatPolicyPDto>(GetCommand("Get-CsPersistentChatPolicy"), "Name") });
        }

        /// <summary>
        /// Adds a persistent chat policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddPersistentChatPolicy(PersistentChatPolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("New-CsPersistentChatPolicy", inputPDto.Name), inputPDto, "Name"));
        }


        /// <summary>
        /// Updates a persistent chat policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdatePersistentChatPolicy(PersistentChatPolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("Set-CsPersistentChatPolicy", inputPDto.Name), inputPDto, "Name"));
        }

        /// <summary>
        /// Remove/delete a persistent chat policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemovePersistentChatPolicy(string name)
        {
            return Execute(GetCommand("Remove-CsPersistentChatPolicy", name));
        }

        /// <summary>
        /// Gets all Archiving policies
        /// </summary>
        /// <returns>ArchivingPolicyListPDto.</returns>
        public virtual ArchivingPolicyListPDto GetAllArchivingPolicies()
        {
            return Answer(() => new ArchivingPolicyListPDto { ArchivingPolicy = Query<ArchivingPolicyPDto>(GetCommand("Get-CsArchivingPolicy"), "Name") });
        }

        /// <summary>
        /// Adds a Archiving policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddArchivingPolicy(ArchivingPolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("New-CsArchivingPolicy", inputPDto.Name), inputPDto, "Name"));
        }


        /// <summary>
        /// Updates a Archiving policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateArchivingPolicy(ArchivingPolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("Set-CsArchivingPolicy", inputPDto.Name), inputPDto, "Name"));
        }

        /// <summary>
        /// Remove/delete a Archiving policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveArchivingPolicy(string name)
        {
            return Execute(GetCommand("Remove-CsArchivingPolicy", name));
        }


        /// <summary>
        /// Gets all pin policies
        /// </summary>
        /// <returns>PinPolicyListPDto.</returns>
        public virtual PinPolicyListPDto GetAllPinPolicies()
        {
            return Answer(() => new PinPolicyListPDto { PinPolicy = Query<PinPolicyPDto>(GetCommand("Get-CsPinPolicy"), "Name") });
        }

        /// <summary>
        /// Adds a pin policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddPinPolicy(PinPolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("New-CsPinPolicy", inputPDto.Name), inputPDto, "Name"));
        }


        /// <summary>
        /// Updates a pin policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdatePinPolicy(PinPolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("Set-CsPinPolicy", inputPDto.Name), inputPDto, "Name"));
        }

        /// <summary>
        /// Remove/delete a pin policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemovePinPolicy(string name)
        {
            return Execute(GetCommand("Remove-CsPinPolicy", name));
        }

        /// <summary>
        /// Gets the Skype PSTN Usage
        /// </summary>
        /// <returns>PstnUsageListPDto.</returns>
        public virtual PstnUsageListPDto GetPstnUsage()
        {
            return Answer(() => new PstnUsageListPDto { PstnUsage = RunCommand(GetCommand("Get-CsPstnUsage")).SelectMany(usage => Strings(usage.Properties["Usage"]?.Value)).ToList() });
        }


        /// <summary>
        /// Gets all location policies
        /// </summary>
        /// <returns>LocationPolicyListPDto.</returns>
        public virtual LocationPolicyListPDto GetAllLocationPolicies()
        {
            return Answer(() => new LocationPolicyListPDto { LocationPolicy = Query<LocationPolicyPDto>(GetCommand("Get-CsLocationPolicy"), "Name") });
        }

        /// <summary>
        /// Adds a location policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddLocationPolicy(LocationPolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("New-CsLocationPolicy", inputPDto.Name), inputPDto, "Name"));
        }


        /// <summary>
        /// Updates a location policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateLocationPolicy(LocationPolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("Set-CsLocationPolicy", inputPDto.Name), inputPDto, "Name"));
        }

        /// <summary>
        /// Remove/delete a location policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveLocationPolicy(string name)
        {
            return Execute(GetCommand("Remove-CsLocationPolicy", name));
        }

        /// <summary>
        /// Gets all external access policies
        /// </summary>
        /// <returns>ExternalAccessPolicyListPDto.</returns>
        public virtual ExternalAccessPolicyListPDto GetAllExternalAccessPolicies()
        {
            return Answer(() => new ExternalAccessPolicyListPDto { ExternalAccessPolicy = Query<ExternalAccessPolicyPDto>(GetCommand("Get-CsExternalAccessPolicy"), "Name") });
        }

        /// <summary>
        /// Adds an external access policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddExternalAccessPolicy(ExternalAccessPolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("New-CsExternalAccessPolicy", inputPDto.Name), inputPDto, "Name"));
        }


        /// <summary>
        /// Updates an external access policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateExternalAccessPolicy(ExternalAccessPolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("Set-CsExternalAccessPolicy", inputPDto.Name), inputPDto, "Name"));
        }

        /// <summary>
        /// Remove/delete an external access policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveExternalAccessPolicy(string name)
        {
            return Execute(GetCommand("Remove-CsExternalAccessPolicy", name));
        }


        /// <summary>
        /// Gets all voice policies
        /// </summary>
        /// <returns>VoicePolicyListPDto.</returns>
        public virtual VoicePolicyListPDto GetAllVoicePolicies()
        {
            return Answer(() => new VoicePolicyListPDto { VoicePolicy = Query<VoicePolicyPDto>(GetCommand("Get-CsVoicePolicy"), "Name") });
        }

        /// <summary>
        /// Adds a voice policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddVoicePolicy(VoicePolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("New-CsVoicePolicy", inputPDto.Name), inputPDto, "Name"));
        }


        /// <summary>
        /// Updates a voice policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateVoicePolicy(VoicePolicyPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("Set-CsVoicePolicy", inputPDto.Name), inputPDto, "Name"));
        }

        /// <summary>
        /// remove/delete a voice policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveVoicePolicy(string name)
        {
            return Execute(GetCommand("Remove-CsVoicePolicy", name));
        }
        #endregion

        #region Domain Federation

        /// <summary>
        /// Add an allowed federated SIP domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddAllowedFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return Execute(WithProperties(GetCommand("New-CsAllowedDomain", domain.DomainName), domain));
        }

        /// <summary>
        /// Add a blocked federated sip domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddBlockedFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return Execute(WithProperties(GetCommand("New-CsBlockedDomain", domain.DomainName), domain));
        }

        /// <summary>
        /// Deletes an allowed federated SIP domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteAllowedFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return Execute(GetCommand("Remove-CsAllowedDomain", domain.DomainName));
        }

        /// <summary>
        /// Deletes a blocked federated SIP domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteBlockedFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return Execute(GetCommand("Remove-CsBlockedDomain", domain.DomainName));
        }

        /// <summary>
        /// Gets a list of allowed federated SIP domains
        /// </summary>
        /// <returns>SkypeFederatedDomainListPDto.</returns>
        public virtual SkypeFederatedDomainListPDto GetAllowedFederatedSipDomains()
        {
            return Answer(() => new SkypeFederatedDomainListPDto { FederatedDomains = FederatedDomains(GetCommand("Get-CsAllowedDomain"), "Allowed") });
        }

        /// <summary>
        /// Gets an allowed federated domain
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <returns>SkypeFederatedDomainPDto.</returns>
        public virtual SkypeFederatedDomainPDto GetAllowedFederatedSipDomain(string domainName)
        {
            return Answer(() => FederatedDomains(GetCommand("Get-CsAllowedDomain", domainName), "Allowed").First());
        }

        /// <summary>
        /// Gets a list of blocked federated SIP domains
        /// </summary>
        /// <returns>SkypeFederatedDomainListPDto.</returns>
        public virtual SkypeFederatedDomainListPDto GetBlockedFederatedSipDomains()
        {
            return Answer(() => new SkypeFederatedDomainListPDto { FederatedDomains = FederatedDomains(GetCommand("Get-CsBlockedDomain"), "Blocked") });
        }

        /// <summary>
        /// Gets a blocked federated domain
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <returns>SkypeFederatedDomainPDto.</returns>
        public virtual SkypeFederatedDomainPDto GetBlockedFederatedSipDomain(string domainName)
        {
            return Answer(() => FederatedDomains(GetCommand("Get-CsBlockedDomain", domainName), "Blocked").First());
        }


        /// <summary>
        /// Gets an XMPP federated domain
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <returns>SkypeXmppFederatedDomainPDto.</returns>
        public virtual SkypeXmppFederatedDomainPDto GetXmppFederatedDomain(string domainName)
        {
            return Answer(() => Query<SkypeXmppFederatedDomainPDto>(GetCommand("Get-CsXmppAllowedPartner", domainName), "DomainName").First());
        }

        /// <summary>
        /// Adds an XMPP federated domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddXmppFederatedDomain(SkypeXmppFederatedDomainPDto domain)
        {
            return Execute(WithProperties(GetCommand("New-CsXmppAllowedPartner", domain.DomainName), domain, "DomainName"));
        }

        /// <summary>
        /// Sets an XMPP federated domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto SetXmppFederatedDomain(SkypeXmppFederatedDomainPDto domain)
        {
            return Execute(WithProperties(GetCommand("Set-CsXmppAllowedPartner", domain.DomainName), domain, "DomainName"));
        }

        /// <summary>
        /// Deletes an XMPP federated domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteXmppFederatedDomain(string domain)
        {
            return Execute(GetCommand("Remove-CsXmppAllowedPartner", domain));
        }

        /// <summary>
        /// Gets a list of XMPP federated domains
        /// </summary>
        /// <returns>SkypeXmppFederatedDomainListPDto.</returns>
        public virtual SkypeXmppFederatedDomainListPDto GetXmppFederatedDomains()
        {
            return Answer(() => new SkypeXmppFederatedDomainListPDto { XmppFederatedDomains = Query<SkypeXmppFederatedDomainPDto>(GetCommand("Get-CsXmppAllowedPartner"), "DomainName") });
        }

        #endregion

        #region Meeting Conpolicies

        /// <summary>
        /// Gets a list of meeting configurations
        /// </summary>
        /// <returns>MeetingConfigurationListPDto.</returns>
        public virtual MeetingConfigurationListPDto GetMeetingConfigurations()
        {
            return Answer(() => new MeetingConfigurationListPDto { MeetingConfiguration = Query<MeetingConfigurationPDto>(GetCommand("Get-CsMeetingConfiguration"), "Name") });
        }

        /// <summary>
        /// Creates a meeting configuration
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddMeetingConfiguration(MeetingConfigurationPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("New-CsMeetingConfiguration", inputPDto.Name), inputPDto, "Name"));
        }

        /// <summary>
        /// Sets a meeting configuration
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateMeetingConfiguration(MeetingConfigurationPDto inputPDto)
        {
            return Execute(WithProperties(GetCommand("Set-CsMeetingConfiguration", inputPDto.Name), inputPDto, "Name"));
        }

        /// <summary>
        /// Removes a meeting configuration
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveMeetingConfiguration(string siteName)
        {
            return Execute(GetCommand("Remove-CsMeetingConfiguration", siteName));
        }

        #endregion

        #region Response Groups
        /// <summary>
        /// Adds response group
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddResponseGroup(SkypeResponseGroupPDto group)
        {
            return Execute(WithProperties(With(GetCommand("New-CsRgsAgentGroup", group.GroupName), "Parent", RgsService(group)), group, "GroupName", "GroupIdentity"));
        }

        /// <summary>
        /// Deletes response group
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteResponseGroup(SkypeResponseGroupPDto group)
        {
            return Execute(GetCommand("Remove-CsRgsAgentGroup", group.GroupIdentity ?? group.GroupName));
        }

        /// <summary>
        /// Updates response group
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateResponseGroup(SkypeResponseGroupPDto group)
        {
            return Execute(WithProperties(GetCommand("Set-CsRgsAgentGroup", group.GroupIdentity ?? group.GroupName), group, "GroupName", "GroupIdentity"));
        }

        /// <summary>
        /// Gets response group
        /// </summary>
        /// <returns>SkypeResponseGroupPDto.</returns>
        public virtual SkypeResponseGroupPDto GetResponseGroup(SkypeResponseGroupPDto group)
        {
            return GetResponseGroup(group.GroupIdentity ?? group.GroupName);
        }

        /// <summary>
        /// Gets response group
        /// </summary>
        /// <returns>SkypeResponseGroupPDto.</returns>
        public virtual SkypeResponseGroupPDto GetResponseGroup(string groupIdentity)
        {
            return Answer(() => Query<SkypeResponseGroupPDto>(GetCommand("Get-CsRgsAgentGroup", groupIdentity), "GroupIdentity").First());
        }

        /// <summary>
        /// Checks response group exists.
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto CheckResponseGroupExists(SkypeResponseGroupPDto group)
        {
            return Execute(GetCommand("Get-CsRgsAgentGroup", group.GroupIdentity ?? group.GroupName));
        }
        #endregion

        #region Queues

        /// <summary>
        /// Adds response queue
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddResponseQueue(SkypeResponseQueuePDto queue)
        {
            return Execute(WithProperties(With(GetCommand("New-CsRgsQueue", queue.QueueName), "Parent", RgsService(queue)), queue, "QueueName", "QueueIdentity"));
        }


        /// <summary>
        /// Gets response queue
        /// </summary>
        /// <returns>SkypeResponseQueuePDto.</returns>
        public virtual SkypeResponseQueuePDto GetResponseQueue(SkypeResponseQueuePDto queue)
        {
            return GetResponseQueue(queue.QueueIdentity ?? queue.QueueName);
        }

        /// <summary>
        /// Checks response queue exists.
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto CheckResponseQueueExists(SkypeResponseQueuePDto queue)
        {
            return Execute(GetCommand("Get-CsRgsQueue", queue.QueueIdentity ?? queue.QueueName));
        }

        /// <summary>
        /// Deletes response queue
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteResponseQueue(SkypeResponseQueuePDto queue)
        {
            return Execute(GetCommand("Remove-CsRgsQueue", queue.QueueIdentity ?? queue.QueueName));
        }

        /// <summary>
        /// Updates response queue
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateResponseQueue(SkypeResponseQueuePDto queue)
        {
            return Execute(WithProperties(GetCommand("Set-CsRgsQueue", queue.QueueIdentity ?? queue.QueueName), queue, "QueueName", "QueueIdentity"));
        }

        /// <summary>
        /// Gets response queue
        /// </summary>
        /// <returns>SkypeResponseQueuePDto.</returns>
        public virtual SkypeResponseQueuePDto GetResponseQueue(string queueIdentity)
        {
            return Answer(() => Query<SkypeResponseQueuePDto>(GetCommand("Get-CsRgsQueue", queueIdentity), "QueueIdentity").First());
        }

        #endregion

        #region Workflows

        /// <summary>
        /// Creates workflow
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto CreateWorkflow(SkypeCreateWorkflowPDto workflow)
        {
            return Execute(WithProperties(With(GetCommand("New-CsRgsWorkflow", workflow.WorkflowName), "Parent", RgsService(workflow)), workflow, "WorkflowName"));
        }

        /// <summary>
        /// Gets workflow details
        /// </summary>
        /// <returns>SkypeWorkflowDetailsPDto.</returns>
        public virtual SkypeWorkflowDetailsPDto GetWorkflowDetails(SkypeWorkflowDetailsPDto workflow)
        {
            return Answer(() => Query<SkypeWorkflowDetailsPDto>(GetCommand("Get-CsRgsWorkflow", workflow.WorkflowName), "WorkflowName").First());
        }

        /// <summary>
        /// Checks workflow exists/created.
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto CheckWorkflowExists(SkypeWorkflowDetailsPDto workflow)
        {
            return Execute(GetCommand("Get-CsRgsWorkflow", workflow.WorkflowName));
        }

        /// <summary>
        /// Updates workflow status
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateWorkflowStatus(SkypeWorkflowStatusPDto workflow)
        {
            return Execute(With(GetCommand("Set-CsRgsWorkflow", workflow.WorkflowName), "Active", workflow.Enabled));
        }

        /// <summary>
        /// Updates workflow federation status
        /// </summary>
        /// <returns>StatusPDto</returns>
        public virtual StatusPDto UpdateWorkflowFederationStatus(SkypeWorkflowStatusPDto workflow)
        {
            return Execute(With(GetCommand("Set-CsRgsWorkflow", workflow.WorkflowName), "EnabledForFederation", workflow.Enabled));
        }

        /// <summary>
        /// Updates workflow anonymity status
        /// </summary>
        /// <returns>StatusPDto</returns>
        public virtual StatusPDto UpdateWorkflowAnonymityStatus(SkypeWorkflowStatusPDto workflow)
        {
            return Execute(With(GetCommand("Set-CsRgsWorkflow", workflow.WorkflowName), "Anonymous", workflow.Enabled));
        }

        /// <summary>
        /// Updates workflow general settings
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateWorkflowGeneralSettings(SkypeWorkflowGeneralSettingsPDto workflow)
        {
            return Execute(WithProperties(GetCommand("Set-CsRgsWorkflow", workflow.WorkflowName), workflow, "WorkflowName"));
        }

        /// <summary>
        /// Updates workflow ivr settings
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateWorkflowIvrSettings(SkypeWorkflowIvrSettingsPDto workflow)
        {
            return Execute(With(With(GetCommand("Set-CsRgsWorkflow", workflow.WorkflowName), "DefaultAction", workflow.IsIvr ? "TransferToQuestion" : "TransferToQueue"), "Question", workflow.Question?.Prompt?.TextToSpeechPrompt));
        }
        /// <summary>
        /// Private and always null, so subclasses cannot use it.
        /// </summary>
        private List<SkypeResponseGroupAnswerPDto> ConvertPsObjectToSkypeResponseGroupAnswerPDto(string o)
        {
            return null;
        }
        /// <summary>
        /// Private and always null, for any path.
        /// </summary>
        private string ConvertFileToBase(string o)
        {
            return null;
        }
        /// <summary>
        /// Gets workflow ivr settings
        /// </summary>
        /// <returns>SkypeWorkflowIvrSettingsPDto.</returns>
        public virtual SkypeWorkflowIvrSettingsPDto GetWorkflowIvrSettings(SkypeWorkflowIvrSettingsPDto workflow)
        {
            return Answer(() =>
            {
                PSObject found = RunCommand(GetCommand("Get-CsRgsWorkflow", workflow.WorkflowName)).First();
                workflow.IsIvr = Equals(found.Properties["DefaultAction"]?.Value, "TransferToQuestion");
                string question = found.Properties["Question"]?.Value?.ToString();
                workflow.Question = question == null ? null : new SkypeResponseGroupQuestionPDto { Prompt = new SkypeResponseGroupPromptPDto { TextToSpeechPrompt = question } };
                return workflow;
            });
        }

        /// <summary>
        /// Deletes workflow
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteWorkflow(SkypeWorkflowDeletePDto workflow)
        {
            return Execute(GetCommand("Remove-CsRgsWorkflow", workflow.WorkflowName));
        }

        /// <summary>
        /// Updates workflow managers
        /// </summary>
        /// <returns>StatusPDto</returns>
        public virtual StatusPDto UpdateWorkflowManager(SkypeWorkflowManagersSettingsPDto workflow)
        {
            return Execute(With(GetCommand("Set-CsRgsWorkflow", workflow.WorkflowName), "ManagersByUri", workflow.ManagersByUri?.ToArray()));
        }

        /// <summary>
        /// Updates workflow music on hold settings
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateWorkflowMusicOnHoldSettings(SkypeWorkflowMusicOnHoldSettingsPDto workflow)
        {
            return Execute(With(GetCommand("Set-CsRgsWorkflow", workflow.WorkflowName), "CustomMusicOnHoldFile", workflow.IsDefaultMusicOnHold ? string.Empty : workflow.MusicFile));
        }

        /// <summary>
        /// Protected helper for subclasses. It returns null here, so callers must not pass its
        /// result on as a pipeline object without checking.
        /// </summary>
        protected PSObject ProcessLyncWorflowAnswer(SkypeResponseGroupAnswerPDto answer, string szWorkflowName)
        {
            return null;
        }
        /// <summary>
        /// Public but not virtual, so a subclass can only hide it with new. Calls through a base
        /// reference always get null.
        /// </summary>
        public PSObject ImportLyncVoiceFIle(string szVoiceFilePath, string szApplicationService, string szTokenString)
        {
            return null;
        }
        /// <summary>
        /// Returns null for any path, including a missing file.
        /// </summary>
        protected PSObject GetFIleContent(string filePath)
        {
            return null;
        }

        /// <summary>
        /// Updates workflow welcome message settings
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto UpdateWorkflowWelcomeMessageSettings(WelcomeMessageSettingsPDto workflow)
        {
            return Execute(WithProperties(GetCommand("Set-CsRgsWorkflow", workflow.WorkflowName), workflow, "WorkflowName", "WorkflowId"));
        }

        /// <summary>
		/// Gets workflow welcome message settings
		/// </summary>
		/// <returns>WelcomeMessageSettingsPDto.</returns>
		public virtual WelcomeMessageSettingsPDto GetWorkflowWelcomeMessageSettings(WelcomeMessageSettingsPDto workflow)
        {
            return Answer(() => Query<WelcomeMessageSettingsPDto>(GetCommand("Get-CsRgsWorkflow", workflow.WorkflowName), "WorkflowName").First());
        }

        #endregion Workflows

        #region Lync Online

        /// <summary>
		/// Gets skype user pin settings
		/// </summary>
		/// <returns>Skype User Pin Setting Dto.</returns>
		public virtual SkypeUserPinSettingPDto GetUserPinSettings(string skypeUser)
        {
            return Answer(() => Query<SkypeUserPinSettingPDto>(GetCommand("Get-CsClientPinInfo", skypeUser), "UserName").First());
        }

        /// <summary>
        /// Sets a skype user pin
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto SetSkypeUserPin(string skypeUser, string pin)
        {
            return Execute(With(GetCommand("Set-CsClientPin", skypeUser), "Pin", pin));
        }

        /// <summary>
        /// Adds a skype user delegate for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto AddSkypeUserDelegateS4B2019(SkypeUserDelegatePDto delegateMembers)
        {
            return Execute(With(GetCommand("Set-CsUserDelegates", delegateMembers.UserName), "Delegates", new Hashtable { { "Add", Members(delegateMembers.Member, delegateMembers.Delegates) } }));
        }

        /// <summary>
        /// Removes a skype user delegate for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto RemoveSkypeUserDelegateS4B2019(SkypeUserDelegatePDto delegateMembers)
        {
            return Execute(With(GetCommand("Set-CsUserDelegates", delegateMembers.UserName), "Delegates", new Hashtable { { "Remove", Members(delegateMembers.Member, delegateMembers.Delegates) } }));
        }

        /// <summary>
        /// Gets a skype user delegate for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Skype User Delegate Dto.</returns>
        public virtual SkypeUserDelegatePDto GetSkypeUserDelegateS4B2019(SkypeUserDelegatePDto delegateMembers)
        {
            return Answer(() =>
            {
                delegateMembers.Delegates = Strings(RunCommand(GetCommand("Get-CsUserDelegates", delegateMembers.UserName)).First().Properties["Delegates"]?.Value).ToList();
                return delegateMembers;
            });
        }

        /// <summary>
        /// Adds a skype user team member for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto AddSkypeUserTeamMemberS4B2019(SkypeUserTeamPDto teamMember)
        {
            return Execute(With(GetCommand("Set-CsUserTeamMembers", teamMember.UserName), "Team", new Hashtable { { "Add", Members(teamMember.Member, teamMember.TeamDelegates) } }));
        }

        /// <summary>
        /// Removes a skype user team member for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto RemoveSkypeUserTeamMemberS4B2019(SkypeUserTeamPDto teamMember)
        {
            return Execute(With(GetCommand("Set-CsUserTeamMembers", teamMember.UserName), "Team", new Hashtable { { "Remove", Members(teamMember.Member, teamMember.TeamDelegates) } }));
        }

        /// <summary>
        /// Gets a skype user team members for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Skype User Team Dto.</returns>
        public virtual SkypeUserTeamPDto GetSkypeUserTeamMemberS4B2019(SkypeUserDelegatePDto delegateMembers)
        {
            return Answer(() => new SkypeUserTeamPDto
            {
                UserName = delegateMembers.UserName,
                TeamDelegates = Strings(RunCommand(GetCommand("Get-CsUserTeamMembers", delegateMembers.UserName)).First().Properties["Team"]?.Value).ToList()
            });
        }

        /// <summary>
        /// Updates a skype user forwarding settings for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto UpdateSkypeUserForwardingSettingsS4B2019(SkypeUserForwardingSettingsPDto user)
        {
            return Execute(WithProperties(GetCommand("Set-CsUserCallForwardingSettings", user.UserName), user));
        }

        /// <summary>
        /// Gets a skype user forwarding settings for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Skype User Forwarding Settings Dto.</returns>
        public virtual SkypeUserForwardingSettingsPDto GetSkypeUserForwardingSettingsS4B2019(SkypeUserPDto user)
        {
            return Answer(() =>
            {
                SkypeUserForwardingSettingsPDto settings = Query<SkypeUserForwardingSettingsPDto>(GetCommand("Get-CsUserCallForwardingSettings", user.UserName), "UserName").FirstOrDefault()
                    ?? new SkypeUserForwardingSettingsPDto { UserName = user.UserName };
                settings.Members = Strings(RunCommand(GetCommand("Get-CsUserDelegates", user.UserName)).FirstOrDefault()?.Properties["Delegates"]?.Value).ToList();
                settings.TeamDelegates = Strings(RunCommand(GetCommand("Get-CsUserTeamMembers", user.UserName)).FirstOrDefault()?.Properties["Team"]?.Value).ToList();
                return settings;
            });
        }
        /// <summary>
        /// Private and always null.
        /// </summary>
        private IList<string> ConvertPsObjectToStringList(string o)
        {
            return null;
        }

        /// <summary>
        /// Opens the session on the Skype server (RpsHost, as RpsUser); with importSession its commands are
        /// imported. A host that refuses the user throws HcPowershellInstanceException.
        /// </summary>
        protected bool InitializeRemotePowerShell(bool importSession = false)
        {
            PowerShellManager = new RunspaceSession(RpsHost);
            PowerShellManager.Open();
            PowerShellManager.Connect(RpsHost, RpsUser, RpsUserPassword);
            return !importSession || PowerShellManager.ImportModule(RpsHost, RpsUser, RpsUserPassword);
        }

        /// <summary>
        /// Connects to the Skype server with the session's host and admin.
        /// </summary>
        public override void Connect()
        {
            InitializeRemotePowerShell(true);
        }
        /// <summary>
        /// Always returns true without opening a runspace.
        /// </summary>
        protected bool InitializePowerShell()
        {
            return true;
        }

        #endregion Lync Online




        /// <summary>
        /// Command factories for subclasses. GetCommand makes the named command (with -Identity in
        /// the overload); GetCommandDc and GetCommandEx return null here, so adding their result to a
        /// pipeline fails unless a subclass overrides them.
        /// </summary>
        protected virtual Command GetCommand(string szCommandName)
        {
            return new Command(szCommandName);
        }

        protected virtual Command GetCommandDc(string szCommandName)
        {
            return null;
        }

        protected virtual Command GetCommandEx(string szCommandName)
        {
            return null;
        }

        /// <summary>
        /// Overload that also takes an identity; it builds on the single-argument form.
        /// </summary>
        protected virtual Command GetCommand(string szCommandName, string szIdentity)
        {
            return With(GetCommand(szCommandName), "Identity", szIdentity);
        }

    }

}
