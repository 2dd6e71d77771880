/*
 * Carries a gateway call's outcome back as four strings: a status, a status detail, a gateway
 * response text and a redirection URL. No fixed set of status values is defined here.
 */
namespace BRARENEX.Gateways.DTOs
{
    public class ResponseDto
    {
        private string status;
        private string statusDetail;
        private string gatewayResponse;
        /// <summary>
        /// Null unless set, so a caller should check it before redirecting.
        /// </summary>
        private string redirectionUrl;
        public string Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }
        public string StatusDetail
        {
            get
            {
                return this.statusDetail;
            }
            set
            {
                this.statusDetail = value;
            }
        }
        public string GatewayResponse
        {
            get
            {
                return this.gatewayResponse;
            }
            set
            {
                this.gatewayResponse = value;
            }
        }

        public string RedirectionUrl
        {
            get
            {
                return this.redirectionUrl;
            }
            set
            {
                this.redirectionUrl = value;
            }
        }
    }
}
