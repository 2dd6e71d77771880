/*
 * Carries one drive letter string on top of StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class AvaiableDriveLetterPDto:StatusPDto
    {
        public string DriveLetter { get; set; }
    }
}
