/*
 * Subtype of PdfConvertException, so callers can catch timeout failures on their own.
 */
namespace BRARENEX.Common.Helpers
{
    public class PdfConvertTimeoutException : PdfConvertException
    {
    }
}
