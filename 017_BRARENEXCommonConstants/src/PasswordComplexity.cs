/*
 * Lists lowercase setting keys for password complexity: an enable switch, a minimum length and the
 * required character classes.
 */
namespace BRARENEX.Common.Constants
{
    public class PasswordComplexity
    {
        #region Property
        public const string EnablePasswordComplexity = "enablepasswordcomplexity";
        public const string MinimumPasswordLength = "minimumpasswordlength";
        public const string NumericCharacter = "numericcharacter";
        public const string AlphaCharacter = "alphacharacter";
        public const string NonAlphaNumericCharacter = "nonalphanumericcharacter";
        /// <summary>
        /// UpperCaseAlphaCharacter is its own key, separate from AlphaCharacter.
        /// </summary>
        public const string UpperCaseAlphaCharacter = "uppercasealphacharacter";
        #endregion
    }
}
