/*
 * Describes a SharePoint web application by URL, name, GUID and HTTPS flag; DisplayName is an
 * unserialized alias for Name.
 */
using System.Runtime.Serialization;
namespace BRARENEX.Common.Provisioning.Dtos.SharePoint
{
    public class SharePointWebApplicationPDto
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public System.Guid ID { get; set; }
        public bool IsHttps { get; set; }
        [IgnoreDataMember]
        public string DisplayName { get { return Name; } set { Name = value; } }
    }
}
