/*
 * Holds string settings for a zip file and a folder, including which folders and files to
 * preserve, on a StatusPDto subtype.
 */
namespace BRARENEX.Common.Provisioning.Dtos.IO
{
    public class AutoSignupFolderPDto : StatusPDto
	{
		public string ZipFilePath { get; set; }
        public string FolderPath { get; set; }
        public string FoldersToPreserve { get; set; }
        public string FilesToPreserve { get; set; }
		public string ZipFileName { get; set; }


		public AutoSignupFolderPDto()
		{

		}
	}
}
