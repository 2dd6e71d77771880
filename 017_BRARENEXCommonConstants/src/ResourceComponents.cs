/*
 * Defines string keys for resource components: the base OS, its types, and update name and status.
 */
namespace BRARENEX.Common.Constants
{
    public class ResourceComponents
    {
        public const string BaseOs = "baseos";
        public const string BaseOsTypes = "BASEOSTYPES";
        public const string UpdateName = "UPDATENAME";
        public const string UpdateStatus = "UPDATESTATUS";
    }
}
