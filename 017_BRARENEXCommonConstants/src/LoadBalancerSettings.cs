/*
 * Names the two load balancer modes, automatic and manual, as strings.
 */
namespace BRARENEX.Common.Constants
{
    public class LoadBalancerSettings
    {
        #region Property
        public const string Auto = "auto";
        public const string Manual = "manual";

        #endregion
    }
}
