/*
 * Puts one server's PowerShell session behind overridable operations for users, SIP and federated
 * domains, dial plans and policies, response groups, workflows, XMPP domains and meeting
 * configurations. The constructor copies the connection settings into fields, names the logger
 * after the host, and builds the session through SkypePowerShellFactory. It then sets the
 * session's host and credentials, connects it, and builds the directory manager, so every later
 * operation runs on a session that has already been connected. Most methods pass their DTO
 * straight to the session and return its answer. A few chain calls and stop at the first failure,
 * merge two lookups, or write results back into the list they are given; Dispose closes the
 * session.
 */
using System;
using System.Linq;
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
    /// Base for server-version workers. Every operation hands on to the PowerShell session of the
    /// server's version (HcPowerShell); a subclass overrides what its version does otherwise.
    /// </summary>
    public abstract class SkypeBase
    {
        /// <summary>
        /// Picks the blocked or the allowed federation cmdlets. Only a DomainType equal to
        /// "Blocked", in any letter case, counts as blocked, so "blocked" and "BLOCKED" match too.
        /// A null or any other value falls to the allowed side, because the static string.Equals
        /// answers false for a null operand rather than throwing.
        /// </summary>
        private static bool IsBlocked(SkypeFederatedDomainPDto domain)
        {
            return string.Equals(domain.DomainType, "Blocked", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Per-host logger. It is named "Skype_" plus the host name at construction, so a worker
        /// built for a host such as "sfb01" logs as "Skype_sfb01", and that name does not follow
        /// later changes to HostName.
        /// </summary>
        protected HcLogger _log;
        /// <summary>
        /// The logger passed in by the caller; the constructor also hands it on to the directory
        /// manager factory.
        /// </summary>
        protected HCLogging m_Logger;

        /// <summary>
        /// The session every operation delegates to. It is configured and connected in the
        /// constructor, and its host and credentials are copies taken at that moment.
        /// </summary>
        protected SkypePowerShellBase HcPowerShell;

        /// <summary>
        /// Directory manager built from the same settings and logger; nothing in this class calls
        /// it after construction.
        /// </summary>
        protected ActiveDirectoryManager HcActiveDirectory;

        /// <summary>
        /// Backing field for ErrorReason; nothing in this class assigns it, so it holds only what a
        /// subclass stores.
        /// </summary>
        protected string _error;

        private string _hostName;

        private string _adminUserName;

        private string _adminPassword;

        private string _adAdminName;

        private string _adAdminPassword;

        private string _domainController;

        /// <summary>
        /// Returns _error as it stands, which is null unless a subclass has set it.
        /// </summary>
        public string ErrorReason
        {
            get
            {
                return _error;
            }
        }

        /// <summary>
        /// Changing HostName or either admin credential after construction only replaces the field.
        /// The connected session keeps the values it was given before Connect, and strings are
        /// immutable, so nothing propagates to it.
        /// </summary>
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

        /// <summary>
        /// The directory admin name and password are kept here and exposed, but the directory
        /// manager is built from the settings object itself, not from these fields.
        /// </summary>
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
        /// Keeps the connection settings and the logger, and makes the PowerShell session of the server's
        /// version and the directory manager of its domain.
        /// </summary>
        protected SkypeBase(SkypeServerSettingsPDto settings, HCLogging _logger)
        {
            // Fields are filled before anything else because the logger name below is built from
            // _hostName. A null settings object throws here, before any session exists.
            _hostName = settings.HostName;
            _adminUserName = settings.AdminUserName;
            _adminPassword = settings.AdminUserPassword;
            _adAdminName = settings.ADAdmin;
            _adAdminPassword = settings.ADAdminPassword;
            _domainController = settings.DomainController;
            m_Logger = _logger;
            _log = new HcLogger("BRARENEX.Worker.Skype", "Skype_" + _hostName);
            // The factory chooses the session class from the settings, which is how one worker
            // type serves several server versions.
            HcPowerShell = SkypePowerShellFactory.CreateSkypePowerShellObject(settings);
            // Host and credentials must be set before Connect, which uses them to open the remote
            // session. Connecting here means a bad host or bad credentials surface while the
            // worker is being constructed, not on its first operation.
            HcPowerShell.RpsHost = _hostName;
            HcPowerShell.RpsUser = _adminUserName;
            HcPowerShell.RpsUserPassword = _adminPassword;
            HcPowerShell.ApplicationServiceName = settings.ApplicationServiceName;
            HcPowerShell.Connect();
            // Made after the session has connected, so a failed connection stops construction
            // before any directory manager is created.
            HcActiveDirectory = ActiveDirectoryFactory.CreateActiveDirectoryObject(settings, _logger);
            // Its boolean result is ignored; the call only gives the constructor a final step.
            Initialize();
        }

        /// <summary>
        /// Not virtual, so there is nothing here for a subclass to extend; it closes the PowerShell
        /// session.
        /// </summary>
        public void Dispose()
        {
            // The guard skips disposal when no session was ever stored. The class declaration
            // names no IDisposable, so callers holding a SkypeBase have to call Dispose themselves
            // rather than rely on a using statement.
            if (HcPowerShell != null)
                HcPowerShell.Dispose();
        }

        protected bool Initialize()
        {
            return true;
        }

        /// <summary>
        /// Runs a read on the server, so a wrong host or admin answers a failure.
        /// </summary>
        public virtual StatusPDto CheckConnectivity()
        {
            return HcPowerShell.CheckConnectivity();
        }

        public virtual SkypeRegistrarPoolSitePDto GetRegistrarPoolSite(string poolName)
        {
            return HcPowerShell.GetRegistrarPoolSite(poolName);
        }

        public virtual SkypeRegistrarPoolListPDto GetRegistrarPools()
        {
            return HcPowerShell.GetRegistrarPools();
        }

        public virtual SkypeApplicationServiceListPDto GetApplicationServices()
        {
            return HcPowerShell.GetApplicationServices();
        }

        /// <summary>
        /// Lists the time zones of the machine running this worker, not those of the Skype server,
        /// and needs no session. Id and DisplayName are copied as they are, and Name takes the
        /// zone's standard-time name, so the daylight-time name is never returned.
        /// </summary>
        public virtual SkypeTimeZoneListPDto GetTimeZones()
        {
            return new SkypeTimeZoneListPDto
            {
                TimeZones = TimeZoneInfo.GetSystemTimeZones().Select(zone => new SkypeTimeZonePDto { Id = zone.Id, Name = zone.StandardName, DisplayName = zone.DisplayName }).ToList()
            };
        }

        public virtual StatusPDto AddSipDomain(SkypeSipDomainPDto domain)
        {
            return HcPowerShell.AddSipDomain(domain);
        }

        public virtual StatusPDto DeleteSipDomain(SkypeSipDomainPDto domain)
        {
            return HcPowerShell.DeleteSipDomain(domain);
        }

        public virtual StatusPDto AddSimpleUrl(SkypeSipDomainPDto domain)
        {
            return HcPowerShell.AddSimpleUrl(domain);
        }

        public virtual StatusPDto RemoveSimpleUrl(SkypeSipDomainPDto domain)
        {
            return HcPowerShell.RemoveSimpleUrl(domain);
        }

        /// <summary>
        /// Enabling the user comes first. Only if it succeeds is the user's telephony and then
        /// policy configuration applied through UpdateSkypeUserAdvancedSettings. If a later step
        /// fails, the user stays enabled and the caller gets that step's status.
        /// </summary>
        public virtual StatusPDto AddSkypeUser(SkypeUserAdvancedSettingsPDto user)
        {
            StatusPDto status = HcPowerShell.AddUser(user);
            return status.IsSuccess ? UpdateSkypeUserAdvancedSettings(user) : status;
        }

        public virtual StatusPDto DeleteSkypeUser(SkypeUserPDto user)
        {
            return HcPowerShell.DeleteUser(user);
        }

        /// <summary>
        /// The enabled users whose SIP address is in the domain.
        /// </summary>
        public virtual SkypeAdvancedUsersListPDto GetSipDomainUsers(SkypeSipDomainPDto domain)
        {
            return HcPowerShell.GetSipDomainUsers(domain);
        }

        /// <summary>
        /// Two steps, telephony then policy, on the same DTO. A telephony failure is returned at
        /// once and the policy step is not tried. When both succeed, the policy step's status is
        /// what comes back.
        /// </summary>
        public virtual StatusPDto UpdateSkypeUserAdvancedSettings(SkypeUserAdvancedSettingsPDto user)
        {
            StatusPDto status = HcPowerShell.UpdateUserTelephonySettings(user);
            return status.IsSuccess ? HcPowerShell.UpdateUserPolicySettings(user) : status;
        }

        public virtual StatusPDto UpdateSkypeUserTelephonySettings(SkypeUserTelephonySettingsPDto user)
        {
            return HcPowerShell.UpdateUserTelephonySettings(user);
        }

        public virtual StatusPDto UpdateSkypeUserPolicySettings(SkypeUserPolicySettingsPDto user)
        {
            return HcPowerShell.UpdateUserPolicySettings(user);
        }

        public virtual SkypeUserAdvancedSettingsPDto GetSkypeUserAdvancedSettings(SkypeUserPDto user)
        {
            return HcPowerShell.GetUserAdvancedSettings(user);
        }

        /// <summary>
        /// Returns a new empty status: forwarding settings are the 2019 worker's (SkypeForBusiness2019),
        /// so a null check alone cannot tell whether a subclass handled the call.
        /// </summary>
        public virtual StatusPDto UpdateSkypeUserForwardingSettings(SkypeUserForwardingSettingsPDto user)
        {
            return new StatusPDto();
        }

        /// <summary>
        /// Like the forwarding update, the delegate, team and forwarding getters return a new,
        /// empty settings DTO without calling the session. Only an override reaches the server.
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

        public virtual SkypeUserForwardingSettingsPDto GetSkypeUserForwardingSettings(SkypeUserPDto user)
        {
            return new SkypeUserForwardingSettingsPDto();
        }

        /// <summary>
        /// Passes the whole status DTO through; which setting it toggles is decided by the session.
        /// </summary>
        public virtual StatusPDto UpdateSkypeUserStatus(SkypeUserStatusPDto user)
        {
            return HcPowerShell.UpdateUserStatus(user);
        }

        /// <summary>
        /// Only UserName and Pin are taken from the DTO and passed as separate arguments; a null
        /// DTO throws before the session is reached.
        /// </summary>
        public virtual StatusPDto UpdateSkypeUserPin(SkypeUserPinSettingPDto userPinSetting)
        {
            return HcPowerShell.SetSkypeUserPin(userPinSetting.UserName, userPinSetting.Pin);
        }

        /// <summary>
        /// Takes the user as a plain string, unlike most user methods, which take a DTO.
        /// </summary>
        public virtual SkypeUserPinSettingPDto GetSkypeUserPinSettings(string skypeUser)
        {
            return HcPowerShell.GetUserPinSettings(skypeUser);
        }

        /// <summary>
        /// Not virtual, so a subclass can only hide it with new; calls made through a SkypeBase
        /// reference always reach this version. A user is feasible when the server does not know it yet.
        /// </summary>
        public SkypeBulkUsersListPDto GetBulkUserCreationFeasibility(SkypeBulkUsersListPDto bulkUsers)
        {
            // The list is changed in place and the same object is returned. An empty Users list
            // comes back untouched, and a null one throws at the foreach.
            foreach (SkypeBulkUserPDto user in bulkUsers.Users)
            {
                // A successful existence check means the server already has the user, so the
                // result is inverted. For example, with two users where the first exists, the
                // first gets IsFeasible false and Feasibility "Exists", and the second gets true
                // and null.
                user.IsFeasible = !HcPowerShell.CheckUserExists(user).IsSuccess;
                user.Feasibility = user.IsFeasible ? null : "Exists";
            }
            return bulkUsers;
        }

        /// <summary>
        /// Not virtual, like the feasibility check; each user's IsFeasible tells whether it was enabled,
        /// Feasibility the server's message otherwise.
        /// </summary>
        public SkypeBulkUsersListPDto CreateBulkUsers(SkypeBulkUsersListPDto bulkUsers)
        {
            // Each user is tried in turn, and a failure does not stop the loop, so one bad entry
            // leaves the rest of the batch to be attempted.
            foreach (SkypeBulkUserPDto user in bulkUsers.Users)
            {
                StatusPDto status = HcPowerShell.AddUser(user);
                user.IsFeasible = status.IsSuccess;
                // ErrorDesc is copied for every user, successful or not, so Feasibility holds
                // whatever the session put there, even on success.
                user.Feasibility = status.ErrorDesc;
            }
            return bulkUsers;
        }

        /// <summary>
        /// The policies of each kind the server holds.
        /// </summary>
        public virtual SkypeUserPoliciesListPDto GetSkypeUserPolicies()
        {
            // Eleven session calls are made one after another, one for each property. Each result
            // is stored as returned, without checking its success, so one failed lookup leaves its
            // own entry as the session answered while the others are still filled. DialInPolicies
            // is filled from the dial plan policies.
            return new SkypeUserPoliciesListPDto
            {
                ConferencingPolicies = HcPowerShell.GetConferencingPolicies(), ClientVersionPolicies = HcPowerShell.GetClientVersionPolicies(),
                PinPolicies = HcPowerShell.GetPinPolicies(), ExternalAccessPolicies = HcPowerShell.GetExternalAccessPolicies(),
                ArchivingPolicies = HcPowerShell.GetArchivingPolicies(), LocationPolicies = HcPowerShell.GetLocationPolicies(),
                MobilityPolicies = HcPowerShell.GetMobilityPolicies(), PersistentChatPolicies = HcPowerShell.GetPersistentChatPolicies(),
                ClientPolicies = HcPowerShell.GetClientPolicies(), VoicePolicies = HcPowerShell.GetVoicePolicies(),
                DialInPolicies = HcPowerShell.GetDialPlanPolicies()
            };
        }

        /// <summary>
        /// The dial plan, mobility, conferencing, persistent chat, archiving, PIN, location,
        /// external access and voice policy groups each follow the same Get/Add/Update/Remove
        /// pattern.
        /// </summary>
        public virtual DialPlanPolicyListPDto GetAllDialPlanPolicies()
        {
            return HcPowerShell.GetAllDialPlanPolicies();
        }

        public virtual StatusPDto AddDialPlanPolicy(DialPlanPolicyPDto inputPDto)
        {
            return HcPowerShell.AddDialPlanPolicy(inputPDto);
        }

        public virtual StatusPDto UpdateDialPlanPolicy(DialPlanPolicyPDto inputPDto)
        {
            return HcPowerShell.UpdateDialPlanPolicy(inputPDto);
        }

        public virtual StatusPDto RemoveDialPlanPolicy(string name)
        {
            return HcPowerShell.RemoveDialPlanPolicy(name);
        }

        /// <summary>
        /// Rules are looked up by dial plan name.
        /// </summary>
        public virtual NormalizationRulesListPDto GetDialPlanPolicyNormalizationRules(string dialplanName)
        {
            return HcPowerShell.GetDialPlanPolicyNormalizationRules(dialplanName);
        }

        /// <summary>
        /// Updates one rule at a time; which dial plan it belongs to is carried inside the DTO.
        /// </summary>
        public virtual StatusPDto UpdateDialPlanNormalizationRule(NormalizationRulesPDto inputPDto)
        {
            return HcPowerShell.UpdateDialPlanNormalizationRule(inputPDto);
        }

        public virtual MobilityPolicyListPDto GetAllMobilityPolicies()
        {
            return HcPowerShell.GetAllMobilityPolicies();
        }

        public virtual StatusPDto AddMobilityPolicy(MobilityPolicyPDto inputPDto)
        {
            return HcPowerShell.AddMobilityPolicy(inputPDto);
        }

        public virtual StatusPDto UpdateMobilityPolicy(MobilityPolicyPDto inputPDto)
        {
            return HcPowerShell.UpdateMobilityPolicy(inputPDto);
        }

        public virtual StatusPDto RemoveMobilityPolicy(string name)
        {
            return HcPowerShell.RemoveMobilityPolicy(name);
        }

        public virtual ConferencingPolicyListPDto GetAllConferencingPolicies()
        {
            return HcPowerShell.GetAllConferencingPolicies();
        }

        public virtual StatusPDto AddConferencingPolicy(ConferencingPolicyPDto inputPDto)
        {
            return HcPowerShell.AddConferencingPolicy(inputPDto);
        }

        public virtual StatusPDto UpdateConferencingPolicy(ConferencingPolicyPDto inputPDto)
        {
            return HcPowerShell.UpdateConferencingPolicy(inputPDto);
        }

        public virtual StatusPDto RemoveConferencingPolicy(string name)
        {
            return HcPowerShell.RemoveConferencingPolicy(name);
        }

        public virtual PersistentChatPolicyListPDto GetAllPersistentChatPolicies()
        {
            return HcPowerShell.GetAllPersistentChatPolicies();
        }

        public virtual StatusPDto AddPersistentChatPolicy(PersistentChatPolicyPDto inputPDto)
        {
            return HcPowerShell.AddPersistentChatPolicy(inputPDto);
        }

        public virtual StatusPDto UpdatePersistentChatPolicy(PersistentChatPolicyPDto inputPDto)
        {
            return HcPowerShell.UpdatePersistentChatPolicy(inputPDto);
        }

        public virtual StatusPDto RemovePersistentChatPolicy(string name)
        {
            return HcPowerShell.RemovePersistentChatPolicy(name);
        }

        public virtual ArchivingPolicyListPDto GetAllArchivingPolicies()
        {
            return HcPowerShell.GetAllArchivingPolicies();
        }

        public virtual StatusPDto AddArchivingPolicy(ArchivingPolicyPDto inputPDto)
        {
            return HcPowerShell.AddArchivingPolicy(inputPDto);
        }

        public virtual StatusPDto UpdateArchivingPolicy(ArchivingPolicyPDto inputPDto)
        {
            return HcPowerShell.UpdateArchivingPolicy(inputPDto);
        }

        public virtual StatusPDto RemoveArchivingPolicy(string name)
        {
            return HcPowerShell.RemoveArchivingPolicy(name);
        }

        public virtual PinPolicyListPDto GetAllPinPolicies()
        {
            return HcPowerShell.GetAllPinPolicies();
        }

        public virtual StatusPDto AddPinPolicy(PinPolicyPDto inputPDto)
        {
            return HcPowerShell.AddPinPolicy(inputPDto);
        }

        public virtual StatusPDto UpdatePinPolicy(PinPolicyPDto inputPDto)
        {
            return HcPowerShell.UpdatePinPolicy(inputPDto);
        }

        public virtual StatusPDto RemovePinPolicy(string name)
        {
            return HcPowerShell.RemovePinPolicy(name);
        }

        /// <summary>
        /// Not virtual, so calls made through the base type always reach this version.
        /// </summary>
        public PstnUsageListPDto GetPstnUsage()
        {
            // Reads the PSTN usages used by voice policies and routes.
            return HcPowerShell.GetPstnUsage();
        }

        public virtual LocationPolicyListPDto GetAllLocationPolicies()
        {
            return HcPowerShell.GetAllLocationPolicies();
        }

        public virtual StatusPDto AddLocationPolicy(LocationPolicyPDto inputPDto)
        {
            return HcPowerShell.AddLocationPolicy(inputPDto);
        }

        public virtual StatusPDto UpdateLocationPolicy(LocationPolicyPDto inputPDto)
        {
            return HcPowerShell.UpdateLocationPolicy(inputPDto);
        }

        public virtual StatusPDto RemoveLocationPolicy(string name)
        {
            return HcPowerShell.RemoveLocationPolicy(name);
        }

        public virtual ExternalAccessPolicyListPDto GetAllExternalAccessPolicies()
        {
            return HcPowerShell.GetAllExternalAccessPolicies();
        }

        public virtual StatusPDto AddExternalAccessPolicy(ExternalAccessPolicyPDto inputPDto)
        {
            return HcPowerShell.AddExternalAccessPolicy(inputPDto);
        }

        public virtual StatusPDto UpdateExternalAccessPolicy(ExternalAccessPolicyPDto inputPDto)
        {
            return HcPowerShell.UpdateExternalAccessPolicy(inputPDto);
        }

        public virtual StatusPDto RemoveExternalAccessPolicy(string name)
        {
            return HcPowerShell.RemoveExternalAccessPolicy(name);
        }

        public virtual VoicePolicyListPDto GetAllVoicePolicies()
        {
            return HcPowerShell.GetAllVoicePolicies();
        }

        public virtual StatusPDto AddVoicePolicy(VoicePolicyPDto inputPDto)
        {
            return HcPowerShell.AddVoicePolicy(inputPDto);
        }

        public virtual StatusPDto UpdateVoicePolicy(VoicePolicyPDto inputPDto)
        {
            return HcPowerShell.UpdateVoicePolicy(inputPDto);
        }

        public virtual StatusPDto RemoveVoicePolicy(string name)
        {
            return HcPowerShell.RemoveVoicePolicy(name);
        }

        /// <summary>
        /// The same DTO goes to either cmdlet; IsBlocked's reading of DomainType is the only
        /// switch.
        /// </summary>
        public virtual StatusPDto AddFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return IsBlocked(domain) ? HcPowerShell.AddBlockedFederatedSipDomain(domain) : HcPowerShell.AddAllowedFederatedSipDomain(domain);
        }

        /// <summary>
        /// Deleting must name the same DomainType the domain was added with, or the removal is sent
        /// to the other list.
        /// </summary>
        public virtual StatusPDto DeleteFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return IsBlocked(domain) ? HcPowerShell.DeleteBlockedFederatedSipDomain(domain) : HcPowerShell.DeleteAllowedFederatedSipDomain(domain);
        }

        /// <summary>
        /// The allowed and the blocked domains in one list, each with its DomainType.
        /// </summary>
        public virtual SkypeFederatedDomainListPDto GetFederatedSipDomains()
        {
            // Both lookups always run. Only the blocked lookup's failure is checked, and when it
            // fails its object is returned in place of the allowed list.
            SkypeFederatedDomainListPDto domains = HcPowerShell.GetAllowedFederatedSipDomains();
            SkypeFederatedDomainListPDto blocked = HcPowerShell.GetBlockedFederatedSipDomains();
            if (!blocked.IsSuccess)
                return blocked;
            // The blocked entries are appended after the allowed ones into the allowed result's
            // list, which is returned. For example, two allowed and one blocked domain give three
            // entries in that order.
            domains.FederatedDomains.AddRange(blocked.FederatedDomains);
            return domains;
        }

        public virtual StatusPDto AddResponseGroup(SkypeResponseGroupPDto group)
        {
            return HcPowerShell.AddResponseGroup(group);
        }

        public virtual StatusPDto DeleteResponseGroup(SkypeResponseGroupPDto group)
        {
            return HcPowerShell.DeleteResponseGroup(group);
        }

        public virtual StatusPDto UpdateResponseGroup(SkypeResponseGroupPDto group)
        {
            return HcPowerShell.UpdateResponseGroup(group);
        }

        /// <summary>
        /// The group, queue, workflow and welcome-message getters take a DTO as the key and return
        /// a filled DTO.
        /// </summary>
        public virtual SkypeResponseGroupPDto GetResponseGroup(SkypeResponseGroupPDto group)
        {
            return HcPowerShell.GetResponseGroup(group);
        }

        public virtual StatusPDto AddResponseQueue(SkypeResponseQueuePDto queue)
        {
            return HcPowerShell.AddResponseQueue(queue);
        }

        public virtual StatusPDto DeleteResponseQueue(SkypeResponseQueuePDto queue)
        {
            return HcPowerShell.DeleteResponseQueue(queue);
        }

        public virtual StatusPDto UpdateResponseQueue(SkypeResponseQueuePDto queue)
        {
            return HcPowerShell.UpdateResponseQueue(queue);
        }

        public virtual SkypeResponseQueuePDto GetResponseQueue(SkypeResponseQueuePDto queue)
        {
            return HcPowerShell.GetResponseQueue(queue);
        }

        /// <summary>
        /// A workflow is created from its own creation DTO. Later changes go through the separate
        /// general, status, IVR, manager, music-on-hold and welcome-message updates, each with its
        /// own DTO.
        /// </summary>
        public virtual StatusPDto CreateWorkflow(SkypeCreateWorkflowPDto workflow)
        {
            return HcPowerShell.CreateWorkflow(workflow);
        }

        public virtual SkypeWorkflowDetailsPDto GetWorkflowDetails(SkypeWorkflowDetailsPDto workflow)
        {
            return HcPowerShell.GetWorkflowDetails(workflow);
        }

        public virtual StatusPDto UpdateWorkflowGeneralSettings(SkypeWorkflowGeneralSettingsPDto workflow)
        {
            return HcPowerShell.UpdateWorkflowGeneralSettings(workflow);
        }

        public virtual StatusPDto UpdateWorkflowStatus(SkypeWorkflowStatusPDto workflow)
        {
            return HcPowerShell.UpdateWorkflowStatus(workflow);
        }

        /// <summary>
        /// Anonymity and federation updates share the status DTO with UpdateWorkflowStatus; each
        /// applies its Enabled to its own setting of the workflow.
        /// </summary>
        public virtual StatusPDto UpdateWorkflowAnonymityStatus(SkypeWorkflowStatusPDto workflow)
        {
            return HcPowerShell.UpdateWorkflowAnonymityStatus(workflow);
        }

        public virtual StatusPDto UpdateWorkflowFederationStatus(SkypeWorkflowStatusPDto workflow)
        {
            return HcPowerShell.UpdateWorkflowFederationStatus(workflow);
        }

        /// <summary>
        /// The IVR settings DTO is used both to send changes and, in GetWorkflowIvrSettings below,
        /// as the key for a read.
        /// </summary>
        public virtual StatusPDto UpdateWorkflowIvrSettings(SkypeWorkflowIvrSettingsPDto workflow)
        {
            return HcPowerShell.UpdateWorkflowIvrSettings(workflow);
        }

        public virtual SkypeWorkflowIvrSettingsPDto GetWorkflowIvrSettings(SkypeWorkflowIvrSettingsPDto workflow)
        {
            return HcPowerShell.GetWorkflowIvrSettings(workflow);
        }

        public virtual StatusPDto UpdateWorkflowManager(SkypeWorkflowManagersSettingsPDto workflow)
        {
            return HcPowerShell.UpdateWorkflowManager(workflow);
        }

        public virtual StatusPDto UpdateWorkflowMusicOnHoldSettings(SkypeWorkflowMusicOnHoldSettingsPDto workflow)
        {
            return HcPowerShell.UpdateWorkflowMusicOnHoldSettings(workflow);
        }

        /// <summary>
        /// Removal takes a dedicated delete DTO rather than the workflow details DTO.
        /// </summary>
        public virtual StatusPDto DeleteWorkflow(SkypeWorkflowDeletePDto workflow)
        {
            return HcPowerShell.DeleteWorkflow(workflow);
        }

        public virtual StatusPDto UpdateWorkflowWelcomeMessageSettings(WelcomeMessageSettingsPDto workflow)
        {
            return HcPowerShell.UpdateWorkflowWelcomeMessageSettings(workflow);
        }

        public virtual WelcomeMessageSettingsPDto GetWorkflowWelcomeMessageSettings(WelcomeMessageSettingsPDto workflow)
        {
            return HcPowerShell.GetWorkflowWelcomeMessageSettings(workflow);
        }

        public virtual StatusPDto AddXmppFederatedDomain(SkypeXmppFederatedDomainPDto domain)
        {
            return HcPowerShell.AddXmppFederatedDomain(domain);
        }

        /// <summary>
        /// The update is sent to the session's Set method. Deleting takes only the domain name as a
        /// string, while adding and updating take the full DTO.
        /// </summary>
        public virtual StatusPDto UpdateXmppFederatedDomain(SkypeXmppFederatedDomainPDto domain)
        {
            return HcPowerShell.SetXmppFederatedDomain(domain);
        }

        public virtual StatusPDto DeleteXmppFederatedDomain(string domain)
        {
            return HcPowerShell.DeleteXmppFederatedDomain(domain);
        }

        public virtual SkypeXmppFederatedDomainListPDto GetXmppFederatedDomains()
        {
            return HcPowerShell.GetXmppFederatedDomains();
        }

        public virtual StatusPDto AddMeetingConfiguration(MeetingConfigurationPDto inputPDto)
        {
            return HcPowerShell.AddMeetingConfiguration(inputPDto);
        }

        public virtual StatusPDto UpdateMeetingConfiguration(MeetingConfigurationPDto inputPDto)
        {
            return HcPowerShell.UpdateMeetingConfiguration(inputPDto);
        }

        /// <summary>
        /// Meeting configurations are added and updated from a DTO, but removed by their site name
        /// alone.
        /// </summary>
        public virtual StatusPDto RemoveMeetingConfiguration(string siteName)
        {
            return HcPowerShell.RemoveMeetingConfiguration(siteName);
        }

        public virtual MeetingConfigurationListPDto GetMeetingConfigurations()
        {
            return HcPowerShell.GetMeetingConfigurations();
        }
    }
}
