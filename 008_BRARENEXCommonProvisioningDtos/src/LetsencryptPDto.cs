
/*
 * Reports whether Let's Encrypt is installed and at which path; the two values default to false
 * and null until set.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class LetsencryptPDto : StatusPDto
    {
        public bool LetsEncryptInstalled { get => _LetsEncryptInstalled; set => _LetsEncryptInstalled = value; }
        private bool _LetsEncryptInstalled { get; set; }
        public string LetsEncryptPath { get => _LetsEncryptPath; set => _LetsEncryptPath = value; }
        private string _LetsEncryptPath { get; set; }
    }
}
