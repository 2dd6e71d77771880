/*
 * Three string tags for custom error kinds; Default is mixed case, unlike FILE and URL.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class CustomErrorTypes
    {
        public const String File = "FILE";
        public const String URL = "URL";
        public const String Default = "Default";
    }
}
