/*
 * Carries a resource delegate's primary email address and display name, plus the status fields
 * inherited from StatusPDto; its constructor only runs the base one.
 */
using Newtonsoft.Json;

namespace BRARENEX.Common.Provisioning.Dtos.Exchange
{
    public class ResourceDelegatePDto : StatusPDto
    {
        #region Constructor
        public ResourceDelegatePDto() : base()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Primary Email address
        /// </summary>
        public string EmailAddress { get; set; }
        
        /// <summary>
        /// Display Name
        /// </summary>
        public string DisplayName { get; set; }

        #endregion
    }
}
