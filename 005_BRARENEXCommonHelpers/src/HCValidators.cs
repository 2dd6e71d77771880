namespace BRARENEX.Common.Helpers
{
    public static class HCValidators
    {
        public static bool isStringValid(string szValue)
        {
            return !string.IsNullOrWhiteSpace(szValue);
        }
    }

    /// <summary>
    /// Element names looked for in message bodies.
    /// </summary>
    public static class MessageElementsHelper
    {
        public const string Password = "Password";
    }
}
