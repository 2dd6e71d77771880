/*
 * Adds one string payload, RbxXmlData, to StatusPDto's inherited members.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class RbxXmlPDto : StatusPDto
    {
        public string RbxXmlData { get; set; }
    }
}
