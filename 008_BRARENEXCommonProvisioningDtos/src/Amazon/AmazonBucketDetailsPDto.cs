/*
 * Holds the credentials, bucket name and file location details needed to reach a file in an Amazon
 * S3 bucket.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonBucketDetailsPDto
    {
        public string AccessId { get; set; }
        public string SecretKey { get; set; }
        public string BucketName { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string ExtensionType { get; set; }
    }
}
