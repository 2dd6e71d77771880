using BRARENEX.Common.Constants.ActiveDirectory;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Worker.ActiveDirectory;
using BRARENEX.Worker.PowerShellCore.Skype;

namespace BRARENEX.Worker.Skype
{
    /// <summary>
    /// Base for server-version workers. Every operation here is a default for a subclass to
    /// override; the base itself never contacts a server, so a call that is not overridden does
    /// nothing and returns the default shown.
    /// </summary>
    public abstract class SkypeBase
    {
        /// <summary>
        /// Two logger fields; neither is assigned in this class.
        /// </summary>
        protected HcLogger _log;
        protected HCLogging m_Logger;

        protected SkypePowerShellBase HcPowerShell;

        protected ActiveDirectoryManager HcActiveDirectory;

        protected string _error;

        private string _hostName;

        private string _adminUserName;

        private string _adminPassword;

        private string _adAdminName;

        private string _adAdminPassword;

        private string _domainController;

        /// <summary>
        /// Read-only from outside; only subclasses can set _error.
        /// </summary>
        public string ErrorReason
        {
            get
            {
                return _error;
            }
        }

        public string HostName
        {
            get
            {
                return _hostName;
            }
            set
            {
                _hostName = value;
            }
        }

        public string AdminUserName
        {
            get
            {
                return _adminUserName;
            }
            set
            {
                _adminUserName = value;
            }
        }

        public string AdminPassword
        {
            get
            {
                return _adminPassword;
            }
            set
            {
                _adminPassword = value;
            }
        }

        public string AdAdminName
        {
            get
            {
                return _adAdminName;
            }
            set
            {
                _adAdminName = value;
            }
        }

        public string AdAdminPassword
        {
            get
            {
                return _adAdminPassword;
            }
            set
            {
                _adAdminPassword = value;
            }
        }

        public string DomainController
        {
            get
            {
                return _domainController;
            }
            set
            {
                _domainController = value;
            }
        }

        /// <summary>
        /// Neither the settings nor the logger is read or stored here, so the fields and properties
        /// stay unset until a subclass or caller assigns them.
        /// </summary>
        protected SkypeBase(SkypeServerSettingsPDto settings, HCLogging _logger)
        {
            // Initialize always returns true, and its result is discarded.
            Initialize();
        }

        /// <summary>
        /// Empty and not virtual, so there is nothing here for a subclass to extend; it holds no
        /// resources of its own to release.
        /// </summary>
        public void Dispose()
        {
        }

        protected bool Initialize()
        {
            return true;
        }

        /// <summary>
        /// Returns null by default, so callers must treat a null status as "not implemented" rather
        /// than as success or failure.
        /// </summary>
        public virtual StatusPDto CheckConnectivity()
        {
            return null;
        }

        public virtual SkypeRegistrarPoolSitePDto GetRegistrarPoolSite(string poolName)
        {
            return null;
        }

        public virtual SkypeRegistrarPoolListPDto GetRegistrarPools()
        {
            return null;
        }

        public virtual SkypeApplicationServiceListPDto GetApplicationServices()
        {
            return null;
        }

        public virtual SkypeTimeZoneListPDto GetTimeZones()
        {
            return null;
        }

        public virtual StatusPDto AddSipDomain(SkypeSipDomainPDto domain)
        {
            return null;
        }

        public virtual StatusPDto DeleteSipDomain(SkypeSipDomainPDto domain)
        {
            return null;
        }

        public virtual StatusPDto AddSimpleUrl(SkypeSipDomainPDto domain)
        {
            return null;
        }

        public virtual StatusPDto RemoveSimpleUrl(SkypeSipDomainPDto domain)
        {
            return null;
        }

        public virtual StatusPDto AddSkypeUser(SkypeUserAdvancedSettingsPDto user)
        {
            return null;
        }

        public virtual StatusPDto DeleteSkypeUser(SkypeUserPDto user)
        {
            return null;
        }

        /// <summary>
        /// Unlike most lookups here, this returns an empty list, not null, so a caller iterating
        /// the result needs no null check.
        /// </summary>
        public virtual SkypeAdvancedUsersListPDto GetSipDomainUsers(SkypeSipDomainPDto domain)
        {
            return new SkypeAdvancedUsersListPDto();
        }

        public virtual StatusPDto UpdateSkypeUserAdvancedSettings(SkypeUserAdvancedSettingsPDto user)
        {
            return null;
        }

        public virtual StatusPDto UpdateSkypeUserTelephonySettings(SkypeUserTelephonySettingsPDto user)
        {
            return null;
        }

        public virtual StatusPDto UpdateSkypeUserPolicySettings(SkypeUserPolicySettingsPDto user)
        {
            return null;
        }

        public virtual SkypeUserAdvancedSettingsPDto GetSkypeUserAdvancedSettings(SkypeUserPDto user)
        {
            return null;
        }

        /// <summary>
        /// Returns a new empty status rather than null, unlike the other updates, so a null check
        /// alone cannot tell whether a subclass handled the call.
        /// </summary>
        public virtual StatusPDto UpdateSkypeUserForwardingSettings(SkypeUserForwardingSettingsPDto user)
        {
            return new StatusPDto();
        }

        /// <summary>
        /// The delegate and team methods return the user's forwarding settings rather than a
        /// status, so the caller receives updated settings in one call; the default is an empty
        /// object.
        /// </summary>
        public virtual SkypeUserForwardingSettingsPDto AddSkypeUserDelegate(SkypeUserDelegatePDto delegateMember)
        {
            return new SkypeUserForwardingSettingsPDto();
        }

        public virtual SkypeUserForwardingSettingsPDto RemoveSkypeUserDelegate(SkypeUserDelegatePDto delegateMember)
        {
            return new SkypeUserForwardingSettingsPDto();
        }

        public virtual SkypeUserForwardingSettingsPDto AddSkypeUserTeamMember(SkypeUserTeamPDto teamMember)
        {
            return new SkypeUserForwardingSettingsPDto();
        }

        public virtual SkypeUserForwardingSettingsPDto RemoveSkypeUserTeamMember(SkypeUserTeamPDto teamMember)
        {
            return new SkypeUserForwardingSettingsPDto();
        }

        /// <summary>
        /// Returns an empty settings object by default, not null.
        /// </summary>
        public virtual SkypeUserForwardingSettingsPDto GetSkypeUserForwardingSettings(SkypeUserPDto user)
        {
            return new SkypeUserForwardingSettingsPDto();
        }

        public virtual StatusPDto UpdateSkypeUserStatus(SkypeUserStatusPDto user)
        {
            return null;
        }

        public virtual StatusPDto UpdateSkypeUserPin(SkypeUserPinSettingPDto userPinSetting)
        {
            return null;
        }

        public virtual SkypeUserPinSettingPDto GetSkypeUserPinSettings(string skypeUser)
        {
            return null;
        }

        /// <summary>
        /// Not virtual, so a subclass can only hide it with new; calls made through a SkypeBase
        /// reference always reach this version and get an empty list.
        /// </summary>
        public SkypeBulkUsersListPDto GetBulkUserCreationFeasibility(SkypeBulkUsersListPDto bulkUsers)
        {
            return new SkypeBulkUsersListPDto();
        }

        /// <summary>
        /// Not virtual, like the feasibility check; calls made through the base type always return
        /// an empty list.
        /// </summary>
        public SkypeBulkUsersListPDto CreateBulkUsers(SkypeBulkUsersListPDto bulkUsers)
        {
            return new SkypeBulkUsersListPDto();
        }

        /// <summary>
        /// Returns an empty list by default rather than null.
        /// </summary>
        public virtual SkypeUserPoliciesListPDto GetSkypeUserPolicies()
        {
            return new SkypeUserPoliciesListPDto();
        }

        /// <summary>
        /// The dial plan, mobility, conferencing, persistent chat, archiving, PIN, location,
        /// external access and voice policy groups each follow the same Get/Add/Update/Remove
        /// pattern, and each returns null by default.
        /// </summary>
        public virtual DialPlanPolicyListPDto GetAllDialPlanPolicies()
        {
            return null;
        }

        public virtual StatusPDto AddDialPlanPolicy(DialPlanPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto UpdateDialPlanPolicy(DialPlanPolicyPDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// Policy removal takes only the policy name, not a DTO.
        /// </summary>
        public virtual StatusPDto RemoveDialPlanPolicy(string name)
        {
            return null;
        }

        /// <summary>
        /// Rules are looked up by dial plan name; the default returns null.
        /// </summary>
        public virtual NormalizationRulesListPDto GetDialPlanPolicyNormalizationRules(string dialplanName)
        {
            return null;
        }

        public virtual StatusPDto UpdateDialPlanNormalizationRule(NormalizationRulesPDto inputPDto)
        {
            return null;
        }

        public virtual MobilityPolicyListPDto GetAllMobilityPolicies()
        {
            return null;
        }

        public virtual StatusPDto AddMobilityPolicy(MobilityPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto UpdateMobilityPolicy(MobilityPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto RemoveMobilityPolicy(string name)
        {
            return null;
        }

        public virtual ConferencingPolicyListPDto GetAllConferencingPolicies()
        {
            return null;
        }

        public virtual StatusPDto AddConferencingPolicy(ConferencingPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto UpdateConferencingPolicy(ConferencingPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto RemoveConferencingPolicy(string name)
        {
            return null;
        }

        public virtual PersistentChatPolicyListPDto GetAllPersistentChatPolicies()
        {
            return null;
        }

        public virtual StatusPDto AddPersistentChatPolicy(PersistentChatPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto UpdatePersistentChatPolicy(PersistentChatPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto RemovePersistentChatPolicy(string name)
        {
            return null;
        }

        public virtual ArchivingPolicyListPDto GetAllArchivingPolicies()
        {
            return null;
        }

        public virtual StatusPDto AddArchivingPolicy(ArchivingPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto UpdateArchivingPolicy(ArchivingPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto RemoveArchivingPolicy(string name)
        {
            return null;
        }

        public virtual PinPolicyListPDto GetAllPinPolicies()
        {
            return null;
        }

        public virtual StatusPDto AddPinPolicy(PinPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto UpdatePinPolicy(PinPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto RemovePinPolicy(string name)
        {
            return null;
        }

        /// <summary>
        /// Not virtual, so calls made through the base type always return null.
        /// </summary>
        public PstnUsageListPDto GetPstnUsage()
        {
            return null;
        }

        public virtual LocationPolicyListPDto GetAllLocationPolicies()
        {
            return null;
        }

        public virtual StatusPDto AddLocationPolicy(LocationPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto UpdateLocationPolicy(LocationPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto RemoveLocationPolicy(string name)
        {
            return null;
        }

        public virtual ExternalAccessPolicyListPDto GetAllExternalAccessPolicies()
        {
            return null;
        }

        public virtual StatusPDto AddExternalAccessPolicy(ExternalAccessPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto UpdateExternalAccessPolicy(ExternalAccessPolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto RemoveExternalAccessPolicy(string name)
        {
            return null;
        }

        public virtual VoicePolicyListPDto GetAllVoicePolicies()
        {
            return null;
        }

        public virtual StatusPDto AddVoicePolicy(VoicePolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto UpdateVoicePolicy(VoicePolicyPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto RemoveVoicePolicy(string name)
        {
            return null;
        }

        public virtual StatusPDto AddFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return null;
        }

        public virtual StatusPDto DeleteFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return null;
        }

        /// <summary>
        /// Returns an empty list by default, where the XMPP federated domain lookup returns null.
        /// </summary>
        public virtual SkypeFederatedDomainListPDto GetFederatedSipDomains()
        {
            return new SkypeFederatedDomainListPDto();
        }

        public virtual StatusPDto AddResponseGroup(SkypeResponseGroupPDto group)
        {
            return null;
        }

        public virtual StatusPDto DeleteResponseGroup(SkypeResponseGroupPDto group)
        {
            return null;
        }

        public virtual StatusPDto UpdateResponseGroup(SkypeResponseGroupPDto group)
        {
            return null;
        }

        /// <summary>
        /// The group, queue, workflow and welcome-message getters take a DTO as the key and return
        /// a filled DTO; by default they return null.
        /// </summary>
        public virtual SkypeResponseGroupPDto GetResponseGroup(SkypeResponseGroupPDto group)
        {
            return null;
        }

        public virtual StatusPDto AddResponseQueue(SkypeResponseQueuePDto queue)
        {
            return null;
        }

        public virtual StatusPDto DeleteResponseQueue(SkypeResponseQueuePDto queue)
        {
            return null;
        }

        public virtual StatusPDto UpdateResponseQueue(SkypeResponseQueuePDto queue)
        {
            return null;
        }

        public virtual SkypeResponseQueuePDto GetResponseQueue(SkypeResponseQueuePDto queue)
        {
            return null;
        }

        public virtual StatusPDto CreateWorkflow(SkypeCreateWorkflowPDto workflow)
        {
            return null;
        }

        public virtual SkypeWorkflowDetailsPDto GetWorkflowDetails(SkypeWorkflowDetailsPDto workflow)
        {
            return null;
        }

        public virtual StatusPDto UpdateWorkflowGeneralSettings(SkypeWorkflowGeneralSettingsPDto workflow)
        {
            return null;
        }

        public virtual StatusPDto UpdateWorkflowStatus(SkypeWorkflowStatusPDto workflow)
        {
            return null;
        }

        /// <summary>
        /// Anonymity and federation updates share the status DTO with UpdateWorkflowStatus; a
        /// subclass decides which field each one applies.
        /// </summary>
        public virtual StatusPDto UpdateWorkflowAnonymityStatus(SkypeWorkflowStatusPDto workflow)
        {
            return null;
        }

        public virtual StatusPDto UpdateWorkflowFederationStatus(SkypeWorkflowStatusPDto workflow)
        {
            return null;
        }

        public virtual StatusPDto UpdateWorkflowIvrSettings(SkypeWorkflowIvrSettingsPDto workflow)
        {
            return null;
        }

        public virtual SkypeWorkflowIvrSettingsPDto GetWorkflowIvrSettings(SkypeWorkflowIvrSettingsPDto workflow)
        {
            return null;
        }

        public virtual StatusPDto UpdateWorkflowManager(SkypeWorkflowManagersSettingsPDto workflow)
        {
            return null;
        }

        public virtual StatusPDto UpdateWorkflowMusicOnHoldSettings(SkypeWorkflowMusicOnHoldSettingsPDto workflow)
        {
            return null;
        }

        public virtual StatusPDto DeleteWorkflow(SkypeWorkflowDeletePDto workflow)
        {
            return null;
        }

        public virtual StatusPDto UpdateWorkflowWelcomeMessageSettings(WelcomeMessageSettingsPDto workflow)
        {
            return null;
        }

        public virtual WelcomeMessageSettingsPDto GetWorkflowWelcomeMessageSettings(WelcomeMessageSettingsPDto workflow)
        {
            return null;
        }

        public virtual StatusPDto AddXmppFederatedDomain(SkypeXmppFederatedDomainPDto domain)
        {
            return null;
        }

        public virtual StatusPDto UpdateXmppFederatedDomain(SkypeXmppFederatedDomainPDto domain)
        {
            return null;
        }

        /// <summary>
        /// Takes the domain name as a string, while add and update take a DTO.
        /// </summary>
        public virtual StatusPDto DeleteXmppFederatedDomain(string domain)
        {
            return null;
        }

        public virtual SkypeXmppFederatedDomainListPDto GetXmppFederatedDomains()
        {
            return null;
        }

        public virtual StatusPDto AddMeetingConfiguration(MeetingConfigurationPDto inputPDto)
        {
            return null;
        }

        public virtual StatusPDto UpdateMeetingConfiguration(MeetingConfigurationPDto inputPDto)
        {
            return null;
        }

        /// <summary>
        /// Meeting configurations are removed by site name.
        /// </summary>
        public virtual StatusPDto RemoveMeetingConfiguration(string siteName)
        {
            return null;
        }

        public virtual MeetingConfigurationListPDto GetMeetingConfigurations()
        {
            return null;
        }
    }
}
