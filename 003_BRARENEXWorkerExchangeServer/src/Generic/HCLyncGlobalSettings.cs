/*
 * Holds a set of global settings as a plain serializable value object: seven on/off flags and one
 * meeting-policy name. Each property only reads or writes its backing field, with no validation,
 * defaults or cross-field checks, so the code that fills and reads an instance decides what the
 * values mean.
 */
using System;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    /// <summary>
    /// [Serializable] makes runtime serialization capture the private backing fields, so renaming a
    /// field changes the serialized shape.
    /// </summary>
    [Serializable]
    public class HCLyncGlobalSettings
    {
        /// <summary>
        /// Allow and Disallow are stored as two separate flags, and nothing here keeps them
        /// opposite. Both false or both true can be stored, so the caller decides which one wins.
        /// </summary>
        private bool    m_bAllowAnonymousRecipients;
        private bool    m_bDisallowAnonymousRecipients;
        private bool    m_bPolicyPerUserEnabled;
        /// <summary>
        /// The same two-flag pattern repeats for internal and federated archiving, and each pair
        /// can hold any of its four combinations.
        /// </summary>
        private bool    m_bInternalArchiveForAll;
        private bool    m_bInternalDontArchiveForAll;
        private bool    m_bFederatedArchiveForAll;
        private bool    m_bFederatedDontArchiveForAll;
        /// <summary>
        /// This is null until assigned, and a new instance has every flag false.
        /// </summary>
        private string  m_szGlobalMeetingPolicy;

        public bool AllowAnonymousRecipients
        {
            get { return m_bAllowAnonymousRecipients; }
            set { m_bAllowAnonymousRecipients = value; }
        }
        public bool DisallowAnonymousRecipients
        {
            get { return m_bDisallowAnonymousRecipients; }
            set { m_bDisallowAnonymousRecipients = value; }
        }
        public bool PolicyPerUserEnabled
        {
            get { return m_bPolicyPerUserEnabled; }
            set { m_bPolicyPerUserEnabled = value; }
        }
        public bool InternalArchiveForAll
        {
            get { return m_bInternalArchiveForAll; }
            set { m_bInternalArchiveForAll = value; }
        }
        public bool InternalDontArchiveForAll
        {
            get { return m_bInternalDontArchiveForAll; }
            set { m_bInternalDontArchiveForAll = value; }
        }
        public bool FederatedArchiveForAll
        {
            get { return m_bFederatedArchiveForAll; }
            set { m_bFederatedArchiveForAll = value; }
        }
        public bool FederatedDontArchiveForAll
        {
            get { return m_bFederatedDontArchiveForAll; }
            set { m_bFederatedDontArchiveForAll = value; }
        }
        public string GlobalMeetingPolicy
        {
            get { return m_szGlobalMeetingPolicy; }
            set { m_szGlobalMeetingPolicy = value; }
        }
    }
}
