/*
 * Adds one string, XmlData, to StatusPDto's inherited members.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class XmlFileDataPDto : StatusPDto
    {
        public string XmlData { get; set; }

    }
}
