/*
 * Carries a UNC path with user name and password, extending StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class UncConnectivityPDto:StatusPDto
    {
        public string UncPath { get; set; }
        public string UserName { get; set; }
        public string UserPassword { get; set; }

    }
}
