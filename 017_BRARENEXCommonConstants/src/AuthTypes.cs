/*
 * Holds the upper-case authentication type code for directory users.
 */
namespace BRARENEX.Common.Constants
{
    public class AuthTypes
    {
        public const string ADUser = "ADUSER";

    }
}
