/*
 * Carries one user's advanced settings: policy and plan names as strings, feature switches as
 * bools, and a public Updated flag for most settings. The properties only store values, and a
 * setter never touches its flag. Code that builds an instance must raise the flag itself for each
 * value it means to change. Code that applies an instance should check the flag before using the
 * value. A new instance reports nothing changed, with every string null and every switch false.
 */
using System;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    /// <summary>
    /// Runtime serialization includes the private backing fields and the public flag fields alike,
    /// so the change marks are carried along with the values.
    /// </summary>
    [Serializable]
    public class HCLyncUserAdvancedSettings
    {
        private string  m_szMeetingPolicy;
        private string  m_szMeetingPolicyDetails;
        /// <summary>
        /// Each switch defaults to false, which looks the same as an explicit false. Only the
        /// matching Updated flag tells whether a false was meant to be applied.
        /// </summary>
        private bool    m_bFederationEnabled;
        private bool    m_bRemoteUserAccess;
        private bool    m_bPublicIMConnectivity;
        private bool    m_bEnhancedPresence;
        private bool    m_bArchiveInternalMessages;
        private bool    m_bArchiveFederatedMessages;
        private bool    m_bAnonymousRecipients;
        private bool    m_bPcToPcCommunicationEnabled;
        private bool    m_bRemoteCallControlEnabled;
        /// <summary>
        /// RemoteCallControlEnabled and RemoteCallControlOnly are independent fields, and no check
        /// here stops Only from being true while Enabled is false.
        /// </summary>
        private bool    m_bRemoteCallControlOnly;
        private bool    m_bAudioVideoDisabled;
        private bool    m_bEnterpriseVoiceEnabled;
        private bool    m_bPBXIntegrationEnabled;
        /// <summary>
        /// The URI strings are stored as given, with no format check, and are null until assigned.
        /// </summary>
        private string  m_szServerUri;
        private string  m_szLineUri;
        private string  m_szVoicePolicy;
        private string  m_szDialPlan;
        private string  m_szConferencingPolicy;
        private string  m_szClientVersionPolicy;
        private string  m_szPINPolicy;
        private string  m_szExternalAccessPolicy;
        private string  m_szArchivingPolicy;
        private string  m_szLocationPolicy;
        private string  m_szClientPolicy;
        private string  m_szPersistentChatPolicy;
        /// <summary>
        /// The change flags are public fields rather than properties, and callers write and read
        /// them directly. Each one defaults to false and does not depend on the value it tracks, so
        /// assigning VoicePolicy without setting VoicePolicyUpdated leaves the change unmarked.
        /// </summary>
        public  bool    VoicePolicyUpdated;
        public  bool    DialPlanUpdated;
        public  bool    ConferencingPolicyUpdated;
        public  bool    ClientVersionPolicyUpdated;
        public  bool    PINPolicyUpdated;
        public  bool    ExternalAccessPolicyUpdated;
        public  bool    ArchivingPolicyUpdated;
        public  bool    LocationPolicyUpdated;
        public  bool    ClientPolicyUpdated;
        public  bool    PersistentChatPolicyUpdated;
        /// <summary>
        /// MeetingPolicyUpdated covers MeetingPolicy only, and MeetingPolicyDetails has no flag of
        /// its own.
        /// </summary>
        public  bool    MeetingPolicyUpdated;
        /// <summary>
        /// No property named PhoneNumber is declared in this class, so this flag marks no field
        /// declared here.
        /// </summary>
        public  bool    PhoneNumberUpdated;
        public  bool    FederationEnabledUpdated;
        public  bool    RemoteUserAccessUpdated;
        public  bool    PublicIMConnectivityUpdated;
        public  bool    EnhancedPresenceUpdated;
        public  bool    ArchiveInternalMessagesUpdated;
        public  bool    ArchiveFederatedMessagesUpdated;
        public  bool    AnonymousRecipientsUpdated;
        public  bool    PcToPcCommunicationEnabledUpdated;
        public  bool    RemoteCallControlEnabledUpdated;
        public  bool    RemoteCallControlOnlyUpdated;
        public  bool    AudioVideoDisabledUpdated;
        public  bool    EnterpriseVoiceEnabledUpdated;
        public  bool    PBXIntegrationEnabledUpdated;
        /// <summary>
        /// ServerUriUpdated and LineUriUpdated track the two URI strings separately, so one can be
        /// marked changed without the other.
        /// </summary>
        public  bool    ServerUriUpdated;
        public  bool    LineUriUpdated;

        public string MeetingPolicy
        {
            get { return m_szMeetingPolicy; }
            set { m_szMeetingPolicy = value; }
        }
        public string MeetingPolicyDetails
        {
            get { return m_szMeetingPolicyDetails; }
            set { m_szMeetingPolicyDetails = value; }
        }
        public bool FederationEnabled
        {
            get { return m_bFederationEnabled; }
            set { m_bFederationEnabled = value; }
        }
        public bool RemoteUserAccess
        {
            get { return m_bRemoteUserAccess; }
            set { m_bRemoteUserAccess = value; }
        }
        public bool PublicIMConnectivity
        {
            get { return m_bPublicIMConnectivity; }
            set { m_bPublicIMConnectivity = value; }
        }
        public bool EnhancedPresence
        {
            get { return m_bEnhancedPresence; }
            set { m_bEnhancedPresence = value; }
        }
        public bool ArchiveInternalMessages
        {
            get { return m_bArchiveInternalMessages; }
            set { m_bArchiveInternalMessages = value; }
        }
        public bool ArchiveFederatedMessages
        {
            get { return m_bArchiveFederatedMessages; }
            set { m_bArchiveFederatedMessages = value; }
        }
        public bool AnonymousRecipients
        {
            get { return m_bAnonymousRecipients; }
            set { m_bAnonymousRecipients = value; }
        }
        public bool PcToPcCommunicationEnabled
        {
            get { return m_bPcToPcCommunicationEnabled; }
            set { m_bPcToPcCommunicationEnabled = value; }
        }
        public bool RemoteCallControlOnly
        {
            get { return m_bRemoteCallControlOnly; }
            set { m_bRemoteCallControlOnly = value; }
        }
        public bool AudioVideoDisabled
        {
            get { return m_bAudioVideoDisabled; }
            set { m_bAudioVideoDisabled = value; }
        }
        public bool RemoteCallControlEnabled
        {
            get { return m_bRemoteCallControlEnabled; }
            set { m_bRemoteCallControlEnabled = value; }
        }
        /// <summary>
        /// EnterpriseVoiceEnabled is stored apart from VoicePolicy, DialPlan and LineUri. Nothing
        /// here requires those strings to be set when the switch is on.
        /// </summary>
        public bool EnterpriseVoiceEnabled
        {
            get { return m_bEnterpriseVoiceEnabled; }
            set { m_bEnterpriseVoiceEnabled = value; }
        }
        public bool PBXIntegrationEnabled
        {
            get { return m_bPBXIntegrationEnabled; }
            set { m_bPBXIntegrationEnabled = value; }
        }
        /// <summary>
        /// The setters accept null and overwrite without comparing against the old value, so
        /// assigning the same URI again is not noticed as no change.
        /// </summary>
        public string ServerUri
        {
            get { return m_szServerUri; }
            set { m_szServerUri = value; }
        }
        public string LineUri
        {
            get { return m_szLineUri; }
            set { m_szLineUri = value; }
        }
        /// <summary>
        /// Example: to change only the voice policy, set VoicePolicy to the new name and
        /// VoicePolicyUpdated to true. Every other flag stays false, so code that checks the flags
        /// touches only that one setting.
        /// </summary>
        public string VoicePolicy
        {
            get { return m_szVoicePolicy; }
            set { m_szVoicePolicy = value; }
        }
        public string DialPlan
        {
            get { return m_szDialPlan; }
            set { m_szDialPlan = value; }
        }
        public string ConferencingPolicy
        {
            get { return m_szConferencingPolicy; }
            set { m_szConferencingPolicy = value; }
        }
        public string ClientVersionPolicy
        {
            get { return m_szClientVersionPolicy; }
            set { m_szClientVersionPolicy = value; }
        }
        public string PINPolicy
        {
            get { return m_szPINPolicy; }
            set { m_szPINPolicy = value; }
        }
        public string ExternalAccessPolicy
        {
            get { return m_szExternalAccessPolicy; }
            set { m_szExternalAccessPolicy = value; }
        }
        public string ArchivingPolicy
        {
            get { return m_szArchivingPolicy; }
            set { m_szArchivingPolicy = value; }
        }
        public string LocationPolicy
        {
            get { return m_szLocationPolicy; }
            set { m_szLocationPolicy = value; }
        }
        public string ClientPolicy
        {
            get { return m_szClientPolicy; }
            set { m_szClientPolicy = value; }
        }
        public string PersistentChatPolicy
        {
            get { return m_szPersistentChatPolicy; }
            set { m_szPersistentChatPolicy = value; }
        }
    }
}
