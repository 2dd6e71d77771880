/*
 * Holds the settings of one blocked-domains rule as a serializable object: a name, comments, a
 * rejection reason text, a recipient scope and group, sender address patterns, and an enabled
 * flag. Each property reads and writes its own private field with no checks. The strings therefore
 * start as null and Enabled as false until they are assigned.
 */
using System;

namespace BRARENEX.Worker.Office365.Generic
{
    /// <summary>
    /// Runtime serialization stores the private m_ fields, not the properties, so renaming a field
    /// changes the serialized form.
    /// </summary>
    [Serializable]
    
    public class BlockedDomainsRule
    {
        private string m_szRuleName;
        private string m_szComments;

        private string m_szRejectMessageReasonText;
        private string m_szSentToScope;

        private string m_szSentToMemberOf;
        /// <summary>
        /// Kept as one string; nothing here splits or checks separate patterns.
        /// </summary>
        private string m_szFromAddressMatchesPatterns;

        private bool m_bEnabled;

        public string RuleName
        {
            get {
                return m_szRuleName;
            }
            set {
                m_szRuleName = value;
            }
        }
        public string Comments
        {
            get {
                return m_szComments;
            }
            set {
                m_szComments = value;
            }
        }
        public string RejectMessageReasonText
        {
            get { return m_szRejectMessageReasonText; }
            set { m_szRejectMessageReasonText = value; }
        }
        public string SentToScope
        {
            get {
                return m_szSentToScope;
            }
            set { m_szSentToScope = value; }
        }
        public string SentToMemberOf
        {
            get {
                return m_szSentToMemberOf;
            }
            set {
                m_szSentToMemberOf = value;
            }
        }
        public string FromAddressMatchesPatterns
        {
            get {
                return m_szFromAddressMatchesPatterns;
            }
            set {
                m_szFromAddressMatchesPatterns = value;
            }
        }
        public bool Enabled
        {
            get
            {
                return m_bEnabled;
            }
            set {
                m_bEnabled = value;
            }
        }
    }
}
