/*
 * Three labels; the member Licences holds the spelling Licenses.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class Office365Organization
    {
        public const String Licences = "Licenses";

        public const String UsageBased = "Usage-Based";

        public const String Region = "Region";
    }
}
