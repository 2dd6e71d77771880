/*
 * Carries two unchecked strings: a destination path and a PHP handler path.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class WsPermissionPDto
    {
        public string DestinationPath { get; set; }

        public string PhpHandlerPath { get; set; }
    }
}
