/*
 * Request holding only a pair name string, which stays null until set.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonKeyPairCreationPDto
    {
        public string PairName { get; set; }
    }
}
