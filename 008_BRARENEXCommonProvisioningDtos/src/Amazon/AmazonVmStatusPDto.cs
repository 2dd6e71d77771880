/*
 * Extends StatusPDto with its own Status string, which stays null until set.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonVmStatusPDto : StatusPDto
    {
        public string Status { get; set; }
    }
}
