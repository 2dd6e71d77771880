/*
 * Maps the password complexity setting to its lower-case key minimumpasswordlength.
 */
namespace BRARENEX.Common.Constants
{
    public class UserConfigs
    {
        public const string PasswordComplexity = "minimumpasswordlength";
    }
}
