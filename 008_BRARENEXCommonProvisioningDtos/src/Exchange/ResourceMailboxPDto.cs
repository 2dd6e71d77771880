using Newtonsoft.Json;
using System;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    /// <summary>
    /// One resource mailbox row; flags are held as strings rather than booleans, so callers compare
    /// text values.
    /// </summary>
    public class ResourceMailboxPDto : StatusPDto
    {
        #region Constructor
        public ResourceMailboxPDto() : base()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Mail Domain
        /// </summary>
        public string MailDomain { get; set; }

        /// <summary>
        /// Primary Email address
        /// </summary>
        public string PrimarySmtpAddress { get; set; }

        /// <summary>
        /// ActiveSync Status
        /// </summary>
        public string IsActiveSynEnabled { get; set; }
        
        /// <summary>
        /// Mailbox Disable Status
        /// </summary>
        public string IsMailboxDisabled { get; set; }
        
        /// <summary>
        /// Display Name
        /// </summary>
        public string DisplayName { get; set; }
        
        /// <summary>
        /// Mailbox Type
        /// </summary>
        public string MailboxType { get; set; }

        /// <summary>
        /// Sam account name
        /// </summary>
        public string SamAccName { get; set; }
        
        #endregion
    }
}
