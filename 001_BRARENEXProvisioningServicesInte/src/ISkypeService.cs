/*
 * Defines the WCF contract through which remote callers provision a Skype server. It covers
 * connectivity, registrar pools, SIP, federated and XMPP domains, users and bulk users, response
 * groups, queues and workflows, meeting configuration, and a series of policy families. Every
 * argument and result is a DTO or a string, so each DTO type must stay serializable for its
 * operation to work. Operations take one of two shapes: a single DTO, or a SkypeServerSettingsPDto
 * followed by an input DTO or a plain string key. Write operations mostly answer with a
 * StatusPDto, and reads answer with a single DTO or a list wrapper DTO.
 */
using System.ServiceModel;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    /// <summary>
    /// ServiceContract exposes only the methods marked OperationContract. Dispose, inherited from
    /// IDisposable, carries no such attribute, so it stays local to the implementing object and
    /// cannot be called remotely. The contract, operation and parameter names default to the C#
    /// names, so renaming any of them changes the messages on the wire and breaks clients built
    /// against the old names. Operation names must also be unique across the contract, so a new
    /// overload of an existing method needs an explicit Name on its OperationContract.
    /// </summary>
    [ServiceContract]
    public interface ISkypeService : System.IDisposable
    {
        #region Skype Server Connectivity

        /// <summary>
        /// Takes the same SkypeServerSettingsPDto that most reads and policy operations below
        /// accept, and returns only a StatusPDto. No server data comes back from it, so the
        /// returned status is the whole answer.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto CheckConnectivity(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        #endregion

        #region Skype Registrar Pool Operations

        /// <summary>
        /// Like other reads here, it takes only the settings DTO and wraps the result in a
        /// dedicated list DTO rather than returning an array or collection. Fields added to the
        /// wrapper therefore do not change the operation signature.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeRegistrarPoolListPDto GetRegistrarPools(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        #endregion

        #region Skype Federated Domain Operations

        /// <summary>
        /// Add and delete share SkypeFederatedDomainPDto as their sole argument. Unlike the policy
        /// operations further down, no separate settings DTO is passed, so anything needed to reach
        /// the server has to travel inside that DTO or come from the implementation.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddFederatedSipDomain(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeFederatedDomainPDto domain);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteFederatedSipDomain(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeFederatedDomainPDto domain);

        /// <summary>
        /// The matching read takes only the settings DTO and returns the whole list, so callers
        /// filter for a single domain on their side.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeFederatedDomainListPDto GetFederatedSipDomains(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        #endregion

        #region Skype Sip Domain Operations

        /// <summary>
        /// The four SIP-domain operations, including the simple-URL pair, all take
        /// SkypeSipDomainPDto and return a StatusPDto. GetSipDomainUsers below takes it as well, so
        /// a field added to that DTO reaches all five.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddSipDomain(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeSipDomainPDto domain);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddSimpleUrl(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeSipDomainPDto domain);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto RemoveSimpleUrl(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeSipDomainPDto domain);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteSipDomain(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeSipDomainPDto domain);

        #endregion

        #region Skype User Operations

        /// <summary>
        /// Returns the policy list for users from the settings DTO alone; no user is named in the
        /// request.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserPoliciesListPDto GetSkypeUserPolicies(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        /// <summary>
        /// Creation takes SkypeUserAdvancedSettingsPDto, the same type that
        /// UpdateSkypeUserAdvancedSettings takes and GetSkypeUserAdvancedSettings returns. One
        /// shape therefore serves create, update and read of those settings.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddSkypeUser(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserAdvancedSettingsPDto user);
        
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateSkypeUserAdvancedSettings(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserAdvancedSettingsPDto user);

        /// <summary>
        /// Delete takes the narrower SkypeUserPDto, the same type the advanced and forwarding
        /// settings reads use as their lookup argument.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteSkypeUser(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserPDto user);

        /// <summary>
        /// The forwarding update takes SkypeUserForwardingSettingsPDto, which is also the reply
        /// type of the forwarding read and of the four delegate and team operations below.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateSkypeUserForwardingSettings(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserForwardingSettingsPDto user);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateSkypeUserStatus(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserStatusPDto user);

        /// <summary>
        /// The PIN update takes SkypeUserPinSettingPDto. The read below returns that same type but
        /// is keyed by the settings DTO plus a bare user string instead of a user DTO.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateSkypeUserPin(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserPinSettingPDto userPinSetting);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserPinSettingPDto GetSkypeUserPinSettings(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto serverSettingsPDto, string user);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserAdvancedSettingsPDto GetSkypeUserAdvancedSettings(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserPDto user);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserForwardingSettingsPDto GetSkypeUserForwardingSettings(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserPDto user);

        /// <summary>
        /// The delegate and team-member add and remove operations return
        /// SkypeUserForwardingSettingsPDto instead of a StatusPDto. Callers get forwarding settings
        /// as the reply and receive no separate status object from these four calls.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserForwardingSettingsPDto AddSkypeUserDelegate(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserDelegatePDto delegateMember);

        /// <summary>
        /// Add and remove use the same SkypeUserDelegatePDto, so the one type both names the
        /// delegate to attach and the delegate to drop.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserForwardingSettingsPDto RemoveSkypeUserDelegate(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserDelegatePDto delegateMember);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserForwardingSettingsPDto AddSkypeUserTeamMember(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserTeamPDto teamMember);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserForwardingSettingsPDto RemoveSkypeUserTeamMember(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserTeamPDto teamMember);

        #endregion

        #region Skype Bulk Users Operations

        /// <summary>
        /// Feasibility and creation both accept and return SkypeBulkUsersListPDto. Whatever each
        /// call reports about the batch comes back inside that list type, not in a StatusPDto.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeBulkUsersListPDto GetBulkUserCreationFeasibility(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeBulkUsersListPDto bulkUsers);

        /// <summary>
        /// Because input and output share one type, a caller can pass the list returned by the
        /// feasibility call straight into this call without converting it.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeBulkUsersListPDto CreateBulkUsers(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeBulkUsersListPDto bulkUsers);

        #endregion

        #region Skype Response Group Operations

        /// <summary>
        /// Add, delete and update of response groups share SkypeResponseGroupPDto. GetResponseGroup
        /// takes and returns that same type, so a partly filled request object also serves as the
        /// lookup key.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddResponseGroup(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeResponseGroupPDto group);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteResponseGroup(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeResponseGroupPDto group);
        
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateResponseGroup(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeResponseGroupPDto group);

        /// <summary>
        /// Reads back a response group through the same DTO type used for writes; the returned
        /// instance is a separate message from the one sent.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeResponseGroupPDto GetResponseGroup(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeResponseGroupPDto group);

        /// <summary>
        /// Returns the application services list from the settings DTO alone.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeApplicationServiceListPDto GetApplicationServices(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);
        
        #endregion

        #region Skype Response Queue Operations

        /// <summary>
        /// Queue operations follow the response group pattern: one SkypeResponseQueuePDto type for
        /// add, delete, update and the read's request and reply.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddResponseQueue(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeResponseQueuePDto queue);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteResponseQueue(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeResponseQueuePDto queue);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateResponseQueue(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeResponseQueuePDto queue);

        /// <summary>
        /// The read takes a queue DTO and returns the same type, so the caller supplies identifying
        /// fields and receives a filled instance.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeResponseQueuePDto GetResponseQueue(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeResponseQueuePDto queue);

        /// <summary>
        /// The time zone read sits with the queue operations but takes only the settings DTO and
        /// returns its own list wrapper.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeTimeZoneListPDto GetTimeZones(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);
        #endregion
        
        #region Skype Response Group Workflow Operations

        /// <summary>
        /// Creation uses SkypeCreateWorkflowPDto, which is distinct from SkypeWorkflowDetailsPDto.
        /// GetWorkflowDetails takes and returns the details type, so a created workflow is read
        /// back through a different shape than the one used to create it.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto CreateWorkflow(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeCreateWorkflowPDto workflow);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowDetailsPDto GetWorkflowDetails(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowDetailsPDto workflow);

        /// <summary>
        /// Three status updates share SkypeWorkflowStatusPDto. With one type serving the general,
        /// anonymity and federation switches, which setting is changed depends on the operation
        /// called, not on the DTO.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateWorkflowStatus(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowStatusPDto workflow);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateWorkflowAnonymityStatus(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowStatusPDto workflow);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateWorkflowFederationStatus(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowStatusPDto workflow);

        /// <summary>
        /// These user telephony and policy updates sit among the workflow operations but take user
        /// DTOs and return StatusPDto like the other user updates.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateSkypeUserTelephonySettings(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserTelephonySettingsPDto user);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateSkypeUserPolicySettings(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeUserPolicySettingsPDto user);

        /// <summary>
        /// IVR settings use SkypeWorkflowIvrSettingsPDto in both directions: as the update's input,
        /// and as both the request and the reply of the read below.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateWorkflowIvrSettings(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowIvrSettingsPDto workflow);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowIvrSettingsPDto GetWorkflowIvrSettings(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowIvrSettingsPDto workflow);

        /// <summary>
        /// Manager, general and music-on-hold updates each take their own settings DTO and return
        /// only a StatusPDto. None of them has a matching read in this contract, unlike the IVR and
        /// welcome message settings.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateWorkflowManager(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowManagersSettingsPDto workflow);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateWorkflowGeneralSettings(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowGeneralSettingsPDto workflow);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateWorkflowMusicOnHoldSettings(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowMusicOnHoldSettingsPDto workflow);

        /// <summary>
        /// Delete takes its own SkypeWorkflowDeletePDto rather than the details or status DTOs used
        /// elsewhere for workflows.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteWorkflow(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeWorkflowDeletePDto workflow);

        #endregion

        #region Skype Domain Users

        /// <summary>
        /// Keyed by SkypeSipDomainPDto, the same type the SIP-domain writes take, and returns a
        /// list of advanced user DTOs.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeAdvancedUsersListPDto GetSipDomainUsers(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeSipDomainPDto domain);

        #endregion

        #region Skype XMPP Federated Domains

        /// <summary>
        /// Add and update take SkypeXmppFederatedDomainPDto, but delete below takes the settings
        /// DTO plus a bare domain string. Only that string identifies the domain to remove.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddXmppFederatedDomain(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeXmppFederatedDomainPDto domain);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateXmppFederatedDomain(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeXmppFederatedDomainPDto domain);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteXmppFederatedDomain(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string domain);

        /// <summary>
        /// Returns the XMPP domain list from the settings DTO alone.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeXmppFederatedDomainListPDto GetXmppFederatedDomains(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        #endregion

        #region Skype Meeting Configuration

        /// <summary>
        /// Meeting configuration add and update take the settings DTO and an input DTO as two
        /// separate arguments. Remove is keyed by a site name string.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddMeetingConfiguration(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.MeetingConfigurationPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateMeetingConfiguration(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.MeetingConfigurationPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto RemoveMeetingConfiguration(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string siteName);

        /// <summary>
        /// Returns every meeting configuration from the settings DTO; no site filter is taken.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.MeetingConfigurationListPDto GetMeetingConfigurations(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        #endregion

        #region Skype Dial Plan Policy

        /// <summary>
        /// The policy regions from here on repeat one pattern: GetAll takes settings only, Add and
        /// Update take settings plus an input DTO, and Remove takes settings plus a name string.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.DialPlanPolicyListPDto GetAllDialPlanPolicies(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddDialPlanPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.DialPlanPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateDialPlanPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.DialPlanPolicyPDto inputPDto);

        /// <summary>
        /// Remove is keyed only by the policy name, so the caller must send the name string rather
        /// than an input DTO.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto RemoveDialPlanPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string name);

        /// <summary>
        /// Normalization rules are read by dial plan name. The update below takes a
        /// NormalizationRulesPDto with no separate dial plan name argument.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.NormalizationRulesListPDto GetDialPlanPolicyNormalizationRules(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string dialplanName);

        /// <summary>
        /// Returns StatusPDto only, so callers re-read the rules through the operation above to see
        /// the stored result.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateDialPlanNormalizationRule(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.NormalizationRulesPDto inputPDto);

        #endregion

        #region Skype Mobility Policy

        /// <summary>
        /// Mobility policies use the same settings-plus-DTO and settings-plus-name shapes as the
        /// dial plan region.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.MobilityPolicyListPDto GetAllMobilityPolicies(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddMobilityPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.MobilityPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateMobilityPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.MobilityPolicyPDto inputPDto);

        /// <summary>
        /// As with every Remove in these policy regions, the name string is the only key passed.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto RemoveMobilityPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string name);

        #endregion

        #region Skype Conferencing Policy

        /// <summary>
        /// Conferencing policies follow the same four-operation pattern.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.ConferencingPolicyListPDto GetAllConferencingPolicies(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddConferencingPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.ConferencingPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateConferencingPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.ConferencingPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto RemoveConferencingPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string name);

        #endregion

        #region Skype Persistent Chat Policy

        /// <summary>
        /// Persistent chat policies follow the same four-operation pattern.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.PersistentChatPolicyListPDto GetAllPersistentChatPolicies(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddPersistentChatPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.PersistentChatPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdatePersistentChatPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.PersistentChatPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto RemovePersistentChatPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string name);

        #endregion

        #region Skype Archiving Policy

        /// <summary>
        /// Archiving policies follow the same four-operation pattern.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.ArchivingPolicyListPDto GetAllArchivingPolicies(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddArchivingPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.ArchivingPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateArchivingPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.ArchivingPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto RemoveArchivingPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string name);

        #endregion

        #region Skype Pin Policy

        /// <summary>
        /// PIN policies follow the same pattern and are separate from the per-user PIN operations
        /// above.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.PinPolicyListPDto GetAllPinPolicies(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddPinPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.PinPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdatePinPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.PinPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto RemovePinPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string name);

        #endregion

        #region Skype Pstn Usage

        /// <summary>
        /// PSTN usage has only a read here, taking the settings DTO; no add, update or remove is
        /// declared for it.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.PstnUsageListPDto GetPstnUsage(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        #endregion

        #region Skype Location Policy

        /// <summary>
        /// Location policies follow the same four-operation pattern.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.LocationPolicyListPDto GetAllLocationPolicies(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddLocationPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.LocationPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateLocationPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.LocationPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto RemoveLocationPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string name);

        #endregion

        #region Skype External Access Policy

        /// <summary>
        /// External access policies follow the same four-operation pattern.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.ExternalAccessPolicyListPDto GetAllExternalAccessPolicies(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddExternalAccessPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.ExternalAccessPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateExternalAccessPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.ExternalAccessPolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto RemoveExternalAccessPolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string name);

        #endregion

        #region Skype Voice Policy

        /// <summary>
        /// Voice policies follow the same four-operation pattern.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.VoicePolicyListPDto GetAllVoicePolicies(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto AddVoicePolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.VoicePolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateVoicePolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, BRARENEX.Common.Provisioning.Dtos.Skype.VoicePolicyPDto inputPDto);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto RemoveVoicePolicy(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string name);

        #endregion
        
        #region Skype Registrar Pool Site

        /// <summary>
        /// Looks up a single pool's site by pool name string and returns one DTO rather than a
        /// list.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.SkypeRegistrarPoolSitePDto GetRegistrarPoolSite(BRARENEX.Common.Provisioning.Dtos.Skype.SkypeServerSettingsPDto skypeSettingsPDto, string poolName);

        #endregion
        
        #region Skype Welcome Music

        /// <summary>
        /// Welcome message update and read share WelcomeMessageSettingsPDto. The read takes and
        /// returns that type, so its request carries the identifying fields.
        /// </summary>
        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateWorkflowWelcomeMessageSettings(BRARENEX.Common.Provisioning.Dtos.Skype.WelcomeMessageSettingsPDto workflow);

        [OperationContract]
        BRARENEX.Common.Provisioning.Dtos.Skype.WelcomeMessageSettingsPDto GetWorkflowWelcomeMessageSettings(BRARENEX.Common.Provisioning.Dtos.Skype.WelcomeMessageSettingsPDto workflow);

        #endregion
    }
}
