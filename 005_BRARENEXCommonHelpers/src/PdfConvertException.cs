/*
 * Exception type for PDF conversion errors; it adds nothing beyond Exception.
 */
using System;

namespace BRARENEX.Common.Helpers
{
    public class PdfConvertException : Exception
    {
    }
}
