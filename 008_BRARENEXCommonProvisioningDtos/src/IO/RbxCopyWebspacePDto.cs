/*
 * Reports whether a folder copy finished, on top of StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class RbxCopyWebspacePDto : StatusPDto
    {
        public bool CopyFolderCompleted { get; set; } = true;

    }
}
