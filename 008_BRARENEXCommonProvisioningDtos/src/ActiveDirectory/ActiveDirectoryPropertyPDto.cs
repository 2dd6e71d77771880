/*
 * Pairs a property name with a value of any type, on top of the StatusPDto fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class ActiveDirectoryPropertyPDto : StatusPDto
    {
        public string PropertyName { get; set; }
        public object PropertyValue { get; set; }
    }
}
