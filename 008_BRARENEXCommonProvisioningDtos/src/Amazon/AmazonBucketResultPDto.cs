/*
 * Extends StatusPDto with an existence flag, false by default, and two values kept as text rather
 * than parsed types.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonBucketResultPDto : StatusPDto
    {
        public bool Exists { get; set; }
        public string ModificationTime { get; set; }
        public string FileSize { get; set; }
    }
}
