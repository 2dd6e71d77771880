/*
 * Extends StatusPDto with one key material string, which stays null until set.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonKeyPairCreationResultPDto : StatusPDto
    {
        public string KeyValueMaterial { get; set; }
    }
}
