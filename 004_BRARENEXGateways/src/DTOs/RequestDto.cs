
/*
 * Bundles the parts of one gateway call: the customer's billing profile, the transaction, the
 * gateway description and a Logging object. Each property holds a reference and starts null, so a
 * caller assigns every part before passing the request on.
 */
namespace BRARENEX.Gateways.DTOs
{
    public class RequestDto
    {
        /// <summary>
        /// Holds the same BillingProfileDto instance the caller assigned, so changes made through
        /// either reference are seen by both.
        /// </summary>
        private BillingProfileDto userProfile;
        private TransactionDto transaction;
        private GatewayDto gateway;
        private Logging logging;

        public BillingProfileDto UserProfile
        {
            get
            {
                return this.userProfile;
            }
            set
            {
                this.userProfile = value;
            }
        }
        public TransactionDto Transaction
        {
            get
            {
                return this.transaction;
            }
            set
            {
                this.transaction = value;
            }
        }
        public GatewayDto Gateway
        {
            get
            {
                return this.gateway;
            }
            set
            {
                this.gateway = value;
            }
        }
        public Logging Logging
        {
            get
            {
                return this.logging;
            }
            set
            {
                this.logging = value;
            }
        }
    }
}
