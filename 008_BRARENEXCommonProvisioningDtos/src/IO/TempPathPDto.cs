/*
 * Carries one temporary path string on top of StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class TempPathPDto : StatusPDto
    {
        public string TempPath { get; set; }
    }
}
