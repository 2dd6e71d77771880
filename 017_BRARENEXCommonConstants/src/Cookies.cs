/*
 * Names of two cookies, one for language and one for theme.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class Cookies
    { 
        public const String Language = "HCLanguage";

        public const String Theme = "HCTheme";
    }
}
