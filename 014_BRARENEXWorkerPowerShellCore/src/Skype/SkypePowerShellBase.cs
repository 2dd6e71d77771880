using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Worker.ActiveDirectory.Implementation;

namespace BRARENEX.Worker.PowerShellCore.Skype
{
    /// <summary>
    /// Base for the server-version classes. Every public operation is virtual, and each override
    /// takes over its operation completely. A member left alone keeps the fixed result shown here
    /// and runs no PowerShell command.
    /// </summary>
    public class SkypePowerShellBase : HCPowerShellBase
    {
        /// <summary>
        /// Settable from outside. Nothing in this class reads it.
        /// </summary>
        public string ApplicationServiceName { get; set; }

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
            // Callers get null, not a StatusPDto, unless a subclass overrides this. They must
            // check for null before reading the status.
            return null;
        }

        /// <summary>
        /// Gets the registrar pool site.
        /// </summary>
        /// <param name="poolName">Name of the pool.</param>
        /// <returns>Site name.</returns>
        public virtual SkypeRegistrarPoolSitePDto GetRegistrarPoolSite(string poolName)
        {
            // Returns null for any pool name, including null or empty.
            return null;
        }

        /// <summary>
        /// Gets the registrar pools.
        /// </summary>
        /// <returns>SkypeRegistrarPoolListPDto.</returns>
        public virtual SkypeRegistrarPoolListPDto GetRegistrarPools()
        {
            // Returns an empty list object rather than null, so callers can enumerate it without a
            // null check.
            return new SkypeRegistrarPoolListPDto();
        }

        /// <summary>
        /// Gets the application services.
        /// </summary>
        /// <returns>SkypeApplicationServiceListPDto.</returns>
        public virtual SkypeApplicationServiceListPDto GetApplicationServices()
        {
            // Returns an empty list object, never null, in this class.
            return new SkypeApplicationServiceListPDto();
        }

        /// <summary>
        /// Updates the skype online address book.
        /// </summary>
        /// <param name="serverFqdn">The server Fqdn.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateAddressBook(string serverFqdn = "")
        {
            // The default empty string lets callers omit the server. This class never reads the
            // value, so an empty and a given FQDN behave the same here.
            return null;
        }

        /// <summary>
        /// Adds the SIP domain.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AddSipDomain(SkypeSipDomainPDto domain)
        {
            // Null result unless overridden. A caller that treats null as failure sees every add
            // fail in this class.
            return null;
        }

        /// <summary>
        /// Deletes the SIP domain.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto DeleteSipDomain(SkypeSipDomainPDto domain)
        {
            return null;
        }

        /// <summary>
        /// Checks if SIP domain exists.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto CheckSipDomainExists(SkypeSipDomainPDto domain)
        {
            // Null here, so a null check cannot tell "domain missing" apart from "not overridden".
            return null;
        }
        /// <summary>
        /// Adds the user to Skype Server.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AddUser(SkypeUserPDto user)
        {
            return null;
        }

        /// <summary>
        /// Deletes the user from skype server
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto DeleteUser(SkypeUserPDto user)
        {
            return null;
        }

        /// <summary>
        /// Updates the user telephony settings.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateUserTelephonySettings(SkypeUserTelephonySettingsPDto user)
        {
            // Overload chosen by argument type. A SkypeUserAdvancedSettingsPDto argument binds to
            // the other overload, so overriding one leaves the other returning null.
            return null;
        }

        /// <summary>
        /// Updates the user policy settings.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateUserPolicySettings(SkypeUserPolicySettingsPDto user)
        {
            // Overload chosen by argument type. The SkypeUserAdvancedSettingsPDto overload is
            // separate and must be overridden on its own.
            return null;
        }


        /// <summary>
        /// Updates the user telephony settings.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateUserTelephonySettings(SkypeUserAdvancedSettingsPDto user)
        {
            // Same name as the telephony overload that takes SkypeUserTelephonySettingsPDto. The
            // compiler picks between them by the static type of the argument.
            return null;
        }

        /// <summary>
        /// Updates the user policy settings.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateUserPolicySettings(SkypeUserAdvancedSettingsPDto user)
        {
            // Separate overload from the one taking SkypeUserPolicySettingsPDto. Each returns null
            // independently.
            return null;
        }
        /// <summary>
        /// Updates the user status.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto UpdateUserStatus(SkypeUserStatusPDto user)
        {
            return null;
        }

        /// <summary>
        /// Checks the user exists.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto CheckUserExists(SkypeUserPDto user)
        {
            return null;
        }

        /// <summary>
        /// Gets the user advanced settings.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>SkypeUserAdvancedSettingsPDto.</returns>
        public virtual SkypeUserAdvancedSettingsPDto GetUserAdvancedSettings(SkypeUserPDto user)
        {
            return null;
        }

        /// <summary>
        /// Gets the domain users advance.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>SkypeAdvancedUsersListPDto.</returns>
        public virtual SkypeAdvancedUsersListPDto GetSipDomainUsers(SkypeSipDomainPDto domain)
        {
            // Returns an empty list object, not null, unlike DeleteSipDomainUsers, which returns
            // null.
            return new SkypeAdvancedUsersListPDto();
        }

        /// <summary>
        /// Deletes the domain users.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>SkypeUsersListPDto.</returns>
        public virtual SkypeUsersListPDto DeleteSipDomainUsers(SkypeSipDomainPDto domain)
        {
            // Returns null, while GetSipDomainUsers returns an empty list object. Callers must
            // handle both conventions.
            return null;
        }

        /// <summary>
        /// Adds the simple URL.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AddSimpleUrl(SkypeSipDomainPDto domain)
        {
            return null;
        }

        /// <summary>
        /// Removes the simple URL.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto RemoveSimpleUrl(SkypeSipDomainPDto domain)
        {
            return null;
        }

        /// <summary>
        /// Gets the simple URL.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>SkypeSipDomainPDto.</returns>
        public virtual SkypeSipDomainPDto GetSimpleUrl(SkypeSipDomainPDto domain)
        {
            // Returns null, not the domain that was passed in.
            return null;
        }

        #region Policies
        /// <summary>
        /// Gets the Skype conference policies.
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetConferencingPolicies()
        {
            // These List-returning policy getters give null, not an empty list. A foreach over the
            // result throws NullReferenceException unless a subclass overrides it.
            return null;
        }

        /// <summary>
        /// Gets the skype client version policies.
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetClientVersionPolicies()
        {
            return null;
        }

        /// <summary>
        /// Gets the skype pin policies.
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetPinPolicies()
        {
            return null;
        }

        /// <summary>
        /// Gets the skype external policies
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetExternalAccessPolicies()
        {
            return null;
        }

        /// <summary>
        /// Gets the Skype Archiving policies.
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetArchivingPolicies()
        {
            return null;
        }


        /// <summary>
        /// Gets the Skype location policies.
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetLocationPolicies()
        {
            return null;
        }

        /// <summary>
        /// Gets the Skype Mobility policy
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetMobilityPolicies()
        {
            return null;
        }

        /// <summary>
        /// Gets the Skype persistent chat policies
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetPersistentChatPolicies()
        {
            return null;
        }

        /// <summary>
        /// Gets the Skype Client Policies
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetClientPolicies()
        {
            return null;
        }

        /// <summary>
        /// Gets the Skype Voice Policies
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetVoicePolicies()
        {
            return null;
        }

        /// <summary>
        /// Gets the skype dial plan policies
        /// </summary>
        /// <returns>List&lt;SkypeUserPolicyPDto&gt;.</returns>
        public virtual List<SkypeUserPolicyPDto> GetDialPlanPolicies()
        {
            return null;
        }

        /// <summary>
        /// Assigns the voice policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignVoicePolicyToUser(string userName, string policyName)
        {
            // The user and policy names are not checked here. Null or empty values yield the same
            // null result.
            return null;
        }

        /// <summary>
        /// Assigns the DIAL plan policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignDialPlanPolicyToUser(string userName, string policyName)
        {
            return null;
        }

        /// <summary>
        /// Assigns the conferencing policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignConferencingPolicyToUser(string userName, string policyName)
        {
            return null;
        }

        /// <summary>
        /// Assigns the client version policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignClientVersionPolicyToUser(string userName, string policyName)
        {
            return null;
        }

        /// <summary>
        /// Assigns the external access policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignExternalAccessPolicyToUser(string userName, string policyName)
        {
            return null;
        }


        /// <summary>
        /// Assigns the Archiving policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignArchivingPolicyToUser(string userName, string policyName)
        {
            return null;
        }

        /// <summary>
        /// Assigns the location policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignLocationPolicyToUser(string userName, string policyName)
        {
            return null;
        }


        /// <summary>
        /// Assigns the client policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignClientPolicyToUser(string userName, string policyName)
        {
            return null;
        }


        /// <summary>
        /// Assigns the pin policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignPinPolicyToUser(string userName, string policyName)
        {
            return null;
        }

        /// <summary>
        /// Assigns the persistent chat policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignPersistentChatPolicyToUser(string userName, string policyName)
        {
            return null;
        }

        /// <summary>
        /// Assigns the mobility policy to user.
        /// </summary>
        /// <param name="userName">Name of the user.</param>
        /// <param name="policyName">Name of the policy.</param>
        /// <returns>StatusDto.</returns>
        public virtual StatusPDto AssignMobilityPolicyToUser(string userName, string policyName)
        {
            return null;
        }


        /// <summary>
        /// Gets all dial plan policies
        /// </summary>
        /// <returns>DialPlanPolicyListPDto.</returns>
        public virtual DialPlanPolicyListPDto GetAllDialPlanPolicies()
        {
            // The GetAll* policy methods return empty list objects, while the matching
            // List<SkypeUserPolicyPDto> getters above return null.
            return new DialPlanPolicyListPDto();
        }

        /// <summary>
        /// Adds a dial plan policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddDialPlanPolicy(DialPlanPolicyPDto inpuPDto)
        {
            // Returns a new StatusPDto, not null. Its field values come from that type's defaults,
            // so success cannot be assumed from a non-null result.
            return new StatusPDto();
        }

        /// <summary>
        /// Updates a dial plan policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateDialPlanPolicy(DialPlanPolicyPDto inpuPDto)
        {
            // Returns a new StatusPDto, like AddDialPlanPolicy, while the Remove counterpart
            // returns null.
            return new StatusPDto();
        }

        /// <summary>
        /// Remove/delete a dial plan policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveDialPlanPolicy(string name)
        {
            // Returns null, unlike the Add and Update dial plan methods, which return new
            // StatusPDto instances.
            return null;
        }

        /// <summary>
        /// Gets all normalization rules from a dialplan
        /// </summary>
        /// <returns>NormalizationRulesListPDto.</returns>
        public virtual NormalizationRulesListPDto GetDialPlanPolicyNormalizationRules(string dialplanName)
        {
            // Returns an empty list object for any dial plan name, including null.
            return new NormalizationRulesListPDto();
        }

        /// <summary>
        /// Updates a normalization rule of a Dial Plan
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateDialPlanNormalizationRule(NormalizationRulesPDto inpuPDto)
        {
            return null;
        }

        /// <summary>
        /// Gets all mobility policies
        /// </summary>
        /// <returns>MobilityPolicyListPDto.</returns>
        public virtual MobilityPolicyListPDto GetAllMobilityPolicies()
        {
            return new MobilityPolicyListPDto();
        }

        /// <summary>
        /// Adds a mobility policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddMobilityPolicy(MobilityPolicyPDto inpuPDto)
        {
            // Unlike the dial plan Add and Update, the mobility Add, Update and Remove all return
            // null here.
            return null;
        }

        /// <summary>
        /// Updates a mobility policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateMobilityPolicy(MobilityPolicyPDto inpuPDto)
        {
            return null;
        }

        /// <summary>
        /// Remove/delete a mobility policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveMobilityPolicy(string name)
        {
            return null;
        }

        /// <summary>
        /// Gets all conferencing policies
        /// </summary>
        /// <returns>ConferencingPolicyListPDto.</returns>
        public virtual ConferencingPolicyListPDto GetAllConferencingPolicies()
        {
            return new ConferencingPolicyListPDto();
        }

        /// <summary>
        /// Adds a conferencing policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddConferencingPolicy(ConferencingPolicyPDto inpuPDto)
        {
            return null;
        }

        /// <summary>
        /// Updates a conferencing policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateConferencingPolicy(ConferencingPolicyPDto inpuPDto)
        {
            return null;
        }

        /// <summary>
        /// Remove/delete a conferencing policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveConferencingPolicy(string name)
        {
            return null;
        }

        /// <summary>
        /// Gets all persistent chat policies
        /// </summary>
        /// <returns>PersistentChatPolicyListPDto.</returns>
        public virtual PersistentChatPolicyListPDto GetAllPersistentChatPolicies()
        {
            return new PersistentChatPolicyListPDto();
        }

        /// <summary>
        /// Adds a persistent chat policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddPersistentChatPolicy(PersistentChatPolicyPDto inputPDto)
        {
            return null;
        }


        /// <summary>
        /// Updates a persistent chat policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdatePersistentChatPolicy(PersistentChatPolicyPDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// Remove/delete a persistent chat policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemovePersistentChatPolicy(string name)
        {
            return null;
        }

        /// <summary>
        /// Gets all Archiving policies
        /// </summary>
        /// <returns>ArchivingPolicyListPDto.</returns>
        public virtual ArchivingPolicyListPDto GetAllArchivingPolicies()
        {
            return new ArchivingPolicyListPDto();
        }

        /// <summary>
        /// Adds a Archiving policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddArchivingPolicy(ArchivingPolicyPDto inputPDto)
        {
            return null;
        }


        /// <summary>
        /// Updates a Archiving policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateArchivingPolicy(ArchivingPolicyPDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// Remove/delete a Archiving policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveArchivingPolicy(string name)
        {
            return null;
        }


        /// <summary>
        /// Gets all pin policies
        /// </summary>
        /// <returns>PinPolicyListPDto.</returns>
        public virtual PinPolicyListPDto GetAllPinPolicies()
        {
            return new PinPolicyListPDto();
        }

        /// <summary>
        /// Adds a pin policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddPinPolicy(PinPolicyPDto inputPDto)
        {
            return null;
        }


        /// <summary>
        /// Updates a pin policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdatePinPolicy(PinPolicyPDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// Remove/delete a pin policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemovePinPolicy(string name)
        {
            return null;
        }

        /// <summary>
        /// Gets the Skype PSTN Usage
        /// </summary>
        /// <returns>PstnUsageListPDto.</returns>
        public virtual PstnUsageListPDto GetPstnUsage()
        {
            //Result pdto

            return new PstnUsageListPDto();
        }


        /// <summary>
        /// Gets all location policies
        /// </summary>
        /// <returns>LocationPolicyListPDto.</returns>
        public virtual LocationPolicyListPDto GetAllLocationPolicies()
        {
            return new LocationPolicyListPDto();
        }

        /// <summary>
        /// Adds a location policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddLocationPolicy(LocationPolicyPDto inputPDto)
        {
            return null;
        }


        /// <summary>
        /// Updates a location policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateLocationPolicy(LocationPolicyPDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// Remove/delete a location policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveLocationPolicy(string name)
        {
            return null;
        }

        /// <summary>
        /// Gets all external access policies
        /// </summary>
        /// <returns>ExternalAccessPolicyListPDto.</returns>
        public virtual ExternalAccessPolicyListPDto GetAllExternalAccessPolicies()
        {
            return new ExternalAccessPolicyListPDto();
        }

        /// <summary>
        /// Adds an external access policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddExternalAccessPolicy(ExternalAccessPolicyPDto inputPDto)
        {
            return null;
        }


        /// <summary>
        /// Updates an external access policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateExternalAccessPolicy(ExternalAccessPolicyPDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// Remove/delete an external access policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveExternalAccessPolicy(string name)
        {
            return null;
        }


        /// <summary>
        /// Gets all voice policies
        /// </summary>
        /// <returns>VoicePolicyListPDto.</returns>
        public virtual VoicePolicyListPDto GetAllVoicePolicies()
        {
            return new VoicePolicyListPDto();
        }

        /// <summary>
        /// Adds a voice policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddVoicePolicy(VoicePolicyPDto inputPDto)
        {
            return null;
        }


        /// <summary>
        /// Updates a voice policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateVoicePolicy(VoicePolicyPDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// remove/delete a voice policy
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveVoicePolicy(string name)
        {
            return null;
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
            return null;
        }

        /// <summary>
        /// Add a blocked federated sip domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddBlockedFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return null;
        }

        /// <summary>
        /// Deletes an allowed federated SIP domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteAllowedFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return null;
        }

        /// <summary>
        /// Deletes a blocked federated SIP domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteBlockedFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return null;
        }

        /// <summary>
        /// Gets a list of allowed federated SIP domains
        /// </summary>
        /// <returns>SkypeFederatedDomainListPDto.</returns>
        public virtual SkypeFederatedDomainListPDto GetAllowedFederatedSipDomains()
        {
            return new SkypeFederatedDomainListPDto();
        }

        /// <summary>
        /// Gets an allowed federated domain
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <returns>SkypeFederatedDomainPDto.</returns>
        public virtual SkypeFederatedDomainPDto GetAllowedFederatedSipDomain(string domainName)
        {
            return null;
        }

        /// <summary>
        /// Gets a list of blocked federated SIP domains
        /// </summary>
        /// <returns>SkypeFederatedDomainListPDto.</returns>
        public virtual SkypeFederatedDomainListPDto GetBlockedFederatedSipDomains()
        {
            return new SkypeFederatedDomainListPDto();
        }

        /// <summary>
        /// Gets a blocked federated domain
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <returns>SkypeFederatedDomainPDto.</returns>
        public virtual SkypeFederatedDomainPDto GetBlockedFederatedSipDomain(string domainName)
        {
            return null;
        }


        /// <summary>
        /// Gets an XMPP federated domain
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <returns>SkypeXmppFederatedDomainPDto.</returns>
        public virtual SkypeXmppFederatedDomainPDto GetXmppFederatedDomain(string domainName)
        {
            // Returns a new SkypeXmppFederatedDomainPDto for any name, so a non-null result does
            // not mean the domain exists. The SIP domain getters above return null instead.
            return new SkypeXmppFederatedDomainPDto();
        }

        /// <summary>
        /// Adds an XMPP federated domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddXmppFederatedDomain(SkypeXmppFederatedDomainPDto domain)
        {
            // Returns a new StatusPDto, while DeleteXmppFederatedDomain returns null.
            return new StatusPDto();
        }

        /// <summary>
        /// Sets an XMPP federated domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto SetXmppFederatedDomain(SkypeXmppFederatedDomainPDto domain)
        {
            return new StatusPDto();
        }

        /// <summary>
        /// Deletes an XMPP federated domain
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteXmppFederatedDomain(string domain)
        {
            // Takes the domain as a string, while Add and Set take the DTO.
            return null;
        }

        /// <summary>
        /// Gets a list of XMPP federated domains
        /// </summary>
        /// <returns>SkypeXmppFederatedDomainListPDto.</returns>
        public virtual SkypeXmppFederatedDomainListPDto GetXmppFederatedDomains()
        {
            return new SkypeXmppFederatedDomainListPDto();
        }

        #endregion

        #region Meeting Conpolicies

        /// <summary>
        /// Gets a list of meeting configurations
        /// </summary>
        /// <returns>MeetingConfigurationListPDto.</returns>
        public virtual MeetingConfigurationListPDto GetMeetingConfigurations()
        {
            return new MeetingConfigurationListPDto();
        }

        /// <summary>
        /// Creates a meeting configuration
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddMeetingConfiguration(MeetingConfigurationPDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// Sets a meeting configuration
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateMeetingConfiguration(MeetingConfigurationPDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// Removes a meeting configuration
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto RemoveMeetingConfiguration(string siteName)
        {
            // Identified by site name, while Add and Update take the full configuration DTO.
            return null;
        }

        #endregion

        #region Response Groups
        /// <summary>
        /// Adds response group
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddResponseGroup(SkypeResponseGroupPDto group)
        {
            return null;
        }

        /// <summary>
        /// Deletes response group
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteResponseGroup(SkypeResponseGroupPDto group)
        {
            return null;
        }

        /// <summary>
        /// Updates response group
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateResponseGroup(SkypeResponseGroupPDto group)
        {
            return null;
        }

        /// <summary>
        /// Gets response group
        /// </summary>
        /// <returns>SkypeResponseGroupPDto.</returns>
        public virtual SkypeResponseGroupPDto GetResponseGroup(SkypeResponseGroupPDto group)
        {
            return null;
        }

        /// <summary>
        /// Gets response group
        /// </summary>
        /// <returns>SkypeResponseGroupPDto.</returns>
        public virtual SkypeResponseGroupPDto GetResponseGroup(string groupIdentity)
        {
            // Overload by identity string. The DTO overload above is separate, and each returns
            // null unless overridden.
            return null;
        }

        /// <summary>
        /// Checks response group exists.
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto CheckResponseGroupExists(SkypeResponseGroupPDto group)
        {
            return null;
        }
        #endregion

        #region Queues

        /// <summary>
        /// Adds response queue
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto AddResponseQueue(SkypeResponseQueuePDto queue)
        {
            return null;
        }


        /// <summary>
        /// Gets response queue
        /// </summary>
        /// <returns>SkypeResponseQueuePDto.</returns>
        public virtual SkypeResponseQueuePDto GetResponseQueue(SkypeResponseQueuePDto queue)
        {
            return null;
        }

        /// <summary>
        /// Checks response queue exists.
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto CheckResponseQueueExists(SkypeResponseQueuePDto queue)
        {
            return null;
        }

        /// <summary>
        /// Deletes response queue
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteResponseQueue(SkypeResponseQueuePDto queue)
        {
            return null;
        }

        /// <summary>
        /// Updates response queue
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateResponseQueue(SkypeResponseQueuePDto queue)
        {
            return null;
        }

        /// <summary>
        /// Gets response queue
        /// </summary>
        /// <returns>SkypeResponseQueuePDto.</returns>
        public virtual SkypeResponseQueuePDto GetResponseQueue(string queueIdentity)
        {
            // Overload by identity string, distinct from the DTO overload. Both return null in
            // this class.
            return null;
        }

        #endregion

        #region Workflows

        /// <summary>
        /// Creates workflow
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto CreateWorkflow(SkypeCreateWorkflowPDto workflow)
        {
            return null;
        }

        /// <summary>
        /// Gets workflow details
        /// </summary>
        /// <returns>SkypeWorkflowDetailsPDto.</returns>
        public virtual SkypeWorkflowDetailsPDto GetWorkflowDetails(SkypeWorkflowDetailsPDto workflow)
        {
            return null;
        }

        /// <summary>
        /// Checks workflow exists/created.
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto CheckWorkflowExists(SkypeWorkflowDetailsPDto workflow)
        {
            return null;
        }

        /// <summary>
        /// Updates workflow status
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateWorkflowStatus(SkypeWorkflowStatusPDto workflow)
        {
            return null;
        }

        /// <summary>
        /// Updates workflow federation status
        /// </summary>
        /// <returns>StatusPDto</returns>
        public virtual StatusPDto UpdateWorkflowFederationStatus(SkypeWorkflowStatusPDto workflow)
        {
            return null;
        }

        /// <summary>
        /// Updates workflow anonymity status
        /// </summary>
        /// <returns>StatusPDto</returns>
        public virtual StatusPDto UpdateWorkflowAnonymityStatus(SkypeWorkflowStatusPDto workflow)
        {
            return null;
        }

        /// <summary>
        /// Updates workflow general settings
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateWorkflowGeneralSettings(SkypeWorkflowGeneralSettingsPDto workflow)
        {
            return null;
        }

        /// <summary>
        /// Updates workflow ivr settings
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateWorkflowIvrSettings(SkypeWorkflowIvrSettingsPDto workflow)
        {
            return null;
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
            return null;
        }

        /// <summary>
        /// Deletes workflow
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto DeleteWorkflow(SkypeWorkflowDeletePDto workflow)
        {
            return null;
        }

        /// <summary>
        /// Updates workflow managers
        /// </summary>
        /// <returns>StatusPDto</returns>
        public virtual StatusPDto UpdateWorkflowManager(SkypeWorkflowManagersSettingsPDto workflow)
        {
            return null;
        }

        /// <summary>
        /// Updates workflow music on hold settings
        /// </summary>
        /// <returns>StatusPDto.</returns>
        public virtual StatusPDto UpdateWorkflowMusicOnHoldSettings(SkypeWorkflowMusicOnHoldSettingsPDto workflow)
        {
            return null;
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
            return null;
        }

        /// <summary>
		/// Gets workflow welcome message settings
		/// </summary>
		/// <returns>WelcomeMessageSettingsPDto.</returns>
		public virtual WelcomeMessageSettingsPDto GetWorkflowWelcomeMessageSettings(WelcomeMessageSettingsPDto workflow)
        {
            return null;
        }

        #endregion Workflows

        #region Lync Online

        /// <summary>
		/// Gets skype user pin settings
		/// </summary>
		/// <returns>Skype User Pin Setting Dto.</returns>
		public virtual SkypeUserPinSettingPDto GetUserPinSettings(string skypeUser)
        {
            return null;
        }

        /// <summary>
        /// Sets a skype user pin
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto SetSkypeUserPin(string skypeUser, string pin)
        {
            return null;
        }

        /// <summary>
        /// Adds a skype user delegate for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto AddSkypeUserDelegateS4B2019(SkypeUserDelegatePDto delegateMembers)
        {
            return null;
        }

        /// <summary>
        /// Removes a skype user delegate for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto RemoveSkypeUserDelegateS4B2019(SkypeUserDelegatePDto delegateMembers)
        {
            return null;
        }

        /// <summary>
        /// Gets a skype user delegate for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Skype User Delegate Dto.</returns>
        public virtual SkypeUserDelegatePDto GetSkypeUserDelegateS4B2019(SkypeUserDelegatePDto delegateMembers)
        {
            return null;
        }

        /// <summary>
        /// Adds a skype user team member for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto AddSkypeUserTeamMemberS4B2019(SkypeUserTeamPDto teamMember)
        {
            return null;
        }

        /// <summary>
        /// Removes a skype user team member for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto RemoveSkypeUserTeamMemberS4B2019(SkypeUserTeamPDto teamMember)
        {
            return null;
        }

        /// <summary>
        /// Gets a skype user team members for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Skype User Team Dto.</returns>
        public virtual SkypeUserTeamPDto GetSkypeUserTeamMemberS4B2019(SkypeUserDelegatePDto delegateMembers)
        {
            return null;
        }

        /// <summary>
        /// Updates a skype user forwarding settings for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Status Dto.</returns>
        public virtual StatusPDto UpdateSkypeUserForwardingSettingsS4B2019(SkypeUserForwardingSettingsPDto user)
        {
            // Returns a new StatusPDto, not null, unlike most other setters in this class.
            return new StatusPDto();
        }

        /// <summary>
        /// Gets a skype user forwarding settings for Skype for Businees Server 2019
        /// </summary>
        /// <returns>Skype User Forwarding Settings Dto.</returns>
        public virtual SkypeUserForwardingSettingsPDto GetSkypeUserForwardingSettingsS4B2019(SkypeUserPDto user)
        {
            // Returns a new, empty settings object, not null, even for a null user.
            return new SkypeUserForwardingSettingsPDto();
        }
        /// <summary>
        /// Private and always null.
        /// </summary>
        private IList<string> ConvertPsObjectToStringList(string o)
        {
            return null;
        }

        /// <summary>
        /// Always returns true here, whether or not importSession is set. No session is created, so
        /// a true result does not mean a runspace exists.
        /// </summary>
        protected bool InitializeRemotePowerShell(bool importSession = false)
        {
            return true;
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
        /// Command factories for subclasses. They return null here, so adding the result to a
        /// pipeline fails unless a subclass overrides them.
        /// </summary>
        protected virtual Command GetCommand(string szCommandName)
        {
            return null;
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
        /// Overload that also takes an identity. It is virtual on its own, so overriding the
        /// single-argument form does not change this one.
        /// </summary>
        protected virtual Command GetCommand(string szCommandName, string szIdentity)
        {
            return null;
        }

    }

}
