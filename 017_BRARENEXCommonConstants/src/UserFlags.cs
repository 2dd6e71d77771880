/*
 * Two upper-case flags, for updating a Microsoft profile and for changing ownership.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class UserFlags
    { 
        public const String UpdateMicrosoftProfile = "UPDATE_MICROSOFT_PROFILE";
        public const String ChangeOwnership = "CHANGE_OWNERSHIP"; 
    }
}
