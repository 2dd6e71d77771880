/*
 * Plain data holder describing one service plan by id, names, capability status and target type,
 * all as unchecked strings.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365ServicePlan
    {
        public string CapabilityStatus { get; set; }
        public string DisplayName { get; set; }
        public string ServicePlanId { get; set; }
        public string ServiceName { get; set; }
        public string TargetType { get; set; }
    }
}
