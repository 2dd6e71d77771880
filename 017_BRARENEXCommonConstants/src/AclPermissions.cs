/*
 * String constants for access-control settings: account names, the Grant and Revoke actions, and
 * permission levels named by which of read, write, execute and delete they include. Each value is
 * const, so it is copied into calling code at compile time, and a change needs those callers
 * rebuilt.
 */
using System;

namespace BRARENEX.Common.Constants
{
    public class AclPermissions
    {
        public const String NetworkService = "NETWORK SERVICE";

        public const String AspNet = "ASPNET";

        public const String Everyone = "EVERYONE";

        public const String Others = "(OTHERS)";

        public const String Grant = "Grant";

        public const String Revoke = "Revoke";

        public const String FullControl = "Full Control";

        public const String Change = "Change";

        /// <summary>
        /// Combined names list rights in the fixed order Read, Write, Exe, Delete and leave out any
        /// right not granted, so read plus delete is ReadDelete.
        /// </summary>
        public const String ReadWriteExeDelete = "ReadWriteExeDelete";

        public const String ReadWriteExe = "ReadWriteExe";

        public const String ReadWriteDelete = "ReadWriteDelete";

        public const String ReadExeDelete = "ReadExeDelete";

        public const String WriteExeDelete = "WriteExeDelete";

        public const String ReadWrite = "ReadWrite";
        
        public const String ReadExe = "ReadExe";

        public const String ReadDelete = "ReadDelete";

        public const String WriteExe = "WriteExe";

        public const String WriteDelete = "WriteDelete";

        public const String ExeDelete = "ExeDelete";

        public const String Read = "Read";

        public const String Write = "Write";

        public const String Execute = "Execute";

        public const String Delete = "Delete";
    }
}
