/*
 * Name, display name and description of one policy, with no status fields of its own.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class SkypeOnlinePolicyPDto
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
    }
}
