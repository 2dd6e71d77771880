/*
 * Holds websites as strings with status; the list starts null.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class WebsiteListPDto : StatusPDto
    {
        public System.Collections.Generic.IList<string> Websites { get; set; }
    }
}
