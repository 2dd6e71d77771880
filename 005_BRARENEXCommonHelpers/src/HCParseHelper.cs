namespace BRARENEX.Common.Helpers
{
    public static class HCParseHelper
    {
        /// <summary>
        /// The value, or the fallback when the value is null or empty.
        /// </summary>
        public static string ShouldGet(string value, string fallback)
        {
            return string.IsNullOrEmpty(value) ? fallback : value;
        }
    }
}
