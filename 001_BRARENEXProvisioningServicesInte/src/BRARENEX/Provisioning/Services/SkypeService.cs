/*
 * Exposes Skype for Business provisioning operations, each a one-line call into a shared Run
 * helper. Run gets a worker from SkypeFactory for the settings supplied and invokes the lambda
 * naming the matching SkypeBase method. It then disposes the worker and turns a missing worker, a
 * null result or an exception into a reply of the operation's own DTO type. Many methods pass
 * their input DTO itself as those settings. Others take a SkypeServerSettingsPDto separately, next
 * to a DTO or a name that only the worker sees. No state is kept between calls, so the methods
 * have no required order.
 */
using System;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Skype;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.Skype;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Skype for Business on premises: each operation hands on to the worker SkypeFactory makes for the
    /// SkypeServerType of its settings; no worker, or an exception, answers the DTO with ErrorCode/ErrorDesc.
    /// </summary>
    public class SkypeService : ISkypeService
    {
        /// <summary>
        /// The StatusPDto plus new() constraint lets Run build an error reply of any result type,
        /// for example a SkypeRegistrarPoolListPDto holding only ErrorCode and ErrorDesc. Codes
        /// here are the strings NotSupported and Failed.
        /// </summary>
        private static T Run<T>(SkypeServerSettingsPDto settings, Func<SkypeBase, T> call) where T : StatusPDto, new()
        {
            // The outer try also covers factory creation, so an exception from the factory or from
            // building the logger still becomes a Failed reply.
            try
            {
                SkypeBase skype = SkypeFactory.CreateSkypeObject(settings, new HCLogging(HCLoggingModule.Skype));
                // For a settings type X the reply is ErrorCode NotSupported with ErrorDesc
                // "Missing Skype server implementation for X". No worker exists in this case, so
                // nothing has to be disposed.
                if (skype == null)
                    return new T { ErrorCode = "NotSupported", ErrorDesc = "Missing Skype server implementation for " + settings.SkypeServerType };
                // The inner try/finally disposes the worker whether the call returns or throws. A
                // thrown exception then still travels on to the outer catch.
                try
                {
                    // A null result is replaced by a new reply with ErrorCode Failed and the
                    // worker's ErrorReason as ErrorDesc. The ?? is evaluated inside the try, so
                    // ErrorReason is read before the finally disposes the worker. A non-null
                    // result is returned exactly as the worker built it.
                    return call(skype) ?? new T { ErrorCode = "Failed", ErrorDesc = skype.ErrorReason };
                }
                finally
                {
                    // By the time this runs, the reply has already been chosen, including any
                    // ErrorReason fallback.
                    skype.Dispose();
                }
            }
            catch (Exception e)
            {
                // Exceptions from creating the worker and from the call both land here with
                // ErrorCode Failed. A null result uses the same code, so callers can tell these
                // cases apart only by ErrorDesc.
                return new T { ErrorCode = "Failed", ErrorDesc = e.Message };
            }
        }

        /// <summary>
        /// In settings-only operations the settings just select the worker. The worker method takes
        /// no argument, so the settings reach it only through the factory.
        /// </summary>
        public StatusPDto CheckConnectivity(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.CheckConnectivity());
        }

        public SkypeRegistrarPoolListPDto GetRegistrarPools(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetRegistrarPools());
        }

        /// <summary>
        /// The domain DTO is accepted where SkypeServerSettingsPDto is expected. The same object
        /// therefore chooses the worker and is also the operation's argument. The user, response
        /// group, queue and workflow methods below follow this pattern.
        /// </summary>
        public StatusPDto AddFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return Run(domain, skype => skype.AddFederatedSipDomain(domain));
        }

        public StatusPDto DeleteFederatedSipDomain(SkypeFederatedDomainPDto domain)
        {
            return Run(domain, skype => skype.DeleteFederatedSipDomain(domain));
        }

        public SkypeFederatedDomainListPDto GetFederatedSipDomains(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetFederatedSipDomains());
        }

        public StatusPDto AddSipDomain(SkypeSipDomainPDto domain)
        {
            return Run(domain, skype => skype.AddSipDomain(domain));
        }

        /// <summary>
        /// Adding and removing a simple URL use the same SIP domain DTO as adding and deleting a
        /// SIP domain. Only the worker method named in the lambda decides which action runs.
        /// </summary>
        public StatusPDto AddSimpleUrl(SkypeSipDomainPDto domain)
        {
            return Run(domain, skype => skype.AddSimpleUrl(domain));
        }

        public StatusPDto RemoveSimpleUrl(SkypeSipDomainPDto domain)
        {
            return Run(domain, skype => skype.RemoveSimpleUrl(domain));
        }

        public StatusPDto DeleteSipDomain(SkypeSipDomainPDto domain)
        {
            return Run(domain, skype => skype.DeleteSipDomain(domain));
        }

        public SkypeUserPoliciesListPDto GetSkypeUserPolicies(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetSkypeUserPolicies());
        }

        /// <summary>
        /// Adding a user and updating its advanced settings share SkypeUserAdvancedSettingsPDto,
        /// while deletion takes only a SkypeUserPDto.
        /// </summary>
        public StatusPDto AddSkypeUser(SkypeUserAdvancedSettingsPDto user)
        {
            return Run(user, skype => skype.AddSkypeUser(user));
        }

        public StatusPDto UpdateSkypeUserAdvancedSettings(SkypeUserAdvancedSettingsPDto user)
        {
            return Run(user, skype => skype.UpdateSkypeUserAdvancedSettings(user));
        }

        public StatusPDto DeleteSkypeUser(SkypeUserPDto user)
        {
            return Run(user, skype => skype.DeleteSkypeUser(user));
        }

        public StatusPDto UpdateSkypeUserForwardingSettings(SkypeUserForwardingSettingsPDto user)
        {
            return Run(user, skype => skype.UpdateSkypeUserForwardingSettings(user));
        }

        public StatusPDto UpdateSkypeUserStatus(SkypeUserStatusPDto user)
        {
            return Run(user, skype => skype.UpdateSkypeUserStatus(user));
        }

        public StatusPDto UpdateSkypeUserPin(SkypeUserPinSettingPDto userPinSetting)
        {
            return Run(userPinSetting, skype => skype.UpdateSkypeUserPin(userPinSetting));
        }

        /// <summary>
        /// Only the settings choose the worker here. The user string is passed to the worker
        /// exactly as received, with no check for null or empty.
        /// </summary>
        public SkypeUserPinSettingPDto GetSkypeUserPinSettings(SkypeServerSettingsPDto serverSettingsPDto, string user)
        {
            return Run(serverSettingsPDto, skype => skype.GetSkypeUserPinSettings(user));
        }

        /// <summary>
        /// The input both selects the worker and is passed on to it. The result is whatever DTO the
        /// worker returns, or an error reply of that type from Run.
        /// </summary>
        public SkypeUserAdvancedSettingsPDto GetSkypeUserAdvancedSettings(SkypeUserPDto user)
        {
            return Run(user, skype => skype.GetSkypeUserAdvancedSettings(user));
        }

        public SkypeUserForwardingSettingsPDto GetSkypeUserForwardingSettings(SkypeUserPDto user)
        {
            return Run(user, skype => skype.GetSkypeUserForwardingSettings(user));
        }

        /// <summary>
        /// Delegate and team-member changes answer with a SkypeUserForwardingSettingsPDto from the
        /// worker rather than a plain status. On failure, Run fills ErrorCode and ErrorDesc on a
        /// new instance of that type.
        /// </summary>
        public SkypeUserForwardingSettingsPDto AddSkypeUserDelegate(SkypeUserDelegatePDto delegateMember)
        {
            return Run(delegateMember, skype => skype.AddSkypeUserDelegate(delegateMember));
        }

        public SkypeUserForwardingSettingsPDto RemoveSkypeUserDelegate(SkypeUserDelegatePDto delegateMember)
        {
            return Run(delegateMember, skype => skype.RemoveSkypeUserDelegate(delegateMember));
        }

        public SkypeUserForwardingSettingsPDto AddSkypeUserTeamMember(SkypeUserTeamPDto teamMember)
        {
            return Run(teamMember, skype => skype.AddSkypeUserTeamMember(teamMember));
        }

        public SkypeUserForwardingSettingsPDto RemoveSkypeUserTeamMember(SkypeUserTeamPDto teamMember)
        {
            return Run(teamMember, skype => skype.RemoveSkypeUserTeamMember(teamMember));
        }

        /// <summary>
        /// The feasibility check and creation take and return the same list type. This service does
        /// not make one depend on the other: each gets its own worker, and CreateBulkUsers runs
        /// whether or not a feasibility check came first.
        /// </summary>
        public SkypeBulkUsersListPDto GetBulkUserCreationFeasibility(SkypeBulkUsersListPDto bulkUsers)
        {
            return Run(bulkUsers, skype => skype.GetBulkUserCreationFeasibility(bulkUsers));
        }

        public SkypeBulkUsersListPDto CreateBulkUsers(SkypeBulkUsersListPDto bulkUsers)
        {
            return Run(bulkUsers, skype => skype.CreateBulkUsers(bulkUsers));
        }

        public StatusPDto AddResponseGroup(SkypeResponseGroupPDto group)
        {
            return Run(group, skype => skype.AddResponseGroup(group));
        }

        public StatusPDto DeleteResponseGroup(SkypeResponseGroupPDto group)
        {
            return Run(group, skype => skype.DeleteResponseGroup(group));
        }

        public StatusPDto UpdateResponseGroup(SkypeResponseGroupPDto group)
        {
            return Run(group, skype => skype.UpdateResponseGroup(group));
        }

        /// <summary>
        /// Add, update and delete answer with a StatusPDto. The getter returns the worker's
        /// SkypeResponseGroupPDto, the same type as its input.
        /// </summary>
        public SkypeResponseGroupPDto GetResponseGroup(SkypeResponseGroupPDto group)
        {
            return Run(group, skype => skype.GetResponseGroup(group));
        }

        public SkypeApplicationServiceListPDto GetApplicationServices(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetApplicationServices());
        }

        /// <summary>
        /// Response queues follow the same shape as response groups: three status-returning changes
        /// and a getter whose input and output share SkypeResponseQueuePDto.
        /// </summary>
        public StatusPDto AddResponseQueue(SkypeResponseQueuePDto queue)
        {
            return Run(queue, skype => skype.AddResponseQueue(queue));
        }

        public StatusPDto DeleteResponseQueue(SkypeResponseQueuePDto queue)
        {
            return Run(queue, skype => skype.DeleteResponseQueue(queue));
        }

        public StatusPDto UpdateResponseQueue(SkypeResponseQueuePDto queue)
        {
            return Run(queue, skype => skype.UpdateResponseQueue(queue));
        }

        public SkypeResponseQueuePDto GetResponseQueue(SkypeResponseQueuePDto queue)
        {
            return Run(queue, skype => skype.GetResponseQueue(queue));
        }

        public SkypeTimeZoneListPDto GetTimeZones(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetTimeZones());
        }

        /// <summary>
        /// Creation takes SkypeCreateWorkflowPDto, while later workflow edits each take their own
        /// narrower DTO type, so each group of settings is sent in a separate call.
        /// </summary>
        public StatusPDto CreateWorkflow(SkypeCreateWorkflowPDto workflow)
        {
            return Run(workflow, skype => skype.CreateWorkflow(workflow));
        }

        public SkypeWorkflowDetailsPDto GetWorkflowDetails(SkypeWorkflowDetailsPDto workflow)
        {
            return Run(workflow, skype => skype.GetWorkflowDetails(workflow));
        }

        /// <summary>
        /// Status, anonymity and federation updates share SkypeWorkflowStatusPDto; only the worker
        /// method named in the lambda decides which update runs.
        /// </summary>
        public StatusPDto UpdateWorkflowStatus(SkypeWorkflowStatusPDto workflow)
        {
            return Run(workflow, skype => skype.UpdateWorkflowStatus(workflow));
        }

        public StatusPDto UpdateWorkflowAnonymityStatus(SkypeWorkflowStatusPDto workflow)
        {
            return Run(workflow, skype => skype.UpdateWorkflowAnonymityStatus(workflow));
        }

        public StatusPDto UpdateWorkflowFederationStatus(SkypeWorkflowStatusPDto workflow)
        {
            return Run(workflow, skype => skype.UpdateWorkflowFederationStatus(workflow));
        }

        public StatusPDto UpdateSkypeUserTelephonySettings(SkypeUserTelephonySettingsPDto user)
        {
            return Run(user, skype => skype.UpdateSkypeUserTelephonySettings(user));
        }

        public StatusPDto UpdateSkypeUserPolicySettings(SkypeUserPolicySettingsPDto user)
        {
            return Run(user, skype => skype.UpdateSkypeUserPolicySettings(user));
        }

        public StatusPDto UpdateWorkflowIvrSettings(SkypeWorkflowIvrSettingsPDto workflow)
        {
            return Run(workflow, skype => skype.UpdateWorkflowIvrSettings(workflow));
        }

        /// <summary>
        /// IVR settings are read back with the same DTO type used to write them, as are the welcome
        /// message settings further down.
        /// </summary>
        public SkypeWorkflowIvrSettingsPDto GetWorkflowIvrSettings(SkypeWorkflowIvrSettingsPDto workflow)
        {
            return Run(workflow, skype => skype.GetWorkflowIvrSettings(workflow));
        }

        public StatusPDto UpdateWorkflowManager(SkypeWorkflowManagersSettingsPDto workflow)
        {
            return Run(workflow, skype => skype.UpdateWorkflowManager(workflow));
        }

        public StatusPDto UpdateWorkflowGeneralSettings(SkypeWorkflowGeneralSettingsPDto workflow)
        {
            return Run(workflow, skype => skype.UpdateWorkflowGeneralSettings(workflow));
        }

        public StatusPDto UpdateWorkflowMusicOnHoldSettings(SkypeWorkflowMusicOnHoldSettingsPDto workflow)
        {
            return Run(workflow, skype => skype.UpdateWorkflowMusicOnHoldSettings(workflow));
        }

        /// <summary>
        /// Deletion uses its own SkypeWorkflowDeletePDto, which also serves as the settings that
        /// choose the worker.
        /// </summary>
        public StatusPDto DeleteWorkflow(SkypeWorkflowDeletePDto workflow)
        {
            return Run(workflow, skype => skype.DeleteWorkflow(workflow));
        }

        public SkypeAdvancedUsersListPDto GetSipDomainUsers(SkypeSipDomainPDto domain)
        {
            return Run(domain, skype => skype.GetSipDomainUsers(domain));
        }

        public StatusPDto AddXmppFederatedDomain(SkypeXmppFederatedDomainPDto domain)
        {
            return Run(domain, skype => skype.AddXmppFederatedDomain(domain));
        }

        public StatusPDto UpdateXmppFederatedDomain(SkypeXmppFederatedDomainPDto domain)
        {
            return Run(domain, skype => skype.UpdateXmppFederatedDomain(domain));
        }

        /// <summary>
        /// Adding and updating an XMPP domain pass the domain DTO itself as settings. Deletion
        /// instead takes the settings plus the domain name as a string that only the worker sees.
        /// </summary>
        public StatusPDto DeleteXmppFederatedDomain(SkypeServerSettingsPDto skypeSettingsPDto, string domain)
        {
            return Run(skypeSettingsPDto, skype => skype.DeleteXmppFederatedDomain(domain));
        }

        public SkypeXmppFederatedDomainListPDto GetXmppFederatedDomains(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetXmppFederatedDomains());
        }

        /// <summary>
        /// From here on, meeting-configuration and policy methods keep the settings apart from the
        /// item. The input DTO or name goes only to the worker and plays no part in choosing it.
        /// </summary>
        public StatusPDto AddMeetingConfiguration(SkypeServerSettingsPDto skypeSettingsPDto, MeetingConfigurationPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.AddMeetingConfiguration(inputPDto));
        }

        public StatusPDto UpdateMeetingConfiguration(SkypeServerSettingsPDto skypeSettingsPDto, MeetingConfigurationPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.UpdateMeetingConfiguration(inputPDto));
        }

        public StatusPDto RemoveMeetingConfiguration(SkypeServerSettingsPDto skypeSettingsPDto, string siteName)
        {
            return Run(skypeSettingsPDto, skype => skype.RemoveMeetingConfiguration(siteName));
        }

        public MeetingConfigurationListPDto GetMeetingConfigurations(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetMeetingConfigurations());
        }

        /// <summary>
        /// Each policy family below has a list getter taking only settings, Add and Update taking a
        /// policy DTO, and Remove taking just a name string. Meeting configurations follow the same
        /// shape, with a site name in place of a policy name.
        /// </summary>
        public DialPlanPolicyListPDto GetAllDialPlanPolicies(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetAllDialPlanPolicies());
        }

        public StatusPDto AddDialPlanPolicy(SkypeServerSettingsPDto skypeSettingsPDto, DialPlanPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.AddDialPlanPolicy(inputPDto));
        }

        public StatusPDto UpdateDialPlanPolicy(SkypeServerSettingsPDto skypeSettingsPDto, DialPlanPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.UpdateDialPlanPolicy(inputPDto));
        }

        public StatusPDto RemoveDialPlanPolicy(SkypeServerSettingsPDto skypeSettingsPDto, string name)
        {
            return Run(skypeSettingsPDto, skype => skype.RemoveDialPlanPolicy(name));
        }

        /// <summary>
        /// Normalization rules are read for one dial plan, picked by its name, and updated one
        /// NormalizationRulesPDto at a time. This service offers no add or remove for rules.
        /// </summary>
        public NormalizationRulesListPDto GetDialPlanPolicyNormalizationRules(SkypeServerSettingsPDto skypeSettingsPDto, string dialplanName)
        {
            return Run(skypeSettingsPDto, skype => skype.GetDialPlanPolicyNormalizationRules(dialplanName));
        }

        public StatusPDto UpdateDialPlanNormalizationRule(SkypeServerSettingsPDto skypeSettingsPDto, NormalizationRulesPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.UpdateDialPlanNormalizationRule(inputPDto));
        }

        public MobilityPolicyListPDto GetAllMobilityPolicies(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetAllMobilityPolicies());
        }

        public StatusPDto AddMobilityPolicy(SkypeServerSettingsPDto skypeSettingsPDto, MobilityPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.AddMobilityPolicy(inputPDto));
        }

        public StatusPDto UpdateMobilityPolicy(SkypeServerSettingsPDto skypeSettingsPDto, MobilityPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.UpdateMobilityPolicy(inputPDto));
        }

        public StatusPDto RemoveMobilityPolicy(SkypeServerSettingsPDto skypeSettingsPDto, string name)
        {
            return Run(skypeSettingsPDto, skype => skype.RemoveMobilityPolicy(name));
        }

        public ConferencingPolicyListPDto GetAllConferencingPolicies(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetAllConferencingPolicies());
        }

        public StatusPDto AddConferencingPolicy(SkypeServerSettingsPDto skypeSettingsPDto, ConferencingPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.AddConferencingPolicy(inputPDto));
        }

        public StatusPDto UpdateConferencingPolicy(SkypeServerSettingsPDto skypeSettingsPDto, ConferencingPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.UpdateConferencingPolicy(inputPDto));
        }

        public StatusPDto RemoveConferencingPolicy(SkypeServerSettingsPDto skypeSettingsPDto, string name)
        {
            return Run(skypeSettingsPDto, skype => skype.RemoveConferencingPolicy(name));
        }

        public PersistentChatPolicyListPDto GetAllPersistentChatPolicies(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetAllPersistentChatPolicies());
        }

        public StatusPDto AddPersistentChatPolicy(SkypeServerSettingsPDto skypeSettingsPDto, PersistentChatPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.AddPersistentChatPolicy(inputPDto));
        }

        public StatusPDto UpdatePersistentChatPolicy(SkypeServerSettingsPDto skypeSettingsPDto, PersistentChatPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.UpdatePersistentChatPolicy(inputPDto));
        }

        public StatusPDto RemovePersistentChatPolicy(SkypeServerSettingsPDto skypeSettingsPDto, string name)
        {
            return Run(skypeSettingsPDto, skype => skype.RemovePersistentChatPolicy(name));
        }

        public ArchivingPolicyListPDto GetAllArchivingPolicies(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetAllArchivingPolicies());
        }

        public StatusPDto AddArchivingPolicy(SkypeServerSettingsPDto skypeSettingsPDto, ArchivingPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.AddArchivingPolicy(inputPDto));
        }

        public StatusPDto UpdateArchivingPolicy(SkypeServerSettingsPDto skypeSettingsPDto, ArchivingPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.UpdateArchivingPolicy(inputPDto));
        }

        public StatusPDto RemoveArchivingPolicy(SkypeServerSettingsPDto skypeSettingsPDto, string name)
        {
            return Run(skypeSettingsPDto, skype => skype.RemoveArchivingPolicy(name));
        }

        public PinPolicyListPDto GetAllPinPolicies(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetAllPinPolicies());
        }

        public StatusPDto AddPinPolicy(SkypeServerSettingsPDto skypeSettingsPDto, PinPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.AddPinPolicy(inputPDto));
        }

        public StatusPDto UpdatePinPolicy(SkypeServerSettingsPDto skypeSettingsPDto, PinPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.UpdatePinPolicy(inputPDto));
        }

        public StatusPDto RemovePinPolicy(SkypeServerSettingsPDto skypeSettingsPDto, string name)
        {
            return Run(skypeSettingsPDto, skype => skype.RemovePinPolicy(name));
        }

        /// <summary>
        /// PSTN usage has only a list getter, with no add, update or remove beside it.
        /// </summary>
        public PstnUsageListPDto GetPstnUsage(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetPstnUsage());
        }

        public LocationPolicyListPDto GetAllLocationPolicies(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetAllLocationPolicies());
        }

        public StatusPDto AddLocationPolicy(SkypeServerSettingsPDto skypeSettingsPDto, LocationPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.AddLocationPolicy(inputPDto));
        }

        public StatusPDto UpdateLocationPolicy(SkypeServerSettingsPDto skypeSettingsPDto, LocationPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.UpdateLocationPolicy(inputPDto));
        }

        public StatusPDto RemoveLocationPolicy(SkypeServerSettingsPDto skypeSettingsPDto, string name)
        {
            return Run(skypeSettingsPDto, skype => skype.RemoveLocationPolicy(name));
        }

        public ExternalAccessPolicyListPDto GetAllExternalAccessPolicies(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetAllExternalAccessPolicies());
        }

        public StatusPDto AddExternalAccessPolicy(SkypeServerSettingsPDto skypeSettingsPDto, ExternalAccessPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.AddExternalAccessPolicy(inputPDto));
        }

        public StatusPDto UpdateExternalAccessPolicy(SkypeServerSettingsPDto skypeSettingsPDto, ExternalAccessPolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.UpdateExternalAccessPolicy(inputPDto));
        }

        public StatusPDto RemoveExternalAccessPolicy(SkypeServerSettingsPDto skypeSettingsPDto, string name)
        {
            return Run(skypeSettingsPDto, skype => skype.RemoveExternalAccessPolicy(name));
        }

        public VoicePolicyListPDto GetAllVoicePolicies(SkypeServerSettingsPDto skypeSettingsPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.GetAllVoicePolicies());
        }

        public StatusPDto AddVoicePolicy(SkypeServerSettingsPDto skypeSettingsPDto, VoicePolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.AddVoicePolicy(inputPDto));
        }

        public StatusPDto UpdateVoicePolicy(SkypeServerSettingsPDto skypeSettingsPDto, VoicePolicyPDto inputPDto)
        {
            return Run(skypeSettingsPDto, skype => skype.UpdateVoicePolicy(inputPDto));
        }

        public StatusPDto RemoveVoicePolicy(SkypeServerSettingsPDto skypeSettingsPDto, string name)
        {
            return Run(skypeSettingsPDto, skype => skype.RemoveVoicePolicy(name));
        }

        /// <summary>
        /// The pool name goes only to the worker; the settings alone decide which worker runs.
        /// </summary>
        public SkypeRegistrarPoolSitePDto GetRegistrarPoolSite(SkypeServerSettingsPDto skypeSettingsPDto, string poolName)
        {
            return Run(skypeSettingsPDto, skype => skype.GetRegistrarPoolSite(poolName));
        }

        /// <summary>
        /// No separate settings are passed, so this DTO is itself accepted as
        /// SkypeServerSettingsPDto and chooses the worker.
        /// </summary>
        public StatusPDto UpdateWorkflowWelcomeMessageSettings(WelcomeMessageSettingsPDto workflow)
        {
            return Run(workflow, skype => skype.UpdateWorkflowWelcomeMessageSettings(workflow));
        }

        public WelcomeMessageSettingsPDto GetWorkflowWelcomeMessageSettings(WelcomeMessageSettingsPDto workflow)
        {
            return Run(workflow, skype => skype.GetWorkflowWelcomeMessageSettings(workflow));
        }

        /// <summary>
        /// Empty because the service holds nothing to release; Run disposes each worker.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
