/*
 * Two-factor settings: a display title for the app option, the method type names in Types, and
 * configuration keys in Config.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class TwoFactorAuth
    {
        /// <summary>
        /// This is a plain static field rather than const, so it can be reassigned at run time,
        /// unlike the nested constants.
        /// </summary>
        public static String AuthAppTile = "Authentication app";

        public static class Types
        {
            public const String AuthApp = "AuthApp";
            public const String Email = "Email";
            public const String SMS = "SMS";
        }

        public static class Config
        {
            public const String TwoFA = "2FA";
            /// <summary>
            /// The member ExpiryTime holds the value ExpireTime.
            /// </summary>
            public const String ExpiryTime = "ExpireTime";
        }
    }
}
